/*
 * Switches between three views on an on-screen button: live rear-camera video, a map view with a
 * pointer, and a plain 3D scene. Each Show method sets every camera, the video texture and the
 * pointer, and Global.AR_work marks whether one of the first two views is shown.
 */
using UnityEngine;

public class WebCameraScript : MonoBehaviour {
	public GUITexture myCameraTexture;
	private WebCamTexture wct;
	
	public Camera camera_ar;
	public Camera camera_back;
	public Camera camera3d_simple;
	
	public GameObject pointer;
	public GameObject background3d;
	
	void Start ()
	{
		
		// Each back-facing device overwrites wct, so the last one listed is used; with none, wct
		// stays null.
		for(int a=0; a<WebCamTexture.devices.Length; a++) {
			if(!WebCamTexture.devices[a].isFrontFacing) {
				wct = new WebCamTexture(WebCamTexture.devices[a].name, 960, 720);
			}
		}	
		myCameraTexture.texture = wct;
		myCameraTexture.guiTexture.enabled = false;
		
		// Video starts only from ShowCameraVideo.
		if (wct != null) wct.Stop();
		camera_ar.camera.enabled = false;
		camera_back.camera.enabled = false;
		
		pointer.gameObject.SetActive(false);
	}
	
	public void ShowCameraVideo(){
		background3d.renderer.enabled = false;
		camera3d_simple.camera.enabled = false;
		camera_ar.camera.enabled = true;
		camera_back.camera.enabled = false;
		myCameraTexture.guiTexture.enabled = true;
		if (wct != null) wct.Play();
		pointer.gameObject.SetActive(false);
		Global.AR_work = true;
	}
	
	public void ShowCameraMap(){
		background3d.renderer.enabled = false;
		camera3d_simple.camera.enabled = false;
		camera_ar.camera.enabled = false;
		camera_back.camera.enabled = true;
		myCameraTexture.guiTexture.enabled = false;
		if (wct != null) wct.Stop();
		pointer.gameObject.SetActive(true);
		Global.AR_work = true;
	}

	public void ShowCamera3d(){
		background3d.renderer.enabled = true;
		camera_ar.camera.enabled = false;
		camera_back.camera.enabled = false;
		myCameraTexture.guiTexture.enabled = false;
		if (wct != null) wct.Stop();
		pointer.gameObject.SetActive(false);
		camera3d_simple.camera.enabled = true;
		Global.AR_work = false;
	}

	void OnUpdate ()
	{
	}

	void OnGUI()
	{
		if (GUI.Button( new Rect(50, 150, 100, 100), "Camera switch")){
			// Cycle: 3D to video, video to map while the feed plays, map to 3D; with no camera,
			// video goes straight to 3D.
			if (Global.AR_work == false){
				ShowCameraVideo();
			}
			else {
				if (wct != null && wct.isPlaying & Global.AR_work){
					ShowCameraMap();
				}
				else {
					ShowCamera3d();
				}
			}
		}
		
	}
}
