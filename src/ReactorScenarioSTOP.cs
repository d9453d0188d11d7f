/*
 * Plays a timed shutdown sequence for a reactor scene and can undo it. A click toggles the
 * scenario, after first interrupting the two other scenario components if either is running.
 * StartScenario runs fixed stages separated by WaitForSeconds, and each stage starts helper
 * coroutines that interpolate positions, scales, colours, UV scroll rates and the displayed
 * readings. Interrupting stops every coroutine on this component and puts all cached start values
 * back.
 */
using UnityEngine;
using System.Collections;

public class ReactorScenarioSTOP : MonoBehaviour {

	public AudioSource StopVoice;
	public AudioSource StopVoice1;
	public AudioSource StopVoice2;
	public AudioSource StartVoice;

	public AudioClip stopv_En;
	public AudioClip stopv_Ru;
	public AudioClip stopv_Tr;

	public AudioClip startv_En;
	public AudioClip startv_Ru;
	public AudioClip startv_Tr;

	private GameObject PipeSteam;
	private GameObject PipeWater;
	private GameObject ParogenSteam;
	private GameObject ParogenWater;
	private GameObject Propeller1;
	private GameObject Propeller2;
	private GameObject HotWater;
	private GameObject ColdWater;
	private GameObject ActiveZone;
	private GameObject CRods;
	private GameObject Bottom;
	private GameObject Top;
	public Color AirColor= Color.white;

	private Vector3 CRodsPos;
	private Color HotColor;
	private Color ColdColor;
	private Color TopColor;
	private Color ParogenColor;
	private Color GreenColor = new Color(0.44f,0.909f,0.796f); 
	/// <summary>
	/// Replaced in Start by the array reference held by the ActiveZone ColorLerp, so StopScenario
	/// can reassign that same array later.
	/// </summary>
	private Color[] azonecolor = new Color[2] {Color.white,Color.white};

	public bool run;
	public UILabel power;
	public UILabel temperature;
	public UILabel pressure;

	/// <summary>
	/// Readings where the next ParamChange starts its interpolation, written only when a
	/// ParamChange finishes.
	/// </summary>
	private float lastPower;
	private float lastPress;
	private float lastTemp;

	void Start() {

		// The helpers advance with Time.deltaTime and the stages wait with WaitForSeconds, and
		// both are scaled, so the timeline lasts its nominal length only at a time scale of 1.
		Time.timeScale = 1f;

		ParogenSteam 	= GameObject.Find("parogen_steam");
		ParogenWater 	= GameObject.Find("parogen_active_zone");
		Propeller1 		= GameObject.Find("propeller1");
		Propeller2 		= GameObject.Find("propeller2");
		CRods 			= GameObject.Find("rods");
		HotWater 		= GameObject.Find("r_HOTwater");
		ColdWater 		= GameObject.Find("r_water");
		ActiveZone		= GameObject.Find("ActiveZone");
		Top 			= GameObject.Find("top");
		TopColor 		= Top.renderer.material.color;
		Bottom			= GameObject.Find("btm");
		CRodsPos		= CRods.transform.position;

		azonecolor		= ActiveZone.GetComponent<ColorLerp>().c;
	
		HotColor	= HotWater.renderer.material.color;
		ColdColor	= ColdWater.renderer.material.color;
		ParogenColor= ParogenWater.renderer.material.color;

		// These starting readings match the strings StopScenario writes back to the labels.
		lastPower		= 1190f;
		lastTemp		= 280f;
		lastPress		= 16.2f;
	}

	public void OnClick () {
		// Both lookups must succeed, because a missing object or component throws here before this
		// scenario toggles.
		if (GameObject.Find("AES_On").GetComponent<ReactorScenarioStart>().run) {
			GameObject.Find("AES_On").GetComponent<ReactorScenarioStart>().InterruptScenario();
		}
		if (GameObject.Find("AES_Error").GetComponent<ReactorScenario>().run) {
			GameObject.Find("AES_Error").GetComponent<ReactorScenario>().InterruptScenario();
		}
		
		// A second click while the sequence runs resets the scene instead of restarting it.
		if (!run) {
			StartCoroutine(StartScenario());
		} else {
			InterruptScenario();
		}
	}

	void Update() {
	}

	public IEnumerator StartScenario() {

		run = true;
		StopVoice.Stop();
		StopVoice1.Stop();
		StopVoice2.Stop();
		// Language_N 1 picks the English clip and 2 the Russian clip, and any other value falls
		// through to the Turkish clip.
		if (Global.Language_N == 1) { StartVoice.PlayOneShot(startv_En); } else if (Global.Language_N == 2) { StartVoice.PlayOneShot(startv_Ru); } else { StartVoice.PlayOneShot(startv_Tr); }
		// Keeps the start scenario blocked until the final wait below finishes; an interrupt stops
		// this coroutine before that line runs.
		GameObject.Find("AES_On").GetComponent<ReactorScenarioStart>().can_start = false;

		//Рабочее поле реактора
		StartCoroutine(Move(CRods,CRodsPos,new Vector3(CRodsPos.x,9.8f,CRodsPos.z),5f));
		// The stages are 5 s, 10 s, 10 s and 5 s long, 30 s in all, and each ParamChange is timed
		// to end about when its stage's wait does.
		StartCoroutine(ParamChange(0f,280f,16.2f,5f));

		yield return new WaitForSeconds(5f);

		// Power stays at 0 and temperature falls from 280 to 200 over 10 s, so the label reads
		// 240.00 halfway through.
		StartCoroutine(ParamChange(0f,200f,16.2f,10f));
		StartCoroutine(Scale(Top,1.8f,5f));
		StartCoroutine(Scale(Bottom,0.7f,5f));
		// The current colours are read when the stage starts, so hot water and the steam generator
		// both fade toward the cold-water colour at that moment.
		StartCoroutine(ChangeColor(HotWater,HotWater.renderer.material.color,ColdWater.renderer.material.color,20f));
		StartCoroutine(ChangeColor(ParogenWater,ParogenColor,ColdWater.renderer.material.color,20f));
		StartCoroutine(Fade(ParogenSteam,1f,0.5f,2f));
		// Sets ColorLerp's i field to 0.01 here; StopScenario sets it to 0.025.
		ActiveZone.GetComponent<ColorLerp>().i = 0.01f;
		StartCoroutine(Dimmer(ActiveZone, 5f));
		StartCoroutine(ChangeColor(ColdWater,ColdWater.renderer.material.color,GreenColor,20f));

		yield return new WaitForSeconds(10f);

		StartCoroutine(ParamChange(0f,150f,2f,10f));
		StartCoroutine(Scale(Top,0.32f,5f));
		StartCoroutine(Scale(Bottom,1.25f,5f));
		Propeller1.GetComponent<RotateObject>().enabled = false;
		// Each stream slows to 30% of its base rate, for example (1,0) to (0.3,0), while propeller
		// 1 stops outright.
		StartCoroutine(StreamSpeedLerp(ColdWater,new Vector2(1f,0f),new Vector2(0.3f,0f),10f));
		StartCoroutine(StreamSpeedLerp(HotWater,new Vector2(1f,0f),new Vector2(0.3f,0f),10f));
		StartCoroutine(StreamSpeedLerp(ParogenWater,new Vector2(0f,-0.5f),new Vector2(0f,-0.15f),10f));
		StartCoroutine(StreamSpeedLerp(ParogenSteam,new Vector2(0f,-1f),new Vector2(0f,-0.3f),10f));

		yield return new WaitForSeconds(10f);

		StartCoroutine(Fade(ParogenSteam,0.5f,0f,2f));
		StartCoroutine(ChangeColor(Top,TopColor,AirColor,5f));
		Propeller2.GetComponent<RotateObject>().enabled = false;
		StartCoroutine(ParamChange(0f,60f,0.1f,5f));

		yield return new WaitForSeconds(5f);
		GameObject.Find("AES_On").GetComponent<ReactorScenarioStart>().can_start = true;
	}

	public void InterruptScenario() {
		StartVoice.Stop();
		// This also halts StartScenario itself, so no later stage runs after the reset below.
		StopAllCoroutines();
		StopScenario();
	}

	/// <summary>
	/// Writes every value the stages change back to what Start cached or to fixed defaults,
	/// whatever stage the sequence had reached.
	/// </summary>
	private void StopScenario() {

		CRods.transform.position							= CRodsPos;
		Propeller1.GetComponent<RotateObject>().enabled = true;
		Propeller2.GetComponent<RotateObject>().enabled = true;
		HotWater.renderer.material.color				= HotColor;
        ColdWater.renderer.material.color				= ColdColor;
		ParogenWater.renderer.material.color			= ParogenColor;
		// These rates are the same start values StreamSpeedLerp uses, so a new run begins from
		// them without a jump.
		HotWater.GetComponent<AnimatedUVs>().uvAnimationRate	= new Vector2(1f,0f);
		ColdWater.GetComponent<AnimatedUVs>().uvAnimationRate	= new Vector2(1f,0f);
		ParogenWater.GetComponent<AnimatedUVs>().uvAnimationRate	= new Vector2(0f,-0.5f);
		ParogenSteam.GetComponent<AnimatedUVs>().uvAnimationRate	= new Vector2(0f,-1f);
		// White with alpha 1 undoes both Fade calls on the steam.
		ParogenSteam.renderer.material.color			= Color.white;
		ActiveZone.GetComponent<ColorLerp>().i			= 0.025f;
		// Dimmer only assigns new arrays to c and never writes into the original one, so this
		// restores the undimmed colours.
		ActiveZone.GetComponent<ColorLerp>().c			= azonecolor;
		Top.transform.localScale						= new Vector3(1f,1f,1f);
		Bottom.transform.localScale						= new Vector3(1f,1f,1f);
		Top.renderer.material.color						= TopColor;
		lastPower											= 1190f;
		lastTemp											= 280f;
		lastPress											= 16.2f;
		power.text										= "1190.0";
		temperature.text								= "280.00";
		pressure.text									= "16.2";
		run = false;
	}

	/// <summary>
	/// All the interpolators share one pattern: t rises by deltaTime/tTime each frame, so tTime
	/// must be positive, and Lerp clamps t at 1 on the last frame so the target is reached exactly.
	/// </summary>
	private IEnumerator StreamSpeedLerp(GameObject Target,Vector2 dValue,Vector2 tValue,float tTime) {
		float t = 0f;
		Vector2 newRate = Vector2.zero;
		float rate      = 1f/tTime;
        while(t<1) {
            t += Time.deltaTime * rate;
			newRate = Vector2.Lerp(dValue,tValue,t);
			Target.GetComponent<AnimatedUVs>().uvAnimationRate	= newRate;
            yield return null;
        }
	}

	private IEnumerator Dimmer(GameObject Target, float tTime) {
		float t					= 0f;
		float rate				= 1f/tTime;
		Color[] ccolor		    = new Color[2]{Color.white,Color.white};
		Color[] zonecolor       = Target.GetComponent<ColorLerp>().c;

		Color[] tcolor			= new Color[2]{Color.white,Color.white};
		// Multiplying by gray halves the RGB and keeps alpha, so white (1,1,1,1) dims to
		// (0.5,0.5,0.5,1).
		tcolor[0]			    = zonecolor[0] * Color.gray;
		tcolor[1]				= zonecolor[1] * Color.gray;

		while(t<1) {
			t					+= Time.deltaTime * rate;
			ccolor[0]			= Color.Lerp(zonecolor[0], tcolor[0],t);
			ccolor[1]           = Color.Lerp(zonecolor[1], tcolor[1],t);
			// One reused array is assigned each frame, which leaves the array read at the start
			// untouched.
			Target.GetComponent<ColorLerp>().c	= ccolor;
			yield return null;
		}
	}

	private IEnumerator Fade(GameObject Target, float dValue, float tValue, float tTime) {
		float t					= 0f;
		float newAlpha			= 0f;
		float rate				= 1f/tTime;
		while(t<1) {
			t					+= Time.deltaTime * rate;
			newAlpha			= Mathf.Lerp(dValue,tValue,t);
			// Only alpha changes, and RGB is re-read from the material on each frame.
			Target.renderer.material.color	= new Color(Target.renderer.material.color.r,Target.renderer.material.color.g,Target.renderer.material.color.b,newAlpha);
			yield return null;
		}
	}

	private IEnumerator ChangeColor(GameObject Target, Color dValue, Color tValue, float tTime) {
		float t					= 0f;
		Color newColor			= Color.black;
		float rate				= 1f/tTime;
		while(t<1) {
			t					+= Time.deltaTime * rate;
			newColor			= Color.Lerp(dValue,tValue,t);
			Target.renderer.material.color	= newColor;
			yield return null;
		}
	}

	private IEnumerator FadeRotation(Component TargetComponent, float dSpeed, float tSpeed, float tTime) {
		float t					= 0f;
		float newSpeed			= 0f;
		float rate				= 1f/tTime;
		while(t<1) {
			t					+= Time.deltaTime * rate;
			newSpeed			= Mathf.Lerp(dSpeed,tSpeed,t);
			yield return null;
		}
	}
	
	/// <summary>
	/// Sets world position directly, so the rods start at dPosition whatever their current position
	/// is.
	/// </summary>
	private IEnumerator Move(GameObject Target, Vector3 dPosition, Vector3 tPosition, float tTime) {
		float t					= 0f;
		Vector3 cPosition		= Vector3.zero;
		float rate				= 1f/tTime;
        while(t<1f) {
            t					+= Time.deltaTime * rate;
			cPosition			= Vector3.Lerp(dPosition,tPosition,t);
			Target.transform.position	= cPosition;
            yield return null;
        }
	}

	private IEnumerator Scale(GameObject Target, float tScale, float tTime) {
		float t					= 0f;
		// Only z is scaled, starting from its current value, so Top goes 1→1.8→0.32 across two
		// calls.
		float cScale			= Target.transform.localScale.z;
		float dScale			= cScale;
		float rate				= 1f/tTime;
        while(t<1) {
            t					+= Time.deltaTime * rate;
			cScale				= Mathf.Lerp(dScale,tScale,t);
			Target.transform.localScale	= new Vector3(Target.transform.localScale.x,Target.transform.localScale.y,cScale);
            yield return null;
        }
	}

	private IEnumerator ParamChange(float targetPower, float targetTemp, float targetPress,float tTime) {
		float t					= 0f;
		float cPower			= 0f;
		float cPress			= 0f;
		float cTemp				= 0f;
		float rate				= 1f/tTime;
		while(t<1) {
            t					+= Time.deltaTime * rate;
			// Interpolates from the last* values, so successive calls chain: temperature goes
			// 280→200 and then 200→150.
			cPower				= Mathf.Lerp(lastPower,targetPower,t);
			cTemp				= Mathf.Lerp(lastTemp,targetTemp,t);
			cPress				= Mathf.Lerp(lastPress,targetPress,t);
			// The "f" format gives two decimals, so 1190 shows as "1190.00".
			power.text			= string.Format("{0,2:f}",cPower);
			temperature.text	= string.Format("{0,2:f}",cTemp);
			pressure.text		= string.Format("{0,2:f}",cPress);
			yield return null;
		}
		// Storing the clamped final values lets the next ParamChange continue from exactly this
		// call's targets.
		lastPower					= cPower;
		lastTemp					= cTemp;
		lastPress					= cPress;
	}
}
