// Stand-in for UnityEngine.Transform and RectTransform: the object tree; position = parent position + local
// position (no rotation or scale composition); rotation and scale kept as values.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
	public enum Space { World = 0, Self = 1 }

	public class Transform : Component
	{
		internal readonly List<Transform> children = new List<Transform>();
		Transform m_parent;

		public Vector3 localPosition { get; set; }
		public Quaternion localRotation { get; set; } = Quaternion.identity;
		public Vector3 localScale { get; set; } = Vector3.one;

		public Transform parent { get { return m_parent; } set { SetParent(value, true); } }
		public void SetParent(Transform p) { SetParent(p, true); }
		public void SetParent(Transform p, bool worldPositionStays)
		{
			if ((object)p == m_parent) return;
			for (Transform t = p; (object)t != null; t = t.m_parent)
				if (t == this) return;
			Vector3 world = position;
			if ((object)m_parent != null) m_parent.children.Remove(this);
			m_parent = p;
			if ((object)p != null) p.children.Add(this);
			if (worldPositionStays) position = world;
			PlayerLoop.RefreshTree(gameObject);
		}
		public Transform root { get { Transform t = this; while ((object)t.m_parent != null) t = t.m_parent; return t; } }

		public Vector3 position
		{
			get { return (object)m_parent == null ? localPosition : m_parent.position + localPosition; }
			set { localPosition = (object)m_parent == null ? value : value - m_parent.position; }
		}
		public Quaternion rotation { get { return localRotation; } set { localRotation = value; } }

		// a local direction turned by the z angle (the game is 2D)
		Vector3 Turn(Vector3 v)
		{
			double a = localRotation.eulerAngles.z * Math.PI / 180.0;
			float c = (float)Math.Cos(a), s = (float)Math.Sin(a);
			return new Vector3(v.x * c - v.y * s, v.x * s + v.y * c, v.z);
		}
		public void Translate(Vector3 translation) { Translate(translation, Space.Self); }
		public void Translate(Vector3 translation, Space relativeTo)
		{
			// Space.Self turns the step by this transform's own z angle alone, while Unity turns
			// it by the world rotation, which includes every parent's rotation: with a parent at
			// 90 degrees and a child at 0, a step of (1,0,0) moves the child along world x here,
			// and along world y in Unity.
			position = position + (relativeTo == Space.Self ? Turn(translation) : translation);
		}
		public void Translate(float x, float y, float z) { Translate(new Vector3(x, y, z), Space.Self); }
		public void Translate(float x, float y, float z, Space relativeTo) { Translate(new Vector3(x, y, z), relativeTo); }

		// ---- children ----
		public int childCount { get { return children.Count; } }
		public Transform Find(string n)
		{
			Transform t = this;
			foreach (string part in n.Split('/'))
			{
				Transform found = null;
				foreach (Transform c in t.children) if (c.name == part) { found = c; break; }
				if ((object)found == null) return null;
				t = found;
			}
			return t;
		}
	}

	// anchoredPosition is the local x/y (anchors at the parent's pivot); offsets follow Unity's relations.
	public sealed class RectTransform : Transform
	{
		public Vector2 sizeDelta { get; set; } = new Vector2(100, 100);
		public Vector2 pivot { get; set; } = new Vector2(0.5f, 0.5f);

		public Vector2 anchoredPosition
		{
			get { return new Vector2(localPosition.x, localPosition.y); }
			set { localPosition = new Vector3(value.x, value.y, localPosition.z); }
		}
		public Rect rect
		{
			get { Vector2 s = sizeDelta, p = pivot; return new Rect(-p.x * s.x, -p.y * s.y, s.x, s.y); }
		}
		public Vector2 offsetMin
		{
			get { Vector2 a = anchoredPosition, s = sizeDelta, p = pivot; return new Vector2(a.x - s.x * p.x, a.y - s.y * p.y); }
			set
			{
				Vector2 o = offsetMin, s = sizeDelta, p = pivot, a = anchoredPosition;
				float dx = value.x - o.x, dy = value.y - o.y;
				sizeDelta = new Vector2(s.x - dx, s.y - dy);
				anchoredPosition = new Vector2(a.x + dx * (1 - p.x), a.y + dy * (1 - p.y));
			}
		}
		public Vector2 offsetMax
		{
			get { Vector2 a = anchoredPosition, s = sizeDelta, p = pivot; return new Vector2(a.x + s.x * (1 - p.x), a.y + s.y * (1 - p.y)); }
			set
			{
				Vector2 o = offsetMax, s = sizeDelta, p = pivot, a = anchoredPosition;
				float dx = value.x - o.x, dy = value.y - o.y;
				sizeDelta = new Vector2(s.x + dx, s.y + dy);
				anchoredPosition = new Vector2(a.x + dx * p.x, a.y + dy * p.y);
			}
		}

		internal void CopyRect(RectTransform r)
		{
			sizeDelta = r.sizeDelta; pivot = r.pivot;
		}
	}
}
