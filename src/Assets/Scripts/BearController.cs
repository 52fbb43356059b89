/*
 * Each frame the bear walks left at `speed` units per second unless a state flag takes over, and
 * the flags are checked in priority order: tased, then punching, then flashing. Touching the
 * player character starts flashing, and a second bear is also spawned if the character is falling;
 * if the HUD health is zero, touching it starts the punch sequence instead. A collider whose name
 * starts with "Tazer" sets `isshooted`. That plays "tazzed", then `death` plays "dead", counts a
 * stunned enemy and removes the bear two seconds later. Each path that destroys the bear
 * decrements the spawner's `CurBadGuys`, which `summonahead` increments.
 */
using UnityEngine;

public class BearController : MonoBehaviour {
	public  bool isshooted;                
	private bool alive = true;           
	private bool punched;                
	private bool ispunching;    
	private bool flashingbool;           
	private Vector3 movement;
	public float speed = 300; 
	private float timedown;  
	private float flashtemp = 0.2F;   
	// Use this for initialization
	void Start () {
		this.transform.GetChild(0).GetComponent<OTAnimatingSprite>().worldBounds = OT.view.worldBounds;
		this.transform.GetChild(0).GetComponent<OTAnimatingSprite>().animation = OT.AnimationByName("BlackAgentWalk");
		// The punch sprite, a grandchild under child 1, stays invisible until the punch starts.
		this.transform.GetChild(1).GetChild(0).GetComponent<OTAnimatingSprite>().alpha = 0.0F;
	}
	
	void Update () {
		// `isshooted` is tested first, so a tazer hit overrides punching or flashing.
		if (alive) {
			if (isshooted) {
				tazed();
			} else if (ispunching) {
				Punch ();
			} else if (flashingbool) {
				flashing();
			} else {
				UpdateMovement ();
				// Any failure, such as child 0 having no BoxCollider, is swallowed; x and y become
				// 0.8 and z is copied from the root collider.
				try {
					this.transform.GetChild(0).GetComponent<BoxCollider>().size = new Vector3(0.8F,0.8F,this.GetComponent<BoxCollider>().size.z);
				} catch {}
				// The bear despawns once it is more than 1000 units behind the character: with the
				// character at 5000, a bear at 3999 is removed.
				if(this.transform.position.x < GameObject.Find("character").transform.position.x-1000)
				{
					Camera.mainCamera.GetComponent<BadGuysInstaniate>().CurBadGuys --;
					Destroy(this.gameObject);
				}
			}
		} else {
			death ();
		}
	}
	
	private void UpdateMovement()
	{
		movement = new Vector3 (-1, 0, 0); 
		// With speed 300 and a 0.02 s frame, the bear moves 6 units left.
		movement *= Time.deltaTime * speed;		
		this.transform.position += movement;
	}
	
	private void flashing()
	{
		// `timedown` is stamped on contact, so after two seconds the character's `tmpignore` is
		// cleared and the bear is removed.
		if (Time.time - timedown >= 2.0F) {
			GameObject.Find("character").GetComponent<AgentController>().tmpignore = "";
			Camera.mainCamera.GetComponent<BadGuysInstaniate>().CurBadGuys --;
			Destroy (this.transform.gameObject);
		} else {
			// `flashtemp` advances 0.2, 0.4, 0.6 and so on, toggling visibility about every 0.2 s,
			// or roughly ten times before removal.
			if (Time.time - timedown >= flashtemp) {
				flashtemp += 0.2F;
				// Only an exact 0 counts as hidden; any other alpha is set to 0.
				if (this.transform.GetChild(0).GetComponent<OTAnimatingSprite>().alpha == 0)
				{
					this.transform.GetChild(0).GetComponent<OTAnimatingSprite>().alpha = 1;
				} else {
					this.transform.GetChild(0).GetComponent<OTAnimatingSprite>().alpha = 0;
				}
			}
		}
		
	}
	
	private void summonahead()
	{
		GameObject badguy = OT.CreateObject("Bear");
		badguy.name = this.name + "b";
		// The copy is placed 1000 units to the right at the same y and z, and the counter
		// increment balances the decrement made when either bear is removed.
		badguy.transform.position = new Vector3 (this.transform.position.x + 1000.0F, this.transform.position.y, this.transform.position.z); 
		Camera.mainCamera.GetComponent<BadGuysInstaniate>().CurBadGuys ++;
	}

	void OnTriggerEnter(Collider col)
	{
		// A tased bear ignores the character, while the tazer test below runs independently in the
		// same call.
		if (col.name == "character" && !isshooted) {
			if (col.GetComponent<AgentController>().IsFalling) {
				flashingbool = true;
				timedown = Time.time;
				summonahead();
			}
			else if (Camera.mainCamera.GetComponentInChildren<HUD>().health != 0) {
				flashingbool = true;
				timedown = Time.time;
			} else {
				this.transform.GetChild(1).GetChild(0).GetComponent<OTAnimatingSprite>().alpha = 1.0F;
				ispunching = true;
				Punch();
			}
		}
		if (col.name.IndexOf("Tazer") == 0) {
			isshooted = true;
		}
	}
	
	// asking to destroy
	private void death() {
		// `death` runs every frame once `alive` is false, and the frameset check limits the setup
		// block to the first pass.
		Transform bg = this.transform.GetChild(0);
		Destroy(this.GetComponent<BoxCollider>());
		if (bg.GetComponent<OTAnimatingSprite>().animationFrameset != "dead") {
			GameObject.Find("SaveManager").GetComponent<DataSOurce>().stunnedEnemies ++;
			bg.GetComponent<OTAnimatingSprite>().PlayOnce("dead");
			// The sprite grows by 65 by 40 and the bear is set 30 units above the Pavement object.
			bg.GetComponent<OTAnimatingSprite>().size += new Vector2(65F,40F);
			this.transform.position = new Vector3(this.transform.position.x,GameObject.Find("Pavement").transform.position.y + 30F,this.transform.position.z);
			bg.transform.localPosition = new Vector3(0,0,0);
		}

		// `timedown` was stamped in `tazed` when the tazed animation ended, so the dead pose lasts
		// two seconds.
		if (Time.time - timedown > 2) {
			Camera.mainCamera.GetComponent<BadGuysInstaniate>().CurBadGuys --;
			Destroy (this.transform.gameObject);
		}
	}
	
	private void tazed()
	{
		Transform bg = this.transform.GetChild(0);
		if (bg.GetComponent<OTAnimatingSprite>().animationFrameset != "tazzed") {
			// Removing child 1 drops the punch sprite; this runs once, because the frameset reads
			// "tazzed" afterwards.
			Destroy(transform.GetChild(1).transform.gameObject);
			bg.GetComponent<OTAnimatingSprite>().PlayOnce("tazzed");
		}
		// The bear is marked dead only after the tazed animation finishes playing.
		if (!bg.GetComponent<OTAnimatingSprite>().isPlaying){
			alive = false;                       
			timedown = Time.time;
		}
 	}
	
	private void Punch()
	{
		speed = 0;
		// The sequence is skipped while the character's `shoot` is true; otherwise the character
		// can neither move nor shoot.
		if (!GameObject.Find("character").GetComponent<AgentController>().shoot) {
			GameObject.Find("character").GetComponent<AgentController>().canmove = false;
			GameObject.Find("character").GetComponent<AgentController>().canshoot = false;
			
			// Once the bear's own sprite stops playing, every "enemy"-tagged object's
			// BadGuyController speed is zeroed.
			if (!this.transform.GetChild(0).GetComponent<OTAnimatingSprite>().isPlaying) {
				GameObject[] badguys = GameObject.FindGameObjectsWithTag("enemy");
				foreach (GameObject badguy in badguys) {
					badguy.GetComponent<BadGuyController>().speed = 0;
				}
			}
			// The first call starts "punch" once; later calls wait for frame "slap 4" and then
			// mark the character dead.
			if (!punched) {
				punched = true;
				this.transform.GetChild(1).GetComponentInChildren<OTAnimatingSprite>().PlayOnce("punch");			
			} else if (this.transform.GetChild(1).GetComponentInChildren<OTAnimatingSprite>().frameName == "slap 4") {
				GameObject.Find("character").GetComponent<AgentController>().alive = false;			
			}
		}
		
	}
}
