/*
 * Runs a timed fever mode once the gauge value reaches 1. While the timer is at most 500 it pins
 * the player's power values, sets the background speed and the spawn interval, sets all twenty
 * rock objects to speed 1000 and zeroes the hp of any rock inside a z window, adding score. The
 * timer grows by 100 per second only while the gauge is full. Past 500 the normal values are
 * rewritten every frame, and at 800 both timer and gauge return to 0. The gauge image shows the
 * gauge value each frame.
 */
using UnityEngine;
using UnityEngine.UI;

public class Ultimate : MonoBehaviour 
{
	/// <summary>
	/// Raised only by addGage, without a cap; a value of 1 or more starts the fever.
	/// </summary>
	public	float		gage;	//버튼을	잡고있으면 오름
	/// <summary>
	/// Counts 100 per second of frame time, and only while gage is at least 1.
	/// </summary>
	public	float		timer;

	public	GameObject	playerManager;
	/// <summary>
	/// Gets 10 or 20 points for each rock removed in the fever window.
	/// </summary>
	public	txtScoreManager	txt;

	public	BackgroundMove	BM;
	public	PlayerInfo	PI;
	public	RockJen		RJ;

	public	GameObject rock_Nomal;
	public	GameObject rock_Nomal1;
	public	GameObject rock_Nomal2;
	public	GameObject rock_Nomal3;
	public	GameObject rock_Nomal4;
	public	GameObject rock_Hard;
	public	GameObject rock_Hard1;
	public	GameObject rock_Hard2;
	public	GameObject rock_Hard3;
	public	GameObject rock_Hard4;
	public	GameObject rock_Speed;
	public	GameObject rock_Speed1;
	public	GameObject rock_Speed2;
	public	GameObject rock_Speed3;
	public	GameObject rock_Speed4;
	public	GameObject rock_Poison;
	public	GameObject rock_Poison1;
	public	GameObject rock_Poison2;
	public	GameObject rock_Poison3;
	public	GameObject rock_Poison4;

	/// <summary>
	/// Makes the fever overlay fade in once per fever and fade out once after it.
	/// </summary>
	bool	bFever;

	public	GameObject	goGauge;	//게이지
	public	GameObject	goFever;

	/// <summary>
	/// Fever length in timer units: 500 is five seconds.
	/// </summary>
	float		fiverTime = 500f;

	/// <summary>
	/// No clamp, so gage can exceed 1.
	/// </summary>
	public		void addGage(float x)
	{
		gage += x;
	}
	void 	Start () 
	{
		// timer is not reset here, so a value set in the inspector carries over.
		gage	= 0.0f;
	}

	// Update is called once per frame
	void	Update () 
	{


		if(gage >= 1.0f)
		{
			if(timer <= fiverTime)
			{
				// Both power values are set again on every fever frame, with magnetic_time put
				// back to 5 × 1000 = 5000 each time.
				PI.magnetic_time = 5 * 1000.0f;
				PI.superPower = true;

				//배경스피드 업
				BM.fSpeed = 500.0f;
				//돌 생성 상한
				RJ.fIntervalTime = 2500.0f;

				//돌 스피드 하향
				rock_Nomal.GetComponent<RockInfo>().setSpeed(1000.0f);
				rock_Nomal1.GetComponent<RockInfo>().setSpeed(1000.0f);
				rock_Nomal2.GetComponent<RockInfo>().setSpeed(1000.0f);
				rock_Nomal3.GetComponent<RockInfo>().setSpeed(1000.0f);
				rock_Nomal4.GetComponent<RockInfo>().setSpeed(1000.0f);
				rock_Hard.GetComponent<RockInfo>().setSpeed(1000.0f);
				rock_Hard1.GetComponent<RockInfo>().setSpeed(1000.0f);
				rock_Hard2.GetComponent<RockInfo>().setSpeed(1000.0f);
				rock_Hard3.GetComponent<RockInfo>().setSpeed(1000.0f);
				rock_Hard4.GetComponent<RockInfo>().setSpeed(1000.0f);
				rock_Speed.GetComponent<RockInfo>().setSpeed(1000.0f);
				rock_Speed1.GetComponent<RockInfo>().setSpeed(1000.0f);
				rock_Speed2.GetComponent<RockInfo>().setSpeed(1000.0f);
				rock_Speed3.GetComponent<RockInfo>().setSpeed(1000.0f);
				rock_Speed4.GetComponent<RockInfo>().setSpeed(1000.0f);
				rock_Poison.GetComponent<RockInfo>().setSpeed(1000.0f);
				rock_Poison1.GetComponent<RockInfo>().setSpeed(1000.0f);
				rock_Poison2.GetComponent<RockInfo>().setSpeed(1000.0f);
				rock_Poison3.GetComponent<RockInfo>().setSpeed(1000.0f);
				rock_Poison4.GetComponent<RockInfo>().setSpeed(1000.0f);

				//돌 소멸 
				if 	( ( -1 <= rock_Nomal.transform.position.z) && (rock_Nomal.transform.position.z < 200) )
				{
					// The window is -1 ≤ z < 200, so z = 199.9 is removed and z = 200 is not. The
					// test repeats on each fever frame, so a rock still in the window on a later
					// frame scores again.
					rock_Nomal.GetComponent<RockInfo>().hp = 0;
					txt.AddScore(10);
				}
				if 	( ( -1 <= rock_Nomal1.transform.position.z) && (rock_Nomal1.transform.position.z < 200) )
				{
					rock_Nomal1.GetComponent<RockInfo>().hp = 0;
					txt.AddScore(10);
				}
				if 	( ( -1 <= rock_Nomal2.transform.position.z) && (rock_Nomal2.transform.position.z < 200) )
				{
					rock_Nomal2.GetComponent<RockInfo>().hp = 0;
					txt.AddScore(10);
				}
				if 	( ( -1 <= rock_Nomal3.transform.position.z) && (rock_Nomal3.transform.position.z < 200) )
				{
					rock_Nomal3.GetComponent<RockInfo>().hp = 0;
					txt.AddScore(10);
				}
				if 	( ( -1 <= rock_Nomal4.transform.position.z) && (rock_Nomal4.transform.position.z < 200) )
				{
					rock_Nomal4.GetComponent<RockInfo>().hp = 0;
					txt.AddScore(10);
				}
				if (( -1 <= rock_Hard.transform.position.z) && (rock_Hard.transform.position.z < 200) )
				{
					rock_Hard.GetComponent<RockInfo>().hp = 0;
					txt.AddScore(10);
				}
				if (( -1 <= rock_Hard1.transform.position.z) && (rock_Hard1.transform.position.z < 200) )
				{
					rock_Hard1.GetComponent<RockInfo>().hp = 0;
					txt.AddScore(10);
				}
				if (( -1 <= rock_Hard2.transform.position.z) && (rock_Hard2.transform.position.z < 200) )
				{
					rock_Hard2.GetComponent<RockInfo>().hp = 0;
					txt.AddScore(10);
				}
				if (( -1 <= rock_Hard3.transform.position.z) && (rock_Hard3.transform.position.z < 200) )
				{
					rock_Hard3.GetComponent<RockInfo>().hp = 0;
					txt.AddScore(10);
				}
				if (( -1 <= rock_Hard4.transform.position.z) && (rock_Hard4.transform.position.z < 200) )
				{
					rock_Hard4.GetComponent<RockInfo>().hp = 0;
					txt.AddScore(10);
				}
				if (( -1 <= rock_Speed.transform.position.z) && (rock_Speed.transform.position.z < 200) )
				{
					rock_Speed.GetComponent<RockInfo>().hp = 0;
					txt.AddScore(10);
				}
				if (( -1 <= rock_Speed1.transform.position.z) && (rock_Speed1.transform.position.z < 200) )
				{
					rock_Speed1.GetComponent<RockInfo>().hp = 0;
					txt.AddScore(10);
				}
				if (( -1 <= rock_Speed2.transform.position.z) && (rock_Speed2.transform.position.z < 200) )
				{
					rock_Speed2.GetComponent<RockInfo>().hp = 0;
					txt.AddScore(10);
				}
				if (( -1 <= rock_Speed3.transform.position.z) && (rock_Speed3.transform.position.z < 200) )
				{
					rock_Speed3.GetComponent<RockInfo>().hp = 0;
					txt.AddScore(10);
				}
				if (( -1 <= rock_Speed4.transform.position.z) && (rock_Speed4.transform.position.z < 200) )
				{
					rock_Speed4.GetComponent<RockInfo>().hp = 0;
					txt.AddScore(10);
				}
				// Poison rocks are worth 20, the others 10.
				if (( -1 <= rock_Poison.transform.position.z) && (rock_Poison.transform.position.z < 200) )
				{
					rock_Poison.GetComponent<RockInfo>().hp = 0;
					txt.AddScore(20);
				}
				if (( -1 <= rock_Poison1.transform.position.z) && (rock_Poison1.transform.position.z < 200) )
				{
					rock_Poison1.GetComponent<RockInfo>().hp = 0;
					txt.AddScore(20);
				}
				if (( -1 <= rock_Poison2.transform.position.z) && (rock_Poison2.transform.position.z < 200) )
				{
					rock_Poison2.GetComponent<RockInfo>().hp = 0;
					txt.AddScore(20);
				}
				if (( -1 <= rock_Poison3.transform.position.z) && (rock_Poison3.transform.position.z < 200) )
				{
					rock_Poison3.GetComponent<RockInfo>().hp = 0;
					txt.AddScore(20);
				}
				if (( -1 <= rock_Poison4.transform.position.z) && (rock_Poison4.transform.position.z < 200) )
				{
					rock_Poison4.GetComponent<RockInfo>().hp = 0;
					txt.AddScore(20);
				}
				if(!bFever)
				{
					
					// Activated before StartMethod so that its FixedUpdate can run the fade.
					goFever.SetActive (true);
					goFever.GetComponent<FadeIn> ().StartMethod ();
					bFever = true;
				}
			}
			// Incremented after the fever block, so on the frame timer crosses 500 the fever and
			// the restore both run, restore last: at 499 with a 0.02 s frame, timer becomes 501.
			timer += Time.deltaTime * 100;
		}


		if(timer > fiverTime )
		{
			// From 500 to 800 timer units, three seconds, this block rewrites the normal values
			// every frame.
			playerManager.SetActive (true);
			PI.magnetic_time = 0;

			//배경스피드 원래대로
			BM.fSpeed = 50.0f;
			//돌 생성 원래대로
			RJ.fIntervalTime = 10000.0f;

			//돌 스피드 원래대로
			rock_Nomal.GetComponent<RockInfo>().setSpeed(50.0f);
			// Normal speeds by type: normal and hard 50, speed 100, poison 30.
			rock_Nomal1.GetComponent<RockInfo>().setSpeed(50.0f);
			rock_Nomal2.GetComponent<RockInfo>().setSpeed(50.0f);
			rock_Nomal3.GetComponent<RockInfo>().setSpeed(50.0f);
			rock_Nomal4.GetComponent<RockInfo>().setSpeed(50.0f);
			rock_Hard.GetComponent<RockInfo>().setSpeed(50.0f); 
			rock_Hard1.GetComponent<RockInfo>().setSpeed(50.0f);
			rock_Hard2.GetComponent<RockInfo>().setSpeed(50.0f);
			rock_Hard3.GetComponent<RockInfo>().setSpeed(50.0f);
			rock_Hard4.GetComponent<RockInfo>().setSpeed(50.0f);
			rock_Speed.GetComponent<RockInfo>().setSpeed(100.0f);
			rock_Speed1.GetComponent<RockInfo>().setSpeed(100.0f);
			rock_Speed2.GetComponent<RockInfo>().setSpeed(100.0f);
			rock_Speed3.GetComponent<RockInfo>().setSpeed(100.0f);
			rock_Speed4.GetComponent<RockInfo>().setSpeed(100.0f);
			rock_Poison.GetComponent<RockInfo>().setSpeed(30.0f);
			rock_Poison1.GetComponent<RockInfo>().setSpeed(30.0f);
			rock_Poison2.GetComponent<RockInfo>().setSpeed(30.0f);
			rock_Poison3.GetComponent<RockInfo>().setSpeed(30.0f);
			rock_Poison4.GetComponent<RockInfo>().setSpeed(30.0f);

			if(bFever)
			{
				
				// If FadeOut.bAutoDisable stays true, goFever is deactivated when this fade ends.
				goFever.GetComponent<FadeOut> ().StartMethod ();
				bFever = false;
			}
		}

		if(timer >= 800)
		{
			// Resetting gage ends the cycle; a new fever needs addGage to bring it back to 1.
			timer = 0;
			gage = 0;
		}

		// Image clamps fillAmount to 0–1, so any gage of 1 or more shows a full bar.
		goGauge.GetComponent<Image>().fillAmount = gage;

	}

}
