/*
 * Runs the player bike in the highway mission. Each unpaused frame, Update adds to the run timer,
 * reads keyboard, swipe and on-screen button input, and adjusts speed and the forward factor. It
 * also handles lane changes across three lanes and oil drops, then moves the sprite. When alive is
 * false, time is frozen and Death zooms the view until the pause menu's lose flag is set. Touching
 * an object whose name starts with "endline" writes the run's results into the save data and sets
 * the win flag.
 */
using UnityEngine;

public class AgentBike : MonoBehaviour {
	public float speed=400f;
	private float maxspeed = 800f;
	private float lowspeed = 380f;
	public float lanespeed = 200f;
	/// <summary>
	/// Time.time at which the flashing period started; flashing compares against it.
	/// </summary>
	public float timedown;
	public bool braking;
	public bool oiling;
	public bool accelerating;
	/// <summary>
	/// Overwritten in Start from the saved BikeOils count.
	/// </summary>
	public int oilcount =1;
	public bool alive = true;
	
	/// <summary>
	/// Lane index limited to -1, 0 or 1 by ChangeLane.
	/// </summary>
	public int curlane = 0;
	public bool ismoving;	
	
	public bool flashingbool = false;
	private float flashtemp = 0.2f;
	
	private	Vector2 movement;
	
	/// <summary>
	/// Forward factor from 0 to 1 that multiplies speed; braking lowers it.
	/// </summary>
	private float moveDirY = 1;
	private float moveDirX;
	
	private bool isRight;
	private bool isLeft;
	
	private bool wasLeft;
	private bool wasRight;
	
	private float destination;
	
	public GameObject swipecontrol;
	public GameObject dbutton;
	
	/// <summary>
	/// Seconds of unpaused play, used as the run's time at the finish line.
	/// </summary>
	private float Record = 0;
	public int currentCoins;
	
	void Start()
	{
		oilcount = GameObject.Find ("SaveManager").GetComponent<DataSOurce>().BikeOils;
	}
	
	void Update () 
	{
		
		if(Time.timeScale!=0){
			Record += Time.deltaTime;
			
			correctcollider();
			// Death is also reached from the paused branch below, so the death zoom keeps running
			// after timeScale is set to 0.
			if (alive)
			{
				if(flashingbool){
					flashing();
				}	
				
				UpdateInit ();
				UpdateControl ();
				// Speed changes per frame, not per second: +5 up to 800 while accelerating, -2
				// down to 380 otherwise. accelerating is cleared right away, so it must be set
				// again by input every frame.
				if(accelerating)
				{
					if(maxspeed>speed)
					{
						speed+=5f;
					}
				}
				else
				{
					if(speed>lowspeed)
					{
						speed-=2f;
					}
				}
				accelerating = false;
				
				// Braking lowers the forward factor by 0.1 per frame down to 0. Without braking it
				// climbs back by 0.1 per frame to 1.
				if(braking&&moveDirY>0.1f)
				{
					moveDirY-=0.1f;
				}
				else
				{
					if(braking&&moveDirY<0.1f)
					{
						moveDirY=0;
					}
					else if(moveDirY<0.9)
					{
						moveDirY+=0.1f;
					}
					else
					{
						moveDirY=1;
					}
						
				}
				
			
				if(isLeft)
				{
					if (ChangeLane(-1)){
						moveDirX = -1.5f;
						wasLeft = true;
						wasRight = false;
					}
				}
				else
				{
					if(isRight)
					{
						if (ChangeLane(1)){
							moveDirX = 1.5f;
							wasRight = true;
							wasLeft = false;
						}
					}
					else
					{
						// The lane move ends only on a frame with no new lane input, once x has
						// reached or passed destination in the direction of travel.
						if(ismoving && ((transform.position.x >= destination && wasRight) || (transform.position.x <= destination && wasLeft)))
						{
							ismoving = false;
							wasLeft = false;
							wasRight = false;
							moveDirX = 0;
						}
					}
				}
				
				if(oiling)
				{
					if(oilcount > 0){
						oilcount -= 1;
						// Oil is placed 100 units below the bike, behind it on the road.
						GameObject oilbomb = OT.CreateObject("Oil");
                 		oilbomb.transform.position = new Vector3(transform.position.x,transform.position.y-100, oilbomb.transform.position.z);
						oiling = false;
					}
				}
				UpdateMovement ();
			}
			else
			{
				Time.timeScale=0;
				Death();
			}
		}else{
			if(!alive){
				Time.timeScale=0;
				Death();
			}
		}
	}
	void Death(){
		// Zoom grows by 0.02 per call. Once it reaches 0.8 the pause menu's lose flag is set, and
		// is set again on each later call.
		if(OT.view.zoom < 0.8){
			OT.view.zoom += 0.02f;
		}else{
			GameObject.Find("PauseMenu").GetComponent<PauseMenu>().lose = true;
		}
		if(OT.view.zoom > 0.4){
			Camera.mainCamera.cullingMask = 520;
		}
		Camera.mainCamera.backgroundColor = Color.black;
	}
	void flashing(){
		// For 2 seconds after timedown, the sprite alpha toggles between 0 and 1 every 0.2
		// seconds. After that, full opacity is restored and the flashing stops.
		if(Time.time - timedown >=2f){
			flashingbool=false;
			flashtemp=0.2f;
			transform.GetComponent<OTSprite>().alpha=1;
		}else if(Time.time-timedown >= flashtemp){
			flashtemp += 0.2f;
			if(transform.GetComponent<OTSprite>().alpha==0){transform.GetComponent<OTSprite>().alpha=1;}else{transform.GetComponent<OTSprite>().alpha=0;}
		}
	}	
	void UpdateMovement ()
	{
	
		// Sideways speed is 1.5 times the forward speed, scaled by deltaTime. z is then forced
		// back to -1.
		movement = new Vector2 (moveDirX, moveDirY);
		movement *= Time.deltaTime * speed;
		transform.GetComponent<OTSprite>().position += movement;
		transform.position = new Vector3(transform.position.x,transform.position.y,-1);
	}
	
	void UpdateInit ()
	{
		braking = false;
		isLeft = false;
		isRight = false;
	}
	
	void UpdateControl()
	{
		// Swipe flags are cleared once read so each swipe triggers one lane change. Pressing left
		// and right in the same frame cancels both.
		if (Input.GetKeyDown(KeyCode.A)||Input.GetKeyDown(KeyCode.LeftArrow)||swipecontrol.GetComponent<SwipeControls>().left)
			{isLeft = true; swipecontrol.GetComponent<SwipeControls>().left = false;}
		if (Input.GetKeyDown(KeyCode.D)||Input.GetKeyDown(KeyCode.RightArrow)||swipecontrol.GetComponent<SwipeControls>().right)
			{isRight = true;swipecontrol.GetComponent<SwipeControls>().right = false;}
		if (isRight && isLeft)
		{
			isRight = false;
			isLeft = false;
		}
		if(Input.GetKey(KeyCode.S) || Input.GetKey(KeyCode.DownArrow) || dbutton.GetComponent<ButtonBehaviour>().jump)
			{braking = true;}
		if(Input.GetKey(KeyCode.Space) || dbutton.GetComponent<ButtonBehaviour>().shoot)
			{accelerating = true;}
			
		// Space both holds acceleration and, on the frame it is pressed, drops oil.
		if(Input.GetKeyDown(KeyCode.Space) || swipecontrol.GetComponent<SwipeControls>().oiling)
			{oiling = true;swipecontrol.GetComponent<SwipeControls>().oiling=false;}
		
		if (Input.GetKeyDown(KeyCode.Escape)||Input.GetKeyDown(KeyCode.P)){Time.timeScale=0; GameObject.Find("PauseMenu").GetComponent<PauseMenu>().pause = true;}
	}
	
	void correctcollider(){
		GetComponent<BoxCollider>().center = new Vector3(0,0.2f,0);
		GetComponent<BoxCollider>().size = new Vector3(1,0.7f,3);
	}

   bool ChangeLane (int dir)
   {
      // Only moves when the new lane is within -1..1. For example, from lane 0 with dir 1,
      // destination becomes 270.
      if(Mathf.Abs(curlane+dir)<2)
      {
        destination = 270*(curlane+dir);
        ismoving=true;
        curlane = curlane+dir;
        return true;
      }
      return false;
   }
	
   void OnTriggerEnter(Collider col)
   {
    // IndexOf == 0 means the collider's name starts with "endline".
    if (col.name.IndexOf("endline")==0)
          { 
				GameObject.Find("SaveManager").GetComponent<DataSOurce>().MissionsCompleted ++;
				GameObject.Find("SaveManager").GetComponent<DataSOurce>().TimesPlayedHighway[GameObject.Find("SaveManager").GetComponent<DataSOurce>().index] ++;
				
				// A stored record of 0 is treated as no record yet, so the first finish always
				// sets it. After that, only a shorter time replaces it.
				if(GameObject.Find("SaveManager").GetComponent<DataSOurce>().recordtimesHighway[GameObject.Find("SaveManager").GetComponent<DataSOurce>().index] > Record
					|| GameObject.Find("SaveManager").GetComponent<DataSOurce>().recordtimesHighway[GameObject.Find("SaveManager").GetComponent<DataSOurce>().index] == 0){
					GameObject.Find("SaveManager").GetComponent<DataSOurce>().recordtimesHighway[GameObject.Find("SaveManager").GetComponent<DataSOurce>().index] = Record;
				}
					// Coins from this run go into both the spendable total and the lifetime total
					// shown on the achievements page.
					GameObject.Find("SaveManager").GetComponent<DataSOurce>().CurrentMoney += currentCoins;
					GameObject.Find("SaveManager").GetComponent<DataSOurce>().MoneyCollected += currentCoins;
					GameObject.Find("SaveManager").GetComponent<DataSOurce>().wannasave = true;
					GameObject.Find("PauseMenu").GetComponent<PauseMenu>().win = true;
          }
     }
}
