/*
 * Adds Show, ShowDialog and Dismiss to the base ad proxy, with events for display, dismissal and
 * finished video playback.
 */
using System;

// ReSharper disable CheckNamespace

namespace Mycom.Target.Unity.Internal.Interfaces
// ReSharper restore CheckNamespace
{
    internal interface IInterstitialAdProxy: IAdProxy, IDisposable
    {
        void Dismiss();
        void Show();
        void ShowDialog();

        event Action AdDismissed;
        event Action AdDisplayed;
        event Action AdVideoCompleted;
    }
}
