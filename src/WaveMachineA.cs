/*
 * Lets keys A through L each push one of nine balls along this object's up axis, checked in that
 * order. After each ball's key check, the method returns if that ball is above height, so a ball's
 * key works only while every earlier ball is at or below height. Pressing keys from A onward
 * therefore raises the balls one after another, like a wave.
 */
using UnityEngine;

public class WaveMachineA : MonoBehaviour
{
    public Rigidbody2D ball1;
    public Rigidbody2D ball2;
    public Rigidbody2D ball3;
    public Rigidbody2D ball4;
    public Rigidbody2D ball5;
    public Rigidbody2D ball6;
    public Rigidbody2D ball7;
    public Rigidbody2D ball8;
    public Rigidbody2D ball9;

    /// <summary>
    /// waveStrength is the force added per key press, and height is the world y above which a
    /// raised ball blocks the keys checked after it.
    /// </summary>
    public float waveStrength = 160;
    public float height = 1;









    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {

        
            // GetKeyDown is true only on the frame the key goes down, so holding A adds the force
            // once rather than every frame.
            if (Input.GetKeyDown(KeyCode.A))
            {
                ball1.AddForce(transform.up * waveStrength);
            }

            // Example with height 1: if ball1 is at y 1.2, the method stops here, and pressing S
            // through L does nothing until ball1 falls back to 1 or below.
            if (ball1.transform.position.y > height)
            {
                return;
            }

            if (Input.GetKeyDown(KeyCode.S))
            {
                ball2.AddForce(transform.up * waveStrength);
            }

            if (ball2.transform.position.y > height)
            {
                return;
            }
            if (Input.GetKeyDown(KeyCode.D))
            {
                ball3.AddForce(transform.up * waveStrength);
            }

            if (ball3.transform.position.y > height)
            {
            return;
            }
            if (Input.GetKeyDown(KeyCode.F))
            {
                ball4.AddForce(transform.up * waveStrength);
            }

            if (ball4.transform.position.y > height)
            {
                return;
            }

            // Ball5 answers only while balls 1 to 4 are all at or below height.
            if (Input.GetKeyDown(KeyCode.G))
            {
                ball5.AddForce(transform.up * waveStrength);
            }


            if (ball5.transform.position.y > height)
            {
                return;
            }

            if (Input.GetKeyDown(KeyCode.H))
            {
                ball6.AddForce(transform.up * waveStrength);
            }
            if (ball6.transform.position.y > height)
            {
                return;
            }

            if (Input.GetKeyDown(KeyCode.J))
            {
                ball7.AddForce(transform.up * waveStrength);
            }
            if (ball7.transform.position.y > height)
            {
                return;
            }

            if (Input.GetKeyDown(KeyCode.K))
            {
                ball8.AddForce(transform.up * waveStrength);
            }
            if (ball8.transform.position.y > height)
            {
                return;
            }

            if (Input.GetKeyDown(KeyCode.L))
            {
                ball9.AddForce(transform.up * waveStrength);
            }
            if (ball9.transform.position.y > height)
            {
                return;
            }

         }
    }
