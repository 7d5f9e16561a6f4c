using UnityEngine;
using Xunit;

// Steering and flying with the mouse and by touch.
public class ControlTests
{
	[Fact]
	public void MouseSteersWithTiltAndCapFliesAndKeepsTheBounds()
	{
		Play.Game();
		UITouchManager scptTouch = Play.Get<UITouchManager>("Obj_TouchManager");
		Assert.True(scptTouch.goBtnLeft.activeSelf && scptTouch.goBtnFly.activeSelf && scptTouch.gotxtScore.activeSelf && scptTouch.goHpBar.activeSelf);

		Vector3 v3Start = Play.PlayerObj.position;
		Host.SetMouse(340, 110, true);
		Session.Frames(30);
		Assert.True(Play.PlayerObj.position.x > v3Start.x);
		Assert.Equal(Play.Player.fPlayer_MovementSpeedMax, Play.Get<UIManager>("Obj_UIManager")._fLRMove);
		Assert.True(Play.PlayerObj.rotation.z < -0.3f);
		Session.Frames(60);
		Assert.Equal(100f, Play.PlayerObj.position.x);

		Host.SetMouse(140, 110, false);
		Session.Frames(1);
		float fY = Play.PlayerObj.position.y;
		Session.Run("hold 1090 140 30");
		Assert.True(Play.PlayerObj.position.y > fY);
		fY = Play.PlayerObj.position.y;
		Session.Run("wait 40");
		Assert.True(Play.PlayerObj.position.y < fY);
		Session.Run("hold 1090 140 300");
		Assert.Equal(100f, Play.PlayerObj.position.y, 1);

		Vector3 v3Camera = GameObject.Find("Main Camera").transform.position - Play.PlayerObj.position;
		Assert.Equal(10f, v3Camera.y, 3);
		Assert.Equal(-50f, v3Camera.z, 3);
	}

	[Fact]
	public void TouchWorksEachButtonAndTwoFingersSteerAndFlyAtOnce()
	{
		// The game is started with a tap on Start, as on a phone.
		Play.Title();
		Session.Run("touch 3 640 160");
		Session.Run("wait 70");
		// One finger on the right half only flies; the direction buttons leave it alone.
		Vector3 v3Before = Play.PlayerObj.position;
		Session.Run("touch 30 1090 140");
		Assert.Equal(v3Before.x, Play.PlayerObj.position.x, 0);
		Assert.True(Play.PlayerObj.position.y > v3Before.y);

		v3Before = Play.PlayerObj.position;
		Session.Run("touch 20 140 110");
		Assert.True(Play.PlayerObj.position.x < v3Before.x - 5f);

		// Two fingers, the Fly finger listed first: the leftmost one steers.
		Session.Run("wait 20");
		v3Before = Play.PlayerObj.position;
		Session.Run("touch 30 1090 140 340 110");
		Assert.True(Play.PlayerObj.position.x > v3Before.x + 5f);
		Assert.True(Play.PlayerObj.position.y > v3Before.y);
	}
}
