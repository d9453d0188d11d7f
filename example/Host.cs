/*
 * Drives the engine from text: Main loads the first level, then hands each input line to Do, which
 * runs the matching command as one or more Engine.Frame calls of Step seconds and returns a reply
 * that is printed only when it is not empty. Do finds the object named by the second word before
 * it picks the command. It also notes the level name first, so a level change made by a script
 * during the command is reported afterwards. Show and Format list an object's state by reflection
 * for the show command.
 */
using System;
using System.Collections;
using System.Globalization;
using System.Linq;
using System.Reflection;
using System.Text;
using UnityEngine;

/// <summary>
/// The host's part of the engine: loads 01_landscape, then plays the typed commands, one a line,
/// in frames of 0.02 s, until the input ends or a script quits.
/// </summary>
public static class Host
{
	const float Step = 0.02f;

	/// <summary>
	/// Engine.Frame builds a requested level through Engine.build, so this must be set before the
	/// first load; the static constructor runs before Main does.
	/// </summary>
	static Host() { Engine.build = Levels.Build; }

	public static void Main()
	{
		Console.WriteLine(Do("load 01_landscape"));
		string line;
		while (!Engine.quit && (line = Console.ReadLine()) != null) {
			string output = Do(line);
			if (output.Length > 0)
				Console.WriteLine(output);
		}
	}

	public static string Do(string line)
	{
		string[] words = line.Trim().Split(' ', StringSplitOptions.RemoveEmptyEntries);
		if (words.Length == 0 || words[0].StartsWith("#"))
			return "";
		string command = words[0], arg = words.Length > 1 ? words[1] : "";
		// rest is the whole line after the command, spaces kept: "show Main Camera" gives rest
		// "Main Camera", while arg is only "Main".
		string rest = line.Trim().Substring(command.Length).Trim();
		GameObject o = GameObject.Find(arg);
		string level = Application.loadedLevelName;
		switch (command) {
		case "load":
			Application.LoadLevel(arg);
			Engine.Frame(Step);
			return "level " + Application.loadedLevelName;
		case "click":
		case "send":
			if (o == null)
				return "no active object " + arg;
			string message = command == "click" ? "OnClick" : words.Length > 2 ? words[2] : "";
			Engine.Frame(Step, () => o.SendMessage(message));
			break;
		case "wait":
			// One frame per Step: wait 1 gives Round(1 / 0.02) = 50 frames, and a quit made by a
			// script ends the wait early.
			for (int i = (int)Math.Round(Number(arg) / Step); i > 0 && !Engine.quit; i--)
				Engine.Frame(Step);
			break;
		case "key":
			// The key is pressed in one frame and released in the next, because Engine.Frame
			// clears the press and release sets at the end of each frame.
			Input.Hold(arg);
			Engine.Frame(Step);
			Input.Release(arg);
			Engine.Frame(Step);
			break;
		case "tilt":
			Input.acceleration = new Vector3(Number(arg), Number(words[2]), Number(words[3]));
			break;
		case "gui":
			GUI.pressed = rest;
			Engine.Frame(Step);
			// GUI.Button clears pressed when an OnGUI call asks for that text, so a value still
			// set after the frame means no button took it; clearing it here keeps it from pressing
			// a button in a later frame.
			if (GUI.pressed != null) {
				GUI.pressed = null;
				return "no GUI button " + rest;
			}
			break;
		case "touch":
			if (FingerGestures.GlobalTouchFilter == null)
				return "no touch filter";
			return FingerGestures.GlobalTouchFilter(0, new Vector2(Number(arg), Number(words[2]))) ? "accepted" : "refused";
		case "bar":
			if (o == null || o.GetComponent<UIProgressBar>() == null)
				return "no progress bar " + arg;
			Engine.Frame(Step, () => o.GetComponent<UIProgressBar>().value = Number(words[2]));
			break;
		case "show":
			o = Engine.objects.Find(x => x.name == rest);
			return o == null ? "no object " + rest : Show(o);
		default:
			return "unknown command " + command;
		}
		if (Engine.quit)
			return "quit";
		return level != Application.loadedLevelName ? "level " + Application.loadedLevelName : "";
	}

	static float Number(string text) { return float.Parse(text, CultureInfo.InvariantCulture); }

	/// <summary>
	/// The object, then each component with its public fields and its own properties.
	/// </summary>
	public static string Show(GameObject o)
	{
		Transform t = o.transform;
		StringBuilder text = new StringBuilder(o.name + (o.activeSelf ? " active" : " inactive") + " position " + t.position + " scale " + t.localScale + " rotation " + t.rotation);
		foreach (Component c in o.GetComponents<Component>()) {
			if (c is Transform)
				continue;
			text.Append("\n  " + c.GetType().Name + ":");
			foreach (FieldInfo f in c.GetType().GetFields(BindingFlags.Public | BindingFlags.Instance))
				if (f.DeclaringType != typeof(UnityEngine.Object))
					text.Append(" " + f.Name + "=" + Format(f.GetValue(c)));
			foreach (PropertyInfo p in c.GetType().GetProperties(BindingFlags.Public | BindingFlags.Instance | BindingFlags.DeclaredOnly))
				if (p.GetIndexParameters().Length == 0)
					text.Append(" " + p.Name + "=" + Format(p.GetValue(c)));
		}
		return text.ToString();
	}

	static string Format(object value)
	{
		if (value == null)
			return "null";
		if (value is float)
			return ((float)value).ToString("0.###", CultureInfo.InvariantCulture);
		// Strings are enumerable too but print whole; other collections print item by item,
		// through Format again.
		if (value is IEnumerable && !(value is string))
			return "[" + string.Join(", ", ((IEnumerable)value).Cast<object>().Select(Format)) + "]";
		return value.ToString();
	}
}
