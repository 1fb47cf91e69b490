// A console host for the game's scripts: it does the engine's part (frames, cells built as their
// prefabs would hold them) and a player's taps, one command a line from standard input.
using System;
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

/// <summary>
/// The cell most recently built by BuildCell, of either kind; the click and destroy commands act on
/// it.
/// </summary>
public static class Program {
	private static MonoBehaviour lastCell;
	/// <summary>
	/// The last LevelElement built by the LevelElement command; the leaderboard command uses its
	/// button even after a ChapterElement has been built.
	/// </summary>
	private static LevelElement lastLevelCell;

	public static void Main() {
		SceneManager.LoadScene (UserStrategy.GetHomeSceneName ());
		PrintState ();
		string line;
		while ((line = Console.ReadLine ()) != null) {
			// Splitting drops repeated spaces, so a blank line is skipped without an echo.
			string[] words = line.Split (' ', StringSplitOptions.RemoveEmptyEntries);
			if (words.Length == 0) {
				continue;
			}
			Console.WriteLine ("> " + line);
			try {
				Run (words);
			} catch (TargetInvocationException e) {
				Console.WriteLine ("error: " + e.InnerException.Message);
			} catch (Exception e) {
				Console.WriteLine ("error: " + e.Message);
			}
		}
	}

	private static void Run(string[] words) {
		switch (words[0]) {
		case "LevelElement":
			// A missing or non-number level throws here, before any cell is built, and prints as
			// an error line.
			int level = int.Parse (words[1]);
			lastLevelCell = BuildCell<LevelElement> ();
			lastLevelCell.SetLevelListInfo (new LevelCellInfo { Level = level });
			lastLevelCell.RegisterClickListener (info => Console.WriteLine ("clicked: level " + info.Level));
			PrintCell (lastLevelCell);
			break;
		case "ChapterElement":
			ChapterElement chapterCell = BuildCell<ChapterElement> ();
			chapterCell.SetChapterListInfo (GameRecord.GetChapterByLevel (int.Parse (words[1])));
			chapterCell.RegisterClickListener (info => Console.WriteLine ("clicked: chapter " + info.id));
			PrintCell (chapterCell);
			break;
		case "click":
			// The method is found by name on the last cell's own type, then invoked with no
			// arguments.
			lastCell.GetType ().GetMethod ("OnButtonClicked").Invoke (lastCell, null);
			break;
		case "leaderboard":
			lastLevelCell.gameCenter.onClick.Invoke ();
			break;
		case "destroy":
			UnityEngine.Object.Destroy (lastCell.gameObject);
			break;
		default:
			CallStatic (words);
			break;
		}
	}

	// Calls SceneNavigator's, AnalyticsHelper's or RemoteConfigHelper's public static method, then
	// runs frames until no transition animates.
	private static void CallStatic(string[] words) {
		string[] names = words[0].Split ('.');
		// Single throws when the name before the dot is none of the three types, and names[1]
		// throws when the word has no dot; both end as error lines.
		Type type = new Type[] { typeof (SceneNavigator), typeof (AnalyticsHelper), typeof (RemoteConfigHelper) }.Single (t => t.Name == names[0]);
		int count = words.Length - 1;
		// Among overloads that accept the given count, counting optional parameters, the one with
		// the fewest parameters wins: with one argument, M(int) beats M(int, bool = false).
		MethodInfo method = type.GetMethods (BindingFlags.Public | BindingFlags.Static)
			.Where (m => m.Name == names[1] && m.GetParameters ().Count (p => !p.IsOptional) <= count && count <= m.GetParameters ().Length)
			.OrderBy (m => m.GetParameters ().Length).First ();
		object[] arguments = method.GetParameters ()
			.Select (p => p.Position < count ? Convert.ChangeType (words[p.Position + 1], p.ParameterType) : p.DefaultValue).ToArray ();
		object result = method.Invoke (null, arguments);
		if (method.ReturnType != typeof (void)) {
			Console.WriteLine ("returns " + result);
		}
		int frames = 0;
		// The transition loads its scene only after half its duration, so frames run here until it
		// ends, and only then is the state printed.
		while (TransitionHelper.Instance.IsTransitionAnimating ()) {
			FrameLoop.RunFrame ();
			frames++;
		}
		if (frames > 0) {
			Console.WriteLine ("transition: " + frames + " frames");
		}
		PrintState ();
	}

	private static void PrintState() {
		string fields = string.Join (" ", typeof (SceneNavigator).GetFields (BindingFlags.Public | BindingFlags.Static).Select (f => f.Name + "=" + f.GetValue (null)));
		Console.WriteLine ("scene: " + SceneManager.GetActiveScene ().name + " | " + fields + " | CurrentLevel=" + GameRecord.CurrentLevel);
	}

	// Every public field gets its object as the prefab would hold it, then a frame runs Start.
	public static T BuildCell<T>() where T : MonoBehaviour {
		T cell = new GameObject (typeof (T).Name).AddComponent<T> ();
		// DeclaredOnly skips inherited fields, so only the cell class's own public fields get
		// objects.
		foreach (FieldInfo field in typeof (T).GetFields (BindingFlags.Public | BindingFlags.Instance | BindingFlags.DeclaredOnly)) {
			if (field.FieldType == typeof (GameObject)) {
				field.SetValue (cell, new GameObject (field.Name));
			} else if (field.FieldType == typeof (Sprite)) {
				field.SetValue (cell, new Sprite { name = field.Name });
			} else {
				// Any other field type is taken as a component, and each such field gets a
				// GameObject of its own, named after the field.
				field.SetValue (cell, new GameObject (field.Name).AddComponent (field.FieldType));
			}
		}
		// This frame also calls Update on every other live behaviour, not only the new cell's
		// Start.
		FrameLoop.RunFrame ();
		lastCell = cell;
		return cell;
	}

	private static void PrintCell(MonoBehaviour cell) {
		foreach (FieldInfo field in cell.GetType ().GetFields (BindingFlags.Public | BindingFlags.Instance | BindingFlags.DeclaredOnly)) {
			object value = field.GetValue (cell);
			// Fields holding neither a GameObject nor a component, such as a Sprite, print
			// nothing.
			GameObject gameObject = value as GameObject ?? (value as Component)?.gameObject;
			if (gameObject == null) {
				continue;
			}
			string shown = gameObject.activeSelf ? "shown" : "hidden";
			if (value is Text) {
				shown += " \"" + ((Text)value).text + "\"";
			} else if (value is Image) {
				shown += " " + ((Image)value).sprite.name;
			} else if (value is RawImage && gameObject.activeSelf) {
				Texture texture = ((RawImage)value).texture;
				shown += " " + texture.width + "x" + texture.height;
			}
			Console.WriteLine ("  " + field.Name + ": " + shown);
		}
	}
}
