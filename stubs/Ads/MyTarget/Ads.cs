// Stands in for the myTarget SDK (Mycom.Target.Unity.Ads): banner views and interstitials that load at once; a shown interstitial is displayed, its video completes, then it is dismissed. The privacy flags keep what they are given. GenderEnum and the internal interfaces are the game's own (src/Mycom).
using System;

namespace Mycom.Target.Unity.Ads
{
	public class ErrorEventArgs : EventArgs
	{
		public string Message { get; set; }
	}

	public static class MyTargetPrivacy
	{
		public static bool UserAgeRestricted { get; set; }
		public static bool UserConsent { get; set; }
	}

	public static class SDKVersion
	{
		public const string Version = "5.0";
	}

	public abstract class AbstractAd : IDisposable
	{
		public static bool IsDebugMode { get; set; }

		public event EventHandler AdClicked;
		public event EventHandler AdLoadCompleted;
		public event EventHandler<ErrorEventArgs> AdLoadFailed;

		public void Load() { if (AdLoadCompleted != null) AdLoadCompleted(this, EventArgs.Empty); }

		public virtual void Dispose() { }
	}

	public class MyTargetView : AbstractAd
	{
		public enum AdSize { Size320x50, Size300x250, Size728x90 }

		static readonly double[,] sizes = { { 320, 50 }, { 300, 250 }, { 728, 90 } };

		public double X { get; set; }
		public double Y { get; set; }
		public double Width { get; private set; }
		public double Height { get; private set; }

		public MyTargetView(uint slotId, AdSize adSize, bool isRefreshAd)
		{
			Width = sizes[(int)adSize, 0];
			Height = sizes[(int)adSize, 1];
		}

		// Nothing is drawn here: starting and stopping the view leave no trace.
		public void Start() { }
		public void Stop() { }
	}

	public class InterstitialAd : AbstractAd
	{
		public event EventHandler AdDismissed;
		public event EventHandler AdDisplayed;
		public event EventHandler AdVideoCompleted;

		public InterstitialAd(uint slotId) { }

		public void Show()
		{
			if (AdDisplayed != null) AdDisplayed(this, EventArgs.Empty);
			if (AdVideoCompleted != null) AdVideoCompleted(this, EventArgs.Empty);
			if (AdDismissed != null) AdDismissed(this, EventArgs.Empty);
		}
	}
}
