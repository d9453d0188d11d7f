using UnityEngine;
using System.Collections;

public class StartErrorTitles : MonoBehaviour {
	public GameObject title1;
	public GameObject title2;
	public GameObject title3;
	public GameObject title4;
	public GameObject title5;
	public GameObject title6;

	public bool    run=false;
	
	// Use this for initialization
	void Start () {
           
	}
        
    public void RunScenario(){
			StartCoroutine (StartScenario());
			// Setting run makes the next button click interrupt instead of restarting.
			run=true;
    }
    // Update is called once per frame
	void Update () {
	}
	
	 /// <summary>
	 /// Shows title1 for 12 s, then title2 for 12 s.
	 /// </summary>
	 public IEnumerator StartScenario() {
		title1.SetActive(true);				
		yield return new WaitForSeconds(12.0f);				
		title1.SetActive(false);		
		title2.SetActive(true);
		yield return new WaitForSeconds(12.0f);		
		title2.SetActive(false);
		run=false;
	}		
	
	/// <summary>
	/// Hides the titles and clears run so the next click starts the scenario again.
	/// </summary>
	public void InterruptScenario() {
	       StopAllCoroutines();				
	       StopScenario();
	}
	
	void StopScenario() {
		title1.SetActive(false);
		title2.SetActive(false);
		run=false;
	}
}
