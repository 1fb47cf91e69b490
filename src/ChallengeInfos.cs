/// <summary>
/// The challenges and the one being played.
/// </summary>
public class ChallengeInfos {
	private static ChallengeInfos instance;

	// Each row: the challenge id, then its real level ids in play order.
	private static readonly int[][] challenges = {
		new int[] { 1, 5, 9, 12 },
		new int[] { 2, 15, 24, 20, 23 },
	};

	private int currentChallengeId;
	public int currentLevelId;

	public static ChallengeInfos Instance {
		get {
			if (instance == null) {
				instance = new ChallengeInfos ();
			}
			return instance;
		}
	}

	public void StartChallenge(int challengeId) {
		currentChallengeId = challengeId;
		Restart ();
	}

	/// <summary>
	/// Back to the current challenge's first level.
	/// </summary>
	public void Restart() {
		foreach (int[] challenge in challenges) {
			if (challenge[0] == currentChallengeId) {
				currentLevelId = challenge[1];
			}
		}
	}
}
