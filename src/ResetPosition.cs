using UnityEngine;

public class ResetPosition : MonoBehaviour {
	public GameObject window_info;
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
		// Runs every frame, so any other move of window_info is undone.
		window_info.transform.position = Vector3.zero;
	}
}
