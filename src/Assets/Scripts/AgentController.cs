/*
 * Drives a side-scrolling player character: each frame Update reads keyboard, on-screen joystick
 * and button input, runs a set of jump, fall, move and shoot flags, picks animation framesets and
 * moves the sprite. Trigger callbacks sort colliders by name prefix to snap the character onto
 * ground, balconies or trees, rocks and trunks, set blocking flags, take health for enemies, holes
 * and traps, and record the run at the end line. The trigger handlers and Update share state only
 * through the public bool fields: triggers set IsFalling, allowJump and the blocked flags, and
 * Update reads them. Start must run first, because it picks the level's name prefixes and loads
 * the rifle count and costume timer from the SaveManager object.
 */
using UnityEngine;

public class AgentController : MonoBehaviour
{
	/// <summary>
	/// Y position captured in Start; while falling, Update ends the fall once y is back at or above
	/// this value, but only if no jump has happened yet.
	/// </summary>
	private float lasty;
	// Move player 
	public float speed = 500f;
	//If agent jumps
	public bool isLeft, isRight, Jump, wasjumping, wasmovingLeft, wasmovingRight, wasFalling, allowJump, shoot;
	/// <summary>
	/// Starts true, so the character falls until a ground trigger or the lasty check lands it.
	/// </summary>
	public bool IsFalling = true;
	public bool blockedLeft, blockedRight;
	/// <summary>
	/// onpav is set by Pavement colliders and decides whether rocks block sideways; onempodio is
	/// set while standing on a Trunk and stops OnTriggerStay from setting onpav.
	/// </summary>
	public bool onpav, flashingbool, onempodio;
	/// <summary>
	/// Next elapsed-time threshold for the damage blink; it steps 0.2, 0.4 and so on until flashing
	/// ends at 2 seconds.
	/// </summary>
	private float flashtemp = 0.2f;
	public bool alive = true;
	public int moveDirX;
	public float moveDirY;
	private Vector2 movement;
	/// <summary>
	/// Sprite y at the moment jump was pressed; the rise ends at basejump + maxJump, for example
	/// 125 + 380 = 505.
	/// </summary>
	private float basejump;
	/// <summary>
	/// Divisor for AirFrameControl while falling: the height above pavement when a fall begins, or
	/// maxJump when a jump tops out.
	/// </summary>
	private float InitdistanceToGround;
	private float shoottime;
	public bool canmove = true;
	public bool canshoot = true;
	private float maxJump = 380f;
	/// <summary>
	/// Name of the last bad guy already handled, so the same collider cannot take health again on a
	/// later entry.
	/// </summary>
	public string tmpignore = string.Empty;
	/// <summary>
	/// Level-specific collider name prefixes chosen in Start, one for platforms and one for
	/// enemies.
	/// </summary>
	private string balcortree, badguystring;
	/// <summary>
	/// Seconds played while unpaused; compared with the saved best time at the endline.
	/// </summary>
	private float Record;
	/// <summary>
	/// Time.time when the current damage blink started.
	/// </summary>
	private float timedown;
	// Input
	public GameObject joystick, buttoncontrol;
	public int currentCoins;
	/// <summary>
	/// Rifle shots left, loaded from the save; each shot needs at least one and uses one.
	/// </summary>
	private int tazerrifles;
	public OTContainer normal, invisible;
	public OTAnimation normalanim, invisanim;
	/// <summary>
	/// Seconds of invisible costume left; counts down in Update and switches back to the normal
	/// sprites at zero.
	/// </summary>
	private float inviscounter;
	private bool invis;
	
	void Start()
	{
		// Only the exact level name "Town" gets the balcony and BadGuy prefixes; every other level
		// uses Tree and Bear.
		if (Application.loadedLevelName == "Town")
		{
			balcortree = "balcony";
			badguystring = "BadGuy";
		}
		else
		{
			balcortree = "Tree";
			badguystring = "Bear";
		}
		//set world bounds
		GetComponent<OTAnimatingSprite>().worldBounds = OT.view.worldBounds;
		GetComponent<BoxCollider>().size = new Vector3(1f, 0.95f, 10f);
		//standard direction;
		lasty = transform.position.y;

		tazerrifles = GameObject.Find("SaveManager").GetComponent<DataSOurce>().Tazerrifles;

		// A nonzero costume value is used as a countdown in seconds, so the character starts with
		// the invisible sprites.
		if(GameObject.Find("SaveManager").GetComponent<DataSOurce>().InvisibleCostume != 0)
		{
			invis = true;
			inviscounter = GameObject.Find("SaveManager").GetComponent<DataSOurce>().InvisibleCostume;
			GetComponent<OTAnimatingSprite>().animation = invisanim;
			GetComponent<OTAnimatingSprite>().spriteContainer = invisible;
		}
		else
		{
			invis = false;
			inviscounter = 0;
			GetComponent<OTAnimatingSprite>().animation = normalanim;
			GetComponent<OTAnimatingSprite>().spriteContainer = normal;
		}

		// Size is set after the container swap, and Update sets it again whenever the sprites
		// change.
		GetComponent<OTAnimatingSprite>().size = new Vector2(91f, 271f);
	}
	
	void Update()
	{
		// With timeScale at zero (paused) all movement and timing is skipped, but the death check
		// below still runs.
		if (Time.timeScale != 0)
		{
			if(invis)
			{
				// Below 0.01 seconds the costume ends: the normal sprites come back, frame 5 is
				// shown while the size is reset, and then the saved frame index is restored.
				if(inviscounter > 0.01f)
				{
					inviscounter -= Time.deltaTime;
					GetComponent<OTAnimatingSprite>().size = new Vector2(91f, 271f);
				}
				else
				{
					invis = false;
					inviscounter = 0;
					GetComponent<OTAnimatingSprite>().animation = normalanim;
					GetComponent<OTAnimatingSprite>().spriteContainer = normal;

					int frameindex = GetComponent<OTAnimatingSprite>().frameIndex;

					GetComponent<OTAnimatingSprite>().frameIndex = 5;
					GetComponent<OTAnimatingSprite>().size = new Vector2(91f, 271f);

					GetComponent<OTAnimatingSprite>().frameIndex = frameindex;
				}
			}

			//If he is falling
			if (IsFalling)
			{
				//if he is back at his height on Start() and wasn't jumping
				if ((transform.position.y) >= (lasty) && !wasjumping)
				{
						// wasjumping is only ever set true, so after the first jump this height
						// check never lands the character again and landing depends on the trigger
						// callbacks.
						IsFalling = false;
						allowJump = true;	
				}	
			}

			if (flashingbool) {
				flashing ();	
			}
			// Record grows only on unpaused frames, so paused time does not count toward the best
			// time.
			Record += Time.deltaTime;
			// Normal control runs only when alive, able to move and not shooting; otherwise a
			// frozen character idles, a shot in progress advances in Shoot, and a dead one runs
			// Death.
			if (alive == true && canmove == true && !shoot)
			{
				//Resets init playerposition
				UpdateInit ();
				//Control Player
				UpdateControl ();
				//If the agent is idle
				if (GetComponent<OTAnimatingSprite> ().isPlaying && GetComponent<OTAnimatingSprite> ().animationFrameset == "Idle") {
					//And if he stops he will idle animated.
					GetComponent<OTAnimatingSprite> ().animationFrameset = "Idle";
				}
				//if he stops and is not moving or falling he stands still.
				if (Jump || IsFalling) {
					// The animation is paused in the air so AirFrameControl can pick the jump
					// frames by name.
					if (GetComponent<OTAnimatingSprite>().isPlaying) {
						GetComponent<OTAnimatingSprite> ().Pauze ();
					}
				} 
				//If he is facing right and just pressed on the button
				if (isRight) {
					//If the aniframeset isn't run yet, it will restart so you keep the position you are in the air
					if (transform.GetComponent<OTAnimatingSprite> ().animationFrameset != "Run") {
						transform.GetComponent<OTAnimatingSprite> ().animationFrameset = "Run";
						transform.GetComponent<OTAnimatingSprite> ().flipHorizontal = false;
					}
					//that means he is going right
					moveDirX = 1;
					wasmovingRight = true;
					wasmovingLeft = false;
				} else if (isLeft) {
					if (transform.GetComponent<OTAnimatingSprite> ().animationFrameset != "Run") {
						transform.GetComponent<OTAnimatingSprite> ().animationFrameset = "Run";
						transform.GetComponent<OTAnimatingSprite> ().flipHorizontal = true;
					}
					//that means he is going left
					moveDirX = -1;
					wasmovingLeft = true;
					wasmovingRight = false;
				} else if (wasmovingRight || wasmovingLeft) {
					//if he doesn't move anymore and he still was moving
					if (isLeft == false && isRight == false) {
						if (!Jump) {
							transform.GetComponent<OTAnimatingSprite> ().animationFrameset = "Idle";
						}
						//he stands still
						moveDirX = 0;
						wasmovingRight = false;
						wasmovingLeft = false;
					}
				}
				// Vertical speed is cleared every frame and only AirFrameControl sets it again, so
				// there is no vertical motion on the ground.
				moveDirY = 0f;
				//IF he was falling from a cliff and 
				if (IsFalling) {
					//If he was jumping and pauzed the animation, he continues 
					if ((Jump || IsFalling) && GetComponent<OTAnimatingSprite>().isPlaying) {
						// On the first airborne frame this only pauses the animation;
						// AirFrameControl starts on the next frame, once isPlaying is false.
						GetComponent<OTAnimatingSprite> ().Pauze ();
					} else {
						//Allow jump is false
						allowJump = false;
						//if he was not falling
						if (!wasFalling) {
							// wasFalling makes sure the starting height is captured only once per
							// fall.
							InitdistanceToGround = GetHeight ();
						}
						AirFrameControl (InitdistanceToGround);
					}
					wasFalling = true;		
				}
				//If jump is true this is true
				if (Jump) {
					blockedLeft = false;
					blockedRight = false;
					if ((Jump || IsFalling) && GetComponent<OTAnimatingSprite> ().isPlaying) {
						GetComponent<OTAnimatingSprite> ().Pauze ();
					} else {
						allowJump = false;
						// Example: a jump from y 125 reaches the top at 505; the jump then becomes
						// a fall with divisor 380, so the fall frames are scaled by the jump
						// height.
						if (transform.position.y >= (basejump + (maxJump))) {
							//if he is higher than his maximal height he is falling
							Jump = false;
							IsFalling = true;		
							wasFalling = true;	
							InitdistanceToGround = maxJump;
						} else {
							wasjumping = true;		
						}
						AirFrameControl (maxJump);
					}
				}
				// Applies this frame's moveDirX and moveDirY, including those set by the air logic
				// above.
				UpdateMovement ();	
			} else if (canmove == false && !shoot && alive)
			{
				//If the agent can not move the animation will stop and idle.
				GetComponent<OTAnimatingSprite>().animationFrameset = "Idle";
			} else if(shoot) {
				Shoot();
			} else if(alive == false){
				Death();
			}
		}

		// Runs every frame while dead, even when paused, so the death zoom keeps going.
		if(!alive)
		{
			Death();
		}
		
		
	}
	void AirFrameControl(float dist)
	{
		// Picks the pose from the ratio of height to dist: above 0.8 jump03, above 0.5 jump02,
		// above 0 jump01, and no change otherwise. Standing on pavement gives a height of 125, so
		// 125/380 ≈ 0.33 shows jump01.
		float height = GetHeight ();
		if (height / dist > 0.8f) {
			GetComponent<OTAnimatingSprite> ().frameName = "jump03";
		} else if (height / dist > 0.5f) {
			GetComponent<OTAnimatingSprite> ().frameName = "jump02";
		} else if (height / dist > 0.0f) {
			GetComponent<OTAnimatingSprite> ().frameName = "jump01";
		} 
		//SINE function for higher jump and more smoothy falling
		moveDirY = 2f * (Mathf.Sin(1.5f - (height / dist)));
		//When falling the movements need to go downwards
		if (IsFalling) {
			moveDirY *= -1;
		}
	}

	void Death()
	{
		// Runs every frame while dead: it shrinks the sprite, puts it 80 above the pavement, stops
		// the smooth camera and centers the view on the character.
		GetComponent<OTAnimatingSprite>().animationFrameset = "Idle0";
		GetComponent<OTAnimatingSprite>().size = new Vector2(80f, 200f);
		transform.position = new Vector3(transform.position.x, GameObject.FindGameObjectWithTag("Pavement").transform.position.y + 80f, transform.position.z);
		Camera.mainCamera.GetComponent<SmoothCamera2d>().enabled = false;
		OT.view.movementTarget = gameObject;
		// Zoom grows by 0.02 per call until it reaches 0.8.
		if(OT.view.zoom < 0.8)
		{
			OT.view.zoom += 0.02f;
		}
		// Above zoom 0.4 the camera clears to black with a fixed culling mask; while zoom is at or
		// below 0.4, each call sets the pause menu's lose flag instead.
		if(OT.view.zoom > 0.4)
		{
			Camera.mainCamera.clearFlags = CameraClearFlags.SolidColor;
			Camera.main.backgroundColor = Color.black;
			Camera.mainCamera.cullingMask = 520;
		}
		else
		{
			GameObject.Find("PauseMenu").GetComponent<PauseMenu>().lose = true;
		}
		Camera.mainCamera.backgroundColor = Color.black;
	}
	

	void UpdateMovement()
	{
		//it needs to move up or down with the same speed as going right and left, so on falling or jumping, the speed will be lower
		//so it has to be higher
		float forSpeed = 1f;
		if (IsFalling || Jump) {
			forSpeed = 0.8f;
		}
		movement = new Vector2 (forSpeed * moveDirX, moveDirY);
		//movement moving with speed
		movement *= Time.deltaTime * speed; 
		transform.GetComponent<OTAnimatingSprite>().position += movement;
		
	}
	
	void UpdateInit()
	{
		// Clearing both flags each frame means direction comes only from input read in this frame.
		isLeft = false;
		isRight = false;
	}
	
	void UpdateControl()
	{
		//with triggers
		//keyclick and check if it isn't blocked by a specific object
		if ((Input.GetKey (KeyCode.A) || Input.GetKey (KeyCode.LeftArrow) || joystick.GetComponent<MineVJ> ().left)) {
			// The block is ignored during a jump, so the character can jump over a rock that
			// blocks it.
			if (!blockedLeft || Jump) {
				isLeft = true;
				//flip horizontal because you move to the left
				if(Time.timeScale != 0)
				{
					transform.GetComponent<OTAnimatingSprite>().flipHorizontal = true;
				}
			} 
		}
		if ((Input.GetKey (KeyCode.D) || Input.GetKey (KeyCode.RightArrow) || joystick.GetComponent<MineVJ> ().right)) {
			if (!blockedRight || Jump) {
				isRight = true;
				if(Time.timeScale != 0)
				{
					transform.GetComponent<OTAnimatingSprite>().flipHorizontal = false;
				}
			}
		}
		// Pressing both directions cancels out to no horizontal movement.
		if (isRight && isLeft) {
			isRight = false;
			isLeft = false;
		}
		//moving up
		//you have to jump
		if ((Input.GetKeyDown (KeyCode.W) || Input.GetKeyDown (KeyCode.UpArrow)) ||
		    buttoncontrol.GetComponent<ButtonBehaviour> ().jump) {
			// A jump needs allowJump, which is set by the ground; the on-screen button flag is
			// cleared so one tap starts only one jump.
			if (allowJump) {
				if (GetComponent<OTAnimatingSprite>().isPlaying) {
					GetComponent<OTAnimatingSprite> ().Pauze ();
				}
				buttoncontrol.GetComponent<ButtonBehaviour>().jump = false;
				Jump = true;
				//BASEJUMP IS THE INITIAL Y POINT ON THE AXIS
				basejump = (transform.GetComponent<OTAnimatingSprite> ().position.y);
			}
		} 
		// A shot needs the character to be grounded (allowJump), canshoot and at least one rifle;
		// shoottime starts the 0.6 second shot pose.
		if((Input.GetKeyDown (KeyCode.Space) || buttoncontrol.GetComponent<ButtonBehaviour>().shoot) && canshoot && allowJump && tazerrifles > 0)
		{
			buttoncontrol.GetComponent<ButtonBehaviour>().shoot = false;
			shoot = true;
			shoottime = Time.time;
			tazerrifles--;
		}

		// Sets timeScale to zero, which skips the Update body until something sets it back.
		if((Input.GetKeyDown (KeyCode.Escape) || Input.GetKeyDown (KeyCode.P)))
		{
			Time.timeScale = 0f;
			GameObject.Find("PauseMenu").GetComponent<PauseMenu>().pause = true;
		}

	}

	void stop()
	{
		canmove = false;
	}

	void Shoot()
	{
		// Works in two steps: the first call freezes movement, switches to Idle2 and spawns the
		// rifle; later calls wait 0.6 seconds, then restore Idle and movement.
		if(GetComponent<OTAnimatingSprite>().animationFrameset != "Idle2")
		{
			stop();
			GetComponent<OTAnimatingSprite>().animationFrameset = "Idle2";
			hitbadguy();
		}
		else if (GetComponent<OTAnimatingSprite>().animationFrameset == "Idle2" && Time.time - shoottime >= 0.6f)
		{
			GetComponent<OTAnimatingSprite>().animationFrameset = "Idle";
			GetComponent<OTAnimatingSprite>().Resume();
			canmove = true;
			shoot = false;
		}
	}

	void hitbadguy()
	{
		GameObject taz = OT.CreateObject("TazerRifle");
		taz.name = "TazerRifle";
	}

	float GetHeight()
	{
		// Height is measured from the centre of the object found with the Pavement tag; a grounded
		// character snapped to pavement + 125 reads 125.
		float distanceToGround = (transform.position.y - (GameObject.FindGameObjectWithTag("Pavement").transform.position.y));
		return distanceToGround;
	}

	void flashing()
	{
		// After 2 seconds the blink ends fully visible. Before that, alpha toggles at each 0.2
		// second mark, at most once per frame, 9 times in all.
		if(Time.time - timedown >= 2f)
		{
			flashingbool = false;
			flashtemp = 0.2f;
			transform.GetComponent<OTAnimatingSprite>().alpha = 1;
		}
		else if(Time.time - timedown >= flashtemp){
			flashtemp += 0.2f;
			if(transform.GetComponent<OTAnimatingSprite>().alpha == 0)
			{
				transform.GetComponent<OTAnimatingSprite>().alpha = 1;
			}else{
				transform.GetComponent<OTAnimatingSprite>().alpha = 0;
			}
		}
	}

	void OnTriggerStay(Collider col)
	{
		// IndexOf(...) == 0 is a name-prefix test, so numbered copies such as "Rock2" also match.
		if (col.name.IndexOf ("startline") == 0) {
			//if you can't go further to the left side of the screen
			blockedLeft = true;
		} 
		// Uses an exact name match, unlike the prefix tests elsewhere.
		if (col.name == "Pavement" && !onempodio) {
			onpav = true;
		}
		if (col.name.IndexOf (balcortree) == 0 && !Jump) {
			// Snaps to collider y + half the sprite height − 15 (120.5 for height 271); the ground
			// block below then sets y to collider y + 125 in the same call, so the next frame
			// matches and is skipped.
			if (Mathf.Approximately (transform.position.y, (col.transform.position.y + 125f))) {

			} else {
				GetComponent<OTAnimatingSprite> ().position = new Vector2 (GetComponent<OTAnimatingSprite> ().position.x, (col.transform.position.y + GetComponent<OTAnimatingSprite> ().size.y / 2f - 15));
				transform.position = new Vector3 (transform.position.x, (col.transform.position.y + GetComponent<OTAnimatingSprite> ().size.y / 2 - 15), transform.position.z);
			}
		}
		// A trap holds the character in the Idle1 frameset for as long as it overlaps.
		if (col.name.IndexOf("Trap") == 0) {
			GetComponent<OTAnimatingSprite>().Pauze();
			GetComponent<OTAnimatingSprite>().animationFrameset = "Idle1";
			movement = new Vector2(0,0);
		}
		// Any ground-like collider ends falling; Pavement and platforms also hold the character at
		// collider y + 125 unless it is jumping.
		if (col.name.IndexOf ("Pavement") == 0 || col.name.IndexOf (balcortree) == 0 || col.name.IndexOf ("Rock") == 0 || col.name.IndexOf ("Trunk") == 0) {
			IsFalling = false;
			wasFalling = false;
			if (col.name.IndexOf ("Pavement") == 0 || col.name.IndexOf (balcortree) == 0) {
				if (!Jump) {
					transform.position = new Vector3 (transform.position.x, (col.transform.position.y + 125f), transform.position.z);
				}
			}
			if (col.name.IndexOf ("Rock") == 0 || col.name.IndexOf ("Trunk") == 0) {
				if (!Jump) {
					// Only rocks block, and only on pavement, on the side where the rock is;
					// trunks and off-pavement contact instead put the character on top.
					if (onpav && transform.position.x > col.transform.position.x && col.name.IndexOf("Trunk") != 0) {
						blockedLeft = true;
					} else if (onpav && transform.position.x < col.transform.position.x && col.name.IndexOf("Trunk") != 0) {
						blockedRight = true;
					} else if(!onpav || col.name.IndexOf("Trunk") == 0) {
						blockedRight = false;
						blockedLeft = false;
						if (col.name.IndexOf ("Rock") == 0) {
							// Top of the obstacle: collider y + half own height + half obstacle
							// height − 15; for a 100-high rock that is y + 135.5 + 50 − 15 = y +
							// 170.5.
							transform.position = new Vector3 (transform.position.x, (col.transform.position.y + (GetComponent<OTAnimatingSprite> ().size.y / 2f) + (col.GetComponent<OTSprite> ().size.y / 2f) - 15), transform.position.z);
						} else {
							onempodio = true;
							onpav = false;
							GetComponent<OTAnimatingSprite>().position = new Vector2(GetComponent<OTAnimatingSprite>().position.x, (col.transform.position.y + (GetComponent<OTAnimatingSprite> ().size.y / 2f) + (col.GetComponent<OTSprite> ().size.y / 2f) - 15));
							transform.position = new Vector3 (transform.position.x, (col.transform.position.y + (GetComponent<OTAnimatingSprite> ().size.y / 2f) + (col.GetComponent<OTSprite> ().size.y / 2f) - 15), transform.position.z); 
						}
					}

				}
			}
			// Only Pavement gives back the jump here.
			if (col.name.IndexOf ("Pavement") == 0) {
				allowJump = true;
			}
			// Restarts an animation paused in the air; the choice of Run or Idle reads keyboard
			// keys only, not the joystick.
			if (!GetComponent<OTAnimatingSprite> ().isPlaying) {
				if (Input.GetKey (KeyCode.D) || Input.GetKey (KeyCode.RightArrow)) {
					GetComponent<OTAnimatingSprite> ().animationFrameset = "Run";
					transform.GetComponent<OTAnimatingSprite> ().flipHorizontal = false;
					GetComponent<OTAnimatingSprite> ().Resume ();
				} else if (Input.GetKey (KeyCode.A) || Input.GetKey (KeyCode.LeftArrow)) {
					GetComponent<OTAnimatingSprite> ().animationFrameset = "Run";
					transform.GetComponent<OTAnimatingSprite> ().flipHorizontal = true;
					GetComponent<OTAnimatingSprite> ().Resume ();
				} else {
					GetComponent<OTAnimatingSprite> ().animationFrameset = "Idle";
					GetComponent<OTAnimatingSprite> ().Resume ();
				}
			}
		}
	}
	void OnTriggerEnter(Collider col)
	{
		if (col.name.IndexOf ("startline") == 0) {
			//if you can't go further to the left side of the screen
			blockedLeft = true;
		} 
		if (col.name.IndexOf ("Pavement") == 0 && !Jump) {
			onpav = true;
			// Finds the collider's object again by name, which gives the first object with that
			// name.
			GetComponent<OTAnimatingSprite>().position = new Vector2 (transform.position.x, GameObject.Find(col.name).transform.position.y + 125f);
		} 
		if (col.name.IndexOf (balcortree) == 0 && !Jump) {
			GetComponent<OTAnimatingSprite> ().position = new Vector2 (GetComponent<OTAnimatingSprite> ().position.x, (col.transform.position.y + GetComponent<OTAnimatingSprite> ().size.y / 2f - 15));
			transform.position = new Vector3 (transform.position.x, (col.transform.position.y + GetComponent<OTAnimatingSprite> ().size.y / 2 - 15), transform.position.z);
		}
		if (col.name.IndexOf ("Rock") == 0 || col.name.IndexOf ("Trunk") == 0) {
			if (!Jump) {
				if(onpav && transform.position.x > col.transform.position.x && col.name.IndexOf("Trunk") != 0)
				{
					blockedLeft = true;
				}else if(onpav && transform.position.x < col.transform.position.x && col.name.IndexOf("Trunk") != 0)
				{
					blockedRight = true;
				}else if(!onpav || col.name.IndexOf("Trunk") == 0) {
					blockedRight = false;
					blockedLeft = false;
					if (col.name.IndexOf ("Rock") == 0) {
						transform.position = new Vector3 (transform.position.x, (col.transform.position.y + (GetComponent<OTAnimatingSprite> ().size.y / 2f) + (col.GetComponent<OTSprite> ().size.y / 2f) - 15), transform.position.z);
					}
					else{
						onempodio = true;
						onpav = false;
						GetComponent<OTAnimatingSprite>().position = new Vector2(GetComponent<OTAnimatingSprite>().position.x, (col.transform.position.y + (GetComponent<OTAnimatingSprite> ().size.y / 2f) + (col.GetComponent<OTSprite> ().size.y / 2f) - 15));
						transform.position = new Vector3 (transform.position.x, (col.transform.position.y + (GetComponent<OTAnimatingSprite> ().size.y / 2f) + (col.GetComponent<OTSprite> ().size.y / 2f) - 15), transform.position.z); 
					}
				}

			}
		}

		// Damage from a bad guy is skipped during a blink or for the last one handled. While
		// falling or invisible, no health is lost but the name is still stored, so later contact
		// with it does nothing.
		if (col.name.IndexOf (badguystring) == 0 && col.name != tmpignore && !flashingbool) {
			if (!IsFalling && !invis) {
				// At zero health a bad guy only clears movement; unlike holes and traps it never
				// starts a blink or sets alive to false.
				if (Camera.mainCamera.transform.GetChild (0).GetComponent<HUD> ().health == 0) {
					movement = new Vector2 (0, 0);
				} else {
					tmpignore = col.name;
					Camera.mainCamera.transform.GetChild (0).GetComponent<HUD> ().health--;
					canmove = true;
					canshoot = true;
				}
			} else {
				tmpignore = col.name;
			}
		}
		// A hole takes one health and starts a 2 second blink that ignores further holes, traps
		// and bad guys; with no health left the character dies.
		if(col.name.IndexOf("Hole") == 0 && !flashingbool)
		{
			GetComponent<OTAnimatingSprite>().Pauze();
			GetComponent<OTAnimatingSprite>().frameName = "Idle1";
			if(Camera.mainCamera.transform.GetChild(0).GetComponent<HUD>().health >= 1)
			{
				Camera.mainCamera.transform.GetChild(0).GetComponent<HUD>().health--;
				flashingbool = true;
				timedown = Time.time;
			}
			else
			{
				movement = new Vector2(0,0);
				alive = false;
			}
		}
		if(col.name.IndexOf("Trap") == 0 && !flashingbool)
		{
			GetComponent<OTAnimatingSprite>().Pauze();
			GetComponent<OTAnimatingSprite>().animationFrameset = "Idle1";
			movement = new Vector2(0,0);
			if(Camera.mainCamera.transform.GetChild(0).GetComponent<HUD>().health >= 1)
			{
				Camera.mainCamera.transform.GetChild(0).GetComponent<HUD>().health--;
				flashingbool = true;
				timedown = Time.time;
			}
			else
			{
				movement = new Vector2(0,0);
				alive = false;
			}
		}
		if(col.name.IndexOf("endline") == 0)
		{
			GameObject.Find("SaveManager").GetComponent<DataSOurce>().MissionsCompleted ++;
			// Levels whose names start with "forrest" use the forest tables, all others the town
			// tables, indexed by the save's current index.
			if(Application.loadedLevelName.IndexOf("forrest") == 0)
			{
				GameObject.Find("SaveManager").GetComponent<DataSOurce>().TimesPlayedForrest[GameObject.Find("SaveManager").GetComponent<DataSOurce>().index]++;
				// The best time is replaced when this run is faster or when no time is stored yet
				// (0).
				if(GameObject.Find("SaveManager").GetComponent<DataSOurce>().recordtimesForrest[GameObject.Find("SaveManager").GetComponent<DataSOurce>().index] > Record || GameObject.Find("SaveManager").GetComponent<DataSOurce>().recordtimesForrest[GameObject.Find("SaveManager").GetComponent<DataSOurce>().index] == 0)
				{
					GameObject.Find("SaveManager").GetComponent<DataSOurce>().recordtimesForrest[GameObject.Find("SaveManager").GetComponent<DataSOurce>().index] = Record;	
				}
			}
			else
			{
				GameObject.Find("SaveManager").GetComponent<DataSOurce>().TimesPlayedTown[GameObject.Find("SaveManager").GetComponent<DataSOurce>().index]++;
				if(GameObject.Find("SaveManager").GetComponent<DataSOurce>().recordtimesTown[GameObject.Find("SaveManager").GetComponent<DataSOurce>().index] > Record || GameObject.Find("SaveManager").GetComponent<DataSOurce>().recordtimesTown[GameObject.Find("SaveManager").GetComponent<DataSOurce>().index] == 0)
				{
					GameObject.Find("SaveManager").GetComponent<DataSOurce>().recordtimesTown[GameObject.Find("SaveManager").GetComponent<DataSOurce>().index] = Record;	
				}
			}
			// Coins collected in this run are added to both the spendable and lifetime totals
			// before the save and win flags are set.
			GameObject.Find("SaveManager").GetComponent<DataSOurce>().CurrentMoney += currentCoins;
			GameObject.Find("SaveManager").GetComponent<DataSOurce>().MoneyCollected += currentCoins;
			GameObject.Find("SaveManager").GetComponent<DataSOurce>().wannasave = true;
			GameObject.Find("PauseMenu").GetComponent<PauseMenu>().win = true;
		}
		// Same animation restart as in OnTriggerStay, for a paused sprite touching any collider.
		if (!GetComponent<OTAnimatingSprite>().isPlaying) {
			if (Input.GetKey (KeyCode.D) || Input.GetKey (KeyCode.RightArrow)) {
				GetComponent<OTAnimatingSprite>().animationFrameset = "Run";
				transform.GetComponent<OTAnimatingSprite> ().flipHorizontal = false;
				GetComponent<OTAnimatingSprite>().Resume();
			} else if (Input.GetKey (KeyCode.A) || Input.GetKey (KeyCode.LeftArrow)) {
				GetComponent<OTAnimatingSprite>().animationFrameset = "Run";
				transform.GetComponent<OTAnimatingSprite> ().flipHorizontal = true;
				GetComponent<OTAnimatingSprite>().Resume();
			}else{
				GetComponent<OTAnimatingSprite>().animationFrameset = "Idle";
				GetComponent<OTAnimatingSprite> ().Resume ();
			}
		}
	}
	void OnTriggerExit(Collider col)
	{
		if (col.name.IndexOf("startline") == 0) {
			//if you can't go further to the left side of the screen
			blockedLeft = false;
		} 
		// Exact match, mirroring the exact Pavement test in OnTriggerStay.
		if(col.name == "Pavement")
		{
			onpav = false;
		}
		// Walking off a platform starts a fall and blocks jumping until ground is touched again.
		if (col.name.IndexOf (balcortree) == 0 && !Jump) {
			IsFalling = true;
			allowJump = false;
		}
		// Leaving a rock or trunk clears both blocks and starts a fall unless the character is
		// still on pavement.
		if (col.name.IndexOf ("Trunk") == 0  || col.name.IndexOf ("Rock") == 0) {
			if (!Jump) {
				onempodio = false;
				if(!onpav)
				{
					IsFalling = true;	
					allowJump = false;
				}
				blockedLeft = false;
				blockedRight = false;
			}
		}
		// Leaving a trap restarts the animation that the trap held paused.
		if (col.name.IndexOf("Trap") == 0) {
			if (Input.GetKey (KeyCode.D) || Input.GetKey (KeyCode.RightArrow)) {
				GetComponent<OTAnimatingSprite>().animationFrameset = "Run";
				transform.GetComponent<OTAnimatingSprite> ().flipHorizontal = false;
				GetComponent<OTAnimatingSprite>().Resume();
			} else if (Input.GetKey (KeyCode.A) || Input.GetKey (KeyCode.LeftArrow)) {
				GetComponent<OTAnimatingSprite>().animationFrameset = "Run";
				transform.GetComponent<OTAnimatingSprite> ().flipHorizontal = true;
				GetComponent<OTAnimatingSprite>().Resume();
			}else{
				GetComponent<OTAnimatingSprite>().animationFrameset = "Idle";
				GetComponent<OTAnimatingSprite> ().Resume ();
			}
		}
	}
}
