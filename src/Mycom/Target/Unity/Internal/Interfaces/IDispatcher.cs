/*
 * A single-method contract that accepts an Action to run.
 */
using System;

// ReSharper disable CheckNamespace

namespace Mycom.Target.Unity.Internal.Interfaces
// ReSharper restore CheckNamespace
{
    internal interface IDispatcher
    {
        void Perform(Action action);
    }
}
