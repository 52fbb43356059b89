/*
 * Drags the object this script is on across the map: on Android with one finger, elsewhere with
 * the left mouse button, moving it opposite to the pointer so the map follows the pointer. prevpos
 * holds the last screen position, so each frame moves only by that frame's delta. The position is
 * clamped to ±780 on x and ±910 on y, with z reset to -1000. OnGUI draws a back button that loads
 * MainMenu.
 */
using UnityEngine;

public class CameraMap: MonoBehaviour{
	private Vector3 dragOrigin;
	private Vector3 prevpos;
	/// <summary>
	/// Set once two or more fingers touch and cleared only when none do, so the finger left over
	/// after a pinch does not pan the map.
	/// </summary>
	private bool afterzoom;
	
	public GUIStyle BackButton;
	void Update(){	
		if (Application.platform == RuntimePlatform.Android) {
			if(Input.touchCount == 1 && !afterzoom){
				if(Input.GetTouch(0).phase == TouchPhase.Began)
				{
					dragOrigin = Input.GetTouch(0).position;
					prevpos = dragOrigin;
					return;
				}	      	 
				// Turns this frame's pixel delta into a fraction of the screen: for a full-screen
				// camera, 100 px on a 1000 px wide screen gives 0.1, which times 500 is a 50 unit
				// move the other way.
				var pos = Camera.main.ScreenToViewportPoint(new Vector3(Input.GetTouch(0).position.x,Input.GetTouch(0).position.y,0)-prevpos);
				Vector3 move = new Vector3 (-pos.x * 500.0F, -pos.y * 500.0F, 0);
				transform.position += move;
					// size of the background map divided by 2 (width and height)
				if (Mathf.Abs(transform.position.x) >= 780.0F)
				{
					// x / |x| is the sign of x, so x = 800 snaps to 780 and x = -800 snaps to
					// -780.
					transform.position = new Vector3(transform.position.x / Mathf.Abs(transform.position.x) * 780.0F,transform.position.y,-1000 );
				}
				if (Mathf.Abs(transform.position.y) >= 910.0F)
				{
					transform.position = new Vector3(transform.position.x,transform.position.y / Mathf.Abs(transform.position.y) * 910.0F,-1000 );
				}
				prevpos = Input.GetTouch(0).position;
			}
			if(Input.touchCount >= 2){
				afterzoom = true;
			}
			if(Input.touchCount == 0){
				afterzoom = false;
			}


		} else {
			if(Input.GetMouseButtonDown(0))
			{
				dragOrigin = Input.mousePosition;
				prevpos = dragOrigin;
				return;
			}	
			if (!Input.GetMouseButton(0)) return;
	      	 
			var pos = Camera.main.ScreenToViewportPoint(Input.mousePosition-prevpos);
			Vector3 move = new Vector3 (-pos.x * 500.0F, -pos.y * 500.0F, 0);
			transform.position += move;
					// size of the background map divided by 2 (width and height)
			if (Mathf.Abs(transform.position.x) >= 780.0F)
			{
				transform.position = new Vector3(transform.position.x / Mathf.Abs(transform.position.x) * 780.0F,transform.position.y,-1000 );
			}
			if (Mathf.Abs(transform.position.y) >= 910.0F)
			{
				transform.position = new Vector3(transform.position.x,transform.position.y / Mathf.Abs(transform.position.y) * 910.0F,-1000 );
			}
			prevpos = Input.mousePosition;
		}
	}
	
	void OnGUI() {
		if(GUI.Button(new Rect(10, 10, Screen.width / 10, Screen.height / 6), "",BackButton)){
			Application.LoadLevel("MainMenu");
		}
	}
}
