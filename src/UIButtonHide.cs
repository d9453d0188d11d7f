using UnityEngine;

/// <summary>
/// Simple NGUI script that will show or hide the other game objects, depending on whether the target is active, when the button gets clicked.
/// </summary>

[AddComponentMenu("NGUI/Interaction/Button Activate")]
public class UIButtonHide : MonoBehaviour
{
	public GameObject target;
	public GameObject hidetarget;
	public GameObject hidetarget1;
    public GameObject hidetarget2;
    public GameObject hidetarget3;
	public bool state = true;

	void OnClick ()
	{
		// The four panels follow whether the target is open at click time; this click never
		// changes the target itself.
		if (target.activeSelf)
        {
            hidetarget.SetActive(true);
            hidetarget1.SetActive(true);
            hidetarget2.SetActive(true);
            hidetarget3.SetActive(true);
        }
        else
        {
            hidetarget.SetActive(false);
            hidetarget1.SetActive(false);
             hidetarget2.SetActive(false);
            hidetarget3.SetActive(false);
        }
	}
}
