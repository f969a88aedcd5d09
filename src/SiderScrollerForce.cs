using UnityEngine;

/// <summary>
/// Uses 3D Rigidbody, so it does nothing to 2D bodies.
/// </summary>
public class SiderScrollerForce : MonoBehaviour
{

    public Rigidbody fish;
    public float speed;

    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        // Force is added every frame along this object's right axis.
        fish.AddForce(transform.right * speed);
    }
}
