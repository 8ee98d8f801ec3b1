/*
 * A banner's settings through the game: its position and size, and the visibility it returns to
 * when an override is lifted. A scene (SceneLoader.OverrideBannerSettings) or the service panel
 * overrides them; a null visibility goes back to the kept one, None or a null size keep the
 * current position or size. Showing and hiding go to the ads manager by the banner's ad type.
 */
namespace OBTAVEL.ADS.Core
{
    public abstract class BannerAdLifecycle
    {
        private readonly AdType type;
        private bool visible;
        private AdPosition position = AdPosition.BottomCenter;
        private AdSize size;

        protected BannerAdLifecycle(AdType type, AdSize size)
        {
            this.type = type;
            this.size = size;
        }

        public AdSize GetSize()
        {
            return size;
        }

        public AdPosition GetPosition()
        {
            return position;
        }

        public void OverrideSettings(bool? visible, AdPosition pos, AdSize size)
        {
            Refresh(pos, size);
            SetVisible(visible ?? this.visible, false);
        }

        /// <summary>
        /// save: the visibility is kept as the one to return to.
        /// </summary>
        internal void SetVisible(bool visible, bool save)
        {
            if (save)
            {
                this.visible = visible;
            }
            if (AdsInterop.manager == null)
            {
                return;
            }
            if (visible)
            {
                AdsInterop.manager.ShowAd(type);
            }
            else
            {
                AdsInterop.manager.HideAd(type);
            }
        }

        internal void Refresh(AdPosition pos, AdSize size)
        {
            bool changed = false;
            if (pos != AdPosition.None && pos != position)
            {
                position = pos;
                changed = true;
            }
            if (size != null && size != this.size)
            {
                this.size = size;
                changed = true;
            }
            if (changed)
            {
                OnRefresh(pos, size);
            }
        }

        protected virtual void OnRefresh(AdPosition pos, AdSize size)
        {
        }
    }
}
