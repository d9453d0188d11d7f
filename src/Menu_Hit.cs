/*
 * Clicking toggles target. If target is active it is simply hidden. Otherwise WindowInfo is shown,
 * target is set to state, and the nine Hide objects are turned off.
 */
using UnityEngine;

public class Menu_Hit : MonoBehaviour {
	
	public GameObject target;
	public GameObject WindowInfo;
	
	public GameObject Hide_1;	
	public GameObject Hide_2;
	public GameObject Hide_3;
	public GameObject Hide_4;
	public GameObject Hide_5;
	public GameObject Hide_6;	
	public GameObject Hide_7;	
	public GameObject Hide_8;
	public GameObject Hide_9;
	public bool state = true;

	void Start ()
	{
	
	}
	
	void OnClick ()
	{
		if (target.activeSelf) {
			
			target.SetActive(false);
			
		} else {
			
		WindowInfo.SetActive(true);
		WindowInfo.transform.Translate( 0, 0, 0 ); 
		// state defaults to true; if it is set false in the inspector, this click leaves target
		// hidden.
		NGUITools.SetActive(target, state); 
		
		Hide_1.SetActive(false);
		Hide_2.SetActive(false);
		Hide_3.SetActive(false);
		Hide_4.SetActive(false);
		Hide_5.SetActive(false);
		Hide_6.SetActive(false);
		Hide_7.SetActive(false);
		Hide_8.SetActive(false);
		Hide_9.SetActive(false);
		}
		
	}
}
