/*
 * Pointer-click component that switches to the scene picked in the inspector.
 */
using UnityEngine;
using UnityEngine.EventSystems;

namespace OBTAVEL.SceneManagement
{
	[DisallowMultipleComponent]
	[AddComponentMenu("Miscellaneous/Go To Scene Button")]
	public class GoToSceneButton : PointerClickBase
	{
		public Scenes target = Scenes.None;

		public override void Click(PointerEventData eventData = null)
		{
			// Calls the string overload directly, so SceneLoader's None check and main-menu flag
			// are not applied here.
			SceneLoaderBase.SwitchToScene(target.ToString());
		}
	}
}
