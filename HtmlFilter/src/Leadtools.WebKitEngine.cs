/*
 * Forwards each call unchanged to a static method of the same name on
 * Leadtools.Internal.LtKrnExports, or, for the metafile and region methods at the end, on
 * Leadtools.Internal.LtDisExports, and returns that method's result as is. Arguments, including
 * raw pointers, are not checked, copied or cached. The class declares no fields, so any state
 * lives behind the export classes, and any order the calls require is left to callers. Six methods
 * add one pointer or integer cast, on one argument or on the result. The directive on this line
 * turns off all compiler warnings for the rest of the file, since no matching restore follows.
 */
#pragma warning disable
internal unsafe partial class Module1
{
    /// <summary>
    /// The work buffer and run buffer reach the export as bare pointers with no lengths, and
    /// nothing here checks their size against nRow or nLines, so sizing them is entirely the
    /// caller's job. L_PutBitmapRowCompressed below takes the same five parameters in the same
    /// order.
    /// </summary>
    unsafe internal static int L_GetBitmapRowCompressed(_BITMAPHANDLE *pBitmap, byte *pWorkBuffer, ushort *pRunBuffer, uint nRow, uint nLines)
    {
        return Leadtools.Internal.LtKrnExports.L_GetBitmapRowCompressed(pBitmap, pWorkBuffer, pRunBuffer, nRow, nLines);
    }

    /// <summary>
    /// pPalette is a raw tagRGBQUAD pointer with no element count, so any bound on how many entries
    /// are touched for a given nBitsPerPixel rests with the export, not with this wrapper.
    /// </summary>
    unsafe internal static int L_GetFixedPalette(tagRGBQUAD *pPalette, int nBitsPerPixel)
    {
        return Leadtools.Internal.LtKrnExports.L_GetFixedPalette(pPalette, nBitsPerPixel);
    }

    /// <summary>
    /// Argument order is row then column, the reverse of an x,y pair, and the uint color comes back
    /// without interpretation. L_PutPixelColor takes the same row, column order followed by the
    /// color.
    /// </summary>
    unsafe internal static uint L_GetPixelColor(_BITMAPHANDLE *pBitmap, int nRow, int nCol)
    {
        return Leadtools.Internal.LtKrnExports.L_GetPixelColor(pBitmap, nRow, nCol);
    }

    /// <summary>
    /// Returns void, so no status code reaches the caller. The limits nMinVal and nMaxVal are
    /// 64-bit, while input pixels are 32-bit and output pixels are 16-bit. nWidth is the only count
    /// passed, so both pixel buffers must be sized by the caller. L_Gray32To8 below has the same
    /// parameter list except for a byte output pointer.
    /// </summary>
    unsafe internal static void L_Gray32To16(int nWidth, uint *pInPixel, ushort *pOutPixel, uint uMask16, int nShiftRight, long nMinVal, long nMaxVal)
    {
        Leadtools.Internal.LtKrnExports.L_Gray32To16(nWidth, pInPixel, pOutPixel, uMask16, nShiftRight, nMinVal, nMaxVal);
    }

    unsafe internal static void L_Gray32To8(int nWidth, uint *pInPixel, byte *pOutPixel, uint uMask16, int nShiftRight, long nMinVal, long nMaxVal)
    {
        Leadtools.Internal.LtKrnExports.L_Gray32To8(nWidth, pInPixel, pOutPixel, uMask16, nShiftRight, nMinVal, nMaxVal);
    }

    unsafe internal static int L_GrayScaleBitmap(_BITMAPHANDLE *pBitmap, int nBitsPerPixel)
    {
        return Leadtools.Internal.LtKrnExports.L_GrayScaleBitmap(pBitmap, nBitsPerPixel);
    }

    /// <summary>
    /// uStructSize travels with the handle pointer unchanged. The wrapper does not compute it, so
    /// every caller supplies it. L_ReplaceBitmapListItem, L_GetOverlayBitmap,
    /// L_GetOverlayAttributes and L_GetBitmapAlpha take a size argument in the same way.
    /// </summary>
    unsafe internal static int L_InitBitmap(_BITMAPHANDLE *pBitmap, uint uStructSize, int nWidth, int nHeight, int nBitsPerPixel)
    {
        return Leadtools.Internal.LtKrnExports.L_InitBitmap(pBitmap, uStructSize, nWidth, nHeight, nBitsPerPixel);
    }

    /// <summary>
    /// The list handle, the uint index and the bitmap pointer are passed as given. No bounds check
    /// on uIndex happens here, so an out-of-range index is reported, if at all, only through the
    /// returned int.
    /// </summary>
    unsafe internal static int L_InsertBitmapListItem(HBITMAPLIST__ *hList, uint uIndex, _BITMAPHANDLE *pBitmap)
    {
        return Leadtools.Internal.LtKrnExports.L_InsertBitmapListItem(hList, uIndex, pBitmap);
    }

    /// <summary>
    /// Unlike L_IsGrayScaleBitmap just below, this takes an untyped void*, so the compiler accepts
    /// any pointer without a cast and checks nothing about what it points to.
    /// </summary>
    unsafe internal static int L_IntIsGrayScaleBitmap(void *pBitmap, int bIgnoreUseLUTFlag)
    {
        return Leadtools.Internal.LtKrnExports.L_IntIsGrayScaleBitmap(pBitmap, bIgnoreUseLUTFlag);
    }

    unsafe internal static int L_IsGrayScaleBitmap(_BITMAPHANDLE *pBitmap)
    {
        return Leadtools.Internal.LtKrnExports.L_IsGrayScaleBitmap(pBitmap);
    }

    /// <summary>
    /// Takes and returns plain integers with no pointers, which is why this method and the next
    /// need no unsafe modifier.
    /// </summary>
    internal static int L_IsSupportLocked(uint uType)
    {
        return Leadtools.Internal.LtKrnExports.L_IsSupportLocked(uType);
    }

    internal static int L_IntFlushStartupBuffers(uint uType)
    {
        return Leadtools.Internal.LtKrnExports.L_IntFlushStartupBuffers(uType);
    }

    /// <summary>
    /// px and py are passed as int pointers, which lets the export both read and rewrite the
    /// caller's coordinates in place. They must therefore address live int storage, such as locals
    /// taken with &amp;. L_PointToBitmap has the same shape.
    /// </summary>
    unsafe internal static int L_PointFromBitmap(_BITMAPHANDLE *pBitmap, int ViewPerspective, int *px, int *py)
    {
        return Leadtools.Internal.LtKrnExports.L_PointFromBitmap(pBitmap, ViewPerspective, px, py);
    }

    unsafe internal static int L_PointToBitmap(_BITMAPHANDLE *pBitmap, int ViewPerspective, int *px, int *py)
    {
        return Leadtools.Internal.LtKrnExports.L_PointToBitmap(pBitmap, ViewPerspective, px, py);
    }

    unsafe internal static int L_PutBitmapColors(_BITMAPHANDLE *pBitmap, int nIndex, int nCount, tagRGBQUAD *pPalette)
    {
        return Leadtools.Internal.LtKrnExports.L_PutBitmapColors(pBitmap, nIndex, nCount, pPalette);
    }

    /// <summary>
    /// The result is a 64-bit long rather than the int most methods here return, and it is handed
    /// back uninterpreted. uBytes is a 64-bit unsigned count that nothing here compares with the
    /// real size of pBuffer.
    /// </summary>
    unsafe internal static long L_PutBitmapRowCol(_BITMAPHANDLE *pBitmap, byte *pBuffer, int nRow, int nCol, ulong uBytes)
    {
        return Leadtools.Internal.LtKrnExports.L_PutBitmapRowCol(pBitmap, pBuffer, nRow, nCol, uBytes);
    }

    /// <summary>
    /// Same long result as L_PutBitmapRowCol. The row is addressed by a signed row and column plus
    /// a uint width instead of a byte count.
    /// </summary>
    unsafe internal static long L_PutBitmapRowColCompressed(_BITMAPHANDLE *pBitmap, byte *pWorkBuffer, ushort *pRunBuffer, int nRow, int nCol, uint uWidth)
    {
        return Leadtools.Internal.LtKrnExports.L_PutBitmapRowColCompressed(pBitmap, pWorkBuffer, pRunBuffer, nRow, nCol, uWidth);
    }

    unsafe internal static int L_PutBitmapRowCompressed(_BITMAPHANDLE *pBitmap, byte *pWorkBuffer, ushort *pRunBuffer, uint nRow, uint nLines)
    {
        return Leadtools.Internal.LtKrnExports.L_PutBitmapRowCompressed(pBitmap, pWorkBuffer, pRunBuffer, nRow, nLines);
    }

    unsafe internal static int L_PutPixelColor(_BITMAPHANDLE *pBitmap, int nRow, int nCol, uint crColor)
    {
        return Leadtools.Internal.LtKrnExports.L_PutPixelColor(pBitmap, nRow, nCol, crColor);
    }

    /// <summary>
    /// lprc is a single tagRECT pointer that may be read and written through in place.
    /// L_RectToBitmap takes the same arguments, with the perspective parameter named
    /// nViewPerspective instead.
    /// </summary>
    unsafe internal static int L_RectFromBitmap(_BITMAPHANDLE *pBitmap, int ViewPerspective, tagRECT *lprc)
    {
        return Leadtools.Internal.LtKrnExports.L_RectFromBitmap(pBitmap, ViewPerspective, lprc);
    }

    unsafe internal static int L_RectToBitmap(_BITMAPHANDLE *pBitmap, int nViewPerspective, tagRECT *lprc)
    {
        return Leadtools.Internal.LtKrnExports.L_RectToBitmap(pBitmap, nViewPerspective, lprc);
    }

    unsafe internal static int L_ReleaseBitmap(_BITMAPHANDLE *pBitmap)
    {
        return Leadtools.Internal.LtKrnExports.L_ReleaseBitmap(pBitmap);
    }

    unsafe internal static int L_RemoveBitmapListItem(HBITMAPLIST__ *hList, uint uIndex, _BITMAPHANDLE *pBitmap)
    {
        return Leadtools.Internal.LtKrnExports.L_RemoveBitmapListItem(hList, uIndex, pBitmap);
    }

    /// <summary>
    /// Passes two bitmap pointers plus a structure size. The wrapper does not relate pNewBitmap to
    /// pOldBitmap in any way, so they reach the export in exactly this order.
    /// </summary>
    unsafe internal static int L_ReplaceBitmapListItem(HBITMAPLIST__ *hList, uint uIndex, _BITMAPHANDLE *pNewBitmap, _BITMAPHANDLE *pOldBitmap, uint uStructSize)
    {
        return Leadtools.Internal.LtKrnExports.L_ReplaceBitmapListItem(hList, uIndex, pNewBitmap, pOldBitmap, uStructSize);
    }

    /// <summary>
    /// pXSize and pYSize are int pointers, so the export can update the caller's sizes. pResizeData
    /// is an untyped pointer of the same shape that L_StartResize fills through its void**
    /// parameter.
    /// </summary>
    unsafe internal static int L_Resize(byte *pBuffer, int nRow, int nBitsPerPixel, int *pXSize, int *pYSize, void *pResizeData)
    {
        return Leadtools.Internal.LtKrnExports.L_Resize(pBuffer, nRow, nBitsPerPixel, pXSize, pYSize, pResizeData);
    }

    unsafe internal static int L_ResizeBitmap(_BITMAPHANDLE *pBitmapSrc, _BITMAPHANDLE *pDestBitmap, uint uFlags)
    {
        return Leadtools.Internal.LtKrnExports.L_ResizeBitmap(pBitmapSrc, pDestBitmap, uFlags);
    }

    unsafe internal static int L_ReverseBitmap(_BITMAPHANDLE *pBitmap)
    {
        return Leadtools.Internal.LtKrnExports.L_ReverseBitmap(pBitmap);
    }

    unsafe internal static int L_RotateBitmap(_BITMAPHANDLE *pBitmap, int nAngle, uint uFlags, uint crFill)
    {
        return Leadtools.Internal.LtKrnExports.L_RotateBitmap(pBitmap, nAngle, uFlags, crFill);
    }

    unsafe internal static int L_RotateBitmapViewPerspective(_BITMAPHANDLE *pBitmap, int nAngle)
    {
        return Leadtools.Internal.LtKrnExports.L_RotateBitmapViewPerspective(pBitmap, nAngle);
    }

    /// <summary>
    /// Only the address and a ulong size are passed, and nothing here pins memory. If pData refers
    /// to managed memory, the caller has to keep it fixed for as long as the export may use it, or
    /// the garbage collector could move it.
    /// </summary>
    unsafe internal static int L_SetBitmapDataPointer(_BITMAPHANDLE *pBitmap, byte *pData, ulong dwSize)
    {
        return Leadtools.Internal.LtKrnExports.L_SetBitmapDataPointer(pBitmap, pData, dwSize);
    }

    unsafe internal static int L_SetBitmapListItem(HBITMAPLIST__ *hList, uint uIndex, _BITMAPHANDLE *pBitmap)
    {
        return Leadtools.Internal.LtKrnExports.L_SetBitmapListItem(hList, uIndex, pBitmap);
    }

    /// <summary>
    /// The uint pointer returned by the export is passed back unchanged. Its lifetime and ownership
    /// are decided outside this class.
    /// </summary>
    unsafe internal static uint *L_SetUserMatchTable(uint *pTable)
    {
        return Leadtools.Internal.LtKrnExports.L_SetUserMatchTable(pTable);
    }

    unsafe internal static int L_SizeBitmap(_BITMAPHANDLE *pBitmap, int nWidth, int nHeight, uint uFlags)
    {
        return Leadtools.Internal.LtKrnExports.L_SizeBitmap(pBitmap, nWidth, nHeight, uFlags);
    }

    unsafe internal static int L_StartDithering(_BITMAPHANDLE *pBitmap, tagRGBQUAD *pPalette, uint uColors)
    {
        return Leadtools.Internal.LtKrnExports.L_StartDithering(pBitmap, pPalette, uColors);
    }

    /// <summary>
    /// ppResizeData is a pointer to a pointer, so the export can store an opaque address into the
    /// caller's void* variable. That is the form L_Resize, L_GetResizedRowCol, L_StopResize and
    /// L_StopResizeBitmap take as their void* argument.
    /// </summary>
    unsafe internal static int L_StartResize(int nOldWidth, int nOldHeight, int nNewWidth, int nNewHeight, void **ppResizeData)
    {
        return Leadtools.Internal.LtKrnExports.L_StartResize(nOldWidth, nOldHeight, nNewWidth, nNewHeight, ppResizeData);
    }

    unsafe internal static int L_StopDithering(_BITMAPHANDLE *pBitmap)
    {
        return Leadtools.Internal.LtKrnExports.L_StopDithering(pBitmap);
    }

    /// <summary>
    /// L_StopResize here and L_StopResizeBitmap further down both take a bare void*. The wrapper
    /// does not tie either one to a particular start call, so choosing the matching one is up to
    /// the caller.
    /// </summary>
    unsafe internal static int L_StopResize(void *pResizeData)
    {
        return Leadtools.Internal.LtKrnExports.L_StopResize(pResizeData);
    }

    /// <summary>
    /// Destination comes before source in the argument list, and both the incoming and the returned
    /// color are plain uint values.
    /// </summary>
    unsafe internal static uint L_TranslateBitmapColor(_BITMAPHANDLE *pBitmapDst, _BITMAPHANDLE *pBitmapSrc, uint crColor)
    {
        return Leadtools.Internal.LtKrnExports.L_TranslateBitmapColor(pBitmapDst, pBitmapSrc, crColor);
    }

    unsafe internal static int L_ToggleBitmapCompression(_BITMAPHANDLE *pBitmap)
    {
        return Leadtools.Internal.LtKrnExports.L_ToggleBitmapCompression(pBitmap);
    }

    unsafe internal static int L_TrimBitmap(_BITMAPHANDLE *pBitmap, int nCol, int nRow, uint uWidth, uint uHeight)
    {
        return Leadtools.Internal.LtKrnExports.L_TrimBitmap(pBitmap, nCol, nRow, uWidth, uHeight);
    }

    /// <summary>
    /// In C#, char* addresses 16-bit UTF-16 code units. The wrapper neither measures nor terminates
    /// these strings, so they reach the export exactly as the caller laid them out.
    /// </summary>
    unsafe internal static int L_SetLicenseFile(char *pszLicenseFile, char *pszDeveloperKey)
    {
        return Leadtools.Internal.LtKrnExports.L_SetLicenseFile(pszLicenseFile, pszDeveloperKey);
    }

    /// <summary>
    /// The buffer length is a signed 64-bit long, unlike the unsigned sizes used by most other
    /// buffer methods here.
    /// </summary>
    unsafe internal static int L_SetLicenseBuffer(byte *pLicenseBuffer, long nSize, char *pszDeveloperKey)
    {
        return Leadtools.Internal.LtKrnExports.L_SetLicenseBuffer(pLicenseBuffer, nSize, pszDeveloperKey);
    }

    internal static int L_KernelHasExpired()
    {
        return Leadtools.Internal.LtKrnExports.L_KernelHasExpired();
    }

    /// <summary>
    /// The three int pointers give the export storage to write into, so each must address a live
    /// int. bForce is a plain int and is passed through as given.
    /// </summary>
    unsafe internal static int L_IntInitLEADTOOLSData(int *exp_year, int *exp_month, int *exp_day, int bForce)
    {
        return Leadtools.Internal.LtKrnExports.L_IntInitLEADTOOLSData(exp_year, exp_month, exp_day, bForce);
    }

    unsafe internal static int L_FlipBitmapViewPerspective(_BITMAPHANDLE *pBitmap)
    {
        return Leadtools.Internal.LtKrnExports.L_FlipBitmapViewPerspective(pBitmap);
    }

    unsafe internal static int L_ReverseBitmapViewPerspective(_BITMAPHANDLE *pBitmap)
    {
        return Leadtools.Internal.LtKrnExports.L_ReverseBitmapViewPerspective(pBitmap);
    }

    unsafe internal static int L_GetResizedRowCol(void *pResizeData, byte *pBuffer, int nRow, int nCol, ulong uBytes)
    {
        return Leadtools.Internal.LtKrnExports.L_GetResizedRowCol(pResizeData, pBuffer, nRow, nCol, uBytes);
    }

    unsafe internal static int L_StopResizeBitmap(void *pResizeData)
    {
        return Leadtools.Internal.LtKrnExports.L_StopResizeBitmap(pResizeData);
    }

    /// <summary>
    /// phList is cast from HBITMAPLIST__** to void** because the export takes an untyped double
    /// pointer. The cast changes only the static type, not the address, so whatever the export
    /// stores there still lands in the caller's HBITMAPLIST__* variable.
    /// </summary>
    unsafe internal static int L_MoveBitmapListItems(HBITMAPLIST__ **phList, HBITMAPLIST__ *hList, uint uIndex, uint uCount)
    {
        return Leadtools.Internal.LtKrnExports.L_MoveBitmapListItems((void**)phList, hList, uIndex, uCount);
    }

    unsafe internal static int L_ChangeBitmapCompression(_BITMAPHANDLE *pBitmap, int nComp)
    {
        return Leadtools.Internal.LtKrnExports.L_ChangeBitmapCompression(pBitmap, nComp);
    }

    /// <summary>
    /// pData is untyped and uBytes is a ulong, so matching the buffer to the row, column and pixel
    /// format is the caller's responsibility. L_PutPixelData has the identical shape.
    /// </summary>
    unsafe internal static int L_GetPixelData(_BITMAPHANDLE *pBitmap, void *pData, int nRow, int nCol, ulong uBytes)
    {
        return Leadtools.Internal.LtKrnExports.L_GetPixelData(pBitmap, pData, nRow, nCol, uBytes);
    }

    unsafe internal static int L_PutPixelData(_BITMAPHANDLE *pBitmap, void *pData, int nRow, int nCol, ulong uBytes)
    {
        return Leadtools.Internal.LtKrnExports.L_PutPixelData(pBitmap, pData, nRow, nCol, uBytes);
    }

    internal static int L_SetDefaultMemoryType(uint uMemory)
    {
        return Leadtools.Internal.LtKrnExports.L_SetDefaultMemoryType(uMemory);
    }

    /// <summary>
    /// The value arrives through puMemory, not the return value. The returned int is a separate
    /// result, and the matching setter above takes the value directly.
    /// </summary>
    unsafe internal static int L_GetDefaultMemoryType(uint *puMemory)
    {
        return Leadtools.Internal.LtKrnExports.L_GetDefaultMemoryType(puMemory);
    }

    internal static int L_SetMemoryThresholds(int nTiledThreshold, long nMaxConvSize, long nTileSize, int nConvTiles, int nConvBuffers, uint uFlags)
    {
        return Leadtools.Internal.LtKrnExports.L_SetMemoryThresholds(nTiledThreshold, nMaxConvSize, nTileSize, nConvTiles, nConvBuffers, uFlags);
    }

    /// <summary>
    /// Returns void and hands the export five pointers of mixed width, two long and three int. Each
    /// must address storage of exactly that type, or neighbouring memory would be overwritten.
    /// </summary>
    unsafe internal static void L_GetMemoryThresholds(int *pnTiledThreshold, long *pnMaxConvSize, long *pnTileSize, int *pnConvTiles, int *pnConvBuffers)
    {
        Leadtools.Internal.LtKrnExports.L_GetMemoryThresholds(pnTiledThreshold, pnMaxConvSize, pnTileSize, pnConvTiles, pnConvBuffers);
    }

    unsafe internal static int L_SetBitmapMemoryInfo(_BITMAPHANDLE *pBitmap, uint uMemory, long uTileSize, uint uTotalTiles, uint uConvTiles, uint uMaxTileViews, uint uTileViews, uint uFlags)
    {
        return Leadtools.Internal.LtKrnExports.L_SetBitmapMemoryInfo(pBitmap, uMemory, uTileSize, uTotalTiles, uConvTiles, uMaxTileViews, uTileViews, uFlags);
    }

    /// <summary>
    /// Mirrors L_SetBitmapMemoryInfo above, except that each value comes back through a pointer and
    /// the flags argument is absent. The tile size is a long where the other fields are uint.
    /// </summary>
    unsafe internal static int L_GetBitmapMemoryInfo(_BITMAPHANDLE *pBitmap, uint *puMemory, long *puTileSize, uint *puTotalTiles, uint *puConvTiles, uint *puMaxTileViews, uint *puTileViews)
    {
        return Leadtools.Internal.LtKrnExports.L_GetBitmapMemoryInfo(pBitmap, puMemory, puTileSize, puTotalTiles, puConvTiles, puMaxTileViews, puTileViews);
    }

    unsafe internal static int L_SetTempDirectory(char *pszTempDir)
    {
        return Leadtools.Internal.LtKrnExports.L_SetTempDirectory(pszTempDir);
    }

    /// <summary>
    /// This wide version takes a char* buffer of 16-bit units, while L_GetTempDirectoryA below
    /// takes an sbyte* buffer of 8-bit units. Both carry a ulong size whose unit is not fixed by
    /// this wrapper.
    /// </summary>
    unsafe internal static int L_GetTempDirectory(char *pszTempDir, ulong uSize)
    {
        return Leadtools.Internal.LtKrnExports.L_GetTempDirectory(pszTempDir, uSize);
    }

    unsafe internal static int L_GetTempDirectoryA(sbyte *pszTempDir, ulong uSize)
    {
        return Leadtools.Internal.LtKrnExports.L_GetTempDirectoryA(pszTempDir, uSize);
    }

    unsafe internal static int L_SetBitmapPalette(_BITMAPHANDLE *pBitmap, HPALETTE__ *hPalette)
    {
        return Leadtools.Internal.LtKrnExports.L_SetBitmapPalette(pBitmap, hPalette);
    }

    /// <summary>
    /// The key and flags are uints passed unchanged. The rectangle is given as column start, row
    /// start, width and height, which is column first, unlike the row-first pixel methods.
    /// </summary>
    unsafe internal static int L_ScrambleBitmap(_BITMAPHANDLE *pBitmap, int nColStart, int nRowStart, int nWidth, int nHeight, uint uKey, uint uFlags)
    {
        return Leadtools.Internal.LtKrnExports.L_ScrambleBitmap(pBitmap, nColStart, nRowStart, nWidth, nHeight, uKey, uFlags);
    }

    unsafe internal static int L_SetOverlayBitmap(_BITMAPHANDLE *pBitmap, int nIndex, _BITMAPHANDLE *pOverlayBitmap, uint uFlags)
    {
        return Leadtools.Internal.LtKrnExports.L_SetOverlayBitmap(pBitmap, nIndex, pOverlayBitmap, uFlags);
    }

    /// <summary>
    /// pOverlayBitmap is a caller-owned handle structure whose size is stated by uStructSize.
    /// nIndex is a signed int, so a negative value still reaches the export unchecked.
    /// </summary>
    unsafe internal static int L_GetOverlayBitmap(_BITMAPHANDLE *pBitmap, int nIndex, _BITMAPHANDLE *pOverlayBitmap, uint uStructSize, uint uFlags)
    {
        return Leadtools.Internal.LtKrnExports.L_GetOverlayBitmap(pBitmap, nIndex, pOverlayBitmap, uStructSize, uFlags);
    }

    unsafe internal static int L_SetOverlayAttributes(_BITMAPHANDLE *pBitmap, int nIndex, _OVERLAYATTRIBUTES *pOverlayAttributes, uint uFlags)
    {
        return Leadtools.Internal.LtKrnExports.L_SetOverlayAttributes(pBitmap, nIndex, pOverlayAttributes, uFlags);
    }

    unsafe internal static int L_GetOverlayAttributes(_BITMAPHANDLE *pBitmap, int nIndex, _OVERLAYATTRIBUTES *pOverlayAttributes, uint uStructSize, uint uFlags)
    {
        return Leadtools.Internal.LtKrnExports.L_GetOverlayAttributes(pBitmap, nIndex, pOverlayAttributes, uStructSize, uFlags);
    }

    unsafe internal static int L_UpdateBitmapOverlayBits(_BITMAPHANDLE *pBitmap, int nIndex, uint uFlags)
    {
        return Leadtools.Internal.LtKrnExports.L_UpdateBitmapOverlayBits(pBitmap, nIndex, uFlags);
    }

    /// <summary>
    /// The count comes back through puCount rather than the return value. The caller must supply a
    /// writable uint.
    /// </summary>
    unsafe internal static int L_GetOverlayCount(_BITMAPHANDLE *pBitmap, uint *puCount, uint uFlags)
    {
        return Leadtools.Internal.LtKrnExports.L_GetOverlayCount(pBitmap, puCount, uFlags);
    }

    /// <summary>
    /// The export's result is cast to HDC__*. The cast only retypes the address, and that same
    /// HDC__* type is what L_DeleteLeadDC below accepts.
    /// </summary>
    unsafe internal static HDC__ *L_CreateLeadDC(_BITMAPHANDLE *pBitmap)
    {
        return (HDC__*)Leadtools.Internal.LtKrnExports.L_CreateLeadDC(pBitmap);
    }

    unsafe internal static int L_DeleteLeadDC(HDC__ *hDC)
    {
        return Leadtools.Internal.LtKrnExports.L_DeleteLeadDC(hDC);
    }

    unsafe internal static int L_GetBitmapAlpha(_BITMAPHANDLE *pBitmap, _BITMAPHANDLE *pAlpha, uint uStructSize)
    {
        return Leadtools.Internal.LtKrnExports.L_GetBitmapAlpha(pBitmap, pAlpha, uStructSize);
    }

    unsafe internal static int L_SetBitmapAlpha(_BITMAPHANDLE *pBitmap, _BITMAPHANDLE *pAlpha)
    {
        return Leadtools.Internal.LtKrnExports.L_SetBitmapAlpha(pBitmap, pAlpha);
    }

    /// <summary>
    /// The alpha value is a 16-bit ushort, so values from 0 to 65535 can be expressed, and it is
    /// passed without scaling.
    /// </summary>
    unsafe internal static int L_SetBitmapAlphaValues(_BITMAPHANDLE *pBitmap, ushort uAlpha)
    {
        return Leadtools.Internal.LtKrnExports.L_SetBitmapAlphaValues(pBitmap, uAlpha);
    }

    unsafe internal static int L_ShearBitmap(_BITMAPHANDLE *pBitmap, int nAngle, int fHorizontal, uint crFill)
    {
        return Leadtools.Internal.LtKrnExports.L_ShearBitmap(pBitmap, nAngle, fHorizontal, crFill);
    }

    internal static int L_HasExpired()
    {
        return Leadtools.Internal.LtKrnExports.L_HasExpired();
    }

    /// <summary>
    /// The char pointer returned by the export is passed back unchanged. Whether it points into the
    /// input string is not determined here.
    /// </summary>
    unsafe internal static char *L_SkipPath(char *path)
    {
        return Leadtools.Internal.LtKrnExports.L_SkipPath(path);
    }

    unsafe internal static int L_IsMissingFile(char *apiDllName)
    {
        return Leadtools.Internal.LtKrnExports.L_IsMissingFile(apiDllName);
    }

    /// <summary>
    /// Destination bitmap and rectangle come first, then the source bitmap and its origin, then
    /// flags. Width and height are given once and not repeated for the source.
    /// </summary>
    unsafe internal static int L_CombineBitmapKrn(_BITMAPHANDLE *pBitmapDst, int nXDst, int nYDst, int nWidth, int nHeight, _BITMAPHANDLE *pBitmapSrc, int nXSrc, int nYSrc, uint uFlags)
    {
        return Leadtools.Internal.LtKrnExports.L_CombineBitmapKrn(pBitmapDst, nXDst, nYDst, nWidth, nHeight, pBitmapSrc, nXSrc, nYSrc, uFlags);
    }

    /// <summary>
    /// Minimum and maximum come back through two long pointers, which must address writable 64-bit
    /// storage.
    /// </summary>
    unsafe internal static int L_IntGetMinMaxValGray(_BITMAPHANDLE *pBitmap, long *pMinVal, long *pMaxVal)
    {
        return Leadtools.Internal.LtKrnExports.L_IntGetMinMaxValGray(pBitmap, pMinVal, pMaxVal);
    }

    internal static int L_IntCheckShutdown()
    {
        return Leadtools.Internal.LtKrnExports.L_IntCheckShutdown();
    }

    /// <summary>
    /// Returns void, so nothing tells the caller whether anything happened for the given uType.
    /// </summary>
    internal static void L_IntShutdown2(uint uType)
    {
        Leadtools.Internal.LtKrnExports.L_IntShutdown2(uType);
    }

    internal static int L_IsDeveloperMode()
    {
        return Leadtools.Internal.LtKrnExports.L_IsDeveloperMode();
    }

    unsafe internal static int L_IntGetShutdownData(void *pData, uint uFlags)
    {
        return Leadtools.Internal.LtKrnExports.L_IntGetShutdownData(pData, uFlags);
    }

    unsafe internal static int L_IntStartupBuffers(void *pBuffers, uint uFlags)
    {
        return Leadtools.Internal.LtKrnExports.L_IntStartupBuffers(pBuffers, uFlags);
    }

    /// <summary>
    /// The export's result is cast to tagHugeMemoryHandle*. Both sizes are unsigned 64-bit values
    /// passed as given.
    /// </summary>
    unsafe internal static tagHugeMemoryHandle *L_AllocHugeMemory(ulong uSize, ulong uMaximumConventionalSize)
    {
        return (tagHugeMemoryHandle*)Leadtools.Internal.LtKrnExports.L_AllocHugeMemory(uSize, uMaximumConventionalSize);
    }

    /// <summary>
    /// Returns the same handle type as L_AllocHugeMemory, built around caller memory at pBuffer. As
    /// with any raw pointer, managed memory behind it must stay pinned while the handle may use it.
    /// </summary>
    unsafe internal static tagHugeMemoryHandle *L_CreateHugeMemoryFromPtr(byte *pBuffer, ulong uSize, int bJustWrapPointer)
    {
        return (tagHugeMemoryHandle*)Leadtools.Internal.LtKrnExports.L_CreateHugeMemoryFromPtr(pBuffer, uSize, bJustWrapPointer);
    }

    unsafe internal static int L_HasLUT(_BITMAPHANDLE *pBitmap)
    {
        return Leadtools.Internal.LtKrnExports.L_HasLUT(pBitmap);
    }

    /// <summary>
    /// Only a pixel count and bit layout are passed, with no byte length, so pData must already
    /// cover nPixels pixels at nBitsPerPixel.
    /// </summary>
    unsafe internal static int L_PadPixelData(byte *pData, int nBitsPerPixel, int nPixels, int nHighBit, int nLowBit, int nPadValue)
    {
        return Leadtools.Internal.LtKrnExports.L_PadPixelData(pData, nBitsPerPixel, nPixels, nHighBit, nLowBit, nPadValue);
    }

    /// <summary>
    /// The level is an L_EVENT_LEVEL enum passed by value, and the method returns void, so no
    /// result is reported back.
    /// </summary>
    unsafe internal static void L_WriteEvent(char *pszMessage, L_EVENT_LEVEL level)
    {
        Leadtools.Internal.LtKrnExports.L_WriteEvent(pszMessage, level);
    }

    /// <summary>
    /// The source is a char* of UTF-16 units and the destination an sbyte* of 8-bit units, each
    /// with its own uint count. The int result is returned unchanged.
    /// </summary>
    unsafe internal static int L_WideToUTF8(char *source, uint sourceCount, sbyte *dest, uint destCount)
    {
        return Leadtools.Internal.LtKrnExports.L_WideToUTF8(source, sourceCount, dest, destCount);
    }

    unsafe internal static int L_SetResourceDirectory(L_LEADResourceDirectory resource, char *directory)
    {
        return Leadtools.Internal.LtKrnExports.L_SetResourceDirectory(resource, directory);
    }

    /// <summary>
    /// The wide version takes a char* buffer and an int count, and L_GetResourceDirectoryA takes an
    /// sbyte* buffer with the same count type. A negative count is not rejected here.
    /// </summary>
    unsafe internal static int L_GetResourceDirectory(L_LEADResourceDirectory resource, char *directory, int count)
    {
        return Leadtools.Internal.LtKrnExports.L_GetResourceDirectory(resource, directory, count);
    }

    unsafe internal static int L_GetResourceDirectoryA(L_LEADResourceDirectory resource, sbyte *directory, int count)
    {
        return Leadtools.Internal.LtKrnExports.L_GetResourceDirectoryA(resource, directory, count);
    }

    /// <summary>
    /// libId is narrowed from uint to int before the call. In the default unchecked context, values
    /// above int.MaxValue wrap around: 2147483648 becomes -2147483648, and 4294967295 becomes -1.
    /// </summary>
    unsafe internal static int L_GetLibName(uint options, uint libId, int filterIndex, char *libName, uint libNameCount)
    {
        return Leadtools.Internal.LtKrnExports.L_GetLibName(options, (int)libId, filterIndex, libName, libNameCount);
    }

    unsafe internal static int L_GetLibFullPath(char *libName, char *fullPath, uint fullPathCount)
    {
        return Leadtools.Internal.LtKrnExports.L_GetLibFullPath(libName, fullPath, fullPathCount);
    }

    internal static void L_DebugLoadLib(int enable)
    {
        Leadtools.Internal.LtKrnExports.L_DebugLoadLib(enable);
    }

    /// <summary>
    /// Returns void and reports through two pointers, a uint and an int, both of which must address
    /// writable storage.
    /// </summary>
    unsafe internal static void L_GetLibIdFromErrorCode(int error, uint *libid, int *filter)
    {
        Leadtools.Internal.LtKrnExports.L_GetLibIdFromErrorCode(error, libid, filter);
    }

    /// <summary>
    /// Returns an unsigned 64-bit size for the given int mode with no conversion.
    /// </summary>
    internal static ulong L_IntGetMaximumConventionalMemorySize(int mode)
    {
        return Leadtools.Internal.LtKrnExports.L_IntGetMaximumConventionalMemorySize(mode);
    }

    unsafe internal static void Trace1(sbyte *pszFormat)
    {
        Leadtools.Internal.LtKrnExports.Trace1(pszFormat);
    }

    /// <summary>
    /// Both the format and the argument block are sbyte pointers, so the format is an 8-bit string
    /// rather than the UTF-16 char* used by most methods here.
    /// </summary>
    unsafe internal static void TraceV(sbyte *pszFormat, sbyte *args)
    {
        Leadtools.Internal.LtKrnExports.TraceV(pszFormat, args);
    }

    unsafe internal static int L_DrawAddUserFontFromFile(char *fileName)
    {
        return Leadtools.Internal.LtKrnExports.L_DrawAddUserFontFromFile(fileName);
    }

    /// <summary>
    /// data and dataLength are passed as a pair. Nothing here checks that the buffer really holds
    /// dataLength bytes.
    /// </summary>
    unsafe internal static int L_DrawAddUserFontFromMemory(byte *data, uint dataLength)
    {
        return Leadtools.Internal.LtKrnExports.L_DrawAddUserFontFromMemory(data, dataLength);
    }

    internal static int L_DrawClearUserFonts()
    {
        return Leadtools.Internal.LtKrnExports.L_DrawClearUserFonts();
    }

    /// <summary>
    /// The 8-bit and UTF-16 versions, here and below, both take a caller buffer plus a uint length,
    /// and the export writes into that buffer in place.
    /// </summary>
    unsafe internal static int L_GetUniqueRedirectFileNameA(sbyte *pszFileName, uint uLen)
    {
        return Leadtools.Internal.LtKrnExports.L_GetUniqueRedirectFileNameA(pszFileName, uLen);
    }

    unsafe internal static int L_GetUniqueRedirectFileName(char *pszFileName, uint uLen)
    {
        return Leadtools.Internal.LtKrnExports.L_GetUniqueRedirectFileName(pszFileName, uLen);
    }

    /// <summary>
    /// The two incoming resolutions are plain ints, and the two updated ones come back through int
    /// pointers that must address writable storage.
    /// </summary>
    unsafe internal static int L_IntAutoFixBitmapResolution(uint uWidth, uint uHeight, int nXResolution, int nYResolution, int *pnUpdatedResolutionX, int *pnUpdatedResolutionY)
    {
        return Leadtools.Internal.LtKrnExports.L_IntAutoFixBitmapResolution(uWidth, uHeight, nXResolution, nYResolution, pnUpdatedResolutionX, pnUpdatedResolutionY);
    }

    unsafe internal static int L_FileExists(char *pszFileName)
    {
        return Leadtools.Internal.LtKrnExports.L_FileExists(pszFileName);
    }

    unsafe internal static int L_FileExistsUTF8(sbyte *pszFileName)
    {
        return Leadtools.Internal.LtKrnExports.L_FileExistsUTF8(pszFileName);
    }

    /// <summary>
    /// The output name buffer is sized by the ulong count, and the mode is an L_TEMPFILEMODE enum
    /// passed by value. The folder, prefix and extension are UTF-16 strings given as char pointers.
    /// </summary>
    unsafe internal static int L_GetTempFileName4(char *pszDstFolder, char *pszTempOutputFileName, ulong uTempFileNameCount, L_TEMPFILEMODE tempFileMode, char *pszTempFileNamePrefix, char *pszDesiredExtension)
    {
        return Leadtools.Internal.LtKrnExports.L_GetTempFileName4(pszDstFolder, pszTempOutputFileName, uTempFileNameCount, tempFileMode, pszTempFileNamePrefix, pszDesiredExtension);
    }

    /// <summary>
    /// mlEngine is a void** so the export can store an opaque engine pointer in the caller's
    /// variable. L_Krn_MLDestroyEngine below takes that same kind of pointer by value.
    /// </summary>
    unsafe internal static int L_Krn_MLCreateEngine(char *path, void **mlEngine)
    {
        return Leadtools.Internal.LtKrnExports.L_Krn_MLCreateEngine(path, mlEngine);
    }

    unsafe internal static int L_Krn_MLCreateEngineFromMemory(byte *buffer, uint bufferSize, void **mlEngine)
    {
        return Leadtools.Internal.LtKrnExports.L_Krn_MLCreateEngineFromMemory(buffer, bufferSize, mlEngine);
    }

    unsafe internal static int L_Krn_MLDestroyEngine(void *mlEngine)
    {
        return Leadtools.Internal.LtKrnExports.L_Krn_MLDestroyEngine(mlEngine);
    }

    /// <summary>
    /// From here on every call goes to LtDisExports instead of LtKrnExports, with the same
    /// pass-through shape. Destination precedes source in this copy.
    /// </summary>
    unsafe internal static int L_CopyMetaBitmap(_METABITMAP *pDst, _METABITMAP *pSrc)
    {
        return Leadtools.Internal.LtDisExports.L_CopyMetaBitmap(pDst, pSrc);
    }

    /// <summary>
    /// The export's result is cast to HMETAFILE__*, matching the handle type of the argument.
    /// </summary>
    unsafe internal static HMETAFILE__ *L_CopyMetafile(HMETAFILE__ *hwmf, int bEMF)
    {
        return (HMETAFILE__*)Leadtools.Internal.LtDisExports.L_CopyMetafile(hwmf, bEMF);
    }

    /// <summary>
    /// Returns void, so a failure here cannot be seen by the caller.
    /// </summary>
    unsafe internal static void L_DeleteMetaBitmap(_METABITMAP *pMetaBitmap)
    {
        Leadtools.Internal.LtDisExports.L_DeleteMetaBitmap(pMetaBitmap);
    }

    unsafe internal static int L_GetMetafileInfo(HMETAFILE__ *hMetafile, _METABITMAP *pMetaBitmap)
    {
        return Leadtools.Internal.LtDisExports.L_GetMetafileInfo(hMetafile, pMetaBitmap);
    }

    unsafe internal static int L_PaintMetaBitmap(HDC__ *hDC, _METABITMAP *pMetaBitmap, tagRECT *lprc)
    {
        return Leadtools.Internal.LtDisExports.L_PaintMetaBitmap(hDC, pMetaBitmap, lprc);
    }

    /// <summary>
    /// The export can return both an allocated address, through the void**, and its size, through
    /// the uint*. Both must point to writable caller variables.
    /// </summary>
    unsafe internal static int L_AllocateMetaBitmapBits(_METABITMAP *pMetaBitmap, void **ppMetaBits, uint *pdwMetaBitsSize)
    {
        return Leadtools.Internal.LtDisExports.L_AllocateMetaBitmapBits(pMetaBitmap, ppMetaBits, pdwMetaBitsSize);
    }

    unsafe internal static int L_LoadMetaBitmap(char *pFile, _METABITMAP *pMetaBitmap)
    {
        return Leadtools.Internal.LtDisExports.L_LoadMetaBitmap(pFile, pMetaBitmap);
    }

    /// <summary>
    /// The byte buffer and its uint size travel together. bLoad is an int passed unchanged.
    /// </summary>
    unsafe internal static int L_ParseMetaBits(byte *pData, uint dwSize, _METABITMAP *pMetaBitmap, int bLoad)
    {
        return Leadtools.Internal.LtDisExports.L_ParseMetaBits(pData, dwSize, pMetaBitmap, bLoad);
    }

    /// <summary>
    /// The result is an untyped void* with no cast. pnRet gives the export a place to write a
    /// second int next to the returned pointer, so it must address a live int.
    /// </summary>
    unsafe internal static void *L_CopyLeadRgnPtr(void *pRgn, int *pnRet)
    {
        return Leadtools.Internal.LtDisExports.L_CopyLeadRgnPtr(pRgn, pnRet);
    }
}
