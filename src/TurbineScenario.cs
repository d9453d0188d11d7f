/*
 * Animates a turbine scene. RunScenario records the hot water and steam colors, then StartScenario
 * runs timed coroutines that slow the scrolling steam and water textures, fade the steam, stop the
 * propellers and shift the hot water toward the cold water color. StopScenario runs when the
 * timeline ends or through InterruptScenario, and restores the propellers, flow rates and recorded
 * colors. The helpers share one pattern: t grows each frame by deltaTime divided by the duration,
 * and a clamped Lerp maps t onto the value.
 */
using UnityEngine;
using System.Collections;

public class TurbineScenario : MonoBehaviour {

	private GameObject Steam1, Steam2;
	private GameObject Propeller1, Propeller2;
	private GameObject HotWater, ColdWater;
	private Color HotColor, ColdColor, SteamColor;
	/// <summary>
	/// True from RunScenario until StopScenario resets the scene.
	/// </summary>
	public bool run = false;

	// Use this for initialization
	void Start () {
		Time.timeScale = 1.0f;
		// Objects are looked up by scene name once; RunScenario and the coroutines rely on all six
		// being found.
		Steam1 = GameObject.Find("steam_turbine1");
		Steam2 = GameObject.Find("steam_turbine2");
		Propeller1 = GameObject.Find("propeller1");
		Propeller2 = GameObject.Find("propeller2");
		HotWater = GameObject.Find("hot_water");
		ColdWater = GameObject.Find("cold_water");
	}
	
	public void RunScenario(){
		// Colors are read before any coroutine changes them so StopScenario can put them back.
		HotColor = HotWater.renderer.material.color;
		ColdColor = ColdWater.renderer.material.color;
		SteamColor = Steam1.renderer.material.color;
		StartCoroutine(StartScenario());
		run = true;
	}
	
	void Update () {
	}
	
	public IEnumerator StartScenario(){
		StartCoroutine(StreamSpeedLerp(Steam1, new Vector2(2, 0), new Vector2(0.5f, 0), 5f));
		StartCoroutine(StreamSpeedLerp(Steam2, new Vector2(2, 0), new Vector2(0.5f, 0), 5f));
		StartCoroutine(Fade(Steam1, 1f, 0.3f, 5f));
		StartCoroutine(Fade(Steam2, 1f, 0.3f, 5f));
		// Timeline, traced: steam slows from 2 to 0.5 and fades to 0.3 alpha over 5 s; then the
		// water slows and the hot water recolors over 10 s; StopScenario runs at 20 s, 5 s after
		// the color change ends.
		yield return new WaitForSeconds(5);
		Propeller1.GetComponent<RotateObject>().enabled = false;
		Propeller2.GetComponent<RotateObject>().enabled = false;
		StartCoroutine(StreamSpeedLerp(ColdWater, new Vector2(-0.5f, 0), new Vector2(-0.2f, 0), 2f));
		StartCoroutine(StreamSpeedLerp(HotWater, new Vector2(0.5f, 0), new Vector2(0.2f, 0), 2f));
		StartCoroutine(ChangeColor(HotWater, HotWater.renderer.material.color, ColdWater.renderer.material.color, 10f));
		yield return new WaitForSeconds(15f);
		StopScenario();
	}
	
	public void InterruptScenario(){
		// Halts StartScenario and every helper coroutine it started before resetting, so no lerp
		// overwrites the restored values next frame.
		StopAllCoroutines();
		StopScenario();
	}
	
	private void StopScenario(){
		Propeller1.GetComponent<RotateObject>().enabled = true;
		Propeller2.GetComponent<RotateObject>().enabled = true;
		HotWater.renderer.material.color = HotColor;
		// These rates equal the start values StreamSpeedLerp begins from.
		HotWater.GetComponent<AnimatedUVs>().uvAnimationRate = new Vector2(0.5f, 0);
		ColdWater.GetComponent<AnimatedUVs>().uvAnimationRate = new Vector2(-0.5f, 0);
		Steam1.GetComponent<AnimatedUVs>().uvAnimationRate = new Vector2(2f, 0);
		Steam2.GetComponent<AnimatedUVs>().uvAnimationRate = new Vector2(2f, 0);
		Steam1.renderer.material.color = SteamColor;
		Steam2.renderer.material.color = SteamColor;
		run = false;
	}
	
	private IEnumerator StreamSpeedLerp(GameObject Target, Vector2 dValue, Vector2 tValue, float tTime){
		float t = 0.0f;
		Vector2 newRate = Vector2.zero;
		float rate = 1.0f / tTime;
		// Example: tTime 5 at 60 fps adds about 0.0033 per frame, so t reaches 1 after 5 s; the
		// last step may pass 1, but Lerp clamps it to the target.
		while (t < 1.0f){
			t += Time.deltaTime * rate;
			newRate = Vector2.Lerp(dValue, tValue, t);
			Target.GetComponent<AnimatedUVs>().uvAnimationRate = newRate;
			yield return null;
		}
	}
	
	private IEnumerator Fade(GameObject Target, float dValue, float tValue, float tTime){
		float t = 0.0f;
		float newAlpha = 0.0f;
		float rate = 1.0f / tTime;
		while (t < 1.0f){
			t += Time.deltaTime * rate;
			newAlpha = Mathf.Lerp (dValue, tValue, t);
			Target.renderer.material.color = new Color(Target.renderer.material.color.r, Target.renderer.material.color.g, Target.renderer.material.color.b, newAlpha);
			yield return null;
		}
	}
	
	private IEnumerator ChangeColor(GameObject Target, Color dValue, Color tValue, float tTime){
		float t = 0.0f;
		Color newColor = Color.black;
		float rate = 1.0f / tTime;
		while (t < 1.0f){
			t += Time.deltaTime * rate;
			newColor = Color.Lerp(dValue, tValue, t);
			Target.renderer.material.color = newColor;
			yield return null;
		}
	}
	
	private IEnumerator FadeRotation(Component TargetComponent, float dSpeed, float tSpeed, float tTime){
		float t = 0.0f;
		float newSpeed = 0.0f;
		float rate = 1.0f / tTime;
		while (t < 1.0f){
			t += Time.deltaTime * rate;
			newSpeed = Mathf.Lerp (dSpeed, tSpeed, t);
			yield return null;
		}
	}
	
	private IEnumerator Move(GameObject Target, Vector3 dPosition, Vector3 tPosition, float tTime){
		float t = 0.0f;
		Vector3 cPosition = Vector3.zero;
		float rate = 1.0f / tTime;
		while (t < 1.0f){
			t += Time.deltaTime * rate;
			cPosition = Vector3.Lerp(dPosition, tPosition, t);
			Target.transform.position = cPosition;
			yield return null;
		}
	}
}
