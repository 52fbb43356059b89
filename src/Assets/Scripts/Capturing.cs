using UnityEngine;

public class Capturing : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	     // Writes one PNG every frame into Promo, named by elapsed seconds.
	     Application.CaptureScreenshot("Promo//"+ Time.time.ToString()+".png");
	}
}
