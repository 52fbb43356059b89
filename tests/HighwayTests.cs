using System.Globalization;
using System.Linq;
using System.Text.RegularExpressions;
using Xunit;

public class HighwayTests
{
	// A ride in Paris's Highway, chosen in the Map with the introduction already seen; options (--android) go first.
	static string Ride(string data, string[] options, params string[] steps)
	{
		string[] map = { "--scene", "Map", "tap", "Paris", "tap", "Paris", "click", "HighwayButton", "wait", "2" };
		return Play.Run(data, options.Concat(map).Concat(steps).ToArray());
	}

	static string Save(params (string, string)[] values) { return Play.SaveWith(new[] { ("highwayplayed", "true") }.Concat(values).ToArray()); }

	// What the last printed frame drew.
	static string LastScreen(string output) { return output.Substring(output.LastIndexOf("[frame")); }

	// Where the show steps found an object, in order: x and y.
	static (float x, float y)[] Places(string output, string name)
	{
		return Regex.Matches(output, "  " + name + " at \\((-?[\\d.]+), (-?[\\d.]+)")
			.Select(m => (float.Parse(m.Groups[1].Value, CultureInfo.InvariantCulture), float.Parse(m.Groups[2].Value, CultureInfo.InvariantCulture))).ToArray();
	}

	[Fact]
	public void HoldingGasTheBikeReachesTheEndlineAndWinsItsCoinsSaved()
	{
		string data = Save();
		string output = Ride(data, new string[0], "show", "Coin", "key", "Space", "1200");
		string win = LastScreen(output);
		// The coins lie in all three lanes.
		Assert.Equal(new[] { -270f, 0f, 270f }, Places(output, "Coin-\\d+").Select(p => p.x).Distinct().OrderBy(x => x));
		Assert.Contains("label \"\" youwin", win);
		Assert.Contains("label \"+3 x \" Money", win);
		Assert.Equal("3", Play.Saved(data, "CurrentMoney"));
		Assert.Equal("1", Play.Saved(data, "MissionsCompleted"));
	}

	[Fact]
	public void AAndDChangeLaneNeverBeyondTheThreeLanes()
	{
		string output = Ride(Save(), new string[0], "key", "D", "wait", "1", "key", "D", "wait", "40", "show", "Character",
			"key", "A", "wait", "1", "key", "A", "wait", "1", "key", "A", "wait", "70", "show", "Character");
		var places = Places(output, "Character");
		Assert.InRange(places[0].x, 260, 290);
		Assert.InRange(places[1].x, -290, -260);
	}

	// Turned back before the bike reaches the next lane, it goes back all the way to its lane: from the right, then from the left.
	[Fact]
	public void ALaneChangeTurnedBackSoonBringsTheBikeBackToItsLane()
	{
		string output = Ride(Save(), new string[0], "key", "D", "1", "wait", "5", "key", "A", "1", "wait", "60", "show", "Character",
			"key", "A", "1", "wait", "5", "key", "D", "1", "wait", "60", "show", "Character");
		var places = Places(output, "Character");
		Assert.InRange(places[0].x, -15, 0);
		Assert.InRange(places[1].x, 0, 15);
	}

	// GAS pressed and released off the button, with the mouse or a finger: the gas is let go and the bike slows.
	[Theory]
	[InlineData("drag")]
	[InlineData("touch", "--android")]
	public void GasReleasedOffTheButtonSlowsTheBike(string press, params string[] options)
	{
		string output = Ride(Save(), options, press, "ShootButton", "-300", "0", "60", "show", "Character", "wait", "30", "show", "Character", "wait", "30", "show", "Character");
		var places = Places(output, "Character");
		Assert.True(places[2].y - places[1].y < places[1].y - places[0].y, output);
	}

	[Fact]
	public void ACivilianCarThatHitsTheBikeCostsALifeAndSlowsIt()
	{
		// Under gas the bike meets a car in its lane about 370 frames in: 30 frames before it, and 30 after.
		string output = Ride(Save(), new string[0], "key", "Space", "330", "show", "Character", "key", "Space", "30", "show", "Character",
			"key", "Space", "20", "show", "Character", "key", "Space", "30", "show", "Character");
		Assert.Contains("label \"3 x \" Lives", output);
		Assert.Contains("label \"2 x \" Lives", LastScreen(output));
		var places = Places(output, "Character");
		Assert.True(places[3].y - places[2].y < 0.75f * (places[1].y - places[0].y), output);
	}

	// After the first car the bike turns into the left lane under gas and meets a second: it blinks again.
	[Fact]
	public void ASecondCarHitMakesTheBikeBlinkAgain()
	{
		string output = Ride(Save(), new string[0], new[] { "key", "Space", "400", "key", "A", "1" }.Concat(Enumerable.Repeat(new[] { "key", "Space", "6", "show", "Character" }, 70).SelectMany(s => s)).ToArray());
		Assert.Contains("label \"1 x \" Lives", output);
		Assert.Contains(Regex.Matches(output, @"  Character at \(\S+, (\S+), [^\n]* alpha 0 "), m => float.Parse(m.Groups[1].Value, CultureInfo.InvariantCulture) > 9000);
	}

	[Fact]
	public void ATapDropsAnOilBombWhileTheOilsLastAndTheTruckOnItSlows()
	{
		// Two oils; under gas (the GAS button) the truck keeps about 400 behind; three taps; gas again.
		string output = Ride(Save(("BikeOils", "2")), new[] { "--android" }, "touch", "ShootButton", "0", "0", "120", "show", "Character", "show", "BadTruck",
			"tap", "640,400", "tap", "640,400", "tap", "640,400", "touch", "ShootButton", "0", "0", "60", "show", "Character", "show", "BadTruck", "show", "Oil");
		Assert.Equal(2, Places(output, "Oil-\\d").Length);
		var bike = Places(output, "Character");
		var truck = Places(output, "BadTruck");
		Assert.True(bike[1].y - truck[1].y > bike[0].y - truck[0].y + 150, output);
	}

	[Fact]
	public void TheTruckCatchingTheBikeEndsTheRunInTheLoseScreen()
	{
		string output = Ride(Save(), new string[0], "key", "S", "100");
		Assert.Contains("label \"\" youlose", LastScreen(output));
	}
}
