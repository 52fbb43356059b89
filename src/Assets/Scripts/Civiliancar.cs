/*
 * Drives a traffic car up the road, or down it when it starts in lane -1, and lets same-direction
 * cars sometimes steer into a neighbouring lane at x = 270 × lane. When it overlaps another car
 * whose name starts with "civil", the leading car's speed triples until they part. Touching the
 * player costs one HUD health, or kills the player at zero health, and starts a 2 second flash
 * after which this car is destroyed. Reaching "endline" removes the car and lowers HighwayInsta's
 * car count.
 */
using UnityEngine;

public class Civiliancar : MonoBehaviour {
	public float speed = 290; 
	private float initspeed;
	public bool antitheto;
	public int curlane;
	private float moveDirX;
	private float moveDirY =  1;
	private float destination;
	private bool wasRight;
	private bool wasLeft;
	private bool ismoving;
	private bool flashingbool;           
	private float flashtemp = 0.2F;   
	private GameObject player;
	private GameObject Bad;
	private int counter;
	private float timedown;     
	private Vector2 movement;
	
	// Use this for initialization
	void Start () {
		initspeed = speed;
		if (curlane == -1) {
			antitheto = true;
			moveDirY = -1;
			GetComponent<OTSprite>().flipVertical = false;
		}
		
		player = GameObject.FindGameObjectWithTag("Player");
		Bad = GameObject.Find("BadTruck");
	}
	
	// Update is called once per frame
	void Update () {
		if (flashingbool) {
			flashing();	
		} else {
		
		GetComponent<BoxCollider>().size = new Vector3(1.0F,0.9F,4.0F);
		if (ismoving) {

			// wasRight or wasLeft picks the test, so the lane change ends once x reaches or passes
			// destination in the direction travelled.
			if (((transform.position.x >= destination) && wasRight) || ((transform.position.x <= destination) && wasLeft)){
				ismoving = false;
				wasLeft = wasRight = false;
				moveDirX = 0;
			}
		} else if (!antitheto) {
			// Range(0,100) yields 0 to 99, so once counter reaches 400, each frame has a 29 in 100
			// chance of a lane change, and only when the car is more than 300 units from the
			// player vertically.
			if (Random.Range(0,100) > 70 && counter >= 400) {
				counter = 0;
				if (Mathf.Abs(player.transform.position.y - transform.position.y) > 300) {
					if (Random.Range(0,100) >= 50 && curlane != 1) {
						ChangeLane(1);
						wasRight = true;
						moveDirX = 0.8f;
						ismoving = true;
					} else if (curlane != 0) {
						ChangeLane(-1);
						wasLeft = true;
						moveDirX = -0.8f;
						ismoving = true;
					}
				}
				
			} else {
				counter++;
			}
		}
		
		UpdateMovement();
		}
	}
	
	private void UpdateMovement()
	{
		movement = new Vector2 (moveDirX, moveDirY); 
		// At speed 290 and 0.02 s per frame, the car moves 5.8 units along y, and 4.64 along x
		// while changing lane.
		movement *= Time.deltaTime * speed;		
		transform.GetComponent<OTSprite>().position += movement;
		transform.position = new Vector3(transform.position.x, transform.position.y,0);
	}
	
	private void ChangeLane(int dir)
	{
		if (Mathf.Abs(curlane+dir) < 2) {
			destination = 270 * (curlane + dir);
			curlane+=dir;
		} 
	}
	
	
	private void flashing()
	{
		if (Time.time - timedown >= 2.0F) {
			Destroy (this.transform.gameObject);
		} else {
		// flashtemp advances by 0.2 at each toggle, so alpha flips every 0.2 s until the 2 s limit
		// is reached.
		if (Time.time - timedown >= flashtemp) {
			flashtemp += 0.2F;
			if (transform.GetComponent<OTSprite>().alpha == 0)
			{
				transform.GetComponent<OTSprite>().alpha = 1;
			} else {
				transform.GetComponent<OTSprite>().alpha = 0;
			}
		}
		}

	} 
	
	void OnTriggerStay(Collider col)
	{
		if (col.name.IndexOf("civil") == 0) {
			if (transform.position.y > col.transform.position.y)
				speed = initspeed * 3;
		}
	}
	
	void OnTriggerExit(Collider col)
	{
		if (col.name.IndexOf("civil") == 0) {
			if (transform.position.y > col.transform.position.y)
				speed = initspeed;
		}
	}
	
	void OnTriggerEnter(Collider col)
	{
		if (!flashingbool) {
			if (col.name == "Character") {
				if (Camera.mainCamera.GetComponentInChildren<HUD>().health == 0) {
					player.GetComponent<AgentBike>().alive = false;
				} else {
					
					Camera.mainCamera.GetComponentInChildren<HUD>().health --;
					flashingbool = true;
					timedown = Time.time;
					player.GetComponent<AgentBike>().speed = 380;
					player.GetComponent<AgentBike>().flashingbool = true;
					player.GetComponent<AgentBike>().timedown = Time.time;
				}
			}
			if (col.name == "BadTruck") {
				Bad.GetComponent<BadCar>().speed -= 100;
			}
		
			if (col.name == "endline") {
				Destroy (transform.gameObject,1f);
				Camera.mainCamera.GetComponent<HighwayInsta>().Curcivil --;	
			}
		}
	}
}
