// Stand-in for the Unity engine's core (UnityEngine): the members that this game's scripts and the
// example host call, and a frame loop that the host drives. No renderer.
using System;
using System.Collections.Generic;
using System.IO;
using System.Reflection;

namespace UnityEngine {
	public class Object {
		public string name;

		/// <summary>Destroys a GameObject with its components, or one component; calls OnDestroy.</summary>
		public static void Destroy (Object obj) {
			GameObject gameObject = obj as GameObject;
			Component[] destroyed = gameObject != null ? gameObject.components.ToArray () : new Component[] { (Component)obj };
			foreach (Component component in destroyed) {
				component.gameObject.components.Remove (component);
				MonoBehaviour behaviour = component as MonoBehaviour;
				if (behaviour != null && FrameLoop.behaviours.Remove (behaviour)) {
					behaviour.Call ("OnDestroy");
				}
			}
		}
	}

	public class Component : Object {
		public GameObject gameObject { get; internal set; }
	}

	public class MonoBehaviour : Component {
		internal bool started;

		// Unity finds its messages by name, private ones too.
		internal void Call (string method) {
			MethodInfo info = GetType ().GetMethod (method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, null, Type.EmptyTypes, null);
			if (info != null) {
				info.Invoke (this, null);
			}
		}
	}

	public class GameObject : Object {
		internal readonly List<Component> components = new List<Component> ();

		public bool activeSelf { get; private set; } = true;

		public GameObject (string name) {
			this.name = name;
		}

		public T AddComponent<T> () where T : Component {
			return (T)AddComponent (typeof (T));
		}

		public Component AddComponent (Type type) {
			Component component = (Component)Activator.CreateInstance (type);
			component.name = name;
			component.gameObject = this;
			components.Add (component);
			if (component is MonoBehaviour) {
				FrameLoop.behaviours.Add ((MonoBehaviour)component);
			}
			return component;
		}

		public void SetActive (bool value) {
			activeSelf = value;
		}
	}

	/// <summary>The engine's frame loop: the host calls RunFrame once a frame.</summary>
	public static class FrameLoop {
		internal static readonly List<MonoBehaviour> behaviours = new List<MonoBehaviour> ();

		public static void RunFrame (float deltaTime = 1f / 60f) {
			Time.deltaTime = deltaTime;
			foreach (MonoBehaviour behaviour in behaviours.ToArray ()) {
				if (!behaviours.Contains (behaviour)) {
					continue;
				}
				if (!behaviour.started) {
					behaviour.started = true;
					behaviour.Call ("Start");
				}
				behaviour.Call ("Update");
			}
		}
	}

	public static class Time {
		public static float deltaTime { get; internal set; }
	}

	public class Texture : Object {
		public int width { get; protected set; }
		public int height { get; protected set; }
	}

	public class Texture2D : Texture {
		public Texture2D (int width, int height) {
			this.width = width;
			this.height = height;
		}

		/// <summary>Takes the size from a PNG's IHDR header; false for what is not a PNG.</summary>
		public bool LoadImage (byte[] data) {
			byte[] signature = { 0x89, 0x50, 0x4E, 0x47, 0x0D, 0x0A, 0x1A, 0x0A };
			if (data.Length < 24 || !new ReadOnlySpan<byte> (data, 0, 8).SequenceEqual (signature)) {
				return false;
			}
			width = (data[16] << 24) | (data[17] << 16) | (data[18] << 8) | data[19];
			height = (data[20] << 24) | (data[21] << 16) | (data[22] << 8) | data[23];
			return true;
		}
	}

	public class Sprite : Object {
	}

	public static class Application {
		public static string persistentDataPath {
			get { return Setting ("UNITY_PERSISTENT_DATA_PATH", "persistent"); }
		}

		public static string dataPath {
			get { return Setting ("UNITY_DATA_PATH", "data"); }
		}

		private static string Setting (string variable, string folder) {
			return Environment.GetEnvironmentVariable (variable) ?? Path.Combine (Directory.GetCurrentDirectory (), folder);
		}
	}

	/// <summary>Kept in memory; Save writes key=value lines to prefs.txt under persistentDataPath,
	/// which the first access of a run reads back.</summary>
	public static class PlayerPrefs {
		private static Dictionary<string, int> values;

		private static string FilePath {
			get { return Path.Combine (Application.persistentDataPath, "prefs.txt"); }
		}

		private static Dictionary<string, int> Values {
			get {
				if (values == null) {
					values = new Dictionary<string, int> ();
					foreach (KeyValuePair<string, string> pair in KeyValueFile.Read (FilePath)) {
						values[pair.Key] = int.Parse (pair.Value);
					}
				}
				return values;
			}
		}

		public static int GetInt (string key, int defaultValue) {
			int value;
			return Values.TryGetValue (key, out value) ? value : defaultValue;
		}

		public static void SetInt (string key, int value) {
			Values[key] = value;
		}

		public static void DeleteAll () {
			values = new Dictionary<string, int> ();
		}

		public static void Save () {
			Directory.CreateDirectory (Application.persistentDataPath);
			List<string> lines = new List<string> ();
			foreach (KeyValuePair<string, int> pair in Values) {
				lines.Add (pair.Key + "=" + pair.Value);
			}
			File.WriteAllLines (FilePath, lines);
		}
	}

	/// <summary>Reads the key=value files of the stand-ins; empty when the file is absent.</summary>
	internal static class KeyValueFile {
		public static Dictionary<string, string> Read (string path) {
			Dictionary<string, string> values = new Dictionary<string, string> ();
			if (File.Exists (path)) {
				foreach (string line in File.ReadAllLines (path)) {
					int split = line.IndexOf ('=');
					if (split > 0) {
						values[line.Substring (0, split).Trim ()] = line.Substring (split + 1).Trim ();
					}
				}
			}
			return values;
		}
	}

	public static class Resources {
		/// <summary>Reads &lt;dataPath&gt;/Resources/&lt;path&gt;.png; null when there is none.</summary>
		public static T Load<T> (string path) where T : Object {
			string file = Path.Combine (Application.dataPath, "Resources", path + ".png");
			if (!File.Exists (file)) {
				return null;
			}
			Texture2D texture = new Texture2D (2, 2);
			return texture.LoadImage (File.ReadAllBytes (file)) ? texture as T : null;
		}
	}
}
