// Stand-in for Firebase Remote Config: serves the string values of a local key=value file, read at
// each call. Its path is the setting REMOTE_CONFIG_FILE, by default remote_config.txt beside the
// prefs file.
using System;
using System.Collections.Generic;
using System.IO;
using UnityEngine;

namespace Firebase.RemoteConfig {
	public static class FirebaseRemoteConfig {
		private static string FilePath {
			get { return Environment.GetEnvironmentVariable ("REMOTE_CONFIG_FILE") ?? Path.Combine (Application.persistentDataPath, "remote_config.txt"); }
		}

		/// <summary>The key's value; null when the file holds no such key.</summary>
		public static string GetValue (string key) {
			string value;
			return KeyValueFile.Read (FilePath).TryGetValue (key, out value) ? value : null;
		}
	}
}
