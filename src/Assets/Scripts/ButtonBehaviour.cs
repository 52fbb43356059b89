/*
 * Sizes two on-screen buttons and exposes `jump` and `shoot` as held flags for other scripts to
 * read. `Start` derives a square side of min(10.24% of the width, 13% of the height), but at least
 * 75 pixels. It applies this side to child 0 (jump) and child 1 (shoot), offsets each label by
 * half the side, and shrinks each label's font from 100 until its text fits. `Update` tracks
 * touches per finger on Android and the left mouse button elsewhere.
 */
using UnityEngine;

public class ButtonBehaviour : MonoBehaviour {
	private GUITexture jumptexture;
	private GUITexture shoottexture;
	private int jumpfinger;
	private int shootfinger;
	public bool jump;
	public bool shoot;
	// Use this for initialization
	void Start () {
		jumptexture = transform.GetChild(0).GetComponent<GUITexture>();
		shoottexture = transform.GetChild(1).GetComponent<GUITexture>();
		// For example, 1280x720 gives min(131.07, 93.6) = 93.6 px, while 480x320 gives min(49.15,
		// 41.6) = 41.6, which is raised to 75.
		jumptexture.pixelInset = new Rect(0, 0, Mathf.Max(Mathf.Min(0.1024F*Screen.width,0.13F*Screen.height), 75F), Mathf.Max(Mathf.Min(0.1024F*Screen.width,0.13F*Screen.height), 75F));
		shoottexture.pixelInset = new Rect(0, 0, Mathf.Max(Mathf.Min(0.1024F*Screen.width,0.13F*Screen.height), 75F), Mathf.Max(Mathf.Min(0.1024F*Screen.width,0.13F*Screen.height), 75F));
		transform.GetChild(0).GetChild(0).GetComponent<GUIText>().pixelOffset = new Vector2(Mathf.Max(Mathf.Min(0.1024F*Screen.width,0.13F*Screen.height), 75F)/2, Mathf.Max(Mathf.Min(0.1024F*Screen.width,0.13F*Screen.height), 75F)/2);
		transform.GetChild(1).GetChild(0).GetComponent<GUIText>().pixelOffset = new Vector2(Mathf.Max(Mathf.Min(0.1024F*Screen.width,0.13F*Screen.height), 75F)/2, Mathf.Max(Mathf.Min(0.1024F*Screen.width,0.13F*Screen.height), 75F)/2);
		// The style is used only to measure label text with `CalcSize` at a candidate font size.
		GUIStyle myStyle = new GUIStyle();
		transform.GetChild(0).GetChild(0).GetComponent<GUIText>().fontSize = 100;
		transform.GetChild(1).GetChild(0).GetComponent<GUIText>().fontSize = 100;
		myStyle.font = transform.GetChild(0).GetChild(0).GetComponent<GUIText>().font;
		myStyle.fontSize = 100;
		
		// The font steps down by 1 per pass and stops at the first size whose measured width fits
		// within the button side.
		while (myStyle.CalcSize(new GUIContent(transform.GetChild(0).GetChild(0).GetComponent<GUIText>().text)).x > Mathf.Max(Mathf.Min(0.1024F*Screen.width,0.13F*Screen.height), 75F)) {
			myStyle.fontSize =myStyle.fontSize - 1;
		}
		transform.GetChild(0).GetChild(0).GetComponent<GUIText>().fontSize = myStyle.fontSize;
		
		myStyle.font = transform.GetChild(1).GetChild(0).GetComponent<GUIText>().font;
		// The size is reset to 100 because the style still holds the jump label's final size.
		myStyle.fontSize = 100;
		
		while (myStyle.CalcSize(new GUIContent(transform.GetChild(1).GetChild(0).GetComponent<GUIText>().text)).x > Mathf.Max(Mathf.Min(0.1024F*Screen.width,0.13F*Screen.height), 75F)) {
			myStyle.fontSize =myStyle.fontSize - 1;
		}
		transform.GetChild(1).GetChild(0).GetComponent<GUIText>().fontSize = myStyle.fontSize;
	}

	// Update is called once per frame
	void Update () {
		if (Application.platform == RuntimePlatform.Android) {
			if (Input.touches.Length > 0) {
				foreach (Touch touch in Input.touches) {
					// A Began touch inside the button presses it and records the finger; an Ended
					// touch inside it, or that finger ending anywhere, releases it.
					if (jumptexture.HitTest(touch.position)) {
							if (touch.phase == TouchPhase.Began) {
								jump = true;
								jumpfinger = touch.fingerId;
							} else if (touch.phase == TouchPhase.Ended) {
								jump = false;
							}
					} else if (touch.phase == TouchPhase.Ended && touch.fingerId == jumpfinger) {
							jump = false;
					}
					// Shoot is tracked independently, so both buttons can be held by different
					// fingers.
					if (shoottexture.HitTest(touch.position)) {
							if (touch.phase == TouchPhase.Began) {
								shoot = true;
								shootfinger = touch.fingerId;
							} else if (touch.phase == TouchPhase.Ended) {
								shoot = false;
							}
					} else if (touch.phase == TouchPhase.Ended && touch.fingerId == shootfinger) {
							shoot = false;
					}
				}
					
			}
		} else {
			// Only a press that begins over a button sets its flag, and any release clears both
			// flags.
			if (Input.GetMouseButtonDown(0)) {
					if (jumptexture.HitTest(Input.mousePosition)) {
						jump = true;
					}
					if (shoottexture.HitTest(Input.mousePosition)) {
						shoot = true;
					}
			}
			if (Input.GetMouseButtonUp(0)) {
					jump = false;
					shoot = false;
			}
		}
	
	}
}
