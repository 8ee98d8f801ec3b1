using UnityEngine;

namespace OBTAVEL
{
	/// <summary>
	/// Base of the scripts that read the player's pointer (through InputManager) each frame.
	/// </summary>
	public abstract class InputBase : MonoBehaviour
	{
	}
}
