/*
 * Keeps game-wide progress, upgrades and bonus-map records on one object tagged SaveManager that
 * survives scene loads. On start it sizes the country lock table from the map hierarchy, unlocks
 * only the child named france, and tells the SaveLoad component on the same object to load an
 * existing file or write a new one. Other scripts drive it through public fields: wannasave queues
 * a save, updatecountries copies lock states from the mission map, city resolves a position index,
 * and requestedcity sends stored record times to MapBehaviour. Update handles and clears each
 * request.
 */
using UnityEngine;




public class DataSOurce : MonoBehaviour
{
	//STATISTICS
	public int TimesFailed = 0;
	/// <summary>
	/// One lock flag per country child of the map, created in Start, so it is null before then.
	/// </summary>
	public bool[] CountriesLocked;
	public  int filesCaptured = 0;
	public  int stunnedEnemies = 0;
	public  int MissionsCompleted = 0;
	public int DocumentsStolen = 0;
	public int MicrochipsStolen = 0;
	public int CodesStolen = 0;
	public int MoneyCollected = 0;
	public int GadgetsBought = 0;
	public int CurrentMoney = 0;
	public int InvisibleCostume = 0;
	public  float ClimbingCostume;
	
	//stuff
	public int Passports = 0;
		
	
	//MissionsAccomplished
	public  int MissionsAccomplished = 0;
	public int showinfo;
	public bool nextCity = false;
	
	//tutorial stuff
	public int missionIndex = 0;
	public int curshowinfo = 0;
	
	//bonus maps stuff
	public bool townplayed = false;
	public bool forestplayed = false;
	public bool wallplayed = false;
	public bool highwayplayed = false;
	public bool vaultplayed = false;
	
	//statistics for bonus maps
	public int[] TimesPlayedTown = new int[50];
	public float[] recordtimesTown = new float[50];
	
	public int[] TimesPlayedForrest = new int[50];
	public float[] recordtimesForrest = new float[50];
	
	public int[] TimesPlayedWall = new int[50];
	public float[] recordtimesWall = new float[50];
	
	public int[] TimesPlayedHighway = new int[50];
	public float[] recordtimesHighway = new float[50];
	
	public int[] TimesPlayedVault = new int[50];
	public float[] recordtimesVault = new float[50];
	
	//THE UPGRADES
	public int Tazerrifles = 2;
	public int CostumeLifes = 3;
	public int BikeOils = 1;
	public int VaultTime = 30;
	public int VaultTries = 1;
	public string LastCity = "Paris";
	public string[] MissionCities = new string[5];
	
	public bool wannasave = false;
		
	
		
	public bool updatecountries = false;
	private int countriescount;
	/// <summary>
	/// Number of city children per country, cached in Start so the search loops know each country's
	/// bounds.
	/// </summary>
	private int[] cities;
	
	
	
	public string city =string.Empty;
	public int index = -1;
	public string requestedcity =string.Empty;
	public float tempvault1;
	
	public GameObject map;
	
	
	void Awake ()
	{
		
		// A second copy coming in with a newly loaded scene asks the surviving manager to save and
		// then destroys itself.
		if (GameObject.FindGameObjectsWithTag ("SaveManager").GetLength (0) > 1) {
			
			GameObject.Find ("SaveManager").GetComponent<DataSOurce> ().wannasave = true;
			Destroy (this.gameObject);
			
		}
		
		DontDestroyOnLoad (transform.gameObject);
		
		
		
	}
	
	void Start ()
	{
		
		
		
		// The map's first child must hold at least 41 country children, because GetChild is called
		// for each index.
		countriescount = 41;
		cities = new int[countriescount];
		CountriesLocked = new bool[countriescount];
		
		for (int i = 0; i < countriescount; i ++) {
			
			cities [i] = map.transform.GetChild (0).GetChild (i).GetChildCount ();
			CountriesLocked [i] = true;
			
			if (map.transform.GetChild (0).GetChild (i).name == "france") {
				CountriesLocked [i] = false;
				
			}
		}
		for (int i = 0; i < 50; i ++) {
			
			TimesPlayedTown [i] = 0;
			TimesPlayedForrest [i] = 0;
			TimesPlayedWall [i] = 0;
			TimesPlayedHighway [i] = 0;
			TimesPlayedVault [i] = 0;
			
			recordtimesTown [i] = 0;
			recordtimesForrest [i] = 0;
			recordtimesWall [i] = 0;
			recordtimesHighway [i] = 0;
			recordtimesVault [i] = 0;
			
		}
		for (int i = 0; i < 5; i ++) {
			MissionCities [i] = string.Empty;
			
		}
		
		// The stats arrays are zeroed above first, so a load requested here fills them afterwards
		// rather than being overwritten.
		if (GetComponent<SaveLoad> ().filealreadyexists) {
			GetComponent<SaveLoad> ().operationLoad = true;
		} else {
			GetComponent<SaveLoad> ().operationSave = true;
		}
		
		
		
		
	}
	void Update ()
	{
		
		if (wannasave) {
			
			GetComponent<SaveLoad> ().operationSave = true;
			wannasave = false;
			
		}
		
		if (city != string.Empty && index == -1) {
			index = findIndex ();
			
		} else if (city == string.Empty) {
			index = -1;
			
		}
		if (updatecountries) {
			
			
			// Lock states are read only in the MissionMap scene, where the Map object exists; the
			// flag is cleared either way.
			if (Application.loadedLevelName == "MissionMap") {
				for (int i = 0; i < countriescount; i ++) {
					CountriesLocked [i] = GameObject.Find ("Map").transform.GetChild (0).GetChild (i).GetComponent<CountryBehaviour> ().locked;
				}
				wannasave = true;
			}
			
			
			
			updatecountries = false;
			
		}
		
		if (requestedcity != string.Empty) {
			
			int index = findIndexByName (requestedcity);
			
			
			
			// The requested city's record times go to the Map, and loaded tells it they are ready;
			// clearing requestedcity makes this run once per request.
			GameObject.Find ("Map").GetComponent<MapBehaviour> ().TownTime = recordtimesTown [index];
			GameObject.Find ("Map").GetComponent<MapBehaviour> ().ForrestTime = recordtimesForrest [index];
			GameObject.Find ("Map").GetComponent<MapBehaviour> ().WallTime = recordtimesWall [index];
			GameObject.Find ("Map").GetComponent<MapBehaviour> ().HighwayTime = recordtimesHighway [index];
			GameObject.Find ("Map").GetComponent<MapBehaviour> ().VaultTime = recordtimesVault [index];
			
			GameObject.Find ("Map").GetComponent<MapBehaviour> ().loaded = true;
			
			requestedcity = string.Empty;
		}
		
	}
	
	int findIndex ()
	{
		
		bool run = true;
		int i = -1;
		// Walks countries, then their cities, in hierarchy order, counting each visited city and
		// stopping at the first name match; a match at flat position p returns p + 1, so the
		// second city of the first country gives 2.
		for (int k = 0; k < countriescount && run != false; k ++) {
			
			for (int j = 0; j < cities[k] && run != false; j ++) {
				
				if (GameObject.Find ("Map").transform.GetChild (0).GetChild (k).GetChild (j).name == city) {
					
					i ++;
					run = false;
					
				}
				i ++;
				
			}
			
			
		}
		return i;
	}
	
	int findIndexByName (string cityname)
	{
		
		bool run = true;
		int i = -1;
		for (int k = 0; k < countriescount && run != false; k ++) {
			
			for (int j = 0; j < cities[k] && run != false; j ++) {
				
				if (GameObject.Find ("Map").transform.GetChild (0).GetChild (k).GetChild (j).name == cityname) {
					
					i ++;
					run = false;
					
				}
				i ++;
				
			}
			
			
		}
		return i;
	}
	
}
