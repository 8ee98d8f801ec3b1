using UnityEngine;

namespace OBTAVEL
{
	// Framework components that only the Linker files name (as their bases, to keep old serialized
	// component names resolvable); the game calls none of their members.

	public class Alignment : MonoBehaviour { }

	public class CanvasBlocker : MonoBehaviour { }

	public class EndlessRotation : MonoBehaviour { }

	public class PausePanel : MonoBehaviour { }

	public class QualitySettingsMenu : MonoBehaviour { }

	public class QuitMenu : MonoBehaviour { }

	public class ServiceMessage : MonoBehaviour { }

	public class SmartAspectRatio : MonoBehaviour { }

	public class UpdateAppButton : MonoBehaviour { }

	/// <summary>
	/// The editor's project settings asset.
	/// </summary>
	public class EditorOBTAVELSettingsData : ScriptableObject { }
}
