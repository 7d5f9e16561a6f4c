// Stand-in for the Unity engine: the frame loop and the host's side of it.
// Host is what the example and the tests call in place of the Unity editor and player:
// register scene builders, load a scene, set the input for the next frame, step frames.
using System;
using System.Collections.Generic;
using System.Reflection;
using System.Runtime.ExceptionServices;

namespace UnityEngine
{
	public static class Host
	{
		public static void RegisterScene(string name, Action build) { World.dicScenes[name] = build; }

		// A new world: every object goes, time and input start over, then the scene is built.
		public static void Start(string scene)
		{
			foreach (GameObject go in World.lstObjects.ToArray()) World.Remove(go);
			World.lstDestroy.Clear();
			World.setContacts.Clear();
			World.dFixedBacklog = 0;
			World.bQuit = false;
			Time.timeScale = 1f;
			Time.time = 0f;
			Application.platform = RuntimePlatform.LinuxPlayer;
			Input.bPressed = Input.bWasPressed = false;
			Input.aTouches = new Touch[0];
			Input.setKeys.Clear();
			World.Build(scene);
		}

		public static string scene => World.strScene;
		public static bool quit => World.bQuit;

		// The mouse stays where and as it is set until set again.
		public static void SetMouse(float x, float y, bool pressed)
		{
			Input.mousePosition = new Vector3(x, y, 0f);
			Input.bPressed = pressed;
		}
		// Touches and keys last one frame.
		public static void SetTouches(params Touch[] touches) { Input.aTouches = touches; }
		public static void PressKey(KeyCode key) { Input.setKeys.Add(key); }
		public static void SetPrefsFile(string path) { PlayerPrefs.Open(path); }

		// An object outside the scene that Instantiate copies; it never runs and Find does not see it.
		public static GameObject MakePrefab(string name)
		{
			GameObject go = new GameObject(name);
			go.bPrefab = true;
			return go;
		}

		public static List<GameObject> LiveObjects() => World.lstObjects.FindAll(World.IsLive);

		// One frame of the given real time, scaled by Time.timeScale.
		public static void Step(float seconds)
		{
			float fScaled = seconds * Time.timeScale;
			World.dFixedBacklog += fScaled;
			while (World.dFixedBacklog >= Time.fixedDeltaTime - 1e-6)
			{
				World.dFixedBacklog -= Time.fixedDeltaTime;
				Time.deltaTime = Time.fixedDeltaTime;
				World.Run("FixedUpdate");
				World.CheckTriggers();
			}
			Time.deltaTime = fScaled;
			Time.time += fScaled;
			World.Run("Update");

			foreach (GameObject go in World.lstDestroy.ToArray()) World.Remove(go);
			World.lstDestroy.Clear();
			if (World.strNextScene != null)
			{
				string strScene = World.strNextScene;
				World.strNextScene = null;
				foreach (GameObject go in World.lstObjects.ToArray())
					if (!World.Root(go).bKeep) World.Remove(go);
				World.Build(strScene);
			}
			Input.bWasPressed = Input.bPressed;
			Input.aTouches = new Touch[0];
			Input.setKeys.Clear();
		}
	}

	internal static class World
	{
		internal static readonly List<GameObject> lstObjects = new List<GameObject>();
		internal static readonly List<GameObject> lstDestroy = new List<GameObject>();
		internal static readonly Dictionary<string, Action> dicScenes = new Dictionary<string, Action>();
		internal static readonly HashSet<(Collider, Collider)> setContacts = new HashSet<(Collider, Collider)>();
		static readonly Dictionary<(Type, string, int), MethodInfo> dicMethods = new Dictionary<(Type, string, int), MethodInfo>();
		internal static string strScene, strNextScene;
		internal static bool bQuit, bBuilding;
		internal static double dFixedBacklog;

		internal static void Build(string scene)
		{
			strScene = scene;
			bBuilding = true;
			try { dicScenes[scene](); }
			finally { bBuilding = false; }
			foreach (GameObject go in lstObjects.ToArray())
				if (go.transform.parent == null) Awaken(go);
		}

		internal static GameObject Root(GameObject go)
		{
			Transform tr = go.transform;
			while (tr.parent != null) tr = tr.parent;
			return tr.gameObject;
		}

		// Live: not destroyed, not a prefab, and active together with all its parents.
		internal static bool IsLive(GameObject go)
		{
			for (Transform tr = go.transform; tr != null; tr = tr.parent)
				if (!tr.gameObject.bActive || tr.gameObject.bDestroyed || tr.gameObject.bPrefab) return false;
			return true;
		}

		internal static void Remove(GameObject go)
		{
			foreach (Transform child in go.transform.lstChildren.ToArray()) Remove(child.gameObject);
			go.transform.parent?.lstChildren.Remove(go.transform);
			go.bDestroyed = true;
			foreach (Component c in go.lstComponents) c.bDestroyed = true;
			go.transform.bDestroyed = true;
			lstObjects.Remove(go);
		}

		// Awake runs once, when a component first becomes live; scene objects wait until their builder is done.
		internal static void Awaken(GameObject go)
		{
			if (bBuilding || !IsLive(go)) return;
			foreach (Component c in go.lstComponents.ToArray())
			{
				if (c.bAwoken) continue;
				c.bAwoken = true;
				Invoke(c, "Awake", null);
			}
			foreach (Transform child in go.transform.lstChildren.ToArray()) Awaken(child.gameObject);
		}

		// Start once before a behaviour's first FixedUpdate or Update, then the message, while live.
		internal static void Run(string message)
		{
			foreach (GameObject go in lstObjects.ToArray())
			{
				foreach (Component c in go.lstComponents.ToArray())
				{
					if (!(c is MonoBehaviour) || !IsLive(go)) continue;
					if (!c.bStarted)
					{
						c.bStarted = true;
						Invoke(c, "Start", null);
					}
					if (IsLive(go)) Invoke(c, message, null);
				}
			}
		}

		internal static void CheckTriggers()
		{
			List<Collider> lstLive = new List<Collider>();
			foreach (GameObject go in lstObjects)
				if (IsLive(go))
					foreach (Component c in go.lstComponents)
						if (c is Collider col) lstLive.Add(col);

			HashSet<(Collider, Collider)> setNow = new HashSet<(Collider, Collider)>();
			for (int i = 0; i < lstLive.Count; i++)
			{
				for (int j = i + 1; j < lstLive.Count; j++)
				{
					Collider a = lstLive[i], b = lstLive[j];
					if (a.gameObject == b.gameObject) continue;
					if ((a.transform.position - b.transform.position).magnitude > a.radius + b.radius) continue;
					setNow.Add((a, b));
					if (setContacts.Contains((a, b))) continue;
					Send(a.gameObject, "OnTriggerEnter", new object[] { b });
					Send(b.gameObject, "OnTriggerEnter", new object[] { a });
				}
			}
			setContacts.Clear();
			setContacts.UnionWith(setNow);
		}

		// Calls the method of that name, whatever its access, on each behaviour of the object.
		internal static void Send(GameObject go, string message, object[] args)
		{
			foreach (Component c in go.lstComponents.ToArray())
				if (c is MonoBehaviour) Invoke(c, message, args);
		}

		static void Invoke(Component c, string message, object[] args)
		{
			int iArgs = args == null ? 0 : args.Length;
			if (!dicMethods.TryGetValue((c.GetType(), message, iArgs), out MethodInfo m))
			{
				for (Type t = c.GetType(); m == null && t != typeof(Component); t = t.BaseType)
					foreach (MethodInfo candidate in t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
						if (candidate.Name == message && candidate.GetParameters().Length == iArgs) m = candidate;
				dicMethods[(c.GetType(), message, iArgs)] = m;
			}
			if (m == null) return;
			try { m.Invoke(c, args); }
			catch (TargetInvocationException e) { ExceptionDispatchInfo.Capture(e.InnerException).Throw(); }
		}

		// A copy of the object with its children, components and field values; references inside the copied tree point into the copy.
		internal static GameObject Clone(GameObject original)
		{
			Dictionary<Object, Object> dicMap = new Dictionary<Object, Object>();
			GameObject goCopy = CloneTree(original, dicMap);
			goCopy.name = original.name + "(Clone)";
			foreach (KeyValuePair<Object, Object> kv in dicMap)
			{
				if (!(kv.Key is Component) || kv.Key is Transform) continue;
				for (Type t = kv.Key.GetType(); t != typeof(Component); t = t.BaseType)
				{
					foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
					{
						object value = f.GetValue(kv.Key);
						if (value is Object o && dicMap.TryGetValue(o, out Object mapped)) value = mapped;
						f.SetValue(kv.Value, value);
					}
				}
			}
			return goCopy;
		}

		static GameObject CloneTree(GameObject original, Dictionary<Object, Object> dicMap)
		{
			GameObject go = new GameObject(original.name) { tag = original.tag, bActive = original.bActive };
			go.transform.CopyLocal(original.transform);
			dicMap[original] = go;
			dicMap[original.transform] = go.transform;
			foreach (Component c in original.lstComponents)
			{
				Component copy = (Component)Activator.CreateInstance(c.GetType(), true);
				copy.go = go;
				go.lstComponents.Add(copy);
				dicMap[c] = copy;
			}
			foreach (Transform child in original.transform.lstChildren)
			{
				GameObject goChild = CloneTree(child.gameObject, dicMap);
				goChild.transform.parent = go.transform;
				goChild.transform.CopyLocal(child);
			}
			return go;
		}
	}
}
