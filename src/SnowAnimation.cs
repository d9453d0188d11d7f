/*
 * Toggles a snowfall effect. A click first stops any running earthquake or plane animation, then
 * either starts the snow or tears it down. Starting plays the particle emitter, fades the _Blend
 * property of two lawn materials from 0 to 1 over 0.3 s, and shows the snow cover, roof and UI
 * controls. SetSnow then drives cover height, roof opacity, emission rate and the label from one
 * 0–1 value. InterruptAnimation stops coroutines and particles, and StopSnow resets materials,
 * renderers and the run flag.
 */
using UnityEngine;
using System.Collections;


public class SnowAnimation : MonoBehaviour {
		
	public bool    run=false;
	public GameObject snowtitle;
	public GameObject snowcontrol;
	public UILabel snowvalue;
	
	private	GameObject gazon1;
	private	GameObject gazon2;
	private	GameObject SnowCover;
	private	GameObject snow2;
	private	GameObject snow3;
	private	GameObject snow4;
	private	GameObject SnowRoof;
	private	GameObject SnowEmitter;
	
	private Material mat1;
	private Material mat2;	
		
	private Vector3 snow_start_pos;	
	private Vector3 snow_target_pos;	
	private Vector3 snow_pos;	

	private Color SnowColor;

	private float delta;
		
	void Start () {
		gazon1=GameObject.Find("gazon1");
		gazon2=GameObject.Find("gazon2");

		SnowEmitter=GameObject.Find("SnowEmitter");

        SnowCover=GameObject.Find("snow_cover");
		SnowRoof=GameObject.Find("snow_roof");	

		// The roof's starting color is kept here so StopSnow can put it back.
		SnowColor=SnowRoof.renderer.material.color;		
		
		snow_start_pos=SnowCover.transform.position;

		snow_target_pos=new Vector3(snow_start_pos.x,0.172f,snow_start_pos.z);

		// delta is the full distance between the cover's start height and y = 0.172. SetSnow
		// scales it by its value.
		delta=snow_target_pos.y-snow_start_pos.y;
	}
	
    void OnClick () {
		if ( GameObject.Find("EQ_Button").GetComponent<EQAnimation>().run )
		{ 
			GameObject.Find("EQ_Button").GetComponent<EQAnimation>().InterruptAnimation();
		}

		if ( GameObject.Find("Plane_Button").GetComponent<BoeingAnimation>().run )
		{ 
			GameObject.Find("Plane_Button").GetComponent<BoeingAnimation>().InterruptAnimation();
		}
		

		if (!run) {
			run=true;
			
			snowtitle.SetActive(true);	
			snowcontrol.SetActive(true);	

			RunSnowfall();

		}
		else {
			InterruptAnimation();
		}
		
	
	}
	
	
	void RunSnowfall() {

		snow_pos=snow_start_pos;
		
		SnowEmitter.particleSystem.Play();
				
		mat1=gazon1.renderer.materials[0];
	    mat2=gazon2.renderer.materials[0];
		
	    StartCoroutine(ChangeMat(mat1, 0f, 1f, 0.3f));
		StartCoroutine(ChangeMat(mat2, 0f, 1f, 0.3f));


		SnowCover.transform.renderer.enabled=true;	
		SnowRoof.transform.renderer.enabled=true;

		SnowRoof.renderer.material.color=new Color (1f,1f,1f,0f);

		SnowEmitter.particleSystem.emissionRate = 10f;
	}
	
	public void InterruptAnimation() {
		// Stopping coroutines first keeps a running ChangeMat from writing _Blend after StopSnow
		// has reset it to 0.
		StopAllCoroutines();
        SnowEmitter.particleSystem.Stop();
		SnowEmitter.particleSystem.Clear();
	
		StopSnow();		
		
		snowtitle.SetActive(false);	
		snowcontrol.SetActive(false);	
	}
	
	public void SetSnow(float value) {				  
	
		// At value 0 the cover stays at its start height; at 1 it reaches the target; at 0.5 it
		// sits halfway.
		snow_pos.y=snow_start_pos.y+delta*value;
		
		SnowCover.transform.position=snow_pos;		
		SnowRoof.renderer.material.color=new Color (1f,1f,1f,value);		
		// Emission runs from 30 at value 0 to 80 at value 1.
		SnowEmitter.particleSystem.emissionRate=50f*value+30f;		
		// The label shows value times 4.1, so 0.5 is displayed as 2.05.
		snowvalue.text = string.Format("{0,2:f}", value*4.1);
	}
	
	
	void StopSnow() {

		gazon1.renderer.materials[0].SetFloat("_Blend", 0.0f);
		gazon2.renderer.materials[0].SetFloat("_Blend", 0.0f);

		SnowCover.transform.renderer.enabled=false;	
		SnowRoof.transform.renderer.enabled=false;		

		SnowRoof.renderer.material.color=SnowColor;
		run=false;			
		snowtitle.SetActive(false);	
		snowcontrol.SetActive(false);	
		SnowRoof.renderer.material.color=new Color (1f,1f,1f,0f);
		snow_pos=snow_start_pos;
	}
	
	IEnumerator ChangeMat(Material Target, float dValue, float tValue, float tTime)
    {
        float t = 0.0f;
		float newBlend;
		
        // rate makes t reach 1 after tTime seconds. Mathf.Lerp clamps t, so the last step writes
        // exactly tValue even if t overshoots.
        float rate= 1.0f / tTime;
        while (t < 1.0f)
        {
            t += Time.deltaTime * rate;
			newBlend= Mathf.Lerp(dValue, tValue, t);
            Target.SetFloat("_Blend", newBlend);			
            yield return null;
        }

    }		
}
