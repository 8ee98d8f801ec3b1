// Stand-in for UnityEngine.Animator's transition query: states change at once here, so no layer is ever in a transition.
namespace UnityEngine
{
	public partial class Animator
	{
		public bool IsInTransition(int layerIndex) { return false; }
	}
}
