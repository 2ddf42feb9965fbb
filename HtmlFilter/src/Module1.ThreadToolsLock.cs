/// <summary>
/// The native thread tools object; the managed side only hands its address on.
/// </summary>
internal struct LTThreadToolsManaged { }

/// <summary>
/// Holds a managed event for native code: the IntPtr form of a GCHandle in its first 8 bytes.
/// </summary>
[System.Runtime.InteropServices.StructLayout(System.Runtime.InteropServices.LayoutKind.Sequential, Size = 8)]
internal struct bv { }

namespace a
{
    /// <summary>
    /// The 12-byte text buffer that IntToString writes into.
    /// </summary>
    [System.Runtime.InteropServices.StructLayout(System.Runtime.InteropServices.LayoutKind.Sequential, Size = 12)]
    internal struct hs { }
}

internal partial class Module1
{
    /// <summary>
    /// The processor count that InitProcessorCount caches, and the thread tools it initializes once.
    /// </summary>
    internal static uint uy;
    internal static LTThreadToolsManaged threadTools;
    internal static bool threadToolsInitialized;
    internal static readonly object threadToolsLock = new object();
}
