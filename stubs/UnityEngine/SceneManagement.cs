// Stand-in for UnityEngine.SceneManagement: a scene load destroys what is not kept, then asks the host
// (SceneManager.SceneBuilder) to build the scene of that name; its objects then wake up (Awake/OnEnable, Start).
using System;
using System.Collections.Generic;

namespace UnityEngine.SceneManagement
{
	// Single only: the game loads no scene additively.
	public enum LoadSceneMode { Single = 0 }

	public struct Scene
	{
		public string name { get; internal set; }
	}

	public static class SceneManager
	{
		/// <summary>Set by the host: builds the objects of the named scene.</summary>
		public static Action<string> SceneBuilder;

		static Scene active;
		static string pending;
		static AsyncOperation pendingOp;
		static readonly List<KeyValuePair<AsyncOperation, string>> loading = new List<KeyValuePair<AsyncOperation, string>>();

		public static Scene GetActiveScene() { return active; }

		// The load happens at the end of the current frame (at once when no frame runs).
		public static void LoadScene(string sceneName)
		{
			pending = sceneName; pendingOp = null;
			if (!PlayerLoop.InFrame) LoadPending();
		}

		// Loads over a few frames (progress up to 0.9), then activates once allowSceneActivation is true.
		public static AsyncOperation LoadSceneAsync(string sceneName, LoadSceneMode mode)
		{
			var op = new AsyncOperation();
			loading.Add(new KeyValuePair<AsyncOperation, string>(op, sceneName));
			return op;
		}

		internal static void Tick()
		{
			foreach (var p in loading.ToArray())
			{
				AsyncOperation op = p.Key;
				op.progress = Math.Min(0.9f, op.progress + 0.3f);
				if (op.progress >= 0.9f && op.allowSceneActivation && pending == null)
				{
					loading.Remove(p);
					pending = p.Value; pendingOp = op;
				}
			}
		}

		internal static void LoadPending()
		{
			if (pending == null) return;
			string name = pending;
			AsyncOperation op = pendingOp;
			pending = null; pendingOp = null;
			Console.WriteLine("[SceneManager] LoadScene " + name);
			PlayerLoop.DestroyScene();
			active = new Scene { name = name };
			PlayerLoop.BeginDefer();
			try
			{
				if (SceneBuilder != null) SceneBuilder(name);
				else Console.WriteLine("[SceneManager] no scene builder for " + name);
			}
			finally { PlayerLoop.EndDefer(); }
			op?.Complete();
		}

		internal static void Reset() { active = default(Scene); pending = null; pendingOp = null; loading.Clear(); }
	}
}
