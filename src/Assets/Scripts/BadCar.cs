/*
 * Makes a car chase the player's bike upward (moveDirY is 1), matching its speed to the bike's
 * and, at random moments, steering toward the bike's lane. Touching an oil trigger slows it until
 * it catches up again.
 */
using UnityEngine;

public class BadCar : MonoBehaviour {
	
	GameObject player;
	public float speed;
	
	Vector2 movement;
	float moveDirX, moveDirY = 1;
	float destination, maxspeed = 790, lowspeed= 400;
	
	public int curlane;
	bool ismoving, wasRight, wasLeft;
	
	bool oiled;
	
	// Use this for initialization
	void Start () {
		player = GameObject.FindGameObjectWithTag("Player");
		speed = 400;
	}
	
	// Update is called once per frame
	void Update () {
		
		// Far behind the player the car jumps to 1.5 * 790 = 1185, though the branches below can
		// replace that value in the same frame.
		if (player.transform.position.y > transform.position.y + 1000)
		{
			speed = 1.5f *maxspeed;
		}
		
		if (player.GetComponent<AgentBike>().speed > maxspeed - 2 && oiled == false)
		{
			speed = maxspeed;
		}
		else if (player.GetComponent<AgentBike>().speed < lowspeed && oiled == false)
		{
			speed = lowspeed;
		}
		else if (oiled == false)
		{
			if (player.GetComponent<AgentBike>().speed > speed)
			{
				speed += 7;
			}
		}
		else if (oiled == true)
		{
			// After oil the car starts at 300 and gains 10 per frame until it is within 15 of the
			// bike; for a bike at 400 that takes 9 frames.
			speed += 10;
			if (Mathf.Abs(player.GetComponent<AgentBike>().speed - speed) <= 15)
			{
				oiled = false;
			}
		}
		
		if (ismoving == true)
		{
			if (transform.position.x >= destination && wasRight == true || transform.position.x <= destination && wasLeft == true)
			{
				ismoving = false;
				wasLeft = false;
				wasRight = false;
				moveDirX = 0;
			}
	
		}
		else
		{
			Follow();
		}
		
		UpdateMovement();
	}
	
	void UpdateMovement(){
		movement = new Vector2(moveDirX, moveDirY);
		movement *= Time.deltaTime * speed;
		GetComponent<OTSprite>().position += movement;
		
		transform.position = new Vector3(transform.position.x, transform.position.y, 0);
	}
	
	void Follow()
	{
		// Random.Range with int arguments returns 0–99, so a lane change is tried on about 9% of
		// frames.
		if (Random.Range(0, 100) > 90)
		{
			if (player.GetComponent<AgentBike>().curlane > curlane)
			{	
				ChangeLane(1);
				moveDirX = 1.3f;	
				ismoving = true;
				wasRight = true;	
			}
			else if (player.GetComponent<AgentBike>().curlane < curlane)
			{
				ChangeLane(-1);
				moveDirX = -1.3f;
				ismoving = true;
				wasLeft = true;	
			}
		}
	}
	
	void ChangeLane(int dir)
	{
		// Lanes are limited to -1, 0 and 1, centred at x = 270 * lane.
		if (Mathf.Abs(curlane + dir) < 2)
		{
			destination = 270 * (curlane + dir);
			curlane += dir;
		}
	}
	
	
	
	void OnTriggerEnter(Collider col)
	{
		
		if (col.name == "Character")
	   	{
	      	player.GetComponent<AgentBike>().alive = false;
   		}
   		
   		if (col.name.IndexOf("Oil") == 0 || col.name.IndexOf("oil") == 0)
		{
			oiled = true;
			speed = 300;
		}		
	}
}
