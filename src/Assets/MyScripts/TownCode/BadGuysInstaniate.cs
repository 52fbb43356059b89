/*
 * Spawns enemies ahead of the player: Start picks the object name from the scene, and Update, at
 * most every 20 frames, may create one and place it in a horizontal slice chosen by the spawn
 * count.
 */
using UnityEngine;

public class BadGuysInstaniate : MonoBehaviour {
	
	GameObject BadGuy;
	
	public int CurBadGuys;
	public int MaxBadGuys = 5;
	int counter;
	
	string badguystring;
	
	// Use this for initialization
	void Start () {
		if (Application.loadedLevelName == "Town")
		{
			badguystring = "BadGuy";
		}
		else
		{
			badguystring = "Bear";
		}
	}
	
	// Update is called once per frame
	void Update () {
	
		Rect sp = OT.view.worldBounds;
		
		// Allowed enemies shrink as the character nears the view's right edge, e.g. MaxBadGuys 5
		// with the gap at 40% of width gives (int)2 + 1 = 3.
		if ((int)((sp.xMax - GameObject.Find("character").transform.position.x) / OT.view.worldBounds.width * MaxBadGuys) + 1 > CurBadGuys && counter >= 20) {
			
			
			// Random.Range with ints returns 0 to 99, so this passes 39% of the time.
			if (Random.Range(0, 100) > 60)
			{
				if (GameObject.Find("character").transform.position.x <= OT.view.worldBounds.xMax - 1000)
				{
					BadGuy = OT.CreateObject (badguystring);
					
					BadGuy.name = badguystring + "-" + CurBadGuys.ToString ();
					
					if (GameObject.Find("character").transform.position.x < OT.view.worldBounds.xMax - 1000)
					{
						// Each new enemy goes into the next of MaxBadGuys equal slices of (gap +
						// 550).
						BadGuy.transform.position = new Vector3(	Random.Range(	
						CurBadGuys * (sp.xMax - GameObject.Find("character").transform.position.x + 550)/MaxBadGuys, 
						(CurBadGuys+1)* (sp.xMax - GameObject.Find("character").transform.position.x + 550)/MaxBadGuys
						), 
						BadGuy.transform.position.y, 0);
					}
					
					BadGuy.transform.GetChild(0).GetComponent<OTAnimatingSprite>().animationFrameset = "walk";
					
					BadGuy.name = badguystring + "-" + CurBadGuys.ToString ();
					
					CurBadGuys++;			
				}
			}
			// Reset even when nothing spawned, so the chance is rolled once per 20 frames.
			counter = 0;
		}
		counter++;
	}
}
