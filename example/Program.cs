// The start: plays the game's scripts on the engine stand-in, from the boot level or the level named on
// the command line. It reads the player's touches and the passing of time from standard input, one a line.
using System;
using System.Globalization;
using UnityEngine;

public static class Program
{
	public static void Main(string[] inArgs)
	{
		Runner.Builder = Scenes.Build;
		// -- A race level started here runs the track of its name, as if chosen in the menu
		string level = inArgs.Length > 0 ? inArgs[0] : Scenes.kBootLevel;
		int track = Scenes.RaceTrack(level);
		if (track > 0)
			PlayerPrefs.SetInt("selectedtrack", track);
		Runner.LoadLevel(level);
		string line;
		while ((line = Console.ReadLine()) != null)
			Perform(line.Trim());
	}

	// -- OBJECT MESSAGE [OBJECT], wait SECONDS, click TEXT or show
	static void Perform(string inLine)
	{
		string[] words = inLine.Split(' ', StringSplitOptions.RemoveEmptyEntries);
		float seconds;
		if (words.Length == 0)
			return;
		if (inLine == "show")
			Console.Write(Scenes.Screen());
		else if (words[0] == "wait" && words.Length == 2 && float.TryParse(words[1], NumberStyles.Float, CultureInfo.InvariantCulture, out seconds))
			Runner.Run(seconds);
		else if (words[0] == "click" && words.Length > 1)
			Runner.Click(inLine.Substring(5).Trim());
		else if (words.Length == 2 || words.Length == 3)
		{
			GameObject target = GameObject.Find(words[0]);
			GameObject argument = words.Length == 3 ? GameObject.Find(words[2]) : null;
			if (!target)
				Console.WriteLine("no object " + words[0]);
			else if (words.Length == 3 && !argument)
				Console.WriteLine("no object " + words[2]);
			else
				target.SendMessage(words[1], argument);
		}
		else
			Console.WriteLine("unknown line: " + inLine);
	}
}
