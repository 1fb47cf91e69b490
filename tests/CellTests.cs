/*
 * Builds cells with Program.BuildCell and checks what SetLevelListInfo and SetChapterListInfo
 * show: the screenshot's source, the leaderboard button, the stars, and the info a tap hands back.
 * Files go through the inherited Png and Save helpers, and each file's width serves as its marker.
 */
using System.IO;
using UnityEngine.SocialPlatforms.GameCenter;
using Utils;
using Xunit;

public class CellTests : GameTest {
	/// <summary>
	/// Each image file is written with its own width, so the width read here tells which source the
	/// cell took; 0 means the screenshot is hidden.
	/// </summary>
	private static int Shown (LevelElement cell, int level) {
		cell.SetLevelListInfo (new LevelCellInfo { Level = level });
		return cell.screenshotImage.gameObject.activeSelf ? cell.screenshotImage.texture.width : 0;
	}

	[Fact]
	public void ScreenshotComesFromPassedFileThenPlainFileThenResourceElseHidden () {
		LevelElement cell = Program.BuildCell<LevelElement> ();
		// Level 7 has real id 8, because Chapter 1 lists 8 before 7, and the screenshot files are
		// named by that id.
		int id = GameRecord.GetRealLevelId (7);
		Assert.Equal (0, Shown (cell, 7));
		Png (Path.Combine (folder, "Resources", "Screenshots", id + ".png"), 30);
		Assert.Equal (30, Shown (cell, 7));
		Png (ImageUtil.GetScreenshotFilePath (true, id), 20);
		Assert.Equal (20, Shown (cell, 7));
		// The passed screenshot is ignored until max_passed_level reaches 7. After that it wins
		// over the plain file, and deleting it falls back to the plain file.
		Png (ImageUtil.GetPassedScreenshotFilePath (true, id), 10);
		Assert.Equal (20, Shown (cell, 7));
		Save (("max_passed_level", 7));
		Assert.Equal (10, Shown (cell, 7));
		File.Delete (ImageUtil.GetPassedScreenshotFilePath (true, id));
		Assert.Equal (20, Shown (cell, 7));
	}

	[Fact]
	public void HiddenScreenshotShowsOnceItsFileIsThere () {
		LevelElement level = Program.BuildCell<LevelElement> ();
		ChapterElement chapter = Program.BuildCell<ChapterElement> ();
		chapter.SetChapterListInfo (GameRecord.GetChapterByLevel (4));
		Assert.Equal (0, Shown (level, 5));
		Assert.False (chapter.screenshotImage.gameObject.activeSelf);
		// Chapter 1 starts at real id 4. After these files are written, calling the setters again
		// finds them and shows the screenshots.
		Png (ImageUtil.GetScreenshotFilePath (true, 4), 20);
		Png (ImageUtil.GetScreenshotFilePath (true, 5), 20);
		chapter.SetChapterListInfo (GameRecord.GetChapterByLevel (4));
		Assert.Equal (20, Shown (level, 5));
		Assert.True (chapter.screenshotImage.gameObject.activeSelf);
	}

	[Fact]
	public void LeaderboardButtonAndStarsFollowTheRulesAndTheButtonReachesGameCenterUntilDestroyed () {
		// Outside a challenge, the button is hidden for levels 2, 5 and 8 and shown for 7. Tapping
		// it on level 7 opens the leaderboard by real id 8.
		Save (("max_passed_level", 7), ("level_star_2", 3), ("level_star_5", 2), ("level_star_7", 3));
		LevelElement cell = Program.BuildCell<LevelElement> ();
		bool ButtonShown (int level) {
			cell.SetLevelListInfo (new LevelCellInfo { Level = level });
			return cell.gameCenter.gameObject.activeSelf;
		}
		Assert.False (ButtonShown (2));
		Assert.False (cell.star1.gameObject.activeSelf);
		Assert.False (ButtonShown (5));
		Assert.True (cell.star1.gameObject.activeSelf && cell.star2.gameObject.activeSelf && cell.star3.gameObject.activeSelf);
		Assert.False (ButtonShown (8));
		Assert.True (ButtonShown (7));
		cell.gameCenter.onClick.Invoke ();
		Assert.Equal (new[] { "level_8" }, GameCenterPlatform.ShownLeaderboards);
		// In a challenge, level 5 shows the button while level 8 still does not. After Destroy,
		// the button's click no longer reaches Game Center.
		SceneNavigator.mIsChallenge = true;
		Assert.True (ButtonShown (5));
		Assert.False (ButtonShown (8));
		UnityEngine.Object.Destroy (cell.gameObject);
		cell.gameCenter.onClick.Invoke ();
		Assert.Single (GameCenterPlatform.ShownLeaderboards);
	}

	[Fact]
	public void TapHandsTheCellsInfoToTheCallback () {
		LevelElement level = Program.BuildCell<LevelElement> ();
		level.SetLevelListInfo (new LevelCellInfo { Level = 5 });
		int tappedLevel = 0;
		level.RegisterClickListener (info => tappedLevel = info.Level);
		// The test calls the tap handler directly, as Program's click command does through
		// reflection.
		level.OnButtonClicked ();
		Assert.Equal (5, tappedLevel);
		ChapterElement chapter = Program.BuildCell<ChapterElement> ();
		chapter.SetChapterListInfo (GameRecord.GetChapterByLevel (14));
		ChapterInfo tappedChapter = null;
		chapter.RegisterClickListener (info => tappedChapter = info);
		chapter.OnButtonClicked ();
		Assert.Same (GameRecord.GetChapterByLevel (14), tappedChapter);
	}
}
