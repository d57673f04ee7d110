// Stand-in for the Unity engine (UnityEngine.Ray, UnityEngine.RaycastHit).
namespace UnityEngine
{
	public struct Ray
	{
		Vector3 m_Dir;
		public Vector3 origin { get; set; }
		public Vector3 direction { get => m_Dir; set => m_Dir = value.normalized; }
		public Ray(Vector3 origin, Vector3 direction) { this.origin = origin; m_Dir = direction.normalized; }
		public Vector3 GetPoint(float d) => origin + m_Dir * d;
	}

	public struct RaycastHit
	{
		public Vector3 point { get; set; }
		public Vector3 normal { get; set; }
		public float distance { get; set; }
		public Collider collider { get; set; }
	}
}
