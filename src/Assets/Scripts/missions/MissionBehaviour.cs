using UnityEngine;

public class MissionBehaviour : MonoBehaviour 
{
	string LastCity = string.Empty;
	string text = string.Empty;
	string[] MissionCities = new string[5];//this mission will have 5 cities,but not all of them will be included in the mission.the rest will be empty
	string LastMissionCityName = string.Empty;
	bool MissionEnded;
	bool ShowIntrobool;
	bool ShowMissionbool;
	int MissionsAccomplished;
	GameObject savemanager;
	int curinnermis;
	Collider[] citiesclose;
	public GUIStyle textstyle;
	public GUIStyle buttonstyle;
	public GUIStyle passport;


	void Start () 
	{

		//savemanager
		do
		{
			savemanager=GameObject.Find("SaveManager");
		}while(!savemanager);


		//get the last city we have been
		LastCity = savemanager.GetComponent<DataSOurce>().LastCity;
		MissionsAccomplished=savemanager.GetComponent<DataSOurce>().MissionsAccomplished;
		curinnermis=Mathf.Min(1+MissionsAccomplished/5,4);

		//get mission cities(only for show-0 is empty city)
		for(int i=0;i<5;i++)
		{
			MissionCities[i]=savemanager.GetComponent<DataSOurce>().MissionCities[i];
			if(MissionCities[i]!=string.Empty)//get last city for a mission
			{
				LastMissionCityName=MissionCities[i];
			}
		}

		//check the status of mission
		if(LastMissionCityName==string.Empty)//if the mission has not yet started
		{
			MissionEnded=true;
		}
		else if(savemanager.GetComponent<DataSOurce>().nextCity&& LastCity!=LastMissionCityName)//if we are in the middle of a mission and in a city that is not last and proceed to next city
		{
			LastCity=MissionCities[savemanager.GetComponent<DataSOurce>().missionIndex+1];
			savemanager.GetComponent<DataSOurce>().LastCity=LastCity;
			savemanager.GetComponent<DataSOurce>().missionIndex++;
			savemanager.GetComponent<DataSOurce>().nextCity=false;
			savemanager.GetComponent<DataSOurce>().wannasave=true;//save it

		}
		else if(savemanager.GetComponent<DataSOurce>().nextCity&&LastCity==LastMissionCityName&&savemanager.GetComponent<DataSOurce>().showinfo==3)
		{
			MissionEnded=true;
			MissionsAccomplished++;
			savemanager.GetComponent<DataSOurce>().MissionsAccomplished++;
			savemanager.GetComponent<DataSOurce>().missionIndex=0;
			savemanager.GetComponent<DataSOurce>().showinfo=0;
			savemanager.GetComponent<DataSOurce>().nextCity=false;
			savemanager.GetComponent<DataSOurce>().wannasave=true;
		}

		GameObject.Find(LastCity).GetComponent<OTSprite>().alpha=1f;

		if(MissionEnded)
		{
			NewMission();
			ShowMission();
		}
		else
		{
			ShowMission();
		}

	}

	void NewMission()//create a new mission from 2 up to 5 destinations
	{


		curinnermis=Mathf.Min(1+MissionsAccomplished/5,4);


		MissionCities[0]=LastCity;//our first destination is usually the last city


		Vector3 mypos=GameObject.Find(LastCity).transform.position;//this accounts for our position

		citiesclose=Physics.OverlapSphere(mypos,4000);//create a sphere around us to check for nearby cities

		float dist =-1;//our distance is -1 for now
		int index=-1;//the same goes for the index
		int	count =0;//counter will act as index as well as the number of the cities around us

		for(int i=1;i<=curinnermis;i++)
		{
			foreach(Collider col in citiesclose)//for each of the cities around us
			{
				if(col.gameObject.layer==LayerMask.NameToLayer("city"))//if it's a city
				{
					bool test=true;
					for(int j=0;j<i;j++)
					{
						if(col.transform.parent.name==GameObject.Find(MissionCities[j]).transform.parent.name)
						{
							test=false;
						}//if one of the cities found is in the same country with any date stored at the time,it won't be taken into account
					}

				if(test)
					{
						//check for cities in countries we haven't visited( from the mission array)
						if(index==-1 && dist==-1f&&col.gameObject.GetComponent<CitiesBehaviour>().locked)//for the first city(we will reset it later)
						{
							index=count;//setarw ton index giati den uparxei allios
							dist=Vector3.Distance(col.transform.position,GameObject.Find(MissionCities[i-1]).transform.position);//ypologizw apostash
						}
						else if(dist>Vector3.Distance(col.transform.position,GameObject.Find(MissionCities[i-1]).transform.position)&&col.gameObject.GetComponent<CitiesBehaviour>().locked)
						{
							index=count;
							dist=Vector3.Distance(col.transform.position,GameObject.Find(MissionCities[i-1]).transform.position);
						}
					}
				}
				count++;
			}
			if(index==-1 && dist==-1f)
			{
				count=0;//this time we take all countries
				foreach(Collider col in citiesclose)
				{
					
					if(col.gameObject.layer==LayerMask.NameToLayer("city"))
					{
						bool test=true;
						for(int j=0;j<i;j++)
						{
							if(col.transform.parent.name==GameObject.Find(MissionCities[j]).transform.parent.name)
							{
								test=false;
							}
						}
						
						if(test)
						{
							if(index==-1 && dist==-1f)//get the closest one
							{
								index=count;
								dist=Vector3.Distance(col.transform.position,GameObject.Find(MissionCities[i-1]).transform.position);
							}
							else if(dist>Vector3.Distance(col.transform.position,GameObject.Find(MissionCities[i-1]).transform.position))
							{
								index=count;
								dist=Vector3.Distance(col.transform.position,GameObject.Find(MissionCities[i-1]).transform.position);
							}
						}
					}
					count++;
				}
			}
	

			MissionCities[i]=citiesclose[index].name;//save the mission city
			
			LastMissionCityName=MissionCities[i];
			
			count=0;
			index=-1;
			dist=-1;
			mypos=GameObject.Find(MissionCities[i]).transform.position;
			citiesclose=Physics.OverlapSphere(mypos,4000);
			savemanager.GetComponent<DataSOurce>().LastCity=LastCity;
			for(int j=0;j<5;j++)
			{
				savemanager.GetComponent<DataSOurce>().MissionCities[j]=MissionCities[j];
			}

		}//for(int i=1;i<=curinnermis;i++)
	}//NewMission()

	void ShowMission()
	{
		//place the camera in last city
		Camera.mainCamera.transform.position=new Vector3(GameObject.Find(LastCity).transform.position.x+150,GameObject.Find(LastCity).transform.position.y,Camera.mainCamera.transform.position.z);

		//unlock city we are at
		if(GameObject.Find(LastCity).GetComponent<CitiesBehaviour>().locked)
		{
			GameObject.Find(LastCity).transform.parent.GetComponent<CountryBehaviour>().unlocked=true;

		}
		
		if(LastCity=="Paris"&&MissionsAccomplished==0)
		{
			ShowIntro();
		}
		else
		{
			ShowInformer();
		}
	}

	void ShowInformer()
	{
		text="Welcome back once again.You did a great job.For your next mission you have to go through these cities:\n";
		int i=0;
		for(i=0;i<curinnermis;i++)
		{
			if(MissionCities[i]==LastCity)
			{
				text=text+"- "+MissionCities[i]+" <\n";
			}
			else
			{
				text=text+"- "+MissionCities[i]+"\n";
			}
		}
		if(LastCity==MissionCities[i])
		{
			text=text+"And finally find what we need in this city :\n- "+MissionCities[i]+" <\nGood luck Henry.Come back to me when you will finish this mission\n(Tap on me to proceed to the mission)";
		}
		else
		{
			text=text+"And finally find what we need in this city :\n- "+MissionCities[i]+"\nGood luck Henry.Come back to me when you will finish this mission\n(Tap on me to proceed to the mission)";
		}
		textstyle.fontSize=25;
		while(textstyle.CalcHeight(new GUIContent(text),0.225f*Screen.width) >0.658f*Screen.height )
		{
			textstyle.fontSize-=1;
		}
		ShowMissionbool =true;
	}

	void ShowIntro()
	{
		text = "Welcome Henry\nIt's great to see you back from your last successful mission.\nMany more mission are ready to be accomplished by you.You have once more to travel through Europe, through different cities,forests and get in vaults to achieve our goal and steal/protect important documents, microchips, codes etc. .As usual for the new  missions you have to come to me.For any gadgets that will help you go to the GadgetMaker. Let's talk about your next mission (Tap on me)";
		while(textstyle.CalcHeight(new GUIContent(text),0.225f*Screen.width) >0.658f*Screen.height )
		{
			textstyle.fontSize-=1;
		}
		ShowIntrobool =true;
	}

	void NewText()
	{
		text="For your next mission you have to go through these cities:\n";
		int i=0;
		for(i=0;i<curinnermis;i++)
		{
			if(MissionCities[i]==LastCity)
			{
				text=text+"- "+MissionCities[i]+" <\n";
			}
			else
			{
				text=text+"- "+MissionCities[i]+"\n";
			}
		}
		if(LastCity==MissionCities[i])
		{
			text=text+"And finally find what we need in this city :\n- "+MissionCities[i]+" <\nGood luck Henry. Come back to me when you will finish this mission\n(Tap on me to proceed to the mission)";
		}
		else
		{
			text=text+"And finally find what we need in this city :\n- "+MissionCities[i]+"\nGood luck Henry. Come back to me when you will finish this mission\n(Tap on me to proceed to the mission)";
		}
		textstyle.fontSize=25;
		while(textstyle.CalcHeight(new GUIContent(text),0.225f*Screen.width) >0.658f*Screen.height )
		{
			textstyle.fontSize-=1;
		}
		ShowIntrobool =false;
		ShowMissionbool=true;
	}


	void OnGUI()
	{
		if(ShowMissionbool)
		{
			if(savemanager.GetComponent<DataSOurce>().Passports>0 && GUI.Button(new Rect(0.05f*Screen.width,0.7f*Screen.height,0.2f*Screen.width,0.16f*Screen.width),string.Empty,passport))//photo button
			{
				savemanager.GetComponent<DataSOurce>().nextCity=true;
				savemanager.GetComponent<DataSOurce>().Passports--;

				if(LastCity==LastMissionCityName)
				{
					savemanager.GetComponent<DataSOurce>().showinfo=3;
				}

				savemanager.GetComponent<DataSOurce>().wannasave=true;
				Application.LoadLevel(Application.loadedLevelName);//rotate
			}
			
			
			//go to map/show informer
			if( GUI.Button(new Rect(0.5f*Screen.width, 0.3f*Screen.height, 0.5f*Screen.width, 0.7f*Screen.height), string.Empty,buttonstyle))//area button
			{
				GameObject.Find("Map").GetComponent<MapBehaviour>().oncity=true;
				GameObject.Find("Map").GetComponent<MapBehaviour>().cityact=LastCity;
				GameObject.Find("Map").GetComponent<MapBehaviour>().description=GameObject.Find(LastCity).GetComponent<CitiesBehaviour>().description ;
				
				if(savemanager.GetComponent<DataSOurce>().showinfo==0 || (savemanager.GetComponent<DataSOurce>().showinfo==1 &&LastCity!=LastMissionCityName))
				{
					GameObject.Find("Map").GetComponent<MapBehaviour>().showinfo=1;
					savemanager.GetComponent<DataSOurce>().showinfo=1;
				}
				else if((savemanager.GetComponent<DataSOurce>().showinfo==1 &&LastCity==LastMissionCityName)||(savemanager.GetComponent<DataSOurce>().showinfo==2&&!savemanager.GetComponent<DataSOurce>().nextCity))
				{
					GameObject.Find("Map").GetComponent<MapBehaviour>().showinfo=2;
					savemanager.GetComponent<DataSOurce>().showinfo=2;
				}
				else if(LastCity==LastMissionCityName&&savemanager.GetComponent<DataSOurce>().showinfo==2&&savemanager.GetComponent<DataSOurce>().nextCity)
				{
					GameObject.Find("Map").GetComponent<MapBehaviour>().showinfo=3;
					savemanager.GetComponent<DataSOurce>().showinfo=3;
				}

				savemanager.GetComponent<DataSOurce>().city=LastCity;
			}
			
			
			GUI.Label(new Rect(0.514f*Screen.width,0.321f*Screen.height,0.225f*Screen.width,0.658f*Screen.height ),text,textstyle);
		}
		else if(ShowIntrobool)
		{
			if( GUI.Button(new Rect(0.5f*Screen.width, 0.3f*Screen.height, 0.5f*Screen.width, 0.7f*Screen.height), string.Empty,buttonstyle))//area button
			{
				
				NewText();
					
			}
			GUI.Label(new Rect(0.514f*Screen.width,0.321f*Screen.height,0.225f*Screen.width,0.658f*Screen.height ),text,textstyle);

		}
	}

	void Update()
	{
		for(int i=0;i<GameObject.Find(LastCity).transform.parent.GetChildCount();i++)
		{
			if(GameObject.Find(LastCity).transform.parent.GetChild(i).name!=LastCity)
			{
				GameObject.Find(LastCity).transform.parent.GetChild(i).GetComponent<OTSprite>().alpha=0;
			}
		}
	}

}
