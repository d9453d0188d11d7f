// Replaces the FingerGestures plug-in: the global touch filter that the host asks about each touch.
using UnityEngine;

public class FingerGestures
{
	public delegate bool GlobalTouchFilterDelegate(int fingerIndex, Vector2 position);

	public static GlobalTouchFilterDelegate GlobalTouchFilter;
}
