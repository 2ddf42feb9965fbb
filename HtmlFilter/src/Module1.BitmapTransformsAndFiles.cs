internal partial class Module1
{
    /// <summary>
    /// Forwards the bitmap pointer unchanged to the native export and returns nothing. Every
    /// wrapper below follows the same pattern: arguments pass through in the same order, with no
    /// checks or conversions beyond pointer casts.
    /// </summary>
    internal static unsafe void L_InitGrayParams(_BITMAPHANDLE* pBitmap)
    {
        Leadtools.Internal.LtKrnExports.L_InitGrayParams(pBitmap);
    }

    /// <summary>
    /// The destination and source bitmaps are separate pointers. uStructSize, ViewPerspective and
    /// uFlags go through exactly as the caller supplies them, because the wrapper computes none of
    /// them.
    /// </summary>
    internal static unsafe int L_IntChangeBitmapViewPerspective(_BITMAPHANDLE* pDestBitmap, _BITMAPHANDLE* pSrcBitmap, uint uStructSize, int ViewPerspective, uint uFlags)
    {
        return Leadtools.Internal.LtKrnExports.L_IntChangeBitmapViewPerspective(pDestBitmap, pSrcBitmap, uStructSize, ViewPerspective, uFlags);
    }

    internal static unsafe int L_IntFlipBitmap(_BITMAPHANDLE* pBitmap)
    {
        return Leadtools.Internal.LtKrnExports.L_IntFlipBitmap(pBitmap);
    }

    /// <summary>
    /// The export's return value is cast to tagRGBQUAD* here. The cast only reinterprets the
    /// pointer's type, so the caller reads the same memory the export returned, and no copy is
    /// made.
    /// </summary>
    internal static unsafe tagRGBQUAD* L_IntGetFixedPalette(int nBitsPerPixel)
    {
        return (tagRGBQUAD*)Leadtools.Internal.LtKrnExports.L_IntGetFixedPalette(nBitsPerPixel);
    }

    /// <summary>
    /// Takes no arguments and casts the returned pointer to tagRGBQUAD* in the same way as the
    /// fixed-palette wrapper above.
    /// </summary>
    internal static unsafe tagRGBQUAD* L_IntGetNetscapePalette()
    {
        return (tagRGBQUAD*)Leadtools.Internal.LtKrnExports.L_IntGetNetscapePalette();
    }

    internal static unsafe int L_IntReverseBitmap(_BITMAPHANDLE* pBitmap)
    {
        return Leadtools.Internal.LtKrnExports.L_IntReverseBitmap(pBitmap);
    }

    /// <summary>
    /// All eight arguments, including the two float centre coordinates and the status range values,
    /// are forwarded without range checks. Any validation of nAngle or the centre point happens
    /// outside this method.
    /// </summary>
    internal static unsafe int L_IntRotateBitmap(_BITMAPHANDLE* pBitmap, int nAngle, uint uFlags, uint crFill, int nStatusStart, int nStatusStop, float fxCenter, float fyCenter)
    {
        return Leadtools.Internal.LtKrnExports.L_IntRotateBitmap(pBitmap, nAngle, uFlags, crFill, nStatusStart, nStatusStop, fxCenter, fyCenter);
    }

    internal static unsafe int L_IntFlipBitmapViewPerspective(_BITMAPHANDLE* pBitmap)
    {
        return Leadtools.Internal.LtKrnExports.L_IntFlipBitmapViewPerspective(pBitmap);
    }

    /// <summary>
    /// degrees is a plain int and is passed as is. The wrapper does not reduce or round the value,
    /// so for example 450 reaches the export as 450, not 90.
    /// </summary>
    internal static unsafe int L_IntRotateBitmapViewPerspective(_BITMAPHANDLE* pBitmap, int degrees)
    {
        return Leadtools.Internal.LtKrnExports.L_IntRotateBitmapViewPerspective(pBitmap, degrees);
    }

    internal static unsafe int L_IntReverseBitmapViewPerspective(_BITMAPHANDLE* pBitmap)
    {
        return Leadtools.Internal.LtKrnExports.L_IntReverseBitmapViewPerspective(pBitmap);
    }

    /// <summary>
    /// Width is unsigned and BitsPerPixel is signed. The line buffer is handed over as a raw byte
    /// pointer, so the caller must size it for Width pixels at that depth.
    /// </summary>
    internal static unsafe int L_MirrorLine(byte* pLine, uint Width, int BitsPerPixel)
    {
        return Leadtools.Internal.LtKrnExports.L_MirrorLine(pLine, Width, BitsPerPixel);
    }

    /// <summary>
    /// hDIB is an untyped pointer. The wrapper passes it through without interpreting it, together
    /// with the bitmap pointer and uStructSize.
    /// </summary>
    internal static unsafe int L_MirrorFromDIB(_BITMAPHANDLE* pBitmap, uint uStructSize, void* hDIB)
    {
        return Leadtools.Internal.LtKrnExports.L_MirrorFromDIB(pBitmap, uStructSize, hDIB);
    }

    /// <summary>
    /// The source and destination are ushort* run buffers, not byte* pixel buffers. Data passes in
    /// 16-bit units, and nLines is the only count supplied.
    /// </summary>
    internal static unsafe int L_MirrorCompressedBuffer(ushort* pSrcBuffer, ushort* pDestBuffer, uint nLines)
    {
        return Leadtools.Internal.LtKrnExports.L_MirrorCompressedBuffer(pSrcBuffer, pDestBuffer, nLines);
    }

    /// <summary>
    /// pFile is a char* string, so the path is made of 16-bit C# chars. The wrapper adds no null
    /// check before forwarding it.
    /// </summary>
    internal static unsafe int L_OsDelete(char* pFile)
    {
        return Leadtools.Internal.LtKrnExports.L_OsDelete(pFile);
    }

    /// <summary>
    /// uSize is an unsigned 64-bit value, so sizes above 4 GB fit in the parameter type. The file
    /// handle comes from an L_HFILE__* pointer such as the one returned by L_OsOpen.
    /// </summary>
    internal static unsafe int L_OsSetFileSize(L_HFILE__* hFile, ulong uSize)
    {
        return Leadtools.Internal.LtKrnExports.L_OsSetFileSize(hFile, uSize);
    }

    internal static unsafe int L_OsGetTempName(char* pName)
    {
        return Leadtools.Internal.LtKrnExports.L_OsGetTempName(pName);
    }

    /// <summary>
    /// The export's result is cast to L_HFILE__*. This gives the value the handle type that
    /// L_OsRead, L_OsReadBig, L_OsSeek and L_OsSetFileSize accept directly.
    /// </summary>
    internal static unsafe L_HFILE__* L_OsOpen(char* pFile, int mode, int share, void* pUserData)
    {
        return (L_HFILE__*)Leadtools.Internal.LtKrnExports.L_OsOpen(pFile, mode, share, pUserData);
    }

    /// <summary>
    /// nSize and the result are both uint, so a single call can ask for at most 4,294,967,295
    /// bytes. Larger transfers have to be split across calls or go through L_OsReadBig.
    /// </summary>
    internal static unsafe uint L_OsRead(L_HFILE__* fd, byte* pBuffer, uint nSize, void* pUserData)
    {
        return Leadtools.Internal.LtKrnExports.L_OsRead(fd, pBuffer, nSize, pUserData);
    }

    /// <summary>
    /// This is the 64-bit counterpart of L_OsRead: both nSize and the result are ulong. pUserData
    /// is forwarded just as in the 32-bit version.
    /// </summary>
    internal static unsafe ulong L_OsReadBig(L_HFILE__* fd, byte* pBuffer, ulong nSize, void* pUserData)
    {
        return Leadtools.Internal.LtKrnExports.L_OsReadBig(fd, pBuffer, nSize, pUserData);
    }

    /// <summary>
    /// pos and the result are signed 64-bit values, so the position can be negative. origin is an
    /// int the wrapper does not check.
    /// </summary>
    internal static unsafe long L_OsSeek(L_HFILE__* fd, long pos, int origin, void* pUserData)
    {
        return Leadtools.Internal.LtKrnExports.L_OsSeek(fd, pos, origin, pUserData);
    }

    /// <summary>
    /// pSegments and uSegmentCount describe the segments as a uint array and its length. The caller
    /// must keep them consistent, because the wrapper cannot see the array's real size.
    /// fPreserveAlpha is an int flag, not a bool.
    /// </summary>
    internal static unsafe int L_PutBitmapRowSegments(_BITMAPHANDLE* pBitmap, byte* pBuffer, int nRow, int nCol, uint* pSegments, uint uSegmentCount, int fPreserveAlpha)
    {
        return Leadtools.Internal.LtKrnExports.L_PutBitmapRowSegments(pBitmap, pBuffer, nRow, nCol, pSegments, uSegmentCount, fPreserveAlpha);
    }

    /// <summary>
    /// This variant takes an 8-bit sbyte* path and, unlike L_OsOpen, has no pUserData argument. The
    /// result is cast to L_HFILE__* so it matches the other file helpers.
    /// </summary>
    internal static unsafe L_HFILE__* L_RedirectedOpenA(sbyte* pFile, int mode, int share)
    {
        return (L_HFILE__*)Leadtools.Internal.LtKrnExports.L_RedirectedOpenA(pFile, mode, share);
    }

    /// <summary>
    /// Mirrors L_OsReadBig but without pUserData. The read size and the result are both ulong.
    /// </summary>
    internal static unsafe ulong L_RedirectedReadBig(L_HFILE__* fd, byte* pBuffer, ulong nSize)
    {
        return Leadtools.Internal.LtKrnExports.L_RedirectedReadBig(fd, pBuffer, nSize);
    }

    /// <summary>
    /// The sbyte* path and the mode and share ints are forwarded unchanged. The result is cast to
    /// L_HFILE__*.
    /// </summary>
    internal static unsafe L_HFILE__* L_RedirectedTempFileOpenA(sbyte* pFile, int mode, int share)
    {
        return (L_HFILE__*)Leadtools.Internal.LtKrnExports.L_RedirectedTempFileOpenA(pFile, mode, share);
    }

    /// <summary>
    /// Has the same signature as L_RedirectedTempFileOpenA. The only difference on the managed side
    /// is which native export receives the 8-bit path.
    /// </summary>
    internal static unsafe L_HFILE__* L_RedirectedTempFileOpenUTF8(sbyte* pFile, int mode, int share)
    {
        return (L_HFILE__*)Leadtools.Internal.LtKrnExports.L_RedirectedTempFileOpenUTF8(pFile, mode, share);
    }

    /// <summary>
    /// This version takes 16-bit char* paths and a uint flags value.
    /// </summary>
    internal static unsafe int L_RedirectedTempFileCopy(char* pSrcFile, char* pDstFile, uint uFlags)
    {
        return Leadtools.Internal.LtKrnExports.L_RedirectedTempFileCopy(pSrcFile, pDstFile, uFlags);
    }

    /// <summary>
    /// The 8-bit sbyte* version of the copy takes its flags as a signed int rather than uint, so
    /// callers pass an int here.
    /// </summary>
    internal static unsafe int L_RedirectedTempFileCopyA(sbyte* pSrcFile, sbyte* pDstFile, int uFlags)
    {
        return Leadtools.Internal.LtKrnExports.L_RedirectedTempFileCopyA(pSrcFile, pDstFile, uFlags);
    }

    /// <summary>
    /// Each delete wrapper forwards a single path pointer. The char* version takes 16-bit
    /// characters, and the sbyte* version below takes 8-bit ones.
    /// </summary>
    internal static unsafe int L_RedirectedTempFileDelete(char* pFile)
    {
        return Leadtools.Internal.LtKrnExports.L_RedirectedTempFileDelete(pFile);
    }

    internal static unsafe int L_RedirectedTempFileDeleteA(sbyte* pFile)
    {
        return Leadtools.Internal.LtKrnExports.L_RedirectedTempFileDeleteA(pFile);
    }

    /// <summary>
    /// bFailIfExists is an int flag forwarded without change. Both paths are char* strings.
    /// </summary>
    internal static unsafe int L_CopyFile2(char* pExistingFileIO, char* pNewFile, int bFailIfExists)
    {
        return Leadtools.Internal.LtKrnExports.L_CopyFile2(pExistingFileIO, pNewFile, bFailIfExists);
    }

    /// <summary>
    /// sourceCount and destCount are passed separately, so the caller must give the real capacity
    /// of dest. The wrapper does not compare the two counts.
    /// </summary>
    internal static unsafe int L_UTF8ToUTF8(sbyte* source, uint sourceCount, sbyte* dest, uint destCount)
    {
        return Leadtools.Internal.LtKrnExports.L_UTF8ToUTF8(source, sourceCount, dest, destCount);
    }

    /// <summary>
    /// The returned char* comes straight from the export. nSourceCount is an unsigned 64-bit bound
    /// that the wrapper passes on untouched.
    /// </summary>
    internal static unsafe char* L_CharNextUTF16(char* pSource, ulong nSourceCount)
    {
        return Leadtools.Internal.LtKrnExports.L_CharNextUTF16(pSource, nSourceCount);
    }

    /// <summary>
    /// The 8-bit counterpart of L_CharNextUTF16. It has the same ulong count and returns an sbyte*
    /// pointer.
    /// </summary>
    internal static unsafe sbyte* L_CharNextUTF8(sbyte* pSource, ulong nSourceCount)
    {
        return Leadtools.Internal.LtKrnExports.L_CharNextUTF8(pSource, nSourceCount);
    }

    /// <summary>
    /// nWidth and nHeight are signed ints passed without validation. Zero or negative sizes reach
    /// the export as given.
    /// </summary>
    internal static unsafe int L_ResampleBitmap(_BITMAPHANDLE* pBitmap, int nWidth, int nHeight, uint uFlags)
    {
        return Leadtools.Internal.LtKrnExports.L_ResampleBitmap(pBitmap, nWidth, nHeight, uFlags);
    }

    /// <summary>
    /// This form takes a separate destination handle plus uStructSize instead of explicit width and
    /// height.
    /// </summary>
    internal static unsafe int L_ResampleBitmapInt(_BITMAPHANDLE* pBitmap, _BITMAPHANDLE* pNewBitmap, uint uStructSize, uint uFlags)
    {
        return Leadtools.Internal.LtKrnExports.L_ResampleBitmapInt(pBitmap, pNewBitmap, uStructSize, uFlags);
    }

    /// <summary>
    /// Has the same signature shape as L_ResampleBitmap and forwards to a separate bicubic export.
    /// </summary>
    internal static unsafe int L_BicubicResampleBitmap(_BITMAPHANDLE* pBitmap, int nWidth, int nHeight, uint uFlags)
    {
        return Leadtools.Internal.LtKrnExports.L_BicubicResampleBitmap(pBitmap, nWidth, nHeight, uFlags);
    }

    internal static unsafe int L_BicubicResampleBitmapInt(_BITMAPHANDLE* pBitmap, _BITMAPHANDLE* pNewBitmap, uint uStructSize, uint uFlags)
    {
        return Leadtools.Internal.LtKrnExports.L_BicubicResampleBitmapInt(pBitmap, pNewBitmap, uStructSize, uFlags);
    }

    /// <summary>
    /// fClockwise is an int flag. Width, height and depth are uint values describing both buffers,
    /// so the destination must be large enough for the rotated layout.
    /// </summary>
    internal static unsafe int L_RotateBuffer90(byte* pSrcBuffer, byte* pDstBuffer, int fClockwise, uint uWidth, uint uHeight, uint uBitsPerPixel)
    {
        return Leadtools.Internal.LtKrnExports.L_RotateBuffer90(pSrcBuffer, pDstBuffer, fClockwise, uWidth, uHeight, uBitsPerPixel);
    }

    /// <summary>
    /// Has no direction flag, unlike L_RotateBuffer90. The other arguments are the same source,
    /// destination and dimension values.
    /// </summary>
    internal static unsafe int L_RotateBuffer180(byte* pSrcBuffer, byte* pDstBuffer, uint uWidth, uint uHeight, uint uBitsPerPixel)
    {
        return Leadtools.Internal.LtKrnExports.L_RotateBuffer180(pSrcBuffer, pDstBuffer, uWidth, uHeight, uBitsPerPixel);
    }

    internal static unsafe int L_TrimBitmapHeap(_BITMAPHANDLE* pBitmap)
    {
        return Leadtools.Internal.LtKrnExports.L_TrimBitmapHeap(pBitmap);
    }

    /// <summary>
    /// This wrapper and the Y version below handle no pointers, so they are not marked unsafe. Each
    /// forwards one int and returns the int result.
    /// </summary>
    internal static int L_SetDefaultXResolution(int nXResolution)
    {
        return Leadtools.Internal.LtKrnExports.L_SetDefaultXResolution(nXResolution);
    }

    internal static int L_SetDefaultYResolution(int nYResolution)
    {
        return Leadtools.Internal.LtKrnExports.L_SetDefaultYResolution(nYResolution);
    }

    /// <summary>
    /// uStart and uColors select a range of entries in pPalette. The wrapper does not check that
    /// the range fits the array the caller passed.
    /// </summary>
    internal static unsafe uint L_SetPaletteEntries(HPALETTE__* hPalette, uint uStart, uint uColors, tagRGBQUAD* pPalette)
    {
        return Leadtools.Internal.LtKrnExports.L_SetPaletteEntries(hPalette, uStart, uColors, pPalette);
    }

    /// <summary>
    /// Takes and returns plain ints, so no floating-point conversion happens at this layer.
    /// </summary>
    internal static int L_SinValue(int nAngle)
    {
        return Leadtools.Internal.LtKrnExports.L_SinValue(nAngle);
    }

    /// <summary>
    /// Takes and returns uint. For example, a caller passing 16 gets back whatever integer the
    /// export yields, and the wrapper does no rounding of its own.
    /// </summary>
    internal static uint L_SQRT(uint ulValue)
    {
        return Leadtools.Internal.LtKrnExports.L_SQRT(ulValue);
    }

    /// <summary>
    /// pMatchTable is a raw uint* forwarded with the palette and its colour count. The caller keeps
    /// uColors in step with pPalette.
    /// </summary>
    internal static unsafe int L_StartDitheringExt(_BITMAPHANDLE* pBitmap, tagRGBQUAD* pPalette, uint uColors, int nBitsPerPixel, uint* pMatchTable)
    {
        return Leadtools.Internal.LtKrnExports.L_StartDitheringExt(pBitmap, pPalette, uColors, nBitsPerPixel, pMatchTable);
    }

    /// <summary>
    /// This method and L_GetResizedScanLine below have identical parameter lists, apart from naming
    /// the source pointer pSrc here and pIn there. All eleven arguments go through in the same
    /// positions.
    /// </summary>
    internal static unsafe void L_ReverseGetResizedScanLine(int BitsPerPixel, uint uOutBytes, int x0, int xS, int xr0, int xrS, byte* pSrc, byte* pDest, int nDestPixelsNeeded, int nDestWidth, int fxEnlarge)
    {
        Leadtools.Internal.LtKrnExports.L_ReverseGetResizedScanLine(BitsPerPixel, uOutBytes, x0, xS, xr0, xrS, pSrc, pDest, nDestPixelsNeeded, nDestWidth, fxEnlarge);
    }

    internal static unsafe void L_GetResizedScanLine(int BitsPerPixel, uint uOutBytes, int x0, int xS, int xr0, int xrS, byte* pIn, byte* pDest, int nDestPixelsNeeded, int nDestWidth, int fxEnlarge)
    {
        Leadtools.Internal.LtKrnExports.L_GetResizedScanLine(BitsPerPixel, uOutBytes, x0, xS, xr0, xrS, pIn, pDest, nDestPixelsNeeded, nDestWidth, fxEnlarge);
    }

    /// <summary>
    /// nColors tells the export how many pPalette entries to read. The wrapper has no way to check
    /// that against the actual array.
    /// </summary>
    internal static unsafe int L_IsGrayScalePalette(tagRGBQUAD* pPalette, uint nColors)
    {
        return Leadtools.Internal.LtKrnExports.L_IsGrayScalePalette(pPalette, nColors);
    }

    /// <summary>
    /// The status range ints are forwarded in the same way as in L_IntRotateBitmap.
    /// </summary>
    internal static unsafe int L_RotateBitmap90(_BITMAPHANDLE* pBitmap, int fClockwise, int nStatusStart, int nStatusStop)
    {
        return Leadtools.Internal.LtKrnExports.L_RotateBitmap90(pBitmap, fClockwise, nStatusStart, nStatusStop);
    }

    internal static uint L_GetDefaultDithering()
    {
        return Leadtools.Internal.LtKrnExports.L_GetDefaultDithering();
    }

    /// <summary>
    /// The three name-building variants differ only in character width: char* here, and sbyte* in
    /// the two that follow. Each takes a destination buffer and a prefix.
    /// </summary>
    internal static unsafe int L_GetTempFileName(char* pDstName, char* pPrefix)
    {
        return Leadtools.Internal.LtKrnExports.L_GetTempFileName(pDstName, pPrefix);
    }

    internal static unsafe int L_GetTempFileNameA(sbyte* pDstName, sbyte* pPrefix)
    {
        return Leadtools.Internal.LtKrnExports.L_GetTempFileNameA(pDstName, pPrefix);
    }

    internal static unsafe int L_GetTempFileNameUTF8(sbyte* pDstName, sbyte* pPrefix)
    {
        return Leadtools.Internal.LtKrnExports.L_GetTempFileNameUTF8(pDstName, pPrefix);
    }

    /// <summary>
    /// Adds a folder argument before the destination and prefix. The 8-bit versions below keep the
    /// same argument order.
    /// </summary>
    internal static unsafe int L_GetTempFileName2(char* pDstFolder, char* pDstName, char* pPrefix)
    {
        return Leadtools.Internal.LtKrnExports.L_GetTempFileName2(pDstFolder, pDstName, pPrefix);
    }

    internal static unsafe int L_GetTempFileName2A(sbyte* pDstFolder, sbyte* pDstName, sbyte* pPrefix)
    {
        return Leadtools.Internal.LtKrnExports.L_GetTempFileName2A(pDstFolder, pDstName, pPrefix);
    }

    internal static unsafe int L_GetTempFileName2UTF8(sbyte* pDstFolder, sbyte* pDstName, sbyte* pPrefix)
    {
        return Leadtools.Internal.LtKrnExports.L_GetTempFileName2UTF8(pDstFolder, pDstName, pPrefix);
    }

    /// <summary>
    /// phFile is cast from L_HFILE__** to void** to match the export's signature. The cast changes
    /// only the static type, and the address passed is the same. The used size and maximum size are
    /// ulong.
    /// </summary>
    internal static unsafe int L_StartRedirectToBuffer(void** ppHandle, L_HFILE__** phFile, uint uFlags, byte* pBuffer, ulong uUsedSize, ulong uMaxSize)
    {
        return Leadtools.Internal.LtKrnExports.L_StartRedirectToBuffer(ppHandle, (void**)phFile, uFlags, pBuffer, uUsedSize, uMaxSize);
    }

    /// <summary>
    /// The three output pointers are passed through unchanged, so the caller supplies storage for
    /// each one. pvData is an untyped pointer.
    /// </summary>
    internal static unsafe int L_StopRedirectToBuffer(void* pvData, byte** ppBuffer, ulong* puUsedSize, ulong* puMaxSize)
    {
        return Leadtools.Internal.LtKrnExports.L_StopRedirectToBuffer(pvData, ppBuffer, puUsedSize, puMaxSize);
    }

    internal static unsafe int L_UpdateBitmapSize(_BITMAPHANDLE* pBitmap)
    {
        return Leadtools.Internal.LtKrnExports.L_UpdateBitmapSize(pBitmap);
    }

    /// <summary>
    /// ppMatchTable and pbGenerated are caller-owned output locations handed over as they are.
    /// </summary>
    internal static unsafe int L_CreateBitmapListOptPal(HBITMAPLIST__* hList, tagRGBQUAD* pPalette, uint* puColors, uint** ppMatchTable, int* pbGenerated)
    {
        return Leadtools.Internal.LtKrnExports.L_CreateBitmapListOptPal(hList, pPalette, puColors, ppMatchTable, pbGenerated);
    }

    /// <summary>
    /// L_TlsAlloc returns a uint, the same type as the dwIndex parameter of the three TLS wrappers
    /// below, so its result can be passed to them directly.
    /// </summary>
    internal static uint L_TlsAlloc()
    {
        return Leadtools.Internal.LtKrnExports.L_TlsAlloc();
    }

    internal static unsafe int L_TlsSetValue(uint dwIndex, void* pValue)
    {
        return Leadtools.Internal.LtKrnExports.L_TlsSetValue(dwIndex, pValue);
    }

    /// <summary>
    /// Returns an untyped void*. The caller casts it to whatever type it stored with L_TlsSetValue.
    /// </summary>
    internal static unsafe void* L_TlsGetValue(uint dwIndex)
    {
        return Leadtools.Internal.LtKrnExports.L_TlsGetValue(dwIndex);
    }

    internal static int L_TlsFree(uint dwIndex)
    {
        return Leadtools.Internal.LtKrnExports.L_TlsFree(dwIndex);
    }

    internal static unsafe int L_DeleteLeadRgn(void* pRgn)
    {
        return Leadtools.Internal.LtKrnExports.L_DeleteLeadRgn(pRgn);
    }

    internal static unsafe int L_KrnSizeBitmapRgn(_BITMAPHANDLE* pBitmap, int nWidth, int nHeight)
    {
        return Leadtools.Internal.LtKrnExports.L_KrnSizeBitmapRgn(pBitmap, nWidth, nHeight);
    }

    /// <summary>
    /// The three dispatch wrappers all work with untyped pointers or none at all.
    /// L_ResetDisDispatch takes no arguments and returns nothing.
    /// </summary>
    internal static unsafe int L_GetDisDispatch(void* pDispatchPtr)
    {
        return Leadtools.Internal.LtKrnExports.L_GetDisDispatch(pDispatchPtr);
    }

    internal static unsafe int L_SetDisDispatch(void* pDispatchPtr)
    {
        return Leadtools.Internal.LtKrnExports.L_SetDisDispatch(pDispatchPtr);
    }

    internal static void L_ResetDisDispatch()
    {
        Leadtools.Internal.LtKrnExports.L_ResetDisDispatch();
    }

    /// <summary>
    /// uAlpha is a ushort, wider than a byte, and is forwarded with the row pointer and byte count.
    /// </summary>
    internal static unsafe void L_SetRowAlphaValues(int nBitsPerPixel, byte* pRow, uint uBytesPerLine, ushort uAlpha)
    {
        Leadtools.Internal.LtKrnExports.L_SetRowAlphaValues(nBitsPerPixel, pRow, uBytesPerLine, uAlpha);
    }

    /// <summary>
    /// This method and its reverse below take the same three arguments and each change a row in
    /// place through pRow. Nothing is returned.
    /// </summary>
    internal static unsafe void L_ConvertToPremultipliedAlpha(int nBitsPerPixel, byte* pRow, uint uBytesPerLine)
    {
        Leadtools.Internal.LtKrnExports.L_ConvertToPremultipliedAlpha(nBitsPerPixel, pRow, uBytesPerLine);
    }

    internal static unsafe void L_ConvertFromPremultipliedAlpha(int nBitsPerPixel, byte* pRow, uint uBytesPerLine)
    {
        Leadtools.Internal.LtKrnExports.L_ConvertFromPremultipliedAlpha(nBitsPerPixel, pRow, uBytesPerLine);
    }

    internal static unsafe int L_AccessBitmap(_BITMAPHANDLE* pBitmap)
    {
        return Leadtools.Internal.LtKrnExports.L_AccessBitmap(pBitmap);
    }

    internal static unsafe int L_AllocateBitmap(_BITMAPHANDLE* pBitmap, uint uMemory)
    {
        return Leadtools.Internal.LtKrnExports.L_AllocateBitmap(pBitmap, uMemory);
    }

    /// <summary>
    /// ppBuffer is a void** output location. Pair the buffer with L_FreeBuffer, which takes the
    /// matching void* pointer.
    /// </summary>
    internal static unsafe int L_AllocBuffer(ulong uSize, void** ppBuffer)
    {
        return Leadtools.Internal.LtKrnExports.L_AllocBuffer(uSize, ppBuffer);
    }

    internal static unsafe int L_ChangeBitmapHeight(_BITMAPHANDLE* pBitmap, int nHeight)
    {
        return Leadtools.Internal.LtKrnExports.L_ChangeBitmapHeight(pBitmap, nHeight);
    }

    internal static unsafe int L_ChangeBitmapViewPerspective(_BITMAPHANDLE* pDstBitmap, _BITMAPHANDLE* pSrcBitmap, uint uStructSize, int ViewPerspective)
    {
        return Leadtools.Internal.LtKrnExports.L_ChangeBitmapViewPerspective(pDstBitmap, pSrcBitmap, uStructSize, ViewPerspective);
    }

    internal static unsafe int L_ChangeFromDIB(_BITMAPHANDLE* pBitmap, uint uStructSize, void* hDIB)
    {
        return Leadtools.Internal.LtKrnExports.L_ChangeFromDIB(pBitmap, uStructSize, hDIB);
    }

    /// <summary>
    /// Returns void* without casting it, unlike the palette and file wrappers. Callers must convert
    /// the result themselves, and L_ConvertToDIB has the same shape.
    /// </summary>
    internal static unsafe void* L_ChangeToDIB(_BITMAPHANDLE* pBitmap, uint uType)
    {
        return Leadtools.Internal.LtKrnExports.L_ChangeToDIB(pBitmap, uType);
    }

    internal static unsafe int L_ClearBitmap(_BITMAPHANDLE* pBitmap)
    {
        return Leadtools.Internal.LtKrnExports.L_ClearBitmap(pBitmap);
    }

    internal static unsafe int L_ClearNegativePixels(_BITMAPHANDLE* pBitmap)
    {
        return Leadtools.Internal.LtKrnExports.L_ClearNegativePixels(pBitmap);
    }

    internal static unsafe int L_ColorResBitmapList(HBITMAPLIST__* hList, int nBitsPerPixel, uint uFlags, tagRGBQUAD* pPalette, HPALETTE__* hPalette, uint uColors)
    {
        return Leadtools.Internal.LtKrnExports.L_ColorResBitmapList(hList, nBitsPerPixel, uFlags, pPalette, hPalette, uColors);
    }

    /// <summary>
    /// L_CompressRow takes nCol as an int, while L_ExpandRow takes it as a uint. The run buffers
    /// for both are ushort*.
    /// </summary>
    internal static unsafe int L_CompressRow(ushort* pRunBuffer, byte* pBuffer, int nCol, int nWidth)
    {
        return Leadtools.Internal.LtKrnExports.L_CompressRow(pRunBuffer, pBuffer, nCol, nWidth);
    }

    internal static unsafe int L_CompressRows(ushort* pRunBuffer, byte* pBuffer, uint nWidth, uint nRows)
    {
        return Leadtools.Internal.LtKrnExports.L_CompressRows(pRunBuffer, pBuffer, nWidth, nRows);
    }

    internal static unsafe int L_ConvertBuffer(byte* pBuffer, int nWidth, int nBitsPerPixelSrc, int nBitsPerPixelDst, int nOrderSrc, int nOrderDst, tagRGBQUAD* pPaletteSrc, tagRGBQUAD* pPaletteDst)
    {
        return Leadtools.Internal.LtKrnExports.L_ConvertBuffer(pBuffer, nWidth, nBitsPerPixelSrc, nBitsPerPixelDst, nOrderSrc, nOrderDst, pPaletteSrc, pPaletteDst);
    }

    /// <summary>
    /// Extends L_ConvertBuffer with uFlags and the low and high bit ints, which are forwarded after
    /// the same eight leading arguments.
    /// </summary>
    internal static unsafe int L_ConvertBufferExt(byte* pBuffer, int nWidth, int nBitsPerPixelSrc, int nBitsPerPixelDst, int nOrderSrc, int nOrderDst, tagRGBQUAD* pPaletteSrc, tagRGBQUAD* pPaletteDst, uint uFlags, int uLowBit, int uHighBit)
    {
        return Leadtools.Internal.LtKrnExports.L_ConvertBufferExt(pBuffer, nWidth, nBitsPerPixelSrc, nBitsPerPixelDst, nOrderSrc, nOrderDst, pPaletteSrc, pPaletteDst, uFlags, uLowBit, uHighBit);
    }

    internal static unsafe int L_ConvertFromDIB(_BITMAPHANDLE* pBitmap, uint uStructSize, tagBITMAPINFO* pInfo, byte* pBits)
    {
        return Leadtools.Internal.LtKrnExports.L_ConvertFromDIB(pBitmap, uStructSize, pInfo, pBits);
    }

    internal static unsafe void* L_ConvertToDIB(_BITMAPHANDLE* pBitmap, uint uType)
    {
        return Leadtools.Internal.LtKrnExports.L_ConvertToDIB(pBitmap, uType);
    }

    internal static unsafe int L_CopyBitmap(_BITMAPHANDLE* pBitmapDst, _BITMAPHANDLE* pBitmapSrc, uint uStructSize)
    {
        return Leadtools.Internal.LtKrnExports.L_CopyBitmap(pBitmapDst, pBitmapSrc, uStructSize);
    }

    internal static unsafe int L_CopyBitmap2(_BITMAPHANDLE* pBitmapDst, _BITMAPHANDLE* pBitmapSrc, uint uStructSize, uint uMemory)
    {
        return Leadtools.Internal.LtKrnExports.L_CopyBitmap2(pBitmapDst, pBitmapSrc, uStructSize, uMemory);
    }

    internal static unsafe int L_CopyBitmapData(_BITMAPHANDLE* pBitmapDst, _BITMAPHANDLE* pBitmapSrc)
    {
        return Leadtools.Internal.LtKrnExports.L_CopyBitmapData(pBitmapDst, pBitmapSrc);
    }

    internal static unsafe int L_CopyBitmapHandle(_BITMAPHANDLE* pBitmapDst, _BITMAPHANDLE* pBitmapSrc, uint uStructSize)
    {
        return Leadtools.Internal.LtKrnExports.L_CopyBitmapHandle(pBitmapDst, pBitmapSrc, uStructSize);
    }

    /// <summary>
    /// phList is cast to void** in the same way as in L_CreateBitmapList, and hList is the source
    /// list.
    /// </summary>
    internal static unsafe int L_CopyBitmapListItems(HBITMAPLIST__** phList, HBITMAPLIST__* hList, uint uIndex, uint uCount)
    {
        return Leadtools.Internal.LtKrnExports.L_CopyBitmapListItems((void**)phList, hList, uIndex, uCount);
    }

    internal static unsafe int L_CopyBitmapRect(_BITMAPHANDLE* pBitmapDst, _BITMAPHANDLE* pBitmapSrc, uint uStructSize, int nCol, int nRow, uint uWidth, uint uHeight)
    {
        return Leadtools.Internal.LtKrnExports.L_CopyBitmapRect(pBitmapDst, pBitmapSrc, uStructSize, nCol, nRow, uWidth, uHeight);
    }

    /// <summary>
    /// Same as L_CopyBitmapRect plus a trailing uMemory value, matching how L_CopyBitmap2 extends
    /// L_CopyBitmap.
    /// </summary>
    internal static unsafe int L_CopyBitmapRect2(_BITMAPHANDLE* pBitmapDst, _BITMAPHANDLE* pBitmapSrc, uint uStructSize, int nCol, int nRow, uint uWidth, uint uHeight, uint uMemory)
    {
        return Leadtools.Internal.LtKrnExports.L_CopyBitmapRect2(pBitmapDst, pBitmapSrc, uStructSize, nCol, nRow, uWidth, uHeight, uMemory);
    }

    /// <summary>
    /// All eleven arguments, including the data pointer and its ulong size, are forwarded in
    /// declaration order.
    /// </summary>
    internal static unsafe int L_CreateBitmap(_BITMAPHANDLE* pBitmap, uint uStructSize, uint uMemory, uint uWidth, uint uHeight, uint uBitsPerPixel, uint uOrder, tagRGBQUAD* pPalette, uint uViewPerspective, byte* pData, ulong dwSize)
    {
        return Leadtools.Internal.LtKrnExports.L_CreateBitmap(pBitmap, uStructSize, uMemory, uWidth, uHeight, uBitsPerPixel, uOrder, pPalette, uViewPerspective, pData, dwSize);
    }

    internal static unsafe int L_CreateBitmapList(HBITMAPLIST__** phList)
    {
        return Leadtools.Internal.LtKrnExports.L_CreateBitmapList((void**)phList);
    }

    internal static unsafe uint* L_CreateUserMatchTable(tagRGBQUAD* pPalette, uint uColors)
    {
        return Leadtools.Internal.LtKrnExports.L_CreateUserMatchTable(pPalette, uColors);
    }

    internal static int L_DefaultDithering(uint uMethod)
    {
        return Leadtools.Internal.LtKrnExports.L_DefaultDithering(uMethod);
    }

    internal static unsafe int L_DeleteBitmapListItems(HBITMAPLIST__* hList, uint uIndex, uint uCount)
    {
        return Leadtools.Internal.LtKrnExports.L_DeleteBitmapListItems(hList, uIndex, uCount);
    }

    internal static unsafe int L_DestroyBitmapList(HBITMAPLIST__* hList)
    {
        return Leadtools.Internal.LtKrnExports.L_DestroyBitmapList(hList);
    }

    internal static unsafe int L_DitherLine(_BITMAPHANDLE* pBitmap, byte* pBufferSrc, byte* pBufferDst)
    {
        return Leadtools.Internal.LtKrnExports.L_DitherLine(pBitmap, pBufferSrc, pBufferDst);
    }

    internal static unsafe int L_CopyBitmapPalette(_BITMAPHANDLE* pDstBitmap, _BITMAPHANDLE* pSrcBitmap)
    {
        return Leadtools.Internal.LtKrnExports.L_CopyBitmapPalette(pDstBitmap, pSrcBitmap);
    }

    /// <summary>
    /// This cast and the one in L_DupPalette below turn the export's result into HPALETTE__*, the
    /// type L_SetPaletteEntries accepts.
    /// </summary>
    internal static unsafe HPALETTE__* L_DupBitmapPalette(_BITMAPHANDLE* pBitmap)
    {
        return (HPALETTE__*)Leadtools.Internal.LtKrnExports.L_DupBitmapPalette(pBitmap);
    }

    internal static unsafe HPALETTE__* L_DupPalette(HPALETTE__* hPalette)
    {
        return (HPALETTE__*)Leadtools.Internal.LtKrnExports.L_DupPalette(hPalette);
    }

    internal static unsafe int L_ExpandRow(ushort* pRunBuffer, byte* pBuffer, uint nCol, int nWidth)
    {
        return Leadtools.Internal.LtKrnExports.L_ExpandRow(pRunBuffer, pBuffer, nCol, nWidth);
    }

    internal static unsafe int L_ExpandRows(ushort* pRun, byte* pBuffer, uint nWidth, uint nRows)
    {
        return Leadtools.Internal.LtKrnExports.L_ExpandRows(pRun, pBuffer, nWidth, nRows);
    }

    internal static unsafe int L_FillBitmap(_BITMAPHANDLE* pBitmap, uint crFill)
    {
        return Leadtools.Internal.LtKrnExports.L_FillBitmap(pBitmap, crFill);
    }

    /// <summary>
    /// Adds a byte alpha value to the L_FillBitmap arguments. crFill is a packed uint colour in
    /// both methods.
    /// </summary>
    internal static unsafe int L_FillBitmap2(_BITMAPHANDLE* pBitmap, uint crFill, byte bAlpha)
    {
        return Leadtools.Internal.LtKrnExports.L_FillBitmap2(pBitmap, crFill, bAlpha);
    }

    internal static unsafe int L_FlipBitmap(_BITMAPHANDLE* pBitmap)
    {
        return Leadtools.Internal.LtKrnExports.L_FlipBitmap(pBitmap);
    }

    internal static unsafe void L_FreeBitmap(_BITMAPHANDLE* pBitmap)
    {
        Leadtools.Internal.LtKrnExports.L_FreeBitmap(pBitmap);
    }

    internal static unsafe void L_FreeBuffer(void* pBuffer)
    {
        Leadtools.Internal.LtKrnExports.L_FreeBuffer(pBuffer);
    }

    internal static unsafe int L_FreeUserMatchTable(uint* pTable)
    {
        return Leadtools.Internal.LtKrnExports.L_FreeUserMatchTable(pTable);
    }

    internal static unsafe int L_GetBitmapColors(_BITMAPHANDLE* pBitmap, int nIndex, int nCount, tagRGBQUAD* pPalette)
    {
        return Leadtools.Internal.LtKrnExports.L_GetBitmapColors(pBitmap, nIndex, nCount, pPalette);
    }

    internal static unsafe int L_GetBitmapListCount(HBITMAPLIST__* hList, uint* puCount)
    {
        return Leadtools.Internal.LtKrnExports.L_GetBitmapListCount(hList, puCount);
    }

    internal static unsafe int L_GetBitmapListItem(HBITMAPLIST__* hList, uint uIndex, _BITMAPHANDLE* pBitmap, uint uStructSize)
    {
        return Leadtools.Internal.LtKrnExports.L_GetBitmapListItem(hList, uIndex, pBitmap, uStructSize);
    }

    /// <summary>
    /// The result is a signed 64-bit value returned unchanged, while uBytes is unsigned 64-bit.
    /// </summary>
    internal static unsafe long L_GetBitmapRowCol(_BITMAPHANDLE* pBitmap, byte* pBuffer, int nRow, int nCol, ulong uBytes)
    {
        return Leadtools.Internal.LtKrnExports.L_GetBitmapRowCol(pBitmap, pBuffer, nRow, nCol, uBytes);
    }

    /// <summary>
    /// Takes both a byte* work buffer and a ushort* run buffer. uWidth is ulong here, whereas the
    /// compression helpers use uint or int widths.
    /// </summary>
    internal static unsafe long L_GetBitmapRowColCompressed(_BITMAPHANDLE* pBitmap, byte* pWorkBuffer, ushort* pRunBuffer, int nRow, int nCol, ulong uWidth)
    {
        return Leadtools.Internal.LtKrnExports.L_GetBitmapRowColCompressed(pBitmap, pWorkBuffer, pRunBuffer, nRow, nCol, uWidth);
    }
}
