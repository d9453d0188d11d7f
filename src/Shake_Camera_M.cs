using UnityEngine;

public class Shake_Camera_M : MonoBehaviour {
	public Camera shakecamera;// камера, которую надо встряхиватть
	public GameObject Shakeit;
	public float speed = 10.0f;// скорость сдвига камеры
	
	// Use this for initialization
	void Start () {

	}
	
	void OnGUI() { //реакция на акселерометер
		Vector3 dir = Vector3.zero; //начинаем с нулевого вектора
		// Maps tilt to horizontal motion only; y stays zero, so height never changes.
		dir.x =-Input.acceleration.y;//правая = джойстик влево, и наоборот
		dir.z =Input.acceleration.x;//вперед джойстик от нас - вперед камера
		// Capping at length 1 limits the step to speed times deltaTime.
		if (dir.sqrMagnitude > 1) dir.Normalize();//проверяем, чтобы вектор сдвига не был больше 1
		
		dir *= Time.deltaTime;//вычисляем растояние, на которое надо переместить 
		//перемещаем
		
		// OnGUI runs several times a frame; the move is made once, on repaint.
		if (Event.current.type == EventType.Repaint) {
			shakecamera.transform.Translate(dir*speed);		
			// Both objects get the same translation, so they keep their relative offset.
			Shakeit.transform.Translate(dir*speed);
		}
		GUI.Label(new Rect(Screen.width/2-100, Screen.height-20, 200, 100), string.Format("{0,2:f}", dir*speed) );
		
	}


}
