// Stand-in for the Unity engine: objects, components and the transform hierarchy, with only the
// members that the game's scripts call. No rendering, physics or editor.
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine.SceneManagement;

namespace UnityEngine
{
	/// <summary>
	/// Imitates Unity's object model for the game's scripts. GameObjects keep their components in a
	/// list whose slot 0 holds the Transform, and Transforms form a parent/children tree. Lifecycle
	/// calls, global searches, invokes and coroutines go through Host. Unlike Unity, Object does
	/// not overload ==, so a destroyed object still compares unequal to null; only the bool
	/// conversion treats it as dead.
	/// </summary>
	public class Object
	{
		internal bool destroyed;
		private string objectName;

		public virtual string name
		{
			get
			{
				return objectName;
			}
			set
			{
				objectName = value;
			}
		}

		/// <summary>
		/// Unity's test for a live object: not null and not destroyed.
		/// </summary>
		public static implicit operator bool (Object o)
		{
			return !ReferenceEquals (o, null) && !o.destroyed;
		}

		public static Object[] FindObjectsOfType (Type type)
		{
			return Host.FindOfType (type, false);
		}

		public override string ToString ()
		{
			return name + " (" + GetType ().FullName + ")";
		}
	}

	public enum SendMessageOptions
	{
		RequireReceiver,
		DontRequireReceiver
	}

	[AttributeUsage (AttributeTargets.Class, AllowMultiple = true, Inherited = true)]
	public class RequireComponent : Attribute
	{
		public Type m_Type0;

		/// <summary>
		/// Only a one-type constructor exists here, and AddComponent reads only m_Type0. Unity's
		/// attribute also takes two or three types.
		/// </summary>
		public RequireComponent (Type requiredComponent)
		{
			m_Type0 = requiredComponent;
		}
	}

	public class AddComponentMenu : Attribute
	{
		public AddComponentMenu (string menuName)
		{
		}
	}

	public class ExecuteInEditMode : Attribute
	{
	}

	public sealed class GameObject : Object
	{
		public string tag = "Untagged";
		public Scene scene;
		internal readonly List<Component> components = new List<Component> ();
		private bool active = true;

		public GameObject (string name)
		{
			this.name = name;
			Attach (new Transform ());
			Host.Register (this);
		}

		public Transform transform
		{
			get
			{
				return (Transform)components [0];
			}
		}

		public GameObject gameObject
		{
			get
			{
				return this;
			}
		}

		public bool activeSelf
		{
			get
			{
				return active;
			}
		}

		public bool activeInHierarchy
		{
			get
			{
				Transform parent = transform.parent;
				return active && !destroyed && (parent == null || parent.gameObject.activeInHierarchy);
			}
		}

		public void SetActive (bool value)
		{
			active = value;
			if (activeInHierarchy) {
				Host.AwakeTree (this);
			}
		}

		/// <summary>
		/// The active object at a path from a root, each part an active child of the one before.
		/// </summary>
		public static GameObject Find (string name)
		{
			string[] parts = name.Trim ('/').Split ('/');
			foreach (GameObject go in Host.Objects ()) {
				if (!go.activeInHierarchy || go.name != parts [0]) {
					continue;
				}
				Transform t = go.transform;
				for (int i = 1; t != null && i < parts.Length; i++) {
					t = t.Child (parts [i], true);
				}
				if (t != null) {
					return t.gameObject;
				}
			}
			return null;
		}

		/// <summary>
		/// Any tag string is accepted here, and one that matches nothing gives null. Unity throws
		/// when the tag is not defined in the project's tag list.
		/// </summary>
		public static GameObject FindGameObjectWithTag (string tag)
		{
			foreach (GameObject go in Host.Objects ()) {
				if (go.activeInHierarchy && go.tag == tag) {
					return go;
				}
			}
			return null;
		}

		public T AddComponent<T> () where T : Component
		{
			return (T)AddComponent (typeof (T));
		}

		public Component AddComponent (Type type)
		{
			object[] required = type.GetCustomAttributes (typeof (RequireComponent), true);
			foreach (RequireComponent req in required) {
				if (req.m_Type0 == typeof (RectTransform) && !(transform is RectTransform)) {
					ReplaceTransform ();
				} else if (GetComponent (req.m_Type0) == null) {
					AddComponent (req.m_Type0);
				}
			}
			Component c = (Component)Activator.CreateInstance (type, true);
			Attach (c);
			if (activeInHierarchy) {
				Host.AwakeComponent (c);
			}
			return c;
		}

		private void Attach (Component c)
		{
			c.gameObject = this;
			components.Add (c);
		}

		private void ReplaceTransform ()
		{
			Transform old = transform;
			RectTransform rt = new RectTransform ();
			rt.gameObject = this;
			rt.localPosition = old.localPosition;
			rt.localRotation = old.localRotation;
			rt.localScale = old.localScale;
			rt.children.AddRange (old.children);
			foreach (Transform child in rt.children) {
				child.parentTransform = rt;
			}
			rt.parentTransform = old.parentTransform;
			if (old.parentTransform != null) {
				List<Transform> siblings = old.parentTransform.children;
				siblings [siblings.IndexOf (old)] = rt;
			}
			components [0] = rt;
		}

		public Component GetComponent (Type type)
		{
			foreach (Component c in components) {
				if (type.IsInstanceOfType (c)) {
					return c;
				}
			}
			return null;
		}

		public T GetComponent<T> () where T : class
		{
			return GetComponent (typeof (T)) as T;
		}

		public T[] GetComponents<T> () where T : class
		{
			List<T> found = new List<T> ();
			Collect (found);
			return found.ToArray ();
		}

		public T[] GetComponentsInChildren<T> (bool includeInactive = false) where T : class
		{
			List<T> found = new List<T> ();
			CollectInChildren (transform, includeInactive, found);
			return found.ToArray ();
		}

		private void Collect<T> (List<T> found) where T : class
		{
			foreach (Component c in components) {
				T item = c as T;
				if (item != null) {
					found.Add (item);
				}
			}
		}

		private static void CollectInChildren<T> (Transform t, bool includeInactive, List<T> found)
			where T : class
		{
			if (!includeInactive && !t.gameObject.activeInHierarchy) {
				return;
			}
			t.gameObject.Collect (found);
			foreach (Transform child in t.children.ToArray ()) {
				CollectInChildren (child, includeInactive, found);
			}
		}

		public void SendMessage (string methodName, object value = null,
			SendMessageOptions options = SendMessageOptions.RequireReceiver)
		{
			bool received = Host.Deliver (this, methodName, value);
			if (!received && options == SendMessageOptions.RequireReceiver) {
				Debug.LogError ("SendMessage " + methodName + " has no receiver!");
			}
		}

		public void SendMessage (string methodName, SendMessageOptions options)
		{
			SendMessage (methodName, null, options);
		}

		public void SendMessageUpwards (string methodName, object value = null,
			SendMessageOptions options = SendMessageOptions.RequireReceiver)
		{
			bool received = false;
			for (Transform t = transform; t != null; t = t.parent) {
				received |= Host.Deliver (t.gameObject, methodName, value);
			}
			if (!received && options == SendMessageOptions.RequireReceiver) {
				Debug.LogError ("SendMessage " + methodName + " has no receiver!");
			}
		}
	}

	public class Component : Object
	{
		internal bool awoken, started;

		public GameObject gameObject { get; internal set; }

		public Transform transform
		{
			get
			{
				return gameObject.transform;
			}
		}

		public override string name
		{
			get
			{
				return gameObject.name;
			}
			set
			{
				gameObject.name = value;
			}
		}

		public T GetComponent<T> () where T : class
		{
			return gameObject.GetComponent<T> ();
		}

		public T[] GetComponentsInChildren<T> (bool includeInactive = false) where T : class
		{
			return gameObject.GetComponentsInChildren<T> (includeInactive);
		}

		public void SendMessageUpwards (string methodName, object value = null,
			SendMessageOptions options = SendMessageOptions.RequireReceiver)
		{
			gameObject.SendMessageUpwards (methodName, value, options);
		}

		public void SendMessageUpwards (string methodName, SendMessageOptions options)
		{
			gameObject.SendMessageUpwards (methodName, null, options);
		}
	}

	public class Behaviour : Component
	{
		public bool enabled = true;
	}

	public class MonoBehaviour : Behaviour
	{
		public void Invoke (string methodName, float time)
		{
			Host.AddInvoke (this, methodName, time);
		}

		public Coroutine StartCoroutine (IEnumerator routine)
		{
			return Host.StartRoutine (this, routine);
		}
	}

	public class Coroutine
	{
	}

	public class Transform : Component
	{
		internal Transform parentTransform;
		internal readonly List<Transform> children = new List<Transform> ();
		public Vector3 localPosition;
		public Quaternion localRotation = Quaternion.identity;
		public Vector3 localScale = Vector3.one;

		public Transform parent
		{
			get
			{
				return parentTransform;
			}
			set
			{
				SetParent (value);
			}
		}

		/// <summary>
		/// This keeps the local values, so the world pose shifts with the new parent. Unity's
		/// SetParent and parent setter keep the world position, rotation and scale by default.
		/// </summary>
		public void SetParent (Transform newParent)
		{
			if (parentTransform != null) {
				parentTransform.children.Remove (this);
			}
			parentTransform = newParent;
			if (newParent != null) {
				newParent.children.Add (this);
			}
		}

		public Vector3 position
		{
			get
			{
				if (parent == null) {
					return localPosition;
				}
				// Parent scale is ignored here. Unity's position also scales localPosition by the
				// parents' scale, so the two differ under a scaled parent.
				return parent.position + parent.rotation * localPosition;
			}
			set
			{
				if (parent == null) {
					localPosition = value;
				} else {
					localPosition = Quaternion.Inverse (parent.rotation) * (value - parent.position);
				}
			}
		}

		public Quaternion rotation
		{
			get
			{
				if (parent == null) {
					return localRotation;
				}
				return parent.rotation * localRotation;
			}
			set
			{
				if (parent == null) {
					localRotation = value;
				} else {
					localRotation = Quaternion.Inverse (parent.rotation) * value;
				}
			}
		}

		/// <summary>
		/// The first child of that name; with activeOnly, the first active one.
		/// </summary>
		internal Transform Child (string name, bool activeOnly)
		{
			foreach (Transform c in children) {
				if (c.name == name && (!activeOnly || c.gameObject.activeSelf)) {
					return c;
				}
			}
			return null;
		}

		/// <summary>
		/// Finds a child by name or "a/b" path, inactive ones included.
		/// </summary>
		public Transform Find (string path)
		{
			Transform t = this;
			foreach (string part in path.Split ('/')) {
				t = t.Child (part, false);
				if (t == null) {
					return null;
				}
			}
			return t;
		}

		public void Translate (Vector3 translation)
		{
			position += rotation * translation;
		}

		public void Rotate (Vector3 eulers)
		{
			localRotation = localRotation * Quaternion.Euler (eulers.x, eulers.y, eulers.z);
		}

		public void LookAt (Vector3 worldPosition)
		{
			rotation = Quaternion.LookRotation (worldPosition - position);
		}
	}

	public class RectTransform : Transform
	{
		public Vector2 anchoredPosition;
		public Vector2 sizeDelta;
	}
}
