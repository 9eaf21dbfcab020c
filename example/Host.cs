// The host's part of the engine: starts the game and takes typed input, one command a line:
// wait S, press K, move NAME x y z, click X Y. Each command is answered with what happened.
using System;
using System.Globalization;
using System.Linq;
using UnityEngine;

public static class Host
{
	// How many of the sounds started were said already.
	static int reported;

	public static void Start(string level)
	{
		reported = 0;
		Engine.build = Levels.Build;
		Engine.Start(level);
	}

	public static string Do(string line)
	{
		string[] words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
		float[] numbers = words.Skip(1).Select(w => float.TryParse(w, NumberStyles.Float, CultureInfo.InvariantCulture, out float n) ? n : float.NaN).ToArray();
		string command = words.Length == 0 ? "" : words[0];
		if (command == "wait" && numbers.Length == 1 && numbers[0] >= 0)
		{
			for (int i = (int)Math.Round(numbers[0] / Time.deltaTime); i > 0 && !Engine.quit; i--)
				Engine.Frame();
		}
		else if (command == "press" && words.Length == 2 && Enum.TryParse(words[1], true, out KeyCode key))
		{
			Input.pressed.Add(key);
			Engine.Frame();
		}
		else if (command == "move" && words.Length == 5 && Engine.Find(words[1]) != null && !numbers.Skip(1).Any(float.IsNaN))
		{
			Engine.Find(words[1]).transform.position = new Vector3(numbers[1], numbers[2], numbers[3]);
		}
		else if (command == "click" && numbers.Length == 2 && !numbers.Any(float.IsNaN))
		{
			GUI.click = (numbers[0], numbers[1]);
			Engine.Frame();
		}
		else
		{
			return "skipped, not a command here: " + line;
		}
		return Report();
	}

	// The time, the level, where the three characters are, what the GUI drew and what started playing.
	static string Report()
	{
		string[] people = { "player", "girlCharacter", "dealer" };
		string where = string.Join(" ", people.Where(p => Engine.Find(p) != null).Select(p => p + " " + Engine.Find(p).transform.position));
		string drew = string.Join("; ", GUI.drawn.Select(d => string.Format(CultureInfo.InvariantCulture, "{0} at {1} alpha {2:0.##}", d.what, d.where, d.alpha)));
		string heard = string.Join("; ", Engine.sounds.Skip(reported).Distinct());
		reported = Engine.sounds.Count;
		return string.Format(CultureInfo.InvariantCulture, "t {0:0.00} {1} {2}\n  drew: {3}\n  heard: {4}{5}",
			Time.time, Engine.level, where, drew, heard, Engine.quit ? "\n  the game quit" : "");
	}
}
