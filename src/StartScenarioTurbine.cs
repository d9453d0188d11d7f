/*
 * A click toggles the TurbineScenario component on the object named Scenery. It calls RunScenario
 * when that component's run flag is false and InterruptScenario otherwise.
 */
using UnityEngine;

public class StartScenarioTurbine : MonoBehaviour {

	public GameObject   sceneryObject;
	public bool         state=true;


	void OnClick () {
						
			sceneryObject= GameObject.Find("Scenery");			
			state=sceneryObject.GetComponent<TurbineScenario>().run;			
			
            if (!state) {
			    sceneryObject.GetComponent<TurbineScenario>().RunScenario();
			}
			else {
			  sceneryObject.GetComponent<TurbineScenario>().InterruptScenario();
			}
	}	
}
