// Stand-in for the Unity engine (UnityEngine.Light, UnityEngine.Projector): settings holders; light and project nothing (a blank projector holds a blank material).
namespace UnityEngine
{
	public class Light : Behaviour
	{
		public float intensity { get; set; } = 1f;
		public Color color { get; set; } = Color.white;
	}

	public class Projector : Behaviour
	{
		public Material material { get; set; } = new Material(Shader.Find("Diffuse"));	// a blank projector's material (art): the default one
		public float orthographicSize { get; set; } = 10f;
		public float orthoGraphicSize { get => orthographicSize; set => orthographicSize = value; }
	}
}
