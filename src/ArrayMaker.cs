using UnityEngine;

/// <summary>
/// Spawns a row of prefab copies spaced 0.1 apart along x, starting at this object's x; with 400
/// objects the row spans 39.9 units.
/// </summary>
public class ArrayMaker : MonoBehaviour
{

    // prefab = circle
    public GameObject prefab;
    /// <summary>
    /// Static, so every instance overwrites it and magnet reads only the last row built.
    /// </summary>
    public static GameObject[] arrayDots;


    // number of objects in the array
    public int numberOfObjects = 400;
    public float radius = 0.1f;


    void Start()
    {
        arrayDots = new GameObject[numberOfObjects];

        // quanaterion rotation : there is no rotation as you move circles 
        // for loop = idx
        for (int i = 0; i < numberOfObjects; i++)
        {
            GameObject copy = Instantiate(prefab, new Vector2(transform.position.x + i * 0.1f, 0f), Quaternion.identity);
            arrayDots[i] = copy;
            copy.transform.parent = transform;

        }
    }
}
