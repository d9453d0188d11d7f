/*
 * Clicking sets Global.LevelAES to 2 and loads the reactor scene.
 */
using UnityEngine;

public class LoadLevel_JAA : MonoBehaviour {
	void OnClick()
	{
		Global.LevelAES = 2;		
		Application.LoadLevel("03_reactor");		
	}		
}
