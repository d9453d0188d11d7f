using UnityEngine;

/// <summary>
/// The core's glow: every frame the colour moves on by i from c[0] to c[1] and back again.
/// </summary>
public class ColorLerp : MonoBehaviour {

	public Color[] c = new Color[2] {Color.white, Color.white};
	public float i = 0.025f;

	private float t;
	private bool back;

	void Update () {
		t += back ? -i : i;
		if (t >= 1f) { t = 1f; back = true; }
		if (t <= 0f) { t = 0f; back = false; }
		renderer.material.color = Color.Lerp(c[0], c[1], t);
	}
}
