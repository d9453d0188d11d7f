// Replaces the NGUI plug-in: only the members that the scripts call, doing what NGUI does with them.
using System.Collections.Generic;
using UnityEngine;

public class UILabel : MonoBehaviour
{
	public string text = "";
}

public class EventDelegate
{
	public delegate void Callback();

	Callback callback;

	public EventDelegate(Callback call) { callback = call; }

	public static EventDelegate Add(List<EventDelegate> list, Callback callback)
	{
		EventDelegate del = new EventDelegate(callback);
		list.Add(del);
		return del;
	}

	public static void Execute(List<EventDelegate> list)
	{
		foreach (EventDelegate del in list.ToArray())
			del.callback();
	}
}

public class UIProgressBar : MonoBehaviour
{
	/// <summary>
	/// The bar whose onChange is running.
	/// </summary>
	public static UIProgressBar current;
	public List<EventDelegate> onChange = new List<EventDelegate>();
	float mValue = 1f;

	public float value {
		get { return mValue; }
		set {
			mValue = Mathf.Clamp01(value);
			current = this;
			EventDelegate.Execute(onChange);
		}
	}
}

public static class NGUITools
{
	public static void SetActive(GameObject go, bool state) { go.SetActive(state); }
}

public class UICamera : MonoBehaviour
{
	/// <summary>
	/// The UICamera whose object is on that layer, or null.
	/// </summary>
	public static UICamera FindCameraForLayer(int layer)
	{
		foreach (GameObject o in Engine.objects)
			if (o.layer == layer && o.GetComponent<UICamera>() != null)
				return o.GetComponent<UICamera>();
		return null;
	}
}

public static class Localization
{
	public static string language;
}
