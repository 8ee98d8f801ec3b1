/*
 * Contracts for the InMobi banner and interstitial clients, each a set of calls plus events for
 * the ad's lifecycle. Only the create methods take a placement ID, so the other calls name no
 * target and a client stands for the single ad its create call set up. Both interfaces report load
 * success, load failure with arguments, display, dismissal, interaction, the user leaving the app
 * and completed reward actions.
 */
using System;
using InMobiAds.Api;

namespace InMobiAds.Common
{

		internal interface IBannerAdClient
		{
				event EventHandler<EventArgs> OnAdLoadSucceeded;
				event EventHandler<AdLoadFailedEventArgs> OnAdLoadFailed;
				event EventHandler<EventArgs> OnAdDisplayed;
				event EventHandler<EventArgs> OnAdDismissed;
				event EventHandler<AdInteractionEventArgs> OnAdInteraction;
				event EventHandler<EventArgs> OnUserLeftApplication;
				event EventHandler<AdRewardActionCompletedEventArgs> OnAdRewardActionCompleted;

				/// <summary>
				/// The position is a plain int, so nothing here limits it to a valid placement
				/// code.
				/// </summary>
				void CreateBannerAd(string placementId, int width, int height, int position);
				void SetKeywords(string keywords);
				void SetEnableAutoRefresh(bool flag);
				void SetRefreshInterval(int interval);
				void LoadAd();
				void DestroyBannerAd();
				void ShowAd();
				void HideAd();
		}

		internal interface IInterstitialClient
		{
				/// <summary>
				/// Interstitials also report a received ad, a failed display and an imminent
				/// display, which banners lack.
				/// </summary>
				event EventHandler<EventArgs> OnAdReceived;
				event EventHandler<EventArgs> OnAdLoadSucceeded;
				event EventHandler<AdLoadFailedEventArgs> OnAdLoadFailed;
				event EventHandler<EventArgs> OnAdDisplayFailed;
				event EventHandler<EventArgs> OnAdWillDisplay;
				event EventHandler<EventArgs> OnAdDisplayed;
				event EventHandler<EventArgs> OnAdDismissed;
				event EventHandler<AdInteractionEventArgs> OnAdInteraction;
				event EventHandler<EventArgs> OnUserLeftApplication;
				event EventHandler<AdRewardActionCompletedEventArgs> OnAdRewardActionCompleted;

				void CreateInterstitialAd(string placementId);
				void LoadAd();
				/// <summary>
				/// Callers can check readiness before Show; the banner interface has no such query.
				/// </summary>
				bool IsReady();
				void Show();
				void SetKeywords(string keywords);
		}
}
