// Replaces the iTween plug-in: the scripts start no tween, so Stop has none to stop.
using UnityEngine;

public class iTween : MonoBehaviour
{
	public static void Stop() { }
}
