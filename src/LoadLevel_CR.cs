/*
 * Clicking sets Global.LevelAES to 4 and loads the control room scene.
 */
using UnityEngine;

public class LoadLevel_CR : MonoBehaviour {
	void OnClick()
	{		
		Global.LevelAES = 4;		
		Application.LoadLevel("05_control_room");		
	}
}
