/*
 * Runs an airplane-crash sequence on click and undoes it on a second click. OnClick first
 * interrupts the EQ and Snow animations. It then starts Crash, which plays the rock, smoke,
 * explosion and URR_Emergency effects on a timed schedule, fades debris and decal with Fade and
 * restores everything. InterruptAnimation does the same restoration at any moment; it is public so
 * other buttons can cancel this one, and run tells them whether it is active. Objects are looked
 * up by name once in Start, so they must exist in the scene by then.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class BoeingAnimation : MonoBehaviour {
	
	public UILabel	energy;
	public bool			run;
	/// <summary>
	/// Static, so it can be read without an instance; it is set true 1.55 s into Crash.
	/// </summary>
	public static bool crash=false;
	public GameObject planetitle;
	
	private GameObject	airplane;
	private GameObject	rock;
	private GameObject	explosion;
	private GameObject	debris;
	private GameObject	decal;
	private GameObject	airplane_explosion;
	private	GameObject urr;
	void Start () {
		airplane				= GameObject.Find("boeing");
		rock					= GameObject.Find("Rock4A");
		airplane_explosion		= GameObject.Find("boeing_smoke");
		decal					= GameObject.Find("decal_plane");
		debris					= GameObject.Find("debris_plane");
		explosion				= GameObject.Find("BoeingExplosion");
		urr = GameObject.Find("URR_Emergency");
	}
	
	void OnClick () {
		if (GameObject.Find("EQ_Button").GetComponent<EQAnimation>().run) {
			GameObject.Find("EQ_Button").GetComponent<EQAnimation>().InterruptAnimation();
		}
		
		if (GameObject.Find("Snow_Button").GetComponent<SnowAnimation>().run) {
			GameObject.Find("Snow_Button").GetComponent<SnowAnimation>().InterruptAnimation();
		}
		
		// A click while running cancels rather than restarts.
		if (!run) {
			run = true;
			planetitle.SetActive(true);
			StartCoroutine(Crash());
		}
		else {
			InterruptAnimation();
		}
	}
	
	public void	InterruptAnimation() {
		// Stops Crash and any Fade it started, so none of them overwrite the reset below.
		StopAllCoroutines();
		iTween.Stop();
		
		run = false;
		airplane.renderer.enabled				= false;
		rock.renderer.enabled					= false;
		airplane.animation.Stop();
		airplane_explosion.particleSystem.Stop();
		airplane_explosion.particleSystem.Clear();
		explosion.particleSystem.Stop();
		explosion.particleSystem.Clear();
		debris.renderer.enabled = false;
		decal.renderer.enabled = false;
		// Restores the opaque colors that Fade lowers, so the next run starts fully visible.
		debris.renderer.material.color = new Color(0.6f, 0.6f, 0.6f, 1.0f);
		decal.renderer.material.color = new Color(0.1f, 0.1f, 0.1f, 1.0f);
		planetitle.SetActive(false);
		urr.particleEmitter.emit = false;
		urr.particleEmitter.ClearParticles();
	}
	
	IEnumerator Crash () {
		rock.renderer.enabled	= true;
		airplane_explosion.particleSystem.Play();
		airplane.animation.Play("Catastrophe");
		// Timeline: explosion at 1.55 s, emergency emission at 4.55 s, cleanup at 7.55 s, fades
		// done by about 8.55 s.
		yield return new WaitForSeconds (1.55f);
		crash=true;
		explosion.particleSystem.Play();
		decal.renderer.enabled = true;
		debris.renderer.enabled = true;
		yield return new WaitForSeconds (3f);
		urr.particleEmitter.emit = true;
		yield return new WaitForSeconds (3f);
		airplane.renderer.enabled				= false;
		airplane.animation.Stop();
		rock.renderer.enabled					= false;
		airplane_explosion.particleSystem.Stop();
		airplane_explosion.particleSystem.Clear();
		explosion.particleSystem.Stop();
		explosion.particleSystem.Clear();
		StartCoroutine(Fade(debris, 1, 0, 1));
		StartCoroutine(Fade(decal, 1, 0, 1));
		yield return new WaitForSeconds(1.0f);
		
		debris.renderer.enabled	= false;
		decal.renderer.enabled	= false;
		
		debris.renderer.material.color = new Color(0.6f, 0.6f, 0.6f, 1.0f);
		decal.renderer.material.color = new Color(0.1f, 0.1f, 0.1f, 1.0f);
		
		run	= false;
		// The energy readout is set to this fixed text only when a run completes.
		energy.text			= "1190.00";
		
		planetitle.SetActive(false);
	}
	
	IEnumerator Fade(GameObject Target, float dValue, float tValue, float tTime)
	{
		float t = 0.0f;
		float newAlpha = 0;
		
		// t runs from 0 to 1 over tTime seconds, and Mathf.Lerp clamps t, so an overshooting last
		// frame still lands on tValue; fading 1 to 0 over 1 s gives alpha 0.5 after half a second.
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
