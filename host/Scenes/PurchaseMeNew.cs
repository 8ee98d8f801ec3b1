// The PurchaseMeNew scene, the purchase offer shown after Scene7: a canvas with the Buy and Close buttons, and a camera.
using OBTAVEL.PurchaseDialogue;
using UnityEngine;
using UnityEngine.UI;

namespace Host
{
	public static partial class SceneTable
	{
		static void PurchaseMeNew()
		{
			MainCamera();
			var canvas = UI("Canvas", null, typeof(Canvas));
			UI("BuyButton", canvas.transform, typeof(Image), typeof(Button), typeof(PurchaseMeBuyButton));
			UI("CloseButton", canvas.transform, typeof(Image), typeof(Button), typeof(PurchaseMeCloseButton));
		}
	}
}
