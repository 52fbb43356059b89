/*
 * Controls an enemy that walks toward negative x at speed units per second and reacts to the
 * player character. Each frame, Update runs one behaviour in priority order: tazed, punching,
 * blinking out, or walking with a despawn check. OnTriggerEnter sets the flags that choose among
 * them. Each Destroy of the enemy in this class is preceded by a decrement of CurBadGuys on the
 * main camera's BadGuysInstaniate component, and summonahead increments it for every enemy it
 * spawns.
 */
using UnityEngine;

public class BadGuyController : MonoBehaviour {
	
	public float speed = 300.0f;
	public bool alive = true;
	public bool isshooted;
	
	bool punched;
	
	Vector3 movement; 
	bool ispunching, flashingbool;
	float flashtemp = 0.2f, timedown;
	
	int safenumber;
	
	// Use this for initialization
	void Start () {
		
		transform.GetChild(0).GetComponent<OTAnimatingSprite>().worldBounds = OT.view.worldBounds;
		
		transform.GetChild(0).GetComponent<OTAnimatingSprite>().animation = OT.AnimationByName("BlackAgentWalk");
		
		GameObject player = GameObject.FindGameObjectWithTag("Player");
		
		// An enemy walking left is removed once it is 800 units behind the character's x.
		safenumber = -800;
		// An enemy spawned to the left of the player is discarded at once.
		if (transform.position.x < player.transform.position.x)
		{
			Camera.mainCamera.GetComponent<BadGuysInstaniate>().CurBadGuys--;
	
			Destroy(this.gameObject);
		}
	}
	
	// Update is called once per frame
	void Update () {
		if (Time.timeScale != 0)
		{
			if (alive == true)
			{
				// Only one behaviour runs per frame, and a Tazer hit takes priority over punching
				// and blinking.
				if (isshooted == true)
				{
					tazed();
				}
				else if (ispunching == true)
				{
					Punch();
				}
					
				else if (flashingbool == true)
				{
					flashing();
				}
				else
				{
					UpdateMovement();
				
					// Either collider may be missing, so any exception from this resize is
					// ignored.
					try
					{
					transform.GetChild(0).GetComponent<BoxCollider>().size = new Vector3(0.8f, 0.8f, GetComponent<BoxCollider>().size.z);	
					}
					catch{}
					// With speed > 0 the enemy moves left and is removed after passing x =
					// character.x - 800; the second test handles a negative speed.
					if (transform.position.x < GameObject.Find ("character").transform.position.x + safenumber && speed > 0) 	
					{
						Camera.mainCamera.GetComponent<BadGuysInstaniate>().CurBadGuys -= 1;
						Destroy(transform.gameObject);
					}
					else if (transform.position.x > GameObject.Find ("character").transform.position.x + safenumber && speed < 0)
					{
						Camera.mainCamera.GetComponent<BadGuysInstaniate>().CurBadGuys -= 1;
						Destroy(transform.gameObject);
					}
				}
				
			}
			else
			{
				death();
			}
		}
	}
	
	void UpdateMovement(){
		movement = new Vector3(-1, 0, 0);
		movement *= Time.deltaTime * speed;
		transform.position += movement;
	}
	
	/// <summary>
	/// Blinks the body sprite and the sprite under child 1 between alpha 0 and 1 every 0.2 s after
	/// timedown. After 2 s it clears the character's tmpignore, lowers the enemy count and destroys
	/// the enemy.
	/// </summary>
	void flashing()
	{
		if (Time.time - timedown >= 2)
		{
			GameObject.Find("character").GetComponent<AgentController>().tmpignore = string.Empty;
			Camera.mainCamera.GetComponent<BadGuysInstaniate>().CurBadGuys -= 1;
			Destroy(transform.gameObject);
		}
		else if (Time.time - timedown >= flashtemp)
		{
			flashtemp += 0.2f;
		
			if (transform.GetChild(0).GetComponent<OTAnimatingSprite>().alpha  == 0)
			{
				transform.GetChild(0).GetComponent<OTAnimatingSprite>().alpha = 1;
				transform.GetChild(1).GetChild(0).GetComponent<OTAnimatingSprite>().alpha = 1;				
			}
			else
			{
				transform.GetChild(0).GetComponent<OTAnimatingSprite>().alpha = 0;
				transform.GetChild(1).GetChild(0).GetComponent<OTAnimatingSprite>().alpha = 0;	
			}
		}
	}
	
	/// <summary>
	/// Spawns another enemy 1000 units ahead on x, named after this one plus b, and adds it to the
	/// count.
	/// </summary>
	void summonahead()
	{
		GameObject badguy = OT.CreateObject("BadGuy");		
		badguy.name = this.name + "b";
		badguy.transform.position = new Vector3(this.transform.position.x + 1000, this.transform.position.y, this.transform.position.z);	
		Camera.mainCamera.GetComponent<BadGuysInstaniate>().CurBadGuys++;
	}
	
	void OnTriggerEnter(Collider col)
	{
		// Trigger names starting with Pavement or Coin are ignored.
		if (col.name.IndexOf("Pavement") != 0 && col.name.IndexOf("Coin") != 0)
		{
		//te dwa momenty bohater uderza w nich
			if (col.name == "character" && isshooted == false)
		   	{
		   		
		   		// A falling character makes this enemy blink out and spawns another ahead.
		   		// Otherwise, if the HUD still shows health, the enemy just blinks out; at zero
		   		// health it starts punching.
		   		if (col.GetComponent<AgentController>().IsFalling == true)
		   		{
		   			flashingbool = true;
					timedown = Time.time;		
					summonahead();
		   		}
		   		else if (Camera.mainCamera.GetComponentInChildren<HUD>().health != 0)
		   		{
					flashingbool = true;
					timedown = Time.time;
				}
				else
				{
					ispunching = true;
					Punch();
				}
	        	
	       	}
	       	
	       	if (col.name.IndexOf("Tazer") == 0)
	       	{
	       		isshooted = true;
	       	}
		}
	}
	
	void death()
	{
		Transform child = this.transform.GetChild(0);
		Destroy (this.GetComponent<BoxCollider>());
		
		this.transform.GetChild(0).GetComponent<OTAnimatingSprite>().collidable = false;
		Destroy(this.transform.GetChild(0).GetComponent<BoxCollider>());
		
		// The frameset check limits the stat increment, the sprite growth of 65 by 40, and the
		// drop to pavement height + 30 to frames where dead is not yet the current frameset.
		if (child.GetComponent<OTAnimatingSprite>().animationFrameset != "dead")
		{
			// statystyki
			GameObject.Find("SaveManager").GetComponent<DataSOurce>().stunnedEnemies++;
			child.GetComponent<OTAnimatingSprite>().PlayOnce("dead");	
			child.GetComponent<OTAnimatingSprite>().size += new Vector2(65, 40);
			transform.position = new Vector3(transform.position.x, GameObject.FindGameObjectWithTag("Pavement").transform.position.y + 30, transform.position.z);
			child.transform.localPosition = new Vector3(0, 0, 0);
		}
		
		 // timedown was set when the tazed animation stopped, so the body stays for 2 s before
		 // removal.
		 if (Time.time - timedown > 2)
		 {
		 	Camera.mainCamera.GetComponent<BadGuysInstaniate>().CurBadGuys -= 1;
			Destroy(transform.gameObject);
		 }
	}
	
	/// <summary>
	/// While dead is not the current frameset, this destroys the colliders, destroys child 1 (whose
	/// sprite Punch animates) and plays tazzed once. When that animation stops, alive becomes false
	/// and Update switches to death.
	/// </summary>
	void tazed()
	{
		Transform child = this.transform.GetChild(0);
		Destroy (this.GetComponent<BoxCollider>());
		
		this.transform.GetChild(0).GetComponent<OTAnimatingSprite>().collidable = false;
		Destroy(this.transform.GetChild(0).GetComponent<BoxCollider>());
		
		if (child.GetComponent<OTAnimatingSprite>().animationFrameset != "tazzed")
		{
			Destroy(this.transform.GetChild(1).transform.gameObject);
			child.GetComponent<OTAnimatingSprite>().PlayOnce("tazzed");
		}
	  	
	  	if (child.GetComponent<OTAnimatingSprite>().isPlaying == false)
	  	{
	  		alive = false;
			timedown = Time.time;
	  	}
	}
	
	/// <summary>
	/// Sets speed to 0 for this enemy and for every enemy-tagged object, each of which must carry
	/// BadGuyController. It also disables the character's moving and shooting unless the character
	/// is shooting. The arm sprite plays punch once, and on frame punch 03 it returns to the arm
	/// frameset and sets the character's alive to false; punched keeps the punch from replaying.
	/// </summary>
	void Punch()
	{
		speed = 0;
		
		//w momencie gdy bohater sie spotyka z przeciwnikiem nie wlacza mu dwoch wstrzasow!!!
		if (GameObject.Find("character").GetComponent<AgentController>().shoot == false)
		{
			// ustawia czlowieka tak jakby gral w tyle animacji bo nie widziec
			GameObject.Find("character").GetComponent<AgentController>().canmove = false;
			GameObject.Find("character").GetComponent<AgentController>().canshoot = false;
			
			//Stop nogi przeciwnika
			if (transform.GetChild(0).GetComponent<OTAnimatingSprite>().isPlaying == true)
			{
				transform.GetChild(0).GetComponent<OTAnimatingSprite>().Pauze();
				
				GameObject[] badguys = GameObject.FindGameObjectsWithTag("enemy");
				foreach( GameObject badguy in badguys) 
				{
					badguy.GetComponent<BadGuyController>().speed = 0;
				}
				
			}
			// atak
			if (transform.GetChild(1).GetComponentInChildren<OTAnimatingSprite>().animationFrameset != "punch" && punched != true)
			{
				transform.GetChild(1).GetComponentInChildren<OTAnimatingSprite>().PlayOnce("punch");
			}
			else if (transform.GetChild(1).GetComponentInChildren<OTAnimatingSprite>().frameName == "punch 03")
			{
				transform.GetChild(1).GetComponentInChildren<OTAnimatingSprite>().animationFrameset = "arm";
				GameObject.Find("character").GetComponent<AgentController>().alive = false;
				punched = true;
			}
		}
	}
}
