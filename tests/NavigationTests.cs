/*
 * Each test drives SceneNavigator from the home scene that GameTest loads, then checks the active
 * scene once RunTransition has let the animation finish. The tests also check what each call
 * leaves behind in shared fields and saved prefs: the forward flag, the video-record flag, the
 * target level, the current level and the challenge reborn index.
 */
using System.IO;
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

public class NavigationTests : GameTest {
	[Fact]
	public void RequestReachesItsSceneAfterTheTransitionAndOneMeanwhileIsDropped () {
		SceneNavigator.mIsForward = true;
		SceneNavigator.GotoSettings (true);
		FrameLoop.RunFrame ();
		// This second request comes while the Settings transition is still animating. The asserts
		// show it is dropped: the scene stays Home, then lands on Settings, and mIsForward keeps
		// the true set before the first call.
		SceneNavigator.GotoChapterList (false);
		Assert.Equal ("Home", Scene);
		Assert.True (TransitionHelper.Instance.IsTransitionAnimating ());
		RunTransition ();
		Assert.Equal ("Settings", Scene);
		Assert.True (SceneNavigator.mIsForward);
	}

	[Theory]
	[InlineData ("LevelList", true, "Home")]
	[InlineData ("LevelList", false, "ChapterList")]
	[InlineData ("ChapterList", false, "Home")]
	[InlineData ("Settings", false, "Home")]
	[InlineData ("Level8", true, "Home")]
	[InlineData ("Level8", false, "LevelList")]
	public void GoBackFromEachKindOfScene (string from, bool challenge, string to) {
		SceneManager.LoadScene (from);
		SceneNavigator.mIsChallenge = challenge;
		Reg.videoRecordStatus = true;
		GameRecord.CurrentLevel = 7;
		SceneNavigator.GoBack ();
		RunTransition ();
		Assert.Equal (to, Scene);
		// Only leaving the Level8 scene clears videoRecordStatus. Going back from the list scenes
		// and Settings leaves it true.
		Assert.Equal (from != "Level8", Reg.videoRecordStatus);
		if (to == "LevelList") {
			// Going back from a level to the list sets the level just played, 7, as the list's
			// target.
			Assert.Equal (7, SceneNavigator.mTargetLevel);
		}
	}

	[Fact]
	public void GotoLevelSavesTheLevelAndNamesTheSceneByItsRealId () {
		SceneNavigator.GotoLevel (7);
		RunTransition ();
		// Level index 7 opens the scene Level8, so the scene number is one above the saved index.
		Assert.Equal ("Level8", Scene);
		Assert.Contains ("current_level=7", File.ReadAllLines (Path.Combine (folder, "prefs.txt")));
		// One past MaxLevelCount wraps to Level1 and index 1. With false, the scene is already
		// switched without RunTransition.
		SceneNavigator.GotoLevel (GameRecord.MaxLevelCount + 1, false);
		Assert.Equal ("Level1", Scene);
		Assert.Equal (1, GameRecord.CurrentLevel);
	}

	[Fact]
	public void ChallengeStartsRestartsAndRefreshesWithARebornIndex () {
		SceneNavigator.StartChallenge (2);
		RunTransition ();
		Assert.Equal ("Level15", Scene);
		Assert.True (SceneNavigator.mIsChallenge);
		Assert.Equal (GameRecord.MAX_REMAINING_COUNT, CPlayerPrefs.GetInt (GameRecord.KEY_REMAINING_COUNT + 2, 0));
		SceneNavigator.RefreshChallenge (24, 1);
		RunTransition ();
		Assert.Equal ("Level24", Scene);
		Assert.Equal (1, SceneNavigator.mChallengeRebornIndex);
		ChallengeInfos.Instance.currentLevelId = 24;
		Reg.HitHead = 25;
		// Restarting with false switches scenes at once. It goes back to the challenge's first
		// scene, Level15, sets the reborn index to -1, clears HitHead and restores the stage-0
		// difficulty.
		SceneNavigator.ReStartChallenge (false);
		Assert.Equal ("Level15", Scene);
		Assert.Equal (-1, SceneNavigator.mChallengeRebornIndex);
		Assert.Equal (0, Reg.HitHead);
		Assert.Equal (BlockSpawner.GetStageDifficulty (0), Reg.CurrentStageDifficulties);
	}
}
