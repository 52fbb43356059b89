// A stand-in for Orthello's OT and OTView: the view of each scene, prototypes made into objects by name, animations by name.
using System.Collections.Generic;
using UnityEngine;

public class OT : MonoBehaviour
{
	static readonly Dictionary<string, GameObject> prototypes = new Dictionary<string, GameObject>();
	static readonly Dictionary<string, int> made = new Dictionary<string, int>();
	internal static readonly Dictionary<string, OTAnimation> animations = new Dictionary<string, OTAnimation>();

	// The scene's view: host/ gives each scene its own.
	public static OTView view;

	public static void Reset()
	{
		prototypes.Clear();
		made.Clear();
		animations.Clear();
		view = null;
	}

	// host/ registers a scene's prototypes: inactive objects, which Find doesn't return.
	public static void RegisterPrototype(GameObject prototype)
	{
		prototype.SetActive(false);
		prototypes[prototype.name] = prototype;
	}

	// A copy of the prototype, made active and awake, its name unique in the scene and beginning with the prototype's.
	public static GameObject CreateObject(string name)
	{
		GameObject prototype;
		if (!prototypes.TryGetValue(name, out prototype) || prototype == null)
		{
			Runtime.Log("OT.CreateObject: no prototype " + name);
			return null;
		}
		GameObject copy = (GameObject)Instantiate(prototype);
		made[name] = made.TryGetValue(name, out int n) ? n + 1 : 1;
		copy.name = name + "-" + made[name];
		copy.SetActive(true);
		return copy;
	}

	public static OTAnimation AnimationByName(string name)
	{
		OTAnimation animation;
		return animations.TryGetValue(name, out animation) ? animation : null;
	}
}

// The view: the level's extent, the zoom that the main camera's scale follows, and a target the camera follows.
public class OTView : MonoBehaviour
{
	public Rect worldBounds;
	public GameObject movementTarget;
	float _zoom;

	public float zoom
	{
		get { return _zoom; }
		set
		{
			_zoom = value;
			if (Camera.main != null) Camera.main.orthographicSize = Screen.height / 2f / Mathf.Pow(2, value);
		}
	}

	void Update()
	{
		if (movementTarget && Camera.main != null)
		{
			Vector3 t = movementTarget.transform.position;
			Camera.main.transform.position = new Vector3(t.x, t.y, Camera.main.transform.position.z);
		}
	}
}
