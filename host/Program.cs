// The start: does Unity's part for the game. It builds the scenes by name (Scenes.cs), loads sce_splash,
// runs the player loop (UnityEngine.PlayerLoop) and takes input commands, one per line, on standard input.
//
// Settings: GAME_DATA_DIR (the data folder, Application.persistentDataPath; default ./gamedata);
// http_proxy (read by the WWW stand-in: where the game's requests go; a request in flight is
// answered before the next frame runs).
//
// Commands:
//   frames N             run N frames (one frame = 0.02 s)
//   wait SECONDS         run frames for that many real seconds
//   tap Type.Method [args]  call that public method on the scene's object of that type (a button's onClick);
//                        args are converted to the parameter types (numbers, true/false, enum names);
//                        Type.field[.field...].Method: on the object those fields (name or name[i]) lead to;
//                        Type[i]...: on the i-th active object of that type (from 0), as a row of a list
//                        Type.field: press the Button that field holds (its onClick runs if it is active and interactable)
//   touch left|right|none   hold a touch on the left/right half of the screen from now on (none lifts it)
//   key NAME             the key (KeyCode name) is down during one frame; that frame runs
//   type TEXT            the open TouchScreenKeyboard gets TEXT and done; each active InputField gets
//                        TEXT and its onEndEdit
//   contact TAG          the player car (tag PlayerCar) meets an object with that tag (OnTriggerEnter2D)
//   show                 print each active object that shows text, with its text
//   quit                 stop (also at the end of input)
// Output: the game's Debug.Log lines, the stand-ins' logs, and what show prints.
//
// API for tests (GameHost): Boot(dataDir), Frames(n), Wait(seconds), Until(condition, maxSeconds),
// Run(commandLine) (returns what the command printed), Find<T>() / Find(typeName) (the scene's object,
// inactive ones too), Show().
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.SceneManagement;
using Object = UnityEngine.Object;

public static class GameHost
{
	/// <summary>The game's assembly (Game.dll).</summary>
	public static readonly Assembly Game = typeof(GameController).Assembly;
	static Dictionary<FieldInfo, object> statics;

	/// <summary>A fresh start: the world is emptied, the game's static fields go back to their values at the
	/// first boot, the data folder is set when given (else it stays: at first GAME_DATA_DIR, else ./gamedata),
	/// and sce_splash is loaded.</summary>
	public static void Boot(string dataDir = null)
	{
		PlayerLoop.Reset();
		RestoreStatics();
		if (dataDir != null) Application.persistentDataPath = dataDir;
		SceneManager.SceneBuilder = Scenes.Build;
		SceneManager.LoadScene("sce_splash");
	}

	public static void Frames(int n) { for (int i = 0; i < n; i++) PlayerLoop.Step(); }
	public static void Wait(float seconds) { Frames((int)Math.Ceiling(seconds / Time.step - 1e-4)); }

	/// <summary>Runs frames until the condition holds (true) or maxSeconds of game time pass (false).</summary>
	public static bool Until(Func<bool> condition, float maxSeconds)
	{
		for (int i = 0; i * Time.step < maxSeconds; i++)
		{
			if (condition()) return true;
			PlayerLoop.Step();
		}
		return condition();
	}

	/// <summary>The scene's object of that type (active first; inactive ones too), or with an index the
	/// index-th active one.</summary>
	public static T Find<T>() where T : Object { return (T)Find(typeof(T)); }
	public static Component Find(string typeName) { Type t = GameType(typeName); return t == null ? null : (Component)Find(t); }
	internal static Object Find(Type t, int index = -1)
	{
		Component[] all = PlayerLoop.AllObjects().SelectMany(g => g.GetComponents(t)).ToArray();
		if (index >= 0) return all.Where(c => c.gameObject.activeInHierarchy).ElementAtOrDefault(index);
		return all.FirstOrDefault(c => c.gameObject.activeInHierarchy) ?? all.FirstOrDefault();
	}

	public static Type GameType(string name) { return Game.GetType(name) ?? typeof(Object).Assembly.GetType("UnityEngine." + name); }

	/// <summary>Each active object showing text (a UI Text with text), as "name: text" lines.</summary>
	public static string Show()
	{
		var lines = new List<string>();
		foreach (GameObject go in PlayerLoop.AllObjects())
		{
			if (!go.activeInHierarchy) continue;
			foreach (var t in go.GetComponents<UnityEngine.UI.Text>())
				if (t.enabled && !string.IsNullOrEmpty(t.text)) lines.Add(go.name + ": " + t.text);
		}
		return string.Join("\n", lines);
	}

	/// <summary>Runs one input command; returns what it printed (show), else "".</summary>
	public static string Run(string commandLine)
	{
		string line = commandLine.Trim();
		if (line == "" || line.StartsWith("#")) return "";
		int sp = line.IndexOf(' ');
		string cmd = sp < 0 ? line : line.Substring(0, sp), rest = sp < 0 ? "" : line.Substring(sp + 1).Trim();
		switch (cmd)
		{
			case "frames": Frames(int.Parse(rest)); return "";
			case "wait": Wait(float.Parse(rest, CultureInfo.InvariantCulture)); return "";
			case "tap": Tap(rest); return "";
			case "touch":
				Input.HoldTouch(rest == "left" ? new Vector2(Screen.width * 0.25f, Screen.height * 0.3f)
					: rest == "right" ? new Vector2(Screen.width * 0.75f, Screen.height * 0.3f) : (Vector2?)null);
				return "";
			case "key": Input.PressKey((KeyCode)Enum.Parse(typeof(KeyCode), rest, true)); PlayerLoop.Step(); return "";
			case "type": Type(rest); return "";
			case "contact": Contact(rest); return "";
			case "show": string s = Show(); Console.WriteLine(s == "" ? "[show] (no text)" : s); return s;
			default: Console.WriteLine("[host] unknown command: " + line); return "";
		}
	}

	static void Tap(string rest)
	{
		string[] parts = rest.Split(new[] { ' ' }, 2);
		string[] path = parts[0].Split('.');
		int br = path[0].IndexOf('['), index = br < 0 ? -1 : int.Parse(path[0].Substring(br + 1).TrimEnd(']'));
		if (br > 0) path[0] = path[0].Substring(0, br); // Type[i]: the i-th active object of that type
		int k = 1;
		while (k < path.Length - 1 && GameType(string.Join(".", path, 0, k)) == null) k++;
		string typeName = string.Join(".", path, 0, k), method = path[path.Length - 1];
		Type type = GameType(typeName);
		object target = type == null ? null : Find(type, index);
		if (target == null) { Console.WriteLine("[host] no object of type " + typeName); return; }
		// fields on the way (name or name[i]) lead to the object that the button's onClick holds
		for (int i = k; i < path.Length - 1 && target != null; i++) target = Member(target, path[i]);
		if (Member(target, method) is UnityEngine.UI.Button button)
		{
			bool live = button.interactable && button.gameObject.activeInHierarchy;
			Console.WriteLine("[host] tap " + parts[0] + (live ? "" : ": not active or not interactable"));
			if (live) button.onClick.Invoke();
			return;
		}
		string[] args = parts.Length > 1 ? parts[1].Split(new[] { ' ' }, StringSplitOptions.RemoveEmptyEntries) : new string[0];
		MethodInfo m = target?.GetType().GetMethods(BindingFlags.Instance | BindingFlags.Public)
			.Where(x => x.Name == method).OrderBy(x => x.GetParameters().Length == args.Length ? 0 : 1).FirstOrDefault();
		if (m == null) { Console.WriteLine("[host] no method " + rest); return; }
		ParameterInfo[] ps = m.GetParameters();
		if (ps.Length == 1 && ps[0].ParameterType == typeof(string) && parts.Length > 1) args = new[] { parts[1] };
		object[] values = ps.Select((p, i) => i < args.Length ? Convert(args[i], p.ParameterType) : p.DefaultValue).ToArray();
		Console.WriteLine("[host] tap " + parts[0] + (args.Length > 0 ? " " + string.Join(" ", args) : ""));
		object r;
		try { r = m.Invoke(target, values); }
		catch (TargetInvocationException e) { Debug.LogException(e.InnerException); return; }
		if (r is IEnumerator routine && target is MonoBehaviour mb) mb.StartCoroutine(routine);
	}

	// The value of a public field or property, as a scene's onClick reaches only public members: name, or
	// name[i] for an entry of an array or list (null when absent).
	static object Member(object o, string name)
	{
		int br = name.IndexOf('[');
		string n = br < 0 ? name : name.Substring(0, br);
		const BindingFlags all = BindingFlags.Instance | BindingFlags.Public;
		object v = o?.GetType().GetField(n, all)?.GetValue(o) ?? o?.GetType().GetProperty(n, all)?.GetValue(o);
		return br < 0 || !(v is IList l) ? v : l[int.Parse(name.Substring(br + 1).TrimEnd(']'))];
	}

	static object Convert(string s, Type t)
	{
		if (t.IsEnum) return Enum.Parse(t, s, true);
		if (t == typeof(string)) return s;
		return System.Convert.ChangeType(s, t, CultureInfo.InvariantCulture);
	}

	static void Type(string text)
	{
		TouchScreenKeyboard k = TouchScreenKeyboard.Last;
		if (k != null && k.status == TouchScreenKeyboard.Status.Visible) k.Type(text);
		foreach (GameObject go in PlayerLoop.AllObjects())
			foreach (var f in go.GetComponents<UnityEngine.UI.InputField>())
				if (go.activeInHierarchy)
				{
					f.text = text;
					f.onEndEdit.Invoke(text);
				}
		Console.WriteLine("[host] type " + text);
	}

	// The player car's trigger meets the active object with that tag nearest to it (or a new one).
	static void Contact(string tag)
	{
		GameObject car = GameObject.FindGameObjectWithTag("PlayerCar");
		if (car == null) { Console.WriteLine("[host] no player car"); return; }
		GameObject other = GameObject.FindGameObjectsWithTag(tag).Where(g => g != car)
			.OrderBy(g => (g.transform.position - car.transform.position).sqrMagnitude).FirstOrDefault();
		if (other == null) { other = new GameObject(tag); other.tag = tag; }
		Collider2D col = other.GetComponent<Collider2D>() ?? other.AddComponent<Collider2D>();
		Console.WriteLine("[host] contact " + tag + " (" + other.name + ")");
		car.SendMessage("OnTriggerEnter2D", col, SendMessageOptions.DontRequireReceiver);
	}

	// The game's statics as they were at the first boot, so each boot starts like a fresh process.
	static void RestoreStatics()
	{
		if (statics == null)
		{
			statics = new Dictionary<FieldInfo, object>();
			foreach (Type t in Game.GetTypes())
			{
				if (t.ContainsGenericParameters) continue;
				System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(t.TypeHandle);
				foreach (FieldInfo f in t.GetFields(BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
					if (!f.IsLiteral && !f.IsInitOnly) statics[f] = Snapshot(f.GetValue(null));
			}
			return;
		}
		foreach (var p in statics) p.Key.SetValue(null, Snapshot(p.Value));
	}

	// collections are copied (one level), so restoring gives back their first contents
	static object Snapshot(object v)
	{
		if (v is Array a) return a.Clone();
		if (v is IList l && v.GetType().IsGenericType) { var c = (IList)Activator.CreateInstance(v.GetType()); foreach (var e in l) c.Add(e); return c; }
		if (v is IDictionary d && v.GetType().IsGenericType) { var c = (IDictionary)Activator.CreateInstance(v.GetType()); foreach (DictionaryEntry e in d) c.Add(e.Key, e.Value); return c; }
		return v;
	}
}

public static class Program
{
	public static void Main(string[] args)
	{
		GameHost.Boot();
		string line;
		while ((line = Console.ReadLine()) != null)
		{
			if (line.Trim() == "quit") break;
			try { GameHost.Run(line); }
			catch (Exception e) { Console.WriteLine("[host] " + line.Trim() + ": " + e.Message); }
		}
		PlayerPrefs.Save();
	}
}
