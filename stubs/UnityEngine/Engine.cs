// Stand-in for Unity's player loop, time, input, GUI and level loading. Not the engine: no scene
// files, rendering or devices; the host (the example) builds levels, plays frames and sets input.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
	/// <summary>
	/// What the host needs and Unity does not have: the level, a frame, the level builder, Quit.
	/// </summary>
	public static class Engine
	{
		public static List<GameObject> objects = new List<GameObject>();
		public static Action<string> build;
		public static bool quit;
		internal static string pending;
		static Dictionary<string, MethodInfo> methods = new Dictionary<string, MethodInfo>();

		/// <summary>
		/// One frame: time moves on, then Start where due, the host's input, Update, coroutines,
		/// OnGUI, and a level load asked for during the frame.
		/// </summary>
		public static void Frame(float seconds, Action input = null)
		{
			Time.frameCount++;
			Time.deltaTime = seconds * Time.timeScale;
			Time.now += Time.deltaTime;
			Time.time = (float)Time.now;
			foreach (MonoBehaviour b in Live())
				if (!b.started) {
					b.started = true;
					Call(b, "Start");
				}
			if (input != null)
				input();
			foreach (MonoBehaviour b in Live())
				if (b.started)
					Call(b, "Update");
			foreach (Coroutine c in Coroutine.all.ToArray())
				c.Step();
			// OnGUI runs once for layout and once for repaint, as in Unity.
			foreach (EventType type in new[] { EventType.Layout, EventType.Repaint }) {
				Event.current.type = type;
				foreach (MonoBehaviour b in Live())
					if (b.started)
						Call(b, "OnGUI");
			}
			Input.released.Clear();
			Input.down.Clear();
			if (pending != null) {
				string level = pending;
				pending = null;
				objects.Clear();
				Coroutine.all.Clear();
				Application.loadedLevelName = level;
				build(level);
			}
		}

		static List<MonoBehaviour> Live()
		{
			List<MonoBehaviour> live = new List<MonoBehaviour>();
			foreach (GameObject o in objects.ToArray())
				if (o.activeSelf)
					foreach (Component c in o.components)
						if (c is MonoBehaviour && ((MonoBehaviour)c).enabled)
							live.Add((MonoBehaviour)c);
			return live;
		}

		/// <summary>
		/// Calls a message by name, private ones included; an IEnumerator result runs as a coroutine.
		/// A script's exception is written to standard error and the frame goes on.
		/// </summary>
		internal static void Call(Component c, string method)
		{
			Type type = c.GetType();
			MethodInfo m;
			if (!methods.TryGetValue(type.FullName + "." + method, out m)) {
				m = type.GetMethod(method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, null, Type.EmptyTypes, null);
				methods[type.FullName + "." + method] = m;
			}
			if (m == null)
				return;
			try {
				IEnumerator routine = m.Invoke(c, null) as IEnumerator;
				if (routine != null && c is MonoBehaviour)
					((MonoBehaviour)c).StartCoroutine(routine);
			} catch (TargetInvocationException e) {
				Log(c, e.InnerException);
			}
		}

		internal static void Log(Component c, Exception e)
		{
			Console.Error.WriteLine(c.GetType().Name + ": " + e.GetType().Name + ": " + e.Message);
		}
	}

	public class Coroutine
	{
		internal static List<Coroutine> all = new List<Coroutine>();
		internal MonoBehaviour owner;
		IEnumerator routine;
		int frame;
		double resume;
		bool done;

		internal Coroutine(MonoBehaviour owner, IEnumerator routine)
		{
			this.owner = owner;
			this.routine = routine;
			frame = -1;
		}

		/// <summary>
		/// null waits one frame, WaitForSeconds waits scaled time.
		/// </summary>
		internal void Step()
		{
			if (done || frame == Time.frameCount || Time.now < resume)
				return;
			frame = Time.frameCount;
			try {
				if (!routine.MoveNext()) {
					Stop();
					return;
				}
			} catch (Exception e) {
				Engine.Log(owner, e);
				Stop();
				return;
			}
			WaitForSeconds wait = routine.Current as WaitForSeconds;
			resume = wait == null ? 0 : Time.now + wait.seconds;
		}

		internal void Stop()
		{
			done = true;
			all.Remove(this);
		}
	}

	public class WaitForSeconds
	{
		internal float seconds;

		public WaitForSeconds(float seconds) { this.seconds = seconds; }
	}

	public static class Time
	{
		public static float deltaTime;
		public static float time;
		public static float timeScale = 1f;
		public static int frameCount;
		internal static double now;
	}

	public static class Application
	{
		public static string loadedLevelName;

		/// <summary>
		/// The level is dropped and the host builds the new one at the end of the frame.
		/// </summary>
		public static void LoadLevel(string name) { Engine.pending = name; }

		public static void Quit() { Engine.quit = true; }
	}

	public enum KeyCode { A }

	public static class Input
	{
		public static Vector3 acceleration;
		static HashSet<string> held = new HashSet<string>();
		internal static HashSet<string> released = new HashSet<string>();
		internal static HashSet<string> down = new HashSet<string>();

		public static bool GetKeyDown(string name) { return down.Contains(name); }
		public static bool GetKeyUp(KeyCode key) { return released.Contains(key.ToString().ToLower()); }

		// The host holds a key by its lower-case name; a press is seen by GetKeyDown and a release by
		// GetKeyUp for one frame.
		public static void Hold(string name)
		{
			if (held.Add(name))
				down.Add(name);
		}

		public static void Release(string name)
		{
			if (held.Remove(name))
				released.Add(name);
		}
	}

	public static class Screen
	{
		public static int width = 1024;
		public static int height = 768;
	}

	public struct Rect
	{
		public float x, y, width, height;

		public Rect(float x, float y, float width, float height)
		{
			this.x = x;
			this.y = y;
			this.width = width;
			this.height = height;
		}
	}

	public static class GUI
	{
		/// <summary>
		/// The text of the button that the host presses this frame; the first Button with it takes the press.
		/// </summary>
		public static string pressed;

		public static bool Button(Rect position, string text)
		{
			if (text != pressed)
				return false;
			pressed = null;
			return true;
		}

		// Nothing is drawn.
		public static void Label(Rect position, string text) { }
	}

	public enum EventType { Layout, Repaint }

	// The GUI event that OnGUI is called for.
	public class Event
	{
		public static Event current = new Event();
		public EventType type;
	}

	public static class Debug
	{
		public static void Log(object message) { Console.WriteLine(message); }
	}

	public class RangeAttribute : Attribute
	{
		public RangeAttribute(float min, float max) { }
	}

	public class AddComponentMenu : Attribute
	{
		public AddComponentMenu(string menuName) { }
	}
}
