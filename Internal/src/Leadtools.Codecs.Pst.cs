/*
 * Wraps the exports of Leadtools.Internal.LtKrnExports as static members of the partial class
 * Module1, so other code can call them by the same names with typed pointers. Every method passes
 * its arguments, in the same order, to the export of the same name and returns that export's
 * result unchanged. The only work done here is casting typed pointers such as _BITMAPHANDLE*,
 * HBITMAPLIST__*, tagRGBQUAD*, tagRECT* and HPALETTE__* to void*, and casting the void* results of
 * the two palette-duplicating calls back to HPALETTE__*. The class keeps no state and checks no
 * argument, so null pointers, counts and indices reach the export exactly as the caller gave them.
 * Names come in pairs, such as L_StartResize and L_StopResize or L_TlsAlloc and L_TlsFree, and
 * nothing here tracks whether both halves are called, so that pairing is left to callers.
 */
using System.Drawing.Imaging;


using Leadtools;

internal partial class Module1
{
    /// <summary>
    /// Takes the prefix and destination as sbyte* byte strings. The UTF8 suffix is the only
    /// difference from L_GetTempFileName2UTF8 below, which also takes a destination folder. The
    /// destination buffer must belong to the caller, because this wrapper allocates nothing.
    /// </summary>
    internal static unsafe int L_GetTempFileNameUTF8(sbyte* pDstName, sbyte* pPrefix)
    {
        return Leadtools.Internal.LtKrnExports.L_GetTempFileNameUTF8(pDstName, pPrefix);
    }

	/// <summary>
	/// Takes C# char pointers, which are UTF-16 code units. L_GetTempFileName2A and
	/// L_GetTempFileName2UTF8 take sbyte* instead, so a caller must pick the overload that matches
	/// how its strings are encoded in memory.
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
    /// The _BITMAPHANDLE* is cast to void* only to match the export's parameter. The address is
    /// unchanged, so the export works on the caller's own handle struct.
    /// </summary>
    internal static unsafe int L_UpdateBitmapSize(_BITMAPHANDLE* pBitmap)
    {
        return Leadtools.Internal.LtKrnExports.L_UpdateBitmapSize((void*)pBitmap);
    }	

	/// <summary>
	/// hList and pPalette are cast to void*, while puColors, ppMatchTable and pbGenerated are
	/// passed through with their own pointer types. ppMatchTable is a pointer to a pointer, so the
	/// export receives the address of the caller's variable rather than a copy of it.
	/// </summary>
	internal static unsafe int L_CreateBitmapListOptPal(HBITMAPLIST__* hList, tagRGBQUAD* pPalette, uint* puColors, uint** ppMatchTable, int* pbGenerated)
	{
        return Leadtools.Internal.LtKrnExports.L_CreateBitmapListOptPal((void*)hList, (void*)pPalette, puColors, ppMatchTable, pbGenerated);
	}

	/// <summary>
	/// Returns the uint from the export unchanged. The same value is the dwIndex argument of
	/// L_TlsSetValue, L_TlsGetValue and L_TlsFree below.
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
	/// Returns the export's void* as is. The wrapper gives it no type and does not dereference it.
	/// </summary>
	internal static unsafe void* L_TlsGetValue(uint dwIndex)
	{
		return Leadtools.Internal.LtKrnExports.L_TlsGetValue(dwIndex);
	}

	internal static int L_TlsFree(uint dwIndex)
	{
		return Leadtools.Internal.LtKrnExports.L_TlsFree(dwIndex);
	}

	/// <summary>
	/// Unlike most wrappers here, it takes a void* directly, so no cast is needed before
	/// forwarding.
	/// </summary>
	internal static unsafe int L_DeleteLeadRgn(void* pRgn)
	{
		return Leadtools.Internal.LtKrnExports.L_DeleteLeadRgn(pRgn);
	}

	internal static unsafe int L_KrnSizeBitmapRgn(_BITMAPHANDLE* pBitmap, int nWidth, int nHeight)
	{
		return Leadtools.Internal.LtKrnExports.L_KrnSizeBitmapRgn((void*)pBitmap, nWidth, nHeight);
	}

	internal static unsafe int L_GetDisDispatch(void* pDispatchPtr)
	{
		return Leadtools.Internal.LtKrnExports.L_GetDisDispatch(pDispatchPtr);
	}

	internal static unsafe int L_SetDisDispatch(void* pDispatchPtr)
	{
		return Leadtools.Internal.LtKrnExports.L_SetDisDispatch(pDispatchPtr);
	}

	/// <summary>
	/// Returns nothing and takes no arguments, so a caller gets no status back from this reset.
	/// </summary>
	internal static void L_ResetDisDispatch()
	{
		Leadtools.Internal.LtKrnExports.L_ResetDisDispatch();
	}

	/// <summary>
	/// The alpha helpers here return void, so the wrapper has no error code to pass back.
	/// nBitsPerPixel and uBytesPerLine describe the pRow buffer, and the wrapper does not check
	/// either against the buffer's real size.
	/// </summary>
	internal static unsafe void L_SetRowAlphaValues(int nBitsPerPixel, byte* pRow, uint uBytesPerLine, ushort uAlpha)
	{
		Leadtools.Internal.LtKrnExports.L_SetRowAlphaValues(nBitsPerPixel, pRow, uBytesPerLine, uAlpha);
	}

	internal static unsafe void L_ConvertToPremultipliedAlpha(int nBitsPerPixel, byte* pRow, uint uBytesPerLine)
	{
		Leadtools.Internal.LtKrnExports.L_ConvertToPremultipliedAlpha(nBitsPerPixel, pRow, uBytesPerLine);
	}

	internal static unsafe void L_ConvertFromPremultipliedAlpha(int nBitsPerPixel, byte* pRow, uint uBytesPerLine)
	{
		Leadtools.Internal.LtKrnExports.L_ConvertFromPremultipliedAlpha(nBitsPerPixel, pRow, uBytesPerLine);
	}


    /// <summary>
    /// Forwards the handle address after a void* cast and returns the export's int status.
    /// L_ReleaseBitmap further down follows the same pattern.
    /// </summary>
    internal static unsafe int L_AccessBitmap(_BITMAPHANDLE* pBitmap)
    {
        return Leadtools.Internal.LtKrnExports.L_AccessBitmap((void*)pBitmap);
    }

	internal static unsafe int L_AllocateBitmap(_BITMAPHANDLE* pBitmap, uint uMemory)
	{
        return Leadtools.Internal.LtKrnExports.L_AllocateBitmap((void*)pBitmap, uMemory);
	}

	/// <summary>
	/// uSize is a 64-bit ulong. ppBuffer is the address of the caller's pointer variable, so the
	/// export can store the buffer address there. The matching release wrapper is L_FreeBuffer.
	/// </summary>
	internal static unsafe int L_AllocBuffer(ulong uSize, void** ppBuffer)
	{
        return Leadtools.Internal.LtKrnExports.L_AllocBuffer(uSize, ppBuffer);
	}

	internal static unsafe int L_ChangeBitmapHeight(_BITMAPHANDLE* pBitmap, int nHeight)
	{
        return Leadtools.Internal.LtKrnExports.L_ChangeBitmapHeight((void*)pBitmap, nHeight);
	}

	/// <summary>
	/// Both bitmap handles are cast to void*. uStructSize is forwarded untouched, so the caller
	/// supplies the struct size the export expects.
	/// </summary>
	internal static unsafe int L_ChangeBitmapViewPerspective(_BITMAPHANDLE* pDstBitmap, _BITMAPHANDLE* pSrcBitmap, uint uStructSize, int ViewPerspective)
	{
        return Leadtools.Internal.LtKrnExports.L_ChangeBitmapViewPerspective((void*)pDstBitmap, (void*)pSrcBitmap, uStructSize, ViewPerspective);
	}

	internal static unsafe int L_ChangeFromDIB(_BITMAPHANDLE* pBitmap, uint uStructSize, void * hDIB)
	{
        return Leadtools.Internal.LtKrnExports.L_ChangeFromDIB((void*)pBitmap, uStructSize, hDIB);
	}

	/// <summary>
	/// Returns the export's void* unchanged. L_ConvertToDIB below has the same shape and return
	/// type.
	/// </summary>
	internal static unsafe void* L_ChangeToDIB(_BITMAPHANDLE* pBitmap, uint uType)
	{
        return Leadtools.Internal.LtKrnExports.L_ChangeToDIB((void*)pBitmap, uType);
	}

	internal static unsafe int L_ClearBitmap(_BITMAPHANDLE* pBitmap)
	{
        return Leadtools.Internal.LtKrnExports.L_ClearBitmap((void*)pBitmap);
	}

	internal static unsafe int L_ClearNegativePixels(_BITMAPHANDLE* pBitmap)
	{
        return Leadtools.Internal.LtKrnExports.L_ClearNegativePixels((void*)pBitmap);
	}

	/// <summary>
	/// Four of the six arguments are pointers. hList, pPalette and hPalette are cast to void*, and
	/// the integers go through as given.
	/// </summary>
	internal static unsafe int L_ColorResBitmapList(HBITMAPLIST__* hList, int nBitsPerPixel, uint uFlags, tagRGBQUAD* pPalette, HPALETTE__* hPalette, uint uColors)
	{
        return Leadtools.Internal.LtKrnExports.L_ColorResBitmapList((void*)hList, nBitsPerPixel, uFlags, (void*)pPalette, (void*)hPalette, uColors);
	}

	/// <summary>
	/// pRunBuffer is a ushort* run buffer and pBuffer a byte* row buffer; neither is cast. nCol is
	/// an int here, while L_ExpandRow takes nCol as uint.
	/// </summary>
	internal static unsafe int L_CompressRow(ushort* pRunBuffer, byte* pBuffer, int nCol, int nWidth)
	{
        return Leadtools.Internal.LtKrnExports.L_CompressRow(pRunBuffer, pBuffer, nCol, nWidth);
	}

	internal static unsafe int L_CompressRows(ushort* pRunBuffer, byte* pBuffer, uint nWidth, uint nRows)
	{
        return Leadtools.Internal.LtKrnExports.L_CompressRows(pRunBuffer, pBuffer, nWidth, nRows);
	}

	/// <summary>
	/// Only the two palette pointers need a void* cast. pBuffer stays a byte* and all the order and
	/// bit-depth integers are forwarded unchanged.
	/// </summary>
	internal static unsafe int L_ConvertBuffer(byte* pBuffer, int nWidth, int nBitsPerPixelSrc, int nBitsPerPixelDst, int nOrderSrc, int nOrderDst, tagRGBQUAD* pPaletteSrc, tagRGBQUAD* pPaletteDst)
	{
        return Leadtools.Internal.LtKrnExports.L_ConvertBuffer(pBuffer, nWidth, nBitsPerPixelSrc, nBitsPerPixelDst, nOrderSrc, nOrderDst, (void*)pPaletteSrc, (void*)pPaletteDst);
	}

	/// <summary>
	/// Same arguments as L_ConvertBuffer, followed by uFlags, uLowBit and uHighBit. uLowBit and
	/// uHighBit are typed int despite their prefix.
	/// </summary>
	internal static unsafe int L_ConvertBufferExt(byte* pBuffer, int nWidth, int nBitsPerPixelSrc, int nBitsPerPixelDst, int nOrderSrc, int nOrderDst, tagRGBQUAD* pPaletteSrc, tagRGBQUAD* pPaletteDst, uint uFlags, int uLowBit, int uHighBit)
	{
        return Leadtools.Internal.LtKrnExports.L_ConvertBufferExt(pBuffer, nWidth, nBitsPerPixelSrc, nBitsPerPixelDst, nOrderSrc, nOrderDst, (void*)pPaletteSrc, (void*)pPaletteDst, uFlags, uLowBit, uHighBit);
	}

	/// <summary>
	/// pInfo is cast from tagBITMAPINFO* to void*, and pBits stays byte*.
	/// </summary>
	internal static unsafe int L_ConvertFromDIB(_BITMAPHANDLE* pBitmap, uint uStructSize, tagBITMAPINFO* pInfo, byte* pBits)
	{
        return Leadtools.Internal.LtKrnExports.L_ConvertFromDIB((void*)pBitmap, uStructSize, (void*)pInfo, pBits);
	}

	internal static unsafe void* L_ConvertToDIB(_BITMAPHANDLE* pBitmap, uint uType)
	{
        return Leadtools.Internal.LtKrnExports.L_ConvertToDIB((void*)pBitmap, uType);
	}

	internal static unsafe int L_CopyBitmap(_BITMAPHANDLE* pBitmapDst, _BITMAPHANDLE* pBitmapSrc, uint uStructSize)
	{
        return Leadtools.Internal.LtKrnExports.L_CopyBitmap((void*)pBitmapDst, (void*)pBitmapSrc, uStructSize);
	}

	/// <summary>
	/// Same as L_CopyBitmap, with one more uMemory argument forwarded at the end.
	/// </summary>
	internal static unsafe int L_CopyBitmap2(_BITMAPHANDLE* pBitmapDst, _BITMAPHANDLE* pBitmapSrc, uint uStructSize, uint uMemory)
	{
        return Leadtools.Internal.LtKrnExports.L_CopyBitmap2((void*)pBitmapDst, (void*)pBitmapSrc, uStructSize, uMemory);
	}

	internal static unsafe int L_CopyBitmapData(_BITMAPHANDLE* pBitmapDst, _BITMAPHANDLE* pBitmapSrc)
	{
        return Leadtools.Internal.LtKrnExports.L_CopyBitmapData((void*)pBitmapDst, (void*)pBitmapSrc);
	}

	internal static unsafe int L_CopyBitmapHandle(_BITMAPHANDLE* pBitmapDst, _BITMAPHANDLE* pBitmapSrc, uint uStructSize)
	{
        return Leadtools.Internal.LtKrnExports.L_CopyBitmapHandle((void*)pBitmapDst, (void*)pBitmapSrc, uStructSize);
	}

	/// <summary>
	/// phList is cast from HBITMAPLIST__** to void**. The export therefore gets the address of the
	/// caller's list-handle variable and can write a handle into it. L_MoveBitmapListItems below
	/// uses the same cast.
	/// </summary>
	internal static unsafe int L_CopyBitmapListItems(HBITMAPLIST__** phList, HBITMAPLIST__* hList, uint uIndex, uint uCount)
	{
        return Leadtools.Internal.LtKrnExports.L_CopyBitmapListItems((void**)phList, (void*)hList, uIndex, uCount);
	}

	/// <summary>
	/// nCol and nRow are signed ints, while uWidth and uHeight are unsigned. Each is forwarded
	/// without any range check.
	/// </summary>
	internal static unsafe int L_CopyBitmapRect(_BITMAPHANDLE* pBitmapDst, _BITMAPHANDLE* pBitmapSrc, uint uStructSize, int nCol, int nRow, uint uWidth, uint uHeight)
	{
        return Leadtools.Internal.LtKrnExports.L_CopyBitmapRect((void*)pBitmapDst, (void*)pBitmapSrc, uStructSize, nCol, nRow, uWidth, uHeight);
	}

	internal static unsafe int L_CopyBitmapRect2(_BITMAPHANDLE* pBitmapDst, _BITMAPHANDLE* pBitmapSrc, uint uStructSize, int nCol, int nRow, uint uWidth, uint uHeight, uint uMemory)
	{
        return Leadtools.Internal.LtKrnExports.L_CopyBitmapRect2((void*)pBitmapDst, (void*)pBitmapSrc, uStructSize, nCol, nRow, uWidth, uHeight, uMemory);
	}

	/// <summary>
	/// Passes eleven arguments straight through. pPalette is cast to void*, pData stays byte*, and
	/// dwSize is a 64-bit ulong.
	/// </summary>
	internal static unsafe int L_CreateBitmap(_BITMAPHANDLE* pBitmap, uint uStructSize, uint uMemory, uint uWidth, uint uHeight, uint uBitsPerPixel, uint uOrder, tagRGBQUAD* pPalette, uint uViewPerspective, byte* pData, ulong dwSize)
	{
        return Leadtools.Internal.LtKrnExports.L_CreateBitmap((void*)pBitmap, uStructSize, uMemory, uWidth, uHeight, uBitsPerPixel, uOrder, (void*)pPalette, uViewPerspective, pData, dwSize);
	}

	/// <summary>
	/// Forwards the address of the caller's HBITMAPLIST__* variable as void**. The returned int is
	/// the only status a caller gets.
	/// </summary>
	internal static unsafe int L_CreateBitmapList(HBITMAPLIST__** phList)
	{
        return Leadtools.Internal.LtKrnExports.L_CreateBitmapList((void**)phList);
	}

	/// <summary>
	/// Returns the export's uint* unchanged. L_FreeUserMatchTable takes a uint* of the same type.
	/// </summary>
	internal static unsafe uint* L_CreateUserMatchTable(tagRGBQUAD* pPalette, uint uColors)
	{
        return Leadtools.Internal.LtKrnExports.L_CreateUserMatchTable((void*)pPalette, uColors);
	}

	internal static int L_DefaultDithering(uint uMethod)
	{
        return Leadtools.Internal.LtKrnExports.L_DefaultDithering(uMethod);
	}

	internal static unsafe int L_DeleteBitmapListItems(HBITMAPLIST__* hList, uint uIndex, uint uCount)
	{
        return Leadtools.Internal.LtKrnExports.L_DeleteBitmapListItems((void*)hList, uIndex, uCount);
	}

	/// <summary>
	/// Casts the list handle to void* and returns the export's int. The caller's HBITMAPLIST__*
	/// variable is not cleared here.
	/// </summary>
	internal static unsafe int L_DestroyBitmapList(HBITMAPLIST__* hList)
	{
        return Leadtools.Internal.LtKrnExports.L_DestroyBitmapList((void*)hList);
	}

	internal static unsafe int L_DitherLine(_BITMAPHANDLE* pBitmap, byte* pBufferSrc, byte* pBufferDst)
	{
        return Leadtools.Internal.LtKrnExports.L_DitherLine((void*)pBitmap, pBufferSrc, pBufferDst);
	}

	internal static unsafe int L_CopyBitmapPalette(_BITMAPHANDLE* pDstBitmap, _BITMAPHANDLE* pSrcBitmap)
	{
        return Leadtools.Internal.LtKrnExports.L_CopyBitmapPalette((void*)pDstBitmap, (void*)pSrcBitmap);
	}

	/// <summary>
	/// The export returns void*, and this wrapper casts it back to HPALETTE__* so callers keep the
	/// typed handle. L_DupPalette does the same.
	/// </summary>
	internal static unsafe HPALETTE__* L_DupBitmapPalette(_BITMAPHANDLE* pBitmap)
	{
        return (HPALETTE__*)Leadtools.Internal.LtKrnExports.L_DupBitmapPalette((void*)pBitmap);
	}

	internal static unsafe HPALETTE__* L_DupPalette(HPALETTE__* hPalette)
	{
        return (HPALETTE__*)Leadtools.Internal.LtKrnExports.L_DupPalette((void*)hPalette);
	}

	/// <summary>
	/// nCol is a uint here, while L_CompressRow takes an int. Both are forwarded as they come.
	/// </summary>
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
        return Leadtools.Internal.LtKrnExports.L_FillBitmap((void*)pBitmap, crFill);
	}

	/// <summary>
	/// Same as L_FillBitmap, with an extra byte bAlpha forwarded last.
	/// </summary>
	internal static unsafe int L_FillBitmap2(_BITMAPHANDLE* pBitmap, uint crFill, byte bAlpha)
	{
        return Leadtools.Internal.LtKrnExports.L_FillBitmap2((void*)pBitmap, crFill, bAlpha);
	}

	internal static unsafe int L_FlipBitmap(_BITMAPHANDLE* pBitmap)
	{
        return Leadtools.Internal.LtKrnExports.L_FlipBitmap((void*)pBitmap);
	}

	/// <summary>
	/// Returns void, so no status reaches the caller. Only the handle address, cast to void*, is
	/// passed.
	/// </summary>
	internal static unsafe void L_FreeBitmap(_BITMAPHANDLE* pBitmap)
	{
        Leadtools.Internal.LtKrnExports.L_FreeBitmap((void*)pBitmap);
	}

	internal static unsafe void L_FreeBuffer(void* pBuffer)
	{
        Leadtools.Internal.LtKrnExports.L_FreeBuffer((void*)pBuffer);
	}

	internal static unsafe int L_FreeUserMatchTable(uint* pTable)
	{
        return Leadtools.Internal.LtKrnExports.L_FreeUserMatchTable(pTable);
	}

	internal static unsafe int L_GetBitmapColors(_BITMAPHANDLE* pBitmap, int nIndex, int nCount, tagRGBQUAD* pPalette)
	{
        return Leadtools.Internal.LtKrnExports.L_GetBitmapColors((void*)pBitmap, nIndex, nCount, (void*)pPalette);
	}

	internal static unsafe int L_GetBitmapListCount(HBITMAPLIST__* hList, uint* puCount)
	{
        return Leadtools.Internal.LtKrnExports.L_GetBitmapListCount((void*)hList, puCount);
	}

	internal static unsafe int L_GetBitmapListItem(HBITMAPLIST__* hList, uint uIndex, _BITMAPHANDLE* pBitmap, uint uStructSize)
	{
        return Leadtools.Internal.LtKrnExports.L_GetBitmapListItem((void*)hList, uIndex, (void*)pBitmap, uStructSize);
	}

	/// <summary>
	/// Returns a long rather than an int, and passes it back unchanged. uBytes is a 64-bit ulong.
	/// L_PutBitmapRowCol follows the same pattern.
	/// </summary>
	internal static unsafe long L_GetBitmapRowCol(_BITMAPHANDLE* pBitmap, byte* pBuffer, int nRow, int nCol, ulong uBytes)
	{
        return Leadtools.Internal.LtKrnExports.L_GetBitmapRowCol((void*)pBitmap, pBuffer, nRow, nCol, uBytes);
	}

	/// <summary>
	/// uWidth is a ulong here, while L_PutBitmapRowColCompressed takes it as uint.
	/// </summary>
	internal static unsafe long L_GetBitmapRowColCompressed(_BITMAPHANDLE* pBitmap, byte* pWorkBuffer, ushort* pRunBuffer, int nRow, int nCol, ulong uWidth)
	{
        return Leadtools.Internal.LtKrnExports.L_GetBitmapRowColCompressed((void*)pBitmap, pWorkBuffer, pRunBuffer, nRow, nCol, uWidth);
	}

	internal static unsafe int L_GetBitmapRowCompressed(_BITMAPHANDLE* pBitmap, byte* pWorkBuffer, ushort* pRunBuffer, uint nRow, uint nLines)
	{
        return Leadtools.Internal.LtKrnExports.L_GetBitmapRowCompressed((void*)pBitmap, pWorkBuffer, pRunBuffer, nRow, nLines);
	}

	internal static unsafe int L_GetFixedPalette(tagRGBQUAD* pPalette, int nBitsPerPixel)
	{
        return Leadtools.Internal.LtKrnExports.L_GetFixedPalette((void*)pPalette, nBitsPerPixel);
	}

	/// <summary>
	/// Returns the export's uint unchanged. The wrapper does not check nRow or nCol against the
	/// bitmap's dimensions.
	/// </summary>
	internal static unsafe uint L_GetPixelColor(_BITMAPHANDLE* pBitmap, int nRow, int nCol)
	{
        return Leadtools.Internal.LtKrnExports.L_GetPixelColor((void*)pBitmap, nRow, nCol);
	}

	/// <summary>
	/// Returns void. nMinVal and nMaxVal are 64-bit longs, while uMask16 and nShiftRight are
	/// 32-bit. L_Gray32To8 has the same parameters, except that it writes to a byte* instead of a
	/// ushort*.
	/// </summary>
	internal static unsafe void L_Gray32To16(int nWidth, uint* pInPixel, ushort* pOutPixel, uint uMask16, int nShiftRight, long nMinVal, long nMaxVal)
	{
        Leadtools.Internal.LtKrnExports.L_Gray32To16(nWidth, pInPixel, pOutPixel, uMask16, nShiftRight, nMinVal, nMaxVal);
	}

	internal static unsafe void L_Gray32To8(int nWidth, uint* pInPixel, byte* pOutPixel, uint uMask16, int nShiftRight, long nMinVal, long nMaxVal)
	{
        Leadtools.Internal.LtKrnExports.L_Gray32To8(nWidth, pInPixel, pOutPixel, uMask16, nShiftRight, nMinVal, nMaxVal);
	}
	internal static unsafe int L_GrayScaleBitmap(_BITMAPHANDLE* pBitmap, int nBitsPerPixel)
	{
        return Leadtools.Internal.LtKrnExports.L_GrayScaleBitmap((void*)pBitmap, nBitsPerPixel);
	}

	/// <summary>
	/// uStructSize, width, height and bit depth are forwarded as ints and uints without validation.
	/// Values such as zero or a negative width reach the export as given.
	/// </summary>
	internal static unsafe int L_InitBitmap(_BITMAPHANDLE* pBitmap, uint uStructSize, int nWidth, int nHeight, int nBitsPerPixel)
	{
        return Leadtools.Internal.LtKrnExports.L_InitBitmap((void*)pBitmap, uStructSize, nWidth, nHeight, nBitsPerPixel);
	}

	internal static unsafe int L_InsertBitmapListItem(HBITMAPLIST__* hList, uint uIndex, _BITMAPHANDLE* pBitmap)
	{
        return Leadtools.Internal.LtKrnExports.L_InsertBitmapListItem((void*)hList, uIndex, (void*)pBitmap);
	}

	/// <summary>
	/// Takes pBitmap already as void*, so unlike L_IsGrayScaleBitmap below no cast happens.
	/// bIgnoreUseLUTFlag is forwarded as an int.
	/// </summary>
	internal static unsafe int L_IntIsGrayScaleBitmap(void* pBitmap, int bIgnoreUseLUTFlag)
	{
        return Leadtools.Internal.LtKrnExports.L_IntIsGrayScaleBitmap(pBitmap, bIgnoreUseLUTFlag);
	}

	internal static unsafe int L_IsGrayScaleBitmap(_BITMAPHANDLE* pBitmap)
	{
        return Leadtools.Internal.LtKrnExports.L_IsGrayScaleBitmap((void*)pBitmap);
	}

	internal static int L_IsSupportLocked(uint uType)
	{
        return Leadtools.Internal.LtKrnExports.L_IsSupportLocked(uType);
	}

	internal static int L_IntFlushStartupBuffers(uint uType)
	{
        return Leadtools.Internal.LtKrnExports.L_IntFlushStartupBuffers(uType);
	}

	/// <summary>
	/// px and py are int pointers forwarded without a cast, so the export can read and write the
	/// caller's coordinates in place. L_PointToBitmap has the same shape.
	/// </summary>
	internal static unsafe int L_PointFromBitmap(_BITMAPHANDLE* pBitmap, int ViewPerspective, int* px, int* py)
	{
        return Leadtools.Internal.LtKrnExports.L_PointFromBitmap((void*)pBitmap, ViewPerspective, px, py);
	}

	internal static unsafe int L_PointToBitmap(_BITMAPHANDLE* pBitmap, int ViewPerspective, int* px, int* py)
	{
        return Leadtools.Internal.LtKrnExports.L_PointToBitmap((void*)pBitmap, ViewPerspective, px, py);
	}

	internal static unsafe int L_PutBitmapColors(_BITMAPHANDLE* pBitmap, int nIndex, int nCount, tagRGBQUAD* pPalette)
	{
        return Leadtools.Internal.LtKrnExports.L_PutBitmapColors((void*)pBitmap, nIndex, nCount, (void*)pPalette);
	}

	internal static unsafe long L_PutBitmapRowCol(_BITMAPHANDLE* pBitmap, byte* pBuffer, int nRow, int nCol, ulong uBytes)
	{
        return Leadtools.Internal.LtKrnExports.L_PutBitmapRowCol((void*)pBitmap, pBuffer, nRow, nCol, uBytes);
	}

	internal static unsafe long L_PutBitmapRowColCompressed(_BITMAPHANDLE* pBitmap, byte* pWorkBuffer, ushort* pRunBuffer, int nRow, int nCol, uint uWidth)
	{
        return Leadtools.Internal.LtKrnExports.L_PutBitmapRowColCompressed((void*)pBitmap, pWorkBuffer, pRunBuffer, nRow, nCol, uWidth);
	}

	internal static unsafe int L_PutBitmapRowCompressed(_BITMAPHANDLE* pBitmap, byte* pWorkBuffer, ushort* pRunBuffer, uint nRow, uint nLines)
	{
        return Leadtools.Internal.LtKrnExports.L_PutBitmapRowCompressed((void*)pBitmap, pWorkBuffer, pRunBuffer, nRow, nLines);
	}

	internal static unsafe int L_PutPixelColor(_BITMAPHANDLE* pBitmap, int nRow, int nCol, uint crColor)
	{
        return Leadtools.Internal.LtKrnExports.L_PutPixelColor((void*)pBitmap, nRow, nCol, crColor);
	}

	/// <summary>
	/// lprc is cast from tagRECT* to void*, so the export works on the caller's rectangle struct.
	/// </summary>
	internal static unsafe int L_RectFromBitmap(_BITMAPHANDLE* pBitmap, int ViewPerspective, tagRECT* lprc)
	{
        return Leadtools.Internal.LtKrnExports.L_RectFromBitmap((void*)pBitmap, ViewPerspective, (void*)lprc);
	}

	internal static unsafe int L_RectToBitmap(_BITMAPHANDLE* pBitmap, int nViewPerspective, tagRECT* lprc)
	{
        return Leadtools.Internal.LtKrnExports.L_RectToBitmap((void*)pBitmap, nViewPerspective, (void*)lprc);
	}

	internal static unsafe int L_ReleaseBitmap(_BITMAPHANDLE* pBitmap)
	{
        return Leadtools.Internal.LtKrnExports.L_ReleaseBitmap((void*)pBitmap);
	}

	internal static unsafe int L_RemoveBitmapListItem(HBITMAPLIST__* hList, uint uIndex, _BITMAPHANDLE* pBitmap)
	{
        return Leadtools.Internal.LtKrnExports.L_RemoveBitmapListItem((void*)hList, uIndex, (void*)pBitmap);
	}

	/// <summary>
	/// pNewBitmap and pOldBitmap are both cast to void* and passed in that order, followed by
	/// uStructSize.
	/// </summary>
	internal static unsafe int L_ReplaceBitmapListItem(HBITMAPLIST__* hList, uint uIndex, _BITMAPHANDLE* pNewBitmap, _BITMAPHANDLE* pOldBitmap, uint uStructSize)
	{
        return Leadtools.Internal.LtKrnExports.L_ReplaceBitmapListItem((void*)hList, uIndex, (void*)pNewBitmap, (void*)pOldBitmap, uStructSize);
	}

	/// <summary>
	/// pXSize and pYSize are int pointers passed through. pResizeData is the void* used by
	/// L_StartResize and L_StopResize.
	/// </summary>
	internal static unsafe int L_Resize(byte* pBuffer, int nRow, int nBitsPerPixel, int* pXSize, int* pYSize, void* pResizeData)
	{
        return Leadtools.Internal.LtKrnExports.L_Resize(pBuffer, nRow, nBitsPerPixel, pXSize, pYSize, pResizeData);
	}

	internal static unsafe int L_ResizeBitmap(_BITMAPHANDLE* pBitmapSrc, _BITMAPHANDLE* pDestBitmap, uint uFlags)
	{
        return Leadtools.Internal.LtKrnExports.L_ResizeBitmap((void*)pBitmapSrc, (void*)pDestBitmap, uFlags);
	}

	internal static unsafe int L_ReverseBitmap(_BITMAPHANDLE* pBitmap)
	{
        return Leadtools.Internal.LtKrnExports.L_ReverseBitmap((void*)pBitmap);
	}

	internal static unsafe int L_RotateBitmap(_BITMAPHANDLE* pBitmap, int nAngle, uint uFlags, uint crFill)
	{
        return Leadtools.Internal.LtKrnExports.L_RotateBitmap((void*)pBitmap, nAngle, uFlags, crFill);
	}

	internal static unsafe int L_RotateBitmapViewPerspective(_BITMAPHANDLE* pBitmap, int nAngle)
	{
		return Leadtools.Internal.LtKrnExports.L_RotateBitmapViewPerspective((void*)pBitmap, nAngle);
	}

	internal static unsafe int L_SetBitmapDataPointer(_BITMAPHANDLE* pBitmap, byte* pData, ulong dwSize)
	{
        return Leadtools.Internal.LtKrnExports.L_SetBitmapDataPointer((void*)pBitmap, pData, dwSize);
	}

	internal static unsafe int L_SetBitmapListItem(HBITMAPLIST__* hList, uint uIndex, _BITMAPHANDLE* pBitmap)
	{
        return Leadtools.Internal.LtKrnExports.L_SetBitmapListItem((void*)hList, uIndex, (void*)pBitmap);
	}

	/// <summary>
	/// Returns the export's uint* unchanged. The wrapper does not keep the returned pointer or the
	/// one passed in.
	/// </summary>
	internal static unsafe uint* L_SetUserMatchTable(uint* pTable)
	{
        return Leadtools.Internal.LtKrnExports.L_SetUserMatchTable(pTable);
	}

	internal static unsafe int L_SizeBitmap(_BITMAPHANDLE* pBitmap, int nWidth, int nHeight, uint uFlags)
	{
        return Leadtools.Internal.LtKrnExports.L_SizeBitmap((void*)pBitmap, nWidth, nHeight, uFlags);
	}

	internal static unsafe int L_StartDithering(_BITMAPHANDLE* pBitmap, tagRGBQUAD* pPalette, uint uColors)
	{
        return Leadtools.Internal.LtKrnExports.L_StartDithering((void*)pBitmap, (void*)pPalette, uColors);
	}

	/// <summary>
	/// ppResizeData is a void** into which the export can store the resize state. That state is
	/// later passed to L_Resize, L_GetResizedRowCol, L_StopResize or L_StopResizeBitmap.
	/// </summary>
	internal static unsafe int L_StartResize(int nOldWidth, int nOldHeight, int nNewWidth, int nNewHeight, void** ppResizeData)
	{
        return Leadtools.Internal.LtKrnExports.L_StartResize(nOldWidth, nOldHeight, nNewWidth, nNewHeight, ppResizeData);
	}

	internal static unsafe int L_StopDithering(_BITMAPHANDLE* pBitmap)
	{
        return Leadtools.Internal.LtKrnExports.L_StopDithering((void*)pBitmap); 
	}

	internal static unsafe int L_StopResize(void* pResizeData)
	{
        return Leadtools.Internal.LtKrnExports.L_StopResize(pResizeData);
	}

	/// <summary>
	/// crColor is a uint, and the translated color comes back as a uint without change.
	/// </summary>
	internal static unsafe uint L_TranslateBitmapColor(_BITMAPHANDLE* pBitmapDst, _BITMAPHANDLE* pBitmapSrc, uint crColor)
	{
        return Leadtools.Internal.LtKrnExports.L_TranslateBitmapColor((void*)pBitmapDst, (void*)pBitmapSrc, crColor);
	}

	internal static unsafe int L_ToggleBitmapCompression(_BITMAPHANDLE* pBitmap)
	{
        return Leadtools.Internal.LtKrnExports.L_ToggleBitmapCompression((void*)pBitmap);
	}

	internal static unsafe int L_TrimBitmap(_BITMAPHANDLE* pBitmap, int nCol, int nRow, uint uWidth, uint uHeight)
	{
        return Leadtools.Internal.LtKrnExports.L_TrimBitmap((void*)pBitmap, nCol, nRow, uWidth, uHeight);
	}
 
	/// <summary>
	/// Both strings are C# char pointers, so they are UTF-16. The int result is returned to the
	/// caller without interpretation.
	/// </summary>
	internal static unsafe int L_SetLicenseFile(char* pszLicenseFile, char *pszDeveloperKey)
	{
        return Leadtools.Internal.LtKrnExports.L_SetLicenseFile(pszLicenseFile, pszDeveloperKey);
	}	

	/// <summary>
	/// nSize is a 64-bit long that describes pLicenseBuffer. The developer key is a char* UTF-16
	/// string.
	/// </summary>
	internal static unsafe int L_SetLicenseBuffer(byte* pLicenseBuffer, long nSize, char* pszDeveloperKey)
	{
        return Leadtools.Internal.LtKrnExports.L_SetLicenseBuffer(pLicenseBuffer, nSize, pszDeveloperKey);
	}

	internal static int L_KernelHasExpired()
	{
        return Leadtools.Internal.LtKrnExports.L_KernelHasExpired();
	}
	
	/// <summary>
	/// exp_year, exp_month and exp_day are int pointers forwarded as is, so the export can fill
	/// them in. bForce is forwarded as an int.
	/// </summary>
	internal static unsafe int L_IntInitLEADTOOLSData(int *exp_year, int *exp_month, int *exp_day, int bForce)
	{
        return Leadtools.Internal.LtKrnExports.L_IntInitLEADTOOLSData(exp_year, exp_month, exp_day, bForce);
	}

	internal static unsafe int L_FlipBitmapViewPerspective(_BITMAPHANDLE* pBitmap)
	{
        return Leadtools.Internal.LtKrnExports.L_FlipBitmapViewPerspective((void*)pBitmap);
	}

	internal static unsafe int L_ReverseBitmapViewPerspective(_BITMAPHANDLE* pBitmap)
	{
        return Leadtools.Internal.LtKrnExports.L_ReverseBitmapViewPerspective((void*)pBitmap);
	}
	
	/// <summary>
	/// pResizeData is forwarded as an untyped void*. uBytes is a ulong, while the result is an int
	/// rather than the long used by L_GetBitmapRowCol.
	/// </summary>
	internal static unsafe int L_GetResizedRowCol(void* pResizeData, byte* pBuffer, int nRow, int nCol, ulong uBytes)
	{
        return Leadtools.Internal.LtKrnExports.L_GetResizedRowCol(pResizeData, pBuffer, nRow, nCol, uBytes);
	}
	
	internal static unsafe int L_StopResizeBitmap(void* pResizeData)
	{
        return Leadtools.Internal.LtKrnExports.L_StopResizeBitmap(pResizeData);
	}

	/// <summary>
	/// Same argument shape and void** cast as L_CopyBitmapListItems.
	/// </summary>
	internal static unsafe int L_MoveBitmapListItems(HBITMAPLIST__** phList, HBITMAPLIST__* hList, uint uIndex, uint uCount)
	{
        return Leadtools.Internal.LtKrnExports.L_MoveBitmapListItems((void**)phList, (void*)hList, uIndex, uCount);
	}
	
	internal static unsafe int L_ChangeBitmapCompression(_BITMAPHANDLE* pBitmap, int nComp)
	{
        return Leadtools.Internal.LtKrnExports.L_ChangeBitmapCompression((void*)pBitmap, nComp);
	}
	
	/// <summary>
	/// pData is already a void*, so only pBitmap is cast. L_PutPixelData mirrors this.
	/// </summary>
	internal static unsafe int L_GetPixelData(_BITMAPHANDLE* pBitmap, void* pData, int nRow, int nCol, ulong uBytes)
	{
        return Leadtools.Internal.LtKrnExports.L_GetPixelData((void*)pBitmap, pData, nRow, nCol, uBytes);
	}
	
	internal static unsafe int L_PutPixelData(_BITMAPHANDLE* pBitmap, void* pData, int nRow, int nCol, ulong uBytes)
	{
        return Leadtools.Internal.LtKrnExports.L_PutPixelData((void*)pBitmap, pData, nRow, nCol, uBytes);
	}

	internal static int L_SetDefaultMemoryType(uint uMemory)
	{
        return Leadtools.Internal.LtKrnExports.L_SetDefaultMemoryType(uMemory);
	}

	/// <summary>
	/// puMemory is a uint pointer the export can write to. The paired setter L_SetDefaultMemoryType
	/// takes the value directly.
	/// </summary>
	internal static unsafe int L_GetDefaultMemoryType(uint* puMemory)
	{
        return Leadtools.Internal.LtKrnExports.L_GetDefaultMemoryType(puMemory);
	}
}
