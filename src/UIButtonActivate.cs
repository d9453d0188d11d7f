using UnityEngine;

/// <summary>
/// Simple NGUI script that will enable or disable the target game object(s) when the button gets clicked.
/// </summary>

[AddComponentMenu("NGUI/Interaction/Button Activate")]
public class UIButtonActivate : MonoBehaviour
{
	public GameObject target;
	public GameObject hidetarget;
	public GameObject hidetarget1;
	public bool state = true;

	void OnClick ()
	{
		// Both related panels close on every click, whichever way the target toggles.
		if (target.activeSelf)
        {
			target.SetActive(false);
            hidetarget.SetActive(false);
            hidetarget1.SetActive(false);
        }
        else
        {
            // With state false, the target stays closed here.
            NGUITools.SetActive(target, state);
            hidetarget.SetActive(false);
            hidetarget1.SetActive(false);
        }
	}
}
