/*
 * Runs an in-game dialogue screen where a gadget maker character introduces the gadgets, drawn
 * each frame with immediate-mode GUI. The private pagecounter is the only state: page 1 is an
 * intro, page 2 a menu of eight gadgets, and pages 3 to 10 each show one gadget's description. A
 * goodbye button on every page loads the MainMenu scene. The speech style's fontSize doubles as a
 * flag: a page shrinks its text to fit only while the size is 50, and every page change writes 50
 * back so the next page is refitted once.
 */
using UnityEngine;

public class GadgetMakerBehaviour : MonoBehaviour {

	/// <summary>
	/// speech draws the dialogue text and the goodbye button, and buttons draws the gadget list.
	/// down and back are drawn as image-only buttons with empty text, so their look comes wholly
	/// from those styles.
	/// </summary>
	public GUIStyle speech, buttons, down, back;
	/// <summary>
	/// 1 shows the intro, 2 the gadget menu, and 3 to 10 one gadget each. OnGUI changes it only
	/// when a button is clicked.
	/// </summary>
	private int pagecounter=1;
	// Use this for initialization
	void Start () 
	{
	}
	
	void OnGUI()
	{
		// The goodbye button is drawn at size 30, and the old size is restored right after it, so
		// the page text below keeps its own size. If 30 stayed in place, the equality test with 50
		// would fail and no page would be refitted.
		int size=speech.fontSize;
		speech.fontSize=30;
		// Width and height come from CalcSize of the two-line label at size 30. x is Screen.width
		// minus that width minus 20, so the button sits flush right with a 20-pixel margin, at 10%
		// of the screen height.
		if(GUI.Button(new Rect(Screen.width-speech.CalcSize(new GUIContent("SAY GOODBYE\n(BACK TO MENU)")).x-20,0.1f*Screen.height,speech.CalcSize(new GUIContent("SAY GOODBYE\n(BACK TO MENU)")).x,speech.CalcSize(new GUIContent("SAY GOODBYE\n(BACK TO MENU)")).y),"SAY GOODBYE\n(BACK TO MENU)",speech))
		{
			Application.LoadLevel("MainMenu");
		}
		speech.fontSize=size;
		if(pagecounter==1)
		{
			var s="Welcome Henry,\nNice to see you again. I have to admit you are doing a great job. And I'm here to help you. Take a look at these prototypes I made and ask me to explain to you how to use them. After that you can buy or upgrade them at the shop. I wish I could give them free but the big boss doesn't let me 'hehe'.";
			// The fit runs only on a frame where the size is 50. Once the loop has shrunk it, this
			// test fails on later frames, and the smaller size is kept until a button resets it to
			// 50.
			if(speech.fontSize==50)
			{
			// Lowers the size one point at a time until the text, wrapped at 32% of the screen
			// width, is no taller than 80% of the screen height, which is the same box the label
			// below uses. On a 1920x1080 screen that gives a 614.4-pixel wrap width and an
			// 864-pixel height limit.
			while(speech.CalcHeight(new GUIContent(s),0.32f*Screen.width)>Screen.height*0.8f)
			{
				speech.fontSize-=1;
			}
			}
			
			GUI.Label(new Rect(0.036f*Screen.width,0.1f*Screen.height,0.32f*Screen.width,0.8f*Screen.height),s,speech);
			// Sits at the bottom of the text column. Clicking it moves to the menu and writes 50
			// back so the menu heading gets refitted.
			if(GUI.Button(new Rect(0.35f*Screen.width,0.78f*Screen.height,0.15f*Screen.width,0.2f*Screen.height),string.Empty,down))
			{
				speech.fontSize=50;
				pagecounter++;
			}
		}
		else if(pagecounter==2)
		{
			var s="Choose the gadget you want to hear about :";
			if(speech.fontSize==50)
			{
			// The menu heading must fit in 15% of the screen height, leaving room for the list
			// that starts at 24%.
			while(speech.CalcHeight(new GUIContent(s),0.32f*Screen.width)>Screen.height*0.15f)
			{
				speech.fontSize-=1;
			}
			}
			
			// The list style is fitted against the label measured here so that the button text
			// fits the 44% button width. Nothing in this class resets buttons.fontSize to 50, so
			// this fit happens at most once and its size is kept after that.
			if(buttons.fontSize==50)
			{
			while(buttons.CalcSize(new GUIContent("- COSTUME OF INVISIBILITY")).x>0.44f*Screen.width)
			{
			buttons.fontSize-=1;
			}
			}
			
			GUI.Label(new Rect(0.036f*Screen.width,0.1f*Screen.height,0.32f*Screen.width,0.15f*Screen.height),s,speech);
			// Eight rows, each 8% of the height tall, start at 24% and step down by 9%, leaving a
			// 1% gap; the last row ends at 95%. Each button sets pagecounter to a detail page, 3
			// to 10 in list order, and writes 50 back to speech so that page is refitted.
			if(GUI.Button(new Rect(0.034f*Screen.width,0.24f*Screen.height,0.44f*Screen.width,0.08f*Screen.height),"- TAZER-GUN",buttons))
			{
				speech.fontSize=50;
				pagecounter=3;
			}
			if(GUI.Button(new Rect(0.034f*Screen.width,0.33f*Screen.height,0.44f*Screen.width,0.08f*Screen.height),"- LIFE-SAVING COSTUME",buttons))
			{
				speech.fontSize=50;
				pagecounter=4;
			}
			if(GUI.Button(new Rect(0.034f*Screen.width,0.42f*Screen.height,0.44f*Screen.width,0.08f*Screen.height),"- COSTUME OF INVISIBILITY",buttons))
			{
				speech.fontSize=50;
				pagecounter=5;
			}
			if(GUI.Button(new Rect(0.034f*Screen.width,0.51f*Screen.height,0.44f*Screen.width,0.08f*Screen.height),"- CLIMBING COSTUME",buttons))
			{
				speech.fontSize=50;
				pagecounter=6;
			}
			if(GUI.Button(new Rect(0.034f*Screen.width,0.6f*Screen.height,0.44f*Screen.width,0.08f*Screen.height),"- BIKE OILS",buttons))
			{
				speech.fontSize=50;
				pagecounter=7;
			}
			if(GUI.Button(new Rect(0.034f*Screen.width,0.69f*Screen.height,0.44f*Screen.width,0.08f*Screen.height),"- FAKE-PASSPORTS",buttons))
			{
				speech.fontSize=50;
				pagecounter=8;
			}
			if(GUI.Button(new Rect(0.034f*Screen.width,0.78f*Screen.height,0.44f*Screen.width,0.08f*Screen.height),"- BLOCK-ALARM SYSTEM",buttons))
			{
				speech.fontSize=50;
				pagecounter=9;
			}
			if(GUI.Button(new Rect(0.034f*Screen.width,0.87f*Screen.height,0.44f*Screen.width,0.08f*Screen.height),"- CANCEL-ALARM SYSTEM",buttons))
			{
				speech.fontSize=50;
				pagecounter=10;
			}
		}
		else if(pagecounter==3)
		{
			// Pages 3 to 10 all use the page 1 layout: the description is fitted to the same
			// 32%-by-80% text box, and a back button takes the place of the down button.
			var s="Well Henry,\nIt was your choice after all not to kill your enemies so I made this. It is my masterpiece and the gadget you will use the most in your adventures in TOWN and FOREST. It's a typical gun just by the look of it but it's a high-tech no-deadly solution to get rid of your troubles. I present you the TAZER-GUN. It fires small darts with the right amount of electrical power to stun even a BEAR ,so I think it's far more than enough to get rid of some muscular BAD GUYS. You Have this for free but you can Upgarde the clip size to have more than 2 darts in every stage.(SHOP UPGRADES: 4/6/8)";
			if(speech.fontSize==50)
			{
			while(speech.CalcHeight(new GUIContent(s),0.32f*Screen.width)>Screen.height*0.8f)
			{
				speech.fontSize-=1;
			}
			}
			
			GUI.Label(new Rect(0.036f*Screen.width,0.1f*Screen.height,0.32f*Screen.width,0.8f*Screen.height),s,speech);
			// Returns to the menu and resets the speech size, so the menu heading is fitted again
			// instead of using the size left by this description.
			if(GUI.Button(new Rect(0.35f*Screen.width,0.78f*Screen.height,0.15f*Screen.width,0.2f*Screen.height),string.Empty,back))
			{
				speech.fontSize=50;
				pagecounter=2;
			}
		}
		else if(pagecounter==4)
		{
			var s="Well Henry,\nKeeping you alive it is the far most important target for me. So I made this High-tech costume for you. It absorbs all the damage from a hit so you stay unharmed, but all good things come to an end. So you have 3-time Life saver if you get one more hit you probably get unconscious. You get the basic one for free but you can always upgrade it at the shop to increase costume's 'LIVES'.(SHOP UPGRADES: 4/5)";
			if(speech.fontSize==50)
			{
			while(speech.CalcHeight(new GUIContent(s),0.32f*Screen.width)>Screen.height*0.8f)
			{
				speech.fontSize-=1;
			}
			}
			
			GUI.Label(new Rect(0.036f*Screen.width,0.1f*Screen.height,0.32f*Screen.width,0.8f*Screen.height),s,speech);
			if(GUI.Button(new Rect(0.35f*Screen.width,0.78f*Screen.height,0.15f*Screen.width,0.2f*Screen.height),string.Empty,back))
			{
				speech.fontSize=50;
				pagecounter=2;
			}
		}
		else if(pagecounter==5)
		{
			var s="Well Henry,\nYou better thank god that you have me. This is the ultimate gadget for every Agent. I present you the COSTUME OF INVISIBILITY. This good looking costume is made from nanorobots equiped with super small LCDs and high resolution micro-cameras, so it can project the exact enviroment and make you 'TRANSPARENT'. So you can trick every single BAD GUY and the BEARS. The only problem with this gadget is that it uses so much power that the battery last only for 10 seconds. You can always BUY this or UPGRADE the battery at the SHOP.(SHOP UPGRADES:10/15/20)";
			if(speech.fontSize==50)
			{
			while(speech.CalcHeight(new GUIContent(s),0.32f*Screen.width)>Screen.height*0.8f)
			{
				speech.fontSize-=1;
			}
			}
			
			GUI.Label(new Rect(0.036f*Screen.width,0.1f*Screen.height,0.32f*Screen.width,0.8f*Screen.height),s,speech);
			if(GUI.Button(new Rect(0.35f*Screen.width,0.78f*Screen.height,0.15f*Screen.width,0.2f*Screen.height),string.Empty,back))
			{
				speech.fontSize=50;
				pagecounter=2;
			}
		}
		else if(pagecounter==6)
		{
			var s="Well Henry,\nI know you have to climb many WALLS. So I made for you the GADGET to make your life easier. I present you the CLIMBING COSTUME. It helps you climb any WALL with safety and speed. It is equiped with special gloves and shoes that can stick to any wall surface other than the glossy windows. It can stand your weight but do me a favor and don't eat many sweets. You get the basic for free but you can UPGRADE it to speedup you climbing activities at the SHOP.(SHOP UPGRADES: +50%/+100%)";
			if(speech.fontSize==50)
			{
			while(speech.CalcHeight(new GUIContent(s),0.32f*Screen.width)>Screen.height*0.8f)
			{
				speech.fontSize-=1;
			}
			}
			
			GUI.Label(new Rect(0.036f*Screen.width,0.1f*Screen.height,0.32f*Screen.width,0.8f*Screen.height),s,speech);
			if(GUI.Button(new Rect(0.35f*Screen.width,0.78f*Screen.height,0.15f*Screen.width,0.2f*Screen.height),string.Empty,back))
			{
				speech.fontSize=50;
				pagecounter=2;
			}
		}
		else if(pagecounter==7)
		{
			var s="Well Henry,\nYour bike is fast but sometimes you need something more than GAS. So I made a special equipment that fits your bike to make your hunters lose you. It's an oil trower. So every time you feel their breaths on your shoulder just hit the button 'OIL' and your chasers will slow down for a bit. I installed this at your bike but it's one shot now. You can UPGRADE this at the SHOP.(SHOP UPGRADES: 2/3)";
			if(speech.fontSize==50)
			{
			while(speech.CalcHeight(new GUIContent(s),0.32f*Screen.width)>Screen.height*0.8f)
			{
				speech.fontSize-=1;
			}
			}
			
			GUI.Label(new Rect(0.036f*Screen.width,0.1f*Screen.height,0.32f*Screen.width,0.8f*Screen.height),s,speech);
			if(GUI.Button(new Rect(0.35f*Screen.width,0.78f*Screen.height,0.15f*Screen.width,0.2f*Screen.height),string.Empty,back))
			{
				speech.fontSize=50;
				pagecounter=2;
			}
		}
		else if(pagecounter==8)
		{
			var s="Well Henry,\nThese are your little friends when you have to travel from country to country. These fake passports can do the trick to any authority and they will let you pass their borders without any inconvinience. So when you have to go trough a city and you don't have the time to find your way through the TOWN the FOREST or the HIGHWAY. then use one of these and go straight to your next destination. You can buy a package of 3 anytime at the SHOP.";
			if(speech.fontSize==50)
			{
			while(speech.CalcHeight(new GUIContent(s),0.32f*Screen.width)>Screen.height*0.8f)
			{
				speech.fontSize-=1;
			}
			}
			
			GUI.Label(new Rect(0.036f*Screen.width,0.1f*Screen.height,0.32f*Screen.width,0.8f*Screen.height),s,speech);
			if(GUI.Button(new Rect(0.35f*Screen.width,0.78f*Screen.height,0.15f*Screen.width,0.2f*Screen.height),string.Empty,back))
			{
				speech.fontSize=50;
				pagecounter=2;
			}
		}
		else if(pagecounter==9)
		{
			var s="Well Henry,\nThe BLOCK-ALARM SYSTEM makes your life easier by hacking the RTC (Real Time Clock) of the elecric circuit of the alarm and it is giving you 30 seconds to find the combination. You can UPGRADE this system to buy some extra time at the SHOP.(SHOP UPGRADES: 40/50/60)";
			if(speech.fontSize==50)
			{
			while(speech.CalcHeight(new GUIContent(s),0.32f*Screen.width)>Screen.height*0.8f)
			{
				speech.fontSize-=1;
			}
			}
			
			GUI.Label(new Rect(0.036f*Screen.width,0.1f*Screen.height,0.32f*Screen.width,0.8f*Screen.height),s,speech);
			if(GUI.Button(new Rect(0.35f*Screen.width,0.78f*Screen.height,0.15f*Screen.width,0.2f*Screen.height),string.Empty,back))
			{
				speech.fontSize=50;
				pagecounter=2;
			}
		}
		else if(pagecounter==10)
		{
			var s="Well Henry,\nThe CANCEL-ALARM SYSTEM gives you an extra try by hacking in to the weight system and canceling the sensor signal. So if you walk on the wrong floor tile you will hear a little beep from our device and try a different way. You can BUY this system from the SHOP and after the purchase you can UPGRADE it to have more tries.(SHOP UPGRADES: 1/2/3)";
			if(speech.fontSize==50)
			{
			while(speech.CalcHeight(new GUIContent(s),0.32f*Screen.width)>Screen.height*0.8f)
			{
				speech.fontSize-=1;
			}
			}
			
			GUI.Label(new Rect(0.036f*Screen.width,0.1f*Screen.height,0.32f*Screen.width,0.8f*Screen.height),s,speech);
			// A pagecounter outside 1 to 10 would match no branch and draw only the goodbye
			// button. The code here only ever assigns values from 1 to 10.
			if(GUI.Button(new Rect(0.35f*Screen.width,0.78f*Screen.height,0.15f*Screen.width,0.2f*Screen.height),string.Empty,back))
			{
				speech.fontSize=50;
				pagecounter=2;
			}
		}
		
	}
}
