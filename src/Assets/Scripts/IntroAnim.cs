/*
 * Intro that keeps the GUITexture hidden for four seconds, then shows it and slides it down while
 * it shrinks. On landing it plays the main camera's audio clip, and it loads "InitialMenu" once
 * three seconds have passed since the reveal.
 */
using UnityEngine;

public class IntroAnim : MonoBehaviour {

	private bool done=false;
	private float timer=0.0f;
	private float timer0=0.0f;
	private int stepper=20;
	private void Start()
	{
		GetComponent<GUITexture>().enabled=false;
		Application.targetFrameRate=60;
		transform.position=new Vector3(0.5f,1f,0);
		transform.localScale=new Vector3(200,200,1);
	}
	
	private void Update()
	{
		if(timer0!=-1.0f)
		timer0+=Time.deltaTime;
		if(timer0>4f)
		{
			GetComponent<GUITexture>().enabled=true;
			// -1 stops timer0 and switches Update into the animation branch.
			timer0=-1.0f;
		}
		if(timer0==-1.0f)
		{
			timer+=Time.deltaTime;
			if(!done)
			{
			// Steps are per frame and shrink as stepper grows: 0.5/20=0.025 down and 199.2/20=9.96
			// scale first, then divided by 21.
			transform.position-=new Vector3(0f,0.5f/stepper,0f);
			transform.localScale-=new Vector3(199.2f/stepper,199.2f/stepper,0);
			stepper++;
			if(transform.position.y<=0.51f)
			{
				transform.position=new Vector3(0.5f,0.5f,-6f);
				transform.localScale=new Vector3(0.8f,0.8f,1);
				Camera.mainCamera.GetComponent<AudioSource>().PlayOneShot(Camera.mainCamera.GetComponent<AudioSource>().clip);
				done=true;
			}
			}
			else
			{
				// timer began at the reveal, not at landing.
				if(timer>=3f)
				Application.LoadLevel("InitialMenu");
			}
			
		}
		
	}
}
