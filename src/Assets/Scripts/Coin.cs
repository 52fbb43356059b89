/*
 * A coin pulses its alpha between 0.5 and 1 while time runs and stays at z = -2 on Highway.
 * Touching the player adds to the matching controller's coin count on Town, forrest or Highway; on
 * Wall, the count is credited when the coin is destroyed. Coins overlapping traps or holes drift
 * upward, and those overlapping balconies or windows drift sideways. After more than 300 such
 * steps, the coin is replaced by a mirrored copy and flagged so that it is not credited.
 */
using UnityEngine;

public class Coin : MonoBehaviour {
	private float alphamodifier;
	private int counter;
	private bool relocated;
	// Use this for initialization
	void Start () {
		alphamodifier = -0.05f;
		GetComponent<SphereCollider>().radius = 0.3f;
	}
	
	void Update()
		{
		if (Time.timeScale != 0) {
			// The direction flips at either bound: 1, 0.95 … 0.5, then back up. Steps are per
			// frame, so the pulse rate follows the frame rate.
			if (GetComponent<OTSprite>().alpha <= 0.5f || GetComponent<OTSprite>().alpha >= 1){
					alphamodifier *= -1;
			}
			GetComponent<OTSprite>().alpha += alphamodifier;
		    if (Application.loadedLevelName == "Highway" && !Mathf.Approximately(transform.position.z, -2f))
			{
				transform.position = new Vector3(transform.position.x,transform.position.y , -2);
			}
		}
	}		

	
	void OnDestroy()
	{
		// The loading check stops scene teardown from crediting coins, and `relocated` stops
		// replacements from being credited.
		if (Application.loadedLevelName == "Wall" && !Application.isLoadingLevel && !relocated) {
			GameObject.Find("Character").GetComponent<Armature>().currentCoins ++;
		}
	}
	
	void OnTriggerStay(Collider col)
	{
		// An `IndexOf` result of 0 means the name starts with that text.
		if (col.name.IndexOf("Trap") == 0 || col.name.IndexOf("Hole") == 0) {
					transform.position += new Vector3 (0,10,0);
		}
		if (col.name.IndexOf("balcony") == 0 || col.name.IndexOf("window") == 0) {
			// A coin right of the obstacle moves right up to x 400 and then left; a coin left of
			// it moves left down to x -400 and then right. At equal x the coin does not move.
			if (col.transform.position.x < transform.position.x && transform.position.x <= 400) {
				transform.position += new Vector3 (10, 0, 0);
			} else if (col.transform.position.x < transform.position.x && transform.position.x > 400){
				transform.position += new Vector3 (-10, 0, 0);
			} else if (col.transform.position.x > transform.position.x && transform.position.x >= -400){
				transform.position += new Vector3 (-10, 0, 0);
			} else if (col.transform.position.x > transform.position.x && transform.position.x < -400){
				transform.position += new Vector3 (10, 0, 0);
			}
			// The counter accumulates across all balcony or window overlaps and resets only here.
			if (counter > 300) {
				GameObject coin = OT.CreateObject("Coin");
				// The new coin's x is mirrored when |x| > 100 and is otherwise 300: for example,
				// 250 becomes -250 and 50 becomes 300.
				coin.transform.position = new Vector3 ((transform.position.x > 100 )? -transform.position.x : ((transform.position.x < -100)?  -transform.position.x : 300), transform.position.y, -2);
				coin.name = name; 
				counter = 0;
				relocated = true;
				Destroy(this.gameObject);
			}
			counter ++;
		}
	}
	
	void OnTriggerEnter(Collider col)
	{
		// These levels match the object "character", while Highway matches "Character".
		if (col.name == "character" && (Application.loadedLevelName == "Town" || Application.loadedLevelName == "forrest")) {
			GameObject.Find("character").GetComponent<AgentController>().currentCoins ++;
			Destroy (this.gameObject);
		}
		if (col.name == "Character" && Application.loadedLevelName == "Highway") {
			GameObject.Find("Character").GetComponent<AgentBike>().currentCoins ++;
			Destroy (this.gameObject);
		}
	}
}
