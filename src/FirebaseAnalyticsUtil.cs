using Firebase.Analytics;

public static class FirebaseAnalyticsUtil {
	/// <summary>
	/// Logs the event; a param that is not null goes with it as the parameter "root".
	/// </summary>
	public static void SendEvent(string eventName, string param) {
		if (param != null) {
			FirebaseAnalytics.LogEvent (eventName, "root", param);
		} else {
			FirebaseAnalytics.LogEvent (eventName);
		}
	}
}
