using System;
using System.Collections.Generic;
using System.Globalization;
using UnityEngine;
using UnityEngine.SceneManagement;

/// <summary>
/// The host's part, as the Unity player would do it: loads the menu scene and turns each line of
/// standard input into a click, key, slider move, typed text or phone message, then runs a frame.
/// </summary>
public static class Program
{
	public static void Start ()
	{
		Scenes.Register ();
		Host.LoadScene (0);
	}

	static string PathOf (GameObject go)
	{
		if (go.transform.parent == null) {
			return go.name;
		}
		return PathOf (go.transform.parent.gameObject) + "/" + go.name;
	}

	/// <summary>
	/// The objects whose path is the given one, or with ends, whose path ends so.
	/// </summary>
	static List<GameObject> Matching (GameObject[] all, string path, bool ends)
	{
		List<GameObject> found = new List<GameObject> ();
		foreach (GameObject go in all) {
			string p = PathOf (go);
			if (p == path || (ends && ("/" + p).EndsWith ("/" + path))) {
				found.Add (go);
			}
		}
		return found;
	}

	/// <summary>
	/// The object at a path, or the only one whose path ends so; active ones first.
	/// </summary>
	public static GameObject Find (string path)
	{
		GameObject[] all = (GameObject[])Resources.FindObjectsOfTypeAll (typeof (GameObject));
		List<GameObject> found = Matching (all, path, false);
		if (found.Count == 0) {
			found = Matching (all, path, true);
		}
		List<GameObject> active = new List<GameObject> ();
		foreach (GameObject go in found) {
			if (go.activeInHierarchy) {
				active.Add (go);
			}
		}
		if (active.Count > 0) {
			found = active;
		}
		if (found.Count == 0) {
			throw new ArgumentException ("no object at " + path);
		}
		if (found.Count > 1) {
			throw new ArgumentException ("more than one object at " + path);
		}
		return found [0];
	}

	/// <summary>
	/// A press on what the player sees: a hidden object cannot be pressed.
	/// </summary>
	public static void Click (string path)
	{
		GameObject go = Find (path);
		if (!go.activeInHierarchy) {
			throw new ArgumentException (path + " is hidden");
		}
		go.SendMessage ("OnClick", SendMessageOptions.DontRequireReceiver);
		go.SendMessage ("OnMouseDown", SendMessageOptions.DontRequireReceiver);
	}

	public static void Slide (string path, float value)
	{
		Find (path).GetComponent<UISlider> ().value = value;
	}

	public static void Type (string path, string text)
	{
		Find (path).GetComponent<UILabel> ().text = text;
	}

	/// <summary>
	/// A message from the phone side, as UnitySendMessage delivers it.
	/// </summary>
	public static void Send (string path, string method, string arg)
	{
		Find (path).SendMessage (method, arg);
	}

	/// <summary>
	/// Ends the round as its play would have counted it: the outcome, the current mode's kills and
	/// headshots, the player's hits and shots and the coins won; then the results show.
	/// </summary>
	public static void End (bool won, int reason, int kills, int headshots, int hits, int shots,
		int coins)
	{
		if (!OverUI.overUIScript) {
			throw new InvalidOperationException ("no round is being played");
		}
		GameR.gameManager.bWin = won;
		switch (GameR.modeManager.curMode) {
		case GameMode.BreakBomb:
			BreakBombModeManager.killedCount = kills;
			BreakBombModeManager.headshots = headshots;
			break;
		case GameMode.HostageRescue:
			HostageRescueModeManager.killedCount = kills;
			HostageRescueModeManager.headshots = headshots;
			break;
		case GameMode.ZombieMode:
			ZombieQModeManager.killedCount = kills;
			ZombieQModeManager.headshots = headshots;
			break;
		case GameMode.EliteMode:
			EliteQModeManager.killedCount = kills;
			EliteQModeManager.headshots = headshots;
			break;
		default:
			GangsterQModeManager.killedCount = kills;
			GangsterQModeManager.headshots = headshots;
			break;
		}
		PlayerRManager.player.shoothited = hits;
		PlayerRManager.player.shootCount = shots;
		GameManagerR.rewardCoins = coins;
		OverUI.overUIScript.ShowGameOver (reason);
	}

	public static List<string> Look (string path)
	{
		GameObject top = Find (path);
		int start = PathOf (top).Length - top.name.Length;
		List<string> lines = new List<string> ();
		foreach (Transform t in top.GetComponentsInChildren<Transform> ()) {
			UILabel label = t.GetComponent<UILabel> ();
			string text = label != null ? ": " + label.text : "";
			lines.Add ("  " + PathOf (t.gameObject).Substring (start) + text);
		}
		return lines;
	}

	public static string Status ()
	{
		string coins = " | coins " + PlayerRManager.player.coins;
		string scene = " | scene " + SceneManager.GetActiveScene ().name;
		return "[state " + GameR.gameState + coins + scene + "]";
	}

	static int Number (string text)
	{
		return int.Parse (text, CultureInfo.InvariantCulture);
	}

	/// <summary>
	/// end won|lost reason kills headshots hits shots coins
	/// </summary>
	static void End (string[] args)
	{
		if (args.Length != 7 || (args [0] != "won" && args [0] != "lost")) {
			throw new ArgumentException ("end won|lost reason kills headshots hits shots coins");
		}
		End (args [0] == "won", Number (args [1]), Number (args [2]), Number (args [3]),
			Number (args [4]), Number (args [5]), Number (args [6]));
	}

	public static void Run (string line)
	{
		string[] words = line.Trim ().Split (new char[] { ' ' }, 2);
		string rest = words.Length > 1 ? words [1] : "";
		int cut = rest.LastIndexOf (' ');
		switch (words [0]) {
		case "click":
			Click (rest);
			break;
		case "slide":
			float value = float.Parse (rest.Substring (cut + 1), CultureInfo.InvariantCulture);
			Slide (rest.Substring (0, cut), value);
			break;
		case "type":
			Type (rest.Substring (0, rest.IndexOf (' ')), rest.Substring (rest.IndexOf (' ') + 1));
			break;
		case "key":
			Input.PressKey ((KeyCode)Enum.Parse (typeof (KeyCode), rest));
			break;
		case "send":
			string[] args = rest.Split (new char[] { ' ' }, 3);
			Send (args [0], args [1], args.Length > 2 ? args [2] : null);
			break;
		case "end":
			End (rest.Split (' '));
			break;
		case "wait":
			Host.RunFrames (float.Parse (rest, CultureInfo.InvariantCulture));
			break;
		case "look":
			foreach (string l in Look (rest)) {
				Console.WriteLine (l);
			}
			break;
		default:
			throw new ArgumentException ("unknown command: " + words [0]);
		}
	}

	public static void Main ()
	{
		Start ();
		Host.RunFrame ();
		Console.WriteLine (Status ());
		string line;
		while ((line = Console.ReadLine ()) != null) {
			if (line.Trim ().Length == 0 || line.StartsWith ("#")) {
				continue;
			}
			Console.WriteLine ("> " + line);
			try {
				Run (line);
			} catch (Exception e) {
				Console.WriteLine ("! " + e.Message);
			}
			Host.RunFrame ();
			Console.WriteLine (Status ());
		}
		PlayerPrefs.Save ();
	}
}
