/*
 * Main menu screen. Start reads the saved coin count once, keeps a single music object alive
 * across scene loads, and shrinks the button font until the "- GADGETMAKER" label fits its button.
 * Each GUI pass then draws the coin counter and buttons that load other scenes, open a web page or
 * quit; Escape also quits.
 */
using UnityEngine;

public class Menu : MonoBehaviour 
{
	public GUIStyle GeneralButton;
	public GUIStyle FacebookButton;
	public GUIStyle BackButton;
	public GUIStyle Money;
	public Texture coin;
	public GameObject MenuMusica;
	/// <summary>
	/// Copied once in Start, so the label does not change until the scene reloads.
	/// </summary>
	int money;

	void Start () 
	{
		//savemanager
		money=GameObject.Find("SaveManager").GetComponent<DataSOurce>().CurrentMoney;

		//create menumusic object
		if(GameObject.Find("MenuMusic"))
		{
			DontDestroyOnLoad(GameObject.Find("MenuMusic"));
		}
		else
		{
			GameObject menu_copy = Instantiate(MenuMusica) as GameObject;
			// Renamed so the Find above matches this clone on the next menu visit and no second
			// copy is made.
			menu_copy.name =("MenuMusic");
			DontDestroyOnLoad(menu_copy);
		}

		//set font size
		while(0.15f*Screen.height<GeneralButton.CalcHeight(new GUIContent("- GADGETMAKER"),Screen.width*0.55f))
		{
			// The label wraps at 55% of screen width and must fit the buttons' 15% height, so the
			// font drops one point per check.
			GeneralButton.fontSize-=1;
		}
	}
	
	void Update () 
	{
		if (Input.GetKeyDown(KeyCode.Escape))
		{
			Application.Quit();
		}
	}

	void OnGUI()
	{
		// Ends the text just left of the coin icon. At width 700 with text 60 px wide: x = 700 −
		// 100 − 60 = 540, and the icon starts at 700 − 87 = 613.
		GUI.Label(new Rect(Screen.width-Screen.width/7-Money.CalcSize(new GUIContent(money.ToString()+" x ")).x,10,Screen.width/6,Screen.height/6),money.ToString()+" x ",Money);
		GUI.Label(new Rect(Screen.width-Screen.width/8,10,Screen.width/8,Screen.height/6),coin,Money);
		if( GUI.Button(new Rect(10, 10, Screen.width/10, Screen.height/6), string.Empty, BackButton))//exit menu
		{
			Application.LoadLevel("Initialmenu");
		}

		if( GUI.Button(new Rect(110, 0.05f*Screen.height, Screen.width*0.55f, 0.15f*Screen.height), "- MISSIONS",GeneralButton))//missions map
		{
			Application.LoadLevel("MissionMap");
		}
		if( GUI.Button(new Rect(110, 0.25f*Screen.height, Screen.width*0.55f, 0.15f*Screen.height), "- FREE ROAM",GeneralButton))//freeroam map
		{
			Application.LoadLevel("Map");
		}
		if( GUI.Button(new Rect(110, 0.45f*Screen.height, Screen.width*0.55f, 0.15f*Screen.height), "- SHOP",GeneralButton))//shop
		{
			Application.LoadLevel("Shop");
		}
		if( GUI.Button(new Rect(110, 0.65f*Screen.height, Screen.width*0.55f,  0.15f*Screen.height), "- GADGETMAKER",GeneralButton))//gadgetmaker
		{
			Application.LoadLevel("GadgetMaker");
		}
		if( GUI.Button(new Rect(110, 0.85f*Screen.height,Screen.width*0.55f ,  0.15f*Screen.height), "- THE ID HUNT",GeneralButton))//The ID Hunt
		{
			Application.LoadLevel("IDHunt");
		}
		
		if( GUI.Button(new Rect(0.8f*Screen.width, 0.65f*Screen.height, 0.17f*Screen.width, 0.18f*Screen.height), string.Empty,FacebookButton))//facebook head
		{
			Application.OpenURL("https://www.facebook.com/examplestudio");	
		}
		// Sized to the measured "- QUIT" width, with its right edge 10 px from the screen edge.
		if( GUI.Button(new Rect(Screen.width-GeneralButton.CalcSize(new GUIContent("- QUIT")).x-10, 0.87f*Screen.height,GeneralButton.CalcSize(new GUIContent("- QUIT")).x, 0.1f*Screen.height), "- QUIT",GeneralButton))//quit Game
		{
			Application.Quit();
		}

	}
}
