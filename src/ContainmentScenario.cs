/*
 * Plays a timed containment emergency in the scene and drives three UILabel readouts alongside it.
 * StartScenario turns effects on step by step. At each step it starts a ParamChange ramp that
 * interpolates humidity, temperature and pressure from the last* fields to new targets, then
 * writes its end values back so successive ramps chain. Move and Fade run as separate coroutines
 * that overlap later steps. StopScenario is reached at the end of the sequence or through
 * InterruptScenario; it hides every effect, returns the tanks and resets the readouts and run.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class ContainmentScenario : MonoBehaviour {
	private	GameObject PipeSteam;
	private	GameObject PipeWater;
	private	GameObject GlobalSteam;
	private	GameObject Flooding;
	private	GameObject Propeller1;
	private	GameObject Propeller2;
	private	GameObject Propeller3;
	private	GameObject Propeller4;
	private	GameObject Tanks;
	private	GameObject Sprinkler;
	private	GameObject RedLamp;
	private	GameObject Rain;
	
	/// <summary>
	/// Values the next ParamChange starts from; they are seeded in Start and StopScenario.
	/// </summary>
	private	float		lastHum;
	private	float		lastPress;
	private	float		lastTemp;
	
	private float FloodOrig = -9.001545f;
	
	private Vector3 TanksStartPos;
	
	public	bool		run;
	
	public UILabel		humidity;
	public UILabel		temperature;
	public UILabel		pressure;
	
	void Start () {
		Time.timeScale = 1.0f;

		PipeSteam = GameObject.Find("TubeFume");
		PipeWater = GameObject.Find("TubeWaterStream");
		GlobalSteam = GameObject.Find("InsideFume");
		Flooding = GameObject.Find("flooding");
		Propeller1 = GameObject.Find("Propeller1");
		Propeller2 = GameObject.Find("Propeller2");
		Propeller3 = GameObject.Find("Propeller3");
		Propeller4 = GameObject.Find("Propeller4");
		Tanks = GameObject.Find("water_tanks");
		RedLamp = GameObject.Find("RedLamp");
		Sprinkler = GameObject.Find("SprinklerWater");
		Rain = GameObject.Find("Rain");
		
		lastHum = 50.0f;
		lastTemp = 60.0f;
		lastPress = 0.12f;
	}
	
	public void OnClick() {
	if (!run) {
				// Captured before each run so that StopScenario can put the tanks back here after
				// Move has lifted them.
				TanksStartPos = Tanks.transform.position;
				StartCoroutine(StartScenario());
				run = true;
		}
		else {
			InterruptScenario();
		}
	}
	
	void Update () {
	}
	
	public IEnumerator StartScenario() {
		
		// Each later wait is at least as long as the ramp started before it (10, 15, 5, 3+12, 17 s
		// against 10, 15, 5, 15, 15 s), so a ramp has normally stored its end values before the
		// next one reads them.
		StartCoroutine(ParamChange(60.0f, 80.0f, 0.324f, 10.0f));
		
		PipeWater.GetComponent<AlterEmitter>().EmitFull();
		PipeSteam.GetComponent<AlterEmitter>().EmitFull();
		
		PipeSteam.renderer.enabled = true;
		PipeSteam.particleSystem.Play();
		
		PipeWater.renderer.enabled = true;
		PipeWater.particleSystem.Play();
		
		RedLamp.light.enabled = true;
		
		GlobalSteam.renderer.enabled = true;
		GlobalSteam.particleSystem.Play();
		
		yield return new WaitForSeconds(10.0f);
		
		StartCoroutine(ParamChange(99.0f, 120.0f, 0.417f, 15.0f));
		
		Propeller1.GetComponent<RotateObject>().enabled = true;
		Propeller2.GetComponent<RotateObject>().enabled = true;
		Propeller3.GetComponent<RotateObject>().enabled = true;
		Propeller4.GetComponent<RotateObject>().enabled = true;
		
		yield return new WaitForSeconds(15.0f);
		
		StartCoroutine(ParamChange(99.0f, 150.0f, 0.49f, 5.0f));
		
		// The tanks rise to y = 13.42 over 10 s while the script moves on after 5 s, so the climb
		// continues through the sprinkler and flooding step.
		StartCoroutine(Move(Tanks, TanksStartPos, new Vector3(TanksStartPos.x, 13.42f, TanksStartPos.z), 10.0f));
	
		yield return new WaitForSeconds(5.0f);
		
		StartCoroutine(ParamChange(89.0f, 80.0f, 0.39f, 15.0f));
		
		Sprinkler.renderer.enabled = true;
		// Fades in from transparent: the sprinkler to alpha 0.5 in 0.5 s, and the flooding below
		// to 0.3 in 2 s.
		StartCoroutine(Fade(Sprinkler, 0, 0.5f, 0.5f));
		
		Flooding.renderer.enabled = true;
		StartCoroutine(Fade(Flooding, 0, 0.3f, 2.0f));
		
		yield return new WaitForSeconds(3.0f);
		
		Rain.particleSystem.Play();
		
		yield return new WaitForSeconds(12.0f);
		
		StartCoroutine(ParamChange(89.0f, 55.0f, 0.11f, 15.0f));
		
		PipeWater.GetComponent<AlterEmitter>().EmitWeak();
		PipeSteam.GetComponent<AlterEmitter>().EmitWeak();
		
		yield return new WaitForSeconds(17.0f);
		
		RedLamp.light.enabled = false;
		
		StopScenario();
	}
	
	public void InterruptScenario() {
		// Stopping every coroutine also ends pending ramps, fades and Move, which would otherwise
		// overwrite the reset values; the lamp is switched off here because StopScenario leaves it
		// alone.
		StopAllCoroutines();
		RedLamp.light.enabled = false;
		StopScenario();
	}
	
	void StopScenario() {
		PipeSteam.renderer.enabled = false;
		PipeSteam.particleSystem.Stop();
		PipeSteam.particleSystem.Clear();
		
		PipeWater.renderer.enabled = false;
		PipeWater.particleSystem.Stop();
		PipeWater.particleSystem.Clear();
		
		GlobalSteam.renderer.enabled = false;
		GlobalSteam.particleSystem.Stop();
		GlobalSteam.particleSystem.Clear();
		
		Flooding.renderer.enabled = false;
		
		Tanks.transform.position = TanksStartPos;

		Propeller1.GetComponent<RotateObject>().enabled = false;
		Propeller2.GetComponent<RotateObject>().enabled = false;
		Propeller3.GetComponent<RotateObject>().enabled = false;
		Propeller4.GetComponent<RotateObject>().enabled = false;

		Sprinkler.renderer.enabled = false;
		
		Rain.particleSystem.Stop();
		Rain.particleSystem.Clear();
		
		// The next run's first ramp starts from the starting readouts again.
		lastHum = 50.0f;
		lastTemp = 60.0f;
		lastPress = 0.12f;
		humidity.text = "50.00";
		temperature.text = "60.00";
		pressure.text = "0.12";
		
		run = false;
	}
	
	IEnumerator Fade(GameObject Target, float dValue, float tValue, float tTime)
	{
		float t = 0.0f;
		float newAlpha = 0;
		
		float rate = 1.0f / tTime;
		
		while(t < 1.0f)
		{
			t += Time.deltaTime * rate;
			
			newAlpha = Mathf.Lerp(dValue, tValue, t);
			Target.renderer.material.color = new Color(Target.renderer.material.color.r, Target.renderer.material.color.g, Target.renderer.material.color.b, newAlpha);
			
			yield return null;
		}
	}
	
	IEnumerator FadeRotation(Component TargetComponent, float dSpeed, float tSpeed, float tTime)
	{
		float t = 0.0f;
		float newSpeed = 0;
		
		float rate = 1.0f / tTime;
		
		while(t < 1.0f)
		{
			t += Time.deltaTime * rate;
			
			newSpeed = Mathf.Lerp(dSpeed, tSpeed, t);
			
			yield return null;
		}
	}
	
	IEnumerator Move(GameObject Target, Vector3 dPosition, Vector3 tPosition, float tTime) {
		float t = 0.0f;
		Vector3 cPosition = Vector3.zero;
		
		float rate = 1.0f / tTime;
		
		while(t < 1.0f)
		{
			t += Time.deltaTime * rate;
			
			// Same 0-to-1 progress as Fade, applied to a position; the object ends exactly at
			// tPosition.
			cPosition = Vector3.Lerp(dPosition, tPosition, t);
			Target.transform.position = cPosition;
			
			yield return null;
		}
	}
	
	IEnumerator ParamChange(float targetHum, float targetTemp, float targetPress, float tTime)
	{
		float t = 0.0f;
		float cHum = 0;
		float cPress = 0;
		float cTemp = 0;
		
		float rate = 1.0f / tTime;
		
		while(t < 1.0f)
		{
			// t reaches 1 after tTime seconds and Mathf.Lerp clamps it, so the stored end values
			// equal the targets; halfway through the first ramp, humidity reads 55, temperature 70
			// and pressure 0.222.
			t += Time.deltaTime * rate;
			
			cHum = Mathf.Lerp(lastHum, targetHum, t);
			cTemp = Mathf.Lerp(lastTemp, targetTemp, t);
			cPress = Mathf.Lerp(lastPress, targetPress, t);
			
			// {0,2:f} formats fixed-point with the culture's default decimals, usually two (60
			// shows as 60.00); a width of 2 never pads these strings.
			humidity.text = string.Format("{0,2:f}", cHum);
			temperature.text = string.Format("{0,2:f}", cTemp);
			pressure.text = string.Format("{0,2:f}", cPress);
			
			yield return null;
		}
		
		lastHum = cHum;
		lastTemp = cTemp;
		lastPress = cPress;
	}
	
}
