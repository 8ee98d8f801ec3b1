using UnityEngine;

namespace OBTAVEL.Localization
{
	// Localisation components that only the Linker files name (as their bases); the game calls none of their members.

	public class LangButton : MonoBehaviour { }

	public class LangToggle : MonoBehaviour { }

	public class LanguageTextKey : MonoBehaviour { }

	public class SlidingPanel : MonoBehaviour { }
}
