/*
 * Reveals the character's real name letter by letter according to the number of missions
 * accomplished, which is read once from the SaveManager's DataSOurce. Letters not yet revealed are
 * drawn as underscores.
 */
using UnityEngine;

public class IDHunt : MonoBehaviour {

	public GUIStyle styling;
	private GameObject savemanager;
	private int index=0;
	private int MissionsAcomp=0;
	private string realname="Jonathan Aristotle Thomasson";
	// Use this for initialization
	void Start () {
	do{
	savemanager=GameObject.Find("SaveManager");
	}while(!savemanager);
	MissionsAcomp=savemanager.GetComponent<DataSOurce>().MissionsAccomplished;
	// One letter is revealed at 1 mission, then one more per two missions up to 11, then one per
	// four missions, capped at the name length. Integer division truncates toward zero, so 0
	// missions gives 0, 5 gives 3, and 15 gives 1+6+1 = 8.
	if(MissionsAcomp>=1){index=1;}
	if(MissionsAcomp<=11){index+=(MissionsAcomp-1)/2;}
	if(MissionsAcomp>11){index+=6+(MissionsAcomp-11)/4;
	index=Mathf.Min(index,realname.Length);}
	}
	
	void OnGUI()
	{
		try{
			var s=realname.Substring(0,index);
			for(int i=0;i<realname.Length-index;i++)
			{
				s+="_";
			}
			var size=styling.fontSize;
			styling.fontSize=35;
			GUI.Label(new Rect(0.025f*Screen.width,0.05f*Screen.height,0.4f*Screen.width,0.1f*Screen.height),"Henry's real name is:",styling);
			styling.fontSize=size;
			
			size=styling.fontSize;
			styling.fontSize=40;
			if(GUI.Button(new Rect(Screen.width-styling.CalcSize(new GUIContent("GO BACK\nTO MENU")).x-20,0.04f*Screen.height,styling.CalcSize(new GUIContent("GO BACK\nTO MENU")).x,styling.CalcSize(new GUIContent("GO BACK\nTO MENU")).y),"GO BACK\nTO MENU",styling))
			{
				Application.LoadLevel("MainMenu");
			}
			styling.fontSize=size;
			
			if(styling.fontSize==100)
			{
			while(styling.CalcHeight(new GUIContent(s),0.75f*Screen.width)>0.7f*Screen.height)
			{
				styling.fontSize-=1;
			}
			}
			
			GUI.Label(new Rect(0.125f*Screen.width,0.25f*Screen.height,0.75f*Screen.width,0.7f*Screen.height),s,styling);
		
		
		
		}catch (System.Exception X)
		{
			GUI.Label(new Rect(10,10,Screen.width-10,Screen.height-10),"ERROR: "+X);
		}
		
		
	}
	}
