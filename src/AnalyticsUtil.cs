/*
 * Stores one-shot booleans in CPlayerPrefs under keys of the form prefix_value, and names the
 * counter keys that AnalyticsHelper uses.
 */
using UnityEngine;

public static class AnalyticsUtil {
	public const string WATCH_WINPAGE_VIDEO_AD_COUNT = "wp_video_ad_count";
	public const string WATCH_HINT_VIDEO_AD_COUNT = "hint_video_ad_count";
	public const string HOME_START_COUNT = "home_start_count";

	public static void SetRecordLog(string key) {
		// Saved at once so the flag outlives the session.
		CPlayerPrefs.SetBool (key, true);
		CPlayerPrefs.Save ();
	}

	public static bool IsRecordLog(string key) {
		return CPlayerPrefs.GetBool (key, false);
	}

	public static string GetRecordLog(string key1, string key2) {
		return key1 + "_" + key2;
	}
}
