using UnityEngine;

/// <summary>
/// Hides the boat at start and shows it once this object rises above y 19.
/// </summary>
public class BoatTrigger : MonoBehaviour
{
    private GameObject boat;


    // Start is called before the first frame update
    void Start()
    {
        // Needs an active object named exactly "BoatPrefab"; Find skips inactive objects and a
        // null here throws.
        boat = GameObject.Find("BoatPrefab");
        boat.SetActive(false);
    }


    // Update is called once per frame
    void Update()
    {
       
        if (gameObject.transform.position.y > 19)
        {
            // Destroy takes effect at frame end, so the next line still runs.
            Destroy(gameObject);
            boat.SetActive(true);
        }
    }
}
