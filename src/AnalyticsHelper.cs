/*
 * Fires one-time analytics events when the player crosses thresholds read from RemoteConfigHelper:
 * levels finished, win-page and hint videos watched, and home starts. Each threshold has a
 * persisted flag whose key AnalyticsUtil.GetRecordLog builds from a prefix and the threshold
 * value. An event is therefore sent once per threshold value, and again only if remote config
 * changes that value. The video and home-start counters live in CPlayerPrefs and go up on each
 * call, while the level path compares the level passed in.
 */
using UnityEngine;

public static class AnalyticsHelper
{
	// game log
	public static void LogLevelFinishByRemoteConfig(int level, string root) {
		int fbLowLevelValue = RemoteConfigHelper.getFBLowLevelValue();
		int fbMidLevelValue = RemoteConfigHelper.getFBMidLevelValue();
		int fbHighLevelValue = RemoteConfigHelper.getFBHighLevelValue();

		string fbLowLevelValueKey = AnalyticsUtil.GetRecordLog ("fb_lf", fbLowLevelValue.ToString ());
		string fbMidLevelValueKey = AnalyticsUtil.GetRecordLog ("fb_lf", fbMidLevelValue.ToString ());
		string fbHighLevelValueKey = AnalyticsUtil.GetRecordLog ("fb_lf", fbHighLevelValue.ToString ());

		// Checks run low, mid, high. If two thresholds share a value they also share a key, so
		// only the first of them fires and the later check finds the flag already set.
		if (!AnalyticsUtil.IsRecordLog (fbLowLevelValueKey) && RemoteConfigHelper.isLowLevelLogEnable () && level >= fbLowLevelValue) {
			PlatformUtils.RecordAppEvent (AppEventConstants.EVENT_LOW_LEVEL_FINISH);
			AnalyticsUtil.SetRecordLog (fbLowLevelValueKey);
		}

		if (!AnalyticsUtil.IsRecordLog (fbMidLevelValueKey) && RemoteConfigHelper.isMidLevelLogEnable () && level >= fbMidLevelValue) {
			PlatformUtils.RecordAppEvent (AppEventConstants.EVENT_MID_LEVEL_FINISH);
			AnalyticsUtil.SetRecordLog (fbMidLevelValueKey);
		}

		if (!AnalyticsUtil.IsRecordLog (fbHighLevelValueKey) && RemoteConfigHelper.isHighLevelLogEnable () && level >= fbHighLevelValue) {
			PlatformUtils.RecordAppEvent (AppEventConstants.EVENT_HIGH_LEVEL_FINISH);
			AnalyticsUtil.SetRecordLog (fbHighLevelValueKey);
		}

		int adWordsLowLevelValue = RemoteConfigHelper.getAdWordsLowLevelValue();
		int adWordsMidLevelValue = RemoteConfigHelper.getAdWordsMidLevelValue();
		int adWordsHighLevelValue = RemoteConfigHelper.getAdWordsHighLevelValue();

		string adWordsLowLevelValueKey = AnalyticsUtil.GetRecordLog ("adw_lf", adWordsLowLevelValue.ToString ());
		string adWordsMidLevelValueKey = AnalyticsUtil.GetRecordLog ("adw_lf", adWordsMidLevelValue.ToString ());
		string adWordsHighLevelValueKey = AnalyticsUtil.GetRecordLog ("adw_lf", adWordsHighLevelValue.ToString ());

		// Unlike the fb branches, these have no enable switch. The event name embeds the
		// threshold, e.g. level_finish_10, and root goes to SendEvent as its second argument.
		if (!AnalyticsUtil.IsRecordLog (adWordsLowLevelValueKey) && level >= adWordsLowLevelValue) {
			FirebaseAnalyticsUtil.SendEvent ("level_finish_" + adWordsLowLevelValue, root.ToString ());
			AnalyticsUtil.SetRecordLog (adWordsLowLevelValueKey);
		}

		if (!AnalyticsUtil.IsRecordLog (adWordsMidLevelValueKey) && level >= adWordsMidLevelValue) {
			FirebaseAnalyticsUtil.SendEvent ("level_finish_" + adWordsMidLevelValue, root.ToString ());
			AnalyticsUtil.SetRecordLog (adWordsMidLevelValueKey);
		}

		if (!AnalyticsUtil.IsRecordLog (adWordsHighLevelValueKey) && level >= adWordsHighLevelValue) {
			FirebaseAnalyticsUtil.SendEvent ("level_finish_" + adWordsHighLevelValue, root.ToString ());
			AnalyticsUtil.SetRecordLog (adWordsHighLevelValueKey);
		}
	}

	// 双倍视频
	public static void LogDoubleVideoAd() {
		int fbVideoValue = RemoteConfigHelper.getFBDoubleAdLogValue();
		int adWordsVideoValue = RemoteConfigHelper.getAdWordsDoubleAdLogValue();

		string fbVideoValueKey = AnalyticsUtil.GetRecordLog ("fb_wp_ad", fbVideoValue.ToString ());
		string adWordsVideoValueKey = AnalyticsUtil.GetRecordLog ("aw_wp_ad", adWordsVideoValue.ToString ());

		// Once both flags are stored the counter is no longer incremented, so it stays at the
		// value it had then.
		if (AnalyticsUtil.IsRecordLog (fbVideoValueKey) && AnalyticsUtil.IsRecordLog (adWordsVideoValueKey)) {
			return;
		}
		// Saved at once so the count survives a restart. The checks below read the incremented
		// value, so the first counted view compares as 1.
		int watchVideoCount = CPlayerPrefs.GetInt (AnalyticsUtil.WATCH_WINPAGE_VIDEO_AD_COUNT, 0);
		watchVideoCount ++;
		CPlayerPrefs.SetInt (AnalyticsUtil.WATCH_WINPAGE_VIDEO_AD_COUNT, watchVideoCount);
		CPlayerPrefs.Save ();

		// If isDoubleAdLogEnable is false the fb flag is never stored, so the early return above
		// cannot trigger and the counter keeps growing.
		if (!AnalyticsUtil.IsRecordLog (fbVideoValueKey) && RemoteConfigHelper.isDoubleAdLogEnable () && watchVideoCount >= fbVideoValue) {
			PlatformUtils.RecordAppEvent (AppEventConstants.EVENT_DOUBLE_AD);
			AnalyticsUtil.SetRecordLog (fbVideoValueKey);
		}

		if (!AnalyticsUtil.IsRecordLog (adWordsVideoValueKey) && watchVideoCount >= adWordsVideoValue) {
			FirebaseAnalyticsUtil.SendEvent ("finish_video_" + adWordsVideoValue, null);
			AnalyticsUtil.SetRecordLog (adWordsVideoValueKey);
		}
	}

	// 免费提示视频
	public static void LogFreeHintAd() {
		int fbHintLogValue = RemoteConfigHelper.getFBHintAdLogValue();
		int adWordsHintLogValue = RemoteConfigHelper.getAdWordsHintAdLogValue();

		string fbHintLogValueKey = AnalyticsUtil.GetRecordLog ("fb_hint_ad", fbHintLogValue.ToString ());
		string adWordsHintLogValueKey = AnalyticsUtil.GetRecordLog ("aw_hint_ad", adWordsHintLogValue.ToString ());

		if (AnalyticsUtil.IsRecordLog (fbHintLogValueKey) && AnalyticsUtil.IsRecordLog (adWordsHintLogValueKey)) {
			return;
		}
		int watchVideoCount = CPlayerPrefs.GetInt (AnalyticsUtil.WATCH_HINT_VIDEO_AD_COUNT, 0);
		watchVideoCount ++;
		CPlayerPrefs.SetInt (AnalyticsUtil.WATCH_HINT_VIDEO_AD_COUNT, watchVideoCount);
		CPlayerPrefs.Save ();

		if (!AnalyticsUtil.IsRecordLog (fbHintLogValueKey) && RemoteConfigHelper.isHintAdLogEnable () && watchVideoCount >= fbHintLogValue) {
			PlatformUtils.RecordAppEvent (AppEventConstants.EVENT_HINT_AD);
			AnalyticsUtil.SetRecordLog (fbHintLogValueKey);
		}

		if (!AnalyticsUtil.IsRecordLog (adWordsHintLogValueKey) && watchVideoCount >= adWordsHintLogValue) {
			FirebaseAnalyticsUtil.SendEvent ("hint_video_" + adWordsHintLogValue, null);
			AnalyticsUtil.SetRecordLog (adWordsHintLogValueKey);
		}
	}

	// 家启动
	public static void LogHomeStart() {
		int fbHomeStartValue = RemoteConfigHelper.getFBHomeStartValue();
		int adWordsHomeStartValue = RemoteConfigHelper.getAdWordsHomeStartValue();

		string fbHomeStartValueKey = AnalyticsUtil.GetRecordLog ("fb_home_start", fbHomeStartValue.ToString ());
		string adWordsHomeStartValueKey = AnalyticsUtil.GetRecordLog ("aw_home_start", adWordsHomeStartValue.ToString ());

		if (AnalyticsUtil.IsRecordLog (fbHomeStartValueKey) && AnalyticsUtil.IsRecordLog (adWordsHomeStartValueKey)) {
			return;
		}
		int homeStart = CPlayerPrefs.GetInt (AnalyticsUtil.HOME_START_COUNT, 0);
		homeStart ++;
		CPlayerPrefs.SetInt (AnalyticsUtil.HOME_START_COUNT, homeStart);
		CPlayerPrefs.Save ();

		if (!AnalyticsUtil.IsRecordLog (fbHomeStartValueKey) && RemoteConfigHelper.isHomeStartLogEnable () && homeStart >= fbHomeStartValue) {
			PlatformUtils.RecordAppEvent (AppEventConstants.EVENT_HOME_START);
			AnalyticsUtil.SetRecordLog (fbHomeStartValueKey);
		}

		if (!AnalyticsUtil.IsRecordLog (adWordsHomeStartValueKey) && homeStart >= adWordsHomeStartValue) {
			FirebaseAnalyticsUtil.SendEvent ("home_start_" + adWordsHomeStartValue, null);
			AnalyticsUtil.SetRecordLog (adWordsHomeStartValueKey);
		}
	}
}
