// Stand-in for the Facebook SDK's App Events: prints each event it receives and keeps them in order.
using System;
using System.Collections.Generic;

namespace Facebook.Unity {
	public static class FB {
		public static readonly List<string> LoggedEvents = new List<string> ();

		public static void LogAppEvent (string logEvent) {
			Console.WriteLine ("[Facebook App Events] " + logEvent);
			LoggedEvents.Add (logEvent);
		}
	}
}
