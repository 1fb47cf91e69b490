using System;
using System.IO;
using System.Reflection;
using Facebook.Unity;
using Firebase.Analytics;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.SocialPlatforms.GameCenter;
using Xunit;

[assembly: CollectionBehavior (DisableTestParallelization = true)]

// Each test starts from fresh state: empty prefs in a folder of its own, no events, no cached
// images, no challenge, no transition, the home scene.
public abstract class GameTest : IDisposable {
	protected readonly string folder = Directory.CreateTempSubdirectory ().FullName;

	protected GameTest () {
		Environment.SetEnvironmentVariable ("UNITY_PERSISTENT_DATA_PATH", folder);
		Environment.SetEnvironmentVariable ("UNITY_DATA_PATH", folder);
		PlayerPrefs.DeleteAll ();
		FB.LoggedEvents.Clear ();
		FirebaseAnalytics.LoggedEvents.Clear ();
		GameCenterPlatform.ShownLeaderboards.Clear ();
		foreach (Type singleton in new Type[] { typeof (LevelImageCache), typeof (ChallengeInfos) }) {
			singleton.GetField ("instance", BindingFlags.NonPublic | BindingFlags.Static).SetValue (null, null);
		}
		RunTransition ();
		SceneManager.LoadScene (UserStrategy.GetHomeSceneName ());
		SceneNavigator.mIsChallenge = false;
	}

	public void Dispose () {
		Directory.Delete (folder, true);
	}

	protected static string Scene {
		get { return SceneManager.GetActiveScene ().name; }
	}

	protected static void RunTransition () {
		while (TransitionHelper.Instance.IsTransitionAnimating ()) {
			FrameLoop.RunFrame ();
		}
	}

	protected void Remote (string lines) {
		File.WriteAllText (Path.Combine (folder, "remote_config.txt"), lines);
	}

	protected static void Save (params (string key, int value)[] values) {
		foreach ((string key, int value) in values) {
			CPlayerPrefs.SetInt (key, value);
		}
	}

	// A PNG header: the signature, then IHDR with the width and a height of 1.
	protected static void Png (string path, int width) {
		Directory.CreateDirectory (Path.GetDirectoryName (path));
		byte[] png = new byte[24];
		new byte[] { 0x89, 0x50, 0x4E, 0x47, 0x0D, 0x0A, 0x1A, 0x0A }.CopyTo (png, 0);
		png[19] = (byte)width;
		png[23] = 1;
		File.WriteAllBytes (path, png);
	}
}
