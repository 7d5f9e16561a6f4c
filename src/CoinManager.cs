/*
 * Drops coins at z 1000 along a path: every finterval2 ms a random target is chosen, and every
 * finterval ms the spawn point steps toward it and a coin spawns.
 */
using UnityEngine;

public class CoinManager : MonoBehaviour {

    float fTimer;
    float fTimer2;
    public GameObject coin;
    public float PositionX;
    public float PositionY;
    float VarPositionX;
    float VarPositionY;
    public float finterval = 500f;
    public float finterval2 = 2000f;



    // Use this for initialization
    void Start () {
	}
	
	// Update is called once per frame
	void FixedUpdate () {
        if (fTimer2 >= finterval2)
        {
            float rx = Random.Range(-100, 101);
            float ry = Random.Range(-100,101);
            // Splits the gap into finterval2 / finterval steps, 4 by default: going from 0 toward
            // 80, coins land at 20, 40, 60 and 80.
            VarPositionX = (rx - PositionX) / (finterval2 / finterval);
            VarPositionY = (ry - PositionY) / (finterval2 / finterval);
            fTimer2 = 0.0f;
        }

        if (fTimer >= finterval)
        {
            PositionX += VarPositionX;
            PositionY += VarPositionY;

            Instantiate(coin, new Vector3(PositionX, PositionY, 1000), Quaternion.identity);
            fTimer = 0;
        }

        fTimer += Time.deltaTime * 1000;
        fTimer2 += Time.deltaTime * 1000;
    }
}
