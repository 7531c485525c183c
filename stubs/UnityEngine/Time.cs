// Stand-in for UnityEngine.Time: a fixed frame step of 0.02 s of real time, scaled by timeScale.
namespace UnityEngine
{
	public static class Time
	{
		/// <summary>Real seconds per frame of the player loop.</summary>
		public const float step = 0.02f;
		static float scale = 1f;

		public static float timeScale
		{
			get { return scale; }
			set { if (value < 0) throw new System.ArgumentException("Time.timeScale can't be negative"); scale = value; }
		}
		public static float deltaTime { get { return step * scale; } }
		static double t, ut;
		public static float time { get { return (float)t; } }
		public static float unscaledTime { get { return (float)ut; } }
		public static float realtimeSinceStartup { get { return unscaledTime; } }
		public static int frameCount { get; private set; }

		// True once the time `at` is reached, give or take the float error of summed 0.02 steps.
		internal static bool Reached(float at) { return time >= at - 1e-4f; }

		internal static void Advance() { frameCount++; t += 0.02 * scale; ut += 0.02; }
		internal static void Reset() { scale = 1f; t = 0; ut = 0; frameCount = 0; }
	}
}
