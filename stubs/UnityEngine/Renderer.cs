// Stand-in for the Unity engine (UnityEngine.Renderer and its kinds, Mesh): keep materials, meshes and settings; draw nothing.
using System;

namespace UnityEngine
{
	public class Renderer : Component
	{
		Material[] m_Mats = new Material[0];
		Renderer m_InstancedFor; // the renderer m_Mats were copied for; a clone made by Instantiate makes its own copies
		public bool enabled { get; set; } = true;
		// nothing culls here: a renderer counts as seen while it is on and its object is active
		public bool isVisible => enabled && gameObject.activeInHierarchy;

		public Material[] sharedMaterials
		{
			get => (Material[])m_Mats.Clone();
			set { m_Mats = value == null ? new Material[0] : (Material[])value.Clone(); m_InstancedFor = null; }
		}
		public Material sharedMaterial
		{
			get => m_Mats.Length > 0 ? m_Mats[0] : null;
			set { m_Mats = m_Mats.Length > 0 ? (Material[])m_Mats.Clone() : new Material[1]; m_Mats[0] = value; m_InstancedFor = null; }
		}
		// first access gives this renderer its own copies of the shared materials, as Unity does
		public Material[] materials
		{
			get
			{
				if (m_InstancedFor != this)
				{
					m_Mats = Array.ConvertAll(m_Mats, m => m == null ? null : new Material(m) { name = m.name + " (Instance)" });
					m_InstancedFor = this;
				}
				return (Material[])m_Mats.Clone();
			}
			set { sharedMaterials = value; m_InstancedFor = this; }
		}
		public Material material
		{
			get { Material[] a = materials; return a.Length > 0 ? a[0] : null; }
			set { sharedMaterial = value; m_InstancedFor = this; }
		}
	}

	public class MeshRenderer : Renderer { }

	public class SkinnedMeshRenderer : Renderer
	{
		public Transform[] bones { get; set; } = new Transform[0];
		public Mesh sharedMesh { get; set; }
		public bool updateWhenOffscreen { get; set; }
	}

	public class LineRenderer : Renderer
	{
		Vector3[] m_Points = new Vector3[0];
		public bool useWorldSpace { get; set; } = true;
		public void SetVertexCount(int count) { Array.Resize(ref m_Points, Math.Max(0, count)); }
		public void SetPosition(int index, Vector3 position)
		{
			if (index < 0 || index >= m_Points.Length) throw new IndexOutOfRangeException("LineRenderer.SetPosition index out of bounds!");
			m_Points[index] = position;
		}
	}

	public class Mesh : Object
	{
		public Vector3[] vertices { get; set; } = new Vector3[0];
		public int[] triangles { get; set; } = new int[0];
		public Bounds bounds { get; set; }

		public void RecalculateBounds()
		{
			Vector3[] v = vertices;
			if (v.Length == 0) { bounds = new Bounds(); return; }
			Bounds b = new Bounds(v[0], Vector3.zero);
			foreach (Vector3 p in v) b.Encapsulate(p);
			bounds = b;
		}
	}
}
