// Stand-in for the Unity engine (UnityEngine.Collider kinds, Physics): shape settings only; there is no physics world. A trigger
// contact is made by the host where one object is moved over another (a dragged UI item, Contact).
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

		// ---- host API (not Unity's), used by stubs/Player: a trigger contact between the colliders of two objects begins or ends
		// (an item dragged over another and back); each object's scripts get OnTriggerEnter or OnTriggerExit with the other's
		// collider, disabled ones too, as Unity sends them. An object without a collider makes no contact.
		public static void Contact(GameObject a, GameObject b, bool begins)
		{
			Collider ca = a.GetComponent<Collider>(), cb = b.GetComponent<Collider>();
			if (ca == null || cb == null) return;
			Trigger(a, cb, begins);
			Trigger(b, ca, begins);
		}

		static void Trigger(GameObject go, Collider other, bool begins)
		{
			string name = begins ? "OnTriggerEnter" : "OnTriggerExit";
			if (go.activeInHierarchy)
				foreach (Component c in go.m_comps.ToArray())
					if (c is MonoBehaviour mb && !mb.m_destroyed) EngineHost.Call(mb, name, other);
		}
	}
}
