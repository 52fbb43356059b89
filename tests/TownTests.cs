using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Text.RegularExpressions;
using System.Threading.Tasks;
using System.Xml.Linq;
using UnityEngine;
using Xunit;

// The Town and forrest levels (jobs 11 and 12), their HUD lives and their pause, win and lose menus (job 17).
public class TownTests
{
	// A level played as the user starts it: Paris chosen in the Map, then the level's button.
	static string Level(string data, string button, params string[] steps)
	{
		return Play.Run(data, new[] { "--scene", "Map", "tap", "Paris", "tap", "Paris", "click", button }.Concat(steps).ToArray());
	}

	// Where each `show` step saw the objects named so.
	static List<Vector2> Shown(string output, string name)
	{
		return Regex.Matches(output, "  " + name + @" at \((\S+), (\S+),")
			.Select(m => new Vector2(float.Parse(m.Groups[1].Value, CultureInfo.InvariantCulture), float.Parse(m.Groups[2].Value, CultureInfo.InvariantCulture))).ToList();
	}

	// The coins that the win or lose screen shows.
	static string ScreenCoins(string output, string screen)
	{
		return Regex.Match(output, @"label ""\+(\d+) x "" Money[^\[]*" + screen).Groups[1].Value;
	}

	static float[] Times(string data, string field)
	{
		return XDocument.Load(Play.SavePath(data)).Descendants(field).First().Elements().Select(e => float.Parse(e.Value, CultureInfo.InvariantCulture)).ToArray();
	}

	// Every hole and bad guy on the way costs a life: twenty let him through.
	[Theory]
	[InlineData("Town", "townplayed", "TownButton", "recordtimesTown")]
	[InlineData("forrest", "forestplayed", "ForrestButton", "recordtimesForrest")]
	public void RunningToTheEndlineWinsAndTheWinButtonSavesTheCoinsTheMissionAndTheRecord(string level, string played, string button, string record)
	{
		string data = Play.SaveWith((played, "true"), ("CostumeLifes", "20"));
		// In the forrest a jump now and then takes him over the rocks.
		string[] run = level == "Town" ? new[] { "key", "D", "2100" } : Enumerable.Repeat(new[] { "key", "D", "119", "key", "W", "1" }, 22).SelectMany(s => s).ToArray();
		string output = Level(data, button, run.Concat(new[] { "click", "MainMenuButton", "wait", "1" }).ToArray());

		string coins = ScreenCoins(output, "youwin");
		Assert.Matches("^[1-9]", coins);
		int lives = int.Parse(Regex.Match(output, @"label ""(\d+) x "" Lives[^\[]*youwin").Groups[1].Value);
		Assert.InRange(lives, 1, 19);
		Assert.Contains("Loaded level MainMenu", output);
		Assert.Equal(coins, Play.Saved(data, "CurrentMoney"));
		Assert.Equal("1", Play.Saved(data, "MissionsCompleted"));
		Assert.InRange(Times(data, record).Single(t => t > 0), 30f, 45f);
	}

	// The first bear in the forrest is shot as it comes: it is stunned, then down, and the save counts it once.
	[Fact]
	public void TheTazersDartStunsABearInTheForrestAndTheSaveCountsItOnce()
	{
		string data = Play.SaveWith(("forestplayed", "true"));
		string output = Level(data, "ForrestButton", "key", "D", "150", "key", "Space", "1", "wait", "60", "show", "Body", "wait", "40", "show", "Body",
			"key", "Escape", "1", "click", "MainMenuButton", "wait", "1");
		Assert.Matches(@"Body at .* frameset tazzed [\s\S]*Body at .* frameset dead ", output);
		Assert.Contains("Loaded level MainMenu", output);
		Assert.Equal("1", Play.Saved(data, "stunnedEnemies"));
	}

	// Bad guys (bears) shot, landed on or run into leave the spawner's count when they go (one landed on is summoned further on):
	// it counts as many as walk.
	[Theory]
	[InlineData("forestplayed", "ForrestButton", typeof(BearController), "key D 150 key Space 1")]
	[InlineData("townplayed", "TownButton", typeof(BadGuyController), "wait 60 key Space 1")]
	[InlineData("townplayed", "TownButton", typeof(BadGuyController), "wait 160 key W 1 wait 60")]
	public void EnemiesGoneLeaveTheSpawnersCount(string played, string button, System.Type enemy, string first)
	{
		Level(Play.SaveWith((played, "true"), ("CostumeLifes", "20")), button, first.Split(' ').Concat(new[] { "key", "D", "900" }).ToArray());
		Assert.Equal(Object.FindObjectsOfType(enemy).Length, Camera.main.GetComponent<BadGuysInstaniate>().CurBadGuys);
	}

	[Fact]
	public void TheJoystickDraggedRightRunsAndTheJumpTextureJumps()
	{
		string output = Play.Run(Play.SaveWith(), "--scene", "Town", "wait", "1", "drag", "Joystick", "100", "0", "60", "show", "character",
			"tap", "JumpButton", "wait", "20", "show", "character");
		List<Vector2> at = Shown(output, "character");
		Assert.True(at[0].x > 200, output);
		Assert.True(at[1].y > at[0].y + 200, output);
		Assert.Equal(at[0].x, at[1].x);
		Assert.Contains("frame jump03", output);

		// A quick swipe from the stick's right to its left (a finger, off it at the end) turns him left: the stick says one direction.
		string swipe = Play.Run(Play.SaveWith(), "--android", "--scene", "Town", "wait", "1", "touch", "215,100", "-300", "0", "5", "wait", "30", "show", "character");
		Assert.True(Shown(swipe, "character")[0].x < -200, swipe);
	}

	// One rifle: the first Space fires at the bad guy coming, the second doesn't. Without lives the first hole ends the run.
	[Fact]
	public void TheTazerFiresWhileRiflesLastAndTheLoseScreenSavesTheStunnedCoinsAndFailure()
	{
		string data = Play.SaveWith(("Tazerrifles", "1"), ("CostumeLifes", "0"));
		string output = Play.Run(data, "--scene", "Town", "wait", "60", "key", "Space", "1", "wait", "5", "show", "TazerRifle",
			"wait", "40", "key", "Space", "1", "wait", "5", "show", "TazerRifle", "key", "D", "800", "click", "MainMenuButton", "wait", "1");
		Assert.Single(Shown(output, "TazerRifle"));
		string coins = ScreenCoins(output, "youlose");
		Assert.Matches("^[1-9]", coins);
		Assert.Contains("Loaded level MainMenu", output);
		Assert.Equal("1", Play.Saved(data, "stunnedEnemies"));
		Assert.Equal("1", Play.Saved(data, "TimesFailed"));
		Assert.Equal(coins, Play.Saved(data, "CurrentMoney"));
	}

	// The saved three lives: a bad guy, then a hole, each take one and he runs on; with none left the next bad guy punches and the run is lost.
	[Fact]
	public void EachBadGuyOrHoleCostsALifeAndWithoutLivesABadGuysPunchLosesTheRunWhichReplays()
	{
		string output = Play.Run(Play.SaveWith(), "--scene", "Town", "key", "D", "110", "show", "character", "key", "D", "400",
			"show", "character", "show", "ArmSprite", "wait", "30", "click", "ReplayButton", "wait", "1");
		int hurt = output.IndexOf("label \"2 x \" Lives"), hole = output.IndexOf("label \"1 x \" Lives"), last = output.IndexOf("label \"0 x \" Lives");
		Assert.True(output.IndexOf("label \"3 x \" Lives") < hurt && hurt < output.IndexOf("character at") && hurt < hole && hole < last, output);
		Assert.True(last < output.IndexOf("youlose"), output);
		Assert.True(Shown(output, "character")[0].x > 700, output);
		Assert.Contains("frameset Idle0", output);
		Assert.Contains("frameset arm frame arm", output);
		Assert.Matches("Loaded level Town\n\\[frame \\d+\\] Town\n  label \"3 x \" Lives", output.Substring(output.IndexOf("youlose")));
	}

	// Each hole blinks him for two seconds: the second one too.
	[Fact]
	public void EveryHoleFallenIntoBlinksHimAgain()
	{
		string output = Play.Run(Play.SaveWith(("CostumeLifes", "20")), new[] { "--scene", "Town" }.Concat(Enumerable.Repeat(new[] { "key", "D", "6", "show", "character" }, 140).SelectMany(s => s)).ToArray());
		var blinks = Regex.Matches(output, @"  character at \((\S+), [^\n]* alpha 0 ").Select(m => float.Parse(m.Groups[1].Value, CultureInfo.InvariantCulture)).ToList();
		Assert.Contains(blinks, x => x < 4000);
		Assert.Contains(blinks, x => x > 5000);
	}

	// Escape pauses: D doesn't move him; Resume does. Options turns the music off, and on; the main menu button leaves.
	[Fact]
	public void PauseStopsTimeResumeGoesOnOptionsTurnTheMusicOffAndOnAndTheMainMenuButtonLeaves()
	{
		string data = Play.SaveWith();
		string output = Play.Run(data, "--scene", "Town", "key", "Escape", "1", "key", "D", "30", "show", "character", "click", "ResumeButton",
			"key", "D", "30", "show", "character", "key", "Escape", "1", "click", "OptionsButton", "wait", "1", "click", "- MUSIC OFF", "wait", "1");
		List<Vector2> at = Shown(output, "character");
		Assert.Equal(-80, at[0].x);
		Assert.True(at[1].x > 100, output);
		Assert.False(Camera.main.GetComponent<AudioSource>().isPlaying);
		Play.Run(data, "--scene", "Town", "key", "Escape", "1", "click", "OptionsButton", "wait", "1", "click", "- MUSIC OFF", "wait", "1",
			"click", "OptionsButton", "wait", "1", "click", "- MUSIC ON", "wait", "1");
		Assert.True(Camera.main.GetComponent<AudioSource>().isPlaying);
		Assert.Contains("Loaded level MainMenu", Play.Run(data, "--scene", "Town", "key", "Escape", "1", "click", "MainMenuButton", "wait", "1"));
	}

	// From 15 missions completed (level 3) the track has a tile more, the endline is 5760 further and the holes twice as many.
	// At the tile count's cap (level 9) the level still loads, its endline in the last tile; the Wall counts its own tiles.
	[Fact]
	public async Task WithMoreMissionsCompletedTheLevelIsLonger()
	{
		string first = Play.Run(Play.SaveWith(), "--scene", "Town", "wait", "1", "show", "Track Tile", "show", "endline", "show", "Hole");
		string later = Play.Run(Play.SaveWith(("MissionsCompleted", "15")), "--scene", "Town", "wait", "1", "show", "Track Tile", "show", "endline", "show", "Hole");
		Assert.Equal(2, Shown(first, "Track Tile\\S*").Count);
		Assert.Equal(3, Shown(later, "Track Tile\\S*").Count);
		Assert.Equal(16256, Shown(first, "endline")[0].x);
		Assert.Equal(22016, Shown(later, "endline")[0].x);
		Assert.Equal(5, Shown(first, "Hole\\S*").Count);
		Assert.Equal(10, Shown(later, "Hole\\S*").Count);

		string data = Play.SaveWith(("MissionsCompleted", "10935"));
		string top = await Task.Run(() => Play.Run(data, "--scene", "Town", "wait", "1", "show", "endline")).WaitAsync(System.TimeSpan.FromMinutes(1));
		Assert.Equal(73856, Shown(top, "endline")[0].x);
		string wall = Play.Run(Play.SaveWith(("MissionsCompleted", "5")), "--scene", "Wall", "wait", "1", "show", "endline");
		Assert.Equal(3496, Shown(wall, "endline")[0].y);
	}
}
