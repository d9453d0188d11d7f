using UnityEngine;

/// <summary>
/// Simple NGUI script that will enable or disable the target game object(s) when the button gets clicked.
/// </summary>

[AddComponentMenu("NGUI/Interaction/Button Activate")]
public class UIButtonActivateOne : MonoBehaviour
{
	public GameObject target;
	public bool state = true;

	void OnClick ()
	{
		if (target.activeSelf)
        {
			target.SetActive(false);

        }
        else
        {
            // Closing ignores state; with state false, this button can close the target but never
            // open it.
            NGUITools.SetActive(target, state);
        }
	}
}
