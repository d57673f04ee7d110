// Stand-in for the Unity engine: UnityEngine.Object (identity, name, lifetime, "destroyed equals null").
using System;
using System.Collections.Generic;

namespace UnityEngine
{
	public class Object
	{
		static int s_nextId;
		internal int m_id = ++s_nextId;
		internal bool m_destroyed, m_destroyQueued;
		string m_name = "";

		public virtual string name { get { return m_name; } set { m_name = value ?? ""; } }
		public override string ToString() => name + " (" + GetType().FullName + ")";
		public override bool Equals(object o) => o is Object b ? this == b : o == null && !Alive(this);
		public override int GetHashCode() => m_id;

		internal static bool Alive(Object o) => (object)o != null && !o.m_destroyed;
		public static bool operator ==(Object a, Object b)
		{
			bool la = Alive(a), lb = Alive(b);
			if (!la || !lb) return !la && !lb && ((object)a == null || (object)b == null || ReferenceEquals(a, b));
			return ReferenceEquals(a, b);
		}
		public static bool operator !=(Object a, Object b) => !(a == b);
		public static implicit operator bool(Object o) => Alive(o);

		public static Object Instantiate(Object original) => Cloner.Clone(original, null, null);
		public static Object Instantiate(Object original, Vector3 position, Quaternion rotation) => Cloner.Clone(original, position, rotation);

		internal Object CloneShallow() { var o = (Object)MemberwiseClone(); o.m_id = ++s_nextId; return o; }

		public static void Destroy(Object obj) { if (Alive(obj)) EngineHost.QueueDestroy(obj); }
		public static void DestroyImmediate(Object obj) { if (!Alive(obj)) return; if (obj is GameObject g) EngineHost.NameMade(g.name); EngineHost.DestroyNow(obj); }
		/// <summary>
		/// Marks the root of the object's hierarchy to be kept even when the object is a child,
		/// unlike Unity, where DontDestroyOnLoad acts only on root objects and otherwise warns.
		/// </summary>
		public static void DontDestroyOnLoad(Object obj)
		{
			var go = obj as GameObject ?? (obj as Component)?.gameObject;
			if (Alive(go)) go.transform.root.gameObject.m_keep = true;
		}

		public static Object[] FindObjectsOfType(Type type)
		{
			var r = new List<Object>();
			foreach (var go in EngineHost.LiveObjects())
			{
				if (!go.activeInHierarchy) continue;
				if (type.IsInstanceOfType(go)) r.Add(go);
				foreach (var c in go.m_comps) if (type.IsInstanceOfType(c) && !c.m_destroyed) r.Add(c);
			}
			return r.ToArray();
		}
	}
}
