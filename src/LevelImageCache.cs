using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Screenshot textures kept for the session, by file path or resource path.
/// </summary>
public class LevelImageCache {
	private static LevelImageCache instance;
	private readonly Dictionary<string, Texture2D> images = new Dictionary<string, Texture2D> ();

	public static LevelImageCache Instance {
		get {
			if (instance == null) {
				instance = new LevelImageCache ();
			}
			return instance;
		}
	}

	public Texture2D GetCachedImage(string key) {
		Texture2D image;
		return images.TryGetValue (key, out image) ? image : null;
	}

	public void CacheImage(string key, Texture2D texture) {
		images[key] = texture;
	}
}
