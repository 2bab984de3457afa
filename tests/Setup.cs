using System;
using System.IO;
using System.Runtime.CompilerServices;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior (DisableTestParallelization = true)]

/// <summary>
/// Plays the scenes as the example host does: its scene loader, clicks, messages and frames.
/// The scripts keep static state, so tests compare before and after.
/// </summary>
static class H
{
	[ModuleInitializer]
	internal static void Init ()
	{
		string folder = Path.Combine (Path.GetTempPath (), "fps-tests-" + Guid.NewGuid ());
		Application.persistentDataPath = folder;
		AppDomain.CurrentDomain.ProcessExit += (sender, e) => {
			if (Directory.Exists (folder)) Directory.Delete (folder, true);
		};
	}

	public static PlayerR Player { get { return PlayerRManager.player; } }

	/// <summary>The menu scene: on the first start the menu, else the weapon or level screen.</summary>
	public static void Menu (bool firstStart = false)
	{
		MenuFps1.bStarted = !firstStart;
		Program.Start ();
		Host.RunFrame ();
	}

	/// <summary>A round's scene for the mode and 1-based map, as the menu's PlayBtn loads it.</summary>
	public static OverUI Round (GameMode mode, int map)
	{
		Menu ();
		GameR.modeManager.setCurMode (mode);
		GameR.mapManager.SetCurMapIndex (map);
		Application.LoadLevel (map);
		Host.RunFrame ();
		Host.RunFrame ();
		return OverUI.overUIScript;
	}

	/// <summary>Ends the round through the host's end command, then lets the results show.</summary>
	public static void End (bool win, int hits, int shots, int reason = 1, int kills = 0, int headshots = 0, int coins = 0)
	{
		Program.Run ("end " + (win ? "won " : "lost ") + reason + " " + kills + " " + headshots + " " + hits + " " + shots + " " + coins);
		Host.RunFrames (5);
	}

	public static void Click (string path)
	{
		Program.Click (path);
		Host.RunFrame ();
	}

	public static void Send (string path, string method, string arg = null)
	{
		Program.Send (path, method, arg);
		Host.RunFrame ();
	}

	public static string Label (string path) { return Program.Find (path).GetComponent<UILabel> ().text; }

	public static bool Active (string path) { return Program.Find (path).activeInHierarchy; }

	public static string Log (Action action)
	{
		TextWriter old = Console.Out;
		StringWriter log = new StringWriter ();
		Console.SetOut (log);
		try {
			action ();
		} finally {
			Console.SetOut (old);
		}
		return log.ToString ();
	}
}
