/*
 * Runs the map screen. On wake it copies per-country lock flags from the DataSOurce component on
 * the SaveManager object onto the CountryBehaviour children, and on start it keeps a single
 * MenuMusic object alive across scene loads. Each frame, Update changes OT.view.zoom from a
 * two-finger pinch on Android or from the mouse wheel elsewhere. While a city is open but not
 * loaded, Update also writes cityact into DataSOurce.requestedcity. OnGUI draws one of several
 * full-screen city panels chosen by oncity, desc and showinfo; its buttons store showinfo in
 * DataSOurce.curshowinfo and load either a level's description scene or the level itself.
 */
using UnityEngine;

public class MapBehaviour : MonoBehaviour 
{	
	/// <summary>
	/// Pixel distance between the first two touches in the previous frame. A value of 0 means no
	/// pinch is in progress, so the next two-touch frame only records a baseline and does not zoom.
	/// </summary>
	private float prevdistance = 0;
	/// <summary>
	/// Level buttons are drawn with empty text, so each of these styles alone decides how its
	/// button looks.
	/// </summary>
	public GUIStyle TownButton;
	public GUIStyle ForrestButton;
	public GUIStyle WallButton;
	public GUIStyle VaultButton;
	public GUIStyle HighwayButton;
	public GUIStyle BackButton;
	/// <summary>
	/// This style is shared and changed while drawing. The record section sets fontSize to 35 and
	/// then 60 and alignment to MiddleCenter without restoring them, so later labels and buttons
	/// drawn with it, in the same frame and in later frames, use those values.
	/// </summary>
	public GUIStyle RecordStyle;
	public Texture Background;

	/// <summary>
	/// Record times in seconds. A value of 0 means no record and is shown as "-". Other values are
	/// truncated to int and shown as minutes:seconds, for example 125.7 becomes 125 and is shown as
	/// "2:05".
	/// </summary>
	public float TownTime;
	public float ForrestTime;
	public float WallTime;
	public float VaultTime;
	public float HighwayTime;

	/// <summary>
	/// Prefab that Start instantiates only when no object named MenuMusic exists yet.
	/// </summary>
	public GameObject MenuMusica;

	/// <summary>
	/// Set in Awake. Update and OnGUI look the SaveManager object up again with GameObject.Find
	/// instead of reading this field.
	/// </summary>
	private GameObject savemanager;

	
	
	public string childact = string.Empty;
	public bool oncity = false;
	/// <summary>
	/// City name that Update writes into DataSOurce.requestedcity every frame while oncity is true
	/// and loaded is false.
	/// </summary>
	public string cityact = string.Empty;
	/// <summary>
	/// Selects the city panel. 0 shows all five level buttons and the records, 1 shows Town,
	/// Forrest and Highway, 2 shows only the wall text button, and 3 shows only the vault text
	/// button. Any other value draws no city panel unless desc is set. The value is copied into
	/// DataSOurce.curshowinfo when a level is chosen.
	/// </summary>
	public int showinfo = 0;
	
	/// <summary>
	/// While this is false and oncity is true, Update keeps posting requestedcity. Once it is true,
	/// panel 0 draws the time records. This class only clears it, in panel 0's back button.
	/// </summary>
	public bool loaded = false;
	
	/// <summary>
	/// When set together with oncity, the description panel replaces the level panel. The "Current
	/// City" button sets it and the description panel's back button clears it.
	/// </summary>
	public bool desc = false;
	public string description = string.Empty;
	
	void Awake()
	{
		// Loops until GameObject.Find returns the SaveManager object, because the lock copy below
		// reads its DataSOurce component.
		while(true)
		{
			savemanager = GameObject.Find ("SaveManager");
			if(savemanager)
			{
				break;
			}
		}
		// Copies by index, so child i of the first child receives CountriesLocked[i]. This needs
		// at least 41 grandchildren, each with a CountryBehaviour, and at least 41 entries in the
		// array.
		for(int i = 0; i < 41; i++)
		{
			transform.GetChild(0).GetChild(i).GetComponent<CountryBehaviour>().locked = savemanager.GetComponent<DataSOurce>().CountriesLocked[i];
		}
	}
	
	// Use this for initialization
	void Start () 
	{
		prevdistance = 0;
		// If MenuMusic already exists from an earlier scene, it is kept alive again. Otherwise the
		// prefab copy is renamed so that later Find("MenuMusic") calls, including the Destroy when
		// a level starts, locate it, and the next Start does not create a second copy.
		if(GameObject.Find ("MenuMusic"))
		{
			DontDestroyOnLoad(GameObject.Find ("MenuMusic"));
		}
		else
		{
			GameObject music = Instantiate(MenuMusica) as GameObject;
			
			
			music.name = "MenuMusic";
			
			DontDestroyOnLoad(music);
		}
	}
	
	// Update is called once per frame
	void Update () 
	{
		bool zoomIn = false;
		bool zoomOut = false;
		// Escape quits the application from the map on every platform.
		if(Input.GetKeyDown(KeyCode.Escape))
		{
			Application.Quit();
		}
		if (Application.platform == RuntimePlatform.Android)
		{
			if(Input.touches.Length > 1)
			{
				// Compares the current finger distance with the previous frame's. Growing sets
				// zoomIn, shrinking sets zoomOut, and an equal distance sets neither. The baseline
				// is then updated so each frame compares only with the frame before it.
				if(prevdistance != 0)
				{
					if(Vector2.Distance(Input.GetTouch(0).position, Input.GetTouch(1).position) > prevdistance)
					{
						zoomIn = true;
					}
					if(Vector2.Distance(Input.GetTouch(0).position, Input.GetTouch(1).position) < prevdistance)
					{
						zoomOut = true;
					}
					prevdistance = Vector2.Distance(Input.GetTouch(0).position, Input.GetTouch(1).position);
					
				}
				else
				{
					prevdistance = Vector2.Distance(Input.GetTouch(0).position, Input.GetTouch(1).position);
				}
				if(zoomIn == true)
				{
					// Adds 0.1 per frame while zoom is below 1.5. Because the check runs before
					// the add, the value can overshoot by less than 0.1: for example 1.45 becomes
					// 1.55, and the next zoom-in frame clamps it to 1.5.
					if(OT.view.zoom < 1.5f)
					{
						OT.view.zoom += 0.1f;
					}
					else
					{
						OT.view.zoom = 1.5f;
					}
					zoomIn = false;
				}
				if(zoomOut == true)
				{
					// Mirrors the zoom-in step with a lower bound of -0.5, so pinch zoom stays
					// roughly within -0.5 to 1.5.
					if(OT.view.zoom > -0.5f)
					{
						OT.view.zoom += -0.1f;
					}
					else
					{
						OT.view.zoom = -0.5f;
					}
					zoomOut = false;
				}
			}
			
			// Dropping to one finger or none resets the baseline, so a new pinch does not compare
			// against a distance from an earlier gesture.
			if(Input.touches.Length <= 1)
			{
				prevdistance = 0;
				zoomIn = false;
				zoomOut =false;
			}
		}
		else
		{
		// Adds the wheel value directly, using the same check-then-add clamp. For example, zoom
		// 1.4 with a wheel value of 0.3 becomes 1.7 and stays there until the next upward scroll
		// sets it to 1.5.
		if(Input.GetAxis("Mouse ScrollWheel") > 0)
		{
			if(OT.view.zoom < 1.5f)
			{
				OT.view.zoom += Input.GetAxis("Mouse ScrollWheel");
			}
			else
			{
				OT.view.zoom = 1.5f;
			}
		}
		if(Input.GetAxis("Mouse ScrollWheel") < 0)
		{
			if(OT.view.zoom > -0.5f)
			{
				OT.view.zoom += Input.GetAxis("Mouse ScrollWheel");
			}
			else
			{
				OT.view.zoom = -0.5f;
			}
		}
		}
		
		// Keeps re-posting the requested city each frame until something sets loaded to true.
		if(oncity && !loaded)
		{
			GameObject.Find ("SaveManager").GetComponent<DataSOurce>().requestedcity = cityact;
		}
	}
	
	void OnGUI()
	{
		
		if(oncity && !desc && showinfo == 0)
		{
			// The background is drawn first so that the buttons drawn afterwards appear on top of
			// it.
			GUI.DrawTexture(new Rect(0,0,Screen.width,Screen.height), Background);
			// In panel 0, Back clears DataSOurce.city and returns to the map in the same scene by
			// clearing oncity and loaded. Panels 1 to 3 instead set wannasave and load MainMenu.
			if(GUI.Button(new Rect(Screen.width/15, Screen.height/16, Screen.width/10, Screen.height/5),string.Empty, BackButton))
			{
				GameObject.Find ("SaveManager").GetComponent<DataSOurce>().city = string.Empty;
	
				oncity = false;
				loaded = false;
			}
			
			// The font size is raised to 30 only for the city button and restored right after it.
			int size = RecordStyle.fontSize;
			RecordStyle.fontSize = 30;
			if(GameObject.Find ("SaveManager").GetComponent<DataSOurce>().city != string.Empty)
			{
				// The button is sized to its own three-line text. CalcSize gives its width and
				// height, and the y position puts its bottom edge 20 pixels above the screen
				// bottom.
				if(GUI.Button (new Rect(20.0f, Screen.height - RecordStyle.CalcSize(new GUIContent("Current City:\n"+GameObject.Find ("SaveManager").GetComponent<DataSOurce>().city+"\nDescription")).y-20, RecordStyle.CalcSize(new GUIContent("Current City:\n"+GameObject.Find ("SaveManager").GetComponent<DataSOurce>().city+"\nDescription")).x, RecordStyle.CalcSize(new GUIContent("Current City:\n"+GameObject.Find ("SaveManager").GetComponent<DataSOurce>().city+"\nDescription")).y), "Current City:\n"+GameObject.Find ("SaveManager").GetComponent<DataSOurce>().city+"\nDescription", RecordStyle))
				{
					desc = true;
				}
			}
			RecordStyle.fontSize = size;
			
			// All five buttons are centred and one third of the screen wide. They sit at 1/25,
			// 5/25, 10/25, 15/25 and 20/25 of the height, and each is 1/5 tall. For example, on a
			// 1000-pixel-high screen they start at y 40, 200, 400, 600 and 800, each 200 pixels
			// tall.
			if(GUI.Button(new Rect(Screen.width/2 - Screen.width/6, Screen.height/25, Screen.width/3, Screen.height/5),string.Empty, TownButton))
			{
				GameObject.Find ("SaveManager").GetComponent<DataSOurce>().curshowinfo = showinfo;
				
				// Before townplayed is set, the button opens the description scene and the menu
				// music keeps playing. After that it loads the level directly and destroys
				// MenuMusic, which would otherwise survive the load through DontDestroyOnLoad.
				if(!GameObject.Find ("SaveManager").GetComponent<DataSOurce>().townplayed)
				{
					Application.LoadLevel("TownDesc");
				}
				else
				{
				
					Application.LoadLevel("Town");

					
					Destroy(GameObject.Find ("MenuMusic"));
				}
			}
			
			
			// Same pattern as Town, using forestplayed and the forrest scenes.
			if(GUI.Button(new Rect(Screen.width/2 - Screen.width/6, 5 * Screen.height/25, Screen.width/3, Screen.height/5), string.Empty, ForrestButton))
			{
				GameObject.Find ("SaveManager").GetComponent<DataSOurce>().curshowinfo = showinfo;

				if(!GameObject.Find ("SaveManager").GetComponent<DataSOurce>().forestplayed)
				{
					Application.LoadLevel("forrestDesc");
				}
				else
				{
					Application.LoadLevel("forrest");
					
					Destroy(GameObject.Find ("MenuMusic"));
				}
			}
			
			// Same pattern, using wallplayed and the Wall scenes.
			if(GUI.Button(new Rect(Screen.width/2 - Screen.width/6, 10 * Screen.height/25, Screen.width/3, Screen.height/5), string.Empty, WallButton))
			{
				GameObject.Find ("SaveManager").GetComponent<DataSOurce>().curshowinfo = showinfo;

				if(!GameObject.Find ("SaveManager").GetComponent<DataSOurce>().wallplayed)
				{
					Application.LoadLevel("WallDesc");
				}
				else
				{
					Application.LoadLevel("Wall");
					
					Destroy(GameObject.Find ("MenuMusic"));
				}
			}
			
			// Same pattern, using highwayplayed and the Highway scenes.
			if(GUI.Button(new Rect(Screen.width/2 - Screen.width/6, 15 * Screen.height/25, Screen.width/3, Screen.height/5), string.Empty, HighwayButton))
			{
				GameObject.Find ("SaveManager").GetComponent<DataSOurce>().curshowinfo = showinfo;
				
				if(!GameObject.Find ("SaveManager").GetComponent<DataSOurce>().highwayplayed)
				{
					Application.LoadLevel("HighwayDesc");
				}
				else
				{
					Application.LoadLevel("Highway");
					
					Destroy(GameObject.Find ("MenuMusic"));
				}
			}
			
			// Same pattern, but when vaultplayed is set the level scene is "Vault1".
			if(GUI.Button(new Rect(Screen.width/2 - Screen.width/6, 20 * Screen.height/25, Screen.width/3, Screen.height/5), string.Empty, VaultButton))
			{
				GameObject.Find ("SaveManager").GetComponent<DataSOurce>().curshowinfo = showinfo;
				
				if(!GameObject.Find ("SaveManager").GetComponent<DataSOurce>().vaultplayed)
				{
					Application.LoadLevel("VaultDesc");
				}
				else
				{Application.LoadLevel("Vault1");

					
					Destroy(GameObject.Find ("MenuMusic"));
				}
			}
			
			
			// The record column sits to the right of the buttons at width/2 + width/6, with one
			// label per row at the same y positions as the level buttons.
			if(loaded)
			{
				RecordStyle.fontSize = 35;
				RecordStyle.alignment = TextAnchor.UpperCenter;
				GUI.Label (new Rect(Screen.width/2 + Screen.width/6, 5, Screen.width/6, Screen.height/5), "Time Records", RecordStyle);
				RecordStyle.fontSize = 60;
				RecordStyle.alignment = TextAnchor.MiddleCenter;
				if(TownTime != 0.0f)
				{
					// Seconds below 10 are zero-padded, so 65 is shown as "1:05" and 75 as "1:15".
					if((int)TownTime%60 < 10)
					{
						GUI.Label (new Rect(Screen.width/2 + Screen.width/6, Screen.height/25, Screen.width/6, Screen.height/5), ((int)TownTime/60).ToString()+":0"+((int)TownTime%60).ToString(), RecordStyle);
					}
					else
					{
						GUI.Label (new Rect(Screen.width/2 + Screen.width/6, Screen.height/25, Screen.width/6, Screen.height/5), ((int)TownTime/60).ToString()+":"+((int)TownTime%60).ToString(), RecordStyle);
					}
				}
				else
				{
					GUI.Label (new Rect(Screen.width/2 + Screen.width/6, Screen.height/25, Screen.width/6, Screen.height/5), "-", RecordStyle);
				}
				if(ForrestTime != 0.0f)
				{
					if((int)ForrestTime%60 < 10)
					{
						GUI.Label (new Rect(Screen.width/2 + Screen.width/6, 5 * Screen.height/25, Screen.width/6, Screen.height/5), ((int)ForrestTime/60).ToString()+":0"+((int)ForrestTime%60).ToString(), RecordStyle);
					}
					else
					{
						GUI.Label (new Rect(Screen.width/2 + Screen.width/6, 5 * Screen.height/25, Screen.width/6, Screen.height/5), ((int)ForrestTime/60).ToString()+":"+((int)ForrestTime%60).ToString(), RecordStyle);
					}
				}
				else
				{
					GUI.Label (new Rect(Screen.width/2 + Screen.width/6, 5 * Screen.height/25, Screen.width/6, Screen.height/5), "-", RecordStyle);
				}
				if(WallTime != 0.0f)
				{
					if((int)WallTime%60 < 10)
					{
						GUI.Label (new Rect(Screen.width/2 + Screen.width/6, 10 * Screen.height/25, Screen.width/6, Screen.height/5), ((int)WallTime/60).ToString()+":0"+((int)WallTime%60).ToString(), RecordStyle);
					}
					else
					{
						GUI.Label (new Rect(Screen.width/2 + Screen.width/6, 10 * Screen.height/25, Screen.width/6, Screen.height/5), ((int)WallTime/60).ToString()+":"+((int)WallTime%60).ToString(), RecordStyle);
					}
				}
				else
				{
					GUI.Label (new Rect(Screen.width/2 + Screen.width/6, 10 * Screen.height/25, Screen.width/6, Screen.height/5), "-", RecordStyle);
				}
				if(HighwayTime != 0.0f)
				{
					if((int)HighwayTime%60 < 10)
					{
						GUI.Label (new Rect(Screen.width/2 + Screen.width/6, 15 * Screen.height/25, Screen.width/6, Screen.height/5), ((int)HighwayTime/60).ToString()+":0"+((int)HighwayTime%60).ToString(), RecordStyle);
					}
					else
					{
						GUI.Label (new Rect(Screen.width/2 + Screen.width/6, 15 * Screen.height/25, Screen.width/6, Screen.height/5), ((int)HighwayTime/60).ToString()+":"+((int)HighwayTime%60).ToString(), RecordStyle);
					}
				}
				else
				{
					GUI.Label (new Rect(Screen.width/2 + Screen.width/6, 15 * Screen.height/25, Screen.width/6, Screen.height/5), "-", RecordStyle);
				}
				if(VaultTime != 0.0f)
				{
					if((int)VaultTime%60 < 10)
					{
						GUI.Label (new Rect(Screen.width/2 + Screen.width/6, 20 * Screen.height/25, Screen.width/6, Screen.height/5), ((int)VaultTime/60).ToString()+":0"+((int)VaultTime%60).ToString(), RecordStyle);
					}
					else
					{
						GUI.Label (new Rect(Screen.width/2 + Screen.width/6, 20 * Screen.height/25, Screen.width/6, Screen.height/5), ((int)VaultTime/60).ToString()+":"+((int)VaultTime%60).ToString(), RecordStyle);
					}
				}
				else
				{
					GUI.Label (new Rect(Screen.width/2 + Screen.width/6, 20 * Screen.height/25, Screen.width/6, Screen.height/5), "-", RecordStyle);
				}
			}
		}
		else if(oncity && !desc && showinfo == 1)
		{
			GUI.DrawTexture(new Rect(0,0,Screen.width,Screen.height), Background);
			if(GUI.Button(new Rect(Screen.width/15, Screen.height/16, Screen.width/10, Screen.height/5),string.Empty, BackButton))
			{
				GameObject.Find ("SaveManager").GetComponent<DataSOurce>().city = string.Empty;
				
				GameObject.Find ("SaveManager").GetComponent<DataSOurce>().wannasave = true;
				
				Application.LoadLevel("MainMenu");
			}
			
			if(GameObject.Find ("SaveManager").GetComponent<DataSOurce>().city != string.Empty)
			{
				if(GUI.Button (new Rect(20.0f, Screen.height - RecordStyle.CalcSize(new GUIContent("Current City:\n"+GameObject.Find ("SaveManager").GetComponent<DataSOurce>().city+"\nDescription")).y-20, RecordStyle.CalcSize(new GUIContent("Current City:\n"+GameObject.Find ("SaveManager").GetComponent<DataSOurce>().city+"\nDescription")).x, RecordStyle.CalcSize(new GUIContent("Current City:\n"+GameObject.Find ("SaveManager").GetComponent<DataSOurce>().city+"\nDescription")).y), "Current City:\n"+GameObject.Find ("SaveManager").GetComponent<DataSOurce>().city+"\nDescription", RecordStyle))
				{
					desc = true;
				}
			}
			
			
			if(GUI.Button(new Rect(Screen.width/2 - Screen.width/6, Screen.height/25, Screen.width/3, Screen.height/5),string.Empty, TownButton))
			{
				GameObject.Find ("SaveManager").GetComponent<DataSOurce>().curshowinfo = showinfo;
				if(!GameObject.Find ("SaveManager").GetComponent<DataSOurce>().townplayed)
				{
					Application.LoadLevel("TownDesc");
				}
				else
				{
					Application.LoadLevel("Town");
					
					Destroy(GameObject.Find ("MenuMusic"));
				}
			}
			
			if(GUI.Button(new Rect(Screen.width/2 - Screen.width/6, 5 * Screen.height/25, Screen.width/3, Screen.height/5), string.Empty, ForrestButton))
			{
				GameObject.Find ("SaveManager").GetComponent<DataSOurce>().curshowinfo = showinfo;
				
				if(!GameObject.Find ("SaveManager").GetComponent<DataSOurce>().forestplayed)
				{
					Application.LoadLevel("forrestDesc");
				}
				else
				{
					Application.LoadLevel("forrest");
					
					Destroy(GameObject.Find ("MenuMusic"));
				}
			}
			
			// Highway takes the third row here, the slot where panel 0 shows Wall.
			if(GUI.Button(new Rect(Screen.width/2 - Screen.width/6, 10 * Screen.height/25, Screen.width/3, Screen.height/5), string.Empty, HighwayButton))
			{
				GameObject.Find ("SaveManager").GetComponent<DataSOurce>().curshowinfo = showinfo;
				if(!GameObject.Find ("SaveManager").GetComponent<DataSOurce>().highwayplayed)
				{
					Application.LoadLevel("HighwayDesc");
				}
				else
				{
					Application.LoadLevel("Highway");
					
					Destroy(GameObject.Find ("MenuMusic"));
				}
			}
		}
		else if(oncity && !desc && showinfo == 2)
		{
			GUI.DrawTexture(new Rect(0,0,Screen.width,Screen.height), Background);
			if(GUI.Button(new Rect(Screen.width/15, Screen.height/16, Screen.width/10, Screen.height/5),string.Empty, BackButton))
			{
				GameObject.Find ("SaveManager").GetComponent<DataSOurce>().city = string.Empty;
				
				GameObject.Find ("SaveManager").GetComponent<DataSOurce>().wannasave = true;
				
				Application.LoadLevel("MainMenu");
			}
			
			if(GameObject.Find ("SaveManager").GetComponent<DataSOurce>().city != string.Empty)
			{
				if(GUI.Button (new Rect(20.0f, Screen.height - RecordStyle.CalcSize(new GUIContent("Current City:\n"+GameObject.Find ("SaveManager").GetComponent<DataSOurce>().city+"\nDescription")).y-20, RecordStyle.CalcSize(new GUIContent("Current City:\n"+GameObject.Find ("SaveManager").GetComponent<DataSOurce>().city+"\nDescription")).x, RecordStyle.CalcSize(new GUIContent("Current City:\n"+GameObject.Find ("SaveManager").GetComponent<DataSOurce>().city+"\nDescription")).y), "Current City:\n"+GameObject.Find ("SaveManager").GetComponent<DataSOurce>().city+"\nDescription", RecordStyle))
				{
					desc = true;
				}
			}
			
			// Unlike the image buttons, this one shows its text through RecordStyle, so it picks
			// up whatever font size and alignment that style currently has.
			if(GUI.Button(new Rect(Screen.width/2 - Screen.width/6, Screen.height/25, Screen.width/3, Screen.height/5),"- FIRST CLIMB\nTHE WALL.", RecordStyle))
			{
				GameObject.Find ("SaveManager").GetComponent<DataSOurce>().curshowinfo = showinfo;
				if(!GameObject.Find ("SaveManager").GetComponent<DataSOurce>().wallplayed)
				{
					Application.LoadLevel("WallDesc");
				}
				else
				{
					Application.LoadLevel("Wall");
					
					Destroy(GameObject.Find ("MenuMusic"));
				}
			}
		}
		else if(oncity && !desc && showinfo == 3)
		{
			GUI.DrawTexture(new Rect(0,0,Screen.width,Screen.height), Background);
			if(GUI.Button(new Rect(Screen.width/15, Screen.height/16, Screen.width/10, Screen.height/5),string.Empty, BackButton))
			{
				GameObject.Find ("SaveManager").GetComponent<DataSOurce>().city = string.Empty;
				
				GameObject.Find ("SaveManager").GetComponent<DataSOurce>().wannasave = true;
				
				Application.LoadLevel("MainMenu");
			}
			
			if(GameObject.Find ("SaveManager").GetComponent<DataSOurce>().city != string.Empty)
			{
				if(GUI.Button (new Rect(20.0f, Screen.height - RecordStyle.CalcSize(new GUIContent("Current City:\n"+GameObject.Find ("SaveManager").GetComponent<DataSOurce>().city+"\nDescription")).y-20, RecordStyle.CalcSize(new GUIContent("Current City:\n"+GameObject.Find ("SaveManager").GetComponent<DataSOurce>().city+"\nDescription")).x, RecordStyle.CalcSize(new GUIContent("Current City:\n"+GameObject.Find ("SaveManager").GetComponent<DataSOurce>().city+"\nDescription")).y), "Current City:\n"+GameObject.Find ("SaveManager").GetComponent<DataSOurce>().city+"\nDescription", RecordStyle))
				{
					desc = true;
				}
			}
			
			if(GUI.Button(new Rect(Screen.width/2 - Screen.width/6, Screen.height/25, Screen.width/3, Screen.height/5),"- NOW OPEN\nTHE VAULT.", RecordStyle))
			{
				GameObject.Find ("SaveManager").GetComponent<DataSOurce>().curshowinfo = showinfo;
				
				if(!GameObject.Find ("SaveManager").GetComponent<DataSOurce>().vaultplayed)
				{
					Application.LoadLevel("VaultDesc");
				}
				else
				{
					Application.LoadLevel("Vault1");

					
					Destroy(GameObject.Find ("MenuMusic"));
				}
			}
			
		} 
		else if(oncity && desc)
		{
			GUI.DrawTexture(new Rect(0,0,Screen.width,Screen.height), Background);
			if(GUI.Button(new Rect(Screen.width/15, Screen.height/16, Screen.width/10, Screen.height/5),string.Empty, BackButton))
			{
				desc = false;
			}
			
			// The description text fills 18/20 of the screen width with a 20-pixel margin at the
			// top and bottom, using the current RecordStyle settings.
			GUI.Label(new Rect(Screen.width/20, 20, 18 * Screen.width/20, Screen.height-40), description, RecordStyle);
		}
	}
}
