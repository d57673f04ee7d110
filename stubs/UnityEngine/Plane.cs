// Stand-in for the Unity engine (UnityEngine.Plane): plane by normal and distance.
namespace UnityEngine
{
	public struct Plane
	{
		public Vector3 normal { get; set; }
		public float distance { get; set; }
		public Plane(Vector3 inNormal, Vector3 inPoint) { normal = inNormal.normalized; distance = -Vector3.Dot(normal, inPoint); }
		public float GetDistanceToPoint(Vector3 p) => Vector3.Dot(normal, p) + distance;
	}
}
