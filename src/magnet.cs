/*
 * Holds one dot of the ArrayMaker row near its starting point with a spring and lets its motion
 * push its neighbours upward, so a disturbance travels along the row. Start needs
 * ArrayMaker.arrayDots already filled, and Update adds forces each frame scaled to the physics
 * step.
 */
using UnityEngine;

public class magnet : MonoBehaviour
{



    public GameObject circle;
    private Vector2 originalPos;
    public Rigidbody2D circleRb;
    private float powerClick;


    private magnet left;
    private magnet right;
    private int index;
    private float velocity;
    private float wavesize = .18f;





    // Start is called before the first frame update
    void Start()
    {
        originalPos = circle.transform.position;


        // If this object is not found in the array, index stays 0, so it gets no left neighbour.
        for (int i = 0; i < ArrayMaker.arrayDots.Length; i++)
        {
            if (this.gameObject.Equals(ArrayMaker.arrayDots[i]))
            {
                index = i;
            }
        }

        if (index > 0)
        {
            left = ArrayMaker.arrayDots[index - 1].GetComponent<magnet>();
        }

        if (index < ArrayMaker.arrayDots.Length - 1)
        {
            right = ArrayMaker.arrayDots[index + 1].GetComponent<magnet>();
        }
    }

    // Update is called once per frame
    void Update()
    {
        velocity = circleRb.velocity.magnitude;
        // The share of a physics step this frame takes, so the frames of one step add one step's force.
        float stepShare = Time.deltaTime / Time.fixedDeltaTime;

        // if mouse input, temp multiply by 2
        if (Input.anyKeyDown)
        {
            // On the frame a key goes down, this case wins over Space, so Space gives 3 only on
            // later frames while it is held.
            powerClick = 2;
        } else if(Input.GetKey(KeyCode.Space))
        {
            powerClick = 3;
        }
        else
        {
            powerClick = 1;
        }

        Vector2 distanceToCenter = (Vector2)circle.transform.position - originalPos;

        // distance to center variable


        if (distanceToCenter.magnitude<2.5)
        {


            // The pull grows with the cube of the offset: 0.5 units away with powerClick 1 gives
            // 1.5 × 0.5³ = 0.1875.
            Vector2 toCenter = -distanceToCenter * 1.5f * powerClick * Mathf.Abs(distanceToCenter.magnitude) * Mathf.Abs(distanceToCenter.magnitude);

            circleRb.AddForce(toCenter * stepShare);


            if (left != null)
            {
                left.circleRb.AddForce(Vector2.up * Mathf.Sqrt(velocity) * wavesize * stepShare);

            }

            // The right neighbour is pushed only below speed 3; at speed 2.25 both neighbours get
            // √2.25 × 0.18 = 0.27.
            if (right != null && velocity < 3f)
            {
                right.circleRb.AddForce(Vector2.up * Mathf.Sqrt(velocity) * wavesize * stepShare);
            }
        } else
        {
            // Past 2.5 units the dot's speed is zeroed and a linear pull of 5 times the offset
            // takes over, so 3 units out gives 15.
            circleRb.velocity = Vector2.zero;
            Vector2 toCenter = -distanceToCenter * 5;
            circleRb.AddForce(toCenter * stepShare);

        }

    }

}
