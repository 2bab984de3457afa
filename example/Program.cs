using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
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
		return go.transform.parent == null ? go.name : PathOf (go.transform.parent.gameObject) + "/" + go.name;
	}

	/// <summary>The object at a path, or the only one whose path ends so; active ones first.</summary>
	public static GameObject Find (string path)
	{
		GameObject[] all = (GameObject[])Resources.FindObjectsOfTypeAll (typeof (GameObject));
		List<GameObject> found = all.Where (go => PathOf (go) == path).ToList ();
		if (found.Count == 0) found = all.Where (go => ("/" + PathOf (go)).EndsWith ("/" + path)).ToList ();
		List<GameObject> active = found.Where (go => go.activeInHierarchy).ToList ();
		if (active.Count > 0) found = active;
		if (found.Count != 1) throw new ArgumentException ((found.Count == 0 ? "no object at " : "more than one object at ") + path);
		return found [0];
	}

	public static void Click (string path)
	{
		GameObject go = Find (path);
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

	/// <summary>A message from the phone side, as UnitySendMessage delivers it.</summary>
	public static void Send (string path, string method, string arg)
	{
		Find (path).SendMessage (method, arg);
	}

	public static IEnumerable<string> Look (string path)
	{
		GameObject top = Find (path);
		int start = PathOf (top).Length - top.name.Length;
		foreach (Transform t in top.GetComponentsInChildren<Transform> ()) {
			UILabel label = t.GetComponent<UILabel> ();
			yield return "  " + PathOf (t.gameObject).Substring (start) + (label != null ? ": " + label.text : "");
		}
	}

	public static string Status ()
	{
		return "[state " + GameR.gameState + " | coins " + PlayerRManager.player.coins + " | scene " + SceneManager.GetActiveScene ().name + "]";
	}

	public static void Run (string line)
	{
		string[] words = line.Trim ().Split (new[] { ' ' }, 2);
		string rest = words.Length > 1 ? words [1] : "";
		int cut = rest.LastIndexOf (' ');
		switch (words [0]) {
		case "click":
			Click (rest);
			break;
		case "slide":
			Slide (rest.Substring (0, cut), float.Parse (rest.Substring (cut + 1), CultureInfo.InvariantCulture));
			break;
		case "type":
			Type (rest.Substring (0, rest.IndexOf (' ')), rest.Substring (rest.IndexOf (' ') + 1));
			break;
		case "key":
			Input.PressKey ((KeyCode)Enum.Parse (typeof (KeyCode), rest));
			break;
		case "send":
			string[] args = rest.Split (new[] { ' ' }, 3);
			Send (args [0], args [1], args.Length > 2 ? args [2] : null);
			break;
		case "wait":
			Host.RunFrames (float.Parse (rest, CultureInfo.InvariantCulture));
			break;
		case "look":
			foreach (string l in Look (rest)) Console.WriteLine (l);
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
			if (line.Trim ().Length == 0 || line.StartsWith ("#")) continue;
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
