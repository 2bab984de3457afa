// Replacement for PreviewLabs.PlayerPrefs: bools and floats kept in memory and written by Flush to
// their own file in Application.persistentDataPath.
using UnityEngine;

namespace PreviewLabs
{
	public static class PlayerPrefs
	{
		public static readonly PrefsStore store = new PrefsStore ("previewlabs-prefs.txt");

		public static bool GetBool (string key, bool defaultValue)
		{
			return store.Get (key, defaultValue);
		}

		public static void SetBool (string key, bool value)
		{
			store.Set (key, value);
		}

		public static float GetFloat (string key, float defaultValue)
		{
			return store.Get (key, defaultValue);
		}

		public static void SetFloat (string key, float value)
		{
			store.Set (key, value);
		}

		public static void Flush ()
		{
			store.Save ();
		}
	}
}
