// Stand-in for the Unity player's side: scene loading, the frame loop (Start, Update, Invoke,
// coroutines, OnGUI, end of frame, Destroy), messages by reflection, key presses and the log.
// The host drives it; nothing here draws.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	public static class Player
	{
		class InvokeRec { public MonoBehaviour owner; public string method; public float due; public float repeat; }

		static readonly List<GameObject> objects = new List<GameObject>();
		static readonly List<Component> components = new List<Component>();
		static readonly HashSet<Component> started = new HashSet<Component>();
		static readonly List<InvokeRec> invokes = new List<InvokeRec>();
		static readonly List<Coroutine> coroutines = new List<Coroutine>();
		static readonly List<Object> destroyQueue = new List<Object>();
		static readonly Dictionary<string, Action> scenes = new Dictionary<string, Action>();
		static readonly Dictionary<(Type, string), MethodInfo> methods = new Dictionary<(Type, string), MethodInfo>();
		static readonly List<(string method, string arg)> broadcasts = new List<(string, string)>();
		internal static readonly HashSet<KeyCode> keys = new HashSet<KeyCode>();
		static bool building;
		static string pendingScene;
		static AsyncOperation pendingOp;

		/// <summary>What the scripts logged, errors and caught exceptions included.</summary>
		public static readonly List<string> Log = new List<string>();
		public static float FrameTime = 1f / 30f;
		public static int FrameCount { get; private set; }
		public static bool QuitRequested { get; internal set; }
		public static string SceneName { get; private set; }

		public static void RegisterScene(string name, Action build) { scenes[name] = build; }

		/// <summary>Forgets the scene, timers and keys, as a fresh start of the player.</summary>
		public static void Reset()
		{
			Unload();
			Log.Clear();
			keys.Clear();
			broadcasts.Clear();
			pendingScene = null;
			QuitRequested = false;
			Time.time = 0;
			GUI.Reset();
			PlayerPrefs.Reload();
		}

		public static void LoadScene(string name)
		{
			Unload();
			SceneName = name;
			building = true;
			try { scenes[name](); }
			finally { building = false; }
			foreach (Component c in components.ToList())
				if (c is Behaviour b && b.enabled && c.gameObject.activeInHierarchy) Call(c, "OnEnable");
		}

		static void Unload()
		{
			foreach (Component c in components.ToList())
			{
				if (c is Behaviour b && b.enabled && c.gameObject.activeInHierarchy) Call(c, "OnDisable");
				Call(c, "OnDestroy");
				c.destroyed = true;
			}
			foreach (GameObject go in objects) go.destroyed = true;
			objects.Clear();
			components.Clear();
			started.Clear();
			invokes.Clear();
			coroutines.Clear();
			destroyQueue.Clear();
		}

		internal static bool Known(string scene) { return scenes.ContainsKey(scene); }

		internal static AsyncOperation RequestLoad(string scene)
		{
			pendingScene = scene;
			pendingOp = new AsyncOperation();
			return pendingOp;
		}

		/// <summary>Presses a key for the next frame.</summary>
		public static void Press(KeyCode key) { keys.Add(key); }

		/// <summary>Runs frames for that much game time.</summary>
		public static void Run(float seconds)
		{
			int n = Math.Max(1, (int)Math.Round(seconds / FrameTime));
			for (int i = 0; i < n && !QuitRequested; i++) Frame();
		}

		public static void Frame()
		{
			FrameCount++;
			Time.deltaTime = FrameTime;
			Time.time += FrameTime;
			foreach (Component c in components.ToList())
			{
				if (c is MonoBehaviour b && !started.Contains(b) && Alive(b))
				{
					started.Add(b);
					Call(b, "Start");
				}
			}
			foreach (Component c in components.ToList())
				if (started.Contains(c) && Alive((Behaviour)c)) Call(c, "Update");
			RunInvokes();
			RunCoroutines(false);
			foreach (var m in broadcasts.ToList())
			{
				broadcasts.Remove(m);
				foreach (GameObject go in AllObjects().Where(g => g.activeInHierarchy).ToList()) Send(go, m.method, m.arg);
			}
			// OnGUI runs once per frame here; Unity calls it several times a frame, once per GUI
			// event such as layout and repaint.
			GUI.BeginPass();
			foreach (Component c in components.ToList())
				if (c is MonoBehaviour b && Alive(b)) Call(b, "OnGUI");
			GUI.EndPass();
			RunCoroutines(true);
			ProcessDestroy();
			keys.Clear();
			if (pendingScene != null)
			{
				if (pendingOp.progress < 0.9f) pendingOp.progress = 0.9f;
				else
				{
					string scene = pendingScene;
					AsyncOperation op = pendingOp;
					pendingScene = null;
					LoadScene(scene);
					op.progress = 1;
					op.isDone = true;
				}
			}
		}

		static bool Alive(Behaviour b) { return !b.destroyed && b.enabled && b.gameObject.activeInHierarchy; }

		internal static void Register(GameObject go) { objects.Add(go); }

		internal static IEnumerable<GameObject> AllObjects() { return objects.Where(g => !g.destroyed); }

		internal static IEnumerable<Component> ActiveComponents(Type type)
		{
			return components.Where(c => !c.destroyed && type.IsInstanceOfType(c) && c.gameObject.activeInHierarchy);
		}

		internal static void ComponentAdded(Component c)
		{
			components.Add(c);
			if (!building && c is Behaviour && c.gameObject.activeInHierarchy) Call(c, "OnEnable");
		}

		internal static void ActivationChanged(GameObject go, bool nowActive)
		{
			if (building) return;
			foreach (Behaviour b in go.GetComponentsInChildren<Behaviour>(true))
			{
				if (b.enabled && b.gameObject.activeInHierarchy == nowActive)
					Call(b, nowActive ? "OnEnable" : "OnDisable");
			}
		}

		internal static void QueueDestroy(Object obj) { if ((object)obj != null) destroyQueue.Add(obj); }

		static void ProcessDestroy()
		{
			foreach (Object obj in destroyQueue.ToList())
			{
				if (obj.destroyed) continue;
				// Only GameObjects and components other than Transform are acted on; a queued
				// Transform is skipped silently, where Unity refuses to destroy it and logs an
				// error.
				if (obj is GameObject go)
				{
					Behaviour[] all = go.GetComponentsInChildren<Behaviour>(true);
					foreach (Behaviour b in all.Where(Alive)) Call(b, "OnDisable");
					foreach (Component c in go.GetComponentsInChildren<Component>(true)) { Call(c, "OnDestroy"); c.destroyed = true; }
					foreach (Transform t in go.GetComponentsInChildren<Transform>(true)) t.gameObject.destroyed = true;
					go.transform.parent = null;
				}
				else if (obj is Component c && !(c is Transform))
				{
					if (c is Behaviour b && Alive(b)) Call(b, "OnDisable");
					Call(c, "OnDestroy");
					c.destroyed = true;
					c.gameObject.components.Remove(c);
				}
			}
			destroyQueue.Clear();
			components.RemoveAll(c => c.destroyed);
			objects.RemoveAll(g => g.destroyed);
		}

		static MethodInfo FindMethod(Type type, string name)
		{
			if (methods.TryGetValue((type, name), out MethodInfo found)) return found;
			for (Type t = type; t != null && t != typeof(MonoBehaviour); t = t.BaseType)
			{
				found = t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)
					.FirstOrDefault(m => m.Name == name && m.GetParameters().Length <= 1);
				if (found != null) break;
			}
			methods[(type, name)] = found;
			return found;
		}

		/// <summary>Calls a script's message if it has one; an exception is logged, as Unity does.</summary>
		internal static bool Call(Component c, string name, object arg = null)
		{
			MethodInfo m = FindMethod(c.GetType(), name);
			if (m == null) return false;
			try
			{
				ParameterInfo[] ps = m.GetParameters();
				object result = m.Invoke(c, ps.Length == 0 ? null : new[] { arg });
				if (result is IEnumerator routine && c is MonoBehaviour mb) StartCoroutine(mb, routine);
			}
			catch (TargetInvocationException e) { LogException(e.InnerException); }
			catch (ArgumentException e) { LogException(e); }
			return true;
		}

		internal static void LogException(Exception e)
		{
			string at = (e.StackTrace ?? "").Split('\n').FirstOrDefault(l => l.Trim().Length > 0)?.Trim();
			Log.Add("[Exception] " + e.GetType().Name + ": " + e.Message + (at == null ? "" : " " + at));
		}

		internal static void Send(GameObject go, string name, object arg)
		{
			foreach (Component c in go.components.ToList())
				if (c is MonoBehaviour) Call(c, name, arg);
		}

		/// <summary>A message to every active object that has the method, as the Android side's
		/// UnitySendMessage would send it; delivered in the next frame.</summary>
		internal static void Broadcast(string method, string arg) { broadcasts.Add((method, arg)); }

		internal static void AddInvoke(MonoBehaviour owner, string method, float time, float repeat)
		{
			invokes.Add(new InvokeRec { owner = owner, method = method, due = Time.time + time, repeat = repeat });
		}

		internal static void CancelInvoke(MonoBehaviour owner, string method)
		{
			invokes.RemoveAll(r => r.owner == (object)owner && (method == null || r.method == method));
		}

		static void RunInvokes()
		{
			foreach (InvokeRec r in invokes.OrderBy(r => r.due).ToList())
			{
				if (!invokes.Contains(r) || r.due > Time.time + 1e-4f) continue;
				if (r.owner.destroyed) { invokes.Remove(r); continue; }
				if (r.repeat > 0) r.due += r.repeat;
				else invokes.Remove(r);
				Call(r.owner, r.method);
			}
		}

		/// <summary>
		/// A coroutine starts here even on an inactive object and is then stopped in the next
		/// coroutine pass; Unity refuses to start it and logs an error.
		/// </summary>
		internal static Coroutine StartCoroutine(MonoBehaviour owner, IEnumerator routine)
		{
			Coroutine co = new Coroutine(owner, routine);
			coroutines.Add(co);
			Step(co);
			return co;
		}

		static void Step(Coroutine co)
		{
			co.waitFor = null;
			while (co.stack.Count > 0)
			{
				IEnumerator top = co.stack.Peek();
				bool more;
				try { more = top.MoveNext(); }
				catch (Exception e) { LogException(e); break; }
				if (!more) { co.stack.Pop(); continue; }
				object cur = top.Current;
				if (cur is IEnumerator inner) { co.stack.Push(inner); continue; }
				co.waitFor = cur;
				co.yieldedFrame = FrameCount;
				if (cur is WaitForSeconds w) co.resumeTime = Time.time + w.seconds;
				return;
			}
			co.done = true;
			coroutines.Remove(co);
		}

		static void RunCoroutines(bool endOfFrame)
		{
			foreach (Coroutine co in coroutines.ToList())
			{
				if (co.done) continue;
				if (co.owner.destroyed || !co.owner.gameObject.activeInHierarchy) { co.done = true; coroutines.Remove(co); continue; }
				bool ready;
				if (co.waitFor is WaitForEndOfFrame) ready = endOfFrame;
				else if (endOfFrame) ready = false;
				else if (co.waitFor is WaitForSeconds) ready = Time.time >= co.resumeTime - 1e-4f;
				else if (co.waitFor is AsyncOperation op) ready = op.isDone;
				else if (co.waitFor is Coroutine other) ready = other.done;
				else ready = FrameCount > co.yieldedFrame;
				if (ready) Step(co);
			}
		}
	}
}
