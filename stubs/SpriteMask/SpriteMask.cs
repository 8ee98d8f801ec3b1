// Stand-in for the sprite-mask package's mask component (SpriteMask), the owner SpriteMaskingComponent forwards to.
using UnityEngine;
using UnityEngine.Rendering;

/// The mask: sets the stencil test of the renderer on the given transform, so that sprite is drawn only where the mask wrote.
public class SpriteMask : MonoBehaviour
{
	public void doUpdateSprite(Transform t, CompareFunction comp, int stencil)
	{
		var r = t.GetComponent<Renderer>();
		if (r == null) return;
		r.material.SetInt("_Stencil", stencil);
		r.material.SetInt("_StencilComp", (int)comp);
	}
}
