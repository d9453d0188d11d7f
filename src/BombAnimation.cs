/*
 * Toggles a bomb blast. The first click plays the explosion and shows debris and decal for 7 s,
 * fades both out over 1 s and resets them. A click during the sequence cancels it and resets at
 * once.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class BombAnimation : MonoBehaviour {
	
	private bool			run;
	
	private GameObject	airplane;
	private GameObject	explosion;
	private GameObject	debris;
	private GameObject	decal;
	
	void Start () {
		decal					= GameObject.Find("decal_bomb");
		debris					= GameObject.Find("debris_bomb");
		explosion				= GameObject.Find("BombExplosion");
	}
	
	void OnClick () {
		if (!run) {
			run = true;
			StartCoroutine(Bomb());
		}
		else {
			// Stopping all coroutines also halts any Fade, so the reset below is not overwritten.
			StopAllCoroutines();
			run = false;
			
			explosion.particleSystem.Stop();
			explosion.particleSystem.Clear();
			
			debris.renderer.enabled = false;
			decal.renderer.enabled = false;
			
			// Opaque colors are restored because Fade leaves alpha at 0.
			debris.renderer.material.color = new Color(0.6f, 0.6f, 0.6f, 1.0f);
			decal.renderer.material.color = new Color(0.1f, 0.1f, 0.1f, 1.0f);
		}
	}
	
	IEnumerator Bomb() {
		explosion.particleSystem.Play();
		decal.renderer.enabled = true;
		debris.renderer.enabled = true;
		yield return new WaitForSeconds(7);
		StartCoroutine(Fade(debris, 1, 0, 1));
		StartCoroutine(Fade(decal, 1, 0, 1));
		// Waits as long as the fades take, so they finish before the renderers are hidden.
		yield return new WaitForSeconds(1.0f);
		
		explosion.particleSystem.Stop();
		explosion.particleSystem.Clear();
		
		debris.renderer.enabled	= false;
		decal.renderer.enabled	= false;
		
		debris.renderer.material.color = new Color(0.6f, 0.6f, 0.6f, 1.0f);
		decal.renderer.material.color = new Color(0.1f, 0.1f, 0.1f, 1.0f);
		
		run	= false;
	}
	
	IEnumerator Fade(GameObject Target, float dValue, float tValue, float tTime)
	{
		float t = 0.0f;
		float newAlpha = 0;
		
		// t reaches 1 after tTime seconds; Mathf.Lerp clamps it, so the last frame lands on
		// tValue.
		float rate = 1.0f / tTime;
		
		while(t < 1.0f)
		{
			t += Time.deltaTime * rate;
			
			newAlpha = Mathf.Lerp(dValue, tValue, t);
			Target.renderer.material.color = new Color(Target.renderer.material.color.r, Target.renderer.material.color.g, Target.renderer.material.color.b, newAlpha);
			
			yield return null;
		}
	}
}
