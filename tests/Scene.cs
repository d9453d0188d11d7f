using System;
using System.IO;
using UnityEngine;
using Xunit;

// The stand-in engine is static: one test at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Plays the example's levels through its commands and reads their objects.
/// </summary>
public class Scene
{
	protected static StringWriter errors;

	protected static string Do(params string[] commands)
	{
		string output = "";
		foreach (string command in commands)
			output = Host.Do(command);
		return output;
	}

	// Loads a level and plays the frame that starts its scripts; what a script throws is kept in errors.
	protected static void Load(string level)
	{
		Engine.quit = false;
		Input.acceleration = Vector3.zero;
		BoeingAnimation.crash = false;
		Console.SetError(errors = new StringWriter());
		Do("load " + level, "wait 0.02");
	}

	protected static GameObject Obj(string name) { return Engine.objects.Find(o => o.name == name); }
	protected static T Get<T>(string name) where T : Component { return Obj(name).GetComponent<T>(); }
	protected static string Text(string name) { return Get<UILabel>(name).text; }
	protected static float Number(string name) { return float.Parse(Text(name)); }
	protected static bool Active(string name) { return Obj(name).activeSelf; }
	protected static bool Shown(string name) { return Get<Renderer>(name).enabled; }
	protected static Vector3 Position(string name) { return Obj(name).transform.position; }
}
