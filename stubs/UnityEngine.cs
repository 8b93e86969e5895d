// Stand-in for the Unity engine (UnityEngine). It draws nothing: it keeps the live scene's objects,
// runs the scripts' Start and Update as Unity's loop does, loads scenes from the build list that
// its host hands in, and keeps PlayerPrefs in a plain file. Quaternion only holds Euler angles.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;

namespace UnityEngine {

	/// <summary>
	/// The engine's loop. The host sets Levels and MakeLevel, which makes a scene's objects by build index.
	/// </summary>
	public static class Engine {
		public const float FrameTime = 1 / 60f;
		public static string[] Levels;
		public static Action<int> MakeLevel;
		public static List<GameObject> Objects = new List<GameObject> ();
		public static int Loaded;
		static int pending = -1;

		public static void Load (int index)
		{
			pending = index;
		}
		/// <summary>
		/// One frame: the input (a click or a trigger), Start of each new live behaviour, then Update
		/// of each. A scene asked for is loaded after it and gets a first frame of its own.
		/// </summary>
		public static void Frame (Action input = null)
		{
			input?.Invoke ();
			Step ();
			while (pending >= 0) {
				Loaded = pending;
				pending = -1;
				Objects.Clear ();
				MakeLevel (Loaded);
				Step ();
			}
		}
		static void Step ()
		{
			for (var b = Live ().FirstOrDefault (l => !l.started); b != null; b = Live ().FirstOrDefault (l => !l.started)) {
				b.started = true;
				Call (b, "Start");
			}
			foreach (var b in Live ().Where (l => l.started).ToList ())
				Call (b, "Update");
		}
		/// <summary>
		/// The behaviours on the live scene's active objects.
		/// </summary>
		public static IEnumerable<MonoBehaviour> Live ()
		{
			return Objects.ToList ().Where (o => o.activeSelf).SelectMany (o => o.GetComponents<MonoBehaviour> ());
		}
		static void Call (MonoBehaviour b, string name)
		{
			b.GetType ().GetMethod (name, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic)?.Invoke (b, null);
		}
	}

	public class Component {
		public GameObject gameObject;
		public Transform transform { get { return gameObject.transform; } }

		internal Component CopyTo (GameObject target, Dictionary<GameObject, GameObject> copies)
		{
			var copy = (Component)MemberwiseClone ();
			copy.gameObject = target;
			// Objects of the prefab that its scripts point at are copied with it, as Unity does.
			foreach (var f in GetType ().GetFields (BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic))
				if (f.GetValue (copy) is GameObject g && !Engine.Objects.Contains (g))
					f.SetValue (copy, g.CopyInto (copies));
			return copy;
		}
	}

	public class MonoBehaviour : Component {
		internal bool started;

		public static GameObject Instantiate (GameObject original, Vector3 position, Quaternion rotation)
		{
			var copy = original.CopyInto (new Dictionary<GameObject, GameObject> ());
			copy.name += "(Clone)";
			copy.transform.position = position;
			copy.transform.rotation = rotation;
			return copy;
		}
	}

	public class Collider : Component {
	}

	public class GameObject {
		public string name;
		public string tag = "Untagged";
		public Transform transform = new Transform ();
		public bool activeSelf { get; private set; } = true;
		readonly List<Component> components = new List<Component> ();

		public GameObject (string name)
		{
			this.name = name;
		}
		public void SetActive (bool value)
		{
			activeSelf = value;
		}
		public T GetComponent<T> ()
		{
			return GetComponents<T> ().FirstOrDefault ();
		}
		public T[] GetComponents<T> ()
		{
			return components.OfType<T> ().ToArray ();
		}
		public T AddComponent<T> () where T : Component, new()
		{
			var c = new T { gameObject = this };
			components.Add (c);
			return c;
		}
		public static GameObject FindGameObjectWithTag (string tag)
		{
			return Engine.Objects.FirstOrDefault (o => o.activeSelf && o.tag == tag);
		}
		internal GameObject CopyInto (Dictionary<GameObject, GameObject> copies)
		{
			if (copies.TryGetValue (this, out var copy))
				return copy;
			copy = copies [this] = new GameObject (name) { tag = tag, activeSelf = activeSelf };
			copy.transform.position = transform.position;
			copy.transform.rotation = transform.rotation;
			Engine.Objects.Add (copy);
			foreach (var c in components)
				copy.components.Add (c.CopyTo (copy, copies));
			return copy;
		}
	}

	public class Transform {
		public Vector3 position;
		public Quaternion rotation;

		public void Rotate (Vector3 eulers)
		{
			var e = rotation.eulerAngles + eulers;
			rotation.eulerAngles = new Vector3 (e.x % 360, e.y % 360, e.z % 360);
		}
	}

	public struct Vector3 {
		public float x, y, z;
		public static Vector3 up { get { return new Vector3 (0, 1, 0); } }

		public Vector3 (float x, float y, float z)
		{
			this.x = x;
			this.y = y;
			this.z = z;
		}
		public static Vector3 operator + (Vector3 a, Vector3 b)
		{
			return new Vector3 (a.x + b.x, a.y + b.y, a.z + b.z);
		}
	}

	public struct Quaternion {
		public Vector3 eulerAngles;
	}

	public static class Mathf {
		public static float Floor (float f)
		{
			return (float)Math.Floor (f);
		}
	}

	public static class Debug {
		public static void Log (object message)
		{
			Console.Error.WriteLine (message);
		}
	}

	public static class AudioListener {
		public static bool pause;
	}

	public static class Time {
		public static float timeScale = 1;
		public static float deltaTime { get { return Engine.FrameTime * timeScale; } }
	}

	public static class Application {
		public static string loadedLevelName { get { return Engine.Levels [Engine.Loaded]; } }
		public static int loadedLevel { get { return Engine.Loaded; } }

		public static void LoadLevel (string name)
		{
			Engine.Load (Array.IndexOf (Engine.Levels, name));
		}
		public static void LoadLevel (int index)
		{
			Engine.Load (index);
		}
		public static void OpenURL (string url)
		{
			Console.WriteLine ("OpenURL: " + url);
		}
	}

	/// <summary>
	/// Kept in a plain file of key=value lines, read at each call, so values survive a restart.
	/// </summary>
	public static class PlayerPrefs {
		public static string File = "playerprefs.txt";

		static Dictionary<string, int> Read ()
		{
			return System.IO.File.Exists (File) ? System.IO.File.ReadAllLines (File).Select (l => l.Split ('=')).ToDictionary (p => p [0], p => int.Parse (p [1])) : new Dictionary<string, int> ();
		}
		public static int GetInt (string key)
		{
			Read ().TryGetValue (key, out var value);
			return value;
		}
		public static void SetInt (string key, int value)
		{
			var all = Read ();
			all [key] = value;
			System.IO.File.WriteAllLines (File, all.Select (p => p.Key + "=" + p.Value));
		}
	}
}
