/*
 * Launches up to two pooled rocks toward the player each time a timer runs out, with the wait
 * shortened as the game speed rises. The rocks are fixed scene objects in four groups of five, and
 * a roll from 1 to 100 picks the group and the slot within it. A slot is used only when its
 * RockInfo mark is clear. A picked rock gets hit points scaled by the truncated game speed, has
 * its RockMove check and RockInfo mark set, and is placed at a random position at z 1000. RockMove
 * clears both flags once the rock passes z -550, which frees the slot again.
 */
using UnityEngine;

public class RockJen : MonoBehaviour 
{
	/// <summary>
	/// Supplies the speed factor that shortens the interval, scales hit points and, from 6.5 up,
	/// enables the second rock.
	/// </summary>
	public GameSpeed gameSpeedManager;
	/// <summary>
	/// Milliseconds since the last launch; it starts at zero, so the first launch waits a full
	/// interval.
	/// </summary>
	private float fTimer;
	/// <summary>
	/// Base interval in milliseconds at game speed 1; at speed 2 the default 10000 gives a launch
	/// every 5000 ms.
	/// </summary>
	public float fIntervalTime = 10000;

	/// <summary>
	/// Fallback target: go and go1 start as this object, so when a pick finds its slot busy, or no
	/// second pick happens, the position write lands here instead of on a rock.
	/// </summary>
	public GameObject nop;

	/// <summary>
	/// Normal group: rolls 1 to 40, eight values per slot, hit points 3 times the truncated speed.
	/// </summary>
	public GameObject rock_Nomal;
	public GameObject rock_Nomal1;
	public GameObject rock_Nomal2;
	public GameObject rock_Nomal3;
	public GameObject rock_Nomal4;
	
	/// <summary>
	/// Hard group: rolls 41 to 60, four values per slot, hit points 6 times the truncated speed.
	/// </summary>
	public GameObject rock_Hard;
	public GameObject rock_Hard1;
	public GameObject rock_Hard2;
	public GameObject rock_Hard3;
	public GameObject rock_Hard4;
	
	/// <summary>
	/// Speed group: rolls 61 to 90, six values per slot, hit points 3 times the truncated speed.
	/// </summary>
	public GameObject rock_Speed;
	public GameObject rock_Speed1;
	public GameObject rock_Speed2;
	public GameObject rock_Speed3;
	public GameObject rock_Speed4;
	
	/// <summary>
	/// Poison group: rolls 91 to 100, two values per slot, hit points 100 times the truncated
	/// speed.
	/// </summary>
	public GameObject rock_Poison;
	public GameObject rock_Poison1;
	public GameObject rock_Poison2;
	public GameObject rock_Poison3;
	public GameObject rock_Poison4;
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () 
	{
		// Compares milliseconds against the interval divided by the current speed, read fresh each
		// frame, so a speed change takes effect on the running timer.
		if(fTimer >= fIntervalTime / gameSpeedManager.getGameSpeed ())
		{
			// Random.Range with integers excludes the upper bound, so each roll is 1 to 100: prob
			// picks the first rock and prob1 the second.
			int prob = Random.Range(1,101);
			// Rolled on every launch, even when the speed is too low for a second pick.
			int prob1 = Random.Range(1,101);
			// The integer overload again: positions are whole numbers from -100 to 99, converted
			// to float.
			float Px = Random.Range(-100,100);
			float Py = Random.Range(-100,100);
			// The second rock's position is drawn independently of the first, so the two may
			// coincide.
			float Px1 = Random.Range(-100,100);
			float Py1 = Random.Range(-100,100);
			// Both targets default to nop and only change when a free slot is picked.
			GameObject go = nop;
			GameObject go1 = nop;
			// The outer branch picks the group and the inner branch the slot; for example prob 47
			// falls in 41 to 60 and then 45 to 48, giving rock_Hard1.
			if(1 <= prob && prob <= 40)
			{
				// Normal slots take 1-8, 9-16, 17-24 and 25-32, and the else slot takes 33-40
				// because the outer test already limits prob to 40.
				if(1 <= prob && prob <= 8)
				{
					// A marked rock is still in flight; it is skipped and go stays nop, so a busy
					// slot means no new first rock this launch rather than a reroll.
					if(!rock_Nomal.GetComponent<RockInfo>().getMark())
					{
						// The cast truncates the speed before multiplying: at speed 2.7 this gives
						// 3 * 2 = 6 hit points, and a speed between 0 and 1 gives 0.
						rock_Nomal.GetComponent<RockInfo>().setHp(3 * (int)gameSpeedManager.getGameSpeed ());
						go = rock_Nomal;
						// Setting check makes RockMove move the rock from its next update; setting
						// the mark reserves the slot until RockMove clears it.
						rock_Nomal.GetComponent<RockMove>().setCheck(true);
						rock_Nomal.GetComponent<RockInfo>().setMark(true);
					}
				}
				else if(9 <= prob && prob <= 16)
				{
					if(!rock_Nomal1.GetComponent<RockInfo>().getMark())
					{
						rock_Nomal1.GetComponent<RockInfo>().setHp(3 * (int)gameSpeedManager.getGameSpeed ());
						go = rock_Nomal1;
						rock_Nomal1.GetComponent<RockMove>().setCheck(true);
						rock_Nomal1.GetComponent<RockInfo>().setMark(true);
					}
				}
				else if(17 <= prob && prob <= 24)
				{
					if(!rock_Nomal2.GetComponent<RockInfo>().getMark())
					{
						rock_Nomal2.GetComponent<RockInfo>().setHp(3 * (int)gameSpeedManager.getGameSpeed ());
						go = rock_Nomal2;
						rock_Nomal2.GetComponent<RockMove>().setCheck(true);
						rock_Nomal2.GetComponent<RockInfo>().setMark(true);
					}
				}
				else if(25 <= prob && prob <= 32)
				{
					if(!rock_Nomal3.GetComponent<RockInfo>().getMark())
					{
						rock_Nomal3.GetComponent<RockInfo>().setHp(3 * (int)gameSpeedManager.getGameSpeed ());
						go = rock_Nomal3;
						rock_Nomal3.GetComponent<RockMove>().setCheck(true);
						rock_Nomal3.GetComponent<RockInfo>().setMark(true);
					}
				}
				else
				{
					if(!rock_Nomal4.GetComponent<RockInfo>().getMark())
					{
						rock_Nomal4.GetComponent<RockInfo>().setHp(3 * (int)gameSpeedManager.getGameSpeed ());
						go = rock_Nomal4;
						rock_Nomal4.GetComponent<RockMove>().setCheck(true);
						rock_Nomal4.GetComponent<RockInfo>().setMark(true);
					}
				}
			}
			else if(41 <= prob && prob <= 60)
			{
				// Four values per slot: 41-44, 45-48, 49-52, 53-56, and 57-60 for the else slot.
				if(41 <= prob && prob <= 44)
				{
					if(!rock_Hard.GetComponent<RockInfo>().getMark())
					{
						// Hard rocks get double the normal hit points: 6 * (int)speed, so 12 at
						// speed 2.
						rock_Hard.GetComponent<RockInfo>().setHp(6 * (int)gameSpeedManager.getGameSpeed ());
						go = rock_Hard;
						rock_Hard.GetComponent<RockMove>().setCheck(true);
						rock_Hard.GetComponent<RockInfo>().setMark(true);
					}
				}
				else if(45 <= prob && prob <= 48)
				{
					if(!rock_Hard1.GetComponent<RockInfo>().getMark())
					{
						rock_Hard1.GetComponent<RockInfo>().setHp(6 * (int)gameSpeedManager.getGameSpeed ());
						go = rock_Hard1;
						rock_Hard1.GetComponent<RockMove>().setCheck(true);
						rock_Hard1.GetComponent<RockInfo>().setMark(true);
					}
				}
				else if(49 <= prob && prob <= 52)
				{
					if(!rock_Hard2.GetComponent<RockInfo>().getMark())
					{
						rock_Hard2.GetComponent<RockInfo>().setHp(6 * (int)gameSpeedManager.getGameSpeed ());
						go = rock_Hard2;
						rock_Hard2.GetComponent<RockMove>().setCheck(true);
						rock_Hard2.GetComponent<RockInfo>().setMark(true);
					}
				}
				else if(53 <= prob && prob <= 56)
				{
					if(!rock_Hard3.GetComponent<RockInfo>().getMark())
					{
						rock_Hard3.GetComponent<RockInfo>().setHp(6 * (int)gameSpeedManager.getGameSpeed ());
						go = rock_Hard3;
						rock_Hard3.GetComponent<RockMove>().setCheck(true);
						rock_Hard3.GetComponent<RockInfo>().setMark(true);
					}
				}
				else
				{
					if(!rock_Hard4.GetComponent<RockInfo>().getMark())
					{
						rock_Hard4.GetComponent<RockInfo>().setHp(6 * (int)gameSpeedManager.getGameSpeed ());
						go = rock_Hard4;
						rock_Hard4.GetComponent<RockMove>().setCheck(true);
						rock_Hard4.GetComponent<RockInfo>().setMark(true);
					}
				}
			}
			else if(61 <= prob && prob <= 90)
			{
				// Six values per slot: 61-66, 67-72, 73-78, 79-84, and 85-90 for the else slot.
				if(61 <= prob && prob <= 66)
				{
					if(!rock_Speed.GetComponent<RockInfo>().getMark())
					{
						rock_Speed.GetComponent<RockInfo>().setHp(3 * (int)gameSpeedManager.getGameSpeed ());
						go = rock_Speed;
						rock_Speed.GetComponent<RockMove>().setCheck(true);
						rock_Speed.GetComponent<RockInfo>().setMark(true);
					}
				}
				else if(67 <= prob && prob <= 72)
				{
					if(!rock_Speed1.GetComponent<RockInfo>().getMark())
					{
						rock_Speed1.GetComponent<RockInfo>().setHp(3 * (int)gameSpeedManager.getGameSpeed ());
						go = rock_Speed1;
						rock_Speed1.GetComponent<RockMove>().setCheck(true);
						rock_Speed1.GetComponent<RockInfo>().setMark(true);
					}
				}
				else if(73 <= prob && prob <= 78)
				{
					if(!rock_Speed2.GetComponent<RockInfo>().getMark())
					{
						rock_Speed2.GetComponent<RockInfo>().setHp(3 * (int)gameSpeedManager.getGameSpeed ());
						go = rock_Speed2;
						rock_Speed2.GetComponent<RockMove>().setCheck(true);
						rock_Speed2.GetComponent<RockInfo>().setMark(true);
					}
				}
				else if(79 <= prob && prob <= 84)
				{
					if(!rock_Speed3.GetComponent<RockInfo>().getMark())
					{
						rock_Speed3.GetComponent<RockInfo>().setHp(3 * (int)gameSpeedManager.getGameSpeed ());
						go = rock_Speed3;
						rock_Speed3.GetComponent<RockMove>().setCheck(true);
						rock_Speed3.GetComponent<RockInfo>().setMark(true);
					}
				}
				else
				{
					if(!rock_Speed4.GetComponent<RockInfo>().getMark())
					{
						rock_Speed4.GetComponent<RockInfo>().setHp(3 * (int)gameSpeedManager.getGameSpeed ());
						go = rock_Speed4;
						rock_Speed4.GetComponent<RockMove>().setCheck(true);
						rock_Speed4.GetComponent<RockInfo>().setMark(true);
					}
				}
			}
			else if(90 <= prob && prob <= 100)
			{
				// A roll of 90 never gets here because the previous branch takes it, so this group
				// sees 91 to 100 as the pairs 91-92, 93-94, 95-96, 97-98 and 99-100.
				if(91 <= prob && prob <= 92)
				{
					if(!rock_Poison.GetComponent<RockInfo>().getMark())
					{
						// 100 * (int)speed, so 200 at speed 2.7.
						rock_Poison.GetComponent<RockInfo>().setHp(100 * (int)gameSpeedManager.getGameSpeed ());
						go = rock_Poison;
						rock_Poison.GetComponent<RockMove>().setCheck(true);
						rock_Poison.GetComponent<RockInfo>().setMark(true);
					}
				}
				else if(93 <= prob && prob <= 94)
				{
					if(!rock_Poison1.GetComponent<RockInfo>().getMark())
					{
						rock_Poison1.GetComponent<RockInfo>().setHp(100 * (int)gameSpeedManager.getGameSpeed ());
						go = rock_Poison1;
						rock_Poison1.GetComponent<RockMove>().setCheck(true);
						rock_Poison1.GetComponent<RockInfo>().setMark(true);
					}
				}
				else if(95 <= prob && prob <= 96)
				{
					if(!rock_Poison2.GetComponent<RockInfo>().getMark())
					{
						rock_Poison2.GetComponent<RockInfo>().setHp(100 * (int)gameSpeedManager.getGameSpeed ());
						go = rock_Poison2;
						rock_Poison2.GetComponent<RockMove>().setCheck(true);
						rock_Poison2.GetComponent<RockInfo>().setMark(true);
					}
				}
				else if(97 <= prob && prob <= 98)
				{
					if(!rock_Poison3.GetComponent<RockInfo>().getMark())
					{
						rock_Poison3.GetComponent<RockInfo>().setHp(100 * (int)gameSpeedManager.getGameSpeed ());
						go = rock_Poison3;
						rock_Poison3.GetComponent<RockMove>().setCheck(true);
						rock_Poison3.GetComponent<RockInfo>().setMark(true);
					}
				}
				else
				{
					if(!rock_Poison4.GetComponent<RockInfo>().getMark())
					{
						rock_Poison4.GetComponent<RockInfo>().setHp(100 * (int)gameSpeedManager.getGameSpeed ());
						go = rock_Poison4;
						rock_Poison4.GetComponent<RockMove>().setCheck(true);
						rock_Poison4.GetComponent<RockInfo>().setMark(true);
					}
				}
			}
			// The second rock is rolled only from speed 6.5 up; at 6.4 the product is 64 and go1
			// stays nop.
			if(gameSpeedManager.getGameSpeed () * 10 >= 65)
			{
				// Same table as the first pick, reading prob1 and writing go1.
				if(1 <= prob1 && prob1 <= 40)
				{
					if(1 <= prob1 && prob1 <= 8)
					{
						// The first pick has already set its rock's mark, so if prob1 lands on the
						// same slot this check fails and no second rock is launched.
						if(!rock_Nomal.GetComponent<RockInfo>().getMark())
						{
							rock_Nomal.GetComponent<RockInfo>().setHp(3 * (int)gameSpeedManager.getGameSpeed ());
							go1 = rock_Nomal;
							rock_Nomal.GetComponent<RockMove>().setCheck(true);
							rock_Nomal.GetComponent<RockInfo>().setMark(true);
						}
					}
					else if(9 <= prob1 && prob1 <= 16)
					{
						if(!rock_Nomal1.GetComponent<RockInfo>().getMark())
						{
							rock_Nomal1.GetComponent<RockInfo>().setHp(3 * (int)gameSpeedManager.getGameSpeed ());
							go1 = rock_Nomal1;
							rock_Nomal1.GetComponent<RockMove>().setCheck(true);
							rock_Nomal1.GetComponent<RockInfo>().setMark(true);
						}
					}
					else if(17 <= prob1 && prob1 <= 24)
					{
						if(!rock_Nomal2.GetComponent<RockInfo>().getMark())
						{
							rock_Nomal2.GetComponent<RockInfo>().setHp(3 * (int)gameSpeedManager.getGameSpeed ());
							go1 = rock_Nomal2;
							rock_Nomal2.GetComponent<RockMove>().setCheck(true);
							rock_Nomal2.GetComponent<RockInfo>().setMark(true);
						}
					}
					else if(25 <= prob1 && prob1 <= 32)
					{
						if(!rock_Nomal3.GetComponent<RockInfo>().getMark())
						{
							rock_Nomal3.GetComponent<RockInfo>().setHp(3 * (int)gameSpeedManager.getGameSpeed ());
							go1 = rock_Nomal3;
							rock_Nomal3.GetComponent<RockMove>().setCheck(true);
							rock_Nomal3.GetComponent<RockInfo>().setMark(true);
						}
					}
					else
					{
						if(!rock_Nomal4.GetComponent<RockInfo>().getMark())
						{
							rock_Nomal4.GetComponent<RockInfo>().setHp(3 * (int)gameSpeedManager.getGameSpeed ());
							go1 = rock_Nomal4;
							rock_Nomal4.GetComponent<RockMove>().setCheck(true);
							rock_Nomal4.GetComponent<RockInfo>().setMark(true);
						}
					}
				}
				else if(41 <= prob1 && prob1 <= 60)
				{
					if(41 <= prob1 && prob1 <= 44)
					{
						if(!rock_Hard.GetComponent<RockInfo>().getMark())
						{
							rock_Hard.GetComponent<RockInfo>().setHp(6 * (int)gameSpeedManager.getGameSpeed ());
							go1 = rock_Hard;
							rock_Hard.GetComponent<RockMove>().setCheck(true);
							rock_Hard.GetComponent<RockInfo>().setMark(true);
						}
					}
					else if(45 <= prob1 && prob1 <= 48)
					{
						if(!rock_Hard1.GetComponent<RockInfo>().getMark())
						{
							rock_Hard1.GetComponent<RockInfo>().setHp(6 * (int)gameSpeedManager.getGameSpeed ());
							go1 = rock_Hard1;
							rock_Hard1.GetComponent<RockMove>().setCheck(true);
							rock_Hard1.GetComponent<RockInfo>().setMark(true);
						}
					}
					else if(49 <= prob1 && prob1 <= 52)
					{
						if(!rock_Hard2.GetComponent<RockInfo>().getMark())
						{
							rock_Hard2.GetComponent<RockInfo>().setHp(6 * (int)gameSpeedManager.getGameSpeed ());
							go1 = rock_Hard2;
							rock_Hard2.GetComponent<RockMove>().setCheck(true);
							rock_Hard2.GetComponent<RockInfo>().setMark(true);
						}
					}
					else if(53 <= prob1 && prob1 <= 56)
					{
						if(!rock_Hard3.GetComponent<RockInfo>().getMark())
						{
							rock_Hard3.GetComponent<RockInfo>().setHp(6 * (int)gameSpeedManager.getGameSpeed ());
							go1 = rock_Hard3;
							rock_Hard3.GetComponent<RockMove>().setCheck(true);
							rock_Hard3.GetComponent<RockInfo>().setMark(true);
						}
					}
					else
					{
						if(!rock_Hard4.GetComponent<RockInfo>().getMark())
						{
							rock_Hard4.GetComponent<RockInfo>().setHp(6 * (int)gameSpeedManager.getGameSpeed ());
							go1 = rock_Hard4;
							rock_Hard4.GetComponent<RockMove>().setCheck(true);
							rock_Hard4.GetComponent<RockInfo>().setMark(true);
						}
					}
				}
				else if(61 <= prob1 && prob1 <= 90)
				{
					if(61 <= prob1 && prob1 <= 66)
					{
						if(!rock_Speed.GetComponent<RockInfo>().getMark())
						{
							rock_Speed.GetComponent<RockInfo>().setHp(3 * (int)gameSpeedManager.getGameSpeed ());
							go1 = rock_Speed;
							rock_Speed.GetComponent<RockMove>().setCheck(true);
							rock_Speed.GetComponent<RockInfo>().setMark(true);
						}
					}
					else if(67 <= prob1 && prob1 <= 72)
					{
						if(!rock_Speed1.GetComponent<RockInfo>().getMark())
						{
							rock_Speed1.GetComponent<RockInfo>().setHp(3 * (int)gameSpeedManager.getGameSpeed ());
							go1 = rock_Speed1;
							rock_Speed1.GetComponent<RockMove>().setCheck(true);
							rock_Speed1.GetComponent<RockInfo>().setMark(true);
						}
					}
					else if(73 <= prob1 && prob1 <= 78)
					{
						if(!rock_Speed2.GetComponent<RockInfo>().getMark())
						{
							rock_Speed2.GetComponent<RockInfo>().setHp(3 * (int)gameSpeedManager.getGameSpeed ());
							go1 = rock_Speed2;
							rock_Speed2.GetComponent<RockMove>().setCheck(true);
							rock_Speed2.GetComponent<RockInfo>().setMark(true);
						}
					}
					else if(79 <= prob1 && prob1 <= 84)
					{
						if(!rock_Speed3.GetComponent<RockInfo>().getMark())
						{
							rock_Speed3.GetComponent<RockInfo>().setHp(3 * (int)gameSpeedManager.getGameSpeed ());
							go1 = rock_Speed3;
							rock_Speed3.GetComponent<RockMove>().setCheck(true);
							rock_Speed3.GetComponent<RockInfo>().setMark(true);
						}
					}
					else
					{
						if(!rock_Speed4.GetComponent<RockInfo>().getMark())
						{
							rock_Speed4.GetComponent<RockInfo>().setHp(3 * (int)gameSpeedManager.getGameSpeed ());
							go1 = rock_Speed4;
							rock_Speed4.GetComponent<RockMove>().setCheck(true);
							rock_Speed4.GetComponent<RockInfo>().setMark(true);
						}
					}
				}
				else if(91 <= prob1 && prob1 <= 100)
				{
					// Bounded at 91 here, which matches the range the first pick's poison group
					// effectively sees.
					if(91 <= prob1 && prob1 <= 92)
					{
						if(!rock_Poison.GetComponent<RockInfo>().getMark())
						{
							rock_Poison.GetComponent<RockInfo>().setHp(100 * (int)gameSpeedManager.getGameSpeed ());
							go1 = rock_Poison;
							rock_Poison.GetComponent<RockMove>().setCheck(true);
							rock_Poison.GetComponent<RockInfo>().setMark(true);
						}
					}
					else if(93 <= prob1 && prob1 <= 94)
					{
						if(!rock_Poison1.GetComponent<RockInfo>().getMark())
						{
							rock_Poison1.GetComponent<RockInfo>().setHp(100 * (int)gameSpeedManager.getGameSpeed ());
							go1 = rock_Poison1;
							rock_Poison1.GetComponent<RockMove>().setCheck(true);
							rock_Poison1.GetComponent<RockInfo>().setMark(true);
						}
					}
					else if(95 <= prob1 && prob1 <= 96)
					{
						if(!rock_Poison2.GetComponent<RockInfo>().getMark())
						{
							rock_Poison2.GetComponent<RockInfo>().setHp(100 * (int)gameSpeedManager.getGameSpeed ());
							go1 = rock_Poison2;
							rock_Poison2.GetComponent<RockMove>().setCheck(true);
							rock_Poison2.GetComponent<RockInfo>().setMark(true);
						}
					}
					else if(97 <= prob1 && prob1 <= 98)
					{
						if(!rock_Poison3.GetComponent<RockInfo>().getMark())
						{
							rock_Poison3.GetComponent<RockInfo>().setHp(100 * (int)gameSpeedManager.getGameSpeed ());
							go1 = rock_Poison3;
							rock_Poison3.GetComponent<RockMove>().setCheck(true);
							rock_Poison3.GetComponent<RockInfo>().setMark(true);
						}
					}
					else
					{
						if(!rock_Poison4.GetComponent<RockInfo>().getMark())
						{
							rock_Poison4.GetComponent<RockInfo>().setHp(100 * (int)gameSpeedManager.getGameSpeed ());
							go1 = rock_Poison4;
							rock_Poison4.GetComponent<RockMove>().setCheck(true);
							rock_Poison4.GetComponent<RockInfo>().setMark(true);
						}
					}
				}
			}

			// When the first pick found its slot busy, go is nop and this moves nop instead of a
			// rock; every launch uses the same z of 1000.
			go.transform.position = new Vector3(Px,Py,1000.0f);
			// When no second rock is picked, go1 is still nop and this moves nop, so nop's position
			// is overwritten every launch.
			go1.transform.position = new Vector3(Px1,Py1,1000.0f);
			// The reset comes before the increment below, so this frame's time counts toward the
			// next interval.
			fTimer = 0;
		}
		// Time is accumulated in milliseconds to match fIntervalTime; it keeps growing while
		// waiting and resets only on a launch.
		fTimer += Time.deltaTime * 1000;
	}
}
