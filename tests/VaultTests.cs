using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Text.RegularExpressions;
using Xunit;

// The two vault levels, entered from Paris on the Map with the introduction seen. Each run has the default seed, so the
// guard's route and the code, learnt from what a first run shows, are the same in the runs that replay them.
public class VaultTests
{
	/// <summary>
	/// Every run here starts with these steps, which open Vault1 from Paris on the Map.
	/// </summary>
	static readonly string[] ToVault1 = { "--scene", "Map", "tap", "Paris", "tap", "Paris", "click", "VaultButton" };

	/// <summary>
	/// The save marks the vault as played, so the runs start with the introduction already seen.
	/// </summary>
	static string NewSave() { return Play.SaveWith(("vaultplayed", "true")); }

	// The objects that show printed: their names and where they are.
	static IEnumerable<(string name, float x, float y)> Shown(string output)
	{
		// Only the name, x and y are captured; z and any frameset are ignored. The invariant
		// culture makes "192.0" parse the same on every machine.
		foreach (Match m in Regex.Matches(output, @"^  (\S+) at \(([^,]+), ([^,]+),", RegexOptions.Multiline))
			yield return (m.Groups[1].Value, float.Parse(m.Groups[2].Value, CultureInfo.InvariantCulture), float.Parse(m.Groups[3].Value, CultureInfo.InvariantCulture));
	}

	// The floor tiles by place, and the tiles under the guard's footprints in the order he walks them.
	static readonly Lazy<(Dictionary<(float, float), string> tiles, List<string> route)> floor = new(() =>
	{
		List<string> steps = ToVault1.ToList();
		// This watches 42 × 15 = 630 of waiting in all. The later runs wait 640 before tapping,
		// which is past this whole watch.
		for (int i = 0; i < 42; i++) steps.AddRange(new[] { "wait", "15", "show", "GuardFootstep" });
		steps.AddRange(new[] { "show", "FloorTile" });
		var shown = Shown(Play.Run(NewSave(), steps.ToArray())).ToList();
		// ToDictionary throws if two tiles share a position, so each tile's place must be unique.
		var tiles = shown.Where(s => s.name.StartsWith("FloorTile")).ToDictionary(s => (s.x, s.y), s => s.name);
		// Each footprint prints at every later show, so DistinctBy keeps only its first sighting,
		// in walking order. A footprint whose exact position is not a tile's makes the lookup
		// throw.
		var route = shown.Where(s => s.name.StartsWith("GuardFootstep")).DistinctBy(s => s.name).Select(s => tiles[(s.x, s.y)]).ToList();
		return (tiles, route);
	});

	static string[] Tap(IEnumerable<string> tiles) { return tiles.SelectMany(t => new[] { "tap", t }).ToArray(); }

	// Vault1 won by following the guard, and its proceed screen's button pressed.
	static string[] ToVault2()
	{
		// route[0] is the guard's start, so the taps begin with route[1].
		return ToVault1.Concat(new[] { "wait", "640" }).Concat(Tap(floor.Value.route.Skip(1))).Concat(new[] { "click", "ResumeButton", "wait", "2" }).ToArray();
	}

	[Fact]
	public void FollowingTheGuardsFootprintsOverTheTilesWinsVault1AndProceedsToVault2()
	{
		List<string> route = floor.Value.route;
		// The route has more than three tiles and no tile twice.
		Assert.True(route.Count > 3 && route.Distinct().Count() == route.Count, string.Join(" ", route));
		string output = Play.Run(NewSave(), ToVault2());
		Assert.Contains("label \"\" youwin\n  button \"\" ResumeButton", output);
		Assert.Contains("Loaded level Vault2", output);
	}

	[Fact]
	public void AWrongTileCostsATryAndWithNoneLeftVault1IsLost()
	{
		var (tiles, route) = floor.Value;
		// The tile nearest the start that is not the route's next: one of its neighbours.
		var start = tiles.First(t => t.Value == route[0]).Key;
		// This orders by Manhattan distance from the start. Ties fall to the dictionary's order.
		string wrong = tiles.Where(t => t.Value != route[0] && t.Value != route[1])
			.OrderBy(t => Math.Abs(t.Key.Item1 - start.Item1) + Math.Abs(t.Key.Item2 - start.Item2)).First().Value;
		// Two wrong taps: the first should leave one life, the second none.
		string output = Play.Run(NewSave(), ToVault1.Concat(new[] { "wait", "640", "tap", wrong, "tap", wrong }).ToArray());
		int one = output.IndexOf("label \"1 x \" Lives"), none = output.IndexOf("label \"0 x \" Lives"), lost = output.IndexOf("youlose");
		// Requiring one ≥ 0 and strict order means all three labels appeared, in that order.
		Assert.True(one >= 0 && one < none && none < lost, output);
	}

	// The guard may start on any tile of the edges (seed 5: the top edge's fourth), and turns between his start and his end:
	// with seed 36, from the right edge up to the top edge's fourth tile, he keeps off the left column.
	[Fact]
	public void TheGuardStartsAnywhereOnTheEdgesAndTurnsBetweenHisStartAndEnd()
	{
		// The same four steps are repeated 30 times: 30 × 15 = 450 of waiting.
		string[] watch = Enumerable.Repeat(new[] { "wait", "15", "show", "GuardFootstep" }, 30).SelectMany(s => s).ToArray();
		Assert.Contains("  GuardFootstep-1 at (192.0, 300.0,", Play.Run(NewSave(), new[] { "--seed", "5" }.Concat(ToVault1).Concat(watch).ToArray()));
		var route = Shown(Play.Run(NewSave(), new[] { "--seed", "36" }.Concat(ToVault1).Concat(watch).ToArray())).ToList();
		Assert.Equal((384f, 100f), (route[0].x, route[0].y));
		Assert.Equal((192f, 300f), (route.Last().x, route.Last().y));
		// x = -384 is the left column, mirroring the right edge's 384.
		Assert.DoesNotContain(route, s => s.x == -384);
	}

	// What the indicator plays at each show, with the digit i then shown.
	static List<(int digit, string frameset)> Plays(string output, int i)
	{
		List<(int, string)> plays = new List<(int, string)>();
		string number = null;
		foreach (string line in output.Split('\n'))
		{
			// The label is the four code digits joined by dashes, with braces around the selected
			// one, e.g. "0-{0}-0-0". The last such label before each indicator line gives that
			// line its digit; an indicator printed before any such label leaves number null and
			// makes the parse throw.
			Match label = Regex.Match(line, @"^  label ""(\S*-\S*)"" $"), shown = Regex.Match(line, @"^  SoundIndicator at .* frameset (\w+)");
			if (label.Success) number = label.Groups[1].Value;
			if (shown.Success) plays.Add((int.Parse(number.Replace("{", "").Replace("}", "").Split('-')[i]), shown.Groups[1].Value));
		}
		return plays;
	}

	// Each digit in its turn: the wheel dragged a notch at a time until the indicator plays right, then D to the next.
	static readonly Lazy<(List<string> steps, int[] digits)> code = new(() =>
	{
		List<string> known = new List<string>();
		string[] drag = { "drag", "Mulos", "100", "0", "10" };
		int[] digits = new int[4];
		for (int i = 0; i < 4; i++)
		{
			List<string> steps = ToVault2().Concat(known).ToList();
			// Each drag is followed by one show, so each play is the indicator after that many
			// drags.
			for (int k = 0; k < 24; k++) steps.AddRange(drag.Append("show").Append("SoundIndicator"));
			var plays = Plays(Play.Run(NewSave(), steps.ToArray()), i);
			// If no play is "right", FindIndex gives -1 and drags is 0, which fails the next
			// assert.
			int drags = plays.FindIndex(p => p.frameset == "right") + 1;
			Assert.True(drags > 0);
			digits[i] = plays[drags - 1].digit;
			Assert.All(plays.Where(p => p.frameset == "wrong"), p => Assert.NotEqual(digits[i], p.digit));
			// The exact drags are replayed, so the next digit's run starts with this digit set.
			known.AddRange(Enumerable.Repeat(drag, drags).SelectMany(s => s));
			// D moves the selection one digit right. It comes after the first three digits only.
			if (i < 3) known.AddRange(new[] { "key", "D", "30" });
		}
		return (known, digits);
	});

	[Fact]
	public void TurningTheWheelToTheCodeAndSpaceWinsVault2AndItsLootIsSaved()
	{
		var (steps, digits) = code.Value;
		string data = NewSave();
		string output = Play.Run(data, ToVault2().Concat(steps).Concat(new[] { "key", "Space", "wait", "140" }).ToArray());
		// The selection ends on the fourth digit, so only that one is braced.
		Assert.Contains("label \"" + string.Join("-", digits.Take(3)) + "-{" + digits[3] + "}\" ", output);
		// In the printed label the line breaks appear as a backslash and n, which is what \\n
		// matches.
		Match loot = Regex.Match(output, @"label ""\+(\d+)x Document\(s\)\\n\+(\d+)x Code\(s\)\\n\+1x Microchip"" Money");
		Assert.True(loot.Success, output);
		Assert.Equal(loot.Groups[1].Value, Play.Saved(data, "DocumentsStolen"));
		Assert.Equal(loot.Groups[2].Value, Play.Saved(data, "CodesStolen"));
		Assert.Equal("1", Play.Saved(data, "MicrochipsStolen"));
		Assert.Equal("1", Play.Saved(data, "MissionsCompleted"));
		// Paris's vault record on the Map: the two vaults' times.
		Assert.Matches(@"label ""0:\d\d"" RecordStyle", Play.Run(data, "--scene", "Map", "tap", "Paris", "tap", "Paris", "wait", "2"));
	}

	// Vault1's win sets Paris's vault record aside; a lost Vault2 puts it back, and it stays through the lose screen's button.
	[Fact]
	public void ALostVault2KeepsTheCitysSavedVaultRecord()
	{
		string data = Play.SaveWithItems(("vaultplayed", -1, "true"), ("recordtimesVault", 12, "16"));
		string output = Play.Run(data, ToVault2().Concat(new[] { "key", "Space", "wait", "130", "click", "MainMenuButton", "wait", "1" }).ToArray());
		Assert.True(output.IndexOf("youlose") < output.IndexOf("Loaded level MainMenu"), output);
		// Index 12 held 16 before the run and must still hold it.
		Assert.Equal("16", Play.Items(data, "recordtimesVault")[12]);
	}

	[Fact]
	public void ADAndAWrongCodeOrTheTimeRunningOutLoseVault2()
	{
		string output = Play.Run(NewSave(), ToVault2().Concat(new[] { "key", "D", "wait", "1", "key", "D", "key", "A", "key", "Space", "wait", "130" }).ToArray());
		// The expected sequence is D to the second digit, D to the third, A back to the second
		// (hence LastIndexOf), then the loss.
		int[] seen = { output.IndexOf("\"{0}-0-0-0\""), output.IndexOf("\"0-{0}-0-0\""), output.IndexOf("\"0-0-{0}-0\""), output.LastIndexOf("\"0-{0}-0-0\""), output.IndexOf("youlose") };
		Assert.True(seen[0] >= 0 && seen.Zip(seen.Skip(1)).All(p => p.First < p.Second), output);
		string timeout = Play.Run(NewSave(), ToVault2().Concat(new[] { "wait", "1930" }).ToArray());
		// With no input, the countdown shows 0 before the lose screen.
		Assert.True(timeout.IndexOf("label \"0\" ") > 0 && timeout.IndexOf("label \"0\" ") < timeout.IndexOf("youlose"), timeout);
	}
}
