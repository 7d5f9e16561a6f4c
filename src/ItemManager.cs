/*
 * Spawns a random power-up at z 1000, with x and y in -100 to 100, after a delay that is rolled
 * again on every physics step.
 */
using UnityEngine;

public class ItemManager : MonoBehaviour 
{
    //아이템 생성
    float fTimer;
    public GameObject speedUpItem;
    public GameObject healUpItem;
    public GameObject bulletUpItem;
    public GameObject magneticItem;

	// Use this for initialization
	void Start () 
    {
	}
	
	// Update is called once per frame
	void FixedUpdate () 
    {
        int iRandomValue = 0;
        // The delay is rolled anew each step, so once fTimer passes 4000 each step has a growing
        // chance to spawn, and a spawn comes by 6000 ms at the latest.
        float fIntervalTime = Random.Range(4000, 6000);
        if (fTimer >= fIntervalTime)
        {
            // Six values with weights: 0 is speed, 1 is magnetic, 2-3 are bullet and 4-5 are heal,
            // so bullet and heal each come twice as often.
            iRandomValue = Random.Range(0, 6);

            //위치 지정
            float fxVar = Random.Range(-100, 101);
            float fyVar = Random.Range(-100, 101);

            Vector3 vItemPosition;
            GameObject item = speedUpItem;
            if(iRandomValue == 0)
            {
                item = speedUpItem;
            }
            else if (iRandomValue == 1)
            {
                item = magneticItem;
            }
            else if (iRandomValue >= 2 && iRandomValue <= 3) //bullet
            {
                item = bulletUpItem;
            }
            else if (iRandomValue >= 4)
            {
                item = healUpItem;
            }

            vItemPosition = new Vector3(fxVar, fyVar, 1000);
            Instantiate(item, vItemPosition, Quaternion.identity);
            fTimer = 0;
        }
        fTimer += Time.deltaTime * 1000;
    }
}
