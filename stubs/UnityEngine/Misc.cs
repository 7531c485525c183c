// Stand-in for Unity's platform odds and ends: Analytics (logged), the Android Java bridge (logged,
// no device behind it), RuntimePlatform, SendMessageOptions, SleepTimeout, ThreadPriority.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
	// One place where the plain stand-ins print what they were asked.
	internal static class StandIn
	{
		internal static void Log(string line) { Console.WriteLine(line); }
	}

	public enum RuntimePlatform
	{
		OSXEditor = 0, OSXPlayer = 1, WindowsPlayer = 2, WindowsEditor = 7, IPhonePlayer = 8,
		Android = 11, LinuxPlayer = 13, LinuxEditor = 16, WebGLPlayer = 17
	}

	public enum SendMessageOptions { RequireReceiver = 0, DontRequireReceiver = 1 }

	public static class SleepTimeout
	{
		public const int NeverSleep = -1;
		public const int SystemSetting = -2;
	}

	public enum ThreadPriority { Low = 0, BelowNormal = 1, Normal = 2, High = 4 }

	// The Java bridge with no Java behind it: each call is logged and answers a stand-in object
	// (for AndroidJavaObject results), the field's full name (for strings) or the default value.
	public class AndroidJavaObject : IDisposable
	{
		protected readonly string className;
		public AndroidJavaObject(string className, params object[] args)
		{
			this.className = className;
			StandIn.Log("[Android] new " + className + "(" + Args(args) + ")");
		}
		protected AndroidJavaObject(string className, bool quiet) { this.className = className; }

		public void Call(string methodName, params object[] args) { Logged(methodName, args); }
		public T Call<T>(string methodName, params object[] args) { Logged(methodName, args); return Answer<T>(methodName); }
		public T CallStatic<T>(string methodName, params object[] args) { Logged(methodName, args); return Answer<T>(methodName); }
		public T GetStatic<T>(string fieldName) => Answer<T>(fieldName);
		public void Dispose() { }
		public override string ToString() => className;

		void Logged(string method, object[] args) { StandIn.Log("[Android] " + className + "." + method + "(" + Args(args) + ")"); }

		T Answer<T>(string member)
		{
			if (typeof(T) == typeof(string)) return (T)(object)(className + "." + member);
			if (typeof(AndroidJavaObject).IsAssignableFrom(typeof(T))) return (T)(object)new AndroidJavaObject(className + "." + member, true);
			return default(T);
		}

		static string Args(object[] args) => args == null ? "" : string.Join(", ", args.Select(a => a is string s ? "\"" + s + "\"" : a?.ToString() ?? "null"));
	}

	public class AndroidJavaClass : AndroidJavaObject
	{
		public AndroidJavaClass(string className) : base(className, true) { }
	}
}

namespace UnityEngine.Analytics
{
	public enum AnalyticsResult { Ok, NotInitialized, AnalyticsDisabled, TooManyItems, SizeLimitReached, TooManyRequests, InvalidData, UnsupportedPlatform }

	// No analytics service: each event is logged and accepted.
	public static class Analytics
	{
		public static AnalyticsResult CustomEvent(string customEventName, IDictionary<string, object> eventData)
		{
			StandIn.Log("[Analytics] " + customEventName + (eventData == null ? "" : " {" + string.Join(", ", eventData.Select(p => p.Key + "=" + p.Value)) + "}"));
			return AnalyticsResult.Ok;
		}

		public static AnalyticsResult Transaction(string productId, decimal amount, string currency)
		{
			StandIn.Log("[Analytics] Transaction " + productId + " " + amount + " " + currency);
			return AnalyticsResult.Ok;
		}
	}
}

// Namespace named by a `using` in the game; nothing of it is called.
namespace UnityEngine.SocialPlatforms
{
	public interface ILocalUser { }
}
