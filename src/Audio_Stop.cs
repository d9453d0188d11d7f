/*
 * On click, stops four voice sources and toggles StartVoice: one click plays startv_En when
 * Global.Language_N is 1, startv_Ru when it is 2, otherwise startv_Tr, and the next click stops
 * it.
 */
using UnityEngine;

public class Audio_Stop : MonoBehaviour {

	public AudioSource StopVoice, StopVoice1, StopVoice2, StopVoice3;
	public AudioSource StartVoice;
	
	public AudioClip	stopv_En;
	public AudioClip	startv_En;
	public AudioClip	stopv_Ru;
	public AudioClip	startv_Ru;
	public AudioClip	stopv_Tr;
	public AudioClip	startv_Tr;
	/// <summary>
	/// Static, so every Audio_Stop instance shares one toggle state.
	/// </summary>
	static bool soundon;


	void Start () {
	}

	void OnClick(){

		StopVoice.Stop();
		StopVoice1.Stop();
		StopVoice2.Stop();
		StopVoice3.Stop();

		if (soundon==true) {
			StartVoice.Stop();
			soundon=false;
		} else {
			soundon=true;
			if (Global.Language_N == 1){
				StartVoice.PlayOneShot (startv_En);
			}else if(Global.Language_N == 2){
				StartVoice.PlayOneShot(startv_Ru);
			}else{
				StartVoice.PlayOneShot(startv_Tr);
			}
		}
	}
}
