// Stand-in for Unity's object model (Object, GameObject, Component, Behaviour, MonoBehaviour,
// Transform): only the members the game's scripts call. Messages are sent by reflection, as
// Unity does; the frame loop that drives them is in Player.cs.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	public class Object
	{
		string mName = "";
		internal bool destroyed;

		public virtual string name { get { return mName; } set { mName = value; } }

		// A destroyed object compares equal to null, as in Unity.
		public static bool operator ==(Object a, Object b)
		{
			bool an = (object)a == null || a.destroyed;
			bool bn = (object)b == null || b.destroyed;
			if (an || bn) return an && bn;
			return ReferenceEquals(a, b);
		}

		public static bool operator !=(Object a, Object b) { return !(a == b); }

		public override bool Equals(object o) { return o is Object ob ? this == ob : (o == null && destroyed); }

		public override int GetHashCode() { return base.GetHashCode(); }

		/// <summary>
		/// Gives the bare name here, where Unity's Object.ToString adds the type in parentheses
		/// after the name.
		/// </summary>
		public override string ToString() { return name; }

		public static void Destroy(Object obj) { Player.QueueDestroy(obj); }

		public static Object FindObjectOfType(Type type)
		{
			return Player.ActiveComponents(type).FirstOrDefault();
		}

		// The array's element type is the asked type, so callers may cast it to that array type.
		public static Object[] FindObjectsOfType(Type type)
		{
			List<Component> found = Player.ActiveComponents(type).ToList();
			Array arr = Array.CreateInstance(type, found.Count);
			for (int i = 0; i < found.Count; i++) arr.SetValue(found[i], i);
			return (Object[])arr;
		}
	}

	public sealed class GameObject : Object
	{
		internal readonly List<Component> components = new List<Component>();
		bool mActive = true;
		public string tag = "Untagged";

		public GameObject(string name)
		{
			this.name = name;
			transform = new Transform();
			transform.gameObject = this;
			components.Add(transform);
			Player.Register(this);
			Player.ComponentAdded(transform);
		}

		public Transform transform { get; private set; }
		public GameObject gameObject { get { return this; } }
		public bool activeSelf { get { return mActive; } }
		public bool activeInHierarchy
		{
			get { return mActive && !destroyed && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); }
		}

		public void SetActive(bool value)
		{
			if (mActive == value) return;
			bool was = activeInHierarchy;
			mActive = value;
			if (was != activeInHierarchy) Player.ActivationChanged(this, !was);
		}

		public T GetComponent<T>() { return components.OfType<T>().FirstOrDefault(); }
		public Component GetComponent(Type type) { return components.FirstOrDefault(c => type.IsInstanceOfType(c)); }

		public T GetComponentInChildren<T>() { return GetComponentsInChildren<T>().FirstOrDefault(); }

		// Depth first, self first; inactive objects only when asked, as in Unity.
		public T[] GetComponentsInChildren<T>(bool includeInactive = false)
		{
			List<T> list = new List<T>();
			Collect(this, list, includeInactive);
			return list.ToArray();
		}

		static void Collect<T>(GameObject go, List<T> list, bool includeInactive)
		{
			if (!includeInactive && !go.activeInHierarchy) return;
			list.AddRange(go.components.OfType<T>());
			foreach (Transform child in go.transform.children) Collect(child.gameObject, list, includeInactive);
		}

		public T AddComponent<T>() where T : Component { return (T)AddComponent(typeof(T)); }

		public Component AddComponent(Type type)
		{
			Component c = (Component)Activator.CreateInstance(type);
			c.gameObject = this;
			components.Add(c);
			// No Awake is sent here, on adding a component or anywhere else; Unity calls Awake on
			// a new MonoBehaviour before its OnEnable.
			Player.ComponentAdded(c);
			return c;
		}

		/// <summary>
		/// A message that no component answers is dropped silently here, while Unity's SendMessage,
		/// by default, logs an error that it has no receiver.
		/// </summary>
		public void SendMessage(string methodName, object value = null) { Player.Send(this, methodName, value); }

		// Active objects only: by name, or by a path such as "Parent/Child".
		public static GameObject Find(string name)
		{
			return Player.AllObjects().FirstOrDefault(g => g.activeInHierarchy && g.Matches(name));
		}

		internal bool Matches(string path)
		{
			string[] parts = path.Trim('/').Split('/');
			Transform t = transform;
			for (int i = parts.Length - 1; i >= 0; i--)
			{
				if (t == null || t.name != parts[i]) return false;
				t = t.parent;
			}
			return !path.StartsWith("/") || t == null;
		}

		public static GameObject[] FindGameObjectsWithTag(string tag)
		{
			// A tag that no project defines still gives an empty array in this stub, unlike Unity,
			// which throws.
			return Player.AllObjects().Where(g => g.activeInHierarchy && g.tag == tag).ToArray();
		}
	}

	public class Component : Object
	{
		public GameObject gameObject { get; internal set; }
		public Transform transform { get { return gameObject.transform; } }
		public override string name { get { return gameObject.name; } set { gameObject.name = value; } }
		public string tag { get { return gameObject.tag; } set { gameObject.tag = value; } }

		public T GetComponent<T>() { return gameObject.GetComponent<T>(); }
		public Component GetComponent(Type type) { return gameObject.GetComponent(type); }
		public T GetComponentInChildren<T>() { return gameObject.GetComponentInChildren<T>(); }
		public T[] GetComponentsInChildren<T>(bool includeInactive = false) { return gameObject.GetComponentsInChildren<T>(includeInactive); }
		public void SendMessage(string methodName, object value = null) { gameObject.SendMessage(methodName, value); }
	}

	public class Behaviour : Component
	{
		bool mEnabled = true;

		public bool enabled
		{
			get { return mEnabled; }
			set
			{
				if (mEnabled == value) return;
				mEnabled = value;
				if (gameObject.activeInHierarchy) Player.Call(this, value ? "OnEnable" : "OnDisable");
			}
		}
	}

	public class MonoBehaviour : Behaviour
	{
		public void Invoke(string methodName, float time) { Player.AddInvoke(this, methodName, time, -1); }
		public void InvokeRepeating(string methodName, float time, float repeatRate) { Player.AddInvoke(this, methodName, time, repeatRate); }
		public void CancelInvoke(string methodName) { Player.CancelInvoke(this, methodName); }
		public void CancelInvoke() { Player.CancelInvoke(this, null); }
		public Coroutine StartCoroutine(IEnumerator routine) { return Player.StartCoroutine(this, routine); }
	}

	public class Transform : Component, IEnumerable
	{
		Transform mParent;
		internal readonly List<Transform> children = new List<Transform>();
		public Vector3 localPosition;
		public Vector3 localScale = Vector3.one;

		public Transform parent
		{
			get { return mParent; }
			set
			{
				// Setting the parent keeps localPosition, so the world position moves; Unity's
				// parent setter keeps the world position instead.
				if (mParent != null) mParent.children.Remove(this);
				mParent = value;
				if (value != null) value.children.Add(this);
			}
		}

		// World position is the sum of the local positions up the chain.
		public Vector3 position
		{
			// Parent rotation and scale play no part in this stub, as they do in Unity.
			get { return mParent == null ? localPosition : mParent.position + localPosition; }
			set { localPosition = mParent == null ? value : value - mParent.position; }
		}

		public int childCount { get { return children.Count; } }
		public Transform GetChild(int index) { return children[index]; }

		// Finds a child, active or not, by name or by a path of names.
		public Transform Find(string path)
		{
			Transform t = this;
			foreach (string part in path.Split('/'))
			{
				t = t.children.FirstOrDefault(c => c.name == part);
				if (t == null) return null;
			}
			return t;
		}

		public Transform FindChild(string path) { return Find(path); }

		public IEnumerator GetEnumerator() { return children.ToList().GetEnumerator(); }
	}

	public sealed class Coroutine
	{
		internal readonly MonoBehaviour owner;
		internal readonly Stack<IEnumerator> stack = new Stack<IEnumerator>();
		internal object waitFor;
		internal int yieldedFrame;
		internal float resumeTime;
		internal bool done;

		internal Coroutine(MonoBehaviour owner, IEnumerator routine) { this.owner = owner; stack.Push(routine); }
	}
}
