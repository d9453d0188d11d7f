/*
 * Each frame, escape quits the application when Global.LevelAES is 0. Otherwise it goes back by
 * index: 1 and 3 return to the landscape, and 2 returns to containment.
 */
using UnityEngine;

public class Main_Script_AES : MonoBehaviour {
	
	
	void Start ()
	{
		
	}
	
	
	void Update ()
	{
		
		// Other values, such as the 4 that LoadLevel_CR sets, match no branch here.
		if (Input.GetKeyDown("escape") & (Global.LevelAES == 0)) {
			Application.Quit();
		}
		
		if (Input.GetKeyDown("escape") & (Global.LevelAES == 1)) {
			Global.LevelAES = 0;						
			Application.LoadLevel("01_landscape");			
		}
		if (Input.GetKeyDown("escape") & (Global.LevelAES == 2)) {
			
			Global.LevelAES = 1;						
			Application.LoadLevel("02_containment");
		}		
		
		if (Input.GetKeyDown("escape") & (Global.LevelAES == 3)) {
			Global.LevelAES = 0;						
			Application.LoadLevel("01_landscape");
		}
	}
}
