/*
 * Each frame, smoothly eases the camera horizontally until its view centre sits 200 units right of
 * the target, but only while that destination lies inside OT.view.worldBounds.
 */
using UnityEngine;

public class SmoothCamera2d : MonoBehaviour {
	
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
			Vector3 delta = target.transform.position + new Vector3(200,0,0) - camera.ViewportToWorldPoint(new Vector3(0.5f, point.y, point.z));
			Vector3 destination = transform.position + delta;
			// Near either edge the camera simply stops instead of clamping. Screen.width/2 is
			// integer division.
			if (destination.x > OT.view.worldBounds.xMin + Screen.width/2)
			{
				if (destination.x < OT.view.worldBounds.xMax - Screen.width/2)
				{
					transform.position = Vector3.SmoothDamp(transform.position, destination, ref velocity, dampTime);
				}
			}
		}
	}
}
