using UnityEngine;

/// <summary>
/// Keeps camera follow off until the boat passes x 50.
/// </summary>
public class TriggerCamera : MonoBehaviour
{
    public GameObject boat;
    private ObjectToFollow cameraFollow;


    // Start is called before the first frame update
    void Start()
    {
        // Needs an ObjectToFollow on the main camera, or the next line throws.
        cameraFollow = Camera.main.GetComponent<ObjectToFollow>();

            cameraFollow.enabled = false;
    }

    // Update is called once per frame
    void Update()
    {
        if (boat.transform.position.x > 50)
        {
            Debug.Log(boat.transform.position.x);
            // Re-enables on every frame past x 50; it is never turned off again.
            Camera.main.gameObject.GetComponent<ObjectToFollow>().enabled = true;
        }
    }
}
