using UnityEngine;

/// <summary>
/// Turns touches into flags: left or right for horizontal swipes, oiling for a tap on the Highway
/// level. This class only sets them to true and never clears them.
/// </summary>
public class SwipeControls : MonoBehaviour {
	private Vector2[] starttouch;
	private float[] timestart;
	public bool left = false, right = false, oiling = false; //detectiong swipe direction
	private GUITexture jumptexture, shoottexture;
	
	void Start()
	{
		jumptexture = GameObject.Find("DoubleButton").transform.GetChild(0).GetComponent<GUITexture>();
		shoottexture = GameObject.Find("DoubleButton").transform.GetChild(1).GetComponent<GUITexture>();
		// Up to four touches are tracked; the loop bound ignores the rest. Slots are indexed by
		// position in Input.touches.
		starttouch = new Vector2[4]; //array for recording start touch position for every finger touch
		timestart = new float[4]; //array for recording the start time for every finger touch
		
	}
	
	// Update is called once per frame 
	void Update () 
	{
		//if there are touches
		if(Input.touches.Length > 0)
		{
			for (int i = 0; i < Mathf.Min(Input.touches.Length, starttouch.Length); i ++)
			{
				// Touches on either DoubleButton child count as neither swipe nor tap.
				if (jumptexture.HitTest(Input.GetTouch(i).position) || shoottexture.HitTest(Input.GetTouch(i).position))
				{
					//do nothing
				}
				else
				{
					if (Input.GetTouch(i).phase == TouchPhase.Began)
					{ 		
						//save the start position of the touch
						starttouch[i] = Input.GetTouch(i).position; 
						timestart[i] = Time.time; 	
					}	
					// A swipe is read when the touch ends, or while it moves once 0.6 s old, and
					// needs more than 40 pixels of horizontal travel.
					if ((Input.GetTouch(i).phase == TouchPhase.Moved && Time.time - timestart[i] >= 0.6f) || Input.GetTouch(i).phase == TouchPhase.Ended)
					{	
						//Check if the swipe distance is longer than necessary for direction detection
						if (Input.GetTouch(i).position.x > starttouch[i].x + 40)
						{
							right = true;
						}
						else if (Input.GetTouch(i).position.x < starttouch[i].x - 40)
						{
							left = true;
						}
					}
					
					//detecting for tap in the highway level
					if(Application.loadedLevelName == "Highway")
					{
						if (Input.GetTouch(i).phase == TouchPhase.Began)
						{ 		
							//save the start position of the touch
							starttouch[i] = Input.GetTouch(i).position; 
							timestart[i] = Time.time; 	
						}
						// A tap ends within 1 second and moves under 15 pixels on both axes.
						if (Input.GetTouch(i).phase == TouchPhase.Ended && Time.time - timestart[i] <= 1f)
						{	
							//Check if the swipe distance is lower than necessary for direction detection
							if (Mathf.Abs(starttouch[i].x - Input.GetTouch(i).position.x) < 15)
							{
								if (Mathf.Abs(starttouch[i].y - Input.GetTouch(i).position.y) < 15)
								{
									oiling = true;
								}
							}
						}	
						
					}			
				}
			}
		}
	}
}
