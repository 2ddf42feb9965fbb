/*
 * Forwards painting, region, metafile, printing, window-level, double-buffer and magnifier calls
 * from typed native pointers to the LtDisExports class, and holds the module's load-failure and
 * unload bookkeeping. Each forwarding method casts its typed pointers to void* or void**, passes
 * the other arguments unchanged and returns the export's result as is. Returned handles are cast
 * back to their typed pointer. The lower methods share static fields. The reset methods set
 * progress fields to NotStarted and counters to zero. RunExitCallback clears dsu, dsx and dta
 * after running the exit callbacks. OnModuleUnloading uses PendingExitCount and dsv with
 * interlocked operations, so its exit work runs once per guard and dxt runs only when dsv reaches
 * zero.
 */
using CrtDetails = CrtImplementationDetails;

internal partial class Module1
{
	/// <summary>
	/// Buffer form of the paint-callback forwarder. pBuffer goes through as a raw byte pointer
	/// together with nBufferRow and nNumRows, so the caller must keep that memory valid for the
	/// whole call. Only the struct and handle pointers are cast to void*.
	/// </summary>
	internal unsafe static int L_PaintDCBufferCallback(_PAINTCALLBACKDATA* pCallbackData, _BITMAPHANDLE* pBitmap, tagRECT* pSrc, tagRECT* pSrcClip, tagRECT* pDest, tagRECT* pDestClip, uint uROP3, byte* pBuffer, int nBufferRow, int nNumRows)
	{
		return Leadtools.Internal.LtDisExports.L_PaintDCBufferCallback((void*)pCallbackData, (void*)pBitmap, (void*)pSrc, (void*)pSrcClip, (void*)pDest, (void*)pDestClip, uROP3, pBuffer, nBufferRow, nNumRows);
	}

	/// <summary>
	/// Same forwarding as the buffer form, without the row buffer. The int result is returned
	/// untranslated, so callers must read success or failure from the export's own values. No
	/// pointer is checked for null on this side.
	/// </summary>
	internal unsafe static int L_PaintDCCallback(_PAINTCALLBACKDATA* pCallbackData, _BITMAPHANDLE* pBitmap, tagRECT* pSrc, tagRECT* pSrcClip, tagRECT* pDest, tagRECT* pDestClip, uint uROP3)
	{
		return Leadtools.Internal.LtDisExports.L_PaintDCCallback((void*)pCallbackData, (void*)pBitmap, (void*)pSrc, (void*)pSrcClip, (void*)pDest, (void*)pDestClip, uROP3);
	}

	/// <summary>
	/// Region counterpart of L_PaintDCCallback. The argument order is identical, and pClipSrc, pDst
	/// and pClipDst map position for position onto the export's parameters.
	/// </summary>
	internal unsafe static int L_PaintRgnDCCallback(_PAINTCALLBACKDATA* pCallbackData, _BITMAPHANDLE* pBitmap, tagRECT* pSrc, tagRECT* pClipSrc, tagRECT* pDst, tagRECT* pClipDst, uint uROP3)
	{
		return Leadtools.Internal.LtDisExports.L_PaintRgnDCCallback((void*)pCallbackData, (void*)pBitmap, (void*)pSrc, (void*)pClipSrc, (void*)pDst, (void*)pClipDst, uROP3);
	}

	/// <summary>
	/// Buffer form of the region callback. As in L_PaintDCBufferCallback, pBuffer, nRow and nCount
	/// pass uncast, and the caller owns the buffer they describe.
	/// </summary>
	internal unsafe static int L_PaintRgnDCBufferCallback(_PAINTCALLBACKDATA* pCallbackData, _BITMAPHANDLE* pBitmap, tagRECT* pSrc, tagRECT* pClipSrc, tagRECT* pDst, tagRECT* pClipDst, uint uROP3, byte* pBuffer, int nRow, int nCount)
	{
		return Leadtools.Internal.LtDisExports.L_PaintRgnDCBufferCallback((void*)pCallbackData, (void*)pBitmap, (void*)pSrc, (void*)pClipSrc, (void*)pDst, (void*)pClipDst, uROP3, pBuffer, nRow, nCount);
	}

	/// <summary>
	/// puState is handed over uncast as a location for the export to use, so it must point to
	/// writable uint memory. hPlayback is the only pointer converted to void*.
	/// </summary>
	internal unsafe static int L_ProcessPlayback(HPLAYBACK__* hPlayback, uint* puState)
	{
		return Leadtools.Internal.LtDisExports.L_ProcessPlayback((void*)hPlayback, puState);
	}

	/// <summary>
	/// This is the one forwarder here that needs no unsafe context, because both flag arguments and
	/// the uint result cross unchanged.
	/// </summary>
	internal static uint L_SetDisplayMode(uint uFlagPos, uint uFlagSet)
	{
		return Leadtools.Internal.LtDisExports.L_SetDisplayMode(uFlagPos, uFlagSet);
	}

	/// <summary>
	/// Contrast and intensity take a signed int, while gamma takes a uint. No range is checked
	/// here, so any value reaches the export as given.
	/// </summary>
	internal unsafe static int L_SetPaintContrast(_BITMAPHANDLE* pBitmap, int nValue)
	{
		return Leadtools.Internal.LtDisExports.L_SetPaintContrast((void*)pBitmap, nValue);
	}

	internal unsafe static int L_SetPaintGamma(_BITMAPHANDLE* pBitmap, uint uValue)
	{
		return Leadtools.Internal.LtDisExports.L_SetPaintGamma((void*)pBitmap, uValue);
	}

	internal unsafe static int L_SetPaintIntensity(_BITMAPHANDLE* pBitmap, int nValue)
	{
		return Leadtools.Internal.LtDisExports.L_SetPaintIntensity((void*)pBitmap, nValue);
	}

	/// <summary>
	/// nIndex is forwarded without bounds checking against the playback handle.
	/// </summary>
	internal unsafe static int L_SetPlaybackIndex(HPLAYBACK__* hPlayback, int nIndex)
	{
		return Leadtools.Internal.LtDisExports.L_SetPlaybackIndex((void*)hPlayback, nIndex);
	}

	/// <summary>
	/// The destination and underlay bitmaps are both cast to void*, and uFlags passes unchanged.
	/// </summary>
	internal unsafe static int L_UnderlayBitmap(_BITMAPHANDLE* pBitmapDst, _BITMAPHANDLE* pUnderlay, uint uFlags)
	{
		return Leadtools.Internal.LtDisExports.L_UnderlayBitmap((void*)pBitmapDst, (void*)pUnderlay, uFlags);
	}

	/// <summary>
	/// nRow and nLines pass through unchecked, so negative or oversized values reach the export as
	/// given.
	/// </summary>
	internal unsafe static int L_ValidatePlaybackLines(HPLAYBACK__* hPlayback, int nRow, int nLines)
	{
		return Leadtools.Internal.LtDisExports.L_ValidatePlaybackLines((void*)hPlayback, nRow, nLines);
	}

	/// <summary>
	/// This form takes tagRGBQUAD entries, while L_WindowLevelExt takes tagL_RGBQUAD16 entries.
	/// ulLUTLength is not compared with the buffer here, so the caller must size pLUT to at least
	/// that many entries.
	/// </summary>
	internal unsafe static int L_WindowLevel(_BITMAPHANDLE* pBitmap, int nLowBit, int nHighBit, tagRGBQUAD* pLUT, uint ulLUTLength, uint uFlags)
	{
		return Leadtools.Internal.LtDisExports.L_WindowLevel((void*)pBitmap, nLowBit, nHighBit, (void*)pLUT, ulLUTLength, uFlags);
	}

	internal unsafe static int L_WindowLevelExt(_BITMAPHANDLE* pBitmap, int nLowBit, int nHighBit, tagL_RGBQUAD16* pLUT, uint ulLUTLength, uint uFlags)
	{
		return Leadtools.Internal.LtDisExports.L_WindowLevelExt((void*)pBitmap, nLowBit, nHighBit, (void*)pLUT, ulLUTLength, uFlags);
	}

	/// <summary>
	/// L_WindowLevelFillLUT and L_WindowLevelFillLUT2 have identical signatures and differ only in
	/// the export they call. The start and end colors arrive as packed uint values.
	/// </summary>
	internal unsafe static int L_WindowLevelFillLUT(tagRGBQUAD* pLUT, uint ulLUTLen, uint crStart, uint crEnd, int nLow, int nHigh, uint uLowBit, uint uHighBit, int nMinValue, int nMaxValue, int nFactor, uint uFlags)
	{
		return Leadtools.Internal.LtDisExports.L_WindowLevelFillLUT((void*)pLUT, ulLUTLen, crStart, crEnd, nLow, nHigh, uLowBit, uHighBit, nMinValue, nMaxValue, nFactor, uFlags);
	}

	internal unsafe static int L_WindowLevelFillLUT2(tagRGBQUAD* pLUT, uint ulLUTLen, uint crStart, uint crEnd, int nLow, int nHigh, uint uLowBit, uint uHighBit, int nMinValue, int nMaxValue, int nFactor, uint uFlags)
	{
		return Leadtools.Internal.LtDisExports.L_WindowLevelFillLUT2((void*)pLUT, ulLUTLen, crStart, crEnd, nLow, nHigh, uLowBit, uHighBit, nMinValue, nMaxValue, nFactor, uFlags);
	}

	/// <summary>
	/// Unlike the two tagRGBQUAD fillers, crStart and crEnd here are tagL_RGBQUAD16 structs passed
	/// by value. They are copied onto the call without any cast, and only pLUT becomes void*.
	/// </summary>
	internal unsafe static int L_WindowLevelFillLUTExt(tagL_RGBQUAD16* pLUT, uint ulLUTLen, tagL_RGBQUAD16 crStart, tagL_RGBQUAD16 crEnd, int nLow, int nHigh, uint uLowBit, uint uHighBit, int nMinValue, int nMaxValue, int nFactor, uint uFlags)
	{
		return Leadtools.Internal.LtDisExports.L_WindowLevelFillLUTExt((void*)pLUT, ulLUTLen, crStart, crEnd, nLow, nHigh, uLowBit, uHighBit, nMinValue, nMaxValue, nFactor, uFlags);
	}

	/// <summary>
	/// pSegmentBuffer and puSegmentCount pass uncast. Nothing here checks that the buffer is large
	/// enough for nRow's segments.
	/// </summary>
	internal unsafe static int L_GetBitmapClipSegments(_BITMAPHANDLE* pBitmap, int nRow, uint* pSegmentBuffer, uint* puSegmentCount)
	{
		return Leadtools.Internal.LtDisExports.L_GetBitmapClipSegments((void*)pBitmap, nRow, pSegmentBuffer, puSegmentCount);
	}

	/// <summary>
	/// puMaxSegments is the only output pointer here, and it passes uncast.
	/// </summary>
	internal unsafe static int L_GetBitmapClipSegmentsMax(_BITMAPHANDLE* pBitmap, uint* puMaxSegments)
	{
		return Leadtools.Internal.LtDisExports.L_GetBitmapClipSegmentsMax((void*)pBitmap, puMaxSegments);
	}

	/// <summary>
	/// The export's void* result is cast back to HDC__*, so a null result stays null. fEndDoc is an
	/// int flag, not a bool.
	/// </summary>
	internal unsafe static HDC__* L_PrintBitmap(HDC__* hDC, _BITMAPHANDLE* pBitmap, int nX, int nY, int nWidth, int nHeight, int fEndDoc)
	{
		return (HDC__*)Leadtools.Internal.LtDisExports.L_PrintBitmap((void*)hDC, (void*)pBitmap, nX, nY, nWidth, nHeight, fEndDoc);
	}

	/// <summary>
	/// Same signature and handle cast-back as L_PrintBitmap, but it calls the export's fast
	/// variant.
	/// </summary>
	internal unsafe static HDC__* L_PrintBitmapFast(HDC__* hDC, _BITMAPHANDLE* pBitmap, int nX, int nY, int nWidth, int nHeight, int fEndDoc)
	{
		return (HDC__*)Leadtools.Internal.LtDisExports.L_PrintBitmapFast((void*)hDC, (void*)pBitmap, nX, nY, nWidth, nHeight, fEndDoc);
	}

	/// <summary>
	/// uStructSize passes unchanged next to the bitmap pointer, and pRect is cast to void* like the
	/// handles.
	/// </summary>
	internal unsafe static int L_ScreenCaptureBitmap(HDC__* hDC, _BITMAPHANDLE* pBitmap, uint uStructSize, tagRECT* pRect)
	{
		return Leadtools.Internal.LtDisExports.L_ScreenCaptureBitmap((void*)hDC, (void*)pBitmap, uStructSize, (void*)pRect);
	}

	internal unsafe static int L_BitmapHasRgn(_BITMAPHANDLE* pBitmap)
	{
		return Leadtools.Internal.LtDisExports.L_BitmapHasRgn((void*)pBitmap);
	}

	/// <summary>
	/// Both bitmaps are cast to void*, and uStructSize is forwarded as given.
	/// </summary>
	internal unsafe static int L_CreateMaskFromBitmapRgn(_BITMAPHANDLE* pBitmap, _BITMAPHANDLE* pMask, uint uStructSize)
	{
		return Leadtools.Internal.LtDisExports.L_CreateMaskFromBitmapRgn((void*)pBitmap, (void*)pMask, uStructSize);
	}

	/// <summary>
	/// pOutPointCount stays a typed int*, while the OutPoint array is cast to void*.
	/// </summary>
	internal unsafe static int L_CurveToBezier(_CURVE* pCurve, int* pOutPointCount, tagPOINT* OutPoint)
	{
		return Leadtools.Internal.LtDisExports.L_CurveToBezier((void*)pCurve, pOutPointCount, (void*)OutPoint);
	}

	internal unsafe static int L_FrameBitmapRgn(HDC__* hDC, _BITMAPHANDLE* pBitmap, _RGNXFORM* pXForm, uint uType)
	{
		return Leadtools.Internal.LtDisExports.L_FrameBitmapRgn((void*)hDC, (void*)pBitmap, (void*)pXForm, uType);
	}

	internal unsafe static int L_ColorBitmapRgn(HDC__* hDC, _BITMAPHANDLE* pBitmap, _RGNXFORM* pXForm, uint crRgnColor)
	{
		return Leadtools.Internal.LtDisExports.L_ColorBitmapRgn((void*)hDC, (void*)pBitmap, (void*)pXForm, crRgnColor);
	}

	internal unsafe static int L_FreeBitmapRgn(_BITMAPHANDLE* pBitmap)
	{
		return Leadtools.Internal.LtDisExports.L_FreeBitmapRgn((void*)pBitmap);
	}

	/// <summary>
	/// The area is delivered through a ulong* and passes uncast, unlike the bitmap pointer.
	/// </summary>
	internal unsafe static int L_GetBitmapRgnArea(_BITMAPHANDLE* pBitmap, ulong* puArea)
	{
		return Leadtools.Internal.LtDisExports.L_GetBitmapRgnArea((void*)pBitmap, puArea);
	}

	internal unsafe static int L_GetBitmapRgnBounds(_BITMAPHANDLE* pBitmap, _RGNXFORM* pXForm, tagRECT* pRect)
	{
		return Leadtools.Internal.LtDisExports.L_GetBitmapRgnBounds((void*)pBitmap, (void*)pXForm, (void*)pRect);
	}

	/// <summary>
	/// phRgn points to a handle slot, so it is cast to void** rather than void*. This keeps the
	/// extra level of indirection through which a handle can come back.
	/// </summary>
	internal unsafe static int L_GetBitmapRgnHandle(_BITMAPHANDLE* pBitmap, _RGNXFORM* pXForm, HRGN__** phRgn)
	{
		return Leadtools.Internal.LtDisExports.L_GetBitmapRgnHandle((void*)pBitmap, (void*)pXForm, (void**)phRgn);
	}

	/// <summary>
	/// nRow comes before nCol here, and the same row-then-column order is used by
	/// L_OffsetBitmapRgn.
	/// </summary>
	internal unsafe static int L_IsPtInBitmapRgn(_BITMAPHANDLE* pBitmap, int nRow, int nCol)
	{
		return Leadtools.Internal.LtDisExports.L_IsPtInBitmapRgn((void*)pBitmap, nRow, nCol);
	}

	internal unsafe static int L_OffsetBitmapRgn(_BITMAPHANDLE* pBitmap, int nRowOffset, int nColOffset)
	{
		return Leadtools.Internal.LtDisExports.L_OffsetBitmapRgn((void*)pBitmap, nRowOffset, nColOffset);
	}

	/// <summary>
	/// The region paint call takes a device context directly, where L_PaintRgnDCCallback takes
	/// callback data. The remaining arguments are forwarded in the same order.
	/// </summary>
	internal unsafe static int L_PaintRgnDC(HDC__* hDC, _BITMAPHANDLE* pBitmap, tagRECT* pSrc, tagRECT* pClipSrc, tagRECT* pDst, tagRECT* pClipDst, uint uROP3)
	{
		return Leadtools.Internal.LtDisExports.L_PaintRgnDC((void*)hDC, (void*)pBitmap, (void*)pSrc, (void*)pClipSrc, (void*)pDst, (void*)pClipDst, uROP3);
	}

	internal unsafe static int L_PaintRgnDCBuffer(HDC__* hDC, _BITMAPHANDLE* pBitmap, tagRECT* pSrc, tagRECT* pClipSrc, tagRECT* pDst, tagRECT* pClipDst, uint uROP3, byte* pBuffer, int nRow, int nCount)
	{
		return Leadtools.Internal.LtDisExports.L_PaintRgnDCBuffer((void*)hDC, (void*)pBitmap, (void*)pSrc, (void*)pClipSrc, (void*)pDst, (void*)pClipDst, uROP3, pBuffer, nRow, nCount);
	}

	/// <summary>
	/// crColor and uCombineMode are plain uints, so the color is passed in packed form.
	/// </summary>
	internal unsafe static int L_SetBitmapRgnColor(_BITMAPHANDLE* pBitmap, uint crColor, uint uCombineMode)
	{
		return Leadtools.Internal.LtDisExports.L_SetBitmapRgnColor((void*)pBitmap, crColor, uCombineMode);
	}

	internal unsafe static int L_SetBitmapRgnColorRGBRange(_BITMAPHANDLE* pBitmap, uint crLower, uint crUpper, uint uCombineMode)
	{
		return Leadtools.Internal.LtDisExports.L_SetBitmapRgnColorRGBRange((void*)pBitmap, crLower, crUpper, uCombineMode);
	}

	/// <summary>
	/// x and y come before the two tolerance colors, which is the reverse of the row-then-column
	/// order used by L_IsPtInBitmapRgn.
	/// </summary>
	internal unsafe static int L_SetBitmapRgnMagicWand(_BITMAPHANDLE* pBitmap, int x, int y, uint crLowerTolerance, uint crUpperTolerance, uint uCombineMode)
	{
		return Leadtools.Internal.LtDisExports.L_SetBitmapRgnMagicWand((void*)pBitmap, x, y, crLowerTolerance, crUpperTolerance, uCombineMode);
	}

	internal unsafe static int L_SetBitmapRgnEllipse(_BITMAPHANDLE* pBitmap, _RGNXFORM* pXForm, tagRECT* pRect, uint uCombineMode)
	{
		return Leadtools.Internal.LtDisExports.L_SetBitmapRgnEllipse((void*)pBitmap, (void*)pXForm, (void*)pRect, uCombineMode);
	}

	internal unsafe static int L_SetBitmapRgnFromMask(_BITMAPHANDLE* pBitmap, _RGNXFORM* pXForm, _BITMAPHANDLE* pMask, uint uCombineMode)
	{
		return Leadtools.Internal.LtDisExports.L_SetBitmapRgnFromMask((void*)pBitmap, (void*)pXForm, (void*)pMask, uCombineMode);
	}

	internal unsafe static int L_SetBitmapRgnHandle(_BITMAPHANDLE* pBitmap, _RGNXFORM* pXForm, HRGN__* hRgn, uint uCombineMode)
	{
		return Leadtools.Internal.LtDisExports.L_SetBitmapRgnHandle((void*)pBitmap, (void*)pXForm, (void*)hRgn, uCombineMode);
	}

	/// <summary>
	/// uPoints is the count of entries in pPoints. It is not checked against the array here.
	/// </summary>
	internal unsafe static int L_SetBitmapRgnPolygon(_BITMAPHANDLE* pBitmap, _RGNXFORM* pXForm, tagPOINT* pPoints, uint uPoints, uint uFillMode, uint uCombineMode)
	{
		return Leadtools.Internal.LtDisExports.L_SetBitmapRgnPolygon((void*)pBitmap, (void*)pXForm, (void*)pPoints, uPoints, uFillMode, uCombineMode);
	}

	internal unsafe static int L_SetBitmapRgnRect(_BITMAPHANDLE* pBitmap, _RGNXFORM* pXForm, tagRECT* pRect, uint uCombineMode)
	{
		return Leadtools.Internal.LtDisExports.L_SetBitmapRgnRect((void*)pBitmap, (void*)pXForm, (void*)pRect, uCombineMode);
	}

	internal unsafe static int L_SetBitmapRgnRoundRect(_BITMAPHANDLE* pBitmap, _RGNXFORM* pXForm, tagRECT* pRect, int nWidthEllipse, int nHeightEllipse, uint uCombineMode)
	{
		return Leadtools.Internal.LtDisExports.L_SetBitmapRgnRoundRect((void*)pBitmap, (void*)pXForm, (void*)pRect, nWidthEllipse, nHeightEllipse, uCombineMode);
	}

	internal unsafe static int L_SetBitmapRgnCurve(_BITMAPHANDLE* pBitmap, _RGNXFORM* pXForm, _CURVE* pCurve, uint uCombineMode)
	{
		return Leadtools.Internal.LtDisExports.L_SetBitmapRgnCurve((void*)pBitmap, (void*)pXForm, (void*)pCurve, uCombineMode);
	}

	/// <summary>
	/// nDataSize and pData pass unchanged, so the caller must make sure pData holds at least
	/// nDataSize bytes.
	/// </summary>
	internal unsafe static int L_GetBitmapRgnData(_BITMAPHANDLE* pBitmap, _RGNXFORM* pXForm, int nDataSize, void* pData)
	{
		return Leadtools.Internal.LtDisExports.L_GetBitmapRgnData((void*)pBitmap, (void*)pXForm, nDataSize, pData);
	}

	internal unsafe static int L_SetBitmapRgnData(_BITMAPHANDLE* pBitmap, _RGNXFORM* pXForm, int nDataSize, void* pData, uint uCombineMode)
	{
		return Leadtools.Internal.LtDisExports.L_SetBitmapRgnData((void*)pBitmap, (void*)pXForm, nDataSize, pData, uCombineMode);
	}

	/// <summary>
	/// The clip flag is an int, and L_GetBitmapRgnClip returns it through an uncast int*.
	/// </summary>
	internal unsafe static int L_SetBitmapRgnClip(_BITMAPHANDLE* pBitmap, int bClip)
	{
		return Leadtools.Internal.LtDisExports.L_SetBitmapRgnClip((void*)pBitmap, bClip);
	}

	internal unsafe static int L_GetBitmapRgnClip(_BITMAPHANDLE* pBitmap, int* pbClip)
	{
		return Leadtools.Internal.LtDisExports.L_GetBitmapRgnClip((void*)pBitmap, pbClip);
	}

	internal unsafe static int L_GetBitmapRgnBoundsClip(_BITMAPHANDLE* pBitmap, _RGNXFORM* pXForm, tagRECT* pRect)
	{
		return Leadtools.Internal.LtDisExports.L_GetBitmapRgnBoundsClip((void*)pBitmap, (void*)pXForm, (void*)pRect);
	}

	/// <summary>
	/// The struct size, metafile handle and dimensions are forwarded unchanged. Only the bitmap and
	/// the handle are cast to void*.
	/// </summary>
	internal unsafe static int L_ConvertFromWMF(_BITMAPHANDLE* pBitmap, uint uStructSize, HMETAFILE__* hWmf, uint uWidth, uint uHeight)
	{
		return Leadtools.Internal.LtDisExports.L_ConvertFromWMF((void*)pBitmap, uStructSize, (void*)hWmf, uWidth, uHeight);
	}

	/// <summary>
	/// The 2 form adds clrBackground as a trailing packed uint color. It is otherwise identical to
	/// L_ConvertFromWMF.
	/// </summary>
	internal unsafe static int L_ConvertFromWMF2(_BITMAPHANDLE* pBitmap, uint uStructSize, HMETAFILE__* hWmf, uint uWidth, uint uHeight, uint clrBackground)
	{
		return Leadtools.Internal.LtDisExports.L_ConvertFromWMF2((void*)pBitmap, uStructSize, (void*)hWmf, uWidth, uHeight, clrBackground);
	}

	internal unsafe static int L_ChangeFromWMF(_BITMAPHANDLE* pBitmap, uint uStructSize, HMETAFILE__* hWmf, uint uWidth, uint uHeight)
	{
		return Leadtools.Internal.LtDisExports.L_ChangeFromWMF((void*)pBitmap, uStructSize, (void*)hWmf, uWidth, uHeight);
	}

	internal unsafe static int L_ChangeFromWMF2(_BITMAPHANDLE* pBitmap, uint uStructSize, HMETAFILE__* hWmf, uint uWidth, uint uHeight, uint clrBackground)
	{
		return Leadtools.Internal.LtDisExports.L_ChangeFromWMF2((void*)pBitmap, uStructSize, (void*)hWmf, uWidth, uHeight, clrBackground);
	}

	/// <summary>
	/// The export's void* result is cast back to an HMETAFILE__*, so a null result stays null.
	/// </summary>
	internal unsafe static HMETAFILE__* L_ConvertToWMF(_BITMAPHANDLE* pBitmap)
	{
		return (HMETAFILE__*)Leadtools.Internal.LtDisExports.L_ConvertToWMF((void*)pBitmap);
	}

	internal unsafe static HMETAFILE__* L_ChangeToWMF(_BITMAPHANDLE* pBitmap)
	{
		return (HMETAFILE__*)Leadtools.Internal.LtDisExports.L_ChangeToWMF((void*)pBitmap);
	}

	/// <summary>
	/// Here hWmf holds an HENHMETAFILE__* handle, and it is cast to void* like the metafile handles
	/// above.
	/// </summary>
	internal unsafe static int L_ConvertFromEMF(_BITMAPHANDLE* pBitmap, uint uStructSize, HENHMETAFILE__* hWmf, uint uWidth, uint uHeight)
	{
		return Leadtools.Internal.LtDisExports.L_ConvertFromEMF((void*)pBitmap, uStructSize, (void*)hWmf, uWidth, uHeight);
	}

	internal unsafe static int L_ConvertFromEMF2(_BITMAPHANDLE* pBitmap, uint uStructSize, HENHMETAFILE__* hWmf, uint uWidth, uint uHeight, uint clrBackground)
	{
		return Leadtools.Internal.LtDisExports.L_ConvertFromEMF2((void*)pBitmap, uStructSize, (void*)hWmf, uWidth, uHeight, clrBackground);
	}

	internal unsafe static int L_ChangeFromEMF(_BITMAPHANDLE* pBitmap, uint uStructSize, HENHMETAFILE__* hWmf, uint uWidth, uint uHeight)
	{
		return Leadtools.Internal.LtDisExports.L_ChangeFromEMF((void*)pBitmap, uStructSize, (void*)hWmf, uWidth, uHeight);
	}

	internal unsafe static int L_ChangeFromEMF2(_BITMAPHANDLE* pBitmap, uint uStructSize, HENHMETAFILE__* hWmf, uint uWidth, uint uHeight, uint clrBackground)
	{
		return Leadtools.Internal.LtDisExports.L_ChangeFromEMF2((void*)pBitmap, uStructSize, (void*)hWmf, uWidth, uHeight, clrBackground);
	}

	/// <summary>
	/// The export's result is cast back to HENHMETAFILE__*, with no other processing.
	/// </summary>
	internal unsafe static HENHMETAFILE__* L_ConvertToEMF(_BITMAPHANDLE* pBitmap)
	{
		return (HENHMETAFILE__*)Leadtools.Internal.LtDisExports.L_ConvertToEMF((void*)pBitmap);
	}

	internal unsafe static HENHMETAFILE__* L_ChangeToEMF(_BITMAPHANDLE* pBitmap)
	{
		return (HENHMETAFILE__*)Leadtools.Internal.LtDisExports.L_ChangeToEMF((void*)pBitmap);
	}

	/// <summary>
	/// nIndex is placed between the bitmap and the rectangles, and it is forwarded unchecked.
	/// </summary>
	internal unsafe static int L_PaintDCOverlay(HDC__* hDC, _BITMAPHANDLE* pBitmap, int nIndex, tagRECT* pSrc, tagRECT* pClipSrc, tagRECT* pDst, tagRECT* pClipDst, uint uROP3)
	{
		return Leadtools.Internal.LtDisExports.L_PaintDCOverlay((void*)hDC, (void*)pBitmap, nIndex, (void*)pSrc, (void*)pClipSrc, (void*)pDst, (void*)pClipDst, uROP3);
	}

	/// <summary>
	/// The border color comes before the two tolerance colors, and all three are packed uints.
	/// </summary>
	internal unsafe static int L_SetBitmapRgnBorder(_BITMAPHANDLE* pBitmap, int x, int y, uint crBorderColor, uint crLowerTolerance, uint crUpperTolerance, uint uCombineMode)
	{
		return Leadtools.Internal.LtDisExports.L_SetBitmapRgnBorder((void*)pBitmap, x, y, crBorderColor, crLowerTolerance, crUpperTolerance, uCombineMode);
	}

	/// <summary>
	/// Only prcDestRect is a pointer. The source size and the three mode values pass as uints.
	/// </summary>
	internal unsafe static int L_CalculatePaintModeRectangle(uint uSrcWidth, uint uSrcHeight, tagRECT* prcDestRect, uint uSizeMode, uint uHorzAlignMode, uint uVertAlignMode)
	{
		return Leadtools.Internal.LtDisExports.L_CalculatePaintModeRectangle(uSrcWidth, uSrcHeight, (void*)prcDestRect, uSizeMode, uHorzAlignMode, uVertAlignMode);
	}

	/// <summary>
	/// ppBitmapArray is an array of bitmap pointers and is cast to void**. uBitmapArrayCount says
	/// how many entries the export may read. hClrHandle is already void*, so it passes uncast.
	/// </summary>
	internal unsafe static int L_PaintDCCMYKArray(HDC__* hDC, _BITMAPHANDLE** ppBitmapArray, uint uBitmapArrayCount, tagRECT* pSrc, tagRECT* pClipSrc, tagRECT* pDst, tagRECT* pClipDst, uint uROP3, void* hClrHandle)
	{
		return Leadtools.Internal.LtDisExports.L_PaintDCCMYKArray((void*)hDC, (void**)ppBitmapArray, uBitmapArrayCount, (void*)pSrc, (void*)pClipSrc, (void*)pDst, (void*)pClipDst, uROP3, hClrHandle);
	}

	/// <summary>
	/// This is the callback-data form of L_PaintDCCMYKArray, with the same array, count and
	/// color-handle handling.
	/// </summary>
	internal unsafe static int L_PaintDCCMYKArrayCallback(_PAINTCALLBACKDATA* pCallbackData, _BITMAPHANDLE** ppBitmapArray, uint uBitmapArrayCount, tagRECT* pSrc, tagRECT* pClipSrc, tagRECT* pDst, tagRECT* pClipDst, uint uROP3, void* hClrHandle)
	{
		return Leadtools.Internal.LtDisExports.L_PaintDCCMYKArrayCallback((void*)pCallbackData, (void**)ppBitmapArray, uBitmapArrayCount, (void*)pSrc, (void*)pClipSrc, (void*)pDst, (void*)pClipDst, uROP3, hClrHandle);
	}

	/// <summary>
	/// The handle is already void*, so it passes unchanged. bEnable is an int flag.
	/// </summary>
	internal unsafe static int L_DoubleBufferEnable(void* hDoubleBufferHandle, int bEnable)
	{
		return Leadtools.Internal.LtDisExports.L_DoubleBufferEnable(hDoubleBufferHandle, bEnable);
	}

	/// <summary>
	/// phDoubleBufferHandle is a void** slot. The other double-buffer forwarders take the handle
	/// itself as void*.
	/// </summary>
	internal unsafe static int L_DoubleBufferCreateHandle(void** phDoubleBufferHandle)
	{
		return Leadtools.Internal.LtDisExports.L_DoubleBufferCreateHandle(phDoubleBufferHandle);
	}

	internal unsafe static int L_DoubleBufferDestroyHandle(void* hDoubleBufferHandle)
	{
		return Leadtools.Internal.LtDisExports.L_DoubleBufferDestroyHandle(hDoubleBufferHandle);
	}

	/// <summary>
	/// The export's result is cast back to HDC__*. cx and cy pass unchanged.
	/// </summary>
	internal unsafe static HDC__* L_DoubleBufferBegin(void* hDoubleBufferHandle, HDC__* hDC, int cx, int cy)
	{
		return (HDC__*)Leadtools.Internal.LtDisExports.L_DoubleBufferBegin(hDoubleBufferHandle, (void*)hDC, cx, cy);
	}

	internal unsafe static int L_DoubleBufferEnd(void* hDoubleBufferHandle, HDC__* hDC)
	{
		return Leadtools.Internal.LtDisExports.L_DoubleBufferEnd(hDoubleBufferHandle, (void*)hDC);
	}

	/// <summary>
	/// Every magnifier forwarder keys on hWnd cast to void*.
	/// </summary>
	internal unsafe static int L_StopMagGlass(HWND__* hWnd)
	{
		return Leadtools.Internal.LtDisExports.L_StopMagGlass((void*)hWnd);
	}

	internal unsafe static int L_UpdateMagGlassRect(HWND__* hWnd, tagRECT* prcDst)
	{
		return Leadtools.Internal.LtDisExports.L_UpdateMagGlassRect((void*)hWnd, (void*)prcDst);
	}

	internal unsafe static int L_UpdateMagGlassPaintFlags(HWND__* hWnd, uint uPaintFlags)
	{
		return Leadtools.Internal.LtDisExports.L_UpdateMagGlassPaintFlags((void*)hWnd, uPaintFlags);
	}

	/// <summary>
	/// pColor and pMaskPlane pass uncast, together with the mask-plane start and end indices.
	/// Nothing here checks those indices against the plane.
	/// </summary>
	internal unsafe static int L_UpdateMagGlass(HWND__* hWnd, uint* pColor, byte* pMaskPlane, int nMaskPlaneStart, int nMaskPlaneEnd, int bUpdateBitmap)
	{
		return Leadtools.Internal.LtDisExports.L_UpdateMagGlass((void*)hWnd, pColor, pMaskPlane, nMaskPlaneStart, nMaskPlaneEnd, bUpdateBitmap);
	}

	internal unsafe static int L_UpdateMagGlassBitmap(HWND__* hWnd, _BITMAPHANDLE* pBitmap, int bUpdateBitmap)
	{
		return Leadtools.Internal.LtDisExports.L_UpdateMagGlassBitmap((void*)hWnd, (void*)pBitmap, bUpdateBitmap);
	}

	internal unsafe static int L_WindowHasMagGlass(HWND__* hWnd)
	{
		return Leadtools.Internal.LtDisExports.L_WindowHasMagGlass((void*)hWnd);
	}

	/// <summary>
	/// The options struct is cast to void* and forwarded by pointer, not copied.
	/// </summary>
	internal unsafe static int L_SetMagGlassPaintOptions(HWND__* hWnd, _MAGGLASSPAINTOPTIONS* pMagGlassPaintOptions)
	{
		return Leadtools.Internal.LtDisExports.L_SetMagGlassPaintOptions((void*)hWnd, (void*)pMagGlassPaintOptions);
	}

	internal unsafe static int L_ShowMagGlass(HWND__* hWnd, int bShowMagGlass)
	{
		return Leadtools.Internal.LtDisExports.L_ShowMagGlass((void*)hWnd, bShowMagGlass);
	}

	internal unsafe static int L_SetMagGlassPos(HWND__* hWnd, int xPos, int yPos)
	{
		return Leadtools.Internal.LtDisExports.L_SetMagGlassPos((void*)hWnd, xPos, yPos);
	}

	/// <summary>
	/// The shape value and the region handle are both forwarded. hMagGlassRgn is cast to void*.
	/// </summary>
	internal unsafe static int L_UpdateMagGlassShape(HWND__* hWnd, uint uMagGlassShape, HRGN__* hMagGlassRgn)
	{
		return Leadtools.Internal.LtDisExports.L_UpdateMagGlassShape((void*)hWnd, uMagGlassShape, (void*)hMagGlassRgn);
	}

	/// <summary>
	/// This method never returns normally. It wraps both exceptions and the fixed message in a
	/// ModuleLoadExceptionHandlerException and throws it.
	/// </summary>
	internal static void ThrowNestedLoadException(System.Exception innerException, System.Exception nestedException)
	{
		throw new CrtDetails.ModuleLoadExceptionHandlerException("A nested exception occurred after the primary exception that caused the C++ module to fail to load.\n", innerException, nestedException);
	}

	/// <summary>
	/// This overload always throws a ModuleLoadException carrying only errorMessage.
	/// </summary>
	internal static void ThrowLoadException(string errorMessage)
	{
		throw new CrtDetails.ModuleLoadException(errorMessage);
	}

	internal static void ThrowLoadException(string errorMessage, System.Exception innerException)
	{
		throw new CrtDetails.ModuleLoadException(errorMessage, innerException);
	}

	/// <summary>
	/// Adds handler to the shared ModuleUninitializer instance. FailUnloadRegistration uses it to
	/// hook OnModuleUnloading.
	/// </summary>
	internal static void RegisterUninitializer(System.EventHandler handler)
	{
		CrtDetails.ModuleUninitializer._ModuleUninitializer.AddHandler(handler);
	}

	[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
	internal static bool __scrt_is_safe_for_managed_code()
	{
		int result;
		// Any value above 1 yields true, and 0 or 1 yields false. For example, 2 returns true and
		// 1 returns false.
		if (__scrt_native_dllmain_reason > 1u)
		{
			result = 1;
		}
		else
		{
			result = 0;
		}
		return result != 0;
	}

	[System.Security.SecuritySafeCritical]
	internal unsafe static int KeepAliveCookie(void* cookie)
	{
		// The cookie argument is never read. The call keeps a boxed int.MaxValue alive and then
		// returns 0.
		System.GC.KeepAlive(int.MaxValue);
		return 0;
	}

	[System.Security.SecuritySafeCritical]
	[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
	internal static bool NeedsNativeExit()
	{
		int result;
		// && binds tighter than ||, so this is (dwy() and not dsu) or (dwz() and not dta and state
		// uninitialized). For example, dwy() false, dwz() true, dta false and an uninitialized
		// state gives true.
		if (dwy() && !dsu || dwz() && !dta && __scrt_current_native_startup_state == __scrt_native_startup_state.uninitialized)
		{
			result = 1;
		}
		else
		{
			result = 0;
		}
		return result != 0;
	}

	[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
	internal static bool IsStarted()
	{
		// Returns the dss flag directly, with no other checks.
		return dss;
	}

	internal static void ResetExitStage()
	{
		// Sets ErrorCount to zero. OnModuleUnloading does no work while ErrorCount is zero.
		ErrorCount = 0;
	}

	internal static void ResetUnloadGuard()
	{
		// Clearing PendingExitCount reopens the one-shot guard in OnModuleUnloading, so a later
		// unload event can run the exit work again.
		PendingExitCount = 0;
	}

	internal static void ResetCallbacksRegistered()
	{
		// Sets IsShuttingDown to false.
		IsShuttingDown = false;
	}

	internal static void ResetInitProgress()
	{
		// This reset and the three after it each return one Progress field to NotStarted:
		// ExitProgress, StartupProgress, CleanupProgress and ShutdownProgress.
		ExitProgress = CrtDetails.Progress.NotStarted;
	}

	internal static void ResetStartupProgress()
	{
		StartupProgress = CrtDetails.Progress.NotStarted;
	}

	internal static void ResetExitProgress()
	{
		CleanupProgress = CrtDetails.Progress.NotStarted;
	}

	internal static void ResetShutdownProgress()
	{
		ShutdownProgress = CrtDetails.Progress.NotStarted;
	}

	[System.Security.SecuritySafeCritical]
	internal unsafe static void FailDefaultAppDomainInit(CrtDetails.LanguageSupport* languageSupport)
	{
		// The message is handed to dya with languageSupport cast to a NativeLoadContext*, and dxc
		// runs after it.
		dya((NativeLoadContext*)languageSupport, "The C++ module failed to load while attempting to initialize the default appdomain.\n");
		dxc();
	}

	[System.Security.SecurityCritical]
	[System.Diagnostics.DebuggerStepThrough]
	internal unsafe static void FailUnloadRegistration(CrtDetails.LanguageSupport* languageSupport)
	{
		// dya is called first, and OnModuleUnloading is registered as an uninitializer afterwards.
		dya((NativeLoadContext*)languageSupport, "The C++ module failed to load during registration for the unload events.\n");
		RegisterUninitializer(new System.EventHandler(OnModuleUnloading));
	}

	[System.Security.SecurityCritical]
	internal static void RunAppExitCallback()
	{
		// Invoked by OnModuleUnloading before the last-domain check.
		_app_exit_callback();
	}

	[System.Security.SecurityCritical]
	internal unsafe static int RunExitCallback(void* cookie)
	{
		// _exit_callback runs before any flag is cleared.
		_exit_callback();
		dsu = false;
		if (dsx)
		{
			// _cexit runs only when dsx was set. The startup state then returns to uninitialized,
			// which is one of the conditions checked by the second branch of NeedsNativeExit.
			_cexit();
			__scrt_current_native_startup_state = __scrt_native_startup_state.uninitialized;
			dsx = false;
		}
		// dta is cleared whether or not dsx was set, and the method always returns 0.
		dta = false;
		return 0;
	}

	/// <summary>
	/// PrePrepareMethod has the runtime prepare this handler ahead of time. The reliability
	/// contract declares that it does not corrupt state.
	/// </summary>
	[System.Security.SecurityCritical]
	[System.Runtime.ConstrainedExecution.ReliabilityContract(System.Runtime.ConstrainedExecution.Consistency.WillNotCorruptState, System.Runtime.ConstrainedExecution.Cer.Success)]
	[System.Runtime.ConstrainedExecution.PrePrepareMethod]
	internal static void OnModuleUnloading(object sender, System.EventArgs e)
	{
		// Interlocked.Exchange returns the old value, so only the first caller after a reset sees
		// 0 and proceeds. For example, with ErrorCount at 1 the first event sets PendingExitCount
		// to 1, and a second event sees 1 and skips.
		if (ErrorCount != 0 && System.Threading.Interlocked.Exchange(ref PendingExitCount, 1) == 0)
		{
			// dsv is decremented atomically before the callback runs. Going from 1 to 0 makes
			// isLastDomain true, while going from 3 to 2 leaves it false.
			bool isLastDomain = System.Threading.Interlocked.Decrement(ref dsv) == 0;
			RunAppExitCallback();
			if (isLastDomain)
			{
				// dxt runs only for the call that brought dsv to zero, after the app exit callback
				// has finished.
				dxt();
			}
		}
	}
}
