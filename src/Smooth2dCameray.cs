/*
 * Each frame, smoothly eases the camera vertically until its view centre sits 220 units above the
 * target, but only while that destination lies inside OT.view.worldBounds.
 */
using UnityEngine;

public class Smooth2dCameray : MonoBehaviour {
	
	// The target we are following
	public GameObject target;
	public float dampTime = 0.15f;
	private Vector3 velocity = Vector3.zero;
	
	// Update is called once per frame 
	void Update () 
	{
		if (target) 
		{
			Vector3 point = camera.WorldToViewportPoint(target.transform.position);
			Vector3 delta = target.transform.position + new Vector3(0,220,0) - camera.ViewportToWorldPoint(new Vector3(point.x, 0.5f, point.z));
			Vector3 destination = transform.position + delta;
			// Near either edge the camera simply stops instead of clamping. Screen.height/2 is
			// integer division.
			if (destination.y > OT.view.worldBounds.yMin + Screen.height/2)
			{
				if (destination.y < OT.view.worldBounds.yMax - Screen.height/2)
				{
					transform.position = Vector3.SmoothDamp(transform.position, destination, ref velocity, dampTime);
				}
			}
		}
	}
}
