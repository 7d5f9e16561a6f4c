/*
 * Holds the player's tunable stats and health; each physics step drains a little health, counts
 * down the speed-up and magnetic timers in milliseconds, resets movement speed when no speed-up is
 * left, clamps health to 1 and mirrors it onto the HP bar fill.
 */
using UnityEngine;
using UnityEngine.UI;

public class PlayerInfo : MonoBehaviour
{
    public GameObject hpBar = null;
    public bool superPower = false;
    public float speedUp_time = 0;
    public float magnetic_time = 0;
    public int iAltimate_Gauage = 0;
    public float fTilt = 8.0f;
    public float fGravity = 0.1f;
    public float fGravityMax = 0.8f;
    public float fPlayer_MovementSpeed = 0.05f;
    public float fPlayer_MovementSpeedMax = 2.0f;
    public float iPlayer_Hp = 1.0f;
    public int iPlayer_bullet = 1;

    //슈퍼파워 on/off
    public bool getSP() { return superPower; }

    public void setSP(bool x)
    {
        this.superPower = x;
    }
    public float getHp() { return iPlayer_Hp; }
    public void decreaseBullet()
    {
        // The bullet count never drops below 1 through this method.
        if (iPlayer_bullet > 1)
            iPlayer_bullet--;
    }

    public void decreaseHp()
    {
        this.iPlayer_Hp -= 0.2f;
    }

    // Use this for initialization
    void Start ()
    {
	

    }

    // Update is called once per frame
    void FixedUpdate()
    {
        // At 0.0002 per step a full bar empties in 5000 steps even without any hits.
        iPlayer_Hp -= 0.0002f;
        if(speedUp_time <= 0 && fPlayer_MovementSpeed >= 0.1)
        {
            fPlayer_MovementSpeed = 0.1f;
        }
        if (speedUp_time > 0)
        {
            speedUp_time -= Time.deltaTime * 1000.0f;
        }
        if(magnetic_time > 0)
        {
            magnetic_time -= Time.deltaTime * 1000.0f;
        }
        // Clamping after the drain keeps fillAmount within 0 to 1 at the top end, even if health
        // was raised above 1 elsewhere.
        if (iPlayer_Hp > 1.0f)
        {
            iPlayer_Hp = 1.0f;
        }

        hpBar.GetComponent<Image>().fillAmount = iPlayer_Hp;
    }
}
