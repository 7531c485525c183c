// Stand-in for UnityEngine.JsonUtility: the fields Unity serializes (public, or [SerializeField]; not
// [NonSerialized]), handed to Newtonsoft.Json. Like Unity, nested serializable objects and arrays are never null.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using Newtonsoft.Json;
using Newtonsoft.Json.Serialization;

namespace UnityEngine
{
	public static class JsonUtility
	{
		class FieldsOnly : DefaultContractResolver
		{
			protected override List<MemberInfo> GetSerializableMembers(Type objectType)
			{
				var list = new List<MemberInfo>();
				for (Type t = objectType; t != null && t != typeof(object); t = t.BaseType)
					list.AddRange(t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)
						.Where(SerializeField.Serialized));
				return list;
			}
			protected override JsonProperty CreateProperty(MemberInfo member, MemberSerialization memberSerialization)
			{
				JsonProperty p = base.CreateProperty(member, memberSerialization);
				p.Readable = p.Writable = true;
				return p;
			}
		}

		static readonly JsonSerializerSettings settings = new JsonSerializerSettings
		{
			ContractResolver = new FieldsOnly(),
			ObjectCreationHandling = ObjectCreationHandling.Replace,
			MissingMemberHandling = MissingMemberHandling.Ignore,
			NullValueHandling = NullValueHandling.Include,
		};

		public static T FromJson<T>(string json) { return (T)FromJson(json, typeof(T)); }
		public static object FromJson(string json, Type type)
		{
			if (string.IsNullOrEmpty(json)) return null;
			object o;
			// Newtonsoft also fills a top-level array or primitive type here, while Unity needs an
			// object type and throws ArgumentException otherwise.
			try { o = JsonConvert.DeserializeObject(json, type, settings); }
			catch (JsonException e) { throw new ArgumentException("JSON parse error: " + e.Message, e); }
			Fill(o, 0);
			return o;
		}

		// Unity's serializer leaves no serializable class, array or list null.
		static void Fill(object o, int depth)
		{
			if (o == null || depth > 7 || o is string || o.GetType().IsPrimitive) return;
			if (o is IList list) { foreach (object e in list) Fill(e, depth + 1); return; }
			for (Type t = o.GetType(); t != null && t != typeof(object); t = t.BaseType)
				foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly).Where(SerializeField.Serialized))
				{
					Type ft = f.FieldType;
					object v = f.GetValue(o);
					if (v == null)
					{
						if (ft.IsArray) v = Array.CreateInstance(ft.GetElementType(), 0);
						else if (SerializeField.IsList(ft)) v = Activator.CreateInstance(ft);
						else if (ft.IsClass && ft != typeof(string) && ft.IsDefined(typeof(SerializableAttribute), false) && !typeof(Object).IsAssignableFrom(ft) && ft.GetConstructor(Type.EmptyTypes) != null) v = Activator.CreateInstance(ft);
						if (v != null) f.SetValue(o, v);
					}
					if (v != null && !ft.IsValueType) Fill(v, depth + 1);
				}
		}
	}
}
