using UnityEngine;

public class Tazer : MonoBehaviour 
{
	public float speed = 1500, distance = 1000;
	private float initialx;
	private GameObject player;
	private string badguystring;
	private int dir;
	
	// Use this for initialization
	void Start () 
	{
		//set the string for badguygameobjects
		if (Application.loadedLevelName == "Town")
		{
			badguystring = "BadGuy";
		}
		else
		{
			badguystring = "Bear";
		}
		player = GameObject.Find("character");
		//ajust the direction according to the flip of the character
		if (player.GetComponent<OTAnimatingSprite>().flipHorizontal)
		{
			dir = -1;
			// Spawns at the player's front edge, half the sprite width out on the side it faces
			// and 80 units up; dir sets the travel sign.
			transform.position = new Vector3(player.transform.position.x - player.GetComponent<OTAnimatingSprite>().size.x/2 ,player.transform.position.y +80,0);
		}
		else
		{
			dir = 1;
			transform.position = new Vector3(player.transform.position.x + player.GetComponent<OTAnimatingSprite>().size.x/2 ,player.transform.position.y +80,0);
		}
		//remember the position the tazer was fired from
		initialx = transform.position.x;
	}
	
	// Update is called once per frame
	void Update () 
	{
		//if the tazer hasn't fly for 1000 units, make it fly
		if(Mathf.Abs(transform.position.x - initialx) < distance)
		{
			// At speed 1500 the default 1000 units take about 0.67 s.
			transform.position += new Vector3(dir*speed*Time.deltaTime,0,0);
		}
		else{
			//if the tazer has passed 1000 units, destroy it
			Destroy(transform.gameObject);
			
		}
	}
	
	//if the tazer collides with a badguy, stop and hide the tazer and destroy it
	void OnTriggerEnter(Collider col)
	{
		// Prefix match, so any name starting with the string counts.
		if (col.name.IndexOf(badguystring) == 0)
		{
			// For the 0.1 s before destruction the tazer is hidden and all but stopped.
			speed = 0.1f;
			GetComponent<OTSprite>().alpha = 0.0f;
			Destroy(transform.gameObject, 0.1f);
		}
	}
}
