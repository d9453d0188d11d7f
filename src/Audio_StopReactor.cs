/*
 * Toggles the start voice like a play/stop switch, but only while AES_Off reports run and AES_On
 * reports can_start.
 */
using UnityEngine;

public class Audio_StopReactor : MonoBehaviour {

	public AudioSource StopVoice, StopVoice1, StopVoice2;
	public AudioSource StartVoice;

	public AudioClip	stopv;
	public AudioClip	startv;
	bool soundon;

	void Start () {
		// Each instance starts off, so the first accepted click plays startv.
		soundon = false;
	}

	void OnClick(){
		if(GameObject.Find("AES_Off").GetComponent<ReactorScenarioSTOP>().run && GameObject.Find("AES_On").GetComponent<ReactorScenarioStart>().can_start){
			StopVoice.Stop();
			StopVoice1.Stop();
			StopVoice2.Stop();

			if (soundon==true) {
				StartVoice.Stop();
				soundon=false;
			} else {
				soundon=true;
				StartVoice.PlayOneShot(startv);
			}

		}
	}
}
