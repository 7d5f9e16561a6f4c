/*
 * Applies a pickup's effect when the player's trigger touches an object, choosing the effect by
 * the other object's tag. Every handled tag plays effect sound 1 and spawns a one-shot effect
 * parented to player_Obj, then changes PlayerInfo, the score or the ultimate gauge. Speed and
 * magnetic pickups also keep a lasting aura whose ParticleSystem is cached in a field and
 * restarted on later pickups. Start must have run before the first trigger, since the sound
 * manager is looked up there by name.
 */
using UnityEngine;

public class ItemMeetPlayer : MonoBehaviour {
    public PlayerInfo scptPlayerInfo;
    public txtScoreManager scptScoreManager;
    public Ultimate UL;
    public GameObject bulletEffect;
    public GameObject speedEffect;
    public GameObject healEffect;
    public GameObject coinEffect;
    public GameObject magneticEffect;
    public GameObject speed_good_Effect;
    public GameObject magnetic_good_Effect;
    SoundManager scptSoundManager;
    public Transform player_Obj;
    ParticleSystem speed_Particle;
    ParticleSystem magnetic_Particle;

    // Use this for initialization
    void Start () {
        scptSoundManager = GameObject.Find ("Obj_SoundManager").GetComponent<SoundManager> ();
	}
	
	// Update is called once per frame
	void Update () {
	}

    public void OnTriggerEnter(Collider other)
    {
        if (other.gameObject.CompareTag("Untagged"))
        {
        }
        else if (other.gameObject.CompareTag("speedUpItem"))
        {
            scptSoundManager.StartEffectSound (1);
            //이펙트 관련 코드
            Instantiate(speedEffect, this.transform.position, this.transform.rotation, player_Obj);
            // On a repeat pickup the existing aura is reused instead of spawning another one; a
            // playing aura is stopped, cleared and played again, a stopped one is restarted.
            if (speed_Particle) //효과가 있는 상태에서 지속시간 늘릴 때,
            {
                if (speed_Particle.isPlaying)
                {
                    speed_Particle.Stop();
                    speed_Particle.Clear();
                    speed_Particle.Play();
                }
                else
                {
                    speed_Particle.Play();
                }
            }
            else
            {
                // This runs on the first pickup, or after the cached aura has been destroyed,
                // since a destroyed Unity object tests false; a new aura is spawned and cached.
                GameObject main = Instantiate(speed_good_Effect, this.transform.position, this.transform.rotation, player_Obj) as GameObject;
                speed_Particle = main.GetComponent<ParticleSystem>();
            }
            //이펙트 관련 코드
            if (scptPlayerInfo.fPlayer_MovementSpeed <= 3.0f)
            {
                scptPlayerInfo.fPlayer_MovementSpeed *= 2;
                scptPlayerInfo.speedUp_time = 5000.0f;
            }
            else
            {
                scptPlayerInfo.speedUp_time = 5000.0f;
            }

        }
        else if (other.gameObject.CompareTag("HealUpItem"))
        {
            scptSoundManager.StartEffectSound (1);
            Instantiate(healEffect, this.transform.position, this.transform.rotation, player_Obj);
            // The check comes before the addition, so hp can end slightly over 1, as in 0.95 to
            // 1.05.
            if (scptPlayerInfo.iPlayer_Hp < 1) //최대 생명력을 1로 생각
            {
                scptPlayerInfo.iPlayer_Hp += 0.1f;
            }
        }
        else if (other.gameObject.CompareTag("coin"))
        {
            scptSoundManager.StartEffectSound (1);
            Instantiate (coinEffect, this.transform.position, this.transform.rotation, player_Obj);
            scptScoreManager.AddScore(10);
            UL.addGage(0.01f);
        }
        else if (other.gameObject.CompareTag("bulletUpItem"))
        {
            scptSoundManager.StartEffectSound (1);
            Instantiate(bulletEffect, this.transform.position, this.transform.rotation, player_Obj);
            // Increments only from below 4, so bullets top out at 4.
            if (scptPlayerInfo.iPlayer_bullet < 4)
            {
                scptPlayerInfo.iPlayer_bullet ++;
            }
        }
        else if (other.gameObject.CompareTag("magneticItem"))
        {
            scptSoundManager.StartEffectSound (1);
            Instantiate(magneticEffect, this.transform.position, this.transform.rotation, player_Obj);
            if (magnetic_Particle) //효과가 있는 상태에서 지속시간 늘릴 때,
            {
                if (magnetic_Particle.isPlaying)
                {
                    magnetic_Particle.Stop();
                    magnetic_Particle.Clear();
                    magnetic_Particle.Play();
                }
                else
                {
                    magnetic_Particle.Play();
                }
            }
            else
            {
                GameObject main = Instantiate(magnetic_good_Effect, this.transform.position, this.transform.rotation, player_Obj) as GameObject;
                magnetic_Particle = main.GetComponent<ParticleSystem>();
            }
            // Unlike speed, the magnetic timer is reset to 5000 ms with no condition.
            scptPlayerInfo.magnetic_time = 5000.0f;
        }
    }
}
