/*
 * Draws the in-level overlay with Unity's immediate-mode GUI and turns it into a pause, options,
 * win, lose or proceed screen, according to public flags that other scripts set: Mulos sets pause
 * on Escape or P, and win or lose after its result delay. OnGUI checks the flags in a fixed order
 * on each call, so win outranks lose and lose outranks proceed. The end screens freeze time by
 * setting Time.timeScale to 0 on every GUI call, and every button that leaves a screen sets it
 * back to 1. Results go to the DataSOurce component on the SaveManager object, with wannasave
 * raised so they are stored.
 */
using UnityEngine;

//Controls Pause Menu/End Menu

public class PauseMenu : MonoBehaviour {

	//Memory of Options
	public bool pause = false;
	/// <summary>
	/// options only matters while pause is true; it swaps the pause panel for the music panel.
	/// </summary>
	public bool options = false;
	public bool win = false;
	public bool lose = false;
	public bool proceed = false;
	/// <summary>
	/// Guards the Vault2 reward so it is added once, since OnGUI runs several times per frame.
	/// </summary>
	public bool saved = false;
	
	//GUIStyle Var
	public GUIStyle ResumeButton;
	public GUIStyle MainMenuButton;
	public GUIStyle OptionsButton;
	public GUIStyle PauseButton;
	public GUIStyle ReplayButton;
	public GUIStyle MusicOnButton;
	public GUIStyle MusicOffButton;
	public GUIStyle youwin;
	public GUIStyle youlose;
	public GUIStyle Money;
	
	public Texture bg;
	public Texture coin;
	
	/// <summary>
	/// Found once in Start and reused by the win and lose screens and their buttons.
	/// </summary>
	private GameObject savemanager;
	
	// Use this for initialization
	void Start () {
		
		//Resume Time
		Time.timeScale = 1;
		
		//Loading until managet is not null
		while(savemanager == null)
		{
			// Keeps calling Find until an object named SaveManager exists; Start does not return
			// before that.
			savemanager = GameObject.Find("SaveManager");
		}
	
	}
	
	void OnGUI()
	{
		int documents;
		int codes;
		
		// With none of the end flags set, the normal in-level overlay is drawn.
		if(!win && !lose && !proceed)
		{
			
			if(!pause)
			{
				//Money Collected Shown
				if(Application.loadedLevelName != "Vault1" && Application.loadedLevelName != "Vault2")
				{
					// Coins are read from whichever player component the level uses; the object is
					// named "character" in Town and forrest and "Character" in Wall and Highway,
					// and any other level shows 0.
					int coins = 0;
					//Based on level will get amount of coins recieved
					if(Application.loadedLevelName == "Town" || Application.loadedLevelName == "forrest")
					{
						coins = GameObject.Find("character").GetComponent<AgentController>().currentCoins;
					}
					else if(Application.loadedLevelName == "Wall")
					{
						coins = GameObject.Find("Character").GetComponent<Armature>().currentCoins;
					}
					else if(Application.loadedLevelName == "Highway")
					{
						coins = GameObject.Find("Character").GetComponent<AgentBike>().currentCoins;
					}

		
					GUI.Label(new Rect(Screen.width/8+30, 10, Screen.width/6, Screen.height/6), "+"+ coins.ToString() +" x ",Money);
					// The coin icon is placed right after the measured width of the count text, so
					// it moves along as the number gets longer.
					Vector2 size = Money.CalcSize(new GUIContent("+"+ coins.ToString() +" x "));
					GUI.Label(new Rect(size.x+Screen.width/8+30, 10, Screen.width/8, Screen.height/6), coin,Money);
				}
				
				
				//Pause Button generated at start
				if(GUI.Button(new Rect(10, Screen.height/24, Screen.width/8, Screen.height/7), string.Empty, PauseButton))
				{
					// A timeScale of 0 stops everything driven by Time.deltaTime, such as the
					// Mulos countdown, while the panel is open.
					Time.timeScale = 0;
					pause = true;
				}
			}
			else
			{
				//When Pause, Pause Button gone, Replace with Replay Button
				if(GUI.Button(new Rect(10, Screen.height/24, Screen.width/8, Screen.height/8.11f), string.Empty, ReplayButton))
				{
					// Reloads the same scene; timeScale is global and outlives the scene, so it is
					// set back to 1 here.
					Application.LoadLevel(Application.loadedLevelName);
					Time.timeScale = 1;
				}
			}
			
			//Load Pause Menu When pause and not Options
			if(pause && !options)
			{
				//Label/Background of Menu
				GUI.Label(new Rect(Screen.width/2 - Screen.width/6, Screen.height/6, Screen.width/3, 2*(Screen.height/2.5f)), bg);
				
				//Directions of Options Switch, Resume, Main Menu OR Settings
				if(GUI.Button(new Rect(Screen.width/2 - Screen.width/8, Screen.height/6 + (Screen.height/24), Screen.width/4, Screen.height/12), string.Empty, ResumeButton))
				{
					pause = false;
					Time.timeScale = 1;
				}
				if(GUI.Button(new Rect(Screen.width/2 - Screen.width/8, Screen.height/6 + 4*Screen.height/24, Screen.width/4, Screen.height/12), string.Empty, MainMenuButton))
				{
					Application.LoadLevel("MainMenu");
					Time.timeScale = 1;
				}
				// Opening options keeps pause true, so closing options falls back to the pause
				// panel.
				if(GUI.Button(new Rect(Screen.width/2 - Screen.width/8, Screen.height/6 + 8*Screen.height/24, Screen.width/4, Screen.height/10), string.Empty, OptionsButton))
				{
					options = true;
				}
			}
			else if(options)
			{
				//Same as Pause, Combine Music On Off to reduce code
				GUI.Label(new Rect(Screen.width/2 - Screen.width/6, Screen.height/6, Screen.width/3, 2*(Screen.height/2.5f)), bg);
				// Each music button clears options, which returns to the pause panel because pause
				// is still set.
				if(GUI.Button(new Rect(Screen.width/2 - Screen.width/9, Screen.height/3, Screen.width/3, Screen.height/5f), "- MUSIC ON", MusicOnButton))
				{
					// Play is only called when the track is stopped, so pressing again does not
					// restart music that is already playing.
					if(!Camera.mainCamera.GetComponent<AudioSource>().isPlaying)
					{
						Camera.mainCamera.GetComponent<AudioSource>().Play();
					}
					options = false;
				}
				if(GUI.Button(new Rect(Screen.width/2 - Screen.width/9, Screen.height/3 + Screen.height/5 , Screen.width/3, Screen.height/5f), "- MUSIC OFF", MusicOffButton))
				{
					Camera.mainCamera.GetComponent<AudioSource>().Pause();
					options = false;
				}
			}
		}

		//Win
		else if(win)
		{
			//Post Proccess Saving of New Money and Stuff
			Time.timeScale = 0;

			//Get Var Of Coins
			if(Application.loadedLevelName != "Vault2")
			{
				// Every level except Vault2 shows coins here; Vault2 shows the intelligence reward
				// instead.
				int coins = 0;
				if(Application.loadedLevelName == "Town" || Application.loadedLevelName == "forrest")
				{
					coins = GameObject.Find("character").GetComponent<AgentController>().currentCoins;
				}
				else if(Application.loadedLevelName == "Wall")
				{
					coins = GameObject.Find("Character").GetComponent<Armature>().currentCoins;
				}
				else if(Application.loadedLevelName == "Highway")
				{
					coins = GameObject.Find("Character").GetComponent<AgentBike>().currentCoins;
				}
				
				// Unlike the in-game overlay, the end screens draw the count at the left edge, 20
				// pixels in.
				GUI.Label(new Rect(20, 10, Screen.width/6, Screen.height/6), "+"+coins.ToString()+" x ",Money);
				Vector2 size = Money.CalcSize(new GUIContent("+"+coins.ToString()+" x "));
				GUI.Label(new Rect(size.x+20, 10, Screen.width/8, Screen.height/6), coin,Money);
			}
			else
			{
				
				//Intelligence collected in final, based on time left
				documents = 1;
				codes = 1;
				// The cast applies to timer before the integer division, so only whole seconds
				// left count: with 27.8 seconds left, documents is 1 + 27/10 = 3 and codes is 1 +
				// 27%10 = 8.
				documents += (int)GameObject.Find("Mulos").GetComponent<Mulos>().timer/10;
				codes += (int)GameObject.Find("Mulos").GetComponent<Mulos>().timer%10;
				
				Money.alignment = TextAnchor.MiddleLeft;
				Money.wordWrap = true;
				Money.richText = false;
				// fontSize is reset to 100 on every call, then the loop shrinks it one point at a
				// time until the three-line text, wrapped to a third of the screen width, is no
				// taller than 70% of the screen height.
				Money.fontSize = 100;
				
				//Dynamic Font Size
				while(Money.CalcHeight(new GUIContent("+"+documents +"x Document(s)"+"\n+"+codes+"x Code(s)"+"\n+1x Microchip"), 0.33f*Screen.width) > 0.7f*Screen.height)
				{
					Money.fontSize--;
				}


				//Drawing text
				GUI.Label(new Rect(10, 0.1f*Screen.height, 0.33f*Screen.width, 0.7f*Screen.height), "+"+documents +"x Document(s)"+"\n+"+codes+"x Code(s)"+"\n+1x Microchip", Money);
				
				// Without this guard the stolen counts would grow on every GUI call while the win
				// screen is up.
				if(!saved)
				{
					savemanager.GetComponent<DataSOurce>().CodesStolen += codes;
					savemanager.GetComponent<DataSOurce>().DocumentsStolen += documents;
					savemanager.GetComponent<DataSOurce>().MicrochipsStolen++;
					savemanager.GetComponent<DataSOurce>().wannasave = true;
					saved = true;
				}
			}


			//Label for YOU WIN
			GUI.Label(new Rect(0.35f*Screen.width , 0.15f*Screen.height, 0.3f*Screen.width, 0.7f*Screen.height), bg);
			GUI.Label(new Rect(0.37f*Screen.width + 10 , 0.2f*Screen.height, 0.25f*Screen.width, 0.27f*Screen.height), string.Empty, youwin);
			
			//To Map
			if(GUI.Button(new Rect(0.4f*Screen.width , 0.4f*Screen.height, 0.2f*Screen.width, 0.13f*Screen.height), string.Empty, MainMenuButton))
			{
				savemanager.GetComponent<DataSOurce>().city = string.Empty;
				// nextCity is only raised when curshowinfo is non-zero; the save is requested
				// either way before leaving for the main menu.
				if(savemanager.GetComponent<DataSOurce>().curshowinfo !=0)
				{
					savemanager.GetComponent<DataSOurce>().nextCity = true;
				}
				savemanager.GetComponent<DataSOurce>().wannasave = true;
				Application.LoadLevel("MainMenu");
				Time.timeScale = 1;
			}
		}
		//Lose
		else if(lose)
		{
			//Post Proccess Saving of New Money and Stuff
			Time.timeScale = 0;


			//If any coins collected
			int coins = 0;
			// The lose screen always shows the coin line, including in the vault levels, where
			// coins stays 0.
			if(Application.loadedLevelName == "Town" || Application.loadedLevelName == "forrest")
			{
				coins = GameObject.Find("character").GetComponent<AgentController>().currentCoins;
			}
			else if(Application.loadedLevelName == "Wall")
			{
				coins = GameObject.Find("Character").GetComponent<Armature>().currentCoins;
			}
			else if(Application.loadedLevelName == "Highway")
			{
				coins = GameObject.Find("Character").GetComponent<AgentBike>().currentCoins;
			}
			
			GUI.Label(new Rect(20, 10, Screen.width/6, Screen.height/6), "+"+coins.ToString()+" x ",Money);
			Vector2 size = Money.CalcSize(new GUIContent("+"+coins.ToString()+" x "));
			GUI.Label(new Rect(size.x+20, 10, Screen.width/8, Screen.height/6), coin,Money);

			//Label for YOU LOSE
			GUI.Label(new Rect(0.35f*Screen.width , 0.15f*Screen.height, 0.3f*Screen.width, 0.7f*Screen.height), bg);
			GUI.Label(new Rect(0.37f*Screen.width + 10 , 0.2f*Screen.height, 0.25f*Screen.width, 0.27f*Screen.height), string.Empty, youlose);
			
			//To Main Menu
			if(GUI.Button(new Rect(0.4f*Screen.width , 0.4f*Screen.height, 0.2f*Screen.width, 0.13f*Screen.height), string.Empty, MainMenuButton))
			{
				// Leaving after a loss still banks the coins picked up in Town, forrest, Wall or
				// Highway into both CurrentMoney and MoneyCollected; in other levels only the
				// failure count changes.
				savemanager.GetComponent<DataSOurce>().TimesFailed++;
				//Depends which level to get coins
				if(Application.loadedLevelName == "Town" || Application.loadedLevelName == "forrest")
				{
					savemanager.GetComponent<DataSOurce>().CurrentMoney +=  GameObject.Find("character").GetComponent<AgentController>().currentCoins;
					savemanager.GetComponent<DataSOurce>().MoneyCollected +=  GameObject.Find("character").GetComponent<AgentController>().currentCoins;
				}
				else if(Application.loadedLevelName == "Wall")
				{
					savemanager.GetComponent<DataSOurce>().CurrentMoney +=  GameObject.Find("Character").GetComponent<Armature>().currentCoins;
					savemanager.GetComponent<DataSOurce>().MoneyCollected +=  GameObject.Find("Character").GetComponent<Armature>().currentCoins;
				}
				else if(Application.loadedLevelName == "Highway")
				{
					savemanager.GetComponent<DataSOurce>().CurrentMoney +=  GameObject.Find("Character").GetComponent<AgentBike>().currentCoins;
					savemanager.GetComponent<DataSOurce>().MoneyCollected +=  GameObject.Find("Character").GetComponent<AgentBike>().currentCoins;
				}
				
				// city is cleared, as on the win path, before the save is requested and MainMenu
				// is loaded.
				savemanager.GetComponent<DataSOurce>().city = string.Empty;
				savemanager.GetComponent<DataSOurce>().wannasave = true;
				Time.timeScale = 1;
				Application.LoadLevel("MainMenu");
				Time.timeScale = 1;
			}


			//Replay
			if(GUI.Button(new Rect(Screen.width/2 - Screen.width/12, Screen.height/6 + 10*Screen.height/24, Screen.width/6, Screen.height/10), string.Empty, ReplayButton))
			{
				// Replay reloads the current scene without writing anything to the save manager,
				// so coins from this attempt are not banked.
				Time.timeScale = 1;
				Application.LoadLevel(Application.loadedLevelName);
				Time.timeScale = 1;
			}
		}
		//Proceed basically Win But No Post proccesCode
		else if(proceed)
		{
			// proceed freezes time like win but saves nothing; its only button moves on to the
			// Vault2 scene.
			Time.timeScale = 0;
			
			//Label for "you finished a city, can we leave now"
			GUI.Label(new Rect(Screen.width/2 - Screen.width/6, Screen.height/6, Screen.width/3, 2*Screen.height/3), bg);
			GUI.Label(new Rect(Screen.width/2 - Screen.width/6 + 10 , Screen.height/6, Screen.width/3 + 10, Screen.height/5), string.Empty, youwin);
			
			//If Accept Proceed to Last Stage
			if(GUI.Button(new Rect(Screen.width/2 - Screen.width/8, Screen.height/6 + 6*Screen.height/24, Screen.width/4, Screen.height/12), string.Empty, ResumeButton))
			{
				Application.LoadLevel("Vault2");
				Time.timeScale = 1;
			}
		}
	}
}
