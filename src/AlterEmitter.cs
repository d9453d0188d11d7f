/*
 * Lets other scripts switch this object's particle system between full emission and a weaker one
 * at Speed / factor (10 / 2 gives 5) with Alpha.
 */
using UnityEngine;

public class AlterEmitter : MonoBehaviour {

	Color		color;

	public float	Speed = 10.0f;
	public float	factor = 2;

	[Range(0.0f, 1.0f)]
	public float	Alpha = 1.0f;

	void	Update () {
	}

	public void	EmitWeak() {
		SetSpeed(Speed / factor, Alpha);
	}

	public void	EmitFull() {
		SetSpeed(Speed, 1.0f);
	}

	void	SetSpeed(float NewSpeed, float NewAlpha) {
		particleSystem.startSpeed = NewSpeed;

		// Color is a struct, so alpha is edited on a copy that is then written back.
		color = particleSystem.startColor;
		color.a = NewAlpha;
		particleSystem.startColor = color;
	}

}
