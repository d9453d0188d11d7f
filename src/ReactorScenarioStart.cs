/*
 * Drives a timed reactor start-up animation in the scene. Start caches scene objects, their
 * original colours and the rod position. OnClick decides whether a start may run, and
 * StartScenario sequences the visuals: it first puts everything into a cold, stopped state, then
 * over timed stages starts the propellers and flows, returns the rods, and restores colours and
 * readouts. Helper coroutines each lerp one property over a given time. ParamChange carries the
 * last shown readings between ramps through lastPower, lastTemp and lastPress, while
 * InterruptScenario snaps everything to the running state.
 */
using System.Collections;
using UnityEngine;

public class ReactorScenarioStart : MonoBehaviour 
{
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
	/// <summary>
	/// Cached in Start; the scenario moves the rods to y 9.8 and back to this position, and
	/// StopScenario restores it.
	/// </summary>
	private Vector3 CRodsPos;
	private Color HotColor;
	private Color ColdColor;
	private Color TopColor;
	private Color ParogenColor;
	public Color AirColor = Color.white;
	private Color GreenColor = new Color( 0.44f, 0.909f, 0.796f );
	/// <summary>
	/// Original active-zone colour pair captured from ColorLerp in Start; Brighten lerps back to it
	/// and StopScenario reassigns it.
	/// </summary>
	private Color[] azonecolor = new Color[]{Color.white, Color.white};
	/// <summary>
	/// Dimmed copy of azonecolor built by StartScenario; Brighten reads it as its start value, so
	/// Brighten must run only after StartScenario has set it.
	/// </summary>
	private Color[] tcolor;
	/// <summary>
	/// OnClick starts a new scenario from idle only while this is false; StopScenario clears it.
	/// </summary>
	public bool run = false;
	/// <summary>
	/// Must be true for any click to start the scenario, otherwise the warning shows; it is cleared
	/// after an idle start and at the end of StartScenario.
	/// </summary>
	public bool can_start = false;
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
	public UILabel power;
	public UILabel temperature;
	public UILabel pressure;
	public GameObject uiwarning;
	
	/// <summary>
	/// Readings at the end of the last ramp; ParamChange starts each ramp from these.
	/// </summary>
	private float lastPower;
	private float lastPress;
	private float lastTemp;

	/// <summary>
	/// Objects are found by name, so each named object must exist in the scene or the later member
	/// access throws; the colours read here become the restore targets.
	/// </summary>
	void Start () 
	{
		run = false;
		can_start = false;
		// Resets the time scale so WaitForSeconds and the deltaTime-based ramps run at normal
		// speed.
		Time.timeScale = 1f;
		ParogenSteam = GameObject.Find( "parogen_steam" );
		ParogenWater = GameObject.Find( "parogen_active_zone" );
		Propeller1 = GameObject.Find( "propeller1" );
		Propeller2 = GameObject.Find( "propeller2" );
		CRods = GameObject.Find( "rods" );
		HotWater = GameObject.Find( "r_HOTwater" );
		ColdWater = GameObject.Find( "r_water" );
		ActiveZone = GameObject.Find( "ActiveZone" );
		Top = GameObject.Find( "top" );
		TopColor = Top.renderer.material.color;
		Bottom = GameObject.Find( "btm" );
		CRodsPos = CRods.transform.position;
		azonecolor = ActiveZone.GetComponent<ColorLerp>().c;
		HotColor = HotWater.renderer.material.color;
		ColdColor = ColdWater.renderer.material.color;
		ParogenColor = ParogenWater.renderer.material.color;

	}

	/// <summary>
	/// Checks the two other scenario components in turn; if one is running and can_start holds, it
	/// is interrupted and this scenario replaces it. Branches without a return fall through, so a
	/// blocked click can reach several warning branches, but each StopAllCoroutines cancels the
	/// previous warning, leaving one.
	/// </summary>
	public void OnClick()
	{
		if( GameObject.Find( "AES_Off" ).GetComponent<ReactorScenarioSTOP>().run )
		{
			if( can_start )
			{
				GameObject.Find( "AES_Off" ).GetComponent<ReactorScenarioSTOP>().InterruptScenario();
				StartCoroutine( StartScenario() );
				run = true;
				// Returning here keeps the idle branch below from starting a second copy.
				return;
			}
			else
			{
				StopAllCoroutines();
				StartCoroutine( ShowWarning() );
			}
		}

		if( GameObject.Find( "AES_Error" ).GetComponent<ReactorScenario>().run )
		{
			if( can_start )
			{
				GameObject.Find( "AES_Error" ).GetComponent<ReactorScenario>().InterruptScenario();
				StartCoroutine( StartScenario() );
				run = true;
				return;
			}
			else
			{
				StopAllCoroutines();
				StartCoroutine( ShowWarning() );
			}
		}


		// Unlike the interrupting branches, an idle start also clears can_start at once.
		if( !run )
		{
			if( can_start )
			{
				StartCoroutine( StartScenario() );
				run = true;
				can_start = false;
			}
			else
			{
				StopAllCoroutines();
				StartCoroutine( ShowWarning() );
			}

		}
	}
	
	void Update () 
	{
		
	}
	
	/// <summary>
	/// Callers stop all coroutines first, so a repeated click restarts the full three seconds.
	/// </summary>
	IEnumerator ShowWarning()
	{
		uiwarning.SetActive( true );
		yield return new WaitForSeconds( 3f );
		uiwarning.SetActive( false );
	}

	/// <summary>
	/// Stages run at 0 s (cold state), 10 s (propellers, flows, first readout ramp), 20 s (rods,
	/// colours, steam, brightness, second ramp), and 35 s (gate cleared). Language 1 picks English,
	/// 2 Russian, and any other value the remaining clip.
	/// </summary>
	public IEnumerator StartScenario()
	{
		StopVoice.Stop();
		StopVoice1.Stop();
		StopVoice2.Stop();
		if(Global.Language_N == 1)
			StartVoice.PlayOneShot(startv_En);
		else if(Global.Language_N == 2)
			StartVoice.PlayOneShot(startv_Ru);
		else
			StartVoice.PlayOneShot(startv_Tr);
		// Matches the shown text, so the first ramp starts from power 0, temperature 60 and
		// pressure 0.
		lastPower = 0f;
		lastTemp = 60f;
		lastPress = 0f;
		power.text = "0.0";
		temperature.text = "60.00";
		pressure.text = "0.0";
		CRods.transform.position = new Vector3( CRodsPos.x, 9.8f, CRodsPos.z );
		tcolor = new Color[]{ Color.white, Color.white };
		// Multiplying by gray halves each colour channel, so white becomes (0.5, 0.5, 0.5).
		tcolor[0] = azonecolor[0] * Color.gray;
		tcolor[1] = azonecolor[1] * Color.gray;
		ActiveZone.GetComponent<ColorLerp>().c = tcolor;
		ActiveZone.GetComponent<ColorLerp>().i = 0.01f;
		ParogenWater.renderer.material.color = Color.gray;

		
		Propeller1.GetComponent<RotateObject>().enabled = false;
		Propeller2.GetComponent<RotateObject>().enabled = false;
		HotWater.renderer.material.color = ColdColor;
		ParogenSteam.renderer.enabled = false;
		HotWater.GetComponent<AnimatedUVs>().uvAnimationRate = Vector2.zero;
		ColdWater.GetComponent<AnimatedUVs>().uvAnimationRate = Vector2.zero;
		ParogenWater.GetComponent<AnimatedUVs>().uvAnimationRate = Vector2.zero;
		ParogenSteam.GetComponent<AnimatedUVs>().uvAnimationRate = Vector2.zero;

		yield return new WaitForSeconds( 10f );

		Propeller1.GetComponent<RotateObject>().enabled = true;
		Propeller2.GetComponent<RotateObject>().enabled = true;

		StartCoroutine( StreamSpeedLerp( ColdWater, Vector2.zero, new Vector2( 1f, 0f ), 10f ) );
		StartCoroutine( StreamSpeedLerp( HotWater, Vector2.zero, new Vector2( 1f, 0f ), 10f ) );
		StartCoroutine( StreamSpeedLerp( ParogenWater, Vector2.zero, new Vector2( 0f, -0.5f ), 10f ) );
		StartCoroutine( StreamSpeedLerp( ParogenSteam, Vector2.zero, new Vector2( 0f, -1f ), 10f ) );
		// First ramp goes from 0/60/0 to power 0, temperature 70 and pressure 16.2 over 10 s.
		StartCoroutine( ParamChange( 0f, 70f, 16.2f, 10f ) );

		yield return new WaitForSeconds( 10f );


		StartCoroutine( ParamChange( 1190f, 280f, 16.2f, 10f ) );
		// Rods start at the y 9.8 set above and return to the cached position in 10 s.
		StartCoroutine( Move( CRods, new Vector3( CRodsPos.x, 9.8f, CRodsPos.z ), CRodsPos, 10f ) );
		// HotWater was set to ColdColor above, so this ramps from the cold colour to the hot one.
		StartCoroutine( ChangeColor( HotWater, HotWater.renderer.material.color, HotColor, 10 ) );
		StartCoroutine( ChangeColor( ParogenWater, ColdColor, HotColor, 10 ) );
		// The renderer must be enabled again for Fade's alpha ramp from 0 to 1 to be visible.
		ParogenSteam.renderer.enabled = true;
		StartCoroutine( Fade( ParogenSteam, 0f, 1f, 10 ) );

		ActiveZone.GetComponent<ColorLerp>().i = 0.025f;
		// Over 5 s, lerps the dimmed tcolor pair back to the original azonecolor pair.
		StartCoroutine( Brighten( ActiveZone, 5 ) );
		StartCoroutine( ParamChange( 1190f, 280f, 16.2f, 10f ) );

		yield return new WaitForSeconds( 15f );
		can_start = false;
	}

	/// <summary>
	/// Stopping first keeps any pending ramp from overwriting the restored values on a later frame.
	/// </summary>
	public void InterruptScenario()
	{
		StopAllCoroutines();
		StopScenario();
	}

	/// <summary>
	/// Sets the same end state StartScenario reaches: readings 1190/280/16.2, full flow rates and
	/// the original colours. Setting the last* fields keeps a later ParamChange starting from the
	/// shown values.
	/// </summary>
	void StopScenario()
	{

		CRods.transform.position = CRodsPos;
		Propeller1.GetComponent<RotateObject>().enabled = true;
		Propeller2.GetComponent<RotateObject>().enabled = true;
		HotWater.renderer.material.color = HotColor;
		ColdWater.renderer.material.color = ColdColor;
		ParogenWater.renderer.material.color = ParogenColor;
		HotWater.GetComponent<AnimatedUVs>().uvAnimationRate = new Vector2( 1f, 0f );
		ColdWater.GetComponent<AnimatedUVs>().uvAnimationRate = new Vector2( 1f, 0f );
		ParogenWater.GetComponent<AnimatedUVs>().uvAnimationRate = new Vector2( 0f, -0.5f );
		ParogenSteam.GetComponent<AnimatedUVs>().uvAnimationRate = new Vector2( 0f, -1f );


		ParogenSteam.renderer.enabled = true;
		// Opaque white undoes a partly finished Fade.
		ParogenSteam.renderer.material.color = Color.white;
		ActiveZone.GetComponent<ColorLerp>().i = 0.025f;
		ActiveZone.GetComponent<ColorLerp>().c = azonecolor;
		lastPower = 1190f;
		lastTemp = 280f;
		lastPress = 16.2f;
		power.text = "1190";
		temperature.text = "280";
		pressure.text = "16.2";
		run = false;
	}
	
	/// <summary>
	/// Every helper advances t by deltaTime divided by tTime; at 10 s with 0.02 s frames, t grows
	/// by 0.002 per frame, about 500 frames. Lerp clamps t to 1, so the final frame lands exactly
	/// on the target even when t overshoots.
	/// </summary>
	IEnumerator StreamSpeedLerp( GameObject Target, Vector2 dValue, Vector2 tValue, float tTime )
	{

		float t = 0.0f;
		Vector2 newRate = Vector2.zero;
		float rate = 1.0f / tTime;
		while( t < 1.0f )
		{
			t += Time.deltaTime * rate;
			newRate = Vector2.Lerp( dValue, tValue, t );
			Target.GetComponent<AnimatedUVs>().uvAnimationRate = newRate;
			yield return null;
		}
		
	}

	/// <summary>
	/// The same array is assigned each frame, so ColorLerp keeps a reference to colours that change
	/// in place.
	/// </summary>
	IEnumerator Brighten( GameObject Target, float tTime )
	{
		float t = 0.0f;
		float rate = 1.0f / tTime;
		Color[] ccolor = new Color[]{ Color.white, Color.white };
		while( t < 1.0f )
		{
			t += Time.deltaTime * rate;
			ccolor[0] = Color.Lerp( tcolor[0], azonecolor[0], t );
			ccolor[1] = Color.Lerp( tcolor[1], azonecolor[1], t );
			Target.GetComponent<ColorLerp>().c = ccolor;
			yield return null;
		}
		
	}

	IEnumerator Fade( GameObject Target, float dValue, float tValue, float tTime )
	{
		float t = 0.0f;
		float newAlpha = 0.0f;
		float rate = 1.0f / tTime;
		while( t < 1.0f )
		{
			t += Time.deltaTime * rate;
			newAlpha = Mathf.Lerp( dValue, tValue, t );
			// Keeps the current RGB and changes only alpha.
			Target.renderer.material.color = new Color( Target.renderer.material.color.r, Target.renderer.material.color.g, Target.renderer.material.color.b, newAlpha );
			yield return null;
		}
		
	}

	IEnumerator ChangeColor( GameObject Target, Color dValue, Color tValue, float tTime )
	{
		float t = 0.0f;
		Color newColor = Color.black;
		float rate = 1.0f / tTime;
		while( t < 1.0f )
		{
			t += Time.deltaTime * rate;
			newColor = Color.Lerp( dValue, tValue, t );
			Target.renderer.material.color = newColor;
			yield return null;
		}
		
	}

	IEnumerator FadeRotation( Component TargetComponent, float dSpeed, float tSpeed, float tTime )
	{
		
		float t = 0.0f;
		float newSpeed = 0.0f;
		float rate = 1.0f / tTime;
		while( t < 1.0f )
		{
			t += Time.deltaTime * rate;
			newSpeed = Mathf.Lerp( dSpeed, tSpeed, t );
			yield return null;
		}
		
	}

	IEnumerator Move( GameObject Target, Vector3 dPosition, Vector3 tPosition, float tTime )
	{
		float t = 0.0f;
		Vector3 cPosition = Vector3.zero;
		float rate = 1.0f / tTime;
		while( t < 1.0f )
		{
			t += Time.deltaTime * rate;
			cPosition = Vector3.Lerp( dPosition, tPosition, t );
			Target.transform.position = cPosition;
			yield return null;
		}
		
	}
	
	/// <summary>
	/// Scales only the z axis, starting from its value at the call.
	/// </summary>
	IEnumerator Scale( GameObject Target, float tScale, float tTime )
	{

		float t = 0.0f;
		float cScale = Target.transform.localScale.z;
		float dScale = cScale;
		float rate = 1.0f / tTime;
		while( t < 1.0f )
		{
			t += Time.deltaTime * rate;
			cScale = Mathf.Lerp( dScale, tScale, t );
			Target.transform.localScale = new Vector3( Target.transform.localScale.x, Target.transform.localScale.y, cScale );
			yield return null;
		}
		
	}

	/// <summary>
	/// Each ramp runs from the stored lastPower, lastTemp and lastPress to the targets. For
	/// example, with a 60 start, a 70 target and 10 s, the temperature shows 65 at 5 s.
	/// </summary>
	IEnumerator ParamChange( float targetPower, float targetTemp, float targetPress, float tTime )
	{
		
		float t = 0.0f;
		float cPower = 0f;
		float cPress = 0f;
		float cTemp = 0f;
		float rate = 1.0f / tTime;
		
		while( t < 1.0f )
		{
			t += Time.deltaTime * rate;
			cPower = Mathf.Lerp( lastPower, targetPower, t );
			cTemp = Mathf.Lerp( lastTemp, targetTemp, t );
			cPress = Mathf.Lerp( lastPress, targetPress, t );
			power.text = string.Format("{0:0.0}", cPower);
			// The f format uses the culture's default decimals, such as 65.00, matching the 60.00
			// set at start, while power uses one decimal.
			temperature.text = string.Format("{0,0:f}", cTemp);
			pressure.text = string.Format("{0,0:f}", cPress);
			yield return null;
		}
		// Because Lerp clamps, these equal the targets, and the next ramp continues from them.
		lastPower = cPower;
		lastTemp = cTemp;
		lastPress = cPress;
	}
}
