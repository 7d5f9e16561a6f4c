/*
 * These tests check that each scene plays its own music, and that starting the clip already
 * playing adds no new play. After a return to the title, only one sound manager must be left.
 * Escape quits the game and writes the prefs file.
 */
using System.IO;
using UnityEngine;
using Xunit;

// Music, sounds and quitting.
public class SoundTests
{
	static string Music()
	{
		AudioSource source = Play.Get<AudioSource>("Obj_SoundManager");
		// Null means that no music is playing.
		return source.isPlaying ? source.clip.name : null;
	}

	[Fact]
	public void EachSceneHasItsMusicTheSameClipIsNotRestartedAndEscapeQuits()
	{
		Play.Title();
		Session.Frames(2);
		Assert.Equal("bgm_title", Music());
		Session.Run("click 640 160");
		Session.Run("wait 40");
		Assert.Equal("bgm_game", Music());
		Play.Get<SceneManagerSkeleton>("Obj_SceneManager").LoadLevelGame("2_Result");
		Session.Run("wait 40");
		Assert.Equal("bgm_result", Music());

		// Starting the clip that is already playing must add no entry to the played list.
		int iPlayed = Play.Played().Count;
		Play.Get<SoundManager>("Obj_SoundManager").StartBgm((int)SoundResult.eBgm.RESULT_BGM);
		Assert.Equal(iPlayed, Play.Played().Count);

		// Back to the title: the surviving manager goes, the title's own one plays alone.
		Play.Get<SceneManagerSkeleton>("Obj_SceneManager").LoadLevelGame("00_Title");
		Session.Run("wait 40");
		Assert.Equal("00_Title", Host.scene);
		Assert.Single(Host.LiveObjects().FindAll(go => go.name == "Obj_SoundManager"));
		Assert.Equal("bgm_title", Music());

		Session.Run("escape");
		Assert.True(Host.quit);
		Assert.True(File.Exists(Play.strPrefs));
	}

	[Fact]
	public void ButtonWithATouchSoundPlaysItThroughTheSoundManager()
	{
		Play.Title();
		// A touch sound of 1 makes the Start button play se_pickup through the sound manager.
		Play.Get<UICircleTouchDir>("Btn_Start").iTouchSound = 1;
		Session.Run("click 640 160");
		Assert.Contains("se_pickup", Play.Played());
	}
}
