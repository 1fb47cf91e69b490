/*
 * Level cell data whose Star, IsPassed and IsLocked read GameRecord on each access, so they follow
 * current progress.
 */
using UnityEngine;

public struct LevelCellInfo
{
	public int Star {
		get {
			return GameRecord.StarInfo.GetLevelStar (Level);
		}
	}

	public int Level { get; set; }

	public bool IsPassed {
		get {
			return Level <= GameRecord.MaxPassedLevel;
		}
	}

	public bool IsLocked {
		get {
			return Level > GameRecord.MaxAvailableLevel;
		}
	}
}
