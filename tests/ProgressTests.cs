/*
 * Each test stores progress in prefs with Save, then checks how GameRecord and the cells built by
 * Program.BuildCell turn it into display numbers, lock states, star sprites and chapter labels.
 * Levels 1 to 3 are the tutorial, and the next chapter opens only with enough stars.
 */
using System.Linq;
using Xunit;

public class ProgressTests : GameTest {
	[Fact]
	public void LevelCellShowsTheSavedProgress () {
		Save (("max_passed_level", 5), ("level_star_5", 2));
		LevelElement cell = Program.BuildCell<LevelElement> ();
		cell.SetLevelListInfo (new LevelCellInfo { Level = 5 });
		// Level 5 shows as "2" because numbering restarts after the tutorial: level 4 is 1, level
		// 5 is 2.
		Assert.Equal ("2", cell.levelText.text);
		Assert.False (cell.lockedImage.activeSelf);
		Assert.Equal (new[] { "starFill", "starFill", "starEmpty" }, new[] { cell.star1, cell.star2, cell.star3 }.Select (star => star.sprite.name));
		// Level 7 is two past max_passed_level 5, so its cell shows the lock.
		cell.SetLevelListInfo (new LevelCellInfo { Level = 7 });
		Assert.True (cell.lockedImage.activeSelf);
	}

	[Fact]
	public void ChapterCellShowsRangeLockStarsAndUnlockLabel () {
		Save (("max_passed_level", 13), ("level_star_4", 3), ("level_star_13", 2));
		ChapterElement cell = Program.BuildCell<ChapterElement> ();
		cell.SetChapterListInfo (GameRecord.GetChapterByLevel (4));
		Assert.Equal ("1-10", cell.levelInfoText.text);
		// The chapter spans levels 4 to 13 and has 3 + 2 = 5 of 10 × 3 = 30 stars.
		Assert.Equal ("5/30", cell.passedText.text);
		Assert.Equal ("0", cell.starNumToUnlock.text);
		cell.SetChapterListInfo (GameRecord.GetChapterByLevel (14));
		Assert.Equal ("Chapter 2", cell.chapterText.text);
		Assert.Equal ("11-20", cell.levelInfoText.text);
		Assert.True (cell.lockedImage.activeSelf);
		Assert.True (cell.unlockInfo.activeSelf);
		Assert.Equal ("0/30", cell.passedText.text);
		// Chapter 2 shows 20 stars still needed, since only 5 are earned.
		Assert.Equal ("20", cell.starNumToUnlock.text);
	}

	[Fact]
	public void NextChapterUnlocksOnlyWithEnoughStars () {
		Save (("max_passed_level", 13));
		for (int level = 4; level <= 13; level++) {
			Save (("level_star_" + level, 2));
		}
		// Levels 4 to 13 at two stars each make 20. Dropping level 13 to one star gives 19, which
		// keeps level 14 out of reach even though level 13 is passed.
		Save (("level_star_13", 1));
		Assert.Equal (13, GameRecord.MaxAvailableLevel);
		Assert.True (GameRecord.GetChapterByLevel (14).IsLocked);
		Save (("level_star_13", 2));
		Assert.Equal (14, GameRecord.MaxAvailableLevel);
		Assert.False (GameRecord.GetChapterByLevel (14).IsLocked);
	}

	[Fact]
	public void DisplayNumbersSkipTheTutorial () {
		// Levels 1 and 3 keep their own numbers. From level 4 on, the shown number is the level
		// minus 3, so 14 shows as 11.
		Assert.Equal (new[] { 1, 3, 1, 10, 11, 20 }, new[] { 1, 3, 4, 13, 14, 23 }.Select (GameRecord.GetDisplayLevel));
	}

	[Fact]
	public void TutorialHidesStarsAndRangeAndTheFirstChapterHasABlankUnlockLabel () {
		Save (("max_passed_level", 3), ("level_star_2", 3));
		ChapterElement chapter = Program.BuildCell<ChapterElement> ();
		chapter.SetChapterListInfo (GameRecord.GetChapterByLevel (1));
		Assert.False (chapter.levelInfoText.gameObject.activeSelf);
		Assert.False (chapter.passedText.gameObject.activeSelf);
		// The tutorial chapter hides its range and star count, and its unlock label is empty
		// rather than "0".
		Assert.Equal (string.Empty, chapter.starNumToUnlock.text);
		LevelElement level = Program.BuildCell<LevelElement> ();
		level.SetLevelListInfo (new LevelCellInfo { Level = 2 });
		Assert.False (level.star1.gameObject.activeSelf);
	}
}
