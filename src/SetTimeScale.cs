/*
 * Restores normal game speed by setting time scale on start.
 */
using UnityEngine;

public class SetTimeScale : MonoBehaviour {
	
	void Start () {
		Time.timeScale = 1.0f;
	}
	
	void Update () {
	}
}
