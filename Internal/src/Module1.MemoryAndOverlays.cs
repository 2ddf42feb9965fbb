/*
 * Exposes internal static methods on Module1 that each forward their arguments, in order, to the
 * same-named static method on LtKrnExports and return its result unchanged. No method keeps state,
 * validates input, pins memory or turns status codes into exceptions, so every raw pointer a
 * caller passes must already point at pinned or native memory that stays valid for the call. Apart
 * from forwarding, the only work is casting some returned handles to typed pointers and converting
 * one library id from uint to int. Paired members, such as the device-context and engine
 * create/delete calls, exchange pointers of matching types, so one member's output is the other's
 * input.
 */
using Leadtools.Internal;

internal unsafe partial class Module1
{
    #region int L_SetMemoryThresholds(int,long,long,int,int,uint)
    /// <summary>
    /// The tiled threshold, conversion tiles and conversion buffers are 32-bit ints, while the
    /// conversion size and tile size are 64-bit longs. The int result is the export's status,
    /// returned as is, and nothing here raises an exception.
    /// </summary>
    internal static int L_SetMemoryThresholds(int nTiledThreshold, long nMaxConvSize, long nTileSize, int nConvTiles, int nConvBuffers, uint uFlags)
    {
        return LtKrnExports.L_SetMemoryThresholds(nTiledThreshold, nMaxConvSize, nTileSize, nConvTiles, nConvBuffers, uFlags);
    }
    #endregion

    #region void L_GetMemoryThresholds(int*,long*,long*,int*,int*)
    /// <summary>
    /// All five parameters are raw out-pointers with no null check here, so the export alone
    /// decides what a null pointer means. The widths match the arguments of L_SetMemoryThresholds
    /// one for one.
    /// </summary>
    internal static void L_GetMemoryThresholds(int* pnTiledThreshold, long* pnMaxConvSize, long* pnTileSize, int* pnConvTiles, int* pnConvBuffers)
    {
        LtKrnExports.L_GetMemoryThresholds(pnTiledThreshold, pnMaxConvSize, pnTileSize, pnConvTiles, pnConvBuffers);
    }
    #endregion

    #region int L_SetBitmapMemoryInfo(pBITMAPHANDLE,uint,long,uint,uint,uint,uint,uint)
    /// <summary>
    /// Unlike L_SetMemoryThresholds, the counts are unsigned and only uTileSize is 64-bit. That
    /// matches puTileSize in L_GetBitmapMemoryInfo, so a value read back there can be passed here
    /// without conversion.
    /// </summary>
    internal static int L_SetBitmapMemoryInfo(_BITMAPHANDLE* pBitmap, uint uMemory, long uTileSize, uint uTotalTiles, uint uConvTiles, uint uMaxTileViews, uint uTileViews, uint uFlags)
    {
        return LtKrnExports.L_SetBitmapMemoryInfo(pBitmap, uMemory, uTileSize, uTotalTiles, uConvTiles, uMaxTileViews, uTileViews, uFlags);
    }
    #endregion

    #region int L_GetBitmapMemoryInfo(pBITMAPHANDLE,puint,plong,puint,puint,puint,puint)
    /// <summary>
    /// Reads back through six out-pointers the values L_SetBitmapMemoryInfo takes. uFlags has no
    /// matching out-pointer, and none of the targets is initialised before the export runs.
    /// </summary>
    internal static int L_GetBitmapMemoryInfo(_BITMAPHANDLE* pBitmap, uint* puMemory, long* puTileSize, uint* puTotalTiles, uint* puConvTiles, uint* puMaxTileViews, uint* puTileViews)
    {
        return LtKrnExports.L_GetBitmapMemoryInfo(pBitmap, puMemory, puTileSize, puTotalTiles, puConvTiles, puMaxTileViews, puTileViews);
    }
    #endregion

    #region int L_SetTempDirectory(pchar)
    /// <summary>
    /// pszTempDir is a 16-bit char pointer, and nothing is copied here. A managed string must stay
    /// pinned, for example inside a fixed block, until the call returns.
    /// </summary>
    internal static int L_SetTempDirectory(char* pszTempDir)
    {
        return LtKrnExports.L_SetTempDirectory(pszTempDir);
    }
    #endregion

    #region int L_GetTempDirectory(pchar,int)
    /// <summary>
    /// The caller owns the buffer and states its capacity in uSize, a 64-bit unsigned value.
    /// Nothing here allocates the buffer or checks its bounds.
    /// </summary>
    internal static int L_GetTempDirectory(char* pszTempDir, ulong uSize)
    {
        return LtKrnExports.L_GetTempDirectory(pszTempDir, uSize);
    }
    #endregion

    #region int L_GetTempDirectoryA(psz8,int)
    /// <summary>
    /// Has the same shape as L_GetTempDirectory, but the buffer is sbyte*, so it holds 8-bit
    /// characters. The compiler keeps the two buffer types apart.
    /// </summary>
    internal static int L_GetTempDirectoryA(sbyte* pszTempDir, ulong uSize)
    {
        return LtKrnExports.L_GetTempDirectoryA(pszTempDir, uSize);
    }
    #endregion

    #region int L_SetBitmapPalette(pBITMAPHANDLE,HPALETTE)
    /// <summary>
    /// hPalette is forwarded as a raw handle pointer, and this method neither copies nor releases
    /// it.
    /// </summary>
    internal static int L_SetBitmapPalette(_BITMAPHANDLE* pBitmap, HPALETTE__* hPalette)
    {
        return LtKrnExports.L_SetBitmapPalette(pBitmap, hPalette);
    }
    #endregion

    #region int L_ScrambleBitmap(pBITMAPHANDLE,int,int,int,int,uint,uint)
    /// <summary>
    /// The area is given as a start column and row plus width and height in signed ints, and uKey
    /// is an unsigned 32-bit value. No range check against the bitmap happens here.
    /// </summary>
    internal static int L_ScrambleBitmap(_BITMAPHANDLE* pBitmap, int nColStart, int nRowStart, int nWidth, int nHeight, uint uKey, uint uFlags)
    {
        return LtKrnExports.L_ScrambleBitmap(pBitmap, nColStart, nRowStart, nWidth, nHeight, uKey, uFlags);
    }
    #endregion

    #region int L_SetOverlayBitmap(pBITMAPHANDLE,int,pBITMAPHANDLE,uint)
    internal static int L_SetOverlayBitmap(_BITMAPHANDLE* pBitmap, int nIndex, _BITMAPHANDLE* pOverlayBitmap, uint uFlags)
    {
        return LtKrnExports.L_SetOverlayBitmap(pBitmap, nIndex, pOverlayBitmap, uFlags);
    }
    #endregion

    #region int L_GetOverlayBitmap(pBITMAPHANDLE,int,pBITMAPHANDLE,uint,uint)
    /// <summary>
    /// Takes a uStructSize that L_SetOverlayBitmap lacks, passed alongside the _BITMAPHANDLE being
    /// filled. It is neither computed nor verified here.
    /// </summary>
    internal static int L_GetOverlayBitmap(_BITMAPHANDLE* pBitmap, int nIndex, _BITMAPHANDLE* pOverlayBitmap, uint uStructSize, uint uFlags)
    {
        return LtKrnExports.L_GetOverlayBitmap(pBitmap, nIndex, pOverlayBitmap, uStructSize, uFlags);
    }
    #endregion

    #region int L_SetOverlayAttributes(pBITMAPHANDLE,int,pOVERLAYATTRIBUTES,uint)
    internal static int L_SetOverlayAttributes(_BITMAPHANDLE* pBitmap, int nIndex, _OVERLAYATTRIBUTES* pOverlayAttributes, uint uFlags)
    {
        return LtKrnExports.L_SetOverlayAttributes(pBitmap, nIndex, pOverlayAttributes, uFlags);
    }
    #endregion

    #region int L_GetOverlayAttributes(pBITMAPHANDLE,int,pOVERLAYATTRIBUTES,uint,uint)
    /// <summary>
    /// Mirrors L_SetOverlayAttributes but adds uStructSize for the structure pointed to. A negative
    /// nIndex is not rejected before the export sees it.
    /// </summary>
    internal static int L_GetOverlayAttributes(_BITMAPHANDLE* pBitmap, int nIndex, _OVERLAYATTRIBUTES* pOverlayAttributes, uint uStructSize, uint uFlags)
    {
        return LtKrnExports.L_GetOverlayAttributes(pBitmap, nIndex, pOverlayAttributes, uStructSize, uFlags);
    }
    #endregion

    #region int L_UpdateBitmapOverlayBits(pBITMAPHANDLE,int,uint)
    internal static int L_UpdateBitmapOverlayBits(_BITMAPHANDLE* pBitmap, int nIndex, uint uFlags)
    {
        return LtKrnExports.L_UpdateBitmapOverlayBits(pBitmap, nIndex, uFlags);
    }
    #endregion

    #region int L_GetOverlayCount(pBITMAPHANDLE,puint,uint)
    /// <summary>
    /// *puCount is not initialised here, so whatever the caller left in it remains unless the
    /// export writes it.
    /// </summary>
    internal static int L_GetOverlayCount(_BITMAPHANDLE* pBitmap, uint* puCount, uint uFlags)
    {
        return LtKrnExports.L_GetOverlayCount(pBitmap, puCount, uFlags);
    }
    #endregion

    #region HDC L_CreateLeadDC(pBITMAPHANDLE)
    /// <summary>
    /// The export's return value is cast to HDC__*, so a null result comes back as a null pointer
    /// without an exception. That pointer type is exactly what L_DeleteLeadDC accepts.
    /// </summary>
    internal static HDC__* L_CreateLeadDC(_BITMAPHANDLE* pBitmap)
    {
        return (HDC__*)LtKrnExports.L_CreateLeadDC(pBitmap);
    }
    #endregion

    #region int L_DeleteLeadDC(HDC)
    internal static int L_DeleteLeadDC(HDC__* hDC)
    {
        return LtKrnExports.L_DeleteLeadDC(hDC);
    }
    #endregion

    #region int L_GetBitmapAlpha(pBITMAPHANDLE,pBITMAPHANDLE,uint)
    /// <summary>
    /// uStructSize goes with pAlpha. L_SetBitmapAlpha takes the same two bitmap pointers without a
    /// size.
    /// </summary>
    internal static int L_GetBitmapAlpha(_BITMAPHANDLE* pBitmap, _BITMAPHANDLE* pAlpha, uint uStructSize)
    {
        return LtKrnExports.L_GetBitmapAlpha(pBitmap, pAlpha, uStructSize);
    }
    #endregion

    #region int L_SetBitmapAlpha(pBITMAPHANDLE,pBITMAPHANDLE)
    internal static int L_SetBitmapAlpha(_BITMAPHANDLE* pBitmap, _BITMAPHANDLE* pAlpha)
    {
        return LtKrnExports.L_SetBitmapAlpha(pBitmap, pAlpha);
    }
    #endregion

    #region int L_SetBitmapAlphaValues(pBITMAPHANDLE,int)
    /// <summary>
    /// uAlpha is a 16-bit unsigned value, so a caller holding an int must narrow it first. Under an
    /// unchecked cast, 70000 becomes 4464.
    /// </summary>
    internal static int L_SetBitmapAlphaValues(_BITMAPHANDLE* pBitmap, ushort uAlpha)
    {
        return LtKrnExports.L_SetBitmapAlphaValues(pBitmap, uAlpha);
    }
    #endregion

    #region int L_ShearBitmap(pBITMAPHANDLE,int,int,uint)
    /// <summary>
    /// nAngle and fHorizontal are plain ints and crFill is an unsigned 32-bit value. All three pass
    /// through with no range or flag check.
    /// </summary>
    internal static int L_ShearBitmap(_BITMAPHANDLE* pBitmap, int nAngle, int fHorizontal, uint crFill)
    {
        return LtKrnExports.L_ShearBitmap(pBitmap, nAngle, fHorizontal, crFill);
    }
    #endregion

    #region internal static int L_HasExpired
    /// <summary>
    /// Like L_IntCheckShutdown and L_IsDeveloperMode, this is a query with no parameters whose int
    /// result is returned as is. Nothing is cached, so every call reaches the export.
    /// </summary>
    internal static int L_HasExpired()
    {
        return LtKrnExports.L_HasExpired();
    }
    #endregion

    #region internal static char* L_SkipPath
    /// <summary>
    /// Returns the export's char* directly without copying, so the caller must not treat it as an
    /// independent string.
    /// </summary>
    internal static char* L_SkipPath(char* path)
    {
        return LtKrnExports.L_SkipPath(path);
    }
    #endregion

    #region internal static int L_IsMissingFile
    internal static int L_IsMissingFile(char* apiDllName)
    {
        return LtKrnExports.L_IsMissingFile(apiDllName);
    }
    #endregion

    #region int L_CombineBitmapKrn(pBITMAPHANDLE,int,int,int,int,pBITMAPHANDLE,int,int,uint)
    /// <summary>
    /// Destination coordinates come before the source pointer and source coordinates after it. Both
    /// bitmap parameters are _BITMAPHANDLE*, so passing them in swapped order still compiles.
    /// </summary>
    internal static int L_CombineBitmapKrn(_BITMAPHANDLE* pBitmapDst, int nXDst, int nYDst, int nWidth, int nHeight, _BITMAPHANDLE* pBitmapSrc, int nXSrc, int nYSrc, uint uFlags)
    {
        return LtKrnExports.L_CombineBitmapKrn(pBitmapDst, nXDst, nYDst, nWidth, nHeight, pBitmapSrc, nXSrc, nYSrc, uFlags);
    }
    #endregion

    #region int L_IntGetMinMaxValGray(pBITMAPHANDLE,long*,long*)
    /// <summary>
    /// pMinVal and pMaxVal are 64-bit out-pointers that are not initialised here.
    /// </summary>
    internal static int L_IntGetMinMaxValGray(_BITMAPHANDLE* pBitmap, long* pMinVal, long* pMaxVal)
    {
        return LtKrnExports.L_IntGetMinMaxValGray(pBitmap, pMinVal, pMaxVal);
    }
    #endregion

    #region int L_IntCheckShutdown()
    internal static int L_IntCheckShutdown()
    {
        return LtKrnExports.L_IntCheckShutdown();
    }
    #endregion

    #region void L_IntShutdown2(uint)
    /// <summary>
    /// Returns void, so no outcome of the export can be seen through this method.
    /// </summary>
    internal static void L_IntShutdown2(uint uType)
    {
        LtKrnExports.L_IntShutdown2(uType);
    }
    #endregion

    #region int L_IsDeveloperMode()
    internal static int L_IsDeveloperMode()
    {
        return LtKrnExports.L_IsDeveloperMode();
    }
    #endregion

    #region int L_IntGetShutdownData(void*,uint)
    /// <summary>
    /// pData is an untyped void*, so the compiler cannot check that the buffer fits what the export
    /// expects for a given uFlags. The same holds for L_IntStartupBuffers.
    /// </summary>
    internal static int L_IntGetShutdownData(void* pData, uint uFlags)
    {
        return LtKrnExports.L_IntGetShutdownData(pData, uFlags);
    }
    #endregion

    #region int L_IntStartupBuffers(void*,uint)
    internal static int L_IntStartupBuffers(void* pBuffers, uint uFlags)
    {
        return LtKrnExports.L_IntStartupBuffers(pBuffers, uFlags);
    }
    #endregion

    #region HUGEMEMORYHANDLE L_AllocHugeMemory(ulong,ulong)
    /// <summary>
    /// Both sizes are 64-bit unsigned values. The result is cast to tagHugeMemoryHandle*, and a
    /// null comes back as null without an exception.
    /// </summary>
    internal static tagHugeMemoryHandle* L_AllocHugeMemory(ulong uSize, ulong uMaximumConventionalSize)
    {
        return (tagHugeMemoryHandle*)LtKrnExports.L_AllocHugeMemory(uSize, uMaximumConventionalSize);
    }
    #endregion

    #region HUGEMEMORYHANDLE L_CreateHugeMemoryFromPtr(pbyte,ulong,int)
    /// <summary>
    /// bJustWrapPointer is an int flag forwarded unchanged. The result has the same handle type as
    /// L_AllocHugeMemory.
    /// </summary>
    internal static tagHugeMemoryHandle* L_CreateHugeMemoryFromPtr(byte* pBuffer, ulong uSize, int bJustWrapPointer)
    {
        return (tagHugeMemoryHandle*)LtKrnExports.L_CreateHugeMemoryFromPtr(pBuffer, uSize, bJustWrapPointer);
    }
    #endregion

    #region int L_HasLUT(pBITMAPHANDLE)
    internal static int L_HasLUT(_BITMAPHANDLE* pBitmap)
    {
        return LtKrnExports.L_HasLUT(pBitmap);
    }
    #endregion

    #region int L_PadPixelData(pbyte,int,int,int,int,int)
    /// <summary>
    /// All five numeric arguments are signed ints passed through unchanged. No length is checked
    /// against pData here.
    /// </summary>
    internal static int L_PadPixelData(byte* pData, int nBitsPerPixel, int nPixels, int nHighBit, int nLowBit, int nPadValue)
    {
        return LtKrnExports.L_PadPixelData(pData, nBitsPerPixel, nPixels, nHighBit, nLowBit, nPadValue);
    }
    #endregion

    #region void L_WriteEvent (pchar,L_EVENT_LEVEL)
    /// <summary>
    /// Returns void, so the caller gets no status for the write.
    /// </summary>
    internal static void L_WriteEvent(char* pszMessage, L_EVENT_LEVEL level)
    {
        LtKrnExports.L_WriteEvent(pszMessage, level);
    }
    #endregion

    #region int L_SetResourceDirectory(L_LEADResourceDirectory, pchar)
    internal static int L_SetResourceDirectory(L_LEADResourceDirectory resource, char* directory)
    {
        return LtKrnExports.L_SetResourceDirectory(resource, directory);
    }
    #endregion

    #region int L_GetResourceDirectory(L_LEADResourceDirectory, pchar, int)
    /// <summary>
    /// count is a signed int, unlike the ulong size used by L_GetTempDirectory. A caller sharing
    /// one size variable between the two must convert it.
    /// </summary>
    internal static int L_GetResourceDirectory(L_LEADResourceDirectory resource, char* directory, int count)
    {
        return LtKrnExports.L_GetResourceDirectory(resource, directory, count);
    }
    #endregion

    #region int L_GetResourceDirectoryA(L_LEADResourceDirectory, psz8, int)
    internal static int L_GetResourceDirectoryA(L_LEADResourceDirectory resource, sbyte* directory, int count)
    {
        return LtKrnExports.L_GetResourceDirectoryA(resource, directory, count);
    }
    #endregion

    #region int L_GetLibName(uint,uint,int,pchar,uint)
    /// <summary>
    /// libId arrives as uint but is cast to int for the export. In the default unchecked context,
    /// values above int.MaxValue wrap: 4294967295 becomes -1 and 2147483648 becomes -2147483648.
    /// </summary>
    internal static int L_GetLibName(uint options, uint libId, int filterIndex, char* libName, uint libNameCount)
    {
        return LtKrnExports.L_GetLibName(options, (int)libId, filterIndex, libName, libNameCount);
    }
    #endregion

    #region int L_GetLibFullPath(pchar,pchar,uint)
    /// <summary>
    /// libName is an input string and fullPath an output buffer of fullPathCount elements. This is
    /// the same pointer-plus-count shape as libName and libNameCount in L_GetLibName.
    /// </summary>
    internal static int L_GetLibFullPath(char* libName, char* fullPath, uint fullPathCount)
    {
        return LtKrnExports.L_GetLibFullPath(libName, fullPath, fullPathCount);
    }
    #endregion

    #region void L_DebugLoadLib(int enable)
    internal static void L_DebugLoadLib(int enable)
    {
        LtKrnExports.L_DebugLoadLib(enable);
    }
    #endregion

    #region void L_GetLibIdFromErrorCode(int,puint,pint)
    /// <summary>
    /// libid is written as a uint and filter as an int, the types L_GetLibName takes for libId and
    /// filterIndex. The values can therefore be passed straight on.
    /// </summary>
    internal static void L_GetLibIdFromErrorCode(int error, uint* libid, int* filter)
    {
        LtKrnExports.L_GetLibIdFromErrorCode(error, libid, filter);
    }
    #endregion

    #region uint64 L_IntGetMaximumConventionalMemorySize(int mode)
    /// <summary>
    /// Returns a 64-bit unsigned size, the same type as the uMaximumConventionalSize parameter of
    /// L_AllocHugeMemory.
    /// </summary>
    internal static ulong L_IntGetMaximumConventionalMemorySize(int mode)
    {
        return LtKrnExports.L_IntGetMaximumConventionalMemorySize(mode);
    }
    #endregion

    #region void Trace1(psz8)
    internal static void Trace1(sbyte* pszFormat)
    {
        LtKrnExports.Trace1(pszFormat);
    }
    #endregion

    #region void TraceV(psz8,psz8)
    /// <summary>
    /// Both pointers are 8-bit strings, and args is a single sbyte* rather than a managed params
    /// array. Packing any arguments is left to the caller.
    /// </summary>
    internal static void TraceV(sbyte* pszFormat, sbyte* args)
    {
        LtKrnExports.TraceV(pszFormat, args);
    }
    #endregion

    #region int L_DrawAddUserFontFromFile(pchar)
    internal static int L_DrawAddUserFontFromFile(char* fileName)
    {
        return LtKrnExports.L_DrawAddUserFontFromFile(fileName);
    }
    #endregion

    #region int L_DrawAddUserFontFromMemory(pbyte,uint)
    /// <summary>
    /// dataLength is an unsigned 32-bit length for data. Nothing is copied, so data must stay
    /// pinned during the call.
    /// </summary>
    internal static int L_DrawAddUserFontFromMemory(byte* data, uint dataLength)
    {
        return LtKrnExports.L_DrawAddUserFontFromMemory(data, dataLength);
    }
    #endregion
    
    #region int L_DrawClearUserFonts()
    internal static int L_DrawClearUserFonts()
    {
        return LtKrnExports.L_DrawClearUserFonts();
    }
    #endregion

    #region int L_GetUniqueRedirectFileNameA(psz8,uint)
    internal static int L_GetUniqueRedirectFileNameA(sbyte* pszFileName, uint uLen)
    {
        return LtKrnExports.L_GetUniqueRedirectFileNameA(pszFileName, uLen);
    }
    #endregion

    #region int L_GetUniqueRedirectFileName(pchar,uint)
    /// <summary>
    /// uLen states the capacity of the caller's buffer. This form uses 16-bit chars, while
    /// L_GetUniqueRedirectFileNameA uses 8-bit ones.
    /// </summary>
    internal static int L_GetUniqueRedirectFileName(char* pszFileName, uint uLen)
    {
        return LtKrnExports.L_GetUniqueRedirectFileName(pszFileName, uLen);
    }
    #endregion

    #region int L_IntAutoFixBitmapResolution(uint,uint,int,int,pint,pint)
    /// <summary>
    /// Width and height are unsigned and the current resolutions signed. The updated values come
    /// back through two int out-pointers that are not initialised here.
    /// </summary>
    internal static int L_IntAutoFixBitmapResolution(uint uWidth, uint uHeight, int nXResolution, int nYResolution, int* pnUpdatedResolutionX,int* pnUpdatedResolutionY)
    {
        return LtKrnExports.L_IntAutoFixBitmapResolution(uWidth, uHeight, nXResolution, nYResolution, pnUpdatedResolutionX, pnUpdatedResolutionY);
    }
    #endregion

    #region int L_FileExists(pchar)
    internal static int L_FileExists(char* pszFileName)
    {
        return LtKrnExports.L_FileExists(pszFileName);
    }
    #endregion

    #region int L_FileExistsUTF8(psz8)
    /// <summary>
    /// The path must already be encoded into an 8-bit buffer, since this form takes sbyte* rather
    /// than char*.
    /// </summary>
    internal static int L_FileExistsUTF8(sbyte* pszFileName)
    {
        return LtKrnExports.L_FileExistsUTF8(pszFileName);
    }
    #endregion

    #region int L_Krn_MLCreateEngine(path, dynamic_obj)
    /// <summary>
    /// mlEngine is a void** that the export writes. A void* is exactly the type
    /// L_Krn_MLDestroyEngine takes, so the two calls pair up.
    /// </summary>
    internal static int L_Krn_MLCreateEngine(char * path, void ** mlEngine)
    {
        return LtKrnExports.L_Krn_MLCreateEngine(path, mlEngine);
    }
    #endregion

    #region int L_Krn_MLCreateEngineFromMemory(buffer, bufferSize, dynamic_obj)
    /// <summary>
    /// Has the same out-parameter and result as L_Krn_MLCreateEngine, but takes buffer and
    /// bufferSize instead of path.
    /// </summary>
    internal static int L_Krn_MLCreateEngineFromMemory(byte* buffer, uint bufferSize, void** mlEngine)
    {
        return LtKrnExports.L_Krn_MLCreateEngineFromMemory(buffer, bufferSize, mlEngine);
    }
    #endregion

    #region int L_Krn_MLDestroyEngine(dynamic_obj)
    /// <summary>
    /// The engine pointer is passed by value, so the caller's variable still holds the old address
    /// after this returns.
    /// </summary>
    internal static int L_Krn_MLDestroyEngine(void * mlEngine)
    {
        return LtKrnExports.L_Krn_MLDestroyEngine(mlEngine);
    }
    #endregion
}
