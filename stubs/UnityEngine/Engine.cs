// Stand-in for the Unity engine's player loop and the host's side of it: scene loading, frames and input.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
	/// <summary>
	/// The host's side of the engine: it builds scenes through SceneLoader, runs frames and feeds
	/// the input of the next frame.
	/// </summary>
	public static class Engine
	{
		private const double Epsilon = 1e-6;

		private sealed class Routine
		{
			public IEnumerator steps;
			public double due;
			public int frame;
		}

		private sealed class PendingInvoke
		{
			public MonoBehaviour target;
			public string method;
			public double due;
		}

		public static Action<string> SceneLoader;
		/// <summary>The objects of the loaded scene, inactive ones too, in creation order.</summary>
		public static readonly List<GameObject> Objects = new List<GameObject>();
		internal static readonly List<Behaviour> behaviours = new List<Behaviour>();
		private static readonly List<PendingInvoke> invokes = new List<PendingInvoke>();
		private static readonly List<Routine> routines = new List<Routine>();
		private static HashSet<(BoxCollider, BoxCollider)> contacts = new HashSet<(BoxCollider, BoxCollider)>();
		private static readonly Dictionary<(Type, string), MethodInfo> methods = new Dictionary<(Type, string), MethodInfo>();

		// Input of the next frame.
		public static Vector3 MousePosition;
		public static bool MouseDown;
		public static bool MouseUp;
		public static readonly List<KeyCode> KeysUp = new List<KeyCode>();
		public static readonly List<Touch> Touches = new List<Touch>();
		public static bool QuitRequested;

		private static bool inFrame;
		private static string pendingLevel;
		private static int frameCount;
		private static double clock;
		private static GameObject pressed;

		public static IEnumerable<KeyValuePair<string, object>> Prefs
		{
			get { return PlayerPrefs.All(); }
		}

		internal static void LoadLevel(string name)
		{
			pendingLevel = name;
			if (!inFrame)
			{
				LoadPending();
			}
		}

		private static void LoadPending()
		{
			string name = pendingLevel;
			pendingLevel = null;
			Objects.Clear();
			behaviours.Clear();
			invokes.Clear();
			routines.Clear();
			contacts.Clear();
			pressed = null;
			Application.loadedLevelName = name;
			clock = 0;
			Time.timeSinceLevelLoad = 0;
			if (SceneLoader != null)
			{
				SceneLoader(name);
			}
		}

		public static void Frame(float seconds)
		{
			inFrame = true;
			frameCount++;
			Time.deltaTime = seconds * Time.timeScale;
			clock += Time.deltaTime;
			Time.timeSinceLevelLoad = (float)clock;

			WakeAll();
			if (MouseDown)
			{
				RaycastHit hit;
				Camera camera = Camera.main;
				pressed = camera != null && Physics.Raycast(camera.ScreenPointToRay(MousePosition), out hit) ? hit.collider.gameObject : null;
				if (pressed != null)
				{
					pressed.SendMessage("OnMouseDown");
				}
			}
			if (MouseUp && pressed != null)
			{
				pressed.SendMessage("OnMouseUp");
				pressed = null;
			}
			foreach (Behaviour b in behaviours.ToArray())
			{
				if (!Runs(b))
				{
					continue;
				}
				if (b is MonoBehaviour mb)
				{
					Call(mb, "Update", null);
				}
				else
				{
					b.Tick();
				}
			}
			RunDue();
			foreach (Behaviour b in behaviours.ToArray())
			{
				if (Runs(b) && b is MonoBehaviour mb)
				{
					Call(mb, "LateUpdate", null);
				}
			}
			UpdateContacts();

			inFrame = false;
			if (pendingLevel != null)
			{
				LoadPending();
			}
			MouseDown = false;
			MouseUp = false;
			KeysUp.Clear();
			Touches.Clear();
		}

		/// <summary>
		/// Awake once for every behaviour of an active object, then Start once for the enabled ones,
		/// again until a Start activates nothing new.
		/// </summary>
		private static void WakeAll()
		{
			bool any = true;
			while (any)
			{
				any = false;
				foreach (MonoBehaviour mb in Live())
				{
					if (!mb.awoken)
					{
						mb.awoken = true;
						any = true;
						Call(mb, "Awake", null);
					}
				}
				foreach (MonoBehaviour mb in Live())
				{
					if (mb.awoken && !mb.started && mb.enabled && mb.gameObject.activeInHierarchy)
					{
						mb.started = true;
						any = true;
						Call(mb, "Start", null);
					}
				}
			}
		}

		private static List<MonoBehaviour> Live()
		{
			List<MonoBehaviour> live = new List<MonoBehaviour>();
			foreach (Behaviour b in behaviours.ToArray())
			{
				if (b is MonoBehaviour mb && b.gameObject.activeInHierarchy)
				{
					live.Add(mb);
				}
			}
			return live;
		}

		private static bool Runs(Behaviour b)
		{
			return b.enabled && b.gameObject.activeInHierarchy && (!(b is MonoBehaviour mb) || mb.started);
		}

		private static void RunDue()
		{
			foreach (PendingInvoke invoke in invokes.ToArray())
			{
				if (clock >= invoke.due - Epsilon && invokes.Remove(invoke))
				{
					Call(invoke.target, invoke.method, null);
				}
			}
			foreach (Routine routine in routines.ToArray())
			{
				if (routine.frame < frameCount && clock >= routine.due - Epsilon && routines.Contains(routine))
				{
					Step(routine);
				}
			}
		}

		internal static void AddInvoke(MonoBehaviour target, string method, float seconds)
		{
			invokes.Add(new PendingInvoke { target = target, method = method, due = clock + seconds });
		}

		internal static Coroutine StartCoroutine(IEnumerator steps)
		{
			Step(new Routine { steps = steps });
			return new Coroutine();
		}

		private static void Step(Routine routine)
		{
			routines.Remove(routine);
			bool more;
			try
			{
				more = routine.steps.MoveNext();
			}
			catch (Exception e)
			{
				Report("coroutine", e);
				return;
			}
			if (more)
			{
				// Only a WaitForSeconds delays the routine. Anything else yielded, a nested
				// coroutine included, resumes it next frame, unlike Unity, which waits for a
				// nested coroutine to finish.
				WaitForSeconds wait = routine.steps.Current as WaitForSeconds;
				routine.due = clock + (wait != null ? wait.seconds : 0);
				routine.frame = frameCount;
				routines.Add(routine);
			}
		}

		/// <summary>
		/// Calls a method by name, public or not; an exception is printed and the frame goes on,
		/// as in the engine.
		/// </summary>
		internal static void Call(MonoBehaviour target, string name, object arg)
		{
			MethodInfo method = FindMethod(target.GetType(), name);
			if (method == null)
			{
				return;
			}
			try
			{
				method.Invoke(target, method.GetParameters().Length == 0 ? null : new object[] { arg });
			}
			catch (TargetInvocationException e)
			{
				Report(target.GetType().Name + "." + name, e.InnerException);
			}
			catch (ArgumentException e)
			{
				Report(target.GetType().Name + "." + name, e);
			}
		}

		private static MethodInfo FindMethod(Type type, string name)
		{
			MethodInfo found;
			if (methods.TryGetValue((type, name), out found))
			{
				return found;
			}
			for (Type t = type; t != null && found == null; t = t.BaseType)
			{
				foreach (MethodInfo m in t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
				{
					if (m.Name == name && m.GetParameters().Length <= 1)
					{
						found = m;
						break;
					}
				}
			}
			methods[(type, name)] = found;
			return found;
		}

		private static void Report(string where, Exception e)
		{
			Console.WriteLine("Exception in " + where + ": " + e.GetType().Name + ": " + e.Message);
		}

		/// <summary>
		/// Enter and Exit messages for pairs of enabled boxes on active objects, where one of the
		/// two objects or a parent of it has a Rigidbody.
		/// </summary>
		private static void UpdateContacts()
		{
			// Only BoxColliders take part, and only Enter and Exit are sent. Unity also sends
			// OnTriggerStay and OnCollisionStay on each frame of a contact, and it handles every
			// collider shape.
			List<BoxCollider> boxes = Physics.ActiveBoxes();
			HashSet<(BoxCollider, BoxCollider)> now = new HashSet<(BoxCollider, BoxCollider)>();
			for (int i = 0; i < boxes.Count; i++)
			{
				for (int j = i + 1; j < boxes.Count; j++)
				{
					if ((HasBody(boxes[i]) || HasBody(boxes[j])) && boxes[i].Overlaps(boxes[j]))
					{
						now.Add((boxes[i], boxes[j]));
					}
				}
			}
			HashSet<(BoxCollider, BoxCollider)> before = contacts;
			contacts = now;
			foreach ((BoxCollider a, BoxCollider b) in now)
			{
				if (!before.Contains((a, b)))
				{
					Contact(a, b, "Enter");
				}
			}
			foreach ((BoxCollider a, BoxCollider b) in before)
			{
				if (!now.Contains((a, b)))
				{
					Contact(a, b, "Exit");
				}
			}
		}

		private static bool HasBody(Collider collider)
		{
			for (Transform t = collider.transform; t != null; t = t.parent)
			{
				if (t.GetComponent<Rigidbody>() != null)
				{
					return true;
				}
			}
			return false;
		}

		private static void Contact(BoxCollider a, BoxCollider b, string phase)
		{
			bool trigger = a.isTrigger || b.isTrigger;
			Notify(a.gameObject, trigger, phase, b);
			Notify(b.gameObject, trigger, phase, a);
		}

		private static void Notify(GameObject target, bool trigger, string phase, Collider other)
		{
			if (!target.activeInHierarchy)
			{
				return;
			}
			if (trigger)
			{
				target.SendMessage("OnTrigger" + phase, other);
			}
			else
			{
				target.SendMessage("OnCollision" + phase, new Collision(other));
			}
		}
	}

	public static class Time
	{
		public static float deltaTime { get; internal set; }
		public static float timeScale = 1f;
		public static float timeSinceLevelLoad { get; internal set; }
	}

	public enum KeyCode
	{
		None = 0,
		/// <summary>
		/// Only Escape is defined, unlike Unity's KeyCode, which lists every key, so a key command
		/// naming any other key is refused.
		/// </summary>
		Escape = 27
	}

	public enum TouchPhase
	{
		Began,
		Moved,
		Stationary,
		Ended,
		Canceled
	}

	public struct Touch
	{
		public Vector2 position;
		public TouchPhase phase;
	}

	public static class Input
	{
		public static Vector3 mousePosition
		{
			get { return Engine.MousePosition; }
		}

		public static int touchCount
		{
			get { return Engine.Touches.Count; }
		}

		public static Touch GetTouch(int index)
		{
			return Engine.Touches[index];
		}

		public static bool GetMouseButtonUp(int button)
		{
			// Only button 0 can report a release here, while Unity reports the right and middle
			// buttons too.
			return button == 0 && Engine.MouseUp;
		}

		public static bool GetKeyUp(KeyCode key)
		{
			return Engine.KeysUp.Contains(key);
		}
	}

	public static class Application
	{
		// Player settings.
		public static string identifier = "com.example.truckdelivery";
		public static string companyName = "Example Studio";
		public static string productName = "Truck Delivery";

		public static string loadedLevelName { get; internal set; } = "";

		public static void LoadLevel(string name)
		{
			Engine.LoadLevel(name);
		}

		public static void Quit()
		{
			Engine.QuitRequested = true;
		}

		public static void OpenURL(string url)
		{
			// Prints the URL instead of opening it, as Unity would, in a browser, mail program or
			// store.
			Console.WriteLine("OpenURL " + url);
		}
	}

	/// <summary>
	/// Kept in memory; Save writes them to playerprefs.txt in the working folder, which the first
	/// use reads back.
	/// </summary>
	public static class PlayerPrefs
	{
		private const string FileName = "playerprefs.txt";
		private static Dictionary<string, object> values;

		private static Dictionary<string, object> Values
		{
			get
			{
				if (values == null)
				{
					values = new Dictionary<string, object>();
					if (System.IO.File.Exists(FileName))
					{
						foreach (string line in System.IO.File.ReadAllLines(FileName))
						{
							string[] parts = line.Split('\t', 3);
							if (parts.Length == 3)
							{
								values[parts[1]] = parts[0] == "i" ? (object)int.Parse(parts[2]) : parts[2];
							}
						}
					}
				}
				return values;
			}
		}

		internal static IEnumerable<KeyValuePair<string, object>> All()
		{
			return Values;
		}

		public static int GetInt(string key)
		{
			object value;
			return Values.TryGetValue(key, out value) && value is int i ? i : 0;
		}

		public static void SetInt(string key, int value)
		{
			Values[key] = value;
		}

		public static string GetString(string key)
		{
			object value;
			return Values.TryGetValue(key, out value) && value is string s ? s : "";
		}

		public static void SetString(string key, string value)
		{
			Values[key] = value;
		}

		public static void DeleteAll()
		{
			Values.Clear();
		}

		public static void Save()
		{
			List<string> lines = new List<string>();
			foreach (KeyValuePair<string, object> pair in Values)
			{
				lines.Add((pair.Value is int ? "i" : "s") + "\t" + pair.Key + "\t" + pair.Value);
			}
			System.IO.File.WriteAllLines(FileName, lines);
		}
	}

	public static class Resources
	{
		/// <summary>
		/// A Sprite named after the file when Resources/path.png lies in the program's folder.
		/// </summary>
		public static Object Load(string path, Type systemTypeInstance)
		{
			// Only a .png file is looked for, and the result is a Sprite whatever type is asked
			// for. Unity loads any asset type from a Resources folder.
			string file = System.IO.Path.Combine(AppContext.BaseDirectory, "Resources", path + ".png");
			return System.IO.File.Exists(file) ? new Sprite { name = System.IO.Path.GetFileName(path) } : null;
		}
	}

	public static class Debug
	{
		public static void Log(object message)
		{
			Console.WriteLine(message);
		}

		/// <summary>
		/// Both draw methods are empty here, whereas Unity draws the lines in the Scene view.
		/// </summary>
		public static void DrawRay(Vector3 start, Vector3 dir, Color color)
		{
		}

		public static void DrawLine(Vector3 start, Vector3 end, Color color)
		{
		}
	}

	public static class Handheld
	{
		public static void Vibrate()
		{
			// Prints a line instead of vibrating the device as Unity does.
			Console.WriteLine("Vibrate");
		}
	}
}
