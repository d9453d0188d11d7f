/*
 * Installs a global FingerGestures filter so that touches over NGUI widgets are ignored by gesture
 * handling.
 */
using UnityEngine;

public class NNGUI_Filter : MonoBehaviour {
	
    public LayerMask NGUILayer;
    private Camera NGUICamera;
	
    private bool ShouldProcessTouch( int fingerIndex, Vector2 position ) {
        Ray ray = NGUICamera.ScreenPointToRay( position );
        // A touch passes only when a ray from the NGUI camera hits no collider in NGUILayer.
        return ! Physics.Raycast( ray, Mathf.Infinity, NGUILayer );
    }
	 
    void Start() {		
		// The camera must be set before the filter is installed, because the filter uses it.
		NGUICamera = UICamera.FindCameraForLayer( 8 ).camera;
        FingerGestures.GlobalTouchFilter = ShouldProcessTouch;
    }
	
    void Update() {    }
}
