using UnityEngine.UI;

namespace OBTAVEL
{
	/// <summary>
	/// A toggle built by CanvasConstructor, carrying its label; its change callbacks get the toggle itself.
	/// </summary>
	public class ChangeToggle : Toggle
	{
		public Text label;
	}
}
