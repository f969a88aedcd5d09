/*
 * Spawns the continuousArray prefab once the camera comes within 53 horizontal units of this
 * object, then shows or hides it as the camera moves in and out of that range. The copy is
 * parented here and toggled through child index 0 rather than destroyed and rebuilt.
 */
using UnityEngine;

public class CreateBallArray : MonoBehaviour
{
    private float MapXSpot;
    private float distanceToCamera;
    public GameObject camera; 
    public GameObject continuousArray;
    private bool instantiated;
    private Vector2 vectPos; 

    private GameObject spawnedArray;


    private void Start()
    {
        // The spawn point keeps this object's x but sits at y 0 whatever this object's own height.
        vectPos = new Vector2(gameObject.transform.position.x, 0); 
        

    }
    private void Update()
    {
        // if the distance to camera is close to the spawn point, instantiate ball array
        distanceToCamera = Mathf.Abs(gameObject.transform.position.x - camera.transform.position.x);

        if (distanceToCamera < 53)
        {
            if (!instantiated)
            {
                spawnedArray = Instantiate(continuousArray, vectPos, Quaternion.identity);
                spawnedArray.transform.parent = transform;
                instantiated = true;
            }
                transform.GetChild(0).gameObject.SetActive(true);
   
        } else if (instantiated) {

            transform.GetChild(0).gameObject.SetActive(false);
        }

    }
}
