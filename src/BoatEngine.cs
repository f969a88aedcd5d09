using UnityEngine;

/// <summary>
/// Pushes the boat every physics step.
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

    // FixedUpdate is called once per physics step
    void FixedUpdate()
    {
        // Relative force, so the (5, 4) direction turns with the boat's rotation.
        boat.AddRelativeForce(new Vector2(5, 4) * speed); 
    }
}
