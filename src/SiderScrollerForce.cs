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

    // FixedUpdate is called once per physics step
    void FixedUpdate()
    {
        // Force is added every physics step along this object's right axis.
        fish.AddForce(transform.right * speed);
    }
}
