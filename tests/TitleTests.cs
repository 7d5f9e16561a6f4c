/*
 * These tests cover the title screen: the logo cycling through four textures, the blinking prompt,
 * and the Start button. A click must both press and release inside the button. After Start, the
 * screen fades out before the game scene loads. When two scene loads are requested, only the first
 * one is honoured.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

// The title screen and its Start button.
public class TitleTests
{
	[Fact]
	public void LogoCyclesPromptBlinksAndStartFadesIntoTheGame()
	{
		Play.Title();
		HashSet<string> setLogos = new HashSet<string>();
		HashSet<bool> setPrompt = new HashSet<bool>();
		GameObject goPrompt = GameObject.Find("PromptText");
		// The first two frames are skipped before logos and prompt states are gathered.
		Session.Frames(2);
		for (int i = 0; i < 60; i++)
		{
			Session.Frames(1);
			setLogos.Add(Play.Get<RawImage>("Logo").texture.name);
			setPrompt.Add(goPrompt.activeSelf);
		}
		Assert.Equal(new HashSet<string> { "logo1", "logo2", "logo3", "logo4" }, setLogos);
		// Two values mean that the prompt was seen both shown and hidden within the 60 frames.
		Assert.Equal(2, setPrompt.Count);

		Session.Run("click 640 160");
		Assert.Contains("se_button", Play.Played());
		Session.Run("wait 15");
		Assert.Equal("00_Title", Host.scene);
		// Fifteen frames after the click, the title is still mid-fade, with alpha between 0.2 and
		// 0.9.
		Assert.InRange(Play.Get<Image>("ColorSceneOut").color.a, 0.2f, 0.9f);
		Session.Run("wait 20");
		Assert.Equal("1_Game", Host.scene);
	}

	[Fact]
	public void ClickCountsOnlyWhenPressedAndReleasedInsideTheButton()
	{
		Play.Title();
		// Pressed outside, released inside; then pressed inside, released outside.
		Host.SetMouse(640, 400, true);
		Session.Frames(1);
		Host.SetMouse(640, 160, false);
		Session.Frames(1);
		Host.SetMouse(640, 160, true);
		Session.Frames(1);
		Host.SetMouse(640, 400, false);
		Session.Frames(60);
		// Neither mixed press and release counts as a click, so no button sound plays and the
		// scene stays on the title.
		Assert.DoesNotContain("se_button", Play.Played());
		Assert.Equal("00_Title", Host.scene);
	}

	[Fact]
	public void OnlyTheFirstLoadRequestIsHonoured()
	{
		Play.Title();
		SceneManagerSkeleton scptSkeleton = Play.Get<SceneManagerSkeleton>("Obj_SceneManager");
		scptSkeleton.LoadLevelGame("2_Result");
		// The Start click comes after the load request for the result scene, so the game must
		// still end up in 2_Result.
		Session.Run("click 640 160");
		Session.Run("wait 40");
		Assert.Equal("2_Result", Host.scene);
	}
}
