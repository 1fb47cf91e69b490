/*
 * Routes the game between its scenes. Every public method first returns without effect if
 * TransitionHelper reports a transition in progress. Otherwise it records navigation state in
 * static fields and loads the target through TransitionHelper.DoTransition with a direction flag,
 * or directly through SceneManager.LoadScene. Because the fields are static, mIsForward,
 * mIsChallenge, mTargetLevel, mShowHint and mChallengeRebornIndex keep their values across scene
 * loads. mIsChallenge decides where GoBack leads; the challenge methods set it and GotoLevelList
 * clears it. Level scenes are named "Level" plus an id, taken from GameRecord.GetRealLevelId in
 * normal play or ChallengeInfos.currentLevelId in challenges.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class SceneNavigator
{
    /// <summary>
    /// Starts at 1 and is written only by the three-argument GotoLevelList.
    /// </summary>
    public static int mTargetLevel = 1;
    public static bool mIsRefresh;
    public static bool mIsForward;
    public static bool mShowHint;
    public static bool mIsChallenge;

    /// <summary>
    /// Reset to -1 by GotoChallenge on a fresh start or restart; RefreshChallenge replaces it with
    /// the caller's rebornIndex.
    /// </summary>
    public static int mChallengeRebornIndex = -1;

    /// <summary>
    /// mIsChallenge is left unchanged here; in this class only GotoLevelList clears it.
    /// </summary>
    public static void GoHome()
    {
        if (TransitionHelper.Instance.IsTransitionAnimating())
        {
            return;
        }

        mIsForward = false;
        TransitionHelper.Instance.DoTransition(UserStrategy.GetHomeSceneName(), false);
    }

    public static void GotoLevelList(bool forward, int targetLevel)
    {
        if (TransitionHelper.Instance.IsTransitionAnimating())
        {
            return;
        }
        // CurrentLevel is written only on this path, so calling the three-argument overload
        // directly leaves it untouched.
        GameRecord.CurrentLevel = targetLevel;
        GotoLevelList(forward, targetLevel, true);
    }

    /// <summary>
    /// The transition check repeats here so that a direct call to this overload is guarded as well.
    /// </summary>
    public static void GotoLevelList(bool forward, int targetLevel, bool isAnim)
    {
        if (TransitionHelper.Instance.IsTransitionAnimating())
        {
            return;
        }
        mIsForward = forward;
        mTargetLevel = targetLevel;
        mIsChallenge = false;
        if (isAnim)
        {
            TransitionHelper.Instance.DoTransition("LevelList", forward);
        }
        else
        {
            SceneManager.LoadScene("LevelList");
        }
    }

    public static void GotoChapterList(bool forward)
    {
        if (TransitionHelper.Instance.IsTransitionAnimating())
        {
            return;
        }

        GotoChapterList(forward, true);
    }

    public static void GotoChapterList(bool forward, bool isAnim)
    {
        if (TransitionHelper.Instance.IsTransitionAnimating())
        {
            return;
        }

        mIsForward = forward;
        if (isAnim)
        {
            TransitionHelper.Instance.DoTransition("ChapterList", forward);
        }
        else
        {
            SceneManager.LoadScene("ChapterList");
        }
    }


    /// <summary>
    /// Unlike the other targets, mIsForward keeps whatever value it had; GoBack from Settings leads
    /// home.
    /// </summary>
    public static void GotoSettings(bool forward)
    {
        if (TransitionHelper.Instance.IsTransitionAnimating())
        {
            return;
        }

        TransitionHelper.Instance.DoTransition("Settings", forward);
    }

    public static void GotoLevel(int level, bool animated = true)
    {
        if (TransitionHelper.Instance.IsTransitionAnimating())
        {
            return;
        }

        mIsForward = true;

        // Out-of-range levels fall back to 1: with MaxLevelCount 100, level 0 or 101 becomes 1,
        // while 100 loads unchanged.
        if (level > GameRecord.MaxLevelCount || level < 1)
        {
            level = 1;
        }
        GameRecord.CurrentLevel = level;
        // The clamped level is stored and saved first, and the scene name below is built from that
        // same clamped value.
        GameRecord.Save();

        if (animated)
        {
            TransitionHelper.Instance.DoTransition("Level" + GameRecord.GetRealLevelId(level), true);
        }
        else
        {
            SceneManager.LoadScene("Level" + GameRecord.GetRealLevelId(level));
        }
    }

    /// <summary>
    /// Unlike GotoLevel, there is no clamping, no CurrentLevel update and no save; mShowHint is the
    /// only extra state it sets.
    /// </summary>
    public static void RefreshLevel(int level, bool refreshWithShowHint)
    {
        if (TransitionHelper.Instance.IsTransitionAnimating())
        {
            return;
        }

        mIsForward = true;
        mShowHint = refreshWithShowHint;
        TransitionHelper.Instance.DoTransition("Level" + GameRecord.GetRealLevelId(level), true);
    }

    public static void GoBack()
    {
        if (TransitionHelper.Instance.IsTransitionAnimating())
        {
            return;
        }

        // Set before branching, so every route back runs as a backward transition, including the
        // GotoLevelList call below that passes mIsForward.
        mIsForward = false;
        Scene curr = SceneManager.GetActiveScene();

        // From LevelList, challenge mode goes home and normal play goes up to ChapterList.
        if (curr.name.Equals("LevelList"))
        {
            if (mIsChallenge) 
            {
                GoHome();
            } else {
                GotoChapterList(false);
            }
        }
        else if (curr.name.Equals("ChapterList") || curr.name.Equals("Settings"))
        {
            GoHome();
        }
        else 
        {
            // Any other scene is treated as a level. Video recording status is cleared, then
            // challenge mode returns home and normal play returns to LevelList at the saved
            // CurrentLevel, which also clears mIsChallenge.
            Reg.videoRecordStatus = false;
            if (mIsChallenge) 
            {
                GoHome();
            } 
            else 
            {
                GotoLevelList(mIsForward, GameRecord.CurrentLevel);
            }
        }
    }

    public static void GotoChanllengeList(bool forward = true, bool animated = true)
    {
        if (TransitionHelper.Instance.IsTransitionAnimating())
        {
            return;
        }

        mIsChallenge = true;
        mIsForward = forward;

        if (animated)
        {
            TransitionHelper.Instance.DoTransition("ChallengeList", forward);
        }
        else
        {
            SceneManager.LoadScene("ChallengeList");
        }
    }

    public static void StartChallenge(int challengeId, bool animated = true)
    {
        if (TransitionHelper.Instance.IsTransitionAnimating())
        {
            return;
        }
        // The remaining count is reset and ChallengeInfos started before GotoChallenge runs, since
        // GotoChallenge reads currentLevelId to name the scene.
        GameRecord.ResetRemainingCount(challengeId);
        ChallengeInfos.Instance.StartChallenge(challengeId);
        GotoChallenge(animated);
    }

    public static void ReStartChallenge(bool animated = true)
    {
        if (TransitionHelper.Instance.IsTransitionAnimating())
        {
            return;
        }
        // Unlike StartChallenge, this does not call ResetRemainingCount.
        ChallengeInfos.Instance.Restart();
        GotoChallenge(animated);
    }

    public static void GotoChallenge(bool animated = true)
    {
        if (TransitionHelper.Instance.IsTransitionAnimating())
        {
            return;
        }

        // The Reg counters are zeroed and the stage difficulty recomputed on every entry through
        // here, including restarts.
        Reg.HitHead = 0;
		Reg.HitHeadOffsetForTimeCalc = 0;
        Reg.CurrentStageDifficulties = BlockSpawner.GetStageDifficulty(Reg.CalculateStage(-1));

        mIsChallenge = true;
        mIsForward = true;
        mChallengeRebornIndex = -1;

        int levelId = ChallengeInfos.Instance.currentLevelId;
        if (animated)
        {
            TransitionHelper.Instance.DoTransition("Level" + levelId, true);
        }
        else
        {
            SceneManager.LoadScene("Level" + levelId);
        }
    }

    /// <summary>
    /// Loads the given level id instead of reading ChallengeInfos, and leaves the Reg counters and
    /// difficulty as they are.
    /// </summary>
    public static void RefreshChallenge(int levelId, int rebornIndex, bool animated = true)
    {
        if (TransitionHelper.Instance.IsTransitionAnimating())
        {
            return;
        }
        mIsChallenge = true;
        mChallengeRebornIndex = rebornIndex;
        mIsForward = true;
        if (animated)
        {
            TransitionHelper.Instance.DoTransition("Level" + levelId, true);
        }
        else
        {
            SceneManager.LoadScene("Level" + levelId);
        }
    }
}
