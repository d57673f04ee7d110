// Stand-in for the Unity engine (UnityEngine.Collider kinds, Physics): shape settings only; there is no physics world.
namespace UnityEngine
{
	public class Collider : Component
	{
		public bool enabled { get; set; } = true;
	}

	public class BoxCollider : Collider
	{
		public Vector3 size { get; set; } = Vector3.one;
	}

	public class MeshCollider : Collider
	{
		public Mesh sharedMesh { get; set; }
	}

	public static class Physics
	{
		public const int DefaultRaycastLayers = -5;
		// no colliders are simulated, so a ray never hits anything
		public static bool Raycast(Ray ray, out RaycastHit hitInfo, float distance = float.PositiveInfinity, int layerMask = DefaultRaycastLayers) =>
			Raycast(ray.origin, ray.direction, out hitInfo, distance, layerMask);
		public static bool Raycast(Vector3 origin, Vector3 direction, out RaycastHit hitInfo, float distance = float.PositiveInfinity, int layerMask = DefaultRaycastLayers)
		{
			hitInfo = new RaycastHit();
			return false;
		}
	}
}
