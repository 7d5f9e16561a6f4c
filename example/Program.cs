// The host's frame loop: loads 00_Title and runs the commands typed on standard input, each as
// frames of 1/60 s, printing one line of what the player would see after each.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

public static class Session
{
	/// <summary>
	/// Real time per frame; Host.Step multiplies it by Time.timeScale, so at a scale of 0.5 each
	/// frame advances game time by 1/120 s.
	/// </summary>
	const float fFrame = 1f / 60f;
	/// <summary>
	/// How many entries of the sound manager's lstPlayed have already been printed, so each
	/// Describe lists only clips started since the one before.
	/// </summary>
	static int iSoundsShown;

	public static void Start(string strPrefsFile)
	{
		// Builders must be registered before Host.Start, which looks the scene up by name, and the
		// prefs file is opened before any scene script runs.
		Scenes.Register();
		Host.SetPrefsFile(strPrefsFile);
		// Host.Start builds the scene and runs Awake at once, so any random draw made in Awake
		// comes before the seed below; Start and Update wait for the first call to Frames.
		Host.Start("00_Title");
		// A fixed seed, so that a session typed again plays the same game.
		UnityEngine.Random.InitState(1);
		iSoundsShown = 0;
	}

	public static void Frames(int iCount)
	{
		// Stops early once a script has quit, so the frames left over from a command are not run.
		for (int i = 0; i < iCount && !Host.quit; i++) Host.Step(fFrame);
	}

	static void Touches(TouchPhase phase, float[] afXY)
	{
		// Values are read as X Y pairs, and an odd trailing value is dropped: {10, 20, 30, 40}
		// gives two touches.
		Touch[] aTouches = new Touch[afXY.Length / 2];
		for (int i = 0; i < aTouches.Length; i++)
			aTouches[i] = new Touch { position = new Vector2(afXY[i * 2], afXY[i * 2 + 1]), phase = phase };
		Host.SetTouches(aTouches);
		// Touches last a single frame, so each phase gets its own frame.
		Frames(1);
	}

	// wait N | click X Y | hold X Y N | touch N X Y [X2 Y2] | escape
	public static void Run(string strLine)
	{
		string[] a = strLine.Split(' ', StringSplitOptions.RemoveEmptyEntries);
		// Every word after the command must be a number in invariant culture, or float.Parse
		// throws; too few numbers for a command throws IndexOutOfRangeException when af is read.
		float[] af = a.Skip(1).Select(s => float.Parse(s, CultureInfo.InvariantCulture)).ToArray();
		switch (a.Length == 0 ? "" : a[0])
		{
			case "wait":
				Frames((int)af[0]);
				break;
			case "click":
			case "hold":
				// A press is followed by a release and one more frame, so the scripts see the
				// button go down and come up: "hold 0 -200 30" runs 30 pressed frames plus one
				// released frame.
				Host.SetMouse(af[0], af[1], true);
				Frames(a[0] == "hold" ? (int)af[2] : 1);
				Host.SetMouse(af[0], af[1], false);
				Frames(1);
				break;
			case "touch":
				// The platform is Android only for this command's frames and is then set back to
				// LinuxPlayer, the value Host.Start gives it.
				Application.platform = RuntimePlatform.Android;
				float[] afXY = af.Skip(1).ToArray();
				Touches(TouchPhase.Began, afXY);
				// af[0] counts the frames before Ended: "touch 3 X Y" runs Began, two Stationary
				// and Ended, so N+1 frames for any N of 1 or more.
				for (int i = 1; i < af[0]; i++) Touches(TouchPhase.Stationary, afXY);
				Touches(TouchPhase.Ended, afXY);
				Application.platform = RuntimePlatform.LinuxPlayer;
				break;
			case "escape":
				Host.PressKey(KeyCode.Escape);
				Frames(1);
				break;
			default:
				throw new ArgumentException("unknown command: " + strLine);
		}
	}

	public static string Describe()
	{
		List<GameObject> lstLive = Host.LiveObjects();
		List<string> lstParts = new List<string> { $"[{Host.scene} t={Time.time:F2}s]" };
		// Every live Text object adds its text to the line, in creation order.
		foreach (GameObject go in lstLive)
			if (go.GetComponent<Text>() != null) lstParts.Add(go.GetComponent<Text>().text);
		if (Host.scene == "1_Game")
		{
			PlayerInfo scptPlayer = GameObject.Find("Obj_Player").GetComponent<PlayerInfo>();
			Ultimate scptFever = GameObject.Find("Obj_SceneManager").GetComponent<Ultimate>();
			Transform trPlayer = GameObject.Find("PlayerObj").transform;
			// Only rocks whose getCheck is true are counted; of those, the next one shown is the
			// one with the smallest positive z.
			List<GameObject> lstRocks = lstLive.Where(go => go.GetComponent<RockMove>() != null && go.GetComponent<RockMove>().getCheck()).ToList();
			List<GameObject> lstAhead = lstRocks.Where(go => go.transform.position.z > 0f).OrderBy(go => go.transform.position.z).ToList();
			lstParts.Add($"hp {scptPlayer.iPlayer_Hp:F2} gauge {scptFever.gage:F2} bullets {scptPlayer.iPlayer_bullet}");
			lstParts.Add($"player {trPlayer.position}");
			lstParts.Add($"rocks {lstRocks.Count}" + (lstAhead.Count > 0 ? " next " + lstAhead[0].transform.position : ""));
			lstParts.Add($"shots {lstLive.Count(go => go.CompareTag("Bullet"))} items {lstLive.Count(go => go.GetComponent<ItemMove>() != null)}");
			// The banner shows the fever image's alpha while it is active in the hierarchy,
			// otherwise "off".
			string strBanner = scptFever.goFever.activeInHierarchy ? scptFever.goFever.GetComponent<Image>().color.a.ToString("F2") : "off";
			lstParts.Add($"scale {Time.timeScale:F2} ground {scptFever.BM.goTerrain.transform.localPosition.z:F1} clouds {lstLive.Count(go => go.GetComponent<CloudMove>() != null)}"
				+ $" banner {strBanner} shield {(scptFever.playerManager.activeSelf ? "on" : "off")} roll {trPlayer.rotation.z:F2}");
		}
		if (Host.scene == "00_Title")
		{
			// A logo without a texture prints "logo " with nothing after it.
			lstParts.Add("logo " + GameObject.Find("Logo").GetComponent<RawImage>().texture?.name);
			lstParts.Add("prompt " + (GameObject.Find("PromptText") != null ? "on" : "off"));
		}
		// Scenes without an Obj_SoundManager add neither the music part nor the played part.
		AudioSource source = GameObject.Find("Obj_SoundManager")?.GetComponent<AudioSource>();
		if (source != null)
		{
			lstParts.Add("music " + (source.isPlaying ? source.clip.name : "none"));
			lstParts.Add("played " + string.Join(",", source.lstPlayed.Skip(iSoundsShown).Select(c => c.name)));
			// The counter moves to the end of the list, so a clip is printed only once.
			iSoundsShown = source.lstPlayed.Count;
		}
		return string.Join(" | ", lstParts);
	}

	public static void Main(string[] args)
	{
		Start(args.Length > 0 ? args[0] : "scores.prefs");
		Console.WriteLine(Describe());
		string strLine;
		while (!Host.quit && (strLine = Console.ReadLine()) != null)
		{
			// Blank lines run no frame and print nothing.
			if (strLine.Trim().Length == 0) continue;
			Run(strLine);
			Console.WriteLine(Describe());
		}
		// End of input is a normal quit too.
		if (!Host.quit) Application.Quit();
	}
}
