using UnityEngine;

/// <summary>
/// The error scenario on AES_Error; the start and stop buttons interrupt it while it runs.
/// </summary>
public class ReactorScenario : MonoBehaviour {

	public bool run;

	public void InterruptScenario() {
		StopAllCoroutines();
		run = false;
	}
}
