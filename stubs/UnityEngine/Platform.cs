// Stand-in for the Unity engine: time, input, screen, application, scenes, logging and PlayerPrefs.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using UnityEngine.SceneManagement;

namespace UnityEngine
{
	/// <summary>
	/// Imitates Unity's static services with fixed or host-set values. Time and key state are set
	/// from the host side, and scene loads go through Host. PlayerPrefs live in a tab-separated
	/// file, and Android Java calls only print a line.
	/// </summary>
	public static class Time
	{
		public static float time { get; internal set; }

		public static float deltaTime { get; internal set; }

		public static float realtimeSinceStartup { get; internal set; }
	}

	public enum KeyCode
	{
		Escape,
		D,
		P,
		S
	}

	public static class Input
	{
		private static readonly HashSet<KeyCode> held = new HashSet<KeyCode> ();
		private static readonly HashSet<KeyCode> released = new HashSet<KeyCode> ();

		/// <summary>
		/// Host-facing: the key goes down and up in the next frame.
		/// </summary>
		public static void PressKey (KeyCode key)
		{
			held.Add (key);
			released.Add (key);
		}

		internal static void EndFrame ()
		{
			held.Clear ();
			released.Clear ();
		}

		public static bool GetKey (KeyCode key)
		{
			return held.Contains (key);
		}

		public static bool GetKeyUp (KeyCode key)
		{
			return released.Contains (key);
		}
	}

	public static class Screen
	{
		/// <summary>
		/// Here width and height are writable fields fixed at 800×480. In Unity they are read-only
		/// and report the real window.
		/// </summary>
		public static int width = 800;
		public static int height = 480;
		public static int sleepTimeout;
	}

	public enum RuntimePlatform
	{
		WindowsEditor,
		IPhonePlayer,
		LinuxPlayer
	}

	public static class Application
	{
		public static RuntimePlatform platform = RuntimePlatform.LinuxPlayer;
		public static string unityVersion = "stand-in";
		public static string version = "1.0";
		public static string persistentDataPath = Path.Combine (Environment.GetFolderPath (
			Environment.SpecialFolder.ApplicationData, Environment.SpecialFolderOption.DoNotVerify),
			"unity3d", "fps");

		public static int loadedLevel
		{
			get
			{
				return Host.activeScene.buildIndex;
			}
		}

		/// <summary>
		/// Switches to the scene at the end of the frame.
		/// </summary>
		public static void LoadLevel (int index)
		{
			Host.RequestScene (index);
		}

		public static AsyncOperation LoadLevelAsync (string name)
		{
			return Host.RequestSceneAsync (name);
		}
	}

	public class AsyncOperation
	{
		internal int buildIndex;
		public bool allowSceneActivation = true;

		public bool isDone { get; internal set; }

		public float progress
		{
			get
			{
				// Progress jumps straight to 0.9 here. Unity's climbs from 0 while loading, holds
				// at 0.9 while allowSceneActivation is false, and reads 1 when done.
				return isDone ? 1 : 0.9f;
			}
		}
	}

	public static class Debug
	{
		public static void Log (object message)
		{
			Console.WriteLine (message);
		}

		public static void LogError (object message)
		{
			Console.WriteLine ("Error: " + message);
		}

		public static void LogException (Exception e)
		{
			Console.WriteLine (e.GetType ().Name + ": " + e.Message);
		}
	}

	/// <summary>
	/// Values held in memory and written to a file in persistentDataPath, read back at first use.
	/// Shared by PlayerPrefs and the PreviewLabs replacement, each with its own file.
	/// </summary>
	public class PrefsStore
	{
		private readonly string fileName;
		private Dictionary<string, object> values;
		private string loadedFrom;

		public PrefsStore (string fileName)
		{
			this.fileName = fileName;
		}

		private string FilePath
		{
			get
			{
				return Path.Combine (Application.persistentDataPath, fileName);
			}
		}

		private Dictionary<string, object> Values
		{
			get
			{
				if (values == null || loadedFrom != FilePath) {
					Load ();
				}
				return values;
			}
		}

		/// <summary>
		/// One line a value: the escaped key, its type (i, f, b or s) and the escaped value.
		/// </summary>
		private void Load ()
		{
			loadedFrom = FilePath;
			values = new Dictionary<string, object> ();
			if (!File.Exists (loadedFrom)) {
				return;
			}
			foreach (string line in File.ReadAllLines (loadedFrom)) {
				string[] f = line.Split ('\t');
				if (f.Length != 3) {
					continue;
				}
				string key = Uri.UnescapeDataString (f [0]);
				string v = Uri.UnescapeDataString (f [2]);
				if (f [1] == "i") {
					values [key] = int.Parse (v, CultureInfo.InvariantCulture);
				} else if (f [1] == "f") {
					values [key] = float.Parse (v, CultureInfo.InvariantCulture);
				} else if (f [1] == "b") {
					values [key] = bool.Parse (v);
				} else {
					values [key] = v;
				}
			}
		}

		public T Get<T> (string key, T defaultValue)
		{
			object v;
			if (Values.TryGetValue (key, out v) && v is T) {
				return (T)v;
			}
			return defaultValue;
		}

		public void Set (string key, object value)
		{
			Values [key] = value;
		}

		public void Save ()
		{
			List<string> lines = new List<string> ();
			foreach (KeyValuePair<string, object> kv in Values) {
				string type = "s";
				if (kv.Value is int) {
					type = "i";
				} else if (kv.Value is float) {
					type = "f";
				} else if (kv.Value is bool) {
					type = "b";
				}
				string text = string.Format (CultureInfo.InvariantCulture, "{0}", kv.Value);
				string key = Uri.EscapeDataString (kv.Key);
				lines.Add (key + "\t" + type + "\t" + Uri.EscapeDataString (text));
			}
			Directory.CreateDirectory (Application.persistentDataPath);
			File.WriteAllLines (FilePath, lines);
		}

		/// <summary>
		/// Host-facing: forgets what is in memory, so the next use reads the file again.
		/// </summary>
		public void Reload ()
		{
			values = null;
		}
	}

	public static class PlayerPrefs
	{
		public static readonly PrefsStore store = new PrefsStore ("playerprefs.txt");

		public static string GetString (string key, string defaultValue = "")
		{
			return store.Get (key, defaultValue);
		}

		public static void SetString (string key, string value)
		{
			store.Set (key, value);
		}

		public static int GetInt (string key, int defaultValue = 0)
		{
			return store.Get (key, defaultValue);
		}

		public static void SetInt (string key, int value)
		{
			store.Set (key, value);
		}

		public static void Save ()
		{
			store.Save ();
		}
	}

	/// <summary>
	/// The phone's Java side: each call writes one line and answers with default values.
	/// </summary>
	public class AndroidJavaObject : IDisposable
	{
		private readonly string className;

		public AndroidJavaObject (string className)
		{
			this.className = className;
		}

		private T Log<T> (string method, object[] args)
		{
			string list = args == null ? "" : string.Join (", ", args);
			Console.WriteLine ("[java] " + className + "." + method + "(" + list + ")");
			// Unity returns real Java references. Returning an object named after the call makes
			// chained calls log their whole path. For example, GetStatic of currentActivity on
			// com.unity3d.player.UnityPlayer, then Call of u3dToJava_msg, prints
			// com.unity3d.player.UnityPlayer.currentActivity.u3dToJava_msg(...).
			if (typeof (T) == typeof (AndroidJavaObject)) {
				return (T)(object)new AndroidJavaObject (className + "." + method);
			}
			return default (T);
		}

		public void Call (string methodName, params object[] args)
		{
			Log<object> (methodName, args);
		}

		public void CallStatic (string methodName, params object[] args)
		{
			Log<object> (methodName, args);
		}

		public T CallStatic<T> (string methodName, params object[] args)
		{
			return Log<T> (methodName, args);
		}

		public T GetStatic<T> (string fieldName)
		{
			return Log<T> (fieldName, null);
		}

		public void Dispose ()
		{
		}
	}

	public class AndroidJavaClass : AndroidJavaObject
	{
		public AndroidJavaClass (string className) : base (className)
		{
		}
	}
}

namespace UnityEngine.SceneManagement
{
	public struct Scene
	{
		public string name;
		public int buildIndex;
	}

	public static class SceneManager
	{
		public static Scene GetActiveScene ()
		{
			return Host.activeScene;
		}
	}
}
