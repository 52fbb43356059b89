using System.Linq;
using System.Text.RegularExpressions;
using Xunit;

// The Wall (job 13), chosen in the Map for Paris. With seed 1 the level holds a balcony just left of the climber's start,
// a coin on the line one swipe to the right, and a pot falling onto that line.
public class WallTests
{
	static readonly string[] ToTheWall = { "--scene", "Map", "tap", "Paris", "tap", "Paris", "click", "WallButton" };

	[Fact]
	public void ClimbingToTheEndlineWinsWithTheCoinsTouchedAndSavesThemTheMissionAndTheRecord()
	{
		string data = Play.SaveWith(("wallplayed", "true"));
		string output = Play.Run(data, ToTheWall.Concat(new[] { "touch", "640,300", "200", "0", "5", "wait", "20", "show", "Character",
			"key", "W", "320", "show", "Pot", "key", "W", "800", "show", "Coin", "click", "MainMenuButton", "wait", "2" }).ToArray());

		// A swipe right moves him one step across; a pot that meets him there breaks.
		Assert.Contains("  Character at (120.0, 200.0, -1.0)\n", output);
		// This position depends on the default seed 1.
		Assert.Contains("  Pot-1 at (62.0, 748.3, 0.0) frameset Break", output);
		// The win screen counts the one coin he touched, of the ten the level had.
		Assert.Contains("  label \"+1 x \" Money\n  texture \"coin\" Money\n  texture \"menubackground\" \n  label \"\" youwin\n  button \"\" MainMenuButton\n", output);
		// Ten coins minus the one touched leaves nine printed by "show Coin".
		Assert.Equal(9, output.Split('\n').Count(line => line.StartsWith("  Coin-")));
		Assert.Contains("Loaded level MainMenu", output);
		Assert.Equal("1", Play.Saved(data, "CurrentMoney"));
		Assert.Equal("1", Play.Saved(data, "MoneyCollected"));
		Assert.Equal("1", Play.Saved(data, "MissionsCompleted"));

		// Paris's city menu shows the Wall's record time (the third of Town, forrest, Wall, Highway, Vault).
		string map = Play.Run(data, "--scene", "Map", "tap", "Paris", "tap", "Paris", "wait", "2");
		// Only the third entry, the Wall's, has a time.
		Assert.Contains("\"Time Records\" RecordStyle\n  label \"-\" RecordStyle\n  label \"-\" RecordStyle\n  label \"0:18\" RecordStyle\n  label \"-\" RecordStyle\n", map);
	}

	[Fact]
	public void ABalconyInTheWayStopsASwipeUntilHeHasClimbedPastIt()
	{
		string data = Play.SaveWith(("wallplayed", "true"));
		string[] swipeLeft = { "touch", "640,300", "-200", "0", "5", "wait", "20", "show", "Character" };
		// The first left swipe is blocked by the balcony. After climbing with W, the same swipe
		// moves him.
		string output = Play.Run(data, ToTheWall.Concat(swipeLeft).Concat(new[] { "show", "balcony", "key", "W", "120" }).Concat(swipeLeft).ToArray());

		Assert.Contains("  balcony-0 at (-273.0, 191.9, 2.0)", output);
		Assert.Contains("  Character at (0.0, 200.0, -1.0)\n", output);
		Assert.Contains("  Character at (-120.0, 450.0, -1.0)\n", output);
	}

	// With seed 29 a coin lies on a balcony: five seconds there and it moves across, not counted as taken.
	[Fact]
	public void ACoinMovedOffABalconyIsNotCounted()
	{
		string output = Play.Run(Play.SaveWith(("wallplayed", "true")), new[] { "--seed", "29" }.Concat(ToTheWall).Concat(new[] { "wait", "2", "show", "Coin-5", "wait", "600", "show", "Coin-5" }).ToArray());
		Assert.Contains("  Coin-5 at (417.0, 1210.0, -2.0)", output);
		Assert.Contains("  Coin-5 at (-407.0, 1210.0, -2.0)", output);
		// Only the last money label counts, as it holds the final total.
		Assert.EndsWith("label \"+0 x \" Money", Regex.Matches(output, "label \"\\S+ x \" Money").Last().Value);
	}
}
