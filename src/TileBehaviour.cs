using UnityEngine;

public class TileBehaviour : MonoBehaviour 
{
	// Use this for initialization
	void Start () 
	{
		GetComponent<OTSprite>().onInput = OnInput;	
	}
	
	// Update is called once per frame
	void Update () 
	{
		
	}
	
	public void OnInput(OTObject owner)
	{
		if(Input.GetMouseButtonDown(0))
			Camera.mainCamera.GetComponent<Vault1Behaviour>().input = this.name;
	}
}
