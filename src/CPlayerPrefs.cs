using UnityEngine;

/// <summary>
/// The game's saved values, over PlayerPrefs. A bool is kept as 1 or 0.
/// </summary>
public static class CPlayerPrefs {
	public static int GetInt(string key, int defaultValue) {
		return PlayerPrefs.GetInt (key, defaultValue);
	}

	public static void SetInt(string key, int value) {
		PlayerPrefs.SetInt (key, value);
	}

	public static bool GetBool(string key, bool defaultValue) {
		return PlayerPrefs.GetInt (key, defaultValue ? 1 : 0) == 1;
	}

	public static void SetBool(string key, bool value) {
		PlayerPrefs.SetInt (key, value ? 1 : 0);
	}

	public static void Save() {
		PlayerPrefs.Save ();
	}
}
