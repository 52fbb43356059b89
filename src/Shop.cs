using UnityEngine;

/// <summary>
/// Shop screen drawn with immediate-mode GUI as four pages of two upgrade rows. Every purchase
/// changes both the local copy shown on screen and the DataSOurce on SaveManager, then sets
/// wannasave.
/// </summary>
public class Shop : MonoBehaviour 
{
	public GUIStyle UpButton, DownButton, BackButton, BuyButton, FBButton, DescriptionButton, Money;
	/// <summary>
	/// These defaults are only seen before Start, which overwrites all but pagecounter from
	/// DataSOurce.
	/// </summary>
	private int pagecounter = 1, Tazerrifles = 2, CostumeLifes = 3, InvisibleCostume, BikeOils = 1, VaultTime = 30, VaultTries = 1, Passports, CurrentMoney;
	private float ClimbingCostume;
	private GameObject savemanager;
	public Texture coin;
	
	void Start()
	{
		//if we don't find the savemanager in the first frame, repeat until we do
		do
		{
			savemanager = GameObject.Find("SaveManager"); 
		} while(!savemanager); 
		//read data from saveamanger so we can start from out last purchases
		Tazerrifles = savemanager.GetComponent<DataSOurce>().Tazerrifles;
		CostumeLifes = savemanager.GetComponent<DataSOurce>().CostumeLifes;
		InvisibleCostume = savemanager.GetComponent<DataSOurce>().InvisibleCostume;
		ClimbingCostume = savemanager.GetComponent<DataSOurce>().ClimbingCostume;
		BikeOils = savemanager.GetComponent<DataSOurce>().BikeOils;
		VaultTime = savemanager.GetComponent<DataSOurce>().VaultTime;
		Passports = savemanager.GetComponent<DataSOurce>().Passports;
		VaultTries = savemanager.GetComponent<DataSOurce>().VaultTries;
		CurrentMoney = savemanager.GetComponent<DataSOurce>().CurrentMoney;
		// Every visit opens on the first page.
		pagecounter = 1;
	}
	
	void OnGUI ()
	{
		//showing current coins at top right
		GUI.Label(new Rect(Screen.width - (Screen.width/7) - Money.CalcSize(new GUIContent(CurrentMoney.ToString() + " x ")).x,10, (Screen.width/6), Screen.height/6), CurrentMoney.ToString() + " x ", Money);
		GUI.Label(new Rect(Screen.width - (Screen.width/8),10, Screen.width/8, Screen.height/6), coin, Money);
		//if back button is pressed go back to MainMenu
		if (GUI.Button(new Rect(20, 10, (Screen.width/6), Screen.height/6), string.Empty, BackButton))
			Application.LoadLevel("MainMenu");
		//fb button
		if (GUI.Button(new Rect(Screen.width - (Screen.width/6.5f),(Screen.height - (Screen.height/5) - 10) , Screen.width/6, Screen.height/5), string.Empty, FBButton))
			facebook();
		//down button, goes to the next page of the shop
		if (GUI.Button(new Rect(0.45f*Screen.width,(Screen.height - (0.13f*Screen.height) -10),0.1f*Screen.width,0.13f *Screen.height), string.Empty, DownButton)) 
			if (pagecounter < 4)
			{
				// Font sizes only ever shrink inside the fit loops, so they are set back to 100 on
				// each page change. This lets the next page's texts be fitted again from a large
				// size.
				BuyButton.fontSize = 100;
				DescriptionButton.fontSize = 100;
				pagecounter++;
			}
					
		//up button, goes to the previous page of the shop if you are on the second or greater page
		if (GUI.Button(new Rect(0.45f*Screen.width,20,0.1f*Screen.width,0.13f *Screen.height), string.Empty, UpButton))
			if(pagecounter > 1)
			{
				BuyButton.fontSize = 100;
				DescriptionButton.fontSize = 100;
				pagecounter--;
			}
		// The up and down buttons hold pagecounter between 1 and 4; any other value would draw no
		// rows.
		if (pagecounter == 1)
		{
			//the tazerrifles upgrade
			while(DescriptionButton.CalcHeight(new GUIContent("Current Rifles in your Tazer :"+Tazerrifles.ToString()),(Screen.width*0.75f)) > 0.2f*Screen.height)
			{
				DescriptionButton.fontSize -= 1;
			}
			if (GUI.Button(new Rect( 20, 10+0.15f*Screen.height, Screen.width*0.75f, 0.2f*Screen.height),"Current Rifles in your Tazer :"+Tazerrifles.ToString(),DescriptionButton))
			{
				//do nothing
			}
			//resizing text
			while(BuyButton.CalcSize(new GUIContent("Maximum\nUpgardes")).x > Screen.width*0.2f)
			{
				BuyButton.fontSize -= 1;
			}
			// Tazer levels go 2, 4, 6 at costs 100, 200, 400. At 8 or any other value the button
			// shows the maximum label and a click buys nothing.
			if (GUI.Button(new Rect(Screen.width*0.75f + 20,10+0.15f*Screen.height,Screen.width*0.2f,0.2f*Screen.height),(Tazerrifles == 2?("Upgrade\nfor: 100"):((Tazerrifles == 4?("Upgrade\nfor: 200"):((Tazerrifles == 6?("Upgrade\nfor: 400"):("Maximum\nUpgardes")))))),BuyButton))
			{
				//Depending on the current level of your tazer, buy the next. If you don't have enough coins or you are on the maximum level, nothing happens
				if(Tazerrifles == 2 && CurrentMoney>=100)
				{	
					//upgrade the level of your tazer
					Tazerrifles += 2;
					// The same change goes to DataSOurce so the purchase outlives this screen;
					// wannasave asks it to persist.
					savemanager.GetComponent<DataSOurce>().Tazerrifles += 2;
					//pay for the upgrade
					CurrentMoney -= 100;
					savemanager.GetComponent<DataSOurce>().CurrentMoney -= 100;
					//increase counter for achievements
					savemanager.GetComponent<DataSOurce>().GadgetsBought += 1;
					savemanager.GetComponent<DataSOurce>().wannasave = true;
				}
				else if(Tazerrifles == 4 && CurrentMoney>=200)
				{
					Tazerrifles += 2;
					savemanager.GetComponent<DataSOurce>().Tazerrifles += 2;
					CurrentMoney -= 200;
					savemanager.GetComponent<DataSOurce>().CurrentMoney -= 200;
					savemanager.GetComponent<DataSOurce>().GadgetsBought += 1;
					savemanager.GetComponent<DataSOurce>().wannasave = true;
				}
				else if(Tazerrifles == 6 && CurrentMoney>=400)
				{
					Tazerrifles += 2;
					savemanager.GetComponent<DataSOurce>().Tazerrifles += 2;
					CurrentMoney -= 400;
					savemanager.GetComponent<DataSOurce>().CurrentMoney -= 400;
					savemanager.GetComponent<DataSOurce>().GadgetsBought += 1;
					savemanager.GetComponent<DataSOurce>().wannasave = true;
				}
			}
			
			//the costumelifes upgrade
			while(DescriptionButton.CalcHeight(new GUIContent("Current Lifes of your costume :"+CostumeLifes.ToString()),(Screen.width*0.75f)) > 0.2f*Screen.height)
			{
				DescriptionButton.fontSize -= 1;
			}
			if (GUI.Button(new Rect( 20, 0.55f*Screen.height, Screen.width*0.75f, 0.2f*Screen.height),"Current Lifes of your costume :"+CostumeLifes.ToString(),DescriptionButton))
			{
				//do nothing
			}
			// Costume lives go 3 then 4 at costs 300 and 700, ending at 5.
			if (GUI.Button(new Rect(Screen.width*0.75f + 20,0.55f*Screen.height,Screen.width*0.2f, Screen.height/6),(CostumeLifes == 3?("Upgrade\nfor: 300"):((CostumeLifes == 4?("Upgrade\nfor: 700"):("Maximum\nUpgardes")))),BuyButton))
			{
				//Depending on the current level of your costume hp, buy the next. If you don't have enough coins or you are on the maximum level, nothing happens
				if(CostumeLifes == 3 && CurrentMoney>=300)
				{
					CostumeLifes ++;
					savemanager.GetComponent<DataSOurce>().CostumeLifes ++;
					CurrentMoney -= 300; 
					savemanager.GetComponent<DataSOurce>().CurrentMoney -= 300;
					savemanager.GetComponent<DataSOurce>().GadgetsBought += 1;
					savemanager.GetComponent<DataSOurce>().wannasave = true;
				}
				else if(CostumeLifes == 4 && CurrentMoney>=700)
				{
					CostumeLifes ++;
					savemanager.GetComponent<DataSOurce>().CostumeLifes ++;
					CurrentMoney -= 700;
					savemanager.GetComponent<DataSOurce>().CurrentMoney -= 700;
					savemanager.GetComponent<DataSOurce>().GadgetsBought += 1;
					savemanager.GetComponent<DataSOurce>().wannasave = true;

				}
			}
		} 
		else if (pagecounter == 2)
		{
			//the invisible costume upgrade
			while(DescriptionButton.CalcHeight(new GUIContent("Current seconds of your invisible costume :"+InvisibleCostume.ToString()),(Screen.width*0.75f)) > 0.2f*Screen.height)
			{
				DescriptionButton.fontSize -= 1;
			}
			if (GUI.Button(new Rect( 20, 10+0.15f*Screen.height, Screen.width*0.75f, 0.2f*Screen.height),"Current seconds of your invisible costume :"+InvisibleCostume.ToString(),DescriptionButton))
			{
				//do nothing
			}
			//resize text if needed
			while(BuyButton.CalcSize(new GUIContent("Maximum\nUpgardes")).x > Screen.width*0.2f)
			{
				BuyButton.fontSize -= 1;
			}
			// Invisible seconds go 0, 10, 15 at costs 150, 350, 700, ending at 20; the steps are
			// 10, then 5, then 5.
			if (GUI.Button(new Rect(Screen.width*0.75f + 20,10+0.15f*Screen.height,Screen.width*0.2f,0.2f*Screen.height),(InvisibleCostume == 0?("Upgrade\nfor: 150"):((InvisibleCostume == 10?("Upgrade\nfor: 350"):((InvisibleCostume == 15?("Upgrade\nfor: 700"):("Maximum\nUpgardes")))))),BuyButton))
			{
				//Depending on the current level of your Invisible Costume, buy the next. If you don't have enough coins or you are on the maximum level, nothing happens
				if(InvisibleCostume == 0 && CurrentMoney>=150)
				{	
					//upgrade the invisible costume
					InvisibleCostume += 10;
					savemanager.GetComponent<DataSOurce>().InvisibleCostume += 10;
					//pay for the upgrade
					CurrentMoney -= 150;
					savemanager.GetComponent<DataSOurce>().CurrentMoney -= 150;
					//increase counter for achievements
					savemanager.GetComponent<DataSOurce>().GadgetsBought += 1;
					savemanager.GetComponent<DataSOurce>().wannasave = true;

				}
				else if(InvisibleCostume == 10 && CurrentMoney>=350)
				{
					InvisibleCostume += 5;
					savemanager.GetComponent<DataSOurce>().InvisibleCostume += 5;
					CurrentMoney -= 350;
					savemanager.GetComponent<DataSOurce>().CurrentMoney -= 350;
					savemanager.GetComponent<DataSOurce>().GadgetsBought += 1;
					savemanager.GetComponent<DataSOurce>().wannasave = true;

				}
				else if(InvisibleCostume == 15 && CurrentMoney>=700)
				{
					InvisibleCostume += 5;
					savemanager.GetComponent<DataSOurce>().InvisibleCostume += 5;
					CurrentMoney -= 700;
					savemanager.GetComponent<DataSOurce>().CurrentMoney -= 700;
					savemanager.GetComponent<DataSOurce>().GadgetsBought += 1;
					savemanager.GetComponent<DataSOurce>().wannasave = true;

				}
			}
			
			//the climbing costume upgrade
			if (GUI.Button(new Rect( 20, 0.55f*Screen.height, Screen.width*0.75f, 0.2f*Screen.height),"Current speed of your climbing equipment :" + ((ClimbingCostume*100).ToString()+"%"),DescriptionButton))
			{
				//do nothing
			}
			// 0 and 0.5 are exact in binary floating point, so these equality tests hold after
			// adding 0.5. Levels go 0, 0.5, 1 at costs 150 and 300.
			if (GUI.Button(new Rect(Screen.width*0.75f + 20,0.55f*Screen.height,Screen.width*0.2f,0.2f*Screen.height),(ClimbingCostume == 0f?("Upgrade\nfor: 150"):((ClimbingCostume == 0.5f?("Upgrade\nfor: 300"):("Maximum\nUpgardes")))),BuyButton))
			{
				if(ClimbingCostume == 0 && CurrentMoney>=150)
				{
					ClimbingCostume += 0.5f;
					savemanager.GetComponent<DataSOurce>().ClimbingCostume += 0.5f;
					CurrentMoney -= 150; 
					savemanager.GetComponent<DataSOurce>().CurrentMoney -= 150;
					savemanager.GetComponent<DataSOurce>().GadgetsBought += 1;
					savemanager.GetComponent<DataSOurce>().wannasave = true;

				}
				else if(ClimbingCostume == 0.5f && CurrentMoney>= 300)
				{
					ClimbingCostume += 0.5f;
					savemanager.GetComponent<DataSOurce>().ClimbingCostume += 0.5f;
					CurrentMoney -= 300;
					savemanager.GetComponent<DataSOurce>().CurrentMoney -= 300;
					savemanager.GetComponent<DataSOurce>().GadgetsBought += 1;
					savemanager.GetComponent<DataSOurce>().wannasave = true;

				}
			}
		}
		else if (pagecounter == 3)
		{	
			//the bike upgrade
			while(DescriptionButton.CalcHeight(new GUIContent("Current oil charges of your Bike :"+BikeOils.ToString()),(Screen.width*0.75f)) > 0.2f*Screen.height)
			{
				DescriptionButton.fontSize -= 1;
			}
			if (GUI.Button(new Rect( 20, 10+0.15f*Screen.height, Screen.width*0.75f, 0.2f*Screen.height),"Current oil charges of your Bike :"+BikeOils.ToString(),DescriptionButton))
			{
				//do nothing
			}
			//resize text if needed
			while(BuyButton.CalcSize(new GUIContent("Maximum\nUpgardes")).x > Screen.width*0.2f)
			{
				BuyButton.fontSize -= 1;
			}
			// Bike oil charges go 1 then 2 at costs 150 and 250, ending at 3.
			if (GUI.Button(new Rect(Screen.width*0.75f + 20,10+0.15f*Screen.height,Screen.width*0.2f,0.2f*Screen.height),(BikeOils == 1?("Upgrade\nfor: 150"):((BikeOils == 2?("Upgrade\nfor: 250"):("Maximum\nUpgardes")))),BuyButton))
			{
				//Depending on the current level of your oil count, buy the next. If you don't have enough coins or you are on the maximum level, nothing happens
				if(BikeOils == 1 && CurrentMoney>=150)
				{
					BikeOils ++;
					savemanager.GetComponent<DataSOurce>().BikeOils ++;
					CurrentMoney -= 150;
					savemanager.GetComponent<DataSOurce>().CurrentMoney -= 150;
					savemanager.GetComponent<DataSOurce>().GadgetsBought += 1;
					savemanager.GetComponent<DataSOurce>().wannasave = true;

				}
				else if(BikeOils == 2 && CurrentMoney>=250)
				{
					BikeOils ++;
					savemanager.GetComponent<DataSOurce>().BikeOils ++;
					CurrentMoney -= 250;
					savemanager.GetComponent<DataSOurce>().CurrentMoney -= 250;
					savemanager.GetComponent<DataSOurce>().GadgetsBought += 1;
					savemanager.GetComponent<DataSOurce>().wannasave = true;

				}
			}
			
			//the Vaulttime upgrade
			while(DescriptionButton.CalcHeight(new GUIContent("Current time of your blocking alarm system :"+VaultTime.ToString()),(Screen.width*0.75f)) > 0.2f*Screen.height)
			{
				DescriptionButton.fontSize -= 1;
			}
			if (GUI.Button(new Rect( 20, 0.55f*Screen.height, Screen.width*0.75f, 0.2f*Screen.height),"Current time of your blocking alarm system :" + VaultTime.ToString(),DescriptionButton))
			{
				//do nothing
			}
			// Vault time goes 30, 40, 50 at costs 100, 200, 300, ending at 60.
			if (GUI.Button(new Rect(Screen.width*0.75f + 20,0.55f*Screen.height,Screen.width*0.2f,0.2f*Screen.height),(VaultTime == 30?("Upgrade\nfor: 100"):((VaultTime == 40?("Upgrade\nfor: 200"):((VaultTime == 50?("Upgrade\nfor: 300"):("Maximum\nUpgardes")))))),BuyButton))
			{
				//Depending on the current level of your vault passing time, buy the next. If you don't have enough coins or you are on the maximum level, nothing happens				
				if(VaultTime == 30 && CurrentMoney>=100)
				{
					VaultTime += 10; 
					savemanager.GetComponent<DataSOurce>().VaultTime += 10;
					CurrentMoney -= 100; 
					savemanager.GetComponent<DataSOurce>().CurrentMoney -= 100;
					savemanager.GetComponent<DataSOurce>().GadgetsBought += 1;
					savemanager.GetComponent<DataSOurce>().wannasave = true;

				}
				else if(VaultTime == 40 && CurrentMoney>=200)
				{
					VaultTime += 10;
					savemanager.GetComponent<DataSOurce>().VaultTime += 10;
					CurrentMoney -= 200; 
					savemanager.GetComponent<DataSOurce>().CurrentMoney -= 200;
					savemanager.GetComponent<DataSOurce>().GadgetsBought += 1;
					savemanager.GetComponent<DataSOurce>().wannasave = true;

				}
				else if(VaultTime == 50 && CurrentMoney>=300)
				{
					VaultTime += 10;
					savemanager.GetComponent<DataSOurce>().VaultTime += 10;
					CurrentMoney -= 300; 
					savemanager.GetComponent<DataSOurce>().CurrentMoney -= 300;
					savemanager.GetComponent<DataSOurce>().GadgetsBought += 1;
					savemanager.GetComponent<DataSOurce>().wannasave = true;
				}
			}
		}
		else if (pagecounter == 4)
		{
			//the passport upgrade
			while(DescriptionButton.CalcHeight(new GUIContent("Take 3 passports to avoid some countries :"+Passports.ToString()),(Screen.width*0.75f)) > 0.2f*Screen.height)
			{
				DescriptionButton.fontSize -= 1;
			}
			if (GUI.Button(new Rect( 20, 10+0.15f*Screen.height, Screen.width*0.75f, 0.2f*Screen.height),"Take 3 passports to avoid some countries :"+Passports.ToString(),DescriptionButton))
			{
				//do nothing
			}
			//resize text if needed
			while(BuyButton.CalcSize(new GUIContent("Maximum\nUpgardes")).x > Screen.width*0.2f)
			{
				BuyButton.fontSize -= 1;
			}
			// Passports have no maximum and can be bought again, each buy adding 3 for 900. The
			// coin test comes after the button call, so the button is still drawn when coins are
			// short.
			if (GUI.Button(new Rect(Screen.width*0.75f + 20,10+0.15f*Screen.height,Screen.width*0.2f,0.2f*Screen.height), "Buy for:\n900",BuyButton) && CurrentMoney >=900)
			{
				Passports += 3; 
				savemanager.GetComponent<DataSOurce>().Passports += 3;
				CurrentMoney -= 900; 
				savemanager.GetComponent<DataSOurce>().CurrentMoney -= 900;
				savemanager.GetComponent<DataSOurce>().GadgetsBought += 1;
				savemanager.GetComponent<DataSOurce>().wannasave = true;

			}
			
			//the taze check count upgrade
			while(DescriptionButton.CalcHeight(new GUIContent("Current tries of your alarm cancel system :"+VaultTries.ToString()),(Screen.width*0.75f)) > 0.2f*Screen.height)
			{
				DescriptionButton.fontSize -= 1;
			}
			if (GUI.Button(new Rect( 20, 0.55f*Screen.height, Screen.width*0.75f, 0.2f*Screen.height),"Current tries of your alarm cancel system :"+VaultTries.ToString(),DescriptionButton))
			{
				//do nothing
			}
			// Tries go 0, 1, 2 at costs 150, 300, 500, ending at 3.
			if (GUI.Button(new Rect(Screen.width*0.75f + 20,0.55f*Screen.height,Screen.width*0.2f,0.2f*Screen.height),(VaultTries == 0?("Upgrade\nfor: 150"):((VaultTries == 1?("Upgrade\nfor: 300"):((VaultTries == 2?("Upgrade\nfor: 500"):("Maximum\nUpgardes")))))),BuyButton))
			{
				//Depending on the current vault alarm cancel system, buy the next. If you don't have enough coins or you are on the maximum level, nothing happens	
				if(VaultTries == 0 && CurrentMoney>=150)
				{
					VaultTries ++;
					savemanager.GetComponent<DataSOurce>().VaultTries ++;
					CurrentMoney -= 150; 
					savemanager.GetComponent<DataSOurce>().CurrentMoney -= 150;
					savemanager.GetComponent<DataSOurce>().GadgetsBought += 1;
					savemanager.GetComponent<DataSOurce>().wannasave = true;
				}
				else if(VaultTries == 1 && CurrentMoney>=300)
				{
					VaultTries ++;
					savemanager.GetComponent<DataSOurce>().VaultTries ++;
					CurrentMoney -= 300; 
					savemanager.GetComponent<DataSOurce>().CurrentMoney -= 300;
					savemanager.GetComponent<DataSOurce>().GadgetsBought += 1;
					savemanager.GetComponent<DataSOurce>().wannasave = true;
				}
				else if(VaultTries == 2 && CurrentMoney>=500)
				{
					VaultTries ++;
					savemanager.GetComponent<DataSOurce>().VaultTries ++;
					CurrentMoney -= 500; 
					savemanager.GetComponent<DataSOurce>().CurrentMoney -= 500;
					savemanager.GetComponent<DataSOurce>().GadgetsBought += 1;
					savemanager.GetComponent<DataSOurce>().wannasave = true;
				}
			}
		}
	}
	
	//opens the studio's facebook page when pressed
	void facebook()
	{
		Application.OpenURL("https://www.facebook.com/examplestudio");
	}
}
