using UnityEngine;

namespace PromoPlugin
{
	// Promo components that only the Linker files name (as their bases); the game calls none of their members.

	public class MovableIcon : MonoBehaviour { }

	public class MovableObject : MonoBehaviour { }

	public class PromoAnimatedUI : MonoBehaviour { }

	public class PromoButton : MonoBehaviour { }

	public class PromoUI : MonoBehaviour { }

	public class OpenPublishserAccount : MonoBehaviour { }

	public class RotatableObject : MonoBehaviour { }
}
