// Scene2: pay the price with coins. Each coin (a DragGame_Child with its value) goes onto the cash box
// (the DragGame_Parent of the same number); a paid coin is replaced from its prefab "Scene2/<coin name>",
// which is filled here like the coin in the scene.
using UnityEngine;

namespace Host
{
	public static partial class SceneTable
	{
		static readonly int[] Scene2Coins = { 1, 2, 5, 10 };

		static void Scene2()
		{
			MainCamera("Main Camera", typeof(CameraController));
			var canvas = AddCanvas();
			AddHud(canvas);
			AddFamily(-4f, -1f);
			Obj("TextPrice", null, 3f, 1f, typeof(MeshRenderer), typeof(TextMesh));
			Obj("TextCurrentDeposit", null, 3f, 0.5f, typeof(MeshRenderer), typeof(TextMesh), typeof(Animator));
			Sprite("Cashbox", null, 4f, -1f, 1.5f).AddComponent<DragGame_Parent>().number = 1;
			for (int i = 0; i < Scene2Coins.Length; i++)
			{
				string name = "Coin" + Scene2Coins[i];
				Scene2Coin(Sprite(name, null, -3f + 1.2f * i, -3.5f, 0.8f), Scene2Coins[i]);
				var prefab = Resources.Load<GameObject>("Scene2/" + name);
				if (prefab.GetComponent<DragGame_Child>() == null)
				{
					prefab.AddComponent<SpriteRenderer>();
					prefab.AddComponent<BoxCollider2D>().size = new Vector2(0.8f, 0.8f);
					Scene2Coin(prefab, Scene2Coins[i]);
				}
			}
			Obj("Scene2", null, 0f, 0f, typeof(Scene2));
		}

		static void Scene2Coin(GameObject go, int value)
		{
			go.AddComponent<Animator>();
			var coin = go.AddComponent<DragGame_Child>();
			coin.number = 1;
			coin.objValue = value;
		}
	}
}
