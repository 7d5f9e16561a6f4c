/*
 * Raises Time.timeScale in steps as play time builds up: fPassedTime counts milliseconds of fixed
 * time, and each physics step picks the speed for the highest gate already passed.
 */
using UnityEngine;

public class GameSpeedManager : MonoBehaviour
{

    public float fPassedTime;

    public float fGateTimeA = 10000.0f;
    public float fGateTimeB = 20000.0f;
    public float fGateTimeC = 30000.0f;
    public float fGateTimeD = 40000.0f;
    public float fGateTimeE = 50000.0f;

    public float fESpeed = 1.5f;
    public float fDSpeed = 1.4f;
    public float fCSpeed = 1.3f;
    public float fBSpeed = 1.2f;
    public float fASpeed = 1.1f;

    // Use this for initialization
    void Start ()
    {
        Time.timeScale = 1;
	}
	
	// Update is called once per frame
	void FixedUpdate ()
    {
        // Gates are checked from highest to lowest, so the first match wins; e.g. at 25000 ms only
        // B and A are passed and the scale becomes 1.2, while below gate A it stays at the 1 set
        // in Start.
        if (fGateTimeE < fPassedTime)
        {
            Time.timeScale = fESpeed;
        }
        else if (fGateTimeD < fPassedTime)
        {
            Time.timeScale = fDSpeed;
        }
        else if (fGateTimeC < fPassedTime)
        {
            Time.timeScale = fCSpeed;
        }
        else if (fGateTimeB < fPassedTime)
        {
            Time.timeScale = fBSpeed;
        }
        else if (fGateTimeA < fPassedTime)
        {
            Time.timeScale = fASpeed;
        }


        fPassedTime += Time.fixedDeltaTime * 1000.0f;
    }
}
