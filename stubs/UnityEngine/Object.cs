// Stand-in for the Unity engine: objects, components and transforms.
// No rendering or physics engine: objects hold state, and World (Host.cs) runs their messages.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
	public enum SendMessageOptions { RequireReceiver, DontRequireReceiver }

	public class Object
	{
		internal bool bDestroyed;
		public string name { get; set; }

		// Like Unity's: a destroyed object counts as null.
		public static implicit operator bool(Object o) => !ReferenceEquals(o, null) && !o.bDestroyed;
		public static bool operator ==(Object a, Object b)
		{
			bool bA = a, bB = b;
			return (bA && bB) ? ReferenceEquals(a, b) : bA == bB;
		}
		public static bool operator !=(Object a, Object b) => !(a == b);
		public override bool Equals(object o) => ReferenceEquals(this, o);
		public override int GetHashCode() => base.GetHashCode();

		public static Object Instantiate(Object original, Vector3 position, Quaternion rotation, Transform parent = null)
		{
			// This cast makes a Component passed as the original throw in this stub; Unity also
			// accepts a component, copies its whole GameObject and returns the matching component
			// of the copy.
			GameObject goCopy = World.Clone((GameObject)original);
			goCopy.transform.parent = parent;
			goCopy.transform.position = position;
			goCopy.transform.rotation = rotation;
			World.Awaken(goCopy);
			return goCopy;
		}

		// Removes the object and its children at the end of the frame.
		public static void Destroy(Object obj)
		{
			// A Component passed here is ignored in this stub, unlike Unity, where Destroy on a
			// component removes just that component from its GameObject.
			if (obj is GameObject go) World.lstDestroy.Add(go);
		}

		public static void DontDestroyOnLoad(Object target)
		{
			((target as Component)?.gameObject ?? (GameObject)target).bKeep = true;
		}
	}

	public sealed class GameObject : Object
	{
		internal readonly List<Component> lstComponents = new List<Component>();
		internal bool bActive = true, bPrefab, bKeep;
		public string tag = "Untagged";
		public Transform transform { get; }
		public GameObject gameObject => this;

		public GameObject(string name)
		{
			this.name = name;
			transform = new Transform { go = this };
			World.lstObjects.Add(this);
		}

		public bool activeSelf => bActive;
		public bool activeInHierarchy => World.IsLive(this);

		public void SetActive(bool value)
		{
			bActive = value;
			if (value) World.Awaken(this);
		}

		public T AddComponent<T>() where T : Component
		{
			T c = (T)Activator.CreateInstance(typeof(T), true);
			c.go = this;
			lstComponents.Add(c);
			World.Awaken(this);
			return c;
		}

		// Also works on inactive objects, as in Unity.
		public T GetComponent<T>()
		{
			if (transform is T t) return t;
			foreach (Component c in lstComponents)
				if (c is T found) return found;
			return default;
		}

		public bool CompareTag(string value) => tag == value;

		/// <summary>
		/// The options argument is ignored in this stub; in Unity, RequireReceiver logs an error
		/// when no component has a method of that name.
		/// </summary>
		public void SendMessage(string methodName, SendMessageOptions options) => World.Send(this, methodName, null);
		public void SendMessage(string methodName, object value, SendMessageOptions options) => World.Send(this, methodName, new[] { value });

		// A live object of the scene with that name, else null.
		public static GameObject Find(string name)
		{
			foreach (GameObject go in World.lstObjects)
				if (go.name == name && World.IsLive(go)) return go;
			return null;
		}
	}

	public class Component : Object
	{
		internal GameObject go;
		internal bool bAwoken, bStarted;
		public GameObject gameObject => go;
		public Transform transform => go.transform;
		public string tag { get => go.tag; set => go.tag = value; }
		public T GetComponent<T>() => go.GetComponent<T>();
		public bool CompareTag(string value) => go.CompareTag(value);
		public void SendMessage(string methodName) => World.Send(go, methodName, null);
	}

	public class Behaviour : Component { }

	public class MonoBehaviour : Behaviour { }

	public sealed class Transform : Component
	{
		Vector3 v3Local;
		Quaternion qLocal = Quaternion.identity;
		Transform trParent;
		internal readonly List<Transform> lstChildren = new List<Transform>();

		public Vector3 localPosition { get => v3Local; set => v3Local = value; }

		public Vector3 position
		{
			get => trParent == null ? v3Local : trParent.position + trParent.rotation * v3Local;
			set => v3Local = trParent == null ? value : trParent.rotation.Inverse() * (value - trParent.position);
		}

		public Quaternion rotation
		{
			get => trParent == null ? qLocal : trParent.rotation * qLocal;
			set => qLocal = trParent == null ? value : trParent.rotation.Inverse() * value;
		}

		// Keeps the world position and rotation, as Unity does.
		public Transform parent
		{
			get => trParent;
			set
			{
				Vector3 v3World = position;
				Quaternion qWorld = rotation;
				trParent?.lstChildren.Remove(this);
				trParent = value;
				value?.lstChildren.Add(this);
				position = v3World;
				rotation = qWorld;
			}
		}

		// Both move in local space.
		public void Translate(float x, float y, float z) => position += rotation * new Vector3(x, y, z);
		public void Rotate(float xAngle, float yAngle, float zAngle) => qLocal = qLocal * Quaternion.Euler(xAngle, yAngle, zAngle);

		internal void CopyLocal(Transform from)
		{
			v3Local = from.v3Local;
			qLocal = from.qLocal;
		}
	}
}
