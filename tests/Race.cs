using System;
using System.IO;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>Drives the example's scenes with its typed commands, as a player would.</summary>
static class Race
{
	public static void Load(string scene, RuntimePlatform platform = RuntimePlatform.LinuxPlayer)
	{
		Console.SetError(TextWriter.Null);
		Program.Register();
		Engine.held.Clear();
		Engine.quit = false;
		Application.platform = platform;
		Engine.Load(scene);
	}

	public static void Do(params string[] commands)
	{
		foreach (string command in commands)
			Program.Command(command);
	}

	public static bool Shows(string item) { return Engine.drawn.Contains(item); }

	/// <summary>What the commands print on standard output.</summary>
	public static string Output(params string[] commands)
	{
		TextWriter console = Console.Out;
		StringWriter output = new StringWriter();
		Console.SetOut(output);
		try
		{
			Do(commands);
		}
		finally
		{
			Console.SetOut(console);
		}
		return output.ToString();
	}

	public static Transform Waypoint(int i) { return Engine.Find("Waypoint" + i).transform; }

	public static void Place(string name, int waypoint, float turn = 0)
	{
		Transform p = Waypoint(waypoint);
		Do(FormattableString.Invariant($"place {name} {p.position.x} {p.position.z} {p.rotation.eulerAngles.y + turn}"));
	}

	/// <summary>Puts the player on each waypoint from 1 to last in turn for some frames, while the race lasts; hold UpArrow first.</summary>
	public static void DriveTo(int last, int frames)
	{
		for (int i = 1; i <= last && Engine.scene == "KhandalaScene4"; i++)
		{
			Place("Player", i);
			Do("frames " + frames);
		}
	}

	/// <summary>A whole lap, about 1050 frames in "D", to the last waypoint.</summary>
	public static void DriveLap() { DriveTo(39, 27); }

	/// <summary>The label drawn two items after the given one, as the HUD draws a value under its title.</summary>
	public static string ValueOf(string title) { return Engine.drawn[Engine.drawn.IndexOf("label " + title) + 2]; }
}
