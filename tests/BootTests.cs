/*
 * Runs a fresh data folder for 500 frames with no scene given, checking that the intro reaches the
 * initial menu and writes the save.
 */
using System.IO;
using Xunit;

public class BootTests
{
	[Fact]
	public void BootGoesThroughTheIntroToTheInitialMenuAndCreatesTheSave()
	{
		string data = Play.NewData();
		string output = Play.Run(data, "wait", "500");
		Assert.Contains("Loaded level Menutest", output);
		Assert.Contains("button \"- PLAY\" GeneralButton", output);
		Assert.EndsWith("stopped in InitialMenu at frame 500\n", output);
		Assert.True(File.Exists(Play.SavePath(data)));
	}
}
