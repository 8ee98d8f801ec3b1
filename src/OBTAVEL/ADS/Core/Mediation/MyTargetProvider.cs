/*
 * Connects the myTarget SDK to the mediation layer. ProcessParams turns the JSON settings, or the
 * demo id, into three slot IDs. Each TrySet…Listener call then creates an agent only for a slot
 * whose ID is non-zero. The base class gets those agents through the Get…Agent overrides and
 * drives them with LoadAd, ShowAd, HideAd and DisposeAd. Each agent wraps one SDK ad object,
 * subscribes to its events and forwards clicks, load results, display, dismissal and rewarded
 * video completion to its listener. Settings must be processed before any listener is set, because
 * those calls read the slot IDs.
 */
using System;
using UnityEngine;
using OBTAVEL.ADS;
using OBTAVEL.ADS.Core.Mediation.Agents;
using OBTAVEL.ADS.Core.Mediation.Common;
using Mycom.Target.Unity.Ads;
using Mycom.Target.Unity;

namespace OBTAVEL.ADS.Core.Mediation {
    [AdsProviderNet("myTarget")]
    public class MyTargetProvider : AdProviderBase {
        private const string network = "myTarget";

        /// <summary>
        /// Slot IDs read by the TrySet…Listener methods; the field is null until ProcessParams
        /// runs, so listeners must be set after it.
        /// </summary>
        public MyTargetParams settings;
        BannerAgent banner;
        InterstitialAgent interstitial;
        RewardedAgent rewarded;

        /// <summary>
        /// JsonUtility fills this from the settings JSON, so the field names must match its keys; a
        /// slot ID of 0 means that ad type is not configured.
        /// </summary>
        [Serializable]
        public class MyTargetParams {
            public uint banner_SlotID;
            public uint inter_SlotID;
            public uint reward_SlotID;

            public MyTargetParams() { }
            public MyTargetParams(uint bannerId, uint interstitialId, uint rewardedId) {
                banner_SlotID = bannerId;
                inter_SlotID = interstitialId;
                reward_SlotID = rewardedId;
            }

            /// <summary>
            /// True when at least one slot is configured; for example IDs (0, 6481, 0) pass and (0,
            /// 0, 0) fail. For uint fields, &gt; 0 and != 0 test the same thing.
            /// </summary>
            public bool IsValid() {
                return banner_SlotID > 0 || inter_SlotID > 0 || reward_SlotID != 0;
            }

            /// <summary>
            /// Does not check the individual slots: it prints the same three labels whenever
            /// IsValid holds, and bare brackets otherwise.
            /// </summary>
            public string GetNotEmptyParams() {
                return $"[{(IsValid() ? " BannerID InterID RewardedID  " : " ")}]";
            }
        }

        /// <summary>
        /// Declines the banner type when no slot is configured, so no agent exists and
        /// GetBannerAgent returns null; a repeated call replaces the previous agent.
        /// </summary>
        public override bool TrySetBannerListener(IBannerListener listener) {
            if (settings.banner_SlotID == 0) return false;
            
            banner = new BannerAgent(listener, settings.banner_SlotID);
            return true;
        }

        public override bool TrySetInterListener(IInterstitialListener listener) {
            if (settings.inter_SlotID == 0) return false;

            interstitial = new InterstitialAgent(listener, settings.inter_SlotID);
            return true;
        }

        public override bool TrySetRewardedListener(IRewardedListener listener) {
            if (settings.reward_SlotID == 0) return false;

            rewarded = new RewardedAgent(listener, settings.reward_SlotID);
            return true;
        }

        /// <summary>
        /// Owns one MyTargetView at a time; the view is recreated on each full load and placed in
        /// density-independent units derived from the screen size.
        /// </summary>
        public class BannerAgent : BannerBaseAgent {
            readonly uint slotId;
            MyTargetView myTargetView;

            public BannerAgent(IBannerListener listener, uint slotId) : base(listener) {
                this.slotId = slotId;

                // Moves the view whenever the device orientation changes; UpdatePosition does
                // nothing while no view exists.
                DeviceOrientationMonitor.OnOrientationChanged += UpdatePosition;
            }

            /// <summary>
            /// Stop and Start only toggle an existing view, so without a prior LoadAd both do
            /// nothing.
            /// </summary>
            public override void HideAd() {
                if (myTargetView != null) {
                    myTargetView.Stop();
                }
            }

            public override void ShowAd() {
                if (myTargetView != null) {
                    myTargetView.Start();
                }
            }

            /// <summary>
            /// Fast path: an ad that is already ready keeps its view unless the size changed. It
            /// only moves the view when the position changed, then reports readiness again.
            /// </summary>
            public override void LoadAd(bool position_changed, bool size_changed) {
                if (IsAdReady() && !size_changed) {
                    if (position_changed) {
                        UpdatePosition();
                    }
                    AdReadyChanged(true);
                    return;
                }

                // Any previous view is disposed before a new one is made; a failing Dispose is
                // logged and the reference is still cleared, so the reload goes on.
                if (myTargetView != null) {
                    try {
                        myTargetView.Dispose();
                    }
                    catch (Exception ex) {
                        OBTAVEL.Utils.LogException(ex, "@ Ads Error @ MyTarget");
                    }
                    myTargetView = null;
                }

                MyTargetView.AdSize currentSize;
                // An unsupported size is reported as a not-ready result instead of letting the
                // exception escape.
                try {
                    currentSize = GetCurrentSize();
                }
                catch {
                    AdReadyChanged(false, "Not supported size");
                    return;
                }

                // The view is placed before Load so it appears at the requested spot; readiness is
                // reported later by OnAdLoadCompleted or OnAdLoadFailded.
                myTargetView = new MyTargetView(slotId, currentSize, true);
                UpdatePosition();

                myTargetView.AdClicked += OnAdClicked;
                myTargetView.AdLoadCompleted += OnAdLoadCompleted;
                myTargetView.AdLoadFailed += OnAdLoadFailded;
                myTargetView.Load();
            }

            /// <summary>
            /// Reads the listener's current position on each call, so it also serves orientation
            /// changes. x and y start at 0, so a position ConvertAdPosition does not handle ends up
            /// at the top-left corner.
            /// </summary>
            void UpdatePosition() {
                if (myTargetView != null) {
                    double x = 0, y = 0;
                    ConvertAdPosition(listener.GetPosition(), ref x, ref y);

                    myTargetView.X = x;
                    myTargetView.Y = y;
                }
            }

            /// <summary>
            /// Maps the three sizes this agent accepts; anything else, such as a smart banner,
            /// throws NotSupportedException, which LoadAd turns into a failed load.
            /// </summary>
            MyTargetView.AdSize GetCurrentSize() {
                AdSize adSize = listener.GetSize();

                if (adSize == AdSize.Standard_banner_320x50) {
                    return MyTargetView.AdSize.Size320x50;
                }
                if (adSize == AdSize.IAB_medium_rectangle_300x250) {
                    return MyTargetView.AdSize.Size300x250;
                }
                if (adSize == AdSize.IAB_leaderboard_728x90) {
                    return MyTargetView.AdSize.Size728x90;
                }

                throw new NotSupportedException("size");
            }

            /// <summary>
            /// Returns the base ready flag, which this agent changes only through AdReadyChanged in
            /// LoadAd and the SDK callbacks; it does not query the view.
            /// </summary>
            public override bool IsAdReady() {
                return ad_ready;
            }

            /// <summary>
            /// Handlers are removed before Dispose so that a late SDK event cannot reach this
            /// agent; after this, ShowAd and HideAd do nothing until the next LoadAd.
            /// </summary>
            public override void DisposeAd() {
                HideAd();
                if (myTargetView != null) {
                    myTargetView.AdClicked -= OnAdClicked;
                    myTargetView.AdLoadCompleted -= OnAdLoadCompleted;
                    myTargetView.AdLoadFailed -= OnAdLoadFailded;
                    myTargetView.Dispose();
                    myTargetView = null;
                }
            }

            public virtual void OnAdClicked(object sender, EventArgs args) {
                AdClicked();
            }

            public virtual void OnAdLoadFailded(object sender, ErrorEventArgs args) {
                AdReadyChanged(false, args.Message);
            }

            public virtual void OnAdLoadCompleted(object sender, EventArgs args) {
                AdReadyChanged(true);
            }

            /// <summary>
            /// Centering halves the free width and truncates it to an integer; for example, a
            /// screen 360 units wide with a view 320 wide gives x = 20. Bottom rows use screen
            /// height minus view height. Centered, CenterLeft and CenterRight are placed on the
            /// bottom row.
            /// </summary>
            void ConvertAdPosition(AdPosition pos, ref double x, ref double y) {
                switch (pos) {
                    // center - top
                    case AdPosition.TOP_CENTER:
                        x = (int)((GetScreenWidth() - myTargetView.Width) * 0.5);
                        y = 0;
                        break;
                    // left - top
                    case AdPosition.TOP_LEFT:
                        x = 0;
                        y = 0;
                        break;
                    // right - top
                    case AdPosition.TOP_RIGHT:
                        x = GetScreenWidth() - myTargetView.Width;
                        y = 0;
                        break;
                    // center - bottom
                    case AdPosition.BOTTOM_CENTER:
                    case AdPosition.Centered:
                        x = (int)((GetScreenWidth() - myTargetView.Width) * 0.5);
                        y = GetScreenHeight() - myTargetView.Height;
                        break;
                    // left - bottom
                    case AdPosition.BOTTOM_LEFT:
                    case AdPosition.CenterLeft:
                        x = 0;
                        y = GetScreenHeight() - myTargetView.Height;
                        break;
                    // right - bottom
                    case AdPosition.BOTTOM_RIGHT:
                    case AdPosition.CenterRight:
                        x = GetScreenWidth() - myTargetView.Width;
                        y = GetScreenHeight() - myTargetView.Height;
                        break;
                }
            }

            int GetScreenWidth() {
                return ConvertToUnits(Screen.width);
            }

            int GetScreenHeight() {
                return ConvertToUnits(Screen.height);
            }

            /// <summary>
            /// Converts pixels to density-independent units by dividing by dpi/160, truncating the
            /// result; for example, 1080 pixels at 480 dpi gives 1080 / 3 = 360 units.
            /// </summary>
            int ConvertToUnits(int dimention) {
                return (int)(dimention / GetDensity());
            }

            float GetDensity() {
                return Screen.dpi / 160f;
            }
        }

        /// <summary>
        /// Wraps one InterstitialAd at a time and keeps its own isReady flag, set by load and
        /// cleared by failure and dismissal events. RewardedAgent reuses this class and only
        /// changes what video completion does.
        /// </summary>
        public class InterstitialAgent : InterstitialBaseAgent {
            protected bool isReady;
            protected InterstitialAd interstitialAd;
            readonly uint slotID;

            public InterstitialAgent(IInterstitialListener listener, uint slotID) : base(listener) {
                this.slotID = slotID;
            }

            /// <summary>
            /// Disposes the previous ad first, which also unsubscribes its handlers, so a reload
            /// never leaves two ads or doubled callbacks.
            /// </summary>
            public override void LoadAd(bool position_changed, bool size_changed) {
                DisposeAd();
                interstitialAd = new InterstitialAd(slotID);
                interstitialAd.AdClicked += OnAdClicked;
                interstitialAd.AdDismissed += OnAdDismissed;
                interstitialAd.AdLoadCompleted += OnAdLoadCompleted;
                interstitialAd.AdLoadFailed += OnAdLoadFailed;
                interstitialAd.AdDisplayed += OnAdDisplayed;
                interstitialAd.AdVideoCompleted += OnAdVideoCompleted;
                interstitialAd.Load();
            }

            public override void DisposeAd() {
                if (interstitialAd != null) {
                    interstitialAd.AdClicked -= OnAdClicked;
                    interstitialAd.AdDismissed -= OnAdDismissed;
                    interstitialAd.AdLoadCompleted -= OnAdLoadCompleted;
                    interstitialAd.AdLoadFailed -= OnAdLoadFailed;
                    interstitialAd.AdDisplayed -= OnAdDisplayed;
                    interstitialAd.AdVideoCompleted -= OnAdVideoCompleted;
                    interstitialAd.Dispose();
                    interstitialAd = null;
                }
            }

            /// <summary>
            /// Needs both a live ad object and a finished load. Dismissal clears the flag, so a
            /// shown ad must be loaded again before it counts as ready.
            /// </summary>
            public override bool IsAdReady() {
                return interstitialAd != null && isReady;
            }

            /// <summary>
            /// Needs a prior LoadAd, because interstitialAd is null before the first load and after
            /// DisposeAd.
            /// </summary>
            public override void ShowAd() {
                interstitialAd.Show();
            }

            protected virtual void OnAdClicked(object sender, EventArgs args) {
                AdClicked();
            }

            protected virtual void OnAdDismissed(object sender, EventArgs args) {
                isReady = false;
                AdClosed();
            }

            protected virtual void OnAdLoadCompleted(object sender, EventArgs args) {
                isReady = true;
                AdReadyChanged(true);
            }

            protected virtual void OnAdLoadFailed(object sender, ErrorEventArgs args) {
                isReady = false;
                AdReadyChanged(false, args.Message);
            }

            protected virtual void OnAdDisplayed(object sender, EventArgs args) {
                AdShown();
            }

            /// <summary>
            /// Plain interstitials ignore video completion; RewardedAgent overrides this to report
            /// the reward.
            /// </summary>
            protected virtual void OnAdVideoCompleted(object sender, EventArgs args) {

            }
        }

        /// <summary>
        /// The listener is typed as IInterstitialListener here but is cast to IRewardedListener
        /// when the video completes, so it must implement that interface; TrySetRewardedListener
        /// passes one.
        /// </summary>
        public class RewardedAgent : InterstitialAgent, IRewardedAgent {
            public RewardedAgent(IInterstitialListener listener, uint slotID) : base(listener, slotID) { }

            public void AdCompleted() {
                ((IRewardedListener)listener).OnCompleted();
            }

            protected override void OnAdVideoCompleted(object sender, EventArgs args) {
                AdCompleted();
            }
        }

        public static MyTargetProvider Create() {
            return new MyTargetProvider();
        }

        /// <summary>
        /// The demo id turns on debug mode and uses fixed slot IDs; any other string is parsed as
        /// JSON.
        /// </summary>
        protected override void ProcessParams(string json_settings) {
            LogMessage("processing JSON params");

            if (json_settings.Equals(demo_id)) {
                AbstractAd.IsDebugMode = true;
                settings = new MyTargetParams(14170, 6481, 38837);
            }
            else {
                settings = JsonUtility.FromJson<MyTargetParams>(json_settings);
            }

            LogMessage("processing params " + (settings != null ? settings.GetNotEmptyParams() : "none"));


            // Initialization succeeds when at least one slot ID is non-zero. Before success is
            // reported, the children tag from the content settings is passed to the SDK's age
            // restriction.
            if (settings != null && settings.IsValid()) {
                MyTargetPrivacy.UserAgeRestricted = ad_content_settings.tagged_for_children;

                OnInitialized(true);
            } else {
                OnInitialized(false, "not all params received");
            }
        }

        protected override void UpdateConsent() {
            MyTargetPrivacy.UserConsent = consent;
        }

        protected override string GetNetwork() {
            return network;
        }

        protected override IBannerAgent GetBannerAgent() {
            return banner;
        }

        protected override IInterstitialAgent GetInterstitialAgent() {
            return interstitial;
        }

        protected override IRewardedAgent GetReweardedAgent() {
            return rewarded;
        }

        /// <summary>
        /// Reports the SDK version string for every ad type.
        /// </summary>
        public override string GetMediationName(AdType type) {
            return SDKVersion.Version;
        }

    }
}
