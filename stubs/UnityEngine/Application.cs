// Stand-in for UnityEngine's device side: Application, SystemInfo, Screen, Input (touches and keys the host
// sets), TouchScreenKeyboard (text and done set by the host) and Debug (prints to the console).
using System;
using System.Collections.Generic;
using System.IO;

namespace UnityEngine
{
	public static class Application
	{
		static string dataPath;
		/// <summary>The data folder: set by the host; default GAME_DATA_DIR, else ./gamedata.</summary>
		public static string persistentDataPath
		{
			get
			{
				if (dataPath == null) persistentDataPath = Environment.GetEnvironmentVariable("GAME_DATA_DIR") ?? "./gamedata";
				return dataPath;
			}
			set { dataPath = Path.GetFullPath(value); Directory.CreateDirectory(dataPath); }
		}
		public static RuntimePlatform platform { get { return RuntimePlatform.Android; } }
		public static bool isPlaying { get { return true; } }
		public static int targetFrameRate { get; set; } = -1;
		public static ThreadPriority backgroundLoadingPriority { get; set; } = ThreadPriority.BelowNormal;
		public static void OpenURL(string url) { Console.WriteLine("[Application] OpenURL " + url); }
	}

	public static class SystemInfo
	{
		static string id;
		/// <summary>A GUID kept in the data folder (device_id), so it stays the same between runs; read once a boot.</summary>
		public static string deviceUniqueIdentifier
		{
			get
			{
				if (id != null) return id;
				string path = Path.Combine(Application.persistentDataPath, "device_id");
				if (!File.Exists(path)) File.WriteAllText(path, Guid.NewGuid().ToString("N"));
				return id = File.ReadAllText(path).Trim();
			}
		}
		internal static void Forget() { id = null; }
	}

	public static class Screen
	{
		public static int width { get; set; } = 720;
		public static int height { get; set; } = 1280;
		public static int sleepTimeout { get; set; } = SleepTimeout.SystemSetting;
	}

	public enum TouchPhase { Began = 0, Moved = 1, Stationary = 2, Ended = 3, Canceled = 4 }

	public struct Touch
	{
		public int fingerId { get; set; }
		public Vector2 position { get; set; }
		public TouchPhase phase { get; set; }
	}

	public enum KeyCode
	{
		None = 0, Return = 13, P = 112, Q = 113, KeypadEnter = 271
	}

	public static class Input
	{
		static Vector2? held;          // the host's held touch
		static Vector2? lastHeld;      // as of the previous frame
		static int finger;
		static Touch[] current = new Touch[0];
		static readonly HashSet<KeyCode> nextDown = new HashSet<KeyCode>();
		static readonly HashSet<KeyCode> down = new HashSet<KeyCode>();

		/// <summary>Host: hold a touch at this screen position from the next frame on (null lifts it).
		/// A held touch reads Began on its first frame, then Moved (a finger on glass never rests still); Ended when lifted.</summary>
		public static void HoldTouch(Vector2? position) { held = position; }
		/// <summary>Host: the key reads as pressed during the next frame.</summary>
		public static void PressKey(KeyCode key) { nextDown.Add(key); }

		internal static void BeginFrame()
		{
			down.Clear();
			down.UnionWith(nextDown);
			nextDown.Clear();
			if (held.HasValue)
			{
				bool began = !lastHeld.HasValue || lastHeld.Value != held.Value;
				if (began) finger++;
				current = new[] { new Touch { fingerId = finger, position = held.Value, phase = began ? TouchPhase.Began : TouchPhase.Moved } };
			}
			else if (lastHeld.HasValue)
				current = new[] { new Touch { fingerId = finger, position = lastHeld.Value, phase = TouchPhase.Ended } };
			else current = new Touch[0];
			lastHeld = held;
		}
		internal static void EndFrame() { down.Clear(); }
		internal static void Reset() { held = lastHeld = null; current = new Touch[0]; nextDown.Clear(); down.Clear(); }

		public static int touchCount { get { return current.Length; } }
		public static Touch GetTouch(int index) { return current[index]; }
		public static bool GetKeyDown(KeyCode key) { return down.Contains(key); }
	}

	public enum TouchScreenKeyboardType { Default = 0, ASCIICapable = 1, NumbersAndPunctuation = 2, URL = 3, NumberPad = 4, PhonePad = 5, NamePhonePad = 6, EmailAddress = 7 }

	public class TouchScreenKeyboard
	{
		public enum Status { Visible = 0, Done = 1, Canceled = 2, LostFocus = 3 }

		public static bool hideInput { get; set; }
		/// <summary>The keyboard opened last (the host types into it).</summary>
		public static TouchScreenKeyboard Last { get; private set; }

		public string text { get; set; }
		public bool active { get; set; }
		public bool done { get { return status == Status.Done; } }
		public bool wasCanceled { get { return status == Status.Canceled; } }
		public Status status { get; set; }

		public static TouchScreenKeyboard Open(string text) { return Open(text, TouchScreenKeyboardType.Default); }
		public static TouchScreenKeyboard Open(string text, TouchScreenKeyboardType keyboardType, bool autocorrection = true, bool multiline = false, bool secure = false, bool alert = false, string textPlaceholder = "")
		{
			Console.WriteLine("[TouchScreenKeyboard] Open \"" + text + "\" (" + textPlaceholder + ")");
			return Last = new TouchScreenKeyboard { text = text, active = true, status = Status.Visible };
		}

		/// <summary>Host: the player typed this text and pressed done.</summary>
		public void Type(string typed) { text = typed; status = Status.Done; active = false; }
	}

	public static class Debug
	{
		public static void Log(object message) { Console.WriteLine("[Log] " + message); }
		public static void Log(object message, Object context) { Log(message); }
		public static void LogWarning(object message) { Console.WriteLine("[Warning] " + message); }
		public static void LogWarning(object message, Object context) { LogWarning(message); }
		public static void LogError(object message) { Console.WriteLine("[Error] " + message); }
		public static void LogError(object message, Object context) { LogError(message); }
		public static void LogException(Exception exception) { Console.WriteLine("[Exception] " + exception); }
	}
}
