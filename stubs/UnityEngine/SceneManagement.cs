// Stand-in for UnityEngine.SceneManagement: a scene load destroys what is not kept, then asks the host
// (SceneManager.SceneBuilder) to build the scene of that name; its objects then wake up (Awake/OnEnable, Start).
using System;
using System.Collections.Generic;

namespace UnityEngine.SceneManagement
{
	public enum LoadSceneMode { Single = 0, Additive = 1 }

	public struct Scene
	{
		public string name { get; internal set; }
		public int buildIndex { get; internal set; }
		public bool isLoaded { get; internal set; }
		public bool IsValid() { return name != null; }
	}

	public static class SceneManager
	{
		/// <summary>Set by the host: builds the objects of the named scene.</summary>
		public static Action<string> SceneBuilder;
		/// <summary>Set by the host: scene names in build order (for loads by index).</summary>
		public static string[] BuildScenes = new string[0];

		static Scene active;
		static string pending;
		static LoadSceneMode pendingMode;
		static AsyncOperation pendingOp;
		static readonly List<KeyValuePair<AsyncOperation, string>> loading = new List<KeyValuePair<AsyncOperation, string>>();

		public static Scene GetActiveScene() { return active; }

		public static void LoadScene(int sceneBuildIndex) { LoadScene(BuildScenes[sceneBuildIndex]); }
		public static void LoadScene(string sceneName) { LoadScene(sceneName, LoadSceneMode.Single); }
		// The load happens at the end of the current frame (at once when no frame runs).
		public static void LoadScene(string sceneName, LoadSceneMode mode)
		{
			pending = sceneName; pendingMode = mode; pendingOp = null;
			if (!PlayerLoop.InFrame) LoadPending();
		}

		public static AsyncOperation LoadSceneAsync(int sceneBuildIndex) { return LoadSceneAsync(BuildScenes[sceneBuildIndex]); }
		public static AsyncOperation LoadSceneAsync(string sceneName) { return LoadSceneAsync(sceneName, LoadSceneMode.Single); }
		// Loads over a few frames (progress up to 0.9), then activates once allowSceneActivation is true.
		public static AsyncOperation LoadSceneAsync(string sceneName, LoadSceneMode mode)
		{
			var op = new AsyncOperation();
			loading.Add(new KeyValuePair<AsyncOperation, string>(op, sceneName));
			pendingMode = mode;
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
			if (pendingMode == LoadSceneMode.Single) PlayerLoop.DestroyScene();
			active = new Scene { name = name, buildIndex = Array.IndexOf(BuildScenes, name), isLoaded = true };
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
