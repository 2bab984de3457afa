// Stand-in for the Unity engine: the player loop. Host is not Unity API: it is the call that the
// hosting program makes to run frames and to lay out scenes, as the Unity player would.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Runtime.ExceptionServices;
using UnityEngine.SceneManagement;

namespace UnityEngine
{
	public static class Host
	{
		/// <summary>Lays out the scene of a build index; the host registers it.</summary>
		public static Action<int> SceneLoader;

		private static readonly List<GameObject> objects = new List<GameObject> ();
		private static readonly List<Invocation> invokes = new List<Invocation> ();
		private static readonly List<Routine> routines = new List<Routine> ();
		private static readonly List<AsyncOperation> loads = new List<AsyncOperation> ();
		private static readonly Dictionary<(Type, string), MethodInfo[]> methods = new Dictionary<(Type, string), MethodInfo[]> ();
		private static int pendingScene = -1;
		private static bool loading;
		private static int frameCount;
		internal static Scene activeScene;

		private class Invocation { public MonoBehaviour target; public string method; public float time; }

		private class Routine { public MonoBehaviour owner; public IEnumerator body; public float until; public int frame; }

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
			return objects.Where (o => !o.destroyed).ToList ();
		}

		internal static Object[] FindOfType (Type type, bool includeInactive)
		{
			List<Object> found = new List<Object> ();
			foreach (GameObject go in Objects ().Where (o => includeInactive || o.activeInHierarchy))
				if (type.IsInstanceOfType (go)) found.Add (go);
				else found.AddRange (go.components.Where (c => type.IsInstanceOfType (c)));
			Array array = Array.CreateInstance (type, found.Count);
			for (int i = 0; i < found.Count; i++) array.SetValue (found [i], i);
			return (Object[])array;
		}

		/// <summary>Loads a scene at once, as the player does for the first scene.</summary>
		public static void LoadScene (int buildIndex)
		{
			foreach (GameObject go in objects) {
				go.destroyed = true;
				foreach (Component c in go.components) c.destroyed = true;
			}
			objects.Clear ();
			invokes.Clear ();
			routines.Clear ();
			activeScene = new Scene { name = SceneName (buildIndex), buildIndex = buildIndex };
			loading = true;
			try {
				if (SceneLoader != null) SceneLoader (buildIndex);
			} finally {
				loading = false;
			}
			foreach (GameObject go in Objects ().Where (o => o.activeInHierarchy)) AwakeTree (go);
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
			if (loading) return;
			foreach (Component c in go.components.ToArray ()) AwakeComponent (c);
			foreach (Transform child in go.transform.children.ToArray ())
				if (child.gameObject.activeSelf) AwakeTree (child.gameObject);
		}

		internal static void AwakeComponent (Component c)
		{
			if (loading || c.awoken) return;
			c.awoken = true;
			Call (c, "Awake");
		}

		/// <summary>Runs one frame: Start, Update, due invokes and coroutines, LateUpdate, OnGUI,
		/// then a scene switch that was asked for.</summary>
		public static void RunFrame (float deltaTime = 1 / 30f)
		{
			frameCount++;
			Time.deltaTime = deltaTime;
			Time.time += deltaTime;
			Time.realtimeSinceStartup += deltaTime;
			foreach (Behaviour b in Live ())
				if (!b.started) {
					b.started = true;
					Call (b, "Start");
				}
			foreach (Behaviour b in Live ()) if (b.started) Call (b, "Update");
			foreach (Invocation inv in invokes.Where (i => i.time <= Time.time).OrderBy (i => i.time).ToList ()) {
				invokes.Remove (inv);
				if (inv.target) Call (inv.target, inv.method);
			}
			StepRoutines (false);
			foreach (Behaviour b in Live ()) if (b.started) Call (b, "LateUpdate");
			foreach (Behaviour b in Live ()) if (b.started) Call (b, "OnGUI");
			StepRoutines (true);
			Input.EndFrame ();
			AsyncOperation op = loads.FirstOrDefault (l => l.allowSceneActivation);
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
			for (float t = 0; t < seconds - 0.0001f; t += deltaTime) RunFrame (deltaTime);
		}

		private static List<Behaviour> Live ()
		{
			return Objects ().Where (o => o.activeInHierarchy)
				.SelectMany (o => o.components.OfType<Behaviour> ())
				.Where (b => b.enabled && b.awoken && !b.destroyed).ToList ();
		}

		internal static void AddInvoke (MonoBehaviour target, string method, float delay)
		{
			invokes.Add (new Invocation { target = target, method = method, time = Time.time + delay });
		}

		internal static Coroutine StartRoutine (MonoBehaviour owner, IEnumerator body)
		{
			Routine r = new Routine { owner = owner, body = body };
			if (Step (r)) routines.Add (r);
			return new Coroutine ();
		}

		private static void StepRoutines (bool endOfFrame)
		{
			foreach (Routine r in routines.ToList ()) {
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
			return op != null ? op.isDone : wait is WaitForEndOfFrame || (frameCount > r.frame && Time.time >= r.until);
		}

		/// <summary>Runs a coroutine to its next yield; false when it has ended.</summary>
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

		/// <summary>Delivers a message to every component of the object that has the method;
		/// true when one had it.</summary>
		internal static bool Deliver (GameObject go, string method, object value)
		{
			bool received = false;
			foreach (Component c in go.components.ToArray ())
				received |= Call (c, method, value, value != null);
			return received;
		}

		private static bool Call (Component c, string method, object value = null, bool withValue = false)
		{
			MethodInfo m = Lookup (c.GetType (), method).FirstOrDefault (x => x.GetParameters ().Length == (withValue ? 1 : 0))
				?? Lookup (c.GetType (), method).FirstOrDefault ();
			if (m == null) return false;
			ParameterInfo[] ps = m.GetParameters ();
			object[] args = ps.Length == 0 ? null : new object[] { Convert (value, ps [0].ParameterType) };
			try {
				IEnumerator routine = m.Invoke (c, args) as IEnumerator;
				if (routine != null) StartRoutine ((MonoBehaviour)c, routine);
			} catch (TargetInvocationException e) {
				Debug.LogException (e.InnerException);
			}
			return true;
		}

		private static object Convert (object value, Type type)
		{
			if (value == null || type.IsInstanceOfType (value)) return value;
			return System.Convert.ChangeType (value, type, System.Globalization.CultureInfo.InvariantCulture);
		}

		private static MethodInfo[] Lookup (Type type, string name)
		{
			MethodInfo[] found;
			if (!methods.TryGetValue ((type, name), out found)) {
				List<MethodInfo> list = new List<MethodInfo> ();
				for (Type t = type; t != null && t != typeof (object); t = t.BaseType)
					list.AddRange (t.GetMethods (BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)
						.Where (x => x.Name == name && x.GetParameters ().Length <= 1 && !list.Any (y => y.GetBaseDefinition () == x.GetBaseDefinition ())));
				found = list.ToArray ();
				methods [(type, name)] = found;
			}
			return found;
		}

		/// <summary>Calls a method by name on a target, letting its exception through unwrapped.</summary>
		public static void Invoke (object target, string method)
		{
			MethodInfo m = Lookup (target.GetType (), method).First (x => x.GetParameters ().Length == 0);
			try {
				m.Invoke (target, null);
			} catch (TargetInvocationException e) {
				ExceptionDispatchInfo.Capture (e.InnerException).Throw ();
			}
		}
	}
}
