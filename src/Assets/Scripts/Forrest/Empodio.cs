/*
 * Sets offset to 0.9 of the x position plus half the sprite width.
 */
using UnityEngine;


public class Empodio : MonoBehaviour {
	
		
		public float offset;
		
		
		private BoxCollider tcollider;
		
		float x, y, z;
		float cx, cy, cz;
		
		
		
	// Use this for initialization
	void Start ()
	{
			offset = .9f*transform.position.x + GetComponent<OTSprite>().size.x/2;
	}
	
}
