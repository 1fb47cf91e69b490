using System;
using UnityEngine;
using UnityEngine.SceneManagement;

/// <summary>
/// Animates a change of scene: a cover slides across from the side that forward gives, the scene
/// loads once the cover is in, and the cover slides on out.
/// </summary>
public class TransitionHelper : MonoBehaviour {
	public const float DURATION = 0.5f;

	private static TransitionHelper instance;

	private string targetScene;
	private float elapsed;
	private float direction;
	private bool animating;

	public static TransitionHelper Instance {
		get {
			if (instance == null) {
				instance = new GameObject ("TransitionHelper").AddComponent<TransitionHelper> ();
			}
			return instance;
		}
	}

	// Across the screen: from direction (off to one side), over 0 (in), to -direction.
	public float CoverPosition {
		get {
			return direction * (1f - 2f * Math.Min (elapsed / DURATION, 1f));
		}
	}

	public bool IsTransitionAnimating() {
		return animating;
	}

	public void DoTransition(string sceneName, bool forward) {
		targetScene = sceneName;
		direction = forward ? 1f : -1f;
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
