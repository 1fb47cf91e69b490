/// <summary>
/// One chapter of the level table. Star and IsLocked read GameRecord on each access.
/// </summary>
public class ChapterInfo {
	public int id;
	public string Name;
	public int startLevel;
	public bool IsTutorial;
	public int UnlockNextChapterStarNum;
	// The real ids of the chapter's levels, in play order.
	public int[] levelIds;

	public int LevelCount {
		get {
			return levelIds.Length;
		}
	}

	public int StartLevelId {
		get {
			return levelIds[0];
		}
	}

	public int Star {
		get {
			int star = 0;
			for (int level = startLevel; level < startLevel + LevelCount; level++) {
				star += GameRecord.StarInfo.GetLevelStar (level);
			}
			return star;
		}
	}

	public bool IsLocked {
		get {
			return startLevel > GameRecord.MaxAvailableLevel;
		}
	}
}
