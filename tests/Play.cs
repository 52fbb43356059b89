using System.IO;
using System.Linq;
using System.Xml.Linq;

[assembly: Xunit.CollectionBehavior(DisableTestParallelization = true)]

// Runs the host as a user would, in a data folder of the test's own, and reads the save it leaves.
static class Play
{
	public static string NewData() { return Directory.CreateTempSubdirectory("spygame").FullName; }

	public static string Run(string data, params string[] args) { return Program.Run(new[] { "--data", data }.Concat(args).ToArray()); }

	public static string SavePath(string data) { return Path.Combine(data, "SAMSaveData.xml"); }

	// A value of the save (DataSOurce's field, as SaveLoad writes it).
	public static string Saved(string data, string field)
	{
		return XDocument.Load(SavePath(data)).Descendants(field).First().Value;
	}

	// A save made by a first run, with some values set as the game would have left them.
	public static string SaveWith(params (string field, string value)[] values)
	{
		string data = NewData();
		Run(data, "--scene", "InitialMenu", "wait", "1");
		XDocument save = XDocument.Load(SavePath(data));
		foreach (var (field, value) in values) save.Descendants(field).First().Value = value;
		save.Save(SavePath(data));
		return data;
	}
}
