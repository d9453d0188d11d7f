/*
 * Clicking sets Global.LevelAES to 3 and loads the turbine scene.
 */
using UnityEngine;

public class LoadLevel_UMA : MonoBehaviour {
	void OnClick()
	{		
		Global.LevelAES = 3;		
		Application.LoadLevel("04_turbine");		
	}
}
