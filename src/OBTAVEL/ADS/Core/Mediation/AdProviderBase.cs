/*
 * The common part of the ad-network providers: Init keeps the listener, the consent and the content
 * flags, then hands the network's JSON settings (or demo_id, for the network's demo ids) to
 * ProcessParams. Requests, shows, hides and disposes go to the agent the network made for the type.
 */
using OBTAVEL.ADS.Core.Mediation.Agents;

namespace OBTAVEL.ADS.Core.Mediation
{
	public abstract class AdProviderBase : IAdProvider, IAdAgentFactory
	{
		/// <summary>
		/// Settings naming the network's demo ids; empty settings mean the same.
		/// </summary>
		protected const string demo_id = "demo";

		protected bool consent = true;
		protected AdContentSettings ad_content_settings;
		private IAdProviderListener listener;

		protected abstract void ProcessParams(string json_settings);

		protected abstract string GetNetwork();

		protected abstract IBannerAgent GetBannerAgent();

		protected abstract IInterstitialAgent GetInterstitialAgent();

		protected abstract IRewardedAgent GetReweardedAgent();

		public abstract bool TrySetBannerListener(IBannerListener listener);

		public abstract bool TrySetInterListener(IInterstitialListener listener);

		public abstract bool TrySetRewardedListener(IRewardedListener listener);

		/// <summary>
		/// The network's own consent call; the SDK gets it once started and on every change.
		/// </summary>
		protected virtual void UpdateConsent()
		{
		}

		public void Init(MediationInfo info, IAdProviderListener listener, bool children_tagged, bool for_families)
		{
			this.listener = listener;
			ad_content_settings = new AdContentSettings(children_tagged, for_families);
			ProcessParams(string.IsNullOrEmpty(info.settings) ? demo_id : info.settings);
		}

		/// <summary>
		/// The message defaults to the network's name.
		/// </summary>
		protected void OnInitialized(bool success, string message = "")
		{
			if (success)
			{
				UpdateConsent();
			}
			listener.OnInitialized(success, this, string.IsNullOrEmpty(message) ? GetNetwork() : message);
		}

		protected void OnInitializedDone()
		{
			OnInitialized(true);
		}

		protected void LogMessage(string msg, bool error = false)
		{
			if (error)
			{
				listener.LogError(msg);
			}
			else
			{
				listener.Log(msg);
			}
		}

		/// <summary>
		/// The consent as the SDKs that take it as text want it: "true" or "false".
		/// </summary>
		protected string GetConsent()
		{
			return consent ? "true" : "false";
		}

		public virtual void SetLocation(string location)
		{
		}

		public void SetConsent(bool consent)
		{
			this.consent = consent;
			UpdateConsent();
		}

		private IAdAgent GetAgent(AdType type)
		{
			switch (type)
			{
				case AdType.Banner:
					return GetBannerAgent();
				case AdType.Interstitial:
					return GetInterstitialAgent();
				case AdType.Rewarded:
					return GetReweardedAgent();
				default:
					return null;
			}
		}

		/// <summary>
		/// False when the network has no agent for the type.
		/// </summary>
		public bool RequestAd(AdType type, bool position_changed = true, bool size_changed = true)
		{
			var agent = GetAgent(type);
			if (agent == null)
			{
				return false;
			}
			agent.SetConsent(consent);
			agent.LoadAd(position_changed, size_changed);
			return true;
		}

		public void DisposeAd(AdType type)
		{
			var agent = GetAgent(type);
			if (agent != null)
			{
				agent.DisposeAd();
			}
		}

		public bool IsAdReady(AdType type)
		{
			var agent = GetAgent(type);
			return agent != null && agent.IsAdReady();
		}

		public void ShowAd(AdType type)
		{
			var agent = GetAgent(type);
			if (agent != null)
			{
				agent.ShowAd();
			}
		}

		public void HideAd(AdType type)
		{
			var agent = type == AdType.Banner ? GetBannerAgent() : null;
			if (agent != null)
			{
				agent.HideAd();
			}
		}

		public virtual string GetMediationName(AdType type)
		{
			var agent = GetAgent(type);
			return agent == null ? null : agent.GetMediationName();
		}
	}
}
