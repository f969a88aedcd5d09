using UnityEngine;

public class Pulse : MonoBehaviour
{
    public Rigidbody2D SquareRb;
    // Start is called before the first frame update
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {
        // Any key at all fires the pulse, including the wave keys.
        if (Input.anyKeyDown)
        {
            Debug.Log("asdf");
            // One impulse-sized push of 500 straight up per key press.
            SquareRb.AddForce(new Vector2(0, 1) * 500);
        }


    }
}
