using UnityEngine;

/// <summary>
/// The flow of water and steam: the texture slides by uvAnimationRate a second.
/// </summary>
public class AnimatedUVs : MonoBehaviour {

	public Vector2 uvAnimationRate = new Vector2(1.0f, 0.0f);

	void Update () {
		renderer.material.mainTextureOffset += uvAnimationRate * Time.deltaTime;
	}
}
