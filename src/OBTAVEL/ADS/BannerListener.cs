/*
 * Base component for objects that must follow the ad banner. It recomputes the banner's pixel size
 * and normalized screen anchor, then passes both to BannerUpdated, which subclasses override. An
 * update runs when the component is enabled and again on each ads-enabled, banner show, hide or
 * refresh event, so derived code is never left with stale banner geometry.
 */
using UnityEngine;

namespace OBTAVEL.ADS
{
    public abstract class BannerListener : MonoBehaviour
    {
        /// <summary>
        /// Also available from the inspector context menu, so the layout can be refreshed by hand
        /// in the editor.
        /// </summary>
        [ContextMenu("UpdateBanner")]
        protected void UpdateBannerPanel()
        {
            BannerUpdated(ManagerGoogle.GetBannerSizeInPX(), GetAnchor(ManagerGoogle.GetAdPos()));
        }

        protected virtual void BannerUpdated(Vector2 sz, Vector2 anchor)
        { }

        /// <summary>
        /// An update runs before subscribing so the object matches the current banner at once.
        /// Subclasses that override this must call base to keep the subscriptions.
        /// </summary>
        protected virtual void OnEnable()
        {
            UpdateBannerPanel();
           
            ManagerGoogle.OnAdsEnabled += OnBannerStateChanged;
            AdsInterop.OnHideBannerAd += UpdateBannerPanel;
            AdsInterop.OnShowBannerAd += OnBannerStateChanged;
            AdsInterop.OnRefreshBannerAd += OnBannerRefreshed;
        }

        /// <summary>
        /// Removes exactly the handlers added in OnEnable, so disabled objects stop reacting and no
        /// duplicate handlers build up when the object is re-enabled.
        /// </summary>
        protected virtual void OnDisable()
        {

            ManagerGoogle.OnAdsEnabled -= OnBannerStateChanged;
            AdsInterop.OnHideBannerAd -= UpdateBannerPanel;
            AdsInterop.OnShowBannerAd -= OnBannerStateChanged;
            AdsInterop.OnRefreshBannerAd -= OnBannerRefreshed;
        }

        private void OnBannerStateChanged(bool param)
        {
            UpdateBannerPanel();
        }

        private void OnBannerRefreshed(AdPosition pos, AdSize size)
        {
            UpdateBannerPanel();
        }

        /// <summary>
        /// Maps an ad position to a normalized screen anchor where (0,0) is bottom-left and (1,1)
        /// is top-right; any position not listed, such as None, stays at (0,0).
        /// </summary>
        private Vector2 GetAnchor(AdPosition ad_position)
        {
            Vector2 anchor = Vector2.zero;
            switch (ad_position)
            {
                case AdPosition.TopCenter:
                    anchor.y = 1;
                    anchor.x = 0.5f;
                    break;

                case AdPosition.TopLeft:
                    anchor.y = 1;
                    anchor.x = 0;
                    break;

                case AdPosition.TopRight:
                    anchor.y = 1;
                    anchor.x = 1;
                    break;

                case AdPosition.BottomCenter:
                    anchor.y = 0;
                    anchor.x = 0.5f;
                    break;

                case AdPosition.BottomLeft:
                    anchor.y = 0;
                    anchor.x = 0;
                    break;

                case AdPosition.BottomRight:
                    anchor.y = 0;
                    anchor.x = 1;
                    break;

                case AdPosition.MiddleCenter:
                    anchor.y = 0.5f;
                    anchor.x = 0.5f;
                    break;

                case AdPosition.MiddleLeft:
                    anchor.y = 0.5f;
                    anchor.x = 0;
                    break;

                case AdPosition.MiddleRight:
                    anchor.y = 0.5f;
                    anchor.x = 1f;
                    break;
            }
            return anchor;
        }
    }
}
