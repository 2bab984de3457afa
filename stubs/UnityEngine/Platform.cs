// Stand-in for the Unity engine: time, input, screen, application, scenes, logging and PlayerPrefs.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using UnityEngine.SceneManagement;

namespace UnityEngine
{
	public static class Time
	{
		public static float time { get; internal set; }
		public static float deltaTime { get; internal set; }
		public static float realtimeSinceStartup { get; internal set; }
	}

	public enum KeyCode { None, Escape, D, P, S }

	public static class Input
	{
		private static readonly HashSet<KeyCode> held = new HashSet<KeyCode> ();
		private static readonly HashSet<KeyCode> released = new HashSet<KeyCode> ();

		/// <summary>Host-facing: the key goes down and up in the next frame.</summary>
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

		public static bool GetKey (KeyCode key) { return held.Contains (key); }

		public static bool GetKeyUp (KeyCode key) { return released.Contains (key); }
	}

	public static class Screen
	{
		public static int width = 800;
		public static int height = 480;
		public static int sleepTimeout;
	}

	public enum RuntimePlatform { WindowsEditor, IPhonePlayer, Android, LinuxPlayer }

	public static class Application
	{
		public static RuntimePlatform platform = RuntimePlatform.LinuxPlayer;
		public static string unityVersion = "stand-in";
		public static string version = "1.0";
		public static string persistentDataPath = Path.Combine (Environment.GetFolderPath (Environment.SpecialFolder.ApplicationData, Environment.SpecialFolderOption.DoNotVerify), "unity3d", "fps");

		public static int loadedLevel { get { return Host.activeScene.buildIndex; } }

		/// <summary>Switches to the scene at the end of the frame.</summary>
		public static void LoadLevel (int index) { Host.RequestScene (index); }

		public static AsyncOperation LoadLevelAsync (string name) { return Host.RequestSceneAsync (name); }
	}

	public class AsyncOperation
	{
		internal int buildIndex;
		public bool allowSceneActivation = true;
		public bool isDone { get; internal set; }
		public float progress { get { return isDone ? 1 : 0.9f; } }
	}

	public static class Debug
	{
		public static void Log (object message) { Console.WriteLine (message); }

		public static void LogError (object message) { Console.WriteLine ("Error: " + message); }

		public static void LogException (Exception e) { Console.WriteLine (e.GetType ().Name + ": " + e.Message); }
	}

	/// <summary>Values held in memory and written to a file in persistentDataPath, read back at
	/// first use. Shared by PlayerPrefs and the PreviewLabs replacement, each with its own file.</summary>
	public class PrefsStore
	{
		private readonly string fileName;
		private Dictionary<string, object> values;
		private string loadedFrom;

		public PrefsStore (string fileName) { this.fileName = fileName; }

		private string FilePath { get { return Path.Combine (Application.persistentDataPath, fileName); } }

		private Dictionary<string, object> Values {
			get {
				if (values == null || loadedFrom != FilePath) Load ();
				return values;
			}
		}

		private void Load ()
		{
			loadedFrom = FilePath;
			values = new Dictionary<string, object> ();
			if (!File.Exists (loadedFrom)) return;
			foreach (string line in File.ReadAllLines (loadedFrom)) {
				string[] f = line.Split ('\t');
				if (f.Length != 3) continue;
				string v = Uri.UnescapeDataString (f [2]);
				values [Uri.UnescapeDataString (f [0])] = f [1] == "i" ? int.Parse (v, CultureInfo.InvariantCulture)
					: f [1] == "f" ? float.Parse (v, CultureInfo.InvariantCulture)
					: f [1] == "b" ? bool.Parse (v) : (object)v;
			}
		}

		public T Get<T> (string key, T defaultValue)
		{
			object v;
			return Values.TryGetValue (key, out v) && v is T ? (T)v : defaultValue;
		}

		public void Set (string key, object value) { Values [key] = value; }

		public void Save ()
		{
			Directory.CreateDirectory (Application.persistentDataPath);
			File.WriteAllLines (FilePath, Values.Select (kv => Uri.EscapeDataString (kv.Key) + "\t"
				+ (kv.Value is int ? "i" : kv.Value is float ? "f" : kv.Value is bool ? "b" : "s") + "\t"
				+ Uri.EscapeDataString (string.Format (CultureInfo.InvariantCulture, "{0}", kv.Value))));
		}

		/// <summary>Host-facing: forgets what is in memory, so the next use reads the file again.</summary>
		public void Reload () { values = null; }
	}

	public static class PlayerPrefs
	{
		public static readonly PrefsStore store = new PrefsStore ("playerprefs.txt");

		public static string GetString (string key, string defaultValue = "") { return store.Get (key, defaultValue); }
		public static void SetString (string key, string value) { store.Set (key, value); }
		public static int GetInt (string key, int defaultValue = 0) { return store.Get (key, defaultValue); }
		public static void SetInt (string key, int value) { store.Set (key, value); }
		public static float GetFloat (string key, float defaultValue = 0) { return store.Get (key, defaultValue); }
		public static void SetFloat (string key, float value) { store.Set (key, value); }
		public static void Save () { store.Save (); }
	}

	/// <summary>The phone's Java side: each call writes one line and answers with default values.</summary>
	public class AndroidJavaObject : IDisposable
	{
		private readonly string className;

		public AndroidJavaObject (string className, params object[] args) { this.className = className; }

		private T Log<T> (string method, object[] args)
		{
			Console.WriteLine ("[java] " + className + "." + method + "(" + string.Join (", ", args ?? new object[0]) + ")");
			if (typeof (T) == typeof (AndroidJavaObject)) return (T)(object)new AndroidJavaObject (className + "." + method);
			return default (T);
		}

		public void Call (string methodName, params object[] args) { Log<object> (methodName, args); }
		public T Call<T> (string methodName, params object[] args) { return Log<T> (methodName, args); }
		public void CallStatic (string methodName, params object[] args) { Log<object> (methodName, args); }
		public T CallStatic<T> (string methodName, params object[] args) { return Log<T> (methodName, args); }
		public T GetStatic<T> (string fieldName) { return Log<T> (fieldName, null); }
		public void Dispose () { }
	}

	public class AndroidJavaClass : AndroidJavaObject
	{
		public AndroidJavaClass (string className) : base (className) { }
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
		public static Scene GetActiveScene () { return Host.activeScene; }
	}
}
