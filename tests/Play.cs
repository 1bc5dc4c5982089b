/*
 * Resets shared game state and gives the tests short calls to load a level, send messages, probe
 * objects and labels, and capture console output.
 */
using System;
using System.IO;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

// -- Plays a level of the example's scene builders, as the host does
static class Play
{
	public static void Load(string inLevel, int inSelectedTrack = 0, int inCompletedTrack = 0)
	{
		Runner.Builder = Scenes.Build;
		// Clearing first leaves only the two track ints, so no stored value carries over from an
		// earlier test.
		PlayerPrefs.DeleteAll();
		PlayerPrefs.SetInt("selectedtrack", inSelectedTrack);
		PlayerPrefs.SetInt("completedtrack", inCompletedTrack);
		// Pause tests change both of these.
		Time.timeScale = 1f;
		AudioListener.volume = 1f;
		Runner.LoadLevel(inLevel);
		Runner.Frame(Runner.kFrameTime);
	}

	public static void Send(string inTarget, string inMessage, string inArgument = null)
	{
		GameObject.Find(inTarget).SendMessage(inMessage, inArgument == null ? null : GameObject.Find(inArgument));
	}

	public static bool Shown(string inName)
	{
		return GameObject.Find(inName) != null;
	}

	public static string Label(string inName)
	{
		return GameObject.Find(inName).GetComponent<UILabel>().text;
	}

	// -- What the game printed while the action ran
	public static string Printed(Action inAction)
	{
		TextWriter console = Console.Out;
		StringWriter printed = new StringWriter();
		Console.SetOut(printed);
		try
		{
			inAction();
		}
		finally
		{
			// Console.Out is restored even when the action throws.
			Console.SetOut(console);
		}
		return printed.ToString();
	}
}
