public class BlockSpawner {
	// Per stage, the difficulty of each block that it spawns.
	private static readonly int[][] stageDifficulties = {
		new int[] { 1, 1, 1 },
		new int[] { 1, 2, 2 },
		new int[] { 2, 2, 3 },
		new int[] { 2, 3, 3 },
	};

	/// <summary>
	/// A stage beyond the table takes its last row.
	/// </summary>
	public static int[] GetStageDifficulty(int stage) {
		return stageDifficulties[System.Math.Min (stage, stageDifficulties.Length - 1)];
	}
}
