using UnityEngine;

/// <summary>
/// Same as ArrayMaker but starts at world x 0 and does not parent the copies.
/// </summary>
public class FirstArray : MonoBehaviour
{

    // prefab = circle
    public GameObject prefab;
    /// <summary>
    /// Static and separate from ArrayMaker.arrayDots; magnet never reads this one.
    /// </summary>
    public static GameObject[] arrayDots;
    // number of objects in the array
    public int numberOfObjects = 400;
    public float radius = 0.1f;


    // Start is called before the first frame update
    void Start()
    {

        // make an array 
        arrayDots = new GameObject[numberOfObjects];
        


        // for loop = idx
        for (int i = 0; i < numberOfObjects; i++)
        {


            GameObject copy = Instantiate(prefab, new Vector2(i * 0.1f, 0f), Quaternion.identity);
            arrayDots[i] = copy;



        }
    }
}
