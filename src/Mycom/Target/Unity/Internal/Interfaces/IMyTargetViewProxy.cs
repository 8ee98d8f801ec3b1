/*
 * Adds view geometry to the base ad proxy: height, width, X and Y as doubles, plus Start and Stop.
 */
using System;

// ReSharper disable CheckNamespace

namespace Mycom.Target.Unity.Internal.Interfaces
// ReSharper restore CheckNamespace
{
    internal interface IMyTargetViewProxy: IAdProxy, IDisposable
    {
        void SetHeight(double value);
        void SetWidth(double value);
        void SetX(double value);
        void SetY(double value);

        void Start();
        void Stop();
    }
}
