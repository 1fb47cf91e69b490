using System.IO;
using UnityEngine;

namespace Utils {
	/// <summary>
	/// Screenshot files under persistentDataPath, named by the real level id. A passed screenshot is
	/// taken when the level is passed; small marks the picture that a list cell shows.
	/// </summary>
	public static class ImageUtil {
		public static string GetPassedScreenshotFilePath(bool small, int levelId) {
			return GetFilePath (small, "passed_", levelId);
		}

		public static string GetScreenshotFilePath(bool small, int levelId) {
			return GetFilePath (small, string.Empty, levelId);
		}

		private static string GetFilePath(bool small, string kind, int levelId) {
			return Path.Combine (Application.persistentDataPath, "screenshot_" + kind + levelId + (small ? "_small" : string.Empty) + ".png");
		}

		public static Texture2D LoadImageFromFile(string path) {
			Texture2D texture = new Texture2D (2, 2);
			texture.LoadImage (File.ReadAllBytes (path));
			return texture;
		}

		public static Texture2D LoadTextureFromResources(string path) {
			return Resources.Load<Texture2D> (path);
		}
	}
}
