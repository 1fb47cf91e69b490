/*
 * Checks the analytics milestones against thresholds served by the remote-config stub. A count
 * that reaches evt_fb_<key> sends the Facebook event, but only while evt_fb_<key>_on is on. A
 * count that reaches evt_aw_<key> sends the Firebase event. Each test writes the config with
 * Remote, then compares what the FB and FirebaseAnalytics stubs recorded.
 */
using Facebook.Unity;
using Firebase.Analytics;
using Xunit;

public class AnalyticsTests : GameTest {
	[Fact]
	public void LevelFinishFiresEachMilestoneOnceItsLevelIsReached () {
		// The Facebook threshold is 2 and the Firebase threshold is 3. Level 1 fires nothing,
		// level 2 sends the Facebook event, level 3 sends the Firebase event with home as its
		// root, and level 4 repeats neither.
		Remote ("evt_fb_lfx_on=true\nevt_fb_lfx=2\nevt_aw_lfx=3\n");
		AnalyticsHelper.LogLevelFinishByRemoteConfig (1, "home");
		AnalyticsHelper.LogLevelFinishByRemoteConfig (2, "home");
		Assert.Equal (new[] { AppEventConstants.EVENT_LOW_LEVEL_FINISH }, FB.LoggedEvents);
		Assert.Empty (FirebaseAnalytics.LoggedEvents);
		AnalyticsHelper.LogLevelFinishByRemoteConfig (3, "home");
		AnalyticsHelper.LogLevelFinishByRemoteConfig (4, "home");
		Assert.Single (FB.LoggedEvents);
		Assert.Equal (new[] { "level_finish_3(root=home)" }, FirebaseAnalytics.LoggedEvents);
	}

	[Theory]
	[InlineData ("LogDoubleVideoAd", "fvi", AppEventConstants.EVENT_DOUBLE_AD, "finish_video_3")]
	[InlineData ("LogFreeHintAd", "cvi", AppEventConstants.EVENT_HINT_AD, "hint_video_3")]
	[InlineData ("LogHomeStart", "hsi", AppEventConstants.EVENT_HOME_START, "home_start_3")]
	public void CounterFiresEachMilestoneOnceItsCountIsReached (string job, string key, string fbEvent, string firebaseEvent) {
		Remote ("evt_fb_" + key + "_on=1\nevt_fb_" + key + "=2\nevt_aw_" + key + "=3\n");
		for (int count = 1; count <= 4; count++) {
			// Each row names a public static parameterless method of AnalyticsHelper, found by
			// name.
			typeof (AnalyticsHelper).GetMethod (job).Invoke (null, null);
			Assert.Equal (count >= 2 ? new[] { fbEvent } : new string[0], FB.LoggedEvents);
			Assert.Equal (count >= 3 ? new[] { firebaseEvent } : new string[0], FirebaseAnalytics.LoggedEvents);
		}
	}

	[Fact]
	public void FbSwitchOffHoldsBackOnlyTheFbEventUntilTurnedOn () {
		// With the switch off, only the Firebase event goes. Once the switch is on, the next call
		// sends the Facebook event without repeating the Firebase one.
		Remote ("evt_fb_fvi_on=false\nevt_fb_fvi=1\nevt_aw_fvi=1\n");
		AnalyticsHelper.LogDoubleVideoAd ();
		Assert.Empty (FB.LoggedEvents);
		Assert.Equal (new[] { "finish_video_1" }, FirebaseAnalytics.LoggedEvents);
		Remote ("evt_fb_fvi_on=true\nevt_fb_fvi=1\nevt_aw_fvi=1\n");
		AnalyticsHelper.LogDoubleVideoAd ();
		Assert.Equal (new[] { AppEventConstants.EVENT_DOUBLE_AD }, FB.LoggedEvents);
		Assert.Single (FirebaseAnalytics.LoggedEvents);
	}

	[Fact]
	public void CounterStopsOnceBothFlagsAreSetAndANewThresholdFiresAgain () {
		Remote ("evt_fb_hsi_on=true\nevt_fb_hsi=1\nevt_aw_hsi=1\n");
		AnalyticsHelper.LogHomeStart ();
		AnalyticsHelper.LogHomeStart ();
		// The first call meets both thresholds of 1, so the second call leaves the saved count at
		// 1. Raising both to 2 lets the third call count to 2 and fire both events again.
		Assert.Equal (1, CPlayerPrefs.GetInt (AnalyticsUtil.HOME_START_COUNT, 0));
		Remote ("evt_fb_hsi_on=true\nevt_fb_hsi=2\nevt_aw_hsi=2\n");
		AnalyticsHelper.LogHomeStart ();
		Assert.Equal (new[] { AppEventConstants.EVENT_HOME_START, AppEventConstants.EVENT_HOME_START }, FB.LoggedEvents);
		Assert.Equal (new[] { "home_start_1", "home_start_2" }, FirebaseAnalytics.LoggedEvents);
	}

	[Fact]
	public void MissingOrNonNumberRemoteValuesTakeTheirDefaults () {
		Assert.False (RemoteConfigHelper.isLowLevelLogEnable ());
		Assert.Equal (40, RemoteConfigHelper.getFBLowLevelValue ());
		// yes is no switch, and abc and 2.5 are no whole numbers, so those keep false, 40 and 4.
		// Both 1 and true switch on.
		Remote ("evt_fb_lfx_on=yes\nevt_fb_lfx=abc\nevt_aw_cvi=2.5\nevt_fb_lfy_on=1\nevt_fb_lfz_on=true\nevt_aw_fvi=9\n");
		Assert.False (RemoteConfigHelper.isLowLevelLogEnable ());
		Assert.Equal (40, RemoteConfigHelper.getFBLowLevelValue ());
		Assert.Equal (4, RemoteConfigHelper.getAdWordsHintAdLogValue ());
		Assert.True (RemoteConfigHelper.isMidLevelLogEnable ());
		Assert.True (RemoteConfigHelper.isHighLevelLogEnable ());
		Assert.Equal (9, RemoteConfigHelper.getAdWordsDoubleAdLogValue ());
	}
}
