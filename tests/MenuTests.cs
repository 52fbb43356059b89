/*
 * Each test gives the host a data folder of its own through Play, starts it in a menu scene with
 * --scene, and feeds it clicks and waits. The assertions read the printed log (loaded levels,
 * drawn labels and buttons, the final stopped line) and, for the Shop, the save file. SaveWith
 * first runs the game once to get a real save and then patches the named fields.
 */
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;
using Xunit;

public class MenuTests
{
	[Fact]
	public void InitialMenuOpensFacebookAchievmentsAndPlayKeepsOneMenuMusicAndQuits()
	{
		string data = Play.NewData();
		// The path goes to Achievments and back, PLAY to MainMenu, then the Shop, then two backs
		// to InitialMenu; the click and wait after QUIT test that the run stops there.
		string output = Play.Run(data, "--scene", "InitialMenu", "wait", "1", "click", "facebookbutton",
			"click", "- ACHIEVMENTS", "wait", "1", "click", "BackButton", "wait", "1",
			"click", "- PLAY", "wait", "1", "click", "- SHOP", "wait", "1", "show", "MenuMusic",
			"click", "BackButton", "wait", "1", "click", "BackButton", "wait", "1", "click", "- QUIT", "click", "- ACHIEVMENTS", "wait", "1");
		Assert.Contains("OpenURL https://www.facebook.com/examplegamestudio", output);
		Assert.Contains("Loaded level Achievments\n", output);
		Assert.Contains("Loaded level MainMenu\n", output);
		// The Shop makes no music of its own: the one the first menu made is still there, and no other.
		Assert.Single(Regex.Matches(output, "MenuMusic at "));
		Assert.Contains("Application.Quit", output);
		// The steps after QUIT never run.
		Assert.Matches("stopped in InitialMenu at frame \\d+\n$", output);
	}

	[Fact]
	public void MainMenuShowsTheSavedMoneyAndItsButtonsLeadEachToItsSceneAndBack()
	{
		// The save already holds 345, so the MainMenu label must come from the file.
		string data = Play.SaveWith(("CurrentMoney", "345"));
		// Each scene has its own back button, and "\\n" matches the line break as the log prints
		// it. Two backs from the Map end in InitialMenu, and PLAY then MISSIONS ends in
		// MissionMap.
		string output = Play.Run(data, "--scene", "MainMenu", "wait", "1",
			"click", "- SHOP", "wait", "1", "click", "BackButton", "wait", "1",
			"click", "- GADGETMAKER", "wait", "1", "click", "SAY GOODBYE\\n(BACK TO MENU)", "wait", "1",
			"click", "- THE ID HUNT", "wait", "1", "click", "GO BACK\\nTO MENU", "wait", "1",
			"click", "- FREE ROAM", "wait", "1", "click", "BackButton", "wait", "1",
			"click", "BackButton", "wait", "1", "click", "- PLAY", "wait", "1", "click", "- MISSIONS", "wait", "1");
		Assert.Contains("label \"345 x \" Money", output);
		foreach (string scene in new[] { "Shop", "GadgetMaker", "IDHunt", "Map", "InitialMenu" })
			Assert.Contains("Loaded level " + scene + "\n", output);
		Assert.Matches("stopped in MissionMap at frame \\d+\n$", output);
	}

	[Fact]
	public void AchievmentsShowTheStolenDocumentsWithTheirMedalAndTheMoneyOnTheSecondPage()
	{
		// The expected medals are 60 of 100 documents for silver, the untouched 0 of 5 microchips
		// for bronze, and 2500 of "5.000" money for gold.
		string data = Play.SaveWith(("DocumentsStolen", "60"), ("MoneyCollected", "2500"));
		string output = Play.Run(data, "--scene", "Achievments", "wait", "1", "click", "DownButton", "wait", "1");
		// The texture line must follow the label directly in the log.
		Assert.Contains("label \"Documents Stolen: \\n60/100\" Textstyle\n  texture \"silver\"", output);
		Assert.Contains("label \"Microchips Stolen: \\n0/5\" Textstyle\n  texture \"bronze\"", output);
		Assert.Contains("label \"Money Collected: \\n2500/5.000\" Textstyle\n  texture \"gold\"", output);
	}

	[Fact]
	public void ShopBuysAnUpgradeThatTheNextRunLoadsAndRefusesOneTheMoneyDoesNotCover()
	{
		string data = Play.SaveWith(("CurrentMoney", "250"));
		// The tazer's first upgrade costs 100, its second 200: the second click is refused.
		Play.Run(data, "--scene", "Shop", "wait", "1", "click", "BuyButton", "click", "BuyButton", "wait", "1");
		// 250 minus the first upgrade's 100 leaves 150, which is short of the second upgrade's
		// 200.
		Assert.Equal("150", Play.Saved(data, "CurrentMoney"));
		Assert.Equal("4", Play.Saved(data, "Tazerrifles"));
		Assert.Equal("1", Play.Saved(data, "GadgetsBought"));
		// A second run reads the save back, so the label and the next price come from the file.
		string output = Play.Run(data, "--scene", "Shop", "wait", "1");
		Assert.Contains("label \"150 x \" Money", output);
		Assert.Contains("button \"Current Rifles in your Tazer :4\" DescriptionButton\n  button \"Upgrade\\nfor: 200\" BuyButton", output);
	}

	[Fact]
	public void GadgetMakerOpensAGadgetsPageAndComesBackToTheList()
	{
		string output = Play.Run(Play.NewData(), "--scene", "GadgetMaker", "wait", "1", "click", "down", "wait", "1",
			"click", "- BIKE OILS", "wait", "1", "click", "back", "wait", "1");
		Assert.Contains("Your bike is fast", output);
		// Splitting on "[frame " gives one piece per printed frame. The last piece is the screen
		// after back, which shows the list without the page text.
		string[] frames = output.Split("[frame ");
		Assert.Contains("- BIKE OILS", frames.Last());
		Assert.DoesNotContain("Your bike is fast", frames.Last());
	}

	[Theory]
	[InlineData("0", "")]
	[InlineData("5", "Jon")]
	[InlineData("15", "Jonathan")]
	public void IDHuntShowsALetterOfTheNameMoreAsMissionsAreAccomplished(string missions, string shown)
	{
		string data = Play.SaveWith(("MissionsAccomplished", missions));
		string output = Play.Run(data, "--scene", "IDHunt", "wait", "1");
		// The name sits in a slot of 28 characters padded with underscores: 5 missions give "Jon"
		// plus 25 underscores.
		Assert.Contains("label \"" + shown + new string('_', 28 - shown.Length) + "\" styling", output);
	}

	[Fact]
	public void APromoRunLeavesScreenshotsInPromo()
	{
		string data = Play.NewData();
		Play.Run(data, "--promo", "--scene", "InitialMenu", "wait", "3");
		// The promo run has to leave at least one png under Promo in the data folder.
		Assert.NotEmpty(Directory.GetFiles(Path.Combine(data, "Promo"), "*.png"));
	}
}
