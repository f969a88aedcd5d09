using UnityEngine;

/// <summary>
/// Pushes its circle up on A, scaled by the cosine of its distance to the epicenter.
/// </summary>
public class Epicenters : MonoBehaviour
{
    // variables first

    private Vector2 offsetFromEpi;
    private float distanceToEpi;
    private Vector2 originalPos;
    public GameObject circle;
    public Rigidbody2D circleRb;


    // Start is called before the first frame update
    void Start()
    {
        originalPos = circle.transform.position;
        // Needs an object named "Epicenters (1)" in the scene, or Find returns null and this
        // throws.
        offsetFromEpi = originalPos - (Vector2)GameObject.Find("Epicenters (1)").transform.position;
        distanceToEpi = offsetFromEpi.magnitude;
    }

    // Update is called once per frame
    void Update()
    {



      
        if (Input.GetKeyDown(KeyCode.A))
        {
            // Sin(d + 1.57) is about cos(d); a circle at distance 0 gets 5 units, at about 3.14 it
            // is pushed down.
            circleRb.AddForce(transform.up * 5 * Mathf.Sin(distanceToEpi + 1.57f));

        }
    }
}
