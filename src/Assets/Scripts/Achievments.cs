/*
 * Shows achievement progress for five counters from the save data, split over two pages. Start
 * makes sure one persistent "MenuMusic" object exists and copies the counters from the DataSOurce
 * component on the "SaveManager" object. OnGUI then draws the back and page buttons each GUI pass.
 * For each counter it picks the next target and a medal texture. After a page change it shrinks
 * the shared Textstyle font until the longest label fits its box.
 */
using UnityEngine;

public class Achievments : MonoBehaviour {
	public GUIStyle UpButton;
	public GUIStyle DownButton;
	public GUIStyle BackButton;
	public GUIStyle Textstyle;

	public GameObject savemanager;
	public GameObject MenuMusica;
	
	/// <summary>
	/// Snapshots taken once in Start, so changes to the save data while this screen is open are not
	/// shown.
	/// </summary>
	int DocumentsStolen;
	int MicrochipsStolen;
	int CodesStolen;
	int MoneyCollected;
	int GadgetsBought;
	/// <summary>
	/// Current page, kept between 1 and 2 by the button guards in OnGUI.
	/// </summary>
	int pagecounter = 1;
	
	public Texture bronze;
	public Texture silver;
	public Texture gold;
	public Texture platinum;
	
	// Use this for initialization
	void Start () 
	{
		// Reuses an existing "MenuMusic" object if one survived an earlier scene; otherwise it
		// spawns one from the prefab. Either way it is kept across scene loads so the music does
		// not restart.
		if (GameObject.Find ("MenuMusic"))
		{
			DontDestroyOnLoad (GameObject.Find ("MenuMusic"));
		}
		else
		{
			GameObject MenuMusic = Instantiate(MenuMusica)as GameObject;
			MenuMusic.name = "MenuMusic";
			DontDestroyOnLoad(MenuMusic);
		}
	
		savemanager = GameObject.Find("SaveManager");
		DocumentsStolen = savemanager.GetComponent<DataSOurce>().DocumentsStolen;
		
		MicrochipsStolen = savemanager.GetComponent<DataSOurce>().MicrochipsStolen;
		CodesStolen = savemanager.GetComponent<DataSOurce>().CodesStolen;
		MoneyCollected = savemanager.GetComponent<DataSOurce>().MoneyCollected;
		GadgetsBought = savemanager.GetComponent<DataSOurce>().GadgetsBought;
	}
	
	void OnGUI()
	{
		if (GUI.Button(new Rect(10,10,Screen.width/10,Screen.height/6),"", BackButton))
		{
			Application.LoadLevel("InitialMenu");
		}
		// The page guard comes after GUI.Button, so the button is still drawn and clickable on the
		// last page but does nothing there. Setting fontSize to 100 re-arms the fit step further
		// down.
		if (GUI.Button(new Rect(Screen.width-Screen.width/8,Screen.height-Screen.height/6,Screen.width/10,Screen.height/6),"", DownButton)&& pagecounter < 2)
		{
			Textstyle.fontSize = 100;
			pagecounter ++;
		}
		if (GUI.Button(new Rect(Screen.width-Screen.width/8,10,Screen.width/10,Screen.height/6),"", UpButton) && pagecounter >1)
		{
			Textstyle.fontSize = 100;
			pagecounter --;
		}
		
		// Each counter is shown against the first threshold it has not reached. For example, 120
		// documents gives "120/200" with the gold texture. From 500 upward the label stays "/500"
		// with platinum.
		if (pagecounter == 1){
			
			string Documents = "";
			string Microchips = "";
			string Codes = "";
			
			Texture DocImg;
			
			if(DocumentsStolen < 50){Documents = DocumentsStolen.ToString() + "/50"; DocImg = bronze;}
			else{if(DocumentsStolen < 100){Documents = DocumentsStolen.ToString() + "/100"; DocImg = silver;}
				else{if(DocumentsStolen < 200){Documents = DocumentsStolen.ToString() + "/200"; DocImg = gold;}
					else{if(DocumentsStolen < 500){ Documents = DocumentsStolen.ToString() + "/500"; DocImg = platinum;}
						else{Documents = DocumentsStolen.ToString() + "/500"; DocImg = platinum;}
					}
				}
			}
			
			Texture MicroImg;
			
			if(MicrochipsStolen < 5){Microchips = MicrochipsStolen.ToString() + "/5"; MicroImg = bronze;}
			else{if(MicrochipsStolen < 20){Microchips = MicrochipsStolen.ToString() + "/20";  MicroImg = silver;}
				else{if(MicrochipsStolen < 40){Microchips = MicrochipsStolen.ToString() + "/40";  MicroImg = gold;}
					else{if(MicrochipsStolen < 80){ Microchips = MicrochipsStolen.ToString() + "/80"; MicroImg = platinum;}
						else{Microchips = MicrochipsStolen.ToString() + "/80"; MicroImg = platinum;}
					}
				}
			}
			
			Texture CodesImg;
			
			if(CodesStolen < 50){Codes = CodesStolen.ToString() + "/50";CodesImg = bronze;}
			else{if(CodesStolen < 100){Codes = CodesStolen.ToString() + "/100";CodesImg = silver;}
				else{if(CodesStolen < 200){Codes = CodesStolen.ToString() + "/200";CodesImg = gold;}
					else{if(CodesStolen < 500){ Codes = CodesStolen.ToString() + "/500"; CodesImg = platinum;}
						else{Codes = CodesStolen.ToString() + "/500"; CodesImg = platinum;}
					}
				}
			}
			
			// The fit runs only while the font is exactly 100, which is right after a page change.
			// Once shrunk, it is skipped on later GUI passes.
			if (Textstyle.fontSize == 100)
			{
				// Character count of each label stands in for which one will need the most height.
				// The candidate chosen here drives the font size used for every label on the page.
				string maxstring = "Documents Stolen: \n" + Documents;
				if(maxstring.Length < "Microchips Stolen: \n".Length+Microchips.Length){maxstring = "Microchips Stolen: \n"+Microchips;}
				else{if(maxstring.Length < "Codes Stolen: \n".Length+Codes.Length){maxstring = "Codes Stolen: \n" + Codes;}
				}
				
				// Drops the font one point at a time until the chosen text, wrapped to the label
				// width of 0.7 of the screen, fits the 0.2-of-screen label height.
				while( 0.2f * Screen.height < Textstyle.CalcHeight(new GUIContent(maxstring), 0.7f * Screen.width))
				{
					Textstyle.fontSize -= 1;
				}
			}
			// Labels sit at 10%, 40% and 70% of screen height. Their medal textures are placed to
			// the right at 80% of screen width.
			GUI.Label(new Rect(0.1f*Screen.width,0.1f*Screen.height,0.7f*Screen.width,0.2f*Screen.height), "Documents Stolen: \n" + Documents, Textstyle);
			GUI.DrawTexture(new Rect(0.8f*Screen.width,0.1f*Screen.height,0.1f*Screen.width,0.156f*Screen.width),DocImg);
			
			GUI.Label(new Rect(0.1f*Screen.width,0.4f*Screen.height,0.7f*Screen.width,0.2f*Screen.height), "Microchips Stolen: \n" + Microchips, Textstyle);
			GUI.DrawTexture(new Rect(0.8f*Screen.width,0.4f*Screen.height,0.1f*Screen.width,0.156f*Screen.width),MicroImg);
			
			GUI.Label(new Rect(0.1f*Screen.width,0.7f*Screen.height,0.7f*Screen.width,0.2f*Screen.height), "Codes Stolen: \n" + Codes, Textstyle);
			GUI.DrawTexture(new Rect(0.8f*Screen.width,0.7f*Screen.height,0.1f*Screen.width,0.156f*Screen.width),CodesImg);
		}
		
		else if(pagecounter == 2){
			string Money = "";
			string Gadgets = "";
			
			Texture MoneyImg;
			
			// Money targets are written with a dot as thousands separator, e.g. 2500 shows as
			// "2500/5.000" with gold.
			if(MoneyCollected < 500){Money = MoneyCollected.ToString() + "/500"; MoneyImg = bronze;}
			else{if(MoneyCollected < 2000){Money = MoneyCollected.ToString()  + "/2.000"; MoneyImg = silver;}
				else{if(MoneyCollected < 5000){Money = MoneyCollected.ToString() + "/5.000"; MoneyImg = gold;}
					else{if(MoneyCollected < 10000){ Money = MoneyCollected.ToString() + "/10.000"; MoneyImg = platinum;}
						else{Money = MoneyCollected.ToString() + "/10.000"; MoneyImg = platinum;}
					}
				}
			}
			
			Texture GadImg;
			
			// Zero gadgets counts as below the first target of 1, so it shows "0/1" with bronze.
			if(GadgetsBought < 1){Gadgets = GadgetsBought.ToString() + "/1";  GadImg = bronze;}
			else{if(GadgetsBought < 5){Gadgets = GadgetsBought.ToString() + "/5";  GadImg = silver;}
				else{if(GadgetsBought < 10){Gadgets = GadgetsBought.ToString() + "/10";  GadImg = gold;}
					else{if(GadgetsBought < 20){ Gadgets = GadgetsBought.ToString() + "/20"; GadImg = platinum;}
						else{Gadgets = GadgetsBought.ToString() +  "/20"; GadImg = platinum;}
					}
				}
			}
			
			if (Textstyle.fontSize == 100)
			{
				string maxstring1 = "Money Collected: \n" + Money;
				if(maxstring1.Length < "Gadgets Bought: \n".Length + Gadgets.Length){maxstring1 = "Gadgets Bought: \n" + Gadgets;}
				
				while( 0.2f * Screen.height < Textstyle.CalcHeight(new GUIContent(maxstring1), 0.7f * Screen.width))
				{
					Textstyle.fontSize -= 1;
				}
			}
			
			GUI.Label(new Rect(0.1f*Screen.width,0.1f*Screen.height,0.7f*Screen.width,0.2f*Screen.height), "Money Collected: \n" + Money, Textstyle);
			GUI.DrawTexture(new Rect(0.8f*Screen.width,0.1f*Screen.height,0.1f*Screen.width,0.156f*Screen.width),MoneyImg);
			
			GUI.Label(new Rect(0.1f*Screen.width,0.4f*Screen.height,0.7f*Screen.width,0.2f*Screen.height), "Gadgets Bought: \n" + Gadgets, Textstyle);
			GUI.DrawTexture(new Rect(0.8f*Screen.width,0.4f*Screen.height,0.1f*Screen.width,0.156f*Screen.width),GadImg);
			
		}
		
	}
}
