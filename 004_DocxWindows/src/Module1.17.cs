/// <summary>
/// The module's own functions that no folder holds.
/// </summary>
internal partial class Module1
{
    internal static unsafe uint L_RedirectedRead(L_HFILE__* fd, byte* pBuffer, uint nSize)
    {
        return Leadtools.Internal.LtKrnExports.L_RedirectedRead(fd, pBuffer, nSize);
    }

    internal static unsafe uint L_RedirectedWrite(L_HFILE__* fd, byte* pBuffer, uint nSize)
    {
        return Leadtools.Internal.LtKrnExports.L_RedirectedWrite(fd, pBuffer, nSize);
    }

    internal static unsafe long L_RedirectedSeek(L_HFILE__* fd, long pos, int origin)
    {
        return Leadtools.Internal.LtKrnExports.L_RedirectedSeek(fd, pos, origin);
    }

    /// <summary>
    /// The abort check: 1 to go on, -100 when the host has asked the job to stop.
    /// </summary>
    internal static unsafe int qv(_DISPATCHEXTRA* pDispatchExtra)
    {
        return pDispatchExtra != null && pDispatchExtra->abort != 0 ? -100 : 1;
    }
}
