/*
 * Plays the default animation on start. Each release of the A key starts a coroutine that, over
 * about half a second, lerps the speed of the lopatki_rot state toward finalSpeed.
 */
using UnityEngine;
using System.Collections;

public class PropellerStartStop : MonoBehaviour {

	private float propellerStart;
	private float velChange;
	/// <summary>
	/// Never assigned here, so it stays 0 and the ramp slows the state toward a stop.
	/// </summary>
	private float finalSpeed;
	private float propellerEnd = 5.0f;
	public float smoothTime = 2.0f;
	private float currentSpeed = 1.0f;
	


	// Use this for initialization
	void Start () {
	
		animation.Play();
	}
	
	// Update is called once per frame
	void Update () {
	
		if(Input.GetKeyUp(KeyCode.A) )
		{    	
			// Repeated presses run overlapping coroutines that all write currentSpeed.
			StartCoroutine(RampFanSpeed());
		}
	}
	
	IEnumerator RampFanSpeed () 
	{
		
		
		for (float t = 0f; t < 1f; t += Time.deltaTime / 0.5f) 
		{			
			currentSpeed = Mathf.Lerp(currentSpeed, finalSpeed, t);

	
			animation["lopatki_rot"].speed = currentSpeed;
			
			yield return null;
		}
	}
}
