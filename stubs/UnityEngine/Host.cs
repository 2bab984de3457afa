// Stand-in for the Unity engine: the player loop. Host is not Unity API: it is the call that the
// hosting program makes to run frames and to lay out scenes, as the Unity player would.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.Reflection;
using System.Runtime.ExceptionServices;
using UnityEngine.SceneManagement;

namespace UnityEngine
{
	public static class Host
	{
		/// <summary>
		/// Lays out the scene of a build index; the host registers it.
		/// </summary>
		public static Action<int> SceneLoader;

		private static readonly List<GameObject> objects = new List<GameObject> ();
		private static readonly List<Invocation> invokes = new List<Invocation> ();
		private static readonly List<Routine> routines = new List<Routine> ();
		private static readonly List<AsyncOperation> loads = new List<AsyncOperation> ();
		private static readonly Dictionary<string, MethodInfo[]> methods =
			new Dictionary<string, MethodInfo[]> ();
		private static int pendingScene = -1;
		private static bool loading;
		private static int frameCount;
		private static double now;
		internal static Scene activeScene;

		private class Invocation
		{
			public MonoBehaviour target;
			public string method;
			public float time;
		}

		private class Routine
		{
			public MonoBehaviour owner;
			public IEnumerator body;
			public float until;
			public int frame;
		}

		public static string SceneName (int buildIndex)
		{
			return buildIndex == 0 ? "UI2" : "map" + buildIndex;
		}

		internal static int SceneIndex (string name)
		{
			return name == "UI2" ? 0 : int.Parse (name.Substring (3));
		}

		internal static void Register (GameObject go)
		{
			go.scene = activeScene;
			objects.Add (go);
		}

		internal static List<GameObject> Objects ()
		{
			List<GameObject> live = new List<GameObject> ();
			foreach (GameObject go in objects) {
				if (!go.destroyed) {
					live.Add (go);
				}
			}
			return live;
		}

		internal static Object[] FindOfType (Type type, bool includeInactive)
		{
			List<Object> found = new List<Object> ();
			foreach (GameObject go in Objects ()) {
				if (!includeInactive && !go.activeInHierarchy) {
					continue;
				}
				if (type.IsInstanceOfType (go)) {
					found.Add (go);
				}
				foreach (Component c in go.components) {
					if (type.IsInstanceOfType (c)) {
						found.Add (c);
					}
				}
			}
			Array array = Array.CreateInstance (type, found.Count);
			for (int i = 0; i < found.Count; i++) {
				array.SetValue (found [i], i);
			}
			return (Object[])array;
		}

		/// <summary>
		/// Loads a scene at once, as the player does for the first scene.
		/// </summary>
		public static void LoadScene (int buildIndex)
		{
			foreach (GameObject go in objects) {
				go.destroyed = true;
				foreach (Component c in go.components) {
					c.destroyed = true;
				}
			}
			objects.Clear ();
			invokes.Clear ();
			routines.Clear ();
			activeScene = new Scene { name = SceneName (buildIndex), buildIndex = buildIndex };
			loading = true;
			try {
				if (SceneLoader != null) {
					SceneLoader (buildIndex);
				}
			} finally {
				loading = false;
			}
			foreach (GameObject go in Objects ()) {
				if (go.activeInHierarchy) {
					// Scene objects get only Awake in this load and no OnEnable, where Unity sends
					// OnEnable to each enabled component right after its Awake.
					AwakeTree (go);
				}
			}
		}

		internal static void RequestScene (int buildIndex)
		{
			pendingScene = buildIndex;
		}

		internal static AsyncOperation RequestSceneAsync (string name)
		{
			AsyncOperation op = new AsyncOperation { buildIndex = SceneIndex (name) };
			loads.Add (op);
			return op;
		}

		internal static void AwakeTree (GameObject go)
		{
			if (loading) {
				return;
			}
			foreach (Component c in go.components.ToArray ()) {
				AwakeComponent (c);
			}
			foreach (Transform child in go.transform.children.ToArray ()) {
				if (child.gameObject.activeSelf) {
					AwakeTree (child.gameObject);
				}
			}
		}

		internal static void AwakeComponent (Component c)
		{
			if (loading || c.awoken) {
				return;
			}
			c.awoken = true;
			Call (c, "Awake", null, false);
		}

		/// <summary>
		/// Runs one frame: Start, Update, due invokes and coroutines, LateUpdate, OnGUI, then a
		/// scene switch that was asked for. Time is summed in double and handed out in 1/1024 s.
		/// </summary>
		public static void RunFrame (float deltaTime = 1 / 30f)
		{
			frameCount++;
			now += deltaTime;
			Time.deltaTime = deltaTime;
			Time.time = (float)(Math.Round (now * 1024) / 1024);
			// Real time is made equal to game time here, so it moves only as frames are run,
			// unlike Unity, where realtimeSinceStartup follows the wall clock.
			Time.realtimeSinceStartup = Time.time;
			foreach (Behaviour b in Live ()) {
				if (!b.started) {
					b.started = true;
					Call (b, "Start", null, false);
				}
			}
			// No FixedUpdate is ever sent in this loop, whereas Unity runs FixedUpdate on its
			// fixed timestep alongside the frame.
			CallAll ("Update");
			foreach (Invocation inv in DueInvokes ()) {
				invokes.Remove (inv);
				if (inv.target) {
					Call (inv.target, inv.method, null, false);
				}
			}
			StepRoutines (false);
			CallAll ("LateUpdate");
			// OnGUI is sent once per frame here, while Unity calls it at least twice per frame,
			// for layout and repaint, and again for each input event.
			CallAll ("OnGUI");
			StepRoutines (true);
			Input.EndFrame ();
			AsyncOperation op = null;
			foreach (AsyncOperation load in loads) {
				if (load.allowSceneActivation) {
					op = load;
					break;
				}
			}
			if (op != null) {
				loads.Clear ();
				pendingScene = -1;
				LoadScene (op.buildIndex);
				op.isDone = true;
			} else if (pendingScene >= 0) {
				int index = pendingScene;
				pendingScene = -1;
				LoadScene (index);
			}
		}

		public static void RunFrames (float seconds, float deltaTime = 1 / 30f)
		{
			for (float t = 0; t < seconds - 0.0001f; t += deltaTime) {
				RunFrame (deltaTime);
			}
		}

		private static void CallAll (string method)
		{
			foreach (Behaviour b in Live ()) {
				if (b.started) {
					Call (b, method, null, false);
				}
			}
		}

		/// <summary>
		/// The invokes due now, earliest first; those due at the same time in the order they were
		/// made.
		/// </summary>
		private static List<Invocation> DueInvokes ()
		{
			List<Invocation> due = new List<Invocation> ();
			foreach (Invocation inv in invokes) {
				if (inv.time <= Time.time) {
					int at = due.Count;
					while (at > 0 && due [at - 1].time > inv.time) {
						at--;
					}
					due.Insert (at, inv);
				}
			}
			return due;
		}

		private static List<Behaviour> Live ()
		{
			List<Behaviour> live = new List<Behaviour> ();
			foreach (GameObject go in Objects ()) {
				if (!go.activeInHierarchy) {
					continue;
				}
				foreach (Component c in go.components) {
					Behaviour b = c as Behaviour;
					if (b != null && b.enabled && b.awoken && !b.destroyed) {
						live.Add (b);
					}
				}
			}
			return live;
		}

		internal static void AddInvoke (MonoBehaviour target, string method, float delay)
		{
			Invocation inv = new Invocation ();
			inv.target = target;
			inv.method = method;
			inv.time = Time.time + delay;
			invokes.Add (inv);
		}

		internal static Coroutine StartRoutine (MonoBehaviour owner, IEnumerator body)
		{
			Routine r = new Routine { owner = owner, body = body };
			if (Step (r)) {
				routines.Add (r);
			}
			return new Coroutine ();
		}

		private static void StepRoutines (bool endOfFrame)
		{
			foreach (Routine r in routines.ToArray ()) {
				object wait = r.body.Current;
				if (!r.owner || !r.owner.gameObject.activeInHierarchy) {
					routines.Remove (r);
				} else if ((wait is WaitForEndOfFrame) == endOfFrame && Ready (r, wait) && !Step (r)) {
					routines.Remove (r);
				}
			}
		}

		private static bool Ready (Routine r, object wait)
		{
			AsyncOperation op = wait as AsyncOperation;
			if (op != null) {
				return op.isDone;
			}
			// A yielded Coroutine is treated like null and lets the routine go on in the next
			// frame, whereas Unity holds the outer coroutine until the nested one has ended.
			return wait is WaitForEndOfFrame || (frameCount > r.frame && Time.time >= r.until);
		}

		/// <summary>
		/// Runs a coroutine to its next yield; false when it has ended.
		/// </summary>
		private static bool Step (Routine r)
		{
			bool more;
			try {
				more = r.body.MoveNext ();
			} catch (Exception e) {
				Debug.LogException (e);
				return false;
			}
			WaitForSeconds seconds = more ? r.body.Current as WaitForSeconds : null;
			r.until = seconds != null ? Time.time + seconds.seconds : 0;
			r.frame = frameCount;
			return more;
		}

		/// <summary>
		/// Delivers a message to every component of the object that has the method; true when one
		/// had it.
		/// </summary>
		internal static bool Deliver (GameObject go, string method, object value)
		{
			bool received = false;
			foreach (Component c in go.components.ToArray ()) {
				received |= Call (c, method, value, value != null);
			}
			return received;
		}

		private static bool Call (Component c, string method, object value, bool withValue)
		{
			MethodInfo[] found = Lookup (c.GetType (), method);
			if (found.Length == 0) {
				return false;
			}
			MethodInfo m = found [0];
			foreach (MethodInfo x in found) {
				if (x.GetParameters ().Length == (withValue ? 1 : 0)) {
					m = x;
					break;
				}
			}
			ParameterInfo[] ps = m.GetParameters ();
			object[] args = null;
			if (ps.Length > 0) {
				args = new object[] { Convert (value, ps [0].ParameterType) };
			}
			try {
				IEnumerator routine = m.Invoke (c, args) as IEnumerator;
				if (routine != null) {
					StartRoutine ((MonoBehaviour)c, routine);
				}
			} catch (TargetInvocationException e) {
				Debug.LogException (e.InnerException);
			}
			return true;
		}

		private static object Convert (object value, Type type)
		{
			if (value == null || type.IsInstanceOfType (value)) {
				return value;
			}
			return System.Convert.ChangeType (value, type, CultureInfo.InvariantCulture);
		}

		/// <summary>
		/// The methods of that name with at most one parameter, most derived first, an override
		/// only once.
		/// </summary>
		private static MethodInfo[] Lookup (Type type, string name)
		{
			string key = type.AssemblyQualifiedName + "/" + name;
			MethodInfo[] found;
			if (!methods.TryGetValue (key, out found)) {
				List<MethodInfo> list = new List<MethodInfo> ();
				List<MethodInfo> bases = new List<MethodInfo> ();
				BindingFlags flags = BindingFlags.Instance | BindingFlags.Public
					| BindingFlags.NonPublic | BindingFlags.DeclaredOnly;
				for (Type t = type; t != null && t != typeof (object); t = t.BaseType) {
					foreach (MethodInfo x in t.GetMethods (flags)) {
						bool fits = x.Name == name && x.GetParameters ().Length <= 1;
						if (fits && !bases.Contains (x.GetBaseDefinition ())) {
							list.Add (x);
							bases.Add (x.GetBaseDefinition ());
						}
					}
				}
				found = list.ToArray ();
				methods [key] = found;
			}
			return found;
		}

		/// <summary>
		/// Calls a method by name on a target, letting its exception through unwrapped.
		/// </summary>
		public static void Invoke (object target, string method)
		{
			foreach (MethodInfo m in Lookup (target.GetType (), method)) {
				if (m.GetParameters ().Length == 0) {
					try {
						m.Invoke (target, null);
					} catch (TargetInvocationException e) {
						ExceptionDispatchInfo.Capture (e.InnerException).Throw ();
					}
					return;
				}
			}
			throw new MissingMethodException (target.GetType ().Name, method);
		}
	}
}
