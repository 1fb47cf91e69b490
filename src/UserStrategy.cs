/// <summary>
/// Names the scene that Program loads at start, always Home.
/// </summary>
public static class UserStrategy {
	public static string GetHomeSceneName() {
		return "Home";
	}
}
