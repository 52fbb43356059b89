using UnityEngine;

//Keeps and shows the lives left: the costume's lives, or in the vault the alarm cancel system's tries

public class HUD : MonoBehaviour {
	public int health;
	public GUIStyle Lives;
	public Texture life;
	private GameObject savemanager;

	// Use this for initialization
	void Start () {
		//Loading until manager is not null
		do
		{
			savemanager = GameObject.Find("SaveManager");
		}
		while (!savemanager);

		if (Application.loadedLevelName == "Vault1")
		{
			health = savemanager.GetComponent<DataSOurce>().VaultTries;
		}
		else
		{
			health = savemanager.GetComponent<DataSOurce>().CostumeLifes;
		}
	}

	void OnGUI () {
		GUI.Label(new Rect(Screen.width - Screen.width/4, 10, Screen.width/8, Screen.height/6), health.ToString() + " x ", Lives);
		GUI.Label(new Rect(Screen.width - Screen.width/8, 10, Screen.width/8, Screen.height/6), life, Lives);
	}
}
