/*
 * These tests cover the end of a run and the result scene. They let the player fall to lose, then
 * check that the score is handed over through GlobalTossData, and that the result scene ranks it
 * into the top-3 table kept in GlobalSaveData. They also check that quitting writes the table to
 * the prefs file. SetTable writes the table directly so that each case starts from known scores.
 */
using System.IO;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

// Game over, results and the saved top-3 table.
public class ResultTests
{
	static string Shown(string name) => Play.Get<Text>(name).text;

	static void SetTable(int i1, int i2, int i3)
	{
		GlobalSaveData.Instance.iScore1 = i1;
		GlobalSaveData.Instance.iScore2 = i2;
		GlobalSaveData.Instance.iScore3 = i3;
	}

	[Fact]
	public void FallingBelowTheBoundEndsTheRunAndHandsOverTheScore()
	{
		Play.Game();
		Play.Get<SceneManager_Game>("Obj_SceneManager").scptScoreManager.AddScore(70);
		UITouchManager scptTouch = Play.Get<UITouchManager>("Obj_TouchManager");
		float fHp = Play.Player.iPlayer_Hp;
		// Without Fly held, the player falls below the bound and hp drains; the loop below waits
		// up to 400 frames for hp to reach 0.
		Session.Frames(30);
		Assert.True(Play.Player.iPlayer_Hp < fHp);
		for (int i = 0; i < 400 && Play.Player.iPlayer_Hp > 0f; i++) Session.Frames(1);
		Assert.True(Play.PlayerObj.position.y <= -130f);
		Session.Frames(1);
		Assert.False(scptTouch.goBtnLeft.activeSelf || scptTouch.goBtnFly.activeSelf || scptTouch.gotxtScore.activeSelf);
		// The 70 points added above reach the result scene through GlobalTossData.
		Assert.Equal(70, GlobalTossData.Instance.GetScore());
		Session.Run("wait 40");
		Assert.Equal("2_Result", Host.scene);
	}

	[Fact]
	public void ResultsShowTheRankedTableKeepItAndNextStartsANewGame()
	{
		Play.Game();
		SetTable(300, 200, 100);
		Play.Get<SceneManager_Game>("Obj_SceneManager").scptScoreManager.AddScore(250);
		Session.Run("wait 300");
		Assert.Equal("2_Result", Host.scene);
		Assert.Equal("1st : 300", Shown("Txt_1st"));
		Assert.Equal("2nd : 250", Shown("Txt_2nd"));
		Assert.Equal("3rd : 200", Shown("Txt_3rd"));
		Assert.Equal("Score : 250", Shown("Txt_Score"));

		// This clicks the result scene's button, which plays the start sound and returns to the
		// game scene.
		Session.Run("click 640 110");
		Assert.Contains("se_gamestart", Play.Played());
		Session.Run("wait 40");
		Assert.Equal("1_Game", Host.scene);
		// Escape quits, which saves the prefs, so the new second place can be read back from the
		// file.
		Session.Run("escape");
		Assert.Contains("iScore2\tint\t250", File.ReadAllLines(Play.strPrefs));
	}

	/// <summary>
	/// A new score is placed above an equal one. For example, 300 goes into the table 300, 200, 100
	/// as 300, 300, 200, and 100 drops out; 200 gives 300, 200, 200.
	/// </summary>
	[Theory]
	[InlineData(400, 400, 300, 200)]
	[InlineData(300, 300, 300, 200)]
	[InlineData(250, 300, 250, 200)]
	[InlineData(200, 300, 200, 200)]
	[InlineData(150, 300, 200, 150)]
	[InlineData(50, 300, 200, 100)]
	public void NewScoreIsRankedIntoTheTopThreeAboveEqualScores(int iScore, int i1, int i2, int i3)
	{
		Play.Title();
		SetTable(300, 200, 100);
		GlobalTossData.Instance.SetScore(iScore);
		Application.LoadLevel("2_Result");
		Session.Run("wait 40");
		Assert.Equal($"1st : {i1} 2nd : {i2} 3rd : {i3}", Shown("Txt_1st") + " " + Shown("Txt_2nd") + " " + Shown("Txt_3rd"));
	}

	[Fact]
	public void LoadStoresDefaultsForMissingKeys()
	{
		Play.Title();
		// A fresh prefs file has no keys, so Load must store defaults, such as iVersion 1 and the
		// score keys.
		GlobalSaveData.Instance.Load();
		Assert.Equal(1, GlobalSaveData.Instance.iVersion);
		Assert.True(PlayerPrefs.HasKey("iScore3"));
		Session.Run("escape");
		Assert.Contains("iVersion\tint\t1", File.ReadAllLines(Play.strPrefs));
	}
}
