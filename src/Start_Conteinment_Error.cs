using UnityEngine;

/// <summary>
/// Holds no fields, and its Start and Update do nothing.
/// </summary>
public class Start_Conteinment_Error : MonoBehaviour
{
	// Use this for initialization
	void Start ()
	{
	}
	
	// Update is called once per frame
	void Update ()
	{
	
	}
}
