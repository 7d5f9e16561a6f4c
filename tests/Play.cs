using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

// The stand-in is one world per process, so the tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

// Runs the example's own scenes and frame loop, as its command loop does.
static class Play
{
	public static string strPrefs;

	public static void Title()
	{
		strPrefs = Path.Combine(Path.GetTempPath(), Guid.NewGuid() + ".prefs");
		Session.Start(strPrefs);
	}

	// Start clicked, and the game scene faded in with its controls shown.
	public static void Game()
	{
		Title();
		Session.Run("click 640 160");
		Session.Run("wait 70");
	}

	public static T Get<T>(string name) => GameObject.Find(name).GetComponent<T>();
	public static PlayerInfo Player => Get<PlayerInfo>("Obj_Player");
	public static Transform PlayerObj => GameObject.Find("PlayerObj").transform;
	public static Ultimate Fever => Get<Ultimate>("Obj_SceneManager");
	public static int Score => Get<SceneManager_Game>("Obj_SceneManager").scptScoreManager.GetScore();

	public static List<string> Played() => Get<AudioSource>("Obj_SoundManager").lstPlayed.Select(c => c.name).ToList();

	// Holding Fly keeps the player up (pinned at the top bound) while time passes.
	public static void HoldFly() { Host.SetMouse(1090, 140, true); }

	// Puts an object where a launch or a spawn would have put it: ahead of the player by v3Offset.
	public static GameObject Place(GameObject go, Vector3 v3Offset)
	{
		go.transform.position = PlayerObj.position + v3Offset;
		return go;
	}

	public static GameObject Spawn(GameObject goPrefab, Vector3 v3Offset)
	{
		return Place((GameObject)UnityEngine.Object.Instantiate(goPrefab, new Vector3(), Quaternion.identity), v3Offset);
	}

	public static List<GameObject> Live(string tag) => Host.LiveObjects().FindAll(go => go.CompareTag(tag));
}
