/*
 * Start picks BoxCollider size and center by scene name; Update then writes them onto the
 * BoxCollider every frame.
 */
using UnityEngine;

public class InitPavment : MonoBehaviour {

	private float x;
	private float y;
	private float z;
	private float cx;
	private float cy;
	private float cz;
	// Use this for initialization
	void Start () 
	{
	// "Town" gets a box 10 long; every other scene gets one 50 long, shifted 5 forward.
	if(Application.loadedLevelName=="Town")
	{
		x=1;
		y=0.35f;
		z=10;		
		cx=0f;
		cy=-0.35f;
		cz=0f;
		
	}
	else
	{
		x=1;
		y=0.4f;
		z=50;		
		cx=0f;
		cy=-0.5f;
		cz=5f;	
	}
	}
	
	void Update()
	{
		GetComponent<BoxCollider>().size=new Vector3(x,y,z);	
		GetComponent<BoxCollider>().center=new Vector3(cx,cy,cz);	
	}
}
