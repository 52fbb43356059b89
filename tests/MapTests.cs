using System.Linq;
using System.Text.RegularExpressions;
using Xunit;

public class MapTests
{
	// The back button of the city menu (MapBehaviour's; CameraMap's, drawn first, leaves the map): its middle, origin bottom-left.
	const string CityBack = "149,670";

	[Fact]
	public void MapSelectsFranceThenOpensParisWithItsRecordsAndDescription()
	{
		// Paris is the 12th city: DataSOurce keeps its records at index 12.
		string data = Play.SaveWithItems(("recordtimesTown", 12, "65"));
		string output = Play.Run(data, "--scene", "Map", "wait", "1", "tap", "London", "tap", "London", "show", "Edinburgh", "show", "Marseille",
			"tap", "Paris", "show", "Marseille", "tap", "Paris", "wait", "1", "click", "Current City:\\nParis\\nDescription", "wait", "1",
			"tap", CityBack, "wait", "1", "tap", CityBack, "wait", "1");
		Assert.DoesNotContain("London\\nDescription", output);
		InOrder(output, "Edinburgh at (-564.0, 179.0, 10.0) alpha 0", "Marseille at (-299.0, -478.0, 10.0) alpha 0",
			"Marseille at (-299.0, -478.0, 10.0) alpha 1",
			"button \"Current City:\\nParis\\nDescription\" RecordStyle\n  button \"\" TownButton\n  button \"\" ForrestButton\n  button \"\" WallButton\n  button \"\" HighwayButton\n  button \"\" VaultButton\n",
			"label \"Time Records\" RecordStyle\n  label \"1:05\" RecordStyle\n  label \"-\" RecordStyle",
			"label \"Paris, the capital of France, is the city of light on the Seine.", "button \"\" TownButton");
		Assert.Matches(new Regex("\\] Map\n  button \"\" BackButton\nstopped in Map"), output);
	}

	// After the city menu's back button the next city chosen shows its own records: Lyon's and Barcelona's are the 14th and 7th, Spain the 4th country.
	[Fact]
	public void ASecondCityChosenInOneVisitShowsItsOwnRecords()
	{
		string data = Play.SaveWithItems(("recordtimesTown", 14, "75.5"), ("recordtimesForrest", 7, "42"), ("CountriesLocked", 3, "false"));
		string output = Play.Run(data, "--scene", "Map", "tap", "Paris", "tap", "Lyon", "wait", "3", "tap", CityBack, "wait", "2",
			"tap", "Madrid", "wait", "1", "tap", "Barcelona", "wait", "3");
		InOrder(output, "label \"Time Records\" RecordStyle\n  label \"1:15\" RecordStyle\n  label \"-\"",
			"label \"Time Records\" RecordStyle\n  label \"-\" RecordStyle\n  label \"0:42\"");
	}

	[Fact]
	public void MapDragsAndZoomsWithinItsBounds()
	{
		// Zoomed out as far as it goes (-0.5) Paris lies at 363,266; a drag far off stops at the bounds; another puts the camera
		// 100 units east of Paris, which zoomed in as far as it goes (1.5) lies at 357,400: there the second tap opens it.
		string output = Play.Run(Play.NewData(), "--scene", "Map", "wait", "1", "scroll", "-0.5", "scroll", "-0.5", "scroll", "-0.5",
			"tap", "363,266", "show", "Marseille", "drag", "640,400", "-3000", "3000", "2", "show", "Main",
			"drag", "640,400", "2744.32", "-1153.6", "2", "show", "Main", "scroll", "0.5", "scroll", "0.5", "scroll", "0.5", "scroll", "0.5",
			"scroll", "0.5", "tap", "357,400", "wait", "1");
		InOrder(output, "Marseille at (-299.0, -478.0, 10.0) alpha 1", "Main Camera at (780.0, -910.0, -1000.0)",
			"Main Camera at (-292.0, -189.0, -1000.0)", "button \"Current City:\\nParis\\nDescription\" RecordStyle");
	}

	// On a phone two fingers spread over five frames zoom in a step a frame, and held still after it zoom no more.
	[Fact]
	public void APinchZoomsWhileTheFingersSpreadOnly()
	{
		Play.Run(Play.NewData(), "--android", "--scene", "Map", "wait", "1", "pinch", "640,400", "200", "5", "30");
		Assert.Equal(0.5f, OT.view.zoom, 3);
	}

	[Fact]
	public void TownButtonGoesThroughTheIntroOnlyTheFirstTime()
	{
		string[] steps = { "--scene", "Map", "tap", "Paris", "tap", "Paris", "wait", "1", "click", "TownButton", "wait", "1" };
		string data = Play.SaveWith();
		string output = Play.Run(data, steps.Concat(new[] { "tap", "640,400", "tap", "640,400", "tap", "640,400", "wait", "1" }).ToArray());
		InOrder(output, "Loaded level TownDesc", "texture \"towndesc1\"", "label \"(TAP TO CONTINUE)\" style", "texture \"towndesc2\"",
			"texture \"towndesc3\"", "Loaded level Town\n");
		Assert.Equal("true", Play.Saved(data, "townplayed"));
		output = Play.Run(data, steps);
		Assert.DoesNotContain("TownDesc", output);
		Assert.Contains("Loaded level Town\n", output);
	}

	[Fact]
	public void MissionMapGivesANewMissionFromParisAndOpensItsLevels()
	{
		string data = Play.NewData();
		string output = Play.Run(data, "--scene", "MissionMap", "wait", "1", "click", "buttonstyle", "wait", "1", "click", "buttonstyle", "wait", "1",
			"tap", CityBack, "wait", "1");
		InOrder(output, "label \"Welcome Henry\\n", "label \"For your next mission you have to go through these cities:\\n- Paris <\\nAnd finally find what we need in this city :\\n- Brussels\\n",
			"button \"Current City:\\nParis\\nDescription\" RecordStyle\n  button \"\" TownButton\n  button \"\" ForrestButton\n  button \"\" HighwayButton\n  button \"\" buttonstyle",
			"Loaded level MainMenu");
		Assert.Equal(new[] { "Paris", "Brussels", "", "", "" }, Play.Items(data, "MissionCities"));
		// The mission's Highway button, as the others, shows the introduction the first time.
		Assert.Contains("Loaded level HighwayDesc", Play.Run(Play.NewData(), "--scene", "MissionMap", "wait", "1", "click", "buttonstyle", "wait", "1",
			"click", "buttonstyle", "wait", "1", "click", "HighwayButton", "wait", "1"));
	}

	[Fact]
	public void MissionMovesOnAfterAWonLevelOrWithAPassport()
	{
		// As the win button of a mission's level in Paris leaves the save.
		string data = Play.SaveWithItems(("MissionCities", 0, "Paris"), ("MissionCities", 1, "Brussels"), ("nextCity", -1, "true"), ("showinfo", -1, "1"));
		string output = Play.Run(data, "--scene", "MissionMap", "wait", "1", "click", "buttonstyle", "wait", "1");
		InOrder(output, "- Paris\\nAnd finally find what we need in this city :\\n- Brussels <\\n", "button \"- FIRST CLIMB\\nTHE WALL.\" RecordStyle");
		Assert.Equal("Brussels", Play.Saved(data, "LastCity"));
		Assert.Equal("false", Play.Items(data, "CountriesLocked")[6]);

		data = Play.SaveWithItems(("Passports", -1, "1"));
		output = Play.Run(data, "--scene", "MissionMap", "wait", "1", "click", "buttonstyle", "wait", "1", "click", "passport", "wait", "1");
		InOrder(output, "- Brussels\\n", "Loaded level MissionMap", "- Brussels <\\n");
		Assert.Equal("Brussels", Play.Saved(data, "LastCity"));
		Assert.Equal("0", Play.Saved(data, "Passports"));
	}

	static void InOrder(string output, params string[] parts)
	{
		int at = 0;
		foreach (string part in parts)
		{
			int found = output.IndexOf(part, at);
			Assert.True(found >= 0, "missing, in order: " + part + "\n" + output);
			at = found + part.Length;
		}
	}
}
