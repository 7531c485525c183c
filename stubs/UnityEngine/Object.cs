// Stand-in for UnityEngine.Object: names, ids, `== null` once destroyed, Instantiate (deep copy), Destroy, Find*.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Runtime.CompilerServices;

namespace UnityEngine
{
	public class Object
	{
		static int nextId;
		internal string m_name = "";
		internal bool destroyed;
		internal int id = ++nextId;

		public string name
		{
			get { return this is Component c && (object)c.gameObject != null ? c.gameObject.m_name : m_name; }
			set { if (this is Component c && (object)c.gameObject != null) c.gameObject.m_name = value; else m_name = value; }
		}
		public int GetInstanceID() { return id; }
		public override string ToString() { return name + " (" + GetType().FullName + ")"; }

		public static bool operator ==(Object a, Object b)
		{
			bool an = (object)a == null || a.destroyed, bn = (object)b == null || b.destroyed;
			if (an || bn) return an && bn;
			return ReferenceEquals(a, b);
		}
		public static bool operator !=(Object a, Object b) { return !(a == b); }
		public static implicit operator bool(Object o) { return o != null; }
		public override bool Equals(object o) { return o is Object ob ? this == ob : (o == null && destroyed); }
		public override int GetHashCode() { return id; }

		// ---- Destroy ----
		public static void Destroy(Object obj)
		{
			if ((object)obj == null || obj.destroyed) return;
			PlayerLoop.QueueDestroy(obj, Time.time);
		}
		public static void DontDestroyOnLoad(Object target)
		{
			GameObject go = target as GameObject ?? (target as Component)?.gameObject;
			if ((object)go != null) go.transform.root.gameObject.keepOnLoad = true;
		}

		// ---- Find ----
		public static T[] FindObjectsOfType<T>() where T : Object { return FindObjectsOfType(typeof(T)).Cast<T>().ToArray(); }
		public static Object[] FindObjectsOfType(Type type)
		{
			var list = new List<Object>();
			foreach (GameObject go in PlayerLoop.Objects())
			{
				if (!go.activeInHierarchy) continue;
				if (type.IsAssignableFrom(typeof(GameObject))) list.Add(go);
				foreach (Component c in go.components)
					if (!c.destroyed && type.IsInstanceOfType(c)) list.Add(c);
			}
			return list.ToArray();
		}

		// ---- Instantiate: a deep copy of the object tree with its components ----
		public static Object Instantiate(Object original) { return Clone(original, null, null); }
		public static Object Instantiate(Object original, Vector3 position, Quaternion rotation) { return Clone(original, position, rotation); }
		public static T Instantiate<T>(T original) where T : Object { return (T)Instantiate((Object)original); }
		public static T Instantiate<T>(T original, Vector3 position, Quaternion rotation) where T : Object { return (T)Instantiate((Object)original, position, rotation); }

		static Object Clone(Object original, Vector3? position, Quaternion? rotation)
		{
			if ((object)original == null || original.destroyed) throw new ArgumentException("The Object you want to instantiate is null.");
			GameObject srcRoot = original as GameObject ?? (original as Component)?.gameObject;
			if ((object)srcRoot == null)
			{
				// an asset (Sprite, AudioClip...): a shallow copy of its values
				var copy = (Object)CloneCopier.MemberwiseCopy(original);
				copy.m_name = original.m_name + "(Clone)";
				copy.id = ++nextId;
				return copy;
			}
			var map = new Dictionary<object, object>(ReferenceEqualityComparer.Instance);
			PlayerLoop.BeginDefer();
			GameObject root;
			try
			{
				root = CopyTree(srcRoot, map);
				root.m_name = srcRoot.m_name + "(Clone)";
				foreach (var pair in map.ToList())
					if (pair.Key is Component c && !(c is Transform)) CloneCopier.CopyFields(c, (Component)pair.Value, map);
				Transform t = root.transform;
				if (position.HasValue) t.position = position.Value;
				if (rotation.HasValue) t.rotation = rotation.Value;
			}
			finally { PlayerLoop.EndDefer(); }
			return original is GameObject ? root : (Object)map[original];
		}

		static GameObject CopyTree(GameObject src, Dictionary<object, object> map)
		{
			var go = new GameObject(src.m_name, src.transform.GetType() == typeof(RectTransform));
			map[src] = go;
			go.activeSelfValue = src.activeSelfValue;
			go.tag = src.tag;
			go.layer = src.layer;
			Transform st = src.transform, dt = go.transform;
			map[st] = dt;
			dt.localPosition = st.localPosition; dt.localRotation = st.localRotation; dt.localScale = st.localScale;
			if (st is RectTransform sr && dt is RectTransform dr) dr.CopyRect(sr);
			foreach (Component c in src.components)
			{
				if (c is Transform || c.destroyed) continue;
				var nc = (Component)CloneCopier.New(c.GetType());
				map[c] = nc;
				go.Attach(nc);
			}
			foreach (Transform child in st.children.ToList())
				CopyTree(child.gameObject, map).transform.SetParent(dt, false);
			return go;
		}
	}

	// Field copying for Instantiate, as Unity's serializer does: game scripts copy their serialized fields
	// (public or [SerializeField]); engine types copy all their values. References into the copied tree
	// point into the copy; others are kept. Lists/arrays are new; [Serializable] plain classes are copied.
	static class CloneCopier
	{
		static readonly Assembly engine = typeof(Object).Assembly;
		static readonly MethodInfo memberwise = typeof(object).GetMethod("MemberwiseClone", BindingFlags.Instance | BindingFlags.NonPublic);
		static readonly Dictionary<Type, FieldInfo[]> fieldCache = new Dictionary<Type, FieldInfo[]>();

		public static object MemberwiseCopy(object o) { return memberwise.Invoke(o, null); }

		public static object New(Type t)
		{
			try { return Activator.CreateInstance(t, true); }
			catch (MissingMethodException) { return RuntimeHelpers.GetUninitializedObject(t); }
		}

		static FieldInfo[] Fields(Type type)
		{
			lock (fieldCache)
			{
				if (fieldCache.TryGetValue(type, out var fs)) return fs;
				var list = new List<FieldInfo>();
				for (Type t = type; t != null && t != typeof(MonoBehaviour) && t != typeof(Behaviour) && t != typeof(Component) && t != typeof(Object) && t != typeof(object); t = t.BaseType)
					foreach (var f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
						if (t.Assembly == engine || (SerializeField.Serialized(f) && Serializable(f.FieldType))) list.Add(f);
				return fieldCache[type] = list.ToArray();
			}
		}

		// the field types Unity's serializer keeps
		static bool Serializable(Type t)
		{
			if (t.IsArray) return t.GetArrayRank() == 1 && !t.GetElementType().IsArray && Serializable(t.GetElementType());
			if (SerializeField.IsList(t)) return Serializable(t.GetGenericArguments()[0]);
			if (t.IsPrimitive || t.IsEnum || t == typeof(string) || typeof(Object).IsAssignableFrom(t) || t.Assembly == engine) return true;
			return t.IsDefined(typeof(SerializableAttribute), false) && !(t.Namespace ?? "").StartsWith("System") && !typeof(Delegate).IsAssignableFrom(t);
		}

		public static void CopyFields(object src, object dst, Dictionary<object, object> map)
		{
			if (src is Behaviour sb) ((Behaviour)dst).enabledValue = sb.enabledValue;
			foreach (var f in Fields(src.GetType())) f.SetValue(dst, Convert(f.GetValue(src), map));
		}

		static object Convert(object v, Dictionary<object, object> map)
		{
			if (v == null || v is string || v.GetType().IsPrimitive || v.GetType().IsEnum) return v;
			if (v is Object) return map.TryGetValue(v, out var m) ? m : v;
			if (v is Delegate) return null;
			if (map.TryGetValue(v, out var done)) return done;
			Type t = v.GetType();
			if (v is Array a)
			{
				var na = Array.CreateInstance(t.GetElementType(), a.Length);
				map[v] = na;
				for (int i = 0; i < a.Length; i++) na.SetValue(Convert(a.GetValue(i), map), i);
				return na;
			}
			if (v is IList list && t.IsGenericType)
			{
				var nl = (IList)Activator.CreateInstance(t);
				map[v] = nl;
				bool delegates = typeof(Delegate).IsAssignableFrom(t.GetGenericArguments()[0]);
				if (!delegates) foreach (var e in list) nl.Add(Convert(e, map));
				return nl;
			}
			// A struct is handed back as it is, so an Object reference inside a serialized struct
			// field still points into the original tree; Unity's serializer redirects such
			// references into the copy as well.
			if (t.IsValueType) return v;
			if (t.Assembly == engine || t.IsDefined(typeof(SerializableAttribute), false))
			{
				var copy = MemberwiseCopy(v);
				map[v] = copy;
				for (Type bt = t; bt != null && bt != typeof(object); bt = bt.BaseType)
					foreach (var f in bt.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
						if (!f.FieldType.IsPrimitive) f.SetValue(copy, Convert(f.GetValue(v), map));
				return copy;
			}
			return v;
		}
	}
}
