/*
 * Reads commands from standard input one line at a time. Each command either becomes engine input
 * or changes the loaded scene directly. Main installs Scenes.Build as the scene loader before the
 * loop, and the loop ends at end of input or once the game asks to quit. Run strips a # comment,
 * splits the rest into words with Split and dispatches on the first word. Object commands resolve
 * their target with Find and hand it to OnObject. Most input commands set fields on Engine and
 * then run one frame so the game reads them.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Text;
using UnityEngine;

/// <summary>
/// The host's part of the engine: reads commands, one a line, loads scenes through Scenes.Build
/// and feeds frames and input to the game.
/// </summary>
public static class Program
{
	private const float FrameTime = 1f / 60f;

	public static void Main()
	{
		// Set before any command runs. Without a loader, a load would clear the scene and build
		// nothing.
		Engine.SceneLoader = Scenes.Build;
		string line;
		while (!Engine.QuitRequested && (line = Console.ReadLine()) != null)
		{
			Run(line);
		}
	}

	public static void Run(string line)
	{
		int comment = line.IndexOf('#');
		// The # cut happens before Split sees any quotes, so a # inside quotes still starts a
		// comment. A blank or comment-only line gives no words and does nothing.
		List<string> words = Split(comment < 0 ? line : line.Substring(0, comment));
		if (words.Count == 0)
		{
			return;
		}
		string command = words[0];
		if (command == "load" && words.Count > 1)
		{
			// The scene name is every word after load, rejoined with single spaces, so load Main
			// Menu and load "Main Menu" both ask for Main Menu.
			Application.LoadLevel(string.Join(" ", words.GetRange(1, words.Count - 1)));
		}
		else if (command == "pref" && words.Count == 3)
		{
			int number;
			// A value that parses as an int is stored as an int, so pref count 3 makes GetInt give
			// 3. A value such as 3.5 or yes is stored as a string, and GetInt on it gives 0.
			if (int.TryParse(words[2], out number))
			{
				PlayerPrefs.SetInt(words[1], number);
			}
			else
			{
				PlayerPrefs.SetString(words[1], words[2]);
			}
		}
		else if (command == "wait" && words.Count == 2)
		{
			Wait(Number(words[1]));
		}
		else if (command == "drag" && words.Count == 3)
		{
			// drag moves the pointer relative to where it already is and runs one frame. An object
			// held by press stays held until release.
			Engine.MousePosition = Engine.MousePosition + new Vector3(Number(words[1]), Number(words[2]), 0);
			Engine.Frame(FrameTime);
		}
		else if (command == "release" && words.Count == 1)
		{
			// OnMouseUp reaches an object only if the last press hit one; otherwise this frame
			// only reports a mouse-up through Input.
			Engine.MouseUp = true;
			Engine.Frame(FrameTime);
		}
		else if (command == "key" && words.Count == 2)
		{
			KeyCode key;
			if (!Enum.TryParse(words[1], out key))
			{
				Console.WriteLine("unknown key: " + words[1]);
				return;
			}
			// KeysUp is cleared at the end of the frame, so the key reads as released for exactly
			// this one frame.
			Engine.KeysUp.Add(key);
			Engine.Frame(FrameTime);
		}
		else if (command == "prefs" && words.Count == 1)
		{
			foreach (KeyValuePair<string, object> pref in Engine.Prefs)
			{
				Console.WriteLine(pref.Key + " = " + pref.Value);
			}
		}
		else if (command == "scene" && words.Count == 1)
		{
			Console.WriteLine("scene " + Application.loadedLevelName + ", time scale " + Time.timeScale.ToString(CultureInfo.InvariantCulture));
		}
		else if (Array.IndexOf(new[] { "click", "press", "touch", "move", "turn", "send", "show" }, command) >= 0 && words.Count > 1)
		{
			// Here only a target word is required. OnObject checks each command's word count and
			// reports a mismatch as an unknown command.
			GameObject target = Find(words[1]);
			if (target == null)
			{
				Console.WriteLine("no object named " + words[1]);
				return;
			}
			OnObject(command, target, words);
		}
		else
		{
			Console.WriteLine("unknown command: " + line.Trim());
		}
	}

	private static void OnObject(string command, GameObject target, List<string> words)
	{
		// The target's world x and y become the pointer position for a press or touch, and its z
		// is dropped.
		Vector3 at = target.transform.position;
		if (command == "click" || command == "press")
		{
			Engine.MousePosition = new Vector3(at.x, at.y, 0);
			Engine.MouseDown = true;
			Engine.Frame(FrameTime);
			// click releases on a second frame. press leaves the object held, to be finished by
			// drag and release.
			if (command == "click")
			{
				Engine.MouseUp = true;
				Engine.Frame(FrameTime);
			}
		}
		else if (command == "touch" && words.Count == 3 && (words[2] == "began" || words[2] == "ended"))
		{
			// Only the phases began and ended are accepted. The touch lasts one frame, since
			// Engine clears Touches after it.
			Engine.Touches.Add(new Touch { position = new Vector2(at.x, at.y), phase = words[2] == "began" ? TouchPhase.Began : TouchPhase.Ended });
			Engine.Frame(FrameTime);
		}
		else if (command == "move" && words.Count == 3)
		{
			GameObject destination = Find(words[2]);
			if (destination == null)
			{
				Console.WriteLine("no object named " + words[2]);
				return;
			}
			target.transform.position = destination.transform.position;
			Engine.Frame(FrameTime);
		}
		else if (command == "turn" && words.Count == 5)
		{
			target.transform.rotation = Quaternion.Euler(Number(words[2]), Number(words[3]), Number(words[4]));
			Engine.Frame(FrameTime);
		}
		else if (command == "send" && (words.Count == 3 || words.Count == 4))
		{
			// send calls the method at once, without running a frame. The optional fourth word is
			// passed as a string argument.
			target.SendMessage(words[2], words.Count == 4 ? words[3] : null);
		}
		else if (command == "show" && words.Count == 2)
		{
			Console.WriteLine(Describe(target));
		}
		else
		{
			Console.WriteLine("unknown command: " + string.Join(" ", words));
		}
	}

	/// <summary>
	/// Frames of 1/60 s for that long.
	/// </summary>
	public static void Wait(float seconds)
	{
		// The frame count is rounded: wait 0.5 runs 30 frames, while wait 0.005 (0.3 frames) runs
		// none. Math.Round rounds halves to even.
		for (int i = (int)Math.Round(seconds / FrameTime); i > 0; i--)
		{
			Engine.Frame(FrameTime);
		}
	}

	/// <summary>
	/// A name among the scene's objects, active ones first; a path Parent/Child goes on through
	/// the children.
	/// </summary>
	public static GameObject Find(string path)
	{
		string[] names = path.Split('/');
		// Only the first segment searches the whole scene. An active object beats an inactive one
		// of the same name; otherwise the first inactive one in creation order is used.
		GameObject found = Engine.Objects.Find(go => go.name == names[0] && go.activeInHierarchy) ?? Engine.Objects.Find(go => go.name == names[0]);
		for (int i = 1; i < names.Length && found != null; i++)
		{
			// Each later segment looks only among the children of the object found so far, and any
			// missing segment makes the result null.
			Transform child = found.transform.Find(names[i]);
			found = child != null ? child.gameObject : null;
		}
		return found;
	}

	private static string Describe(GameObject go)
	{
		StringBuilder text = new StringBuilder(go.name);
		text.Append(": active " + go.activeSelf + ", position " + go.transform.position + ", rotation " + go.transform.rotation + ", scale " + go.transform.localScale);
		TextMesh mesh = go.GetComponent<TextMesh>();
		if (mesh != null)
		{
			text.Append(", text \"" + mesh.text + "\"");
		}
		SpriteRenderer sprite = go.GetComponent<SpriteRenderer>();
		if (sprite != null)
		{
			text.Append(", sprite " + (sprite.sprite != null ? sprite.sprite.name : "none"));
		}
		// GetComponentsInChildren also returns the children's behaviours, which this check skips,
		// so only the object's own behaviours are listed.
		foreach (Behaviour behaviour in go.GetComponentsInChildren<Behaviour>())
		{
			if (behaviour.gameObject != go)
			{
				continue;
			}
			text.Append(", " + behaviour.GetType().Name + (behaviour.enabled ? " on" : " off"));
			Animation animation = behaviour as Animation;
			if (animation != null)
			{
				// Only clip names registered by Scenes are checked, so a clip added any other way
				// is never reported as playing.
				foreach (string clip in Scenes.ClipNames)
				{
					if (animation.IsPlaying(clip))
					{
						text.Append(" (playing " + clip + ")");
					}
				}
			}
		}
		return text.ToString();
	}

	private static float Number(string word)
	{
		// Invariant culture keeps the dot as the decimal separator whatever the machine's locale.
		return float.Parse(word, CultureInfo.InvariantCulture);
	}

	private static List<string> Split(string line)
	{
		List<string> words = new List<string>();
		StringBuilder word = new StringBuilder();
		// any marks that a word has begun, so "" yields an empty word while a run of spaces yields
		// none. For example, say "a b"c gives the two words say and a bc.
		bool quoted = false, any = false;
		foreach (char c in line)
		{
			if (c == '"')
			{
				quoted = !quoted;
				any = true;
			}
			else if (char.IsWhiteSpace(c) && !quoted)
			{
				if (any)
				{
					words.Add(word.ToString());
				}
				word.Clear();
				any = false;
			}
			else
			{
				word.Append(c);
				any = true;
			}
		}
		if (any)
		{
			words.Add(word.ToString());
		}
		return words;
	}
}
