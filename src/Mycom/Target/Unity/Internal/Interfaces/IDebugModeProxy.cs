// ReSharper disable CheckNamespace

namespace Mycom.Target.Unity.Internal.Interfaces
// ReSharper restore CheckNamespace
{
    /// <summary>
    /// A single read and write switch for debug mode.
    /// </summary>
    internal interface IDebugModeProxy
    {
        bool IsDebugMode { get; set; }
    }
}
