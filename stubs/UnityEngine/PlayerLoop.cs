// Stand-in for Unity's player loop: the world's objects, messages by name (reflection, private ones too),
// activation (Awake/OnEnable/OnDisable), Start, FixedUpdate/Update/LateUpdate, Invoke, Destroy. The host
// drives it: PlayerLoop.Step() runs one frame of Time.step seconds.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using UnityEngine.SceneManagement;

namespace UnityEngine
{
	public static class PlayerLoop
	{
		static readonly List<GameObject> objects = new List<GameObject>();
		static readonly List<MonoBehaviour> behaviours = new List<MonoBehaviour>();
		static readonly List<MonoBehaviour> pendingStart = new List<MonoBehaviour>();
		static readonly List<KeyValuePair<Object, float>> destroyQueue = new List<KeyValuePair<Object, float>>();
		static readonly List<InvokeEntry> invokes = new List<InvokeEntry>();
		static readonly List<GameObject> deferred = new List<GameObject>();
		static int defer;

		class InvokeEntry { public MonoBehaviour owner; public string method; public float due, repeat; public bool cancelled; }

		/// <summary>True while a frame runs.</summary>
		public static bool InFrame { get; private set; }

		// ---- the world ----
		internal static void Register(GameObject go) { objects.Add(go); if (defer > 0) deferred.Add(go); }
		internal static void RegisterBehaviour(MonoBehaviour b) { behaviours.Add(b); }
		internal static IEnumerable<GameObject> Objects() { return objects.Where(g => !g.destroyed); }
		/// <summary>Live root objects, in creation order.</summary>
		public static GameObject[] RootObjects() { return Objects().Where(g => (object)g.transform.parent == null).ToArray(); }
		/// <summary>All live objects, in creation order.</summary>
		public static GameObject[] AllObjects() { return Objects().ToArray(); }

		/// <summary>Host: makes the object tree an asset (a prefab): out of the world, never awake, only copied by Instantiate.</summary>
		public static void MakeAsset(GameObject go)
		{
			foreach (GameObject g in go.Tree())
			{
				g.asset = true;
				objects.Remove(g);
				foreach (Component c in g.components) if (c is MonoBehaviour b) behaviours.Remove(b);
			}
		}

		/// <summary>Objects made between BeginDefer and EndDefer (a scene being built, a copy being made) wake up together at EndDefer.</summary>
		public static void BeginDefer() { defer++; }
		public static void EndDefer()
		{
			if (--defer > 0) return;
			var list = deferred.Distinct().ToList();
			deferred.Clear();
			// Every Awake first, then OnEnable: the scene has no script execution order, and its scripts
			// reach each other's instance (set in Awake) from OnEnable.
			foreach (GameObject go in list) RefreshObject(go, true);
			foreach (GameObject go in list) RefreshObject(go);
		}

		internal static void RefreshTree(GameObject go) { foreach (GameObject g in go.Tree()) RefreshObject(g); }

		// Brings each behaviour of the object in line with its active/enabled state: Awake, OnEnable, OnDisable.
		internal static void RefreshObject(GameObject go, bool awakeOnly = false)
		{
			if (defer > 0) { deferred.Add(go); return; }
			foreach (Component c in go.components.ToList())
			{
				if (!(c is MonoBehaviour b) || b.destroyed) continue;
				if (!b.awoken && go.activeInHierarchy) { b.awoken = true; Call(b, "Awake"); }
				if (awakeOnly) continue;
				bool want = go.activeInHierarchy && b.enabledValue;
				if (want && !b.on)
				{
					b.on = true;
					if (!b.started && !b.startQueued) { b.startQueued = true; pendingStart.Add(b); }
					Call(b, "OnEnable");
				}
				else if (!want && b.on) { b.on = false; Call(b, "OnDisable"); }
				if (!go.activeInHierarchy) CoroutineRunner.StopAllOf(b);
			}
		}

		// ---- messages by name ----
		static readonly Dictionary<(Type, string), MethodInfo[]> methodCache = new Dictionary<(Type, string), MethodInfo[]>();
		static MethodInfo[] Methods(Type type, string name)
		{
			if (methodCache.TryGetValue((type, name), out var ms)) return ms;
			var list = new List<MethodInfo>();
			for (Type t = type; t != null && t != typeof(object); t = t.BaseType)
				list.AddRange(t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)
					.Where(m => m.Name == name && !m.IsGenericMethodDefinition && m.GetParameters().Length <= 1));
			return methodCache[(type, name)] = list.ToArray();
		}

		// The method a message without an argument calls, per (type, name); null when there is none.
		static readonly Dictionary<(Type, string), MethodInfo> noArgCache = new Dictionary<(Type, string), MethodInfo>();

		static MethodInfo Pick(Type type, string name, object arg)
		{
			if (arg == null)
			{
				if (!noArgCache.TryGetValue((type, name), out MethodInfo chosen)) noArgCache[(type, name)] = chosen = Choose(type, name, null);
				return chosen;
			}
			return Choose(type, name, arg);
		}

		static MethodInfo Choose(Type type, string name, object arg)
		{
			MethodInfo[] ms = Methods(type, name);
			if (arg != null)
				foreach (var m in ms)
				{
					var ps = m.GetParameters();
					if (ps.Length == 1 && ps[0].ParameterType.IsInstanceOfType(arg)) return m;
				}
			foreach (var m in ms) if (m.GetParameters().Length == 0) return m;
			if (arg == null) foreach (var m in ms) if (m.GetParameters().Length == 1 && !m.GetParameters()[0].ParameterType.IsValueType) return m;
			return null;
		}

		internal static void Report(Exception e)
		{
			if (e is TargetInvocationException t && t.InnerException != null) e = t.InnerException;
			Debug.LogException(e);
		}

		// Calls a message without arguments; an IEnumerator result runs as a coroutine.
		internal static void Call(MonoBehaviour b, string name) { CallByName(b, name, null, false); }

		internal static object CallByName(MonoBehaviour b, string name, object arg, bool returnEnumerator)
		{
			return Invoke(b, Pick(b.GetType(), name, arg), arg, returnEnumerator);
		}

		static object Invoke(MonoBehaviour b, MethodInfo m, object arg, bool returnEnumerator)
		{
			if (m == null) return null;
			object r;
			try { r = m.Invoke(b, m.GetParameters().Length == 1 ? new[] { arg } : null); }
			catch (Exception e) { Report(e); return null; }
			if (returnEnumerator) return r;
			if (r is IEnumerator routine && !b.destroyed) b.StartCoroutine(routine);
			return r;
		}

		// SendMessage: every behaviour of an active object with the method; true when one had it.
		internal static bool Send(GameObject go, string name, object arg)
		{
			if (!go.activeInHierarchy) return false;
			bool found = false;
			foreach (Component c in go.components.ToList())
			{
				if (!(c is MonoBehaviour b) || b.destroyed) continue;
				MethodInfo m = Pick(b.GetType(), name, arg);
				if (m == null) continue;
				found = true;
				Invoke(b, m, arg, false);
			}
			return found;
		}

		// ---- Invoke ----
		internal static void AddInvoke(MonoBehaviour b, string name, float time, float repeat)
		{
			invokes.Add(new InvokeEntry { owner = b, method = name, due = Time.time + time, repeat = repeat });
		}
		internal static void CancelInvokes(MonoBehaviour b, string name)
		{
			foreach (var e in invokes) if (e.owner == (object)b && (name == null || e.method == name)) e.cancelled = true;
		}
		static void RunInvokes()
		{
			foreach (var e in invokes.ToList())
			{
				if (e.cancelled || e.owner.destroyed) { e.cancelled = true; continue; }
				if (!Time.Reached(e.due)) continue;
				if (e.repeat > 0) e.due += e.repeat; else e.cancelled = true;
				MethodInfo m = Pick(e.owner.GetType(), e.method, null);
				if (m == null)
					Debug.LogError("Trying to Invoke method: " + e.owner.GetType().Name + "." + e.method + " couldn't be called.");
				else Invoke(e.owner, m, null, true);
			}
			invokes.RemoveAll(e => e.cancelled);
		}

		// ---- Destroy ----
		internal static void QueueDestroy(Object obj, float at)
		{
			destroyQueue.Add(new KeyValuePair<Object, float>(obj, at));
		}

		// OnDisable for each behaviour that is on, then OnDestroy for each that woke up; their coroutines stop.
		static void TearDown(IList<MonoBehaviour> bs)
		{
			foreach (var b in bs) if (b.on) { b.on = false; Call(b, "OnDisable"); }
			foreach (var b in bs) if (b.awoken) Call(b, "OnDestroy");
			foreach (var b in bs) CoroutineRunner.StopAllOf(b);
		}

		internal static void DestroyNow(Object obj)
		{
			if (obj.destroyed) return;
			if (obj is GameObject go)
			{
				List<GameObject> tree = go.Tree();
				TearDown(tree.SelectMany(g => g.components).OfType<MonoBehaviour>().Where(b => !b.destroyed).ToList());
				foreach (var g in tree)
				{
					g.destroyed = true;
					foreach (var c in g.components) c.destroyed = true;
				}
				Transform p = go.transform.parent;
				if ((object)p != null) p.children.RemoveAll(t => ReferenceEquals(t, go.transform));
			}
			else if (obj is Transform)
				Debug.LogError("Can't destroy Transform component of '" + obj.name + "'.");
			else if (obj is Component c)
			{
				if (c is MonoBehaviour b) TearDown(new[] { b });
				c.destroyed = true;
				c.gameObject?.components.RemoveAll(x => ReferenceEquals(x, c));
			}
			else obj.destroyed = true;
		}

		static void RunDestroys()
		{
			var due = destroyQueue.Where(p => Time.Reached(p.Value)).ToList();
			destroyQueue.RemoveAll(p => Time.Reached(p.Value) || p.Key.destroyed);
			foreach (var p in due) DestroyNow(p.Key);
		}

		/// <summary>Destroys every root object not kept by DontDestroyOnLoad (a scene change).</summary>
		public static void DestroyScene()
		{
			foreach (GameObject go in RootObjects()) if (!go.keepOnLoad) DestroyNow(go);
			destroyQueue.RemoveAll(p => p.Key.destroyed);
		}

		// ---- the frame ----
		static void RunStarts()
		{
			while (pendingStart.Count > 0)
			{
				var list = pendingStart.ToList();
				pendingStart.Clear();
				foreach (var b in list)
				{
					b.startQueued = false;
					if (b.destroyed || !b.on || b.started) continue;
					b.started = true;
					Call(b, "Start");
				}
			}
		}

		// Behaviours made during the loop are appended (their turn is the next frame); none is removed while messages run.
		static void Message(string name)
		{
			for (int i = 0, n = behaviours.Count; i < n; i++)
			{
				MonoBehaviour b = behaviours[i];
				if (b.on && b.started && !b.destroyed) Invoke(b, Pick(b.GetType(), name, null), null, false);
			}
		}

		/// <summary>Runs one frame: Start for new behaviours, FixedUpdate, Update, Invoke, coroutines, LateUpdate,
		/// end-of-frame coroutines, Destroy, a pending scene load; then the one-frame input is cleared.</summary>
		public static void Step()
		{
			if (InFrame) throw new InvalidOperationException("a frame is already running");
			InFrame = true;
			try
			{
				WWW.AwaitPending();
				Time.Advance();
				Input.BeginFrame();
				RunStarts();
				if (Time.timeScale > 0) Message("FixedUpdate");
				RunStarts();
				Message("Update");
				RunInvokes();
				CoroutineRunner.Resume(CoroutineRunner.Phase.Normal);
				SceneManager.Tick();
				Message("LateUpdate");
				CoroutineRunner.Resume(CoroutineRunner.Phase.EndOfFrame);
				RunDestroys();
				SceneManager.LoadPending();
				PlayerPrefs.Flush();
				Input.EndFrame();
				objects.RemoveAll(g => g.destroyed);
				behaviours.RemoveAll(b => b.destroyed);
			}
			finally { InFrame = false; }
		}

		/// <summary>Forgets the whole world (a fresh boot): objects, coroutines, invokes, time and input.</summary>
		public static void Reset()
		{
			foreach (var g in objects) { g.destroyed = true; foreach (var c in g.components) c.destroyed = true; }
			PlayerPrefs.Flush();
			objects.Clear(); behaviours.Clear(); pendingStart.Clear(); destroyQueue.Clear(); invokes.Clear(); deferred.Clear();
			defer = 0;
			CoroutineRunner.Clear();
			Time.Reset();
			Input.Reset();
			SceneManager.Reset();
			PlayerPrefs.Forget();
			SystemInfo.Forget();
		}
	}
}
