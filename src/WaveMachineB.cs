/*
 * Works the same keyed chain as WaveMachineA for nine further balls, ball10 to ball18, on Period,
 * Comma, M, N, B, V, C, X and Z in that order. Each push goes along this object's up axis. The
 * first ball found above height ends the method, blocking the keys of every ball checked after it.
 */
using UnityEngine;

public class WaveMachineB : MonoBehaviour
{
    public Rigidbody2D ball10;
    public Rigidbody2D ball11;
    public Rigidbody2D ball12;
    public Rigidbody2D ball13;
    public Rigidbody2D ball14;
    public Rigidbody2D ball15;
    public Rigidbody2D ball16;
    public Rigidbody2D ball17;
    public Rigidbody2D ball18;

    /// <summary>
    /// These defaults match WaveMachineA, but each component keeps its own values set in the
    /// inspector.
    /// </summary>
    public float waveStrength = 160;
    public float height = 1;









    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {


        if (Input.GetKeyDown(KeyCode.Period))
        {
            ball10.AddForce(transform.up * waveStrength);
        }

        // Example: with ball10 at y 1.5 and height 1, pressing Comma or any later key has no
        // effect until ball10 drops to 1 or below.
        if (ball10.transform.position.y > height)
        {
            return;
        }

        if (Input.GetKeyDown(KeyCode.Comma))
        {
            ball11.AddForce(transform.up * waveStrength);
        }

        if (ball11.transform.position.y > height)
        {
            return;
        }
        if (Input.GetKeyDown(KeyCode.M))
        {
            ball12.AddForce(transform.up * waveStrength);
        }

        if (ball12.transform.position.y > height)
        {
            return;
        }
        if (Input.GetKeyDown(KeyCode.N))
        {
            ball13.AddForce(transform.up * waveStrength);
        }

        if (ball13.transform.position.y > height)
        {
            return;
        }

        if (Input.GetKeyDown(KeyCode.B))
        {
            ball14.AddForce(transform.up * waveStrength);
        }


        if (ball14.transform.position.y > height)
        {
            return;
        }

        // Balls 15 to 18 answer only while balls 10 to 14 are all at or below height.
        if (Input.GetKeyDown(KeyCode.V))
        {
            ball15.AddForce(transform.up * waveStrength);
        }
        if (ball15.transform.position.y > height)
        {
            return;
        }

        if (Input.GetKeyDown(KeyCode.C))
        {
            ball16.AddForce(transform.up * waveStrength);
        }
        if (ball16.transform.position.y > height)
        {
            return;
        }

        if (Input.GetKeyDown(KeyCode.X))
        {
            ball17.AddForce(transform.up * waveStrength);
        }
        if (ball17.transform.position.y > height)
        {
            return;
        }

        if (Input.GetKeyDown(KeyCode.Z))
        {
            ball18.AddForce(transform.up * waveStrength);
        }
        if (ball18.transform.position.y > height)
        {
            return;
        }

    }
}
