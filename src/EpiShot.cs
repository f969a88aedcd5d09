using UnityEngine;

/// <summary>
/// Holds only references; Start and Update are empty.
/// </summary>
public class EpiShot : MonoBehaviour
{

    public GameObject circle;
    public Rigidbody2D circleRb;





    // Start is called before the first frame update
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {

    }
}
