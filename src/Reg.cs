/// <summary>
/// The game's shared run state.
/// </summary>
public static class Reg {
	private const int HITS_PER_STAGE = 10;

	public static bool videoRecordStatus;
	public static int HitHead;
	public static int HitHeadOffsetForTimeCalc;
	public static int[] CurrentStageDifficulties;

	/// <summary>
	/// The stage rises by one every HITS_PER_STAGE hits; a negative hitHead stands for HitHead.
	/// </summary>
	public static int CalculateStage(int hitHead) {
		if (hitHead < 0) {
			hitHead = HitHead;
		}
		return hitHead / HITS_PER_STAGE;
	}
}
