// Stand-in for the Unity engine: UnityEngine.Transform (hierarchy, local/world TRS, path lookup).
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
	public class Transform : Component, IEnumerable
	{
		internal Transform m_parent;
		internal readonly List<Transform> m_children = new List<Transform>();
		Vector3 m_lp, m_ls = Vector3.one;
		Quaternion m_lr = Quaternion.identity;

		internal Transform() { }

		public Transform parent
		{
			get { return m_parent; }
			set { SetParent(value, true); }
		}
		public void SetParent(Transform p, bool worldPositionStays = true)
		{
			if (p == m_parent) return;
			for (var t = p; t != null; t = t.m_parent) if (t == this) return;
			bool was = m_go.activeInHierarchy;
			Vector3 pos = position, sc = lossyScale;
			Quaternion rot = rotation;
			m_parent?.m_children.Remove(this);
			m_parent = p;
			p?.m_children.Add(this);
			if (worldPositionStays)
			{
				position = pos; rotation = rot;
				Vector3 ps = p == null ? Vector3.one : p.lossyScale;
				m_ls = new Vector3(Div(sc.x, ps.x), Div(sc.y, ps.y), Div(sc.z, ps.z));
			}
			if (was != m_go.activeInHierarchy) EngineHost.ActivationChanged(m_go, !was);
		}
		static float Div(float a, float b) => b == 0f ? 0f : a / b;

		internal Transform root { get { var t = this; while (t.m_parent != null) t = t.m_parent; return t; } }
		public int childCount => m_children.Count;
		public int GetChildCount() => m_children.Count;
		public Transform GetChild(int index) => m_children[index];
		/// <summary>
		/// This stub enumerates a copy of the child list, so reparenting children inside a foreach
		/// does not disturb the loop. Unity's enumerator instead reads children live by index.
		/// </summary>
		public IEnumerator GetEnumerator() => m_children.ToArray().GetEnumerator();
		public void DetachChildren() { foreach (var c in m_children.ToArray()) c.parent = null; }

		/// <summary>
		/// When no child matches the path, a placeholder object that is not destroyed gets children
		/// from EngineHost.BlankChildren. Unity returns null for a missing path.
		/// </summary>
		public Transform Find(string name) => Find(this, name.Split('/'), 0) ?? (m_go.m_placeholder && !m_go.m_destroyed ? EngineHost.BlankChildren(this, name.Split('/'), 0) : null);
		public Transform FindChild(string name) => Find(name);
		static Transform Find(Transform t, string[] parts, int i)
		{
			if (i == parts.Length) return t;
			foreach (var c in t.m_children)
				if (c.m_go.name == parts[i]) { var r = Find(c, parts, i + 1); if (r != null) return r; }
			return null;
		}

		public Vector3 localPosition { get { return m_lp; } set { m_lp = value; } }
		public Quaternion localRotation { get { return m_lr; } set { m_lr = value; } }
		public Vector3 localScale { get { return m_ls; } set { m_ls = value; } }
		public Vector3 position
		{
			get { return m_parent == null ? m_lp : m_parent.TransformPoint(m_lp); }
			set { m_lp = m_parent == null ? value : m_parent.InverseTransformPoint(value); }
		}
		public Quaternion rotation
		{
			get { return m_parent == null ? m_lr : m_parent.rotation * m_lr; }
			set { m_lr = m_parent == null ? value : Quaternion.Inverse(m_parent.rotation) * value; }
		}
		public Vector3 eulerAngles { get { return rotation.eulerAngles; } set { rotation = Quaternion.Euler(value); } }
		Vector3 lossyScale => m_parent == null ? m_ls : Vector3.Scale(m_parent.lossyScale, m_ls);
		public Vector3 forward => rotation * Vector3.forward;
		public Vector3 up => rotation * Vector3.up;

		public Vector3 TransformPoint(Vector3 p)
		{
			p = m_lp + m_lr * Vector3.Scale(m_ls, p);
			return m_parent == null ? p : m_parent.TransformPoint(p);
		}
		public Vector3 InverseTransformPoint(Vector3 p)
		{
			if (m_parent != null) p = m_parent.InverseTransformPoint(p);
			p = Quaternion.Inverse(m_lr) * (p - m_lp);
			return new Vector3(Div(p.x, m_ls.x), Div(p.y, m_ls.y), Div(p.z, m_ls.z));
		}

		public Matrix4x4 worldToLocalMatrix
		{
			get
			{
				Vector3 o = InverseTransformPoint(Vector3.zero), x = InverseTransformPoint(Vector3.right) - o, y = InverseTransformPoint(Vector3.up) - o, z = InverseTransformPoint(Vector3.forward) - o;
				var m = Matrix4x4.identity;
				m.m00 = x.x; m.m10 = x.y; m.m20 = x.z; m.m01 = y.x; m.m11 = y.y; m.m21 = y.z;
				m.m02 = z.x; m.m12 = z.y; m.m22 = z.z; m.m03 = o.x; m.m13 = o.y; m.m23 = o.z;
				return m;
			}
		}

		public void Translate(float x, float y, float z) => position += rotation * new Vector3(x, y, z);
		public void Rotate(Vector3 eulerAngles) => Rotate(eulerAngles, Space.Self);
		public void Rotate(Vector3 eulerAngles, Space relativeTo)
		{
			var q = Quaternion.Euler(eulerAngles);
			if (relativeTo == Space.Self) m_lr = m_lr * q; else rotation = q * rotation;
		}
		public void Rotate(Vector3 axis, float angle) => m_lr = m_lr * Quaternion.AngleAxis(angle, axis);
		public void LookAt(Vector3 worldPosition) => LookAt(worldPosition, Vector3.up);
		public void LookAt(Vector3 worldPosition, Vector3 worldUp)
		{
			var d = worldPosition - position;
			if (d.sqrMagnitude > 0f) rotation = Quaternion.LookRotation(d, worldUp);
		}
	}
}
