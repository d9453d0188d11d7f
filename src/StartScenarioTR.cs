/*
 * A click toggles the StartErrorTitles scenario on the object named Razryv. It runs the scenario
 * when its run flag is false and interrupts it otherwise.
 */
using UnityEngine;

public class StartScenarioTR : MonoBehaviour {

	public GameObject   sceneryObject;
	public bool         state=true;
	
	void OnClick () {
						
			sceneryObject= GameObject.Find("Razryv");			
			state=sceneryObject.GetComponent<StartErrorTitles>().run;			
			
            if (!state) {
			    sceneryObject.GetComponent<StartErrorTitles>().RunScenario();
			}
			else {
			  sceneryObject.GetComponent<StartErrorTitles>().InterruptScenario();
			}
	}	
}
