using UnityEngine;

public class ColliderRemainer : MonoBehaviour {

	// Use this for initialization
	void Start () {
		if (name.IndexOf("Hole") == 0) {
			GetComponent<BoxCollider>().size = new Vector3(0.8f,0.17f,10f);
			GetComponent<BoxCollider>().center = new Vector3(0,-0.4f,2);
		}
	}
	
	// Update is called once per frame
	void Update () {
		if (name.IndexOf("Hole") == 0) {
			GetComponent<BoxCollider>().size = new Vector3(0.8f,0.17f,10f);
			GetComponent<BoxCollider>().center = new Vector3(0,-0.4f,2);
		}
	}
}
