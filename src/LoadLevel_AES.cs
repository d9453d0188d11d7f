/*
 * Clicking sets Global.LevelAES to 0 and loads the landscape scene.
 */
using UnityEngine;

public class LoadLevel_AES : MonoBehaviour {
	void OnClick()
	{		
		Global.LevelAES = 0;		
		Application.LoadLevel("01_landscape");		
	}
}
