// Stand-in for Firebase Analytics: prints each event it receives and keeps them in order, a
// parameter written as name(parameter=value).
using System;
using System.Collections.Generic;

namespace Firebase.Analytics {
	public static class FirebaseAnalytics {
		public static readonly List<string> LoggedEvents = new List<string> ();

		public static void LogEvent (string name) {
			Console.WriteLine ("[Firebase Analytics] " + name);
			LoggedEvents.Add (name);
		}

		public static void LogEvent (string name, string parameterName, string parameterValue) {
			LogEvent (name + "(" + parameterName + "=" + parameterValue + ")");
		}
	}
}
