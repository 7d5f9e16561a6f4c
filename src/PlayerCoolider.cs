/*
 * Handles player hits and the short invulnerability after them: an obstacle trigger costs health
 * and a bullet, sets the PlayerInfo superPower flag, shows playerManager and restarts a
 * millisecond timer; Update clears the flag and swaps playerManager for the eagle object once the
 * timer reaches fTime, provided UL.gage is below 1.
 */
using UnityEngine;

public class PlayerCoolider : MonoBehaviour
{


    public PlayerInfo player; //PlayerInfo 에 있는 변수 사용하기 위해 선언.
    public GameObject playerManager;
    public GameObject eagle;
    public Ultimate UL;
    private float timer = 0;
    private float fTime = 3000f;


    void Start()
    {
        eagle = GameObject.Find("HarpyEagleLOD1");

    }

    public void setTime(float x)
    {
        this.timer = x;
    }
    void Update()
    {
        timer += Time.deltaTime * 1000f;
        // With fTime at 3000 this runs 3 seconds after a hit, and keeps running every frame
        // afterwards while the condition holds.
        if (UL.gage < 1 && timer >= fTime)
        {
            playerManager.SetActive(false);
            eagle.SetActive(true);

            player.setSP(false);
        }
    }

    void OnTriggerEnter(Collider other)
    {
        if (other.CompareTag("Hard") || other.CompareTag("Nomal") || other.CompareTag("Speed"))
        {
            // While superPower is set, further hits are ignored, so one hit cannot drain health
            // over several frames.
            if (player.superPower == false)
            {
                GameObject.Find("Obj_SoundManager").GetComponent<SoundManager>()
                           .StartEffectSound((int)SoundGame.eSound.ROBOT_COLLID);
                playerManager.SetActive(true);
                player.decreaseHp();
                player.decreaseBullet();
                player.setSP(true);
                timer = 0;
            }
        }
        else if (other.CompareTag("Poison"))
        {
            if (player.superPower == false)
            {
                GameObject.Find("Obj_SoundManager").GetComponent<SoundManager>()
                           .StartEffectSound((int)SoundGame.eSound.ROBOT_COLLID);
                playerManager.SetActive(true);
                // Poison calls decreaseHp twice, so it costs 0.4 health instead of 0.2.
                player.decreaseHp();
                player.decreaseHp();
                player.decreaseBullet();
                player.setSP(true);
                timer = 0;

            }
        }
    }
}
