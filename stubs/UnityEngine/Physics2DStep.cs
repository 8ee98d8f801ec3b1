// Stand-in for Unity's 2D physics step as far as the game leans on it: a dynamic, simulated, non-kinematic
// Rigidbody2D falls under gravity (scaled by its gravityScale) once per fixed step, and its own collider lands
// on the top of a solid collider that belongs to no body (it rests there).
namespace UnityEngine
{
	internal sealed class Physics2DStep : MonoBehaviour
	{
		static readonly Vector2 Gravity = new Vector2(0f, -9.81f);

		[RuntimeInitializeOnLoadMethod]
		static void Boot()
		{
			var go = new GameObject("[Physics2D]");
			go.hideFlags = HideFlags.HideAndDontSave;
			DontDestroyOnLoad(go);
			go.AddComponent<Physics2DStep>();
		}

		void FixedUpdate()
		{
			foreach (var body in FindObjectsOfType<Rigidbody2D>())
			{
				if (!body.simulated || body.isKinematic || body.bodyType != RigidbodyType2D.Dynamic) continue;
				body.velocity += Gravity * body.gravityScale * Time.fixedDeltaTime;
				Vector2 step = body.velocity * Time.fixedDeltaTime;
				var own = body.GetComponent<Collider2D>();
				if (own != null && own.enabled && step.y < 0f)
				{
					Bounds b = own.bounds;
					foreach (var c in FindObjectsOfType<Collider2D>())
					{
						if (!c.enabled || c.isTrigger || c.attachedRigidbody != null) continue;
						Bounds o = c.bounds;
						if (b.max.x <= o.min.x || b.min.x >= o.max.x || b.min.y < o.max.y || b.min.y + step.y >= o.max.y) continue;
						step.y = o.max.y - b.min.y;
						body.velocity = new Vector2(body.velocity.x, 0f);
					}
				}
				body.transform.position += (Vector3)step;
			}
		}
	}
}
