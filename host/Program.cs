// The start: plays Unity's part. It registers the scenes, runs frames on the UnityEngine stand-in with the input given
// on the command line, and prints what the game draws and logs.
//   dotnet run --project host -- [--scene NAME] [--data DIR] [--seed N] [--size WxH] [--android] [--promo] [STEP ...]
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using UnityEngine;

public static class Program
{
	public static int Main(string[] args)
	{
		// Only an ArgumentException becomes a message and exit code 2. Any other exception leaves
		// Main uncaught, such as a bad number after --seed or an option with no value after it.
		try { Run(Console.Out, args); }
		catch (ArgumentException e) { Console.Error.WriteLine(e.Message); return 2; }
		return 0;
	}

	// The same run, for the tests: what it printed.
	public static string Run(params string[] args)
	{
		StringWriter output = new StringWriter();
		Run(output, args);
		return output.ToString();
	}

	/// <summary>
	/// Shared by every Run call. printed holds the last frame listing, so an unchanged frame is not
	/// printed again.
	/// </summary>
	static TextWriter output;
	static string printed;

	static void Run(TextWriter writer, string[] args)
	{
		output = writer;
		// Null differs even from an empty listing, so the first frame of each run is always
		// printed.
		printed = null;
		// Keeps numbers and vectors in the output the same on every machine.
		CultureInfo.CurrentCulture = CultureInfo.InvariantCulture;
		string scene = "Loading", data = "savedata";
		int seed = 1, i = 0;
		bool android = false, promo = false;
		Screen.width = 1280;
		Screen.height = 800;
		// Options are read only at the front. The first argument without "--" starts the steps,
		// and i carries on into the step loop.
		for (; i < args.Length && args[i].StartsWith("--"); i++)
		{
			switch (args[i])
			{
				case "--scene": scene = args[++i]; break;
				case "--data": data = args[++i]; break;
				case "--seed": seed = int.Parse(args[++i]); break;
				case "--size":
					// Written as WxH, for example 1024x768.
					string[] size = args[++i].Split('x');
					Screen.width = int.Parse(size[0]);
					Screen.height = int.Parse(size[1]);
					break;
				case "--android": android = true; break;
				case "--promo": promo = true; break;
				default: throw new ArgumentException("unknown option " + args[i]);
			}
		}

		Runtime.Reset();
		OT.Reset();
		Runtime.log = line => output.WriteLine(line);
		UnityEngine.Random.seed = seed;
		Application.persistentDataPath = data;
		Application.platform = android ? RuntimePlatform.Android : RuntimePlatform.WindowsPlayer;
		Scenes.Register(promo);

		// Other scenes look up SaveManager with GameObject.Find, and the vault wheel loops until
		// it exists. So it is built and given one frame first.
		if (!string.Equals(scene, "Loading", StringComparison.OrdinalIgnoreCase))
		{
			Runtime.Build(Scenes.SaveManager);
			Frame();
		}
		Runtime.Load(scene);
		// An empty level name after loading means the name matched no registered scene.
		if (Application.loadedLevelName == string.Empty) throw new ArgumentException("no scene " + scene);

		while (i < args.Length && !Runtime.quit)
		{
			string step = args[i++];
			switch (step)
			{
				case "wait": Frames(int.Parse(args[i++])); break;
				// A typed \n becomes a newline, the same escape Frame uses when it prints.
				case "click": Click(args[i++].Replace("\\n", "\n")); break;
				// A tap is a touch only with --android, otherwise a mouse click.
				case "tap": Press(Target(args[i++]), 0, 0, 0, android); break;
				case "drag": Press(Target(args[i++]), Number(args[i++]), Number(args[i++]), int.Parse(args[i++]), false); break;
				case "touch": Press(Target(args[i++]), Number(args[i++]), Number(args[i++]), int.Parse(args[i++]), true); break;
				case "pinch": Pinch(Target(args[i++]), Number(args[i++]), int.Parse(args[i++]), int.Parse(args[i++])); break;
				case "key":
					KeyCode key = Enum.Parse<KeyCode>(args[i++]);
					int n = 1;
					// The count is optional. "key A 3" holds A for 3 frames, and "key A wait 2"
					// holds it for one. TryParse sets n to 0 when it fails, hence the reset.
					if (i < args.Length && int.TryParse(args[i], out n)) i++;
					else n = 1;
					Input.held.Add(key);
					Frames(n);
					Input.held.Remove(key);
					break;
				case "scroll":
					Input.scroll = Number(args[i++]);
					Frame();
					break;
				case "show": Show(args[i++]); break;
				default: throw new ArgumentException("unknown step " + step);
			}
		}
		output.WriteLine("stopped in " + Application.loadedLevelName + " at frame " + Runtime.frame);
	}

	static float Number(string text) { return float.Parse(text, CultureInfo.InvariantCulture); }

	static void Frames(int n)
	{
		for (int k = 0; k < n && !Runtime.quit; k++) Frame();
	}

	// One frame, then what it drew, when that differs from what was printed last.
	static void Frame()
	{
		Runtime.Frame();
		string drawn = string.Concat(GUI.drawn.Select(d => "  " + d.kind + " \"" + d.text.Replace("\n", "\\n") + "\" " + d.style + "\n"));
		// Only a change in the drawn items is printed.
		if (drawn == printed) return;
		printed = drawn;
		output.Write("[frame " + Runtime.frame + "] " + Application.loadedLevelName + "\n" + drawn);
	}

	// A screen point "X,Y" (origin bottom-left), or an object: a GUITexture at its middle, anything else where the main camera shows it.
	static Vector3 Target(string target)
	{
		string[] xy = target.Split(',');
		// Only a first part that parses as a number makes a screen point. Anything else is an
		// object name.
		if (xy.Length == 2 && float.TryParse(xy[0], NumberStyles.Float, CultureInfo.InvariantCulture, out float x))
			return new Vector3(x, Number(xy[1]), 0);
		GameObject go = GameObject.Find(target);
		if (go == null) throw new ArgumentException("no object " + target + " in " + Application.loadedLevelName);
		GUITexture texture = go.GetComponent<GUITexture>();
		if (texture != null) { Rect r = texture.screenRect; return new Vector3(r.x + r.width / 2, r.y + r.height / 2, 0); }
		// The depth from the camera is dropped.
		Vector3 p = Camera.main.WorldToScreenPoint(go.transform.position);
		return new Vector3(p.x, p.y, 0);
	}

	// Presses at a point, moves by dx, dy over n frames and releases: the mouse, or with touch one finger (which Unity also reads as the mouse).
	static void Press(Vector3 at, float dx, float dy, int n, bool touch)
	{
		Input.mouseHeld = true;
		Input.mousePosition = at;
		if (touch) Input.touches = new[] { new Touch { position = at, phase = TouchPhase.Began } };
		Frame();
		// With n = 0 the press and the release come on two frames with no move. The last step
		// lands exactly on at + (dx, dy). For dx = 100 and n = 4, each frame moves 25.
		for (int k = 1; k <= n; k++)
		{
			Input.mousePosition = at + new Vector3(dx * k / n, dy * k / n, 0);
			if (touch) Input.touches = new[] { new Touch { position = Input.mousePosition, phase = TouchPhase.Moved } };
			Frame();
		}
		Input.mouseHeld = false;
		if (touch) Input.touches = new[] { new Touch { position = Input.mousePosition, phase = TouchPhase.Ended } };
		Frame();
		// Cleared after the Ended frame so later frames see no finger.
		Input.touches = new Touch[0];
	}

	// Two fingers, 100 pixels apart across a point: put down, spread by d more over n frames (closed for d < 0), held still for w frames, lifted.
	static void Pinch(Vector3 at, float d, int n, int w)
	{
		for (int k = 0; k <= n + w + 1; k++)
		{
			// Each finger sits half the spread from the point. For d = 60 and n = 3 the halves are
			// 60, 70 and 80, ending 160 apart. Max(n, 1) avoids a division by zero; with n = 0 the
			// fingers never spread. The loop runs n + w + 2 frames: Began, n Moved, w Stationary,
			// then Ended.
			Vector3 half = new Vector3(50 + d * Math.Min(k, n) / Math.Max(n, 1) / 2, 0, 0);
			TouchPhase phase = k == 0 ? TouchPhase.Began : k > n + w ? TouchPhase.Ended : k > n ? TouchPhase.Stationary : TouchPhase.Moved;
			Input.touches = new[] { new Touch { position = at - half, phase = phase }, new Touch { position = at + half, phase = phase, fingerId = 1 } };
			Frame();
		}
		Input.touches = new Touch[0];
	}

	// Presses the middle of the button that the last frame drew with that text, or with a style of that name, and releases it.
	static void Click(string text)
	{
		// A match on the text wins over a match on the style name.
		GUI.Drawn button = GUI.drawn.FirstOrDefault(d => d.kind == "button" && d.text == text) ?? GUI.drawn.FirstOrDefault(d => d.kind == "button" && d.style == text);
		if (button == null) throw new ArgumentException("no button " + text.Replace("\n", "\\n") + " in " + Application.loadedLevelName);
		Vector2 c = button.rect.center;
		// GUI rects have their origin at the top left and screen points at the bottom left, hence
		// the flip.
		Press(new Vector3(c.x, Screen.height - c.y, 0), 0, 0, 0, false);
	}

	static void Show(string prefix)
	{
		foreach (GameObject go in UnityEngine.Object.FindObjectsOfType(typeof(GameObject)).Cast<GameObject>().Where(o => o.name.StartsWith(prefix)))
		{
			string line = "  " + go.name + " at " + go.transform.position;
			OTAnimatingSprite animated = go.GetComponent<OTAnimatingSprite>();
			OTSprite sprite = go.GetComponent<OTSprite>();
			if (animated != null) line += " frameset " + animated.animationFrameset + " frame " + animated.frameName;
			if (sprite != null) line += " alpha " + sprite.alpha.ToString("0.##", CultureInfo.InvariantCulture) + " rotation " + sprite.rotation.ToString("0.#", CultureInfo.InvariantCulture);
			output.WriteLine(line);
		}
	}
}
