using UnityEngine;

/// <summary>
/// Sits on the main camera and moves it to the followed object's x each frame while enabled,
/// keeping the camera's own y and z.
/// </summary>
public class ObjectToFollow : MonoBehaviour
{
    public GameObject target;

    // Update is called once per frame
    void Update()
    {
        transform.position = new Vector3(target.transform.position.x, transform.position.y, transform.position.z);
    }
}
