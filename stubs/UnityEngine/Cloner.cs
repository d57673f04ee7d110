// Stand-in for the Unity engine: what Object.Instantiate does (copy of a GameObject tree and its serialized fields, references into the tree re-pointed).
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	static class Cloner
	{
		const BindingFlags Inst = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly;
		static readonly Dictionary<Type, FieldInfo[]> s_fields = new Dictionary<Type, FieldInfo[]>();

		internal static Object Clone(Object original, Vector3? pos, Quaternion? rot)
		{
			if (!Object.Alive(original)) throw new ArgumentException("The Object you want to instantiate is null.");
			var srcGo = original as GameObject ?? (original as Component)?.m_go;
			// Other objects get a MemberwiseClone here, so the copy keeps the original's name and
			// shares its reference fields, such as a Material's property table. Unity instead
			// makes a separate copy whose name ends in "(Clone)".
			if (srcGo == null) return original.CloneShallow();
			var map = new Dictionary<Object, Object>();
			var go = Copy(srcGo, null, map);
			foreach (var kv in map) if (kv.Key is Component c && !(c is Transform)) CopyFields(c, (Component)kv.Value, map);
			go.m_transform.position = pos ?? srcGo.m_transform.position;
			go.m_transform.rotation = rot ?? srcGo.m_transform.rotation;
			go.name = srcGo.name + "(Clone)";
			if (go.m_placeholder) { go.m_activeSelf = true; go.m_from = srcGo.m_transform.m_parent; }	// a blank object stands for a prefab, whose copies come out active
			if (go.activeInHierarchy) EngineHost.ActivationChanged(go, true);
			return map[original];
		}

		static GameObject Copy(GameObject src, Transform parent, Dictionary<Object, Object> map)
		{
			var go = new GameObject(src.name) { layer = src.layer, tag = src.tag };
			go.m_activeSelf = src.m_activeSelf;
			go.m_placeholder = src.m_placeholder;
			map[src] = go;
			var t = go.m_transform;
			map[src.m_transform] = t;
			t.localPosition = src.m_transform.localPosition;
			t.localRotation = src.m_transform.localRotation;
			t.localScale = src.m_transform.localScale;
			if (parent != null) { t.m_parent = parent; parent.m_children.Add(t); }
			foreach (var c in src.m_comps)
			{
				if (c is Transform || c.m_destroyed) continue;
				var n = (Component)Activator.CreateInstance(c.GetType(), true);
				n.m_go = go;
				go.m_comps.Add(n);
				map[c] = n;
			}
			foreach (var ch in src.m_transform.m_children) Copy(ch.m_go, t, map);
			return go;
		}

		// Serialized fields of a script: public or [SerializeField], not [NonSerialized]; base classes up to MonoBehaviour.
		internal static FieldInfo[] SerializedFields(Type type)
		{
			lock (s_fields)
			{
				if (s_fields.TryGetValue(type, out var r)) return r;
				var l = new List<FieldInfo>();
				bool engine = !typeof(MonoBehaviour).IsAssignableFrom(type) && typeof(Component).IsAssignableFrom(type);
				for (var t = type; t != null && t != typeof(MonoBehaviour) && t != typeof(Behaviour) && t != typeof(Component) && t != typeof(object); t = t.BaseType)
					foreach (var f in t.GetFields(Inst))
						if (engine || (!f.IsNotSerialized && (f.IsPublic || f.IsDefined(typeof(SerializeField))) && !typeof(Delegate).IsAssignableFrom(f.FieldType)))
							l.Add(f);
				return s_fields[type] = l.ToArray();
			}
		}

		static void CopyFields(object src, object dst, Dictionary<Object, Object> map)
		{
			if (src is Behaviour b) ((Behaviour)dst).m_enabled = b.m_enabled;
			bool engine = !(src is MonoBehaviour);
			foreach (var f in SerializedFields(src.GetType()))
			{
				var v = Conv(f.GetValue(src), map, engine, 0, out bool ok);
				if (ok && !f.IsInitOnly) f.SetValue(dst, v);
			}
		}

		// A field value as Unity's serializer would carry it over; ok=false where Unity does not serialize the value (the copy keeps its own default).
		static object Conv(object v, Dictionary<Object, Object> map, bool engine, int depth, out bool ok)
		{
			ok = true;
			if (v == null || v is string || v.GetType().IsPrimitive || v.GetType().IsEnum) return v;
			if (v is Object o) return o != null && map.TryGetValue(o, out var m) ? m : v;
			var t = v.GetType();
			if (t.IsValueType) return v;
			if (v is Array a)
			{
				var n = Array.CreateInstance(t.GetElementType(), a.Length);
				for (int i = 0; i < a.Length; i++) { var e = Conv(a.GetValue(i), map, engine, depth + 1, out ok); if (!ok) return engine ? v : null; n.SetValue(e, i); }
				return n;
			}
			if (t.IsGenericType && t.GetGenericTypeDefinition() == typeof(List<>))
			{
				var n = (IList)Activator.CreateInstance(t);
				foreach (var e in (IList)v) { var x = Conv(e, map, engine, depth + 1, out ok); if (!ok) return engine ? v : null; n.Add(x); }
				return n;
			}
			if (t.IsSerializable && !typeof(Delegate).IsAssignableFrom(t) && !(v is IDictionary) && depth < 7 && t.GetConstructor(Type.EmptyTypes) != null)
			{
				var n = Activator.CreateInstance(t);
				for (var bt = t; bt != null && bt != typeof(object); bt = bt.BaseType)
					foreach (var f in bt.GetFields(Inst))
						if (!f.IsNotSerialized && (f.IsPublic || f.IsDefined(typeof(SerializeField))))
						{ var x = Conv(f.GetValue(v), map, engine, depth + 1, out bool fok); if (fok) f.SetValue(n, x); }
				return n;
			}
			ok = engine;
			return v;
		}
	}
}
