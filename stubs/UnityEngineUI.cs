// Stand-in for Unity's UI, events and scene manager (UnityEngine.UI, UnityEngine.Events,
// UnityEngine.SceneManagement): plain values, nothing drawn; scenes are names only.
using System.Collections.Generic;

namespace UnityEngine.Events {
	public delegate void UnityAction ();

	public class UnityEvent {
		private readonly List<UnityAction> listeners = new List<UnityAction> ();

		public void AddListener (UnityAction call) {
			listeners.Add (call);
		}

		public void RemoveListener (UnityAction call) {
			listeners.Remove (call);
		}

		public void Invoke () {
			foreach (UnityAction call in listeners.ToArray ()) {
				call ();
			}
		}
	}
}

namespace UnityEngine.UI {
	public class Text : Component {
		public string text;
	}

	public class RawImage : Component {
		public Texture texture;
	}

	public class Image : Component {
		public Sprite sprite;
	}

	public class Button : Component {
		public Events.UnityEvent onClick = new Events.UnityEvent ();
	}
}

namespace UnityEngine.SceneManagement {
	public struct Scene {
		public string name { get; internal set; }
	}

	public static class SceneManager {
		private static Scene activeScene;

		/// <summary>
		/// Switches at once and unloads nothing; Unity loads the scene in the next frame and
		/// destroys the old scene's objects.
		/// </summary>
		public static void LoadScene (string sceneName) {
			activeScene = new Scene { name = sceneName };
		}

		public static Scene GetActiveScene () {
			return activeScene;
		}
	}
}
