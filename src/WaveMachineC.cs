/*
 * Works the same keyed chain for three balls on Semicolon, Slash and Quote, with a larger default
 * push of 400 and a higher blocking height of 3.
 */
using UnityEngine;

public class WaveMachineC : MonoBehaviour
{
    public Rigidbody2D ball19;
    public Rigidbody2D ball20;
    public Rigidbody2D ball21;

    public float waveStrength = 400;
    public float height = 3;









    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {


        if (Input.GetKeyDown(KeyCode.Semicolon))
        {
            ball19.AddForce(transform.up * waveStrength);
        }

        // While ball19 is above y 3, presses of Slash and Quote are ignored.
        if (ball19.transform.position.y > height)
        {
            return;
        }

        if (Input.GetKeyDown(KeyCode.Slash))
        {
            ball20.AddForce(transform.up * waveStrength);
        }
        if (ball20.transform.position.y > height)
        {
            return;
        }
        // Ball21 answers only while both earlier balls are at or below height.
        if (Input.GetKeyDown(KeyCode.Quote))
        {
            ball21.AddForce(transform.up * waveStrength);
        }


        if (ball21.transform.position.y > height)
        {
            return;
        }

    }
}
