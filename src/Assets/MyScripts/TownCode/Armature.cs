/*
 * Drives a climbing character up a wall. Each frame, Update reads keys, swipe flags and a jump
 * button through UpdateControl. It then either runs the climb pose cycle in UpdateAnimUp, with
 * vertical motion applied by UpdateMovement, or a frame-by-frame sideways hop in UpdateAnimRL,
 * which checkrl can refuse before it starts. The fields isUp, isLeft, isRight, moveDirX/Y,
 * rotstep, stallcount and rlstage carry this state between calls, so the order of steps in Update
 * matters. Reaching an endline trigger writes results to a SaveManager component, and once alive
 * is false Death zooms the view and finally flags a loss on the pause menu.
 */
using UnityEngine;



public class Armature : MonoBehaviour {
	public OTSprite MainBody;
	
	// Left Arm
	public OTSprite LeftUpperArm;
	public OTSprite LeftLowerArm;
	
	// Right Arm
	public OTSprite RightUpperArm;
	public OTSprite RightLowerArm;	

	// Left Leg
	public OTSprite LeftUpperLeg;
	public OTSprite LeftLowerLeg;
	
	// Right Leg
	public OTSprite RightUpperLeg;
	public OTSprite RightLowerLeg;
	
	/// <summary>
	/// Vertical units per second; UpdateMovement multiplies it by modifier and Time.deltaTime.
	/// </summary>
	public float speed = 200.0f;
	/// <summary>
	/// Time.time at which blinking starts; flashing measures its 2 second window and its 0.2 second
	/// toggles from this value.
	/// </summary>
	public float timedown;
	/// <summary>
	/// Update sets NotRight or NotLeft once x passes +360 or -360, and nothing in this class clears
	/// them; NotUp only gates the jump button in UpdateControl.
	/// </summary>
	public bool NotUp, NotRight, NotLeft;
	
	public GameObject swipecontrols;
	public bool flashingbool;
	public bool alive = true;
	/// <summary>
	/// Next toggle time for the blink, in seconds after timedown; it grows by 0.2 per toggle and
	/// returns to 0.2 when blinking ends.
	/// </summary>
	float flashtemp = 0.2f;
	public GameObject dbutton;
	
	GameObject savemanager;
	

	
	bool stall, isUp, isRight, isLeft, wasleft, wasright;
	Vector3 movement;
	float moveDirX, moveDirY, rotspeed = 4;
	/// <summary>
	/// A climb swing lasts while rotstep &lt;= maxrot / rotspeed = 80 / 4 = 20, so 21 frames of 4
	/// degrees each on the arms, followed by a pause of stallcycles frames; rlrot is the per-step
	/// lower-limb rotation of a hop, and each hop step moves rlrot * 2.5 = 7.5 units.
	/// </summary>
	int rotstep, stallcount, rotdir = 1, maxrot = 80, stallcycles = 15, rlrot = 3;
	/// <summary>
	/// Hop step counter: steps 0–7 swing out, steps 8–15 swing back, and any value above 15 ends
	/// the hop and resets the pose.
	/// </summary>
	int rlstage;
	/// <summary>
	/// Elapsed climbing time in seconds, compared with the stored best wall time when an endline is
	/// reached.
	/// </summary>
	public float Record;
	public float modifier = 1;

	public int currentCoins;
	
	void Start() {
		// Starting above stallcycles lets the first climb input swing at once instead of waiting
		// out a pause.
		stallcount = stallcycles + 1;
		while(! (savemanager = GameObject.Find("SaveManager")));
		modifier += savemanager.GetComponent<DataSOurce>().ClimbingCostume;
	}
	
	void Update () {
		// While paused, only the death sequence runs, so a loss still plays out when timeScale is
		// 0.
		if (Time.timeScale != 0)
		{
			if (flashingbool == true)
			{
				flashing();	
			}
			
			
			Record += Time.deltaTime;

			if (alive == true)
			{
				if (transform.position.x > 360)
				{					
					NotRight = true;
				}
				if (transform.position.x < -360)
				{
					NotLeft = true;
				}
				
				UpdateControl();
				// UpdateControl has already cleared isUp if a hop is active, so the else branch
				// here only continues a hop.
				if (isUp == true)
				{
					moveDirY = 1;
					UpdateAnimUp();	
				}
				else
				{
					if (isLeft == true && NotLeft != true)
					{
						moveDirX = -1;
						UpdateAnimRL();
					}
					if (isRight == true && NotRight != true)
					{
						moveDirX = 1;
						UpdateAnimRL();
					}
				}
				UpdateMovement();
				// Climb input and directions are cleared every frame, so the held climb key must
				// set isUp again each frame; isLeft and isRight persist until UpdateAnimRL
				// finishes the hop.
				isUp = false;
				moveDirY = 0;
				moveDirX = 0;
			}
			else
			{
				Death();
			}
		}
		else if (alive == false)
		{
			Death();
		}
	}
	
	/// <summary>
	/// Only vertical motion is applied here, because UpdateAnimRL moves the hop sideways itself. At
	/// 60 fps with speed 200 and modifier 1, one climbing frame rises about 3.3 units.
	/// </summary>
	void UpdateMovement(){
		movement = new Vector3(0, moveDirY, 0);
		movement *= Time.deltaTime * speed * modifier;
		transform.position += movement;
	}	

	/// <summary>
	/// Blinks for 2 seconds from timedown. Every 0.2 s it switches the body-part sprites (children
	/// 0, 1, 3 and 4 with their nested sprite, plus child 2) between alpha 1 and 0.2, then restores
	/// alpha 1 and stops.
	/// </summary>
	void flashing()
	{
		if (Time.time - timedown >= 2)
		{
			
			flashingbool = false;
			flashtemp = 0.2f;
			
			
			transform.GetChild(0).GetComponent<OTSprite>().alpha = 1;
			transform.GetChild(0).GetChild(0).GetComponentInChildren<OTSprite>().alpha = 1;
			
			transform.GetChild(1).GetComponent<OTSprite>().alpha = 1;
			transform.GetChild(1).GetChild(0).GetComponentInChildren<OTSprite>().alpha = 1;
			
			transform.GetChild(3).GetComponent<OTSprite>().alpha = 1;
			transform.GetChild(3).GetChild(0).GetComponentInChildren<OTSprite>().alpha = 1;
			
			transform.GetChild(4).GetComponent<OTSprite>().alpha = 1;
			transform.GetChild(4).GetChild(0).GetComponentInChildren<OTSprite>().alpha = 1;
			
			transform.GetChild(2).GetComponent<OTSprite>().alpha = 1;
			
		}
		else if (Time.time - timedown >= flashtemp)
		{
			flashtemp += 0.2f;
		
			// The exact comparison works because this method assigns exactly 0.2f or 1.
			if (transform.GetChild(0).GetComponent<OTSprite>().alpha == 0.2f)
			{
				transform.GetChild(0).GetComponent<OTSprite>().alpha = 1;
				transform.GetChild(0).GetChild(0).GetComponentInChildren<OTSprite>().alpha = 1;
				
				transform.GetChild(1).GetComponent<OTSprite>().alpha = 1;
				transform.GetChild(1).GetChild(0).GetComponentInChildren<OTSprite>().alpha = 1;
				
				transform.GetChild(3).GetComponent<OTSprite>().alpha = 1;
				transform.GetChild(3).GetChild(0).GetComponentInChildren<OTSprite>().alpha = 1;
				
				transform.GetChild(4).GetComponent<OTSprite>().alpha = 1;
				transform.GetChild(4).GetChild(0).GetComponentInChildren<OTSprite>().alpha = 1;
				
				transform.GetChild(2).GetComponent<OTSprite>().alpha = 1;
			}
			else
			{
				transform.GetChild(0).GetComponent<OTSprite>().alpha = 0.2f;
				transform.GetChild(0).GetChild(0).GetComponentInChildren<OTSprite>().alpha = 0.2f;
				
				transform.GetChild(1).GetComponent<OTSprite>().alpha = 0.2f;
				transform.GetChild(1).GetChild(0).GetComponentInChildren<OTSprite>().alpha = 0.2f;
				
				transform.GetChild(3).GetComponent<OTSprite>().alpha = 0.2f;
				transform.GetChild(3).GetChild(0).GetComponentInChildren<OTSprite>().alpha = 0.2f;
				
				transform.GetChild(4).GetComponent<OTSprite>().alpha = 0.2f;
				transform.GetChild(4).GetChild(0).GetComponentInChildren<OTSprite>().alpha = 0.2f;
				
				transform.GetChild(2).GetComponent<OTSprite>().alpha = 0.2f;
			}
		}
	}
	
	/// <summary>
	/// The hop is spread over successive calls. The first call for a new direction sets a start
	/// pose without moving. The next 16 calls move 7.5 units each, 120 in total, while swinging the
	/// lower limbs. The call after that clears the hop flags and restores a neutral pose and the
	/// climb cycle state.
	/// </summary>
	void UpdateAnimRL()
	{
		if ((isLeft == true && wasleft == false) || (isRight == true && wasright == false))
		{
			if (isRight == true)
			{
				wasright = true;
			}
			else
				wasleft = true;
			rotstep = 0;
			
			// Animation
			LeftUpperArm.rotation = -40;
			LeftLowerArm.rotation = 0;
			
			RightUpperLeg.rotation = 0;
			RightLowerLeg.rotation = 0;
			
			RightUpperArm.rotation = -40;
			RightLowerArm.rotation = 0;
			
			LeftUpperLeg.rotation = 20;
			LeftLowerLeg.rotation = 0;
		}
		else if (rlstage <= 7)
		{
			// Both branches give the same rotation because moveDirX is +1 in one and -1 in the
			// other. For example, LeftLowerArm gains 3 per step, reaching 24 after steps 0–7 and
			// returning to 0 after steps 8–15.
			if (moveDirX > 0)
			{
				LeftLowerArm.rotation += moveDirX * rlrot;
				RightLowerArm.rotation -= moveDirX * rlrot;
			
				LeftLowerLeg.rotation -= moveDirX * rlrot;
				RightLowerLeg.rotation += moveDirX * rlrot;
			}
			else
			{
				LeftLowerArm.rotation -= moveDirX * rlrot;
				RightLowerArm.rotation += moveDirX * rlrot;
			
				LeftLowerLeg.rotation += moveDirX * rlrot;
				RightLowerLeg.rotation -= moveDirX * rlrot;				
			}
			
			transform.position = new Vector3(transform.position.x + moveDirX * rlrot * 2.5f, transform.position.y, transform.position.z);
			rlstage++;
		}
		else if (rlstage <= 15)
		{
			if (moveDirX > 0)
			{
				LeftLowerArm.rotation -= moveDirX * rlrot;
				RightLowerArm.rotation += moveDirX * rlrot;
				
				LeftLowerLeg.rotation += moveDirX * rlrot;
				RightLowerLeg.rotation -= moveDirX * rlrot;				
			}
			else
			{
				LeftLowerArm.rotation += moveDirX * rlrot;
				RightLowerArm.rotation -= moveDirX * rlrot;
			
				LeftLowerLeg.rotation -= moveDirX * rlrot;
				RightLowerLeg.rotation += moveDirX * rlrot;				
			}
			transform.position = new Vector3(transform.position.x + moveDirX * rlrot * 2.5f, transform.position.y, transform.position.z);
			rlstage++;
		}
		else if (rlstage > 15)
		{
			isLeft = false;
			isRight = false;
			
			wasleft = false;
			wasright = false;
			
			rlstage = 0;
			
			LeftUpperArm.rotation = 0;
			LeftUpperLeg.rotation = 0;	
			
			RightUpperArm.rotation = 0;
			RightUpperLeg.rotation = 0;
			
			LeftLowerArm.rotation = 0;
			RightLowerLeg.rotation = 0;
			
			RightLowerArm.rotation = 0;
			LeftLowerLeg.rotation = 0;

			// Resetting the climb cycle here makes the next climb input start a fresh swing after
			// a hop.
			rotdir = 1;
			rotstep = 0;
			stallcount = stallcycles + 1;
			moveDirY = 0;
			stall = false;
		}
	}
	
	/// <summary>
	/// Climb pose cycle: while rotstep &lt;= 20 and no pause is pending, the arms rotate by rotdir
	/// * 4 and the legs by half that each frame. Afterwards moveDirY is zeroed so the climber stops
	/// rising, rotdir flips, and stallcount must count back up to stallcycles before the next
	/// swing.
	/// </summary>
	void UpdateAnimUp()
	{
		if (rotstep <= maxrot / rotspeed 	&& stallcount >= stallcycles)
		{
			// Animation
			LeftUpperArm.rotation -= rotdir * rotspeed;
			LeftLowerArm.rotation += rotdir * rotspeed;
			
			RightUpperArm.rotation -= rotdir * rotspeed;
			RightLowerArm.rotation += rotdir * rotspeed;
			
			RightUpperLeg.rotation += rotdir * rotspeed / 2;
			RightLowerLeg.rotation -= rotdir * rotspeed / 2;
			
			LeftUpperLeg.rotation += rotdir * rotspeed / 2;
			LeftLowerLeg.rotation -= rotdir * rotspeed / 2;
			
		}
		else
		{
			if (rotdir > 0 && stall == false)
			{
				// Snaps the upper limbs to the end pose of an upward swing; 280 is the same angle
				// as -80.
				LeftUpperArm.rotation = 280;
				RightUpperLeg.rotation = 40;
				
				RightUpperArm.rotation = 280;	
				LeftUpperLeg.rotation = 40;
			}
			else if (stall == false)
			{
				LeftUpperArm.rotation = 0;
				LeftLowerArm.rotation = 0;
				
				RightUpperLeg.rotation = 0;
				RightLowerLeg.rotation = 0;
				
				RightUpperArm.rotation = 0;
				RightLowerArm.rotation = 0;
				
				LeftUpperLeg.rotation = 0;
				LeftLowerLeg.rotation = 0;
			}
			
			moveDirY = 0;  
			
			
			rotstep = 0;
			// Entering a pause resets stallcount to 0, and it is incremented below on this same
			// frame, so the pause lasts until the count climbs back to 15.
			if (stallcount >= stallcycles)
			{
				stallcount = 0;
				rotdir *= -1;
				stall = true;
			}
			
			if (stall == true)
			{
				stallcount++;
			}
		}
		
		
		rotstep++;
	}
	
	
	/// <summary>
	/// Returns false when a hop in direction dir would be blocked. Three rays of length 195 on
	/// layers 0 and 2 are cast sideways from the centre and from 122.5 units above and below it (15
	/// * 3 * 2.5 + 10). Any hit on a name starting with balcony or window blocks the hop. The final
	/// bound check refuses a hop whose end, x ± 132.5, would reach ±400, so a rightward hop is
	/// refused from x = 267.5 onward.
	/// </summary>
	bool checkrl(int dir)
	{
		Vector3 dirman = new Vector3();
		if (dir > 0)
		{
			dirman = transform.TransformDirection(Vector3.right);
		}
		else
		{
			dirman = transform.TransformDirection(Vector3.left);
		}
		
		RaycastHit hit;
		if (Physics.Raycast (transform.position, dirman, out hit, 195, (1 << 0) | (1 << 2)))  
		{  
			if (hit.transform.name.IndexOf("balcony") == 0 || hit.transform.name.IndexOf("window") == 0)
			{
				return false;
			}
		}  
		
		RaycastHit b;
		if (Physics.Raycast (transform.position + new Vector3(0, 15 * rlrot * 2.5f + 10, 0), dirman, out b, 195, (1 << 0) | (1 << 2)))  
		{  
			if (b.transform.name.IndexOf("balcony") == 0 || b.transform.name.IndexOf("window") == 0)
			{
				return false;
			}	
		}  
		
		RaycastHit c;
		if (Physics.Raycast (transform.position + new Vector3(0, -15 * rlrot * 2.5f - 10, 0), dirman, out c, 195, (1 << 0) | (1 << 2)))  
		{  
			if (c.transform.name.IndexOf("balcony") == 0 || c.transform.name.IndexOf("window") == 0)
			{
				return false;
			}	
		}  
		
		if (dir > 0)
		{
			if (transform.position.x + 15 * rlrot * 2.5f + 20 >= 400)
			{
				return false;
			}
		}
		else
		{
			if (transform.position.x - 15 * rlrot * 2.5f - 20 <= -400)
			{
				return false;
			}
		}
	
		return true;
	}
	
	/// <summary>
	/// Sideways input is edge-triggered, using GetKeyDown and a one-shot swipe flag that is cleared
	/// here, while climbing uses GetKey so it repeats while held.
	/// </summary>
	void UpdateControl()
	{
		//left
		if (Input.GetKeyDown (KeyCode.A) || Input.GetKeyDown (KeyCode.LeftArrow) || (swipecontrols.GetComponent<SwipeControls>().left == true) && NotLeft != true)
		{
			swipecontrols.GetComponent<SwipeControls>().left = false;
			if (checkrl(-1))
			{
				isLeft = true;
			}
		}
		
		
		
		//right
		if (Input.GetKeyDown (KeyCode.D) || Input.GetKeyDown (KeyCode.RightArrow) || (swipecontrols.GetComponent<SwipeControls>().right == true) && NotRight != true)
		{
			swipecontrols.GetComponent<SwipeControls>().right = false;
			if (checkrl(1))
			{
				isRight = true;
			}
		}
		
		// Pressing both directions in one frame cancels both.
		if (isRight == true && isLeft == true)
		{
			isRight = false;
			isLeft = false;
		}
		
		
		
		//jump
		if (Input.GetKey (KeyCode.W) || Input.GetKey (KeyCode.UpArrow) || (dbutton.GetComponent<ButtonBehaviour>().jump == true) && NotUp != true)
		{
			isUp = true;
		}

		// A hop in progress suppresses climbing.
		if (isRight == true || isLeft == true)
		{
			if (isUp == true)
			{
				isUp = false;
			}
		}
			
			
		// Setting timeScale to 0 stops the normal branch of Update until it is restored.
		if (Input.GetKeyDown(KeyCode.Escape) || Input.GetKeyDown(KeyCode.P))
		{
			GameObject.Find ("PauseMenu").GetComponent<PauseMenu>().pause = true;
			Time.timeScale = 0;
		}
	}
	
	/// <summary>
	/// IndexOf(...) == 0 tests that the name starts with the given text. An endline counts the run,
	/// stores Record as the best time for the current index when it is lower or the stored value is
	/// 0, adds currentCoins to both money totals, requests a save and marks a win.
	/// </summary>
	void OnTriggerEnter(Collider col)
	{
		if (col.name.IndexOf("endline") == 0)
		{
			savemanager.GetComponent<DataSOurce>().MissionsCompleted++;
			savemanager.GetComponent<DataSOurce>().TimesPlayedWall[savemanager.GetComponent<DataSOurce>().index]++;
			
			if (savemanager.GetComponent<DataSOurce>().recordtimesWall[savemanager.GetComponent<DataSOurce>().index] > Record
				|| savemanager.GetComponent<DataSOurce>().recordtimesWall[savemanager.GetComponent<DataSOurce>().index] == 0)
			{
				savemanager.GetComponent<DataSOurce>().recordtimesWall[savemanager.GetComponent<DataSOurce>().index] = Record;
			}
			savemanager.GetComponent<DataSOurce>().CurrentMoney += currentCoins;
			savemanager.GetComponent<DataSOurce>().MoneyCollected += currentCoins;
			savemanager.GetComponent<DataSOurce>().wannasave = true;
			GameObject.Find("PauseMenu").GetComponent<PauseMenu>().win = true;
		}
		
		if (col.name.IndexOf("Coin") == 0)
		{
			Destroy(col.gameObject);
		}
	}
	
	/// <summary>
	/// Runs every frame once dead. Zoom rises by 0.02 per frame until it reaches 0.8, which takes
	/// about 15 frames starting from 0.5, and only then is the loss flagged on the pause menu; the
	/// culling mask changes whenever zoom is above 0.4.
	/// </summary>
	void Death()
	{
		if (OT.view.zoom < 0.8)
		{
			OT.view.zoom += 0.02f;
		}
		else
		{
			GameObject.Find("PauseMenu").GetComponent<PauseMenu>().lose = true;
		}
		
		
		if (OT.view.zoom > 0.4)
		{
			Camera.mainCamera.cullingMask = 520;
			
		}
		Camera.mainCamera.backgroundColor = Color.black;
	}
}
