// Stand-in for the Unity engine (UnityEngine.Light, UnityEngine.Projector): settings holders; light and project nothing.
namespace UnityEngine
{
	public class Light : Behaviour
	{
		public float intensity { get; set; } = 1f;
		public Color color { get; set; } = Color.white;
	}

	public class Projector : Behaviour
	{
		public Material material { get; set; }
		public float orthographicSize { get; set; } = 10f;
		public float orthoGraphicSize { get => orthographicSize; set => orthographicSize = value; }
	}
}
