/*
 * Each frame draws a cubic Bézier line from a button seen by menuCamera to the top centre of obj's
 * bounds seen by mainCamera. Start adds the LineRenderer. Update converts both ends with
 * WorldToLineRenderer, derives one shared middle control point and has DrawBezier fill every
 * vertex.
 */
using UnityEngine;

//Create LineRenderer Dynamic
public class DrawBezierLine : MonoBehaviour {
	public GameObject button;
	public GameObject obj;
	public Camera menuCamera;
	public Camera mainCamera;
	public Material Linematerial;
	public Color c1 = Color.yellow;
	public Color c2 = Color.red;
	public int lengthOfLineRenderer = 50;
	void Start(){
		LineRenderer lineRenderer = gameObject.AddComponent<LineRenderer>();
		lineRenderer.material = Linematerial;
		lineRenderer.SetColors(c1, c2);
		lineRenderer.SetWidth(0.04F, 0.04F);
		lineRenderer.SetVertexCount(lengthOfLineRenderer);
	}
	//Create bezier curve
	Vector2 bezier(float t, Vector2 p0, Vector2 p1, Vector2 p2, Vector2 p3){
		// Power-form coefficients of the cubic Bézier, so evaluation is a polynomial in t; t = 0
		// gives p0 and t = 1 gives p3.
		float cx = 3 * (p1.x - p0.x);
		float bx = 3 * (p2.x - p1.x) - cx;
		float ax = p3.x - p0.x - cx - bx;
		float cy = 3 * (p1.y - p0.y);
		float by = 3 * (p2.y - p1.y) - cy;
		float ay = p3.y - p0.y - cy - by;
		
		float xt = ax*(Mathf.Pow(t, 3)) + bx*(Mathf.Pow(t, 2)) + cx*t + p0.x;
		float yt = ay*(Mathf.Pow(t, 3)) + by*(Mathf.Pow(t, 2)) + cy*t + p0.y;
		
		return new Vector2(xt, yt);
	}
	
	void DrawBezier(LineRenderer lr ,int count, Vector2 p0, Vector2 p1, Vector2 p2, Vector2 p3){
		lr.SetPosition(0, p0);
		for(int i=1;i<count;i++){
			// Dividing by count - 1 makes the last vertex t = 1, that is p3; count must equal the
			// vertex count set in Start.
			Vector2 result = bezier((float)i/(count-1), p0, p1, p2, p3);
			lr.SetPosition(i, new Vector3(result.x, result.y, 0));
		}
	}
	Vector3 WorldToLineRenderer(Camera cam, Vector3 pos){
		Vector3 roundSpacePosition = cam.WorldToScreenPoint(pos);
		// Scales pixels so the screen height spans 2.2 units centred on 0; on a 1600×1000 view,
		// pixel (800, 500) maps to (0, 0) and the top edge to 1.1.
		float linerendererratio = 2.2f / cam.pixelHeight;
		roundSpacePosition.x = roundSpacePosition.x * linerendererratio - cam.pixelWidth * linerendererratio / 2.0f;
		roundSpacePosition.y = roundSpacePosition.y * linerendererratio - 1.10f;
		return roundSpacePosition;
	}
	void Update() {
		Vector3 pos = obj.renderer.bounds.center;
		pos.y+=obj.renderer.bounds.extents.y;
		Vector3 start = WorldToLineRenderer(menuCamera, button.transform.position);
		Vector3 end = WorldToLineRenderer(mainCamera, pos);
		//バウンディングボックスの一番上の部分とボタンの位置を取得		
		LineRenderer lineRenderer = GetComponent<LineRenderer>();
		//二つの間が空いた部分を落ち着かせる計算式		
		Vector3 mid = new Vector2((start.x+end.x)/3 , (start.y+end.y)/3);
		DrawBezier(lineRenderer, lengthOfLineRenderer, start , mid, mid, end );
	}
}
