/*
 * A horizontal on-screen joystick: each frame it reads touches (Android) or the mouse over its
 * GUITexture, moves the object's x within restrictionx of its start position, and snaps back on
 * release or far-off input. It sets left or right when the object sits over 0.02 off centre;
 * because DetectLeftRight runs before the move, the flags reflect the previous frame's position.
 */
using UnityEngine;

public class MineVJ : MonoBehaviour {
	// Neutral position :
	float initialx;
	float initialy;
	float initialz;

	public float restrictionx= 0.1f; // restriction axis for x	
	public bool left=false;
	public bool right=false;
	private GUITexture guitexture;
	
	void Start()
	{
		guitexture = GetComponent<GUITexture>();
		initialx=transform.position.x;
		initialy=transform.position.y;
		initialz=transform.position.z;


		// The square side is min(width/8.5, height/6.4) but at least 80 px; on 800x480 that gives
		// min(94.1, 75) = 75, so 80.
		guitexture.pixelInset=new Rect(0f,0,Mathf.Max(Mathf.Min(Screen.width/8.5f,Screen.height/6.4f),80)
		                               ,Mathf.Max(Mathf.Min(Screen.width/8.5f,Screen.height/6.4f),80));

	}
	
	void Update () 
	{
		DetectLeftRight();
		// --------------------------------------------
		
		// Touch Platform Control :
		// -----------------------
		
		if(Application.platform == RuntimePlatform.Android) 
		{
			if(Input.touches.Length > 0)
			{
				foreach(Touch tch in Input.touches)
				{
					if(guiTexture.HitTest(tch.position))
					{
						if(tch.phase == TouchPhase.Ended || tch.phase == TouchPhase.Canceled)
							VJResetPostition();
						if(tch.phase == TouchPhase.Moved)
							VJUpdatePostition(tch.position.x);
					}
				}
			}
		}
		
		// Computer Platform :
		// -----------------------
		else
		{
			if(Input.GetMouseButton(0))
			{
				if(guiTexture.HitTest(Input.mousePosition))
				{

					VJUpdatePostition(Input.mousePosition.x);
				}
				else
				{
					VJResetPostition();
				}
			}
			if(Input.GetMouseButtonUp(0))
			{
				VJResetPostition();
			}
		}



		// Final clamp keeps x within ±restrictionx of the start.
		if(transform.position.x>initialx+restrictionx)
		{ transform.position=new Vector3(initialx+restrictionx,initialy,initialz); }
		else if(transform.position.x<initialx-restrictionx)
		{ transform.position=new Vector3(initialx-restrictionx,initialy,initialz); }
		
	}
	
	private void DetectLeftRight()
	{

		// 0.02 is a dead zone around centre.
		if(transform.position.x>initialx+0.02f)
		{ right=true; left=false; }
		else if(transform.position.x<initialx-0.02f)
		{ left=true; right=false; }
		else
		{
			right=false;
			left=false;
		}
	}

	private float fP2S(float x)
	{
		// Converts pixels to a fraction of screen width, e.g. 400 px on an 800-wide screen gives
		// 0.5.
		return (x/Screen.width);
	}
	
	private float fS2P(float x)
	{
		return(x*Screen.width);
	}
	

	private void VJUpdatePostition(float x)
	{
		x=fP2S(x);
		// Input beyond restrictionx + 0.05 (0.15 by default) resets instead of clamping.
		if(x-initialx>restrictionx+0.05f||x-initialx<-restrictionx-0.05f)
		{
			VJResetPostition();
			return;
		}
		 // Subtracting half the inset width centres the texture under the pointer.
		 transform.position=new Vector3(x-fP2S(guitexture.pixelInset.width/2),initialy,initialz);

	}

	private void VJResetPostition()
	{
		transform.position=new Vector3(initialx,initialy,initialz);
		left=false;
		right=false;
	} 

}
