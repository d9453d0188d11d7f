/*
 * While target is active, a click interrupts whichever of the Snow, Plane and EQ animations is
 * running; each one is found by its button's name on every click.
 */
using UnityEngine;

public class Break_Animation_all : MonoBehaviour {
	public GameObject target;
	void Start () {
	}
	
	void OnClick () {
		if (target.activeSelf){
		
		if (GameObject.Find("Snow_Button").GetComponent<SnowAnimation>().run) {
			GameObject.Find("Snow_Button").GetComponent<SnowAnimation>().InterruptAnimation();
		}
		
		if (GameObject.Find("Plane_Button").GetComponent<BoeingAnimation>().run) {
			GameObject.Find("Plane_Button").GetComponent<BoeingAnimation>().InterruptAnimation();
		}
		
		if (GameObject.Find("EQ_Button").GetComponent<EQAnimation>().run) {
			GameObject.Find("EQ_Button").GetComponent<EQAnimation>().InterruptAnimation();
		}
		}
		
	}
	

}
