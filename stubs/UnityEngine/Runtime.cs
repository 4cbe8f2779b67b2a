// Stands in for Unity's engine: input, time, levels, GUI labels and the log.
using System;
using System.Collections.Generic;

namespace UnityEngine {

	// The host sets which buttons are held and each axis' value
	public static class Input {

		public static readonly HashSet<string> buttons = new HashSet<string>();
		public static readonly Dictionary<string, float> axes = new Dictionary<string, float>();

		public static bool GetButton(string buttonName)
		{
			return buttons.Contains(buttonName);
		}

		public static float GetAxis(string axisName)
		{
			float value;
			axes.TryGetValue(axisName, out value);
			return value;
		}
	}

	public static class Time {

		public static float deltaTime;
		public static float time;
	}

	public static class Application {

		// The host registers each level's builder by name
		public static readonly Dictionary<string, Action> levels = new Dictionary<string, Action>();
		internal static string levelToLoad;

		// The level replaces the scene at the end of the frame
		public static void LoadLevel(string name)
		{
			if (levels.ContainsKey(name))
				levelToLoad = name;
			else
				Console.Error.WriteLine("Level '" + name + "' couldn't be loaded: it was never registered.");
		}
	}

	public class GUI {

		// What OnGUI drew this frame, for the host to read
		public static readonly List<string> labels = new List<string>();

		public static void Label(Rect position, string text)
		{
			labels.Add(text);
		}
	}

	public class GUIStyle {}

	public class Debug {

		public static void Log(object message)
		{
			Console.WriteLine(message);
		}
	}
}
