/*
 * Draws the title screen with immediate-mode GUI and sends each button to a scene load, an
 * external page or quitting. Start first makes sure one background music object survives scene
 * changes and fits the button font to the screen.
 */
using UnityEngine;


public class MainMenu : MonoBehaviour {
	public GUIStyle GeneralButton;
	public GUIStyle facebookbutton;
	public Texture logo;
    public GameObject MenuMusica;
	
	void Start()
    {
		  // Reuses an existing music object so that returning here does not start a second copy. A
		  // new copy is renamed so this lookup finds it next time.
		  if (GameObject.Find("MenuMusic"))
        	{
            	DontDestroyOnLoad(GameObject.Find("MenuMusic"));
        	}
        	else
        	{
            	GameObject music = Instantiate(MenuMusica) as GameObject;
            	music.name = "MenuMusic";
            	DontDestroyOnLoad(music);
        	}
	// Shrinks the shared button font one step at a time until the widest label fits within 55% of
	// the screen width.
	while (0.55f*Screen.width < GeneralButton.CalcSize(new GUIContent("- ACHIEVMENTS")).x)
        {
            GeneralButton.fontSize -=1;
        }
    }
    void OnGUI()
    {
		GUI.Label(new Rect(Screen.width/30,Screen.height/30,Screen.width/1.5f,Screen.height/2), logo);
      

        // Make a fb connect as upper right control
		
        if (GUI.Button(new Rect(4*Screen.width/4 - Screen.width/6.5f, 0.5f*Screen.height/4 - Screen.height/10, Screen.width/6, Screen.height/5), string.Empty, facebookbutton))
        {
			facebookaction();
        }
        if(GUI.Button(new Rect(40, Screen.height/2 + Screen.height/9, Screen.width/4, Screen.height/9), "- PLAY", GeneralButton))
        {
                playaction();
        }
        if(GUI.Button(new Rect(40, (Screen.height/2 + 2.5f*Screen.height/9), Screen.width/4, Screen.height/9), "- ACHIEVMENTS", GeneralButton))
        {
                achievmentsshowroom();
        }
        // Offsets the rectangle by the label's measured size so the text ends 10 pixels from the
        // bottom-right corner. The rest of the rectangle extends off screen.
        if(GUI.Button(new Rect(Screen.width - 10  - GeneralButton.CalcSize(new GUIContent("- QUIT")).x, Screen.height - 10 - GeneralButton.CalcSize(new GUIContent("- QUIT")).y, Screen.width/2, Screen.height/3.5f), "- QUIT", GeneralButton))
        {
          Application.Quit();
        }
    }
    void playaction()
    {
	// PLAY moves on to the scene named MainMenu.
	Application.LoadLevel("MainMenu");
    }
    void achievmentsshowroom()
    {
	Application.LoadLevel("Achievments");
	}
	void facebookaction()
	{
		Application.OpenURL("https://www.facebook.com/examplegamestudio");
	}
}
