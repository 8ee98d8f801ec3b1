/*
 * Common contract for myTarget ad wrappers: custom targeting parameters, Load, tracking switches,
 * and click and load-result events; AdLoadFailed carries a message string.
 */
using System;

// ReSharper disable CheckNamespace

namespace Mycom.Target.Unity.Internal.Interfaces
// ReSharper restore CheckNamespace
{
    internal interface IAdProxy: IDisposable
    {
        ICustomParamsProxy CustomParamsProxy { get; }

        void Load();

        void SetTrackingEnvironmentEnabled(bool value);
        void SetTrackingLocationEnabled(bool value);

        event Action AdClicked;
        event Action AdLoadCompleted;
        event Action<string> AdLoadFailed;
    }
}
