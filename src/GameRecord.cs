using System;

/// <summary>
/// The level table and the player's progress. Levels are numbered from 1 in play order across the
/// chapters; progress is read from CPlayerPrefs on each access.
/// </summary>
public static class GameRecord {
	public const string KEY_MAX_PASSED_LEVEL = "max_passed_level";
	public const string KEY_CURRENT_LEVEL = "current_level";
	public const string KEY_LEVEL_STAR = "level_star_";
	public const string KEY_REMAINING_COUNT = "challenge_remaining_count_";
	public const int MAX_REMAINING_COUNT = 3;

	// Some levels were reordered or replaced, so their real ids differ from their numbers.
	private static readonly ChapterInfo[] chapters = {
		new ChapterInfo { id = 1, Name = "Tutorial", startLevel = 1, IsTutorial = true, levelIds = new int[] { 1, 2, 3 } },
		new ChapterInfo { id = 2, Name = "Chapter 1", startLevel = 4, UnlockNextChapterStarNum = 20, levelIds = new int[] { 4, 5, 6, 8, 7, 9, 10, 11, 12, 13 } },
		new ChapterInfo { id = 3, Name = "Chapter 2", startLevel = 14, levelIds = new int[] { 14, 15, 24, 17, 18, 19, 20, 21, 22, 23 } },
	};

	public static int MaxLevelCount {
		get {
			ChapterInfo last = chapters[chapters.Length - 1];
			return last.startLevel + last.LevelCount - 1;
		}
	}

	public static int MaxPassedLevel {
		get {
			return CPlayerPrefs.GetInt (KEY_MAX_PASSED_LEVEL, 0);
		}
	}

	/// <summary>
	/// The level after the last passed one, unless it opens a chapter that the previous chapter's
	/// stars do not unlock yet.
	/// </summary>
	public static int MaxAvailableLevel {
		get {
			int level = Math.Min (MaxPassedLevel + 1, MaxLevelCount);
			ChapterInfo previous = GetChapterByLevel (level - 1);
			if (GetChapterByLevel (level).startLevel == level && previous != null && previous.Star < previous.UnlockNextChapterStarNum) {
				return MaxPassedLevel;
			}
			return level;
		}
	}

	public static int CurrentLevel {
		get {
			return CPlayerPrefs.GetInt (KEY_CURRENT_LEVEL, 1);
		}
		set {
			CPlayerPrefs.SetInt (KEY_CURRENT_LEVEL, value);
		}
	}

	public static ChapterInfo GetChapterByLevel(int level) {
		foreach (ChapterInfo chapter in chapters) {
			if (level >= chapter.startLevel && level < chapter.startLevel + chapter.LevelCount) {
				return chapter;
			}
		}
		return null;
	}

	public static int GetRealLevelId(int level) {
		ChapterInfo chapter = GetChapterByLevel (level);
		return chapter.levelIds[level - chapter.startLevel];
	}

	public static bool IsTutorialLevel(int level) {
		return GetChapterByLevel (level).IsTutorial;
	}

	/// <summary>
	/// Tutorial levels are not counted, so the first level after the tutorial shows 1; a tutorial
	/// level shows its place in the tutorial.
	/// </summary>
	public static int GetDisplayLevel(int level) {
		ChapterInfo chapter = GetChapterByLevel (level);
		if (chapter.IsTutorial) {
			return level - chapter.startLevel + 1;
		}
		int displayLevel = level;
		foreach (ChapterInfo tutorial in chapters) {
			if (tutorial.IsTutorial && tutorial.startLevel < level) {
				displayLevel -= tutorial.LevelCount;
			}
		}
		return displayLevel;
	}

	public static void ResetRemainingCount(int challengeId) {
		CPlayerPrefs.SetInt (KEY_REMAINING_COUNT + challengeId, MAX_REMAINING_COUNT);
		CPlayerPrefs.Save ();
	}

	public static void Save() {
		CPlayerPrefs.Save ();
	}

	public static class StarInfo {
		public static int GetLevelStar(int level) {
			return CPlayerPrefs.GetInt (KEY_LEVEL_STAR + level, 0);
		}
	}
}
