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
		return SaveWithItems(values.Select(v => (v.field, -1, v.value)).ToArray());
	}

	// A new save with some values set: a field (index -1) or an item of an array field.
	public static string SaveWithItems(params (string field, int index, string value)[] values)
	{
		string data = NewData();
		Run(data, "--scene", "InitialMenu", "wait", "1");
		XDocument save = XDocument.Load(SavePath(data));
		foreach (var (field, index, value) in values)
		{
			XElement e = save.Descendants(field).First();
			(index < 0 ? e : e.Elements().ElementAt(index)).Value = value;
		}
		save.Save(SavePath(data));
		return data;
	}

	public static string[] Items(string data, string field)
	{
		return XDocument.Load(SavePath(data)).Descendants(field).First().Elements().Select(e => e.Value).ToArray();
	}
}
