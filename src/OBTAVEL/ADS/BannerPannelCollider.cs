/*
 * Sizes and places a BoxCollider2D over the area the banner covers on screen. Banner pixel size is
 * converted to world units with the camera, the object is moved to the anchor point on screen, and
 * the collider offset pushes the box inward from that edge or corner.
 */
using UnityEngine;

namespace OBTAVEL.ADS
{
    [RequireComponent(typeof(BoxCollider2D))]
    [AddComponentMenu("Physics 2D/Banner Collider 2D", 100)]
    public class BannerPannelCollider : BannerListener
    {
        private BoxCollider2D collider2d;
        private Camera mainCamera;

        /// <summary>
        /// Extra padding as a fraction of the banner height, added to both width and height.
        /// </summary>
        public float margin = 0.2f;

		/// <summary>
		/// Falls back to any camera in the scene when none is tagged MainCamera.
		/// </summary>
		void Awake()
        {
            collider2d = GetComponent<BoxCollider2D>();
            mainCamera = Camera.main;

            if (!mainCamera)
            {
                mainCamera = Object.FindObjectOfType<Camera>();
            }
        }

        /// <summary>
        /// Without a camera, size and position stay zero, so the collider collapses to a point at
        /// the world origin.
        /// </summary>
        protected override void BannerUpdated(Vector2 sz, Vector2 anchor)
        {
            if (collider2d != null)
            {
                var scale = Vector2.zero;
                var pos = Vector2.zero;

                if (mainCamera)
                {
                    // The difference between the world points for the banner size and for the
                    // screen origin gives the banner's size in world units.
                    var end = mainCamera.ScreenToWorldPoint(sz);
                    var start = mainCamera.ScreenToWorldPoint(Vector2.zero);
                    scale = end - start;

                    pos = new Vector2(Screen.width * anchor.x, Screen.height * anchor.y);
                    pos = mainCamera.ScreenToWorldPoint(pos);
                }

                // The half size is taken before the margin is added, so the offset uses the
                // banner's own size.
                var centerOffset = scale * 0.5f;
                scale.x += scale.y * margin;
                scale.y = scale.y + scale.y * margin;

                collider2d.size = scale;

                // After multiplying by -2 and adding 1, an anchor of 0 gives a factor of +1, 0.5
                // gives 0 and 1 gives -1. For example, BottomCenter (0.5,0) yields an offset of
                // (0, half height), centring the box just above the bottom edge.
                anchor *= -2;
                centerOffset.x *= anchor.x + 1;
                centerOffset.y *= anchor.y + 1;

                collider2d.offset = centerOffset;

                transform.position = pos;
            }
        }
    }
}
