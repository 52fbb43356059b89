using UnityEngine;

public class Pot : MonoBehaviour {
	//Geo Var
	private GameObject player;
	private Vector2 movement;
	
	//Speed
	private float speed = 700;
	
	// Use this for initialization
	void Start () {
		//Set Collider Shape
		GetComponent<SphereCollider>().center = new Vector3(-0.1f,-0.15f,4);
		GetComponent<SphereCollider>().radius = 0.35f;
		
		//Obj of Main Character
		player = GameObject.Find("Character");
		
	}
	
	// Update is called once per frame
	void Update () {
		//If Pot has gone out of current scene, destory it and reduce number of generated pot
		Vector3 curpos = transform.position;	
		if(curpos.y < player.transform.position.y - 700)
		{
			Destroy(gameObject);
			Camera.mainCamera.GetComponent<WallBehaviour>().curpot--;
		}
		UpdateMovement();
	}
	
	// Update Position
	void UpdateMovement ()
	{
		//Direction
		movement = new Vector2(0,-1);
		//Speed
		movement *= Time.deltaTime * speed;
		//Update
		transform.GetComponent<OTAnimatingSprite>().position += movement;
	}
	
	//Hit Character
	void OnTriggerEnter (Collider col)
	{
		if(col.name == "MainBody")
		{
			//Remove Pot
			Camera.mainCamera.GetComponent<WallBehaviour>().curpot--;
			//Destroy Pot
			GetComponent<OTAnimatingSprite>().animationFrameset = "Break";
			GetComponent<OTAnimatingSprite>().numberOfPlays = 1;
			GetComponent<OTAnimatingSprite>().looping = false;
			GetComponent<OTAnimatingSprite>().destroyWhenFinished = true;

	
		}
	}
}
