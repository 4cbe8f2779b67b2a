// The host's part: loads mainLevel, runs frames from typed input and prints what the player would see.
using System;
using System.Globalization;
using System.Linq;
using UnityEngine;

public static class Program {

	/// <summary>
	/// Each frame steps the scene by 0.02 seconds, so a line asking for 50 frames plays one second.
	/// </summary>
	public const float FrameLength = 0.02f;

	public static void Main(string[] args)
	{
		// A seed makes the world and every later random choice repeat between runs; a first
		// argument that is not a number makes int.Parse throw before anything loads.
		if (args.Length > 0)
			UnityEngine.Random.seed = int.Parse(args[0]);
		Start();
		string line;
		while ((line = Console.ReadLine()) != null)
		{
			string[] words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
			if (words.Length == 0)
				continue;
			// For a line such as "click energyWeapon", the trimmed line minus its first five
			// characters gives the name. If no object has that name, clicked stays null and the
			// line falls through to Play, which rejects "click" as a frame count.
			GameObject clicked = words[0] == "click" ? GameObject.Find(line.Trim().Substring(5).Trim()) : null;
			if (clicked != null)
			{
				// A click runs no frames; only the clicked object's OnMouseDown runs before the
				// report.
				clicked.SendMessage("OnMouseDown");
				Console.WriteLine(clicked.name + " is at " + Show(clicked.transform.position));
			}
			else if (!Play(words))
			{
				Console.WriteLine("skipped '" + line + "': write <frames> [Button]... [Axis=value]... or click <object name>");
				continue;
			}
			Report();
		}
	}

	// Registers mainLevel and loads it
	public static void Start()
	{
		Application.levels["mainLevel"] = MainLevel.Build;
		Scene.Load("mainLevel");
	}

	// The turn around z, in degrees from -180 to 180
	public static double Degrees(Quaternion r)
	{
		// eulerAngles gives 0 to 360, and the remainder moves the upper half down: 330 becomes
		// -30, while 75 stays 75.
		return Math.IEEERemainder(r.eulerAngles.z, 360);
	}

	// Holds the line's buttons and axes for its frames
	static bool Play(string[] words)
	{
		int frames;
		// Zero frames is accepted: the line only sets the held input and then reports.
		if (!int.TryParse(words[0], out frames) || frames < 0)
			return false;
		// Buttons and axes stay held after this line's frames until the next frame line replaces
		// them; clicks leave them alone.
		Input.buttons.Clear();
		Input.axes.Clear();
		foreach (string word in words.Skip(1))
		{
			// A word without '=' is a button, and "Vertical=1" sets an axis. A word with two '='
			// or a value that is not a number rejects the line after the old input was already
			// cleared, and no frames run.
			string[] axis = word.Split('=');
			float value;
			if (axis.Length == 1)
				Input.buttons.Add(word);
			else if (axis.Length == 2 && float.TryParse(axis[1], NumberStyles.Float, CultureInfo.InvariantCulture, out value))
				Input.axes[axis[0]] = value;
			else
				return false;
		}
		for (int i = 0; i < frames; i++)
			Scene.Step(FrameLength);
		return true;
	}

	static void Report()
	{
		GameObject ship = GameObject.Find("playerShip");
		Console.WriteLine("time " + Time.time.ToString("0.00", CultureInfo.InvariantCulture) + "s");
		if (ship == null)
			Console.WriteLine("ship: gone");
		else
			Console.WriteLine("ship: at " + Show(ship.transform.position) + ", turned " + Degrees(ship.transform.rotation).ToString("0", CultureInfo.InvariantCulture) + " degrees");
		// The i-th label drawn this frame is named by the i-th entry of MainLevel.ores, so the
		// pairing is by position only.
		Console.WriteLine("cargo: " + string.Join(", ", GUI.labels.Select((label, i) => MainLevel.ores[i] + " " + label)));
		Console.WriteLine("objects: " + string.Join(", ", Scene.objects.GroupBy(o => o.name).OrderBy(g => g.Key).Select(g => g.Key + " " + g.Count())));
		// Only objects with a CircleCollider2D within 5 units of the ship are listed, nearest
		// first.
		if (ship != null)
			Console.WriteLine("near: " + string.Join(", ", Scene.objects.Where(o => o != ship && o.GetComponent("CircleCollider2D") != null && Distance(o, ship) < 5).OrderBy(o => Distance(o, ship)).Select(o => o.name + " " + Show(o.transform.position))));
	}

	static float Distance(GameObject a, GameObject b)
	{
		// Only x and y count, since the scene is flat.
		Vector3 d = a.transform.position - b.transform.position;
		return (float)Math.Sqrt(d.x * d.x + d.y * d.y);
	}

	static string Show(Vector3 v)
	{
		return "(" + v.x.ToString("0.00", CultureInfo.InvariantCulture) + ", " + v.y.ToString("0.00", CultureInfo.InvariantCulture) + ")";
	}
}
