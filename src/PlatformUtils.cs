using Facebook.Unity;
using Firebase.RemoteConfig;
using UnityEngine.SocialPlatforms.GameCenter;

/// <summary>
/// The game's bridge to the platform SDKs: app events, remote config and Game Center.
/// </summary>
public static class PlatformUtils {
	public static void RecordAppEvent(string eventName) {
		FB.LogAppEvent (eventName);
	}

	/// <summary>
	/// The key's remote value as a switch, "true" or "1"; false when the key is absent.
	/// </summary>
	public static bool IsFuncEnableByRemoteKey(string key) {
		string value = FirebaseRemoteConfig.GetValue (key);
		return value == "true" || value == "1";
	}

	/// <summary>
	/// The key's remote value as an int; defaultValue when it is absent or not a whole number.
	/// </summary>
	public static int GetValueByRemoteKey(string key, int defaultValue) {
		int value;
		return int.TryParse (FirebaseRemoteConfig.GetValue (key), out value) ? value : defaultValue;
	}

	/// <summary>
	/// Opens the leaderboard of the given level, named by its real id. The other parameters have no
	/// use yet.
	/// </summary>
	public static void ShowGameCenter(bool unusedFlag, int level, bool unusedFlag2, string unusedText, string unusedText2, int unusedValue) {
		GameCenterPlatform.ShowLeaderboardUI ("level_" + GameRecord.GetRealLevelId (level));
	}
}
