/*
 * Shows three full-screen intro pages, advancing one page per finished tap or mouse release. After
 * the third page it marks the forest as played on the SaveManager's DataSOurce, loads the
 * "forrest" level and destroys the menu music.
 */
using UnityEngine;

public class ForrestDesc : MonoBehaviour {
	
	public Texture tex1,tex2,tex3;
	private float timer = 0;
	int page = 1;
	
	public GUIStyle style;
	
	// Use this for initialization
	void Start () {
	}
	
	// Update is called once per frame
	void Update (){
		
		timer += Time.deltaTime;
		
		if (Input.touchCount != 0)
		{
			// Only the first touch counts, and the mouse is checked only when no touches are
			// present.
			if (Input.GetTouch(0).phase == TouchPhase.Ended)
			{
				page++;
			}
		}
			
		else if (Input.GetMouseButtonUp(0))
		{
			page++;
		}
	}
	
	void OnGUI ()
	{
		if (page == 1)
		{
			GUI.DrawTexture(new Rect(0,0,Screen.width,Screen.height), tex1);
	
			// At 100 the font is shrunk one step at a time until the measured text fits two thirds
			// of the screen width; it stops at 100 afterwards, so this runs once.
			if (style.fontSize == 100)
				while (style.CalcSize(new GUIContent("( TAP TO CONTINUE )")).x > Screen.width/1.5f)
					style.fontSize -= 1;
			
			// The hint shows only during the first 1.5 seconds of the scene.
			if (timer < 1.5f)
				GUI.Label(new Rect(Screen.width/2 - Screen.width/3, Screen.height/2, Screen.width/1.5f, Screen.height/2), "(TAP TO CONTINUE)", style);
		}
		else if (page == 2)
		{
			GUI.DrawTexture(new Rect(0,0,Screen.width,Screen.height), tex2);
		}
		else if (page == 3)
		{
			GUI.DrawTexture(new Rect(0,0,Screen.width,Screen.height), tex3);
		}
		else
		{
			GameObject.Find ("SaveManager").GetComponent<DataSOurce> ().forestplayed = true;
			Application.LoadLevel("forrest");
			Destroy (GameObject.Find ("MenuMusic"));
			// Resetting to 3 keeps tex3 drawn while the level loads.
			page = 3;
		}
	}
}
