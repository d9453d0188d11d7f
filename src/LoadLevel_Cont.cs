/*
 * Clicking sets Global.LevelAES to 1 and loads the containment scene.
 */
using UnityEngine;

public class LoadLevel_Cont : MonoBehaviour {
	void OnClick()
	{
		Global.LevelAES = 1;	 
		Application.LoadLevel("02_containment");		
	}
}
