/*
 * Moves the terrain toward negative z by fSpeed units per second each physics step, and snaps it
 * back to z = 0 once it reaches -800 so the scroll loops.
 */
using UnityEngine;


public class BackgroundMove : MonoBehaviour
{
    public GameObject goTerrain = null;
    public float fSpeed = 100.0f;


    // Use this for initialization
    void Start()
    {
    }

    // Update is called once per frame
    void FixedUpdate()
    {
        Vector3 vPostion = new Vector3();
        vPostion.x = goTerrain.transform.localPosition.x;
        vPostion.y = goTerrain.transform.localPosition.y;
        vPostion.z = goTerrain.transform.localPosition.z - (fSpeed * Time.fixedDeltaTime);
        // At speed 100 with a 0.02 s step, z falls 2 per step, so it wraps after 400 steps.
        if (vPostion.z <= -800.0f)
        {
            vPostion.z = 0.0f;
        }
        goTerrain.transform.localPosition = vPostion;
    }
}
