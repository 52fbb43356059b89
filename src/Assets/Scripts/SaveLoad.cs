/*
 * Saves the game progress held on a DataSOurce component on the same GameObject to an XML file in
 * the persistent data folder, and reads it back. Other code requests an operation by setting
 * operationSave or operationLoad; Update runs it on the next frame and clears the flag. Save
 * copies each value into a UserData.DemoData, turns it into an XML string with XmlSerializer, and
 * CreateXML writes that string to the file. Load reads the whole file through LoadXML,
 * deserializes it and copies each value back onto DataSOurce.
 */
using System.Text;
using System.Xml;
using System.Xml.Serialization;
using System.IO;
using UnityEngine;

public class SaveLoad : MonoBehaviour
{
	bool _ShouldSave;

	bool _ShouldLoad;

	bool _SwitchSave;

	bool _SwitchLoad;

	/// <summary>
	/// Awake overwrites this with Application.persistentDataPath, so any inspector value is
	/// replaced at runtime.
	/// </summary>
	public string _FileLocation;

	public string _FileName;

	UserData myData;

	string _data;

	/// <summary>
	/// Request flags polled every frame: setting one to true runs Save or Load once, after which
	/// Update resets it to false.
	/// </summary>
	public  bool operationSave;
	public  bool operationLoad;

	/// <summary>
	/// This class sets the flag only in Awake, when the file is already on disk, and does not set
	/// it after Save creates the file.
	/// </summary>
	public bool filealreadyexists;

	private Vector3 VPosition;

	private void Awake()
	{
		Application.targetFrameRate = 60;
		_FileLocation = Application.persistentDataPath;
		_FileName = "SAMSaveData.xml";

		// The path is built as folder plus "/" plus file name, the same way CreateXML and LoadXML
		// build it.
		if(File.Exists(_FileLocation+ "/"+_FileName))
		{
			filealreadyexists = true;
		}

	}

	private void Start()
	{
		// Save fills this instance. Unity runs Start before the first Update, so a flag raised
		// earlier is handled only after the instance exists.
		myData = new UserData();


	}

	void Update()
	{

		// Load is checked before Save. If both flags are set in one frame, the file is read first
		// and the just-loaded values are then written straight back.
		if(operationLoad)
		{
			Load();
			operationLoad = false;

		}
		if(operationSave)
		{
			Save();
			operationSave = false;
		}

	}

	/// <summary>
	/// Each GetComponent call looks up DataSOurce on this GameObject, so the component must be
	/// attached there or every line throws.
	/// </summary>
	void Save()
	{
		// Fresh arrays of fixed length (50 per map, 41 countries, 5 cities) are allocated on every
		// save. The DataSOurce arrays must have at least that many elements, or the copy throws
		// IndexOutOfRangeException.
		myData._iUser.TimesPlayedTown = new int[50];
		myData._iUser.TimesPlayedForrest = new int[50];
		myData._iUser.TimesPlayedWall = new int[50];
		myData._iUser.TimesPlayedHighway = new int[50];
		myData._iUser.TimesPlayedVault = new int[50];
		myData._iUser.recordtimesTown = new float[50];
		myData._iUser.recordtimesForrest = new float[50];
		myData._iUser.recordtimesWall = new float[50];
		myData._iUser.recordtimesHighway = new float[50];
		myData._iUser.recordtimesVault = new float[50];
		for(int i = 0; i<50; i++)
		{
			myData._iUser.TimesPlayedTown[i] = GetComponent<DataSOurce>().TimesPlayedTown[i];
			myData._iUser.TimesPlayedForrest[i] = GetComponent<DataSOurce>().TimesPlayedForrest[i];
			myData._iUser.TimesPlayedWall[i] = GetComponent<DataSOurce>().TimesPlayedWall[i];
			myData._iUser.TimesPlayedHighway[i] = GetComponent<DataSOurce>().TimesPlayedHighway[i];
			myData._iUser.TimesPlayedVault[i] = GetComponent<DataSOurce>().TimesPlayedVault[i];
			myData._iUser.recordtimesTown[i] = GetComponent<DataSOurce>().recordtimesTown[i];
			myData._iUser.recordtimesForrest[i] = GetComponent<DataSOurce>().recordtimesForrest[i];
			myData._iUser.recordtimesWall[i] = GetComponent<DataSOurce>().recordtimesWall[i];
			myData._iUser.recordtimesHighway[i] = GetComponent<DataSOurce>().recordtimesHighway[i];
			myData._iUser.recordtimesVault[i] = GetComponent<DataSOurce>().recordtimesVault[i];
		}
		myData._iUser.CountriesLocked = new bool[41];
		for(int i = 0; i<41; i++)
		{
			myData._iUser.CountriesLocked[i] = GetComponent<DataSOurce>().CountriesLocked[i];
		}
		myData._iUser.MissionsCompleted = GetComponent<DataSOurce>().MissionsCompleted;
		myData._iUser.stunnedEnemies = GetComponent<DataSOurce>().stunnedEnemies;
		myData._iUser.TimesFailed = GetComponent<DataSOurce>().TimesFailed;
		myData._iUser.filesCaptured = GetComponent<DataSOurce>().filesCaptured;
		myData._iUser.DocumentsStolen = GetComponent<DataSOurce>().DocumentsStolen;
		myData._iUser.MicrochipsStolen = GetComponent<DataSOurce>().MicrochipsStolen;
		myData._iUser.CodesStolen = GetComponent<DataSOurce>().CodesStolen;
		myData._iUser.MoneyCollected = GetComponent<DataSOurce>().MoneyCollected;
		myData._iUser.GadgetsBought = GetComponent<DataSOurce>().GadgetsBought;
		myData._iUser.CurrentMoney = GetComponent<DataSOurce>().CurrentMoney;
		myData._iUser.Tazerrifles = GetComponent<DataSOurce>().Tazerrifles;
		myData._iUser.CostumeLifes = GetComponent<DataSOurce>().CostumeLifes;
		myData._iUser.InvisibleCostume = GetComponent<DataSOurce>().InvisibleCostume;
		myData._iUser.ClimbingCostume = GetComponent<DataSOurce>().ClimbingCostume;
		myData._iUser.BikeOils = GetComponent<DataSOurce>().BikeOils;
		myData._iUser.VaultTime = GetComponent<DataSOurce>().VaultTime;
		myData._iUser.Passports = GetComponent<DataSOurce>().Passports;
		myData._iUser.VaultTries = GetComponent<DataSOurce>().VaultTries;
		myData._iUser.LastCity = GetComponent<DataSOurce>().LastCity;
		myData._iUser.MissionCities = new string[5];
		for(int i = 0; i<5; i++)
		{
			myData._iUser.MissionCities[i] = GetComponent<DataSOurce>().MissionCities[i];
		}


		myData._iUser.MissionsAccomplished = GetComponent<DataSOurce>().MissionsAccomplished;
		myData._iUser.showinfo = GetComponent<DataSOurce>().showinfo;
		myData._iUser.nextCity = GetComponent<DataSOurce>().nextCity;
		myData._iUser.missionIndex = GetComponent<DataSOurce>().missionIndex;
		myData._iUser.townplayed = GetComponent<DataSOurce>().townplayed;
		myData._iUser.forestplayed = GetComponent<DataSOurce>().forestplayed;
		myData._iUser.wallplayed = GetComponent<DataSOurce>().wallplayed;
		myData._iUser.highwayplayed = GetComponent<DataSOurce>().highwayplayed;
		myData._iUser.vaultplayed = GetComponent<DataSOurce>().vaultplayed;
		// The data is serialized to a string in memory first, then written to disk in one step by
		// CreateXML.
		_data = SerializeObject(myData);
		CreateXML();
	}

	void Load()
	{
		// File.OpenText throws FileNotFoundException when no save exists, so a load should only be
		// requested when filealreadyexists is true or after a save.
		LoadXML();
		// An empty file is skipped and DataSOurce keeps its values. A non-empty file that is not
		// valid XML for UserData makes Deserialize throw InvalidOperationException.
		if (_data != string.Empty)
		{
			myData = (UserData)DeserializeObject(_data);
			// Values are written element by element into the existing DataSOurce arrays rather
			// than replacing them, so those arrays must already be allocated. A file holding
			// arrays shorter than 50, 41 or 5 elements throws on the first missing index.
			for(int i = 0; i<50; i++)
			{
				GetComponent<DataSOurce>().TimesPlayedTown[i] = myData._iUser.TimesPlayedTown[i];
				GetComponent<DataSOurce>().TimesPlayedForrest[i] = myData._iUser.TimesPlayedForrest[i];
				GetComponent<DataSOurce>().TimesPlayedWall[i] = myData._iUser.TimesPlayedWall[i];
				GetComponent<DataSOurce>().TimesPlayedHighway[i] = myData._iUser.TimesPlayedHighway[i];
				GetComponent<DataSOurce>().TimesPlayedVault[i] = myData._iUser.TimesPlayedVault[i];
				GetComponent<DataSOurce>().recordtimesTown[i] = myData._iUser.recordtimesTown[i];
				GetComponent<DataSOurce>().recordtimesForrest[i] = myData._iUser.recordtimesForrest[i];
				GetComponent<DataSOurce>().recordtimesWall[i] = myData._iUser.recordtimesWall[i];
				GetComponent<DataSOurce>().recordtimesHighway[i] = myData._iUser.recordtimesHighway[i];
				GetComponent<DataSOurce>().recordtimesVault[i] = myData._iUser.recordtimesVault[i];
			}
			for(int i = 0; i<41; i++)
			{
				GetComponent<DataSOurce>().CountriesLocked[i] = myData._iUser.CountriesLocked[i];
			}
			GetComponent<DataSOurce>().MissionsCompleted = myData._iUser.MissionsCompleted;
			GetComponent<DataSOurce>().stunnedEnemies = myData._iUser.stunnedEnemies;
			GetComponent<DataSOurce>().TimesFailed = myData._iUser.TimesFailed;
			GetComponent<DataSOurce>().filesCaptured = myData._iUser.filesCaptured;
			GetComponent<DataSOurce>().DocumentsStolen = myData._iUser.DocumentsStolen;
			GetComponent<DataSOurce>().MicrochipsStolen = myData._iUser.MicrochipsStolen;
			GetComponent<DataSOurce>().CodesStolen = myData._iUser.CodesStolen;
			GetComponent<DataSOurce>().MoneyCollected = myData._iUser.MoneyCollected;
			GetComponent<DataSOurce>().GadgetsBought = myData._iUser.GadgetsBought;
			GetComponent<DataSOurce>().CurrentMoney = myData._iUser.CurrentMoney;
			GetComponent<DataSOurce>().Tazerrifles = myData._iUser.Tazerrifles;
			GetComponent<DataSOurce>().CostumeLifes = myData._iUser.CostumeLifes;
			GetComponent<DataSOurce>().InvisibleCostume = myData._iUser.InvisibleCostume;
			GetComponent<DataSOurce>().ClimbingCostume = myData._iUser.ClimbingCostume;
			GetComponent<DataSOurce>().BikeOils = myData._iUser.BikeOils;
			GetComponent<DataSOurce>().VaultTime = myData._iUser.VaultTime;
			GetComponent<DataSOurce>().Passports = myData._iUser.Passports;
			GetComponent<DataSOurce>().VaultTries = myData._iUser.VaultTries;
			GetComponent<DataSOurce>().LastCity = myData._iUser.LastCity;
			for(int i = 0; i<5; i++)
			{
				GetComponent<DataSOurce>().MissionCities[i] = myData._iUser.MissionCities[i];
			}

			GetComponent<DataSOurce>().MissionsAccomplished = myData._iUser.MissionsAccomplished;
			GetComponent<DataSOurce>().showinfo = myData._iUser.showinfo;
			GetComponent<DataSOurce>().nextCity = myData._iUser.nextCity;
			GetComponent<DataSOurce>().missionIndex = myData._iUser.missionIndex;
			GetComponent<DataSOurce>().townplayed = myData._iUser.townplayed;
			GetComponent<DataSOurce>().forestplayed = myData._iUser.forestplayed;
			GetComponent<DataSOurce>().highwayplayed = myData._iUser.highwayplayed;
			GetComponent<DataSOurce>().wallplayed = myData._iUser.wallplayed;
			GetComponent<DataSOurce>().vaultplayed = myData._iUser.vaultplayed;
		}

	}

	private string UTF8ByteArrayToString(byte[] characters)
	{

		UTF8Encoding encoding = new UTF8Encoding();
		return encoding.GetString(characters);
	}

	private byte[] StringToUTF8ByteArray(string pXmlString)
	{
		UTF8Encoding encoding = new UTF8Encoding();
		return encoding.GetBytes(pXmlString);
	}

	/// <summary>
	/// The serializer is always built for UserData, whatever type pObject has. The XML bytes go
	/// into a memory stream, and ToArray turns them back into a string for CreateXML.
	/// </summary>
	private string SerializeObject(object pObject)
	{
		MemoryStream memoryStream = new MemoryStream();
		XmlSerializer xs = new XmlSerializer(typeof(UserData));
		XmlTextWriter xmlTextWriter = new XmlTextWriter(memoryStream, Encoding.UTF8);
		xs.Serialize(xmlTextWriter, pObject);
		return UTF8ByteArrayToString(memoryStream.ToArray());
	}

	/// <summary>
	/// Reverses SerializeObject: the string is encoded to UTF-8 bytes, wrapped in a stream and read
	/// back as a UserData, which the caller casts.
	/// </summary>
	private object DeserializeObject(string pXmlizedString)
	{
		XmlSerializer xs = new XmlSerializer(typeof(UserData));
		MemoryStream memoryStream = new MemoryStream(StringToUTF8ByteArray(pXmlizedString));
		return xs.Deserialize(memoryStream);
	}

	void CreateXML()
	{
		StreamWriter writer;
		string fulllocation = _FileLocation +"/"+_FileName;
		// Both branches leave a new, empty file at the path before writing. A shorter save
		// therefore never keeps leftover bytes from a longer earlier one.
		if (!File.Exists(fulllocation)) 
		{
			writer = File.CreateText(fulllocation);
		}
		else 
		{
			File.Delete(fulllocation);
			writer = File.CreateText(fulllocation);
		}
		writer.Write(_data);
		// Close flushes the buffered text to disk and releases the file so LoadXML can open it
		// later.
		writer.Close();
	}

	void LoadXML()
	{

		// Reads the whole file into _data, replacing whatever string the last Save left there.
		StreamReader r = File.OpenText(_FileLocation +"/"+_FileName);
		_data = r.ReadToEnd();
		r.Close();

	}


}

/// <summary>
/// Root type for XmlSerializer. Its public parameterless constructor is required for
/// deserialization.
/// </summary>
public class UserData
{
	/// <summary>
	/// Because _iUser is a field holding a struct, Save can assign its members in place through
	/// myData._iUser; a property here would stop those assignments from compiling.
	/// </summary>
	public DemoData _iUser;
	public UserData()
	{
	}

	/// <summary>
	/// Each public field is written as an XML element named after the field, so renaming one makes
	/// older save files load it as its default value. A new field must be copied in both Save and
	/// Load to persist.
	/// </summary>
	public struct DemoData
	{

		public int[] TimesPlayedTown;
		public int[] TimesPlayedForrest;
		public int[] TimesPlayedWall;
		public int[] TimesPlayedHighway;
		public int[] TimesPlayedVault;
		public int TimesFailed;
		public float[] recordtimesTown;
		public float[] recordtimesForrest;
		public float[] recordtimesWall;
		public float[] recordtimesHighway;
		public float[] recordtimesVault;
		public bool[] CountriesLocked;
		public int filesCaptured;
		public int stunnedEnemies;
		public int MissionsCompleted;
		public int DocumentsStolen;
		public int MicrochipsStolen;
		public int CodesStolen;
		public int MoneyCollected;
		public int GadgetsBought;
		public int CurrentMoney;
		public int Tazerrifles;

		public int CostumeLifes;
		public int InvisibleCostume;
		public float ClimbingCostume;
		public int BikeOils;
		public int VaultTime;
		public int Passports;

		public int VaultTries;
		public string LastCity;
		public string[] MissionCities;
		public int MissionsAccomplished;
		public int showinfo;

		public bool nextCity;

		public int missionIndex;
		public bool townplayed;
		public bool forestplayed;
		public bool wallplayed;
		public bool highwayplayed;
		public bool vaultplayed;
	}
}
