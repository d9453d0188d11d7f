using UnityEngine;
using System.Collections;

/// <summary>
/// The earthquake: shakes shakecamera around where it stood for 8 s, then puts it back.
/// </summary>
public class EQAnimation : MonoBehaviour {

	public bool run;
	public bool quake;
	public GameObject shakecamera;

	private Vector3 originPosition;

	void OnClick () {
		if (!run) {
			RunEQ();
		}
		else {
			InterruptAnimation();
		}
	}

	/// <summary>
	/// Plane and snow scenarios are interrupted first so only one scenario plays at a time.
	/// </summary>
	public void RunEQ () {
		if (GameObject.Find("Plane_Button").GetComponent<BoeingAnimation>().run) {
			GameObject.Find("Plane_Button").GetComponent<BoeingAnimation>().InterruptAnimation();
		}

		if (GameObject.Find("Snow_Button").GetComponent<SnowAnimation>().run) {
			GameObject.Find("Snow_Button").GetComponent<SnowAnimation>().InterruptAnimation();
		}

		run = true;
		quake = true;
		originPosition = shakecamera.transform.position;
		StartCoroutine(Quake(8f));
	}

	public void InterruptAnimation () {
		StopAllCoroutines();
		StopQuake();
	}

	IEnumerator Quake (float tTime) {
		float t = 0.0f;
		while (t < tTime) {
			t += Time.deltaTime;
			shakecamera.transform.position = originPosition + Random.insideUnitSphere * 0.3f;
			yield return null;
		}
		StopQuake();
	}

	void StopQuake () {
		shakecamera.transform.position = originPosition;
		run = false;
		quake = false;
	}
}
