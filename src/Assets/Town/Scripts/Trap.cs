using UnityEngine;

public class Trap : MonoBehaviour {
	// Use this for initialization

	void Start () 
	{
		
	}
	
	// Update is called once per frame
	void Update () 
	{
		
	}
	void OnTriggerEnter(Collider col)
	{
		if(col.name=="character")
			GetComponent<OTAnimatingSprite>().PlayOnce("Traping");
	}
}
