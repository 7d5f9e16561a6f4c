/*
 * These tests check the game's pace: the ground scrolling and wrapping back, clouds moving past,
 * game speed rising over time, and Time.timeScale stepping up as fPassedTime passes each gate.
 */
using UnityEngine;
using Xunit;

// Scenery and pace.
public class PaceTests
{
	[Fact]
	public void GroundScrollsAndWrapsCloudsPassAndGameSpeedGrows()
	{
		Play.Game();
		Play.HoldFly();
		Transform trGround = GameObject.Find("Ground").transform;
		float fZ = trGround.localPosition.z;
		Session.Frames(6);
		Assert.True(trGround.localPosition.z < fZ);
		// Z -799 is far enough back for the ground to wrap to near 0 within two frames.
		trGround.localPosition = new Vector3(0, -150, -799);
		Session.Frames(2);
		Assert.True(trGround.localPosition.z > -10f);

		float fSpeed = Play.Get<GameSpeed>("Obj_GameSpeed").getGameSpeed();
		Session.Frames(200);
		GameObject goCloud = Host.LiveObjects().Find(go => go.GetComponent<CloudMove>() != null);
		fZ = goCloud.transform.position.z;
		Session.Frames(5);
		Assert.True(goCloud.transform.position.z < fZ);
		// Across the roughly 200 frames above, game speed must have risen by more than 0.3.
		Assert.True(Play.Get<GameSpeed>("Obj_GameSpeed").getGameSpeed() > fSpeed + 0.3f);
	}

	[Fact]
	public void TimeScaleStepsUpAtEachGate()
	{
		Play.Game();
		GameSpeedManager scptPace = Play.Get<GameSpeedManager>("Obj_GameSpeed");
		// Each pair is a passed time and the time scale expected for it: below 10000 it stays at
		// 1, then it rises by 0.1 at each 10000 mark up to 1.5.
		float[,] afGates = { { 9950, 1f }, { 10010, 1.1f }, { 20010, 1.2f }, { 30010, 1.3f }, { 40010, 1.4f }, { 50010, 1.5f } };
		for (int i = 0; i < afGates.GetLength(0); i++)
		{
			scptPace.fPassedTime = afGates[i, 0];
			Session.Frames(2);
			Assert.Equal(afGates[i, 1], Time.timeScale);
		}
	}
}
