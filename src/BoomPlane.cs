/*
 * When Jopa runs, it clears readynow, waits 7 s, plays both Boom effects for a single frame, stops
 * them and sets readynow again; nah adds another 7 s delay before starting Jopa.
 */
using UnityEngine;
using System.Collections;

public class BoomPlane : MonoBehaviour {
	
	public ParticleSystem Boom1;
	public ParticleSystem Boom2;
	private bool readynow = true;
	void Start () {
		Time.timeScale = 1.0f;
	}
	
	IEnumerator nah () {
			yield return new WaitForSeconds (7);
			StartCoroutine (Jopa ());
	}
	
	public IEnumerator Jopa () {
		readynow = false;
		yield return new WaitForSeconds (7);
		Boom1.Play ();
		Boom2.Play();
		// One frame lets the effects emit before they stop.
		yield return null;
		Boom1.Stop ();
		Boom2.Stop();
		readynow = true;
	}
	
	void Update () {
	}
}
