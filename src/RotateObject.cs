/*
 * Spins its object every frame by ten times each axis speed, in degrees per second.
 */
using UnityEngine;

public class RotateObject : MonoBehaviour {

	public float speedX;
	public float speedY;
	public float speedZ;
	
	void Start () 
	{
		
	}
	
	void Update () 
	{
		transform.Rotate( 10 * speedX * Time.deltaTime, 10 * speedY * Time.deltaTime, 10 * speedZ * Time.deltaTime );
	}
	
}
