/*
 * Spawns one of six cloud prefabs every fIntervalTime milliseconds at a random spot at z 3000,
 * using its own millisecond timer that advances once per frame.
 */
using UnityEngine;

public class CloudManager : MonoBehaviour {

    public float fIntervalTime = 3000.0f;
    float fTimer;

    public GameObject c1;
    public GameObject c2;
    public GameObject c3;
    public GameObject c4;
    public GameObject c5;
    public GameObject c6;

    // Use this for initialization
    void Start () {
	}
	
	// Update is called once per frame
	void Update () {
        int iRandomValue = 0;

        if (fTimer >= fIntervalTime)
        {
            // The int overload excludes the upper bound, so this gives 0 to 5, one value for each
            // of c1 to c6 with equal chance.
            iRandomValue = Random.Range(0, 6);

            // These are int bounds as well, so x falls in -400 to 399 and y in -100 to 399 before
            // conversion to float.
            float fxVar = Random.Range(-400, 400);
            float fyVar = Random.Range(-100, 400);

            GameObject cloud;
            if(iRandomValue == 0)
            {
                cloud = c1;
            }
            else if (iRandomValue == 1)
            {
                cloud = c2;
            }
            else if (iRandomValue == 2)
            {
                cloud = c3;
            }
            else if (iRandomValue == 3)
            {
                cloud = c4;
            }
            else if (iRandomValue == 4)
            {
                cloud = c5;
            }
            else
            {
                cloud = c6;
            }

            Vector3 vCloudPosition = new Vector3(fxVar, fyVar, 3000);
            Instantiate(cloud, vCloudPosition, Quaternion.identity);
            fTimer = 0;
        }
        fTimer += Time.deltaTime * 1000;
    }
}
