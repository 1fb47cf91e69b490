// Stand-in for Apple's Game Center: prints the id of each leaderboard it is asked to show and keeps
// them in order. Nothing is shown.
using System;
using System.Collections.Generic;

namespace UnityEngine.SocialPlatforms.GameCenter {
	public static class GameCenterPlatform {
		public static readonly List<string> ShownLeaderboards = new List<string> ();

		public static void ShowLeaderboardUI (string leaderboardId) {
			Console.WriteLine ("[Game Center] leaderboard " + leaderboardId);
			ShownLeaderboards.Add (leaderboardId);
		}
	}
}
