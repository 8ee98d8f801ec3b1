// Stand-in for UnityEngine.TextMesh (3D text): holds the text and its colour.
namespace UnityEngine
{
	public class TextMesh : Component
	{
		public string text { get; set; } = "";
		public Color color { get; set; } = Color.white;
	}
}
