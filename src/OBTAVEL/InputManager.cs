using UnityEngine;

namespace OBTAVEL
{
	/// <summary>
	/// Tells where the player's finger (or mouse) is, in the world coordinates of the main camera.
	/// </summary>
	public class InputManager
	{
		public static readonly InputManager Instance = new InputManager();

		public Vector2 GetTouchPosition()
		{
			return Camera.main.ScreenToWorldPoint(Input.mousePosition);
		}
	}
}
