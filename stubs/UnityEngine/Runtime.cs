// Stand-in for the Unity engine: time, input, screen, camera, colliders, scenes and saved data.
// Input is what the host (the example or a test) sets for the coming frame; there is no device.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;

namespace UnityEngine
{
	public static class Time
	{
		public static float deltaTime { get; internal set; }
		public static float fixedDeltaTime { get; set; } = 0.02f;
		public static float timeScale { get; set; } = 1f;
		public static float time { get; internal set; }
	}

	public enum TouchPhase { Began, Moved, Stationary, Ended, Canceled }
	public enum KeyCode { None, Escape }
	public enum RuntimePlatform { LinuxPlayer, WindowsPlayer, IPhonePlayer, Android }

	public struct Touch
	{
		public Vector2 position { get; set; }
		public TouchPhase phase { get; set; }
	}

	public static class Input
	{
		internal static bool bPressed, bWasPressed;
		internal static Touch[] aTouches = new Touch[0];
		internal static readonly HashSet<KeyCode> setKeys = new HashSet<KeyCode>();

		public static Vector3 mousePosition { get; internal set; }
		public static bool GetMouseButtonDown(int button) => button == 0 && bPressed && !bWasPressed;
		public static bool GetMouseButton(int button) => button == 0 && bPressed;
		public static bool GetMouseButtonUp(int button) => button == 0 && !bPressed && bWasPressed;
		public static int touchCount => aTouches.Length;
		public static Touch GetTouch(int index) => aTouches[index];
		public static bool GetKeyDown(KeyCode key) => setKeys.Contains(key);
	}

	public static class SleepTimeout
	{
		public const int NeverSleep = -1;
	}

	public static class Screen
	{
		public static int width => 1280;
		public static int height => 720;
		public static int sleepTimeout { get; set; }
	}

	public static class Application
	{
		// A desktop value unless the host sets a phone.
		public static RuntimePlatform platform { get; set; }

		// The scene is swapped at the end of the frame.
		public static void LoadLevel(string name)
		{
			if (!World.dicScenes.ContainsKey(name)) throw new ArgumentException("no scene named " + name);
			World.strNextScene = name;
		}

		// A normal quit: saved data is written and the host's loop ends.
		public static void Quit()
		{
			PlayerPrefs.Save();
			World.bQuit = true;
		}
	}

	public class Camera : Behaviour
	{
		const float fFieldOfView = 60f;

		// The live camera tagged MainCamera.
		public static Camera main
		{
			get
			{
				foreach (GameObject go in World.lstObjects)
					if (go.CompareTag("MainCamera") && World.IsLive(go) && go.GetComponent<Camera>() != null) return go.GetComponent<Camera>();
				return null;
			}
		}

		public Vector3 ScreenToViewportPoint(Vector3 position) => new Vector3(position.x / Screen.width, position.y / Screen.height, position.z);

		public Ray ViewportPointToRay(Vector3 position)
		{
			float fHalfHeight = (float)Math.Tan(fFieldOfView * Math.PI / 360.0);
			float fHalfWidth = fHalfHeight * Screen.width / Screen.height;
			Vector3 v3Local = new Vector3((position.x * 2f - 1f) * fHalfWidth, (position.y * 2f - 1f) * fHalfHeight, 1f);
			return new Ray(transform.position, transform.rotation * v3Local);
		}
	}

	// A sphere trigger: two live colliders closer than their radii added up touch.
	public class Collider : Component
	{
		public float radius = 0.5f;
	}

	// Kept in a plain text file, one "key<TAB>int|float<TAB>value" a line.
	public static class PlayerPrefs
	{
		static readonly Dictionary<string, object> dicValues = new Dictionary<string, object>();
		static string strPath;

		internal static void Open(string path)
		{
			strPath = path;
			dicValues.Clear();
			if (!File.Exists(path)) return;
			foreach (string line in File.ReadAllLines(path))
			{
				string[] a = line.Split('\t');
				if (a.Length != 3) continue;
				dicValues[a[0]] = a[1] == "int" ? int.Parse(a[2], CultureInfo.InvariantCulture) : (object)float.Parse(a[2], CultureInfo.InvariantCulture);
			}
		}

		public static bool HasKey(string key) => dicValues.ContainsKey(key);
		public static int GetInt(string key) => dicValues.TryGetValue(key, out object o) && o is int i ? i : 0;
		public static float GetFloat(string key) => dicValues.TryGetValue(key, out object o) && o is float f ? f : 0f;
		public static void SetInt(string key, int value) { dicValues[key] = value; }
		public static void SetFloat(string key, float value) { dicValues[key] = value; }

		public static void Save()
		{
			if (strPath == null) return;
			List<string> lstLines = new List<string>();
			foreach (KeyValuePair<string, object> kv in dicValues)
				lstLines.Add(kv.Key + "\t" + (kv.Value is int ? "int" : "float") + "\t" + Convert.ToString(kv.Value, CultureInfo.InvariantCulture));
			File.WriteAllLines(strPath, lstLines);
		}
	}
}
