using UnityEngine;

/// <summary>
/// Pushes the boat every frame, so the force grows with frame rate.
/// </summary>
public class BoatEngine : MonoBehaviour
{
    //public boat rigid
    public Rigidbody2D boat;
    public float speed;

    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        // Relative force, so the (5, 4) direction turns with the boat's rotation.
        boat.AddRelativeForce(new Vector2(5, 4) * speed); 
    }
}
