using UnityEngine;
using UnityEngine.SceneManagement;

/// <summary>
/// Animates a change of scene: the scene loads halfway through the animation.
/// </summary>
public class TransitionHelper : MonoBehaviour {
	public const float DURATION = 0.5f;

	private static TransitionHelper instance;

	private string targetScene;
	private float elapsed;
	private bool animating;

	public static TransitionHelper Instance {
		get {
			if (instance == null) {
				instance = new GameObject ("TransitionHelper").AddComponent<TransitionHelper> ();
			}
			return instance;
		}
	}

	public bool IsTransitionAnimating() {
		return animating;
	}

	// forward sets the side the animation slides from, which nothing draws here.
	public void DoTransition(string sceneName, bool forward) {
		targetScene = sceneName;
		elapsed = 0f;
		animating = true;
	}

	void Update() {
		if (!animating) {
			return;
		}
		elapsed += Time.deltaTime;
		if (targetScene != null && elapsed >= DURATION / 2) {
			SceneManager.LoadScene (targetScene);
			targetScene = null;
		}
		if (elapsed >= DURATION) {
			animating = false;
		}
	}
}
