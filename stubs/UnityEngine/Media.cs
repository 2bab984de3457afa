// Stand-in for the Unity engine: camera, animation, audio, textures, fonts, resources, WWW, yield
// instructions and the UnityEngine.UI widgets that the scripts use. Nothing is drawn or heard.
using System;
using System.Collections.Generic;
using System.IO;

namespace UnityEngine
{
	public class YieldInstruction
	{
	}

	public class WaitForSeconds : YieldInstruction
	{
		internal readonly float seconds;

		public WaitForSeconds (float seconds)
		{
			this.seconds = seconds;
		}
	}

	public class WaitForEndOfFrame : YieldInstruction
	{
	}

	public class Camera : Behaviour
	{
		public Rect rect = new Rect (0, 0, 1, 1);
		public float orthographicSize = 5;

		/// <summary>
		/// The first active camera on an object tagged "MainCamera".
		/// </summary>
		public static Camera main
		{
			get
			{
				foreach (GameObject go in Host.Objects ()) {
					Camera camera = go.GetComponent<Camera> ();
					// The Camera component's own enabled flag is not checked here, while Unity's
					// Camera.main takes only enabled cameras.
					if (go.activeInHierarchy && go.tag == "MainCamera" && camera != null) {
						return camera;
					}
				}
				return null;
			}
		}

		private float PixelsPerUnit
		{
			get
			{
				return Screen.height / (2 * orthographicSize);
			}
		}

		/// <summary>
		/// Plain orthographic projection from the camera's position, looking along z.
		/// </summary>
		public Vector3 WorldToScreenPoint (Vector3 p)
		{
			// Only the position offset is used, so the camera's rotation and viewport rect have no
			// effect, unlike Unity's projection.
			Vector3 d = p - transform.position;
			float x = d.x * PixelsPerUnit + Screen.width / 2f;
			float y = d.y * PixelsPerUnit + Screen.height / 2f;
			return new Vector3 (x, y, d.z);
		}

		public Ray ScreenPointToRay (Vector3 s)
		{
			Vector3 c = transform.position;
			float x = c.x + (s.x - Screen.width / 2f) / PixelsPerUnit;
			float y = c.y + (s.y - Screen.height / 2f) / PixelsPerUnit;
			return new Ray (new Vector3 (x, y, c.z), Vector3.forward);
		}
	}

	public enum WrapMode
	{
		Default = 0,
		Loop = 2,
		PingPong = 4,
		ClampForever = 8
	}

	public class AnimationClip : Object
	{
		public float length;
		public WrapMode wrapMode;
	}

	public class AnimationState
	{
		public string name;
		public AnimationClip clip;
		public float speed = 1;
		public WrapMode wrapMode;
	}

	public class Animation : Behaviour
	{
		private readonly List<AnimationState> states = new List<AnimationState> ();
		private AnimationState playing;
		private float startTime;

		public void AddClip (AnimationClip clip, string newName)
		{
			states.Add (new AnimationState { name = newName, clip = clip });
		}

		public AnimationState this [string name]
		{
			get
			{
				foreach (AnimationState s in states) {
					if (s.name == name) {
						return s;
					}
				}
				return null;
			}
		}

		public AnimationClip GetClip (string name)
		{
			AnimationState s = this [name];
			return s == null ? null : s.clip;
		}

		public bool Play (string name)
		{
			playing = this [name];
			startTime = Time.time;
			return playing != null;
		}

		public void CrossFade (string name)
		{
			// Switches to the clip at once with no blending, where Unity fades between clips over
			// a period of time.
			Play (name);
		}

		public void Stop ()
		{
			playing = null;
		}

		/// <summary>
		/// A clip that plays once ends after length / speed of game time.
		/// </summary>
		public bool isPlaying
		{
			get
			{
				if (playing != null) {
					WrapMode mode = playing.wrapMode;
					if (mode == WrapMode.Default) {
						mode = playing.clip.wrapMode;
					}
					bool once = mode != WrapMode.Loop && mode != WrapMode.PingPong
						&& mode != WrapMode.ClampForever;
					float seconds = playing.clip.length / Math.Abs (playing.speed);
					if (once && Time.time - startTime >= seconds) {
						playing = null;
					}
				}
				return playing != null;
			}
		}

		public bool IsPlaying (string name)
		{
			return isPlaying && playing.name == name;
		}
	}

	public class AudioClip : Object
	{
		public float length { get; private set; }

		/// <summary>
		/// A blank clip of the given length in samples.
		/// </summary>
		public static AudioClip Create (string name, int lengthSamples, int channels, int frequency,
			bool stream)
		{
			return new AudioClip { name = name, length = lengthSamples / (float)frequency };
		}
	}

	public enum AudioRolloffMode
	{
		Linear
	}

	public class AudioSource : Behaviour
	{
		public AudioClip clip;
		public bool loop, playOnAwake = true;
		public float volume = 1, minDistance = 1, maxDistance = 500;
		public AudioRolloffMode rolloffMode;

		/// <summary>
		/// Host-facing: the clip that Play or PlayOneShot started last.
		/// </summary>
		public AudioClip lastPlayed;
		private bool playing;
		private float startTime;

		public void Play ()
		{
			playing = clip != null;
			startTime = Time.time;
			lastPlayed = clip;
		}

		public void Stop ()
		{
			playing = false;
		}

		public void PlayOneShot (AudioClip oneShot)
		{
			lastPlayed = oneShot;
		}

		public bool isPlaying
		{
			get
			{
				return playing && (loop || Time.time - startTime < clip.length);
			}
		}
	}

	public class Texture : Object
	{
		public int width, height;
	}

	public class Texture2D : Texture
	{
		public Texture2D (int width, int height)
		{
			this.width = width;
			this.height = height;
		}

		/// <summary>
		/// Takes the size from a PNG file's header.
		/// </summary>
		public bool LoadImage (byte[] data)
		{
			// Only the size is read from a PNG header and no pixels are kept; a JPG gives false
			// here, though Unity's LoadImage accepts JPG as well.
			if (data.Length < 24 || data [1] != 'P' || data [2] != 'N' || data [3] != 'G') {
				return false;
			}
			width = data [16] << 24 | data [17] << 16 | data [18] << 8 | data [19];
			height = data [20] << 24 | data [21] << 16 | data [22] << 8 | data [23];
			return true;
		}
	}

	public class Font : Object
	{
	}

	public static class Resources
	{
		public static T GetBuiltinResource<T> (string path) where T : Object, new()
		{
			return new T { name = path };
		}

		/// <summary>
		/// Every live object of the type, inactive ones included.
		/// </summary>
		public static Object[] FindObjectsOfTypeAll (Type type)
		{
			return Host.FindOfType (type, true);
		}
	}

	/// <summary>
	/// Reads a local file; the "jar:file://" or "file://" prefix is stripped.
	/// </summary>
	public class WWW
	{
		public readonly string error;
		private readonly byte[] data;

		public WWW (string url)
		{
			// The file is read at once in the constructor, so an http address is treated as a path
			// and ends in the error, where Unity would fetch it over the network.
			string path = url.Replace ("jar:file://", "").Replace ("file://", "");
			if (File.Exists (path)) {
				data = File.ReadAllBytes (path);
			} else {
				error = "file not found: " + path;
			}
		}

		public Texture2D texture
		{
			get
			{
				Texture2D t = new Texture2D (8, 8);
				if (data != null) {
					t.LoadImage (data);
				}
				return t;
			}
		}
	}

	public enum HorizontalWrapMode
	{
		Wrap,
		Overflow
	}
}

namespace UnityEngine.UI
{
	[RequireComponent (typeof (RectTransform))]
	public class Graphic : MonoBehaviour
	{
		public Color color = Color.white;
	}

	public class Text : Graphic
	{
		public string text = "";
		public int fontSize = 14;
		public Font font;
		public HorizontalWrapMode horizontalOverflow;
	}

	public class RawImage : Graphic
	{
		public Texture texture;

		public void SetNativeSize ()
		{
			if (texture != null) {
				((RectTransform)transform).sizeDelta = new Vector2 (texture.width, texture.height);
			}
		}
	}
}
