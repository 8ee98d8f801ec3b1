/*
 * Keeps at most one banner on screen. While shown, it picks the first ready provider in priority
 * order and keeps each banner up for at least five seconds before hiding or replacing it. Loads,
 * load failures, Show, Hide and delayed calls all lead into UpdateVisible. Position or size
 * changes from AdsInterop trigger new requests. A manager built from a previous one takes over its
 * placement, visibility, timing and active banner.
 */
using UnityEngine;

namespace OBTAVEL.ADS.Core {
    internal sealed class BannerManager : AdManagerBase {
        private const float minimum_visible_time = 5;

        private AdPosition position;
        private AdSize size;

        // state values
        private bool visible;
        private float last_shown_timestamp;
        private Coroutine update_visible_delayed;

        /// <summary>
        /// With a source, the old manager's refresh handler is unsubscribed first, and its
        /// placement and state are copied. active_index is mapped to where the old active provider
        /// sits in the new list, or -1. With no providers, the constructor returns before
        /// subscribing, so such a manager gets no refresh events.
        /// </summary>
        public BannerManager(int[] settings, ProviderStatus[] available_providers, BannerManager source = null) : base(AdType.Banner, settings, available_providers, source) {
            if (source != null) {
                AdsInterop.OnRefreshBannerAd -= source.RefreshBannerAd;
            }
            if (providers.Length == 0) {
                return;
            }
            if (source == null) {
                try {
                    // Placement comes from a SmallBannerAdLifecycle type found by name; if it is
                    // missing or yields no size, bottom-center 320x50 is used.
                    System.Type lifecycle_type = System.Type.GetType("OBTAVEL.ADS.Core.SmallBannerAdLifecycle", true);
                    var lifecycle = System.Activator.CreateInstance(lifecycle_type);
                    if (lifecycle != null) {
                        size = (AdSize)lifecycle_type.GetMethod("GetSize", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.Public).Invoke(lifecycle, null);
                        position = (AdPosition)lifecycle_type.GetMethod("GetPosition", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.Public).Invoke(lifecycle, null);
                    }
                } catch (System.Exception ex) {
                    AdsManager.LogWarning("SmallBannerLifecycle not found" + "\n" + ex.Message);
                }
                if (size == null) {
                    this.position = AdPosition.BottomCenter;
                    this.size = AdSize.Standard_banner_320x50;
                }
            } else {
                this.position = source.position;
                this.size = source.size;
                this.visible = source.visible;
                this.last_shown_timestamp = source.last_shown_timestamp;
                this.active_index = source.active_index < 0 ? -1 : IndexOf(source[source.active_index]);
                // A pending delayed update moves to this manager: the old one is cancelled, which
                // resets only the source's timestamp, and the copied timestamp governs the new
                // delay.
                if (source.update_visible_delayed != null) {
                    source.CancelDelayedUpdateVisible();
                    DelayedUpdateVisible();
                }
            }
            AdsInterop.OnRefreshBannerAd += this.RefreshBannerAd;
        }

        protected override float GetMinimumRequestInterval() {
            return AdsManager.minumum_request_interval;
        }

        public override AdPosition GetPosition() {
            return this.position;
        }
        public override AdSize GetSize() {
            return this.size;
        }

        public override void UpdateStack() {
            base.UpdateStack();
        }
        public void Show(bool ignored) {
            Show();
        }
        /// <summary>
        /// Show waits out the current banner's remaining minimum time, while Hide checks at once
        /// and may itself be deferred; both return true whatever happens.
        /// </summary>
        public override bool Show() {
            if (!this.visible) {
                this.visible = true;
                DelayedUpdateVisible();
            }
            return true;
        }
        public override bool Hide() {
            if (this.visible) {
                this.visible = false;
                UpdateVisible();
            }
            return true;
        }

        // Shows the first ready banner in order while visible. A banner leaves the screen, by a hide
        // or for a better one, only after its minimum time on the screen.
        private void UpdateVisible() {
            int show_index = -1;
            // When not visible, the loop does not run and show_index stays -1, which means hide.
            for (var i = 0; this.visible && i < status.Length; i++) {
                if (status[i] != null && status[i].state != AdStatus.Ignore && status[i].IsReady()) {
                    show_index = i;
                    break;
                }
            }
            if (show_index == this.active_index) return;
            // Example: a banner shown at time 10 and checked at time 12 gives 10 - 12 + 5 = 3, so
            // the change is retried in about 3 seconds.
            if (this.active_index > -1 && this.last_shown_timestamp - Time.time + minimum_visible_time > 0) {
                DelayedUpdateVisible();
                return;
            }
            // replaced tells AdsInterop whether a banner was swapped instead of shown fresh.
            bool replaced = this.active_index > -1;
            if (replaced) {
                providers[this.active_index].HideAd(AdType.Banner);
            }
            this.active_index = show_index;
            if (show_index < 0) {
                AdsInterop.BannerHidden();
                return;
            }
            this.last_shown_timestamp = Time.time;
            this.last_mediation_name = status[show_index].GetMediationName();
            providers[show_index].ShowAd(AdType.Banner);
            AdsInterop.BannerShown(this.position, this.size, replaced);
        }

        // None and a null size leave the position or size as they are; the loaded banners are
        // asked again for the new ones.
        private void RefreshBannerAd(AdPosition ad_pos, AdSize ad_size) {
            bool position_changed = ad_pos != AdPosition.None && ad_pos != this.position;
            bool size_changed = ad_size != null && ad_size != this.size;
            if (!position_changed && !size_changed) return;
            if (position_changed) this.position = ad_pos;
            if (size_changed) this.size = ad_size;
            // The shared placement in AdsInterop is updated only while a banner is on screen.
            if (this.active_index > -1) {
                AdsInterop.banner_position = this.position;
                AdsInterop.banner_size = this.size;
            }
            // Only idle, ready banners are re-requested; a request that cannot be sent puts the
            // provider in the error state.
            for (var i = 0; i < status.Length; i++) {
                if (status[i] != null && status[i].state == AdStatus.Idle && status[i].IsReady()) {
                    status[i].SetLoadingState();
                    if (!providers[i].RequestAd(AdType.Banner, position_changed, size_changed)) {
                        status[i].SetErrorState();
                    }
                }
            }
            StartHandlerIntervals();
        }

        protected override void OnLoaded(StatusListener handler) {
            base.OnLoaded(handler);
            // A newly loaded banner matters only when none is shown or it ranks above the active
            // one.
            if (this.active_index < 0 || this.active_index > handler.index) {
                DelayedUpdateVisible();
            }
        }

        protected override void OnFailedToLoad(StatusListener handler) {
            base.OnFailedToLoad(handler);
            // A failure matters here only for the banner on screen, which then gets replaced or
            // hidden.
            if (this.active_index == handler.index) {
                UpdateVisible();
            }
        }

        /// <summary>
        /// Clearing the timestamp lets the next check run without waiting out a minimum time.
        /// </summary>
        private void CancelDelayedUpdateVisible() {
            CoroutineHandler.Stop(this.update_visible_delayed);
            this.update_visible_delayed = null;
            this.last_shown_timestamp = 0;
        }

        private void DelayedUpdateVisible() {
            // At most one delayed update is pending; the callback clears the field before running
            // UpdateVisible, so that call may schedule another.
            if (this.update_visible_delayed != null) return;
            float rest_time = this.last_shown_timestamp - Time.time + minimum_visible_time;
            if (rest_time > 0) {
                this.update_visible_delayed = DelayedCallHandler.Invoke(this, () => { this.update_visible_delayed = null; UpdateVisible(); }, rest_time, true, true);
            } else {
                UpdateVisible();
            }
        }
    }
}
