/*
 * Exposes a set of internal static methods on Module1, each of which passes its arguments straight
 * to the same-named member of LtDisExports and hands back that member's result. None of the
 * methods adds checks, value conversions or state of its own; the only work done here is
 * pointer-type casting. Parameters that take the address of a handle pointer, such as HRGN__** or
 * _LEADRGN**, are cast to void** for the call. Results from some exports are cast to HMETAFILE__*,
 * HBITMAP__*, HPALETTE__* or HDC__* before being returned. Nearly all members are declared unsafe
 * because they take or return raw pointers, so callers need an unsafe context and a build that
 * allows unsafe code.
 */
using System;
using LEAD_VOID = System.IntPtr;
using L_BITMAPHANDLE_PTR = System.IntPtr;
using L_WNDHANDLE_PTR = System.IntPtr;
using Leadtools;
using Leadtools.Internal;

// EXTERNED FUNCTIONS
partial class Module1
{
    /// <summary>
    /// Both bitmap handles are passed as raw pointers together with the two offsets. The wrapper
    /// tests neither pointer for null, so the export alone decides what happens on a null handle.
    /// </summary>
    internal static unsafe int L_CopyBitmapRgn(_BITMAPHANDLE* pBitmapDst, _BITMAPHANDLE* pBitmapSrc, int nXOffset, int nYOffset) { return LtDisExports.L_CopyBitmapRgn(pBitmapDst, pBitmapSrc, nXOffset, nYOffset); }
    /// <summary>
    /// nOldWidth and nOldHeight are supplied by the caller rather than read from the bitmap here.
    /// nAngle is forwarded without any range check.
    /// </summary>
    internal static unsafe int L_IntRotateBitmapRgn(_BITMAPHANDLE* pBitmap, int nOldWidth, int nOldHeight, int nAngle) { return LtDisExports.L_IntRotateBitmapRgn(pBitmap, nOldWidth, nOldHeight, nAngle); }
    internal static unsafe int L_FlipBitmapRgn(_BITMAPHANDLE* pBitmap) { return LtDisExports.L_FlipBitmapRgn(pBitmap); }
    internal static unsafe int L_ReverseBitmapRgn(_BITMAPHANDLE* pBitmap) { return LtDisExports.L_ReverseBitmapRgn(pBitmap); }
    /// <summary>
    /// nWidth and nHeight are forwarded as signed ints, so zero or negative values are not rejected
    /// at this level.
    /// </summary>
    internal static unsafe int L_SizeBitmapRgn(_BITMAPHANDLE* pBitmap, int nWidth, int nHeight) { return LtDisExports.L_SizeBitmapRgn(pBitmap, nWidth, nHeight); }

    /// <summary>
    /// ppRgnOut is the address of the caller's _LEADRGN pointer. Reinterpreting it as void** for
    /// the export changes only its static type, not the address.
    /// </summary>
    internal static unsafe int L_CopyLeadRgn(_LEADRGN** ppRgnOut, _LEADRGN* pRgn) { return LtDisExports.L_CopyLeadRgn((void**)ppRgnOut, pRgn); }
    /// <summary>
    /// ppRgn gets the same void** reinterpretation as in L_CopyLeadRgn. hRgn and bNoClip go through
    /// unchanged, and bNoClip is typed as int rather than bool.
    /// </summary>
    internal static unsafe int L_ConvertHandleToRgn(HRGN__* hRgn, _LEADRGN** ppRgn, int bNoClip) { return LtDisExports.L_ConvertHandleToRgn(hRgn, (void**)ppRgn, bNoClip); }
    /// <summary>
    /// pXForm, pRgn and uCombineMode reach the export exactly as given; the wrapper does not
    /// interpret the combine mode value.
    /// </summary>
    internal static unsafe int L_SetBitmapRgn(_BITMAPHANDLE* pBitmap, _RGNXFORM* pXForm, _LEADRGN* pRgn, uint uCombineMode) { return LtDisExports.L_SetBitmapRgn(pBitmap, pXForm, pRgn, uCombineMode); }
    internal static unsafe int L_OffsetLeadRgn(_LEADRGN* pRgn, int dx, int dy) { return LtDisExports.L_OffsetLeadRgn(pRgn, dx, dy); }
    internal static unsafe int L_IntShearBitmapRgn(_BITMAPHANDLE* pBitmap, int nAngle) { return LtDisExports.L_IntShearBitmapRgn(pBitmap, nAngle); }
    /// <summary>
    /// Takes the same three parameters as L_SetBitmapRgnColor below and forwards them the same way.
    /// </summary>
    internal static unsafe int L_IntSetBitmapRgnColor(_BITMAPHANDLE* pBitmap, uint crColor, uint uCombineMode) { return LtDisExports.L_IntSetBitmapRgnColor(pBitmap, crColor, uCombineMode); }
    /// <summary>
    /// Compared with L_SetBitmapRgnMagicWand, this variant also takes crBorderColor and
    /// bBorderValid. All eight values, including x and y, are forwarded in the order they are
    /// received.
    /// </summary>
    internal static unsafe int L_IntSetBitmapRgnMagicWand(_BITMAPHANDLE* pBitmap, int x, int y, uint crBorderColor, uint crLowerTolerance, uint crUpperTolerance, uint uCombineMode, int bBorderValid) { return LtDisExports.L_IntSetBitmapRgnMagicWand(pBitmap, x, y, crBorderColor, crLowerTolerance, crUpperTolerance, uCombineMode, bBorderValid); }
    /// <summary>
    /// Has the same parameter list as L_SetBitmapRgnRect and is forwarded the same way.
    /// </summary>
    internal static unsafe int L_IntSetBitmapRgnRect(_BITMAPHANDLE* pBitmap, _RGNXFORM* pXForm, tagRECT* pRect, uint uCombineMode) { return LtDisExports.L_IntSetBitmapRgnRect(pBitmap, pXForm, pRect, uCombineMode); }

    /// <summary>
    /// Only a height is passed, not a width. The region pointer is forwarded without a null check.
    /// </summary>
    internal static unsafe int L_FlipLeadRgn(_LEADRGN* pRgn, int nHeight) { return LtDisExports.L_FlipLeadRgn(pRgn, nHeight); }
    /// <summary>
    /// Source and destination sizes are both supplied by the caller. For example, a 100x50 source
    /// with a 50x100 destination is passed as 100, 50, 50, 100, in exactly that order.
    /// </summary>
    internal static unsafe int L_RotateLeadRgn(_LEADRGN* pRgn, int nSrcWidth, int nSrcHeight, int nDestWidth, int nDestHeight, int nAngle) { return LtDisExports.L_RotateLeadRgn(pRgn, nSrcWidth, nSrcHeight, nDestWidth, nDestHeight, nAngle); }

    /// <summary>
    /// Unlike L_FrameBitmapRgn, this form takes an HRGN__ handle and a bounding rectangle directly,
    /// instead of a bitmap and an _RGNXFORM.
    /// </summary>
    internal static unsafe int L_FrameBitmapRgn2(HDC__* hDC, HRGN__* hRgn, tagRECT* prcRgnBox, uint uType) { return LtDisExports.L_FrameBitmapRgn2(hDC, hRgn, prcRgnBox, uType); }

    /// <summary>
    /// Declared void, so unlike the methods around it, it yields no status code. pBitsPixel and
    /// pFlags are passed through as raw int addresses.
    /// </summary>
    internal static unsafe void L_GetDitherFlags(HDC__* hDC, _BITMAPHANDLE* pBitmap, int* pBitsPixel, int* pFlags) { LtDisExports.L_GetDitherFlags(hDC, pBitmap, pBitsPixel, pFlags); }
    /// <summary>
    /// phRgn is cast to void** like the other handle-address parameters. pfCopy is an extra int
    /// address that L_GetBitmapRgnHandle does not take.
    /// </summary>
    internal static unsafe int L_IntGetBitmapRgnHandle(_BITMAPHANDLE* pBitmap, _RGNXFORM* pXForm, HRGN__** phRgn, int* pfCopy) { return  LtDisExports.L_IntGetBitmapRgnHandle(pBitmap, pXForm, (void**)phRgn, pfCopy); }
    /// <summary>
    /// The export's result is cast to HMETAFILE__* with no test, so a zero result reaches the
    /// caller as a null handle pointer.
    /// </summary>
    internal static unsafe HMETAFILE__* L_ConvertToMetafile(_BITMAPHANDLE* pBitmap, int bEnhanced) { return  (HMETAFILE__*)LtDisExports.L_ConvertToMetafile(pBitmap, bEnhanced); }
    /// <summary>
    /// uStructSize is supplied by the caller and forwarded as is; the wrapper does not compute it
    /// from sizeof(_BITMAPHANDLE).
    /// </summary>
    internal static unsafe int L_ConvertFromMetafile(_BITMAPHANDLE* pBitmap, uint uStructSize, HMETAFILE__* hWmf, uint uWidth, uint uHeight) { return  LtDisExports.L_ConvertFromMetafile(pBitmap, uStructSize, hWmf, uWidth, uHeight); }
    /// <summary>
    /// Casts the result to HMETAFILE__* in the same way as L_ConvertToMetafile.
    /// </summary>
    internal static unsafe HMETAFILE__* L_ChangeToMetafile(_BITMAPHANDLE* pBitmap, int bEnhanced) { return  (HMETAFILE__*)LtDisExports.L_ChangeToMetafile(pBitmap, bEnhanced); }
    internal static unsafe int L_ChangeFromMetafile(_BITMAPHANDLE* pBitmap, uint uStructSize, HMETAFILE__* hWmf, uint uWidth, uint uHeight) { return  LtDisExports.L_ChangeFromMetafile(pBitmap, uStructSize, hWmf, uWidth, uHeight); }
    /// <summary>
    /// pSrc and pDst are separate rectangles passed by address. phRgn and pfCopy follow the same
    /// pattern as in L_IntGetBitmapRgnHandle.
    /// </summary>
    internal static unsafe int L_GetResizedRgnHandle(_BITMAPHANDLE* pBitmap, tagRECT* pSrc, tagRECT* pDst, HRGN__** phRgn, int* pfCopy) { return  LtDisExports.L_GetResizedRgnHandle(pBitmap, pSrc, pDst, (void**)phRgn, pfCopy); }
    /// <summary>
    /// hDIB is an untyped void* that is forwarded unchanged, so no handle type is enforced at this
    /// level.
    /// </summary>
    internal static unsafe int L_DIBToLead(_BITMAPHANDLE* pBitmap, uint uStructSize, void* hDIB) { return  LtDisExports.L_DIBToLead(pBitmap, uStructSize, hDIB); }
    /// <summary>
    /// Both callback-data structures and the clip rectangle are forwarded by address, source first
    /// and then destination.
    /// </summary>
    internal static unsafe int L_CheckPaintCallbackData(_PAINTCALLBACKDATA* pSrcCallbackData, _PAINTCALLBACKDATA* pDstCallbackData, _BITMAPHANDLE* pBitmap, tagRECT* prcDestClip) { return  LtDisExports.L_CheckPaintCallbackData(pSrcCallbackData, pDstCallbackData, pBitmap, prcDestClip); }
    internal static unsafe int L_AppendPlayback(HPLAYBACK__* hPlayback, _BITMAPHANDLE* pBitmap) { return  LtDisExports.L_AppendPlayback(hPlayback, pBitmap); }
    internal static unsafe int L_CancelPlaybackWait(HPLAYBACK__* hPlayback) { return  LtDisExports.L_CancelPlaybackWait(hPlayback); }
    internal static unsafe int L_ChangeFromDDB(HDC__* hDC, _BITMAPHANDLE* pBitmap, uint uStructSize, HBITMAP__* hBitmap, HPALETTE__* hPalette) { return  LtDisExports.L_ChangeFromDDB(hDC, pBitmap, uStructSize, hBitmap, hPalette); }
    /// <summary>
    /// Casts the result to HBITMAP__*, as L_ConvertToDDB does.
    /// </summary>
    internal static unsafe HBITMAP__* L_ChangeToDDB(HDC__* hDC, _BITMAPHANDLE* pBitmap) { return  (HBITMAP__*)LtDisExports.L_ChangeToDDB(hDC, pBitmap); }
    internal static unsafe int L_ClearPlaybackUpdateRect(HPLAYBACK__* hPlayback) { return  LtDisExports.L_ClearPlaybackUpdateRect(hPlayback); }
    /// <summary>
    /// Takes and returns no pointers, so unlike most members here it is not marked unsafe and can
    /// be called from safe code.
    /// </summary>
    internal static int L_ClipboardReady() { return  LtDisExports.L_ClipboardReady(); }
    /// <summary>
    /// The source and destination buffers are raw byte pointers, and nWidth is the only size given.
    /// No buffer length is checked here.
    /// </summary>
    internal static unsafe int L_ConvertColorSpace(byte* pBufferSrc, byte* pBufferDst, int nWidth, int nFormatSrc, int nFormatDst) { return  LtDisExports.L_ConvertColorSpace(pBufferSrc, pBufferDst, nWidth, nFormatSrc, nFormatDst); }
    internal static unsafe int L_ConvertFromDDB(HDC__* hDC, _BITMAPHANDLE* pBitmap, uint uStructSize, HBITMAP__* hBitmap, HPALETTE__* hPalette) { return  LtDisExports.L_ConvertFromDDB(hDC, pBitmap, uStructSize, hBitmap, hPalette); }
    internal static unsafe HBITMAP__* L_ConvertToDDB(HDC__* hDC, _BITMAPHANDLE* pBitmap) { return  (HBITMAP__*)LtDisExports.L_ConvertToDDB(hDC, pBitmap); }
    internal static unsafe int L_CopyFromClipboard(HWND__* hWnd, _BITMAPHANDLE* pBitmap, uint uStructSize) { return  LtDisExports.L_CopyFromClipboard(hWnd, pBitmap, uStructSize); }
    internal static unsafe int L_CopyToClipboard(HWND__* hWnd, _BITMAPHANDLE* pBitmap, uint uFlags) { return  LtDisExports.L_CopyToClipboard(hWnd, pBitmap, uFlags); }
    internal static unsafe HPALETTE__* L_CreatePaintPalette(HDC__* hDC, _BITMAPHANDLE* pBitmap) { return  (HPALETTE__*)LtDisExports.L_CreatePaintPalette(hDC, pBitmap); }
    /// <summary>
    /// phPlayback gets the void** cast, while hList is forwarded as a plain pointer.
    /// </summary>
    internal static unsafe int L_CreatePlayback(HPLAYBACK__** phPlayback, _BITMAPHANDLE* pBitmap, HBITMAPLIST__* hList) { return  LtDisExports.L_CreatePlayback((void**)phPlayback, pBitmap, hList); }
    /// <summary>
    /// Here the cast applies to phList rather than to the playback handle, which goes through as a
    /// single pointer.
    /// </summary>
    internal static unsafe int L_DestroyPlayback(HPLAYBACK__* hPlayback, HBITMAPLIST__** phList) { return  LtDisExports.L_DestroyPlayback(hPlayback, (void**)phList); }
    /// <summary>
    /// Like L_ClipboardReady, it needs no unsafe context and returns the export's uint directly.
    /// </summary>
    internal static uint L_GetDisplayMode() { return LtDisExports.L_GetDisplayMode(); }
    internal static unsafe int L_GetPaintContrast(_BITMAPHANDLE* pBitmap) { return  LtDisExports.L_GetPaintContrast(pBitmap); }
    /// <summary>
    /// Unlike the contrast and intensity getters beside it, this one returns uint rather than int.
    /// </summary>
    internal static unsafe uint L_GetPaintGamma(_BITMAPHANDLE* pBitmap) { return  LtDisExports.L_GetPaintGamma(pBitmap); }
    internal static unsafe int L_GetPaintIntensity(_BITMAPHANDLE* pBitmap) { return  LtDisExports.L_GetPaintIntensity(pBitmap); }
    internal static unsafe int L_GetPlaybackDelay(HPLAYBACK__* hPlayback, uint* puDelay) { return  LtDisExports.L_GetPlaybackDelay(hPlayback, puDelay); }
    internal static unsafe int L_GetPlaybackIndex(HPLAYBACK__* hPlayback, int* pnIndex) { return  LtDisExports.L_GetPlaybackIndex(hPlayback, pnIndex); }
    internal static unsafe int L_GetPlaybackState(HPLAYBACK__* hPlayback, uint* puState) { return  LtDisExports.L_GetPlaybackState(hPlayback, puState); }
    /// <summary>
    /// fClear is an int flag forwarded unchanged alongside the rectangle address.
    /// </summary>
    internal static unsafe int L_GetPlaybackUpdateRect(HPLAYBACK__* hPlayback, tagRECT* prcUpdate, int fClear) { return  LtDisExports.L_GetPlaybackUpdateRect(hPlayback, prcUpdate, fClear); }
    /// <summary>
    /// Four rectangle addresses are passed in the order source, source clip, destination,
    /// destination clip, followed by uROP3.
    /// </summary>
    internal static unsafe int L_PaintDC(HDC__* hDC, _BITMAPHANDLE* pBitmap, tagRECT* pSrc, tagRECT* pClipSrc, tagRECT* pDst, tagRECT* pClipDst, uint uROP3) { return  LtDisExports.L_PaintDC(hDC, pBitmap, pSrc, pClipSrc, pDst, pClipDst, uROP3); }
    /// <summary>
    /// Adds pBuffer, nRow and nCount to the L_PaintDC parameter list. The buffer has no separate
    /// length argument.
    /// </summary>
    internal static unsafe int L_PaintDCBuffer(HDC__* hDC, _BITMAPHANDLE* pBitmap, tagRECT* pSrc, tagRECT* pClipSrc, tagRECT* pDst, tagRECT* pClipDst, uint uROP3, byte* pBuffer, int nRow, int nCount) { return  LtDisExports.L_PaintDCBuffer(hDC, pBitmap, pSrc, pClipSrc, pDst, pClipDst, uROP3, pBuffer, nRow, nCount); }
    /// <summary>
    /// Uses the same rectangle order as L_PaintDC, with nIndex placed between the bitmap and the
    /// rectangles.
    /// </summary>
    internal static unsafe int L_PaintDCOverlayCallback(_PAINTCALLBACKDATA* pCallbackData, _BITMAPHANDLE* pBitmap, int nIndex, tagRECT* pSrc, tagRECT* pClipSrc, tagRECT* pDst, tagRECT* pClipDst, uint uROP3) { return  LtDisExports.L_PaintDCOverlayCallback(pCallbackData, pBitmap, nIndex, pSrc, pClipSrc, pDst, pClipDst, uROP3); }
    /// <summary>
    /// The clip parameters are named pSrcClip and pDestClip instead of pClipSrc and pClipDst. Their
    /// positions still match L_PaintDCBuffer, and they are forwarded in the same order.
    /// </summary>
    internal static unsafe int L_PaintDCBufferCallback(_PAINTCALLBACKDATA* pCallbackData, _BITMAPHANDLE* pBitmap, tagRECT* pSrc, tagRECT* pSrcClip, tagRECT* pDest, tagRECT* pDestClip, uint uROP3, byte* pBuffer, int nBufferRow, int nNumRows) { return  LtDisExports.L_PaintDCBufferCallback(pCallbackData, pBitmap, pSrc, pSrcClip, pDest, pDestClip, uROP3, pBuffer, nBufferRow, nNumRows); }
    internal static unsafe int L_PaintDCCallback(_PAINTCALLBACKDATA* pCallbackData, _BITMAPHANDLE* pBitmap, tagRECT* pSrc, tagRECT* pSrcClip, tagRECT* pDest, tagRECT* pDestClip, uint uROP3) { return  LtDisExports.L_PaintDCCallback(pCallbackData, pBitmap, pSrc, pSrcClip, pDest, pDestClip, uROP3); }
    internal static unsafe int L_PaintRgnDCCallback(_PAINTCALLBACKDATA* pCallbackData, _BITMAPHANDLE* pBitmap, tagRECT* pSrc, tagRECT* pClipSrc, tagRECT* pDst, tagRECT* pClipDst, uint uROP3) { return  LtDisExports.L_PaintRgnDCCallback(pCallbackData, pBitmap, pSrc, pClipSrc, pDst, pClipDst, uROP3); }
    internal static unsafe int L_PaintRgnDCBufferCallback(_PAINTCALLBACKDATA* pCallbackData, _BITMAPHANDLE* pBitmap, tagRECT* pSrc, tagRECT* pClipSrc, tagRECT* pDst, tagRECT* pClipDst, uint uROP3, byte* pBuffer, int nRow, int nCount) { return  LtDisExports.L_PaintRgnDCBufferCallback(pCallbackData, pBitmap, pSrc, pClipSrc, pDst, pClipDst, uROP3, pBuffer, nRow, nCount); }
    internal static unsafe int L_ProcessPlayback(HPLAYBACK__* hPlayback, uint* puState) { return  LtDisExports.L_ProcessPlayback(hPlayback, puState); }
    /// <summary>
    /// Both flag words are forwarded as uint and the export's uint result is returned; no unsafe
    /// context is needed.
    /// </summary>
    internal static uint L_SetDisplayMode(uint uFlagPos, uint uFlagSet) { return  LtDisExports.L_SetDisplayMode(uFlagPos, uFlagSet); }
    internal static unsafe int L_SetPaintContrast(_BITMAPHANDLE* pBitmap, int nValue) { return  LtDisExports.L_SetPaintContrast(pBitmap, nValue); }
    internal static unsafe int L_SetPaintGamma(_BITMAPHANDLE* pBitmap, uint uValue) { return  LtDisExports.L_SetPaintGamma(pBitmap, uValue); }
    internal static unsafe int L_SetPaintIntensity(_BITMAPHANDLE* pBitmap, int nValue) { return  LtDisExports.L_SetPaintIntensity(pBitmap, nValue); }
    internal static unsafe int L_SetPlaybackIndex(HPLAYBACK__* hPlayback, int nIndex) { return  LtDisExports.L_SetPlaybackIndex(hPlayback, nIndex); }
    internal static unsafe int L_UnderlayBitmap(_BITMAPHANDLE* pBitmapDst, _BITMAPHANDLE* pUnderlay, uint uFlags) { return  LtDisExports.L_UnderlayBitmap(pBitmapDst, pUnderlay, uFlags); }
    internal static unsafe int L_ValidatePlaybackLines(HPLAYBACK__* hPlayback, int nRow, int nLines) { return  LtDisExports.L_ValidatePlaybackLines(hPlayback, nRow, nLines); }
    /// <summary>
    /// ulLUTLength is forwarded together with pLUT. The wrapper does not compare it against the
    /// table that the pointer refers to.
    /// </summary>
    internal static unsafe int L_WindowLevel(_BITMAPHANDLE* pBitmap, int nLowBit, int nHighBit, tagRGBQUAD* pLUT, uint ulLUTLength, uint uFlags) { return  LtDisExports.L_WindowLevel(pBitmap, nLowBit, nHighBit, pLUT, ulLUTLength, uFlags); }
    /// <summary>
    /// Matches L_WindowLevel except that the table elements are tagL_RGBQUAD16 instead of
    /// tagRGBQUAD.
    /// </summary>
    internal static unsafe int L_WindowLevelExt(_BITMAPHANDLE* pBitmap, int nLowBit, int nHighBit, tagL_RGBQUAD16* pLUT, uint ulLUTLength, uint uFlags) { return  LtDisExports.L_WindowLevelExt(pBitmap, nLowBit, nHighBit, pLUT, ulLUTLength, uFlags); }
    /// <summary>
    /// All twelve values are forwarded in declaration order, and crStart and crEnd are plain uint
    /// values here.
    /// </summary>
    internal static unsafe int L_WindowLevelFillLUT(tagRGBQUAD* pLUT, uint ulLUTLen, uint crStart, uint crEnd, int nLow, int nHigh, uint uLowBit, uint uHighBit, int nMinValue, int nMaxValue, int nFactor, uint uFlags) { return  LtDisExports.L_WindowLevelFillLUT(pLUT, ulLUTLen, crStart, crEnd, nLow, nHigh, uLowBit, uHighBit, nMinValue, nMaxValue, nFactor, uFlags); }
    /// <summary>
    /// Has the same twelve-parameter list as L_WindowLevelFillLUT and is forwarded identically.
    /// </summary>
    internal static unsafe int L_WindowLevelFillLUT2(tagRGBQUAD* pLUT, uint ulLUTLen, uint crStart, uint crEnd, int nLow, int nHigh, uint uLowBit, uint uHighBit, int nMinValue, int nMaxValue, int nFactor, uint uFlags) { return  LtDisExports.L_WindowLevelFillLUT2(pLUT, ulLUTLen, crStart, crEnd, nLow, nHigh, uLowBit, uHighBit, nMinValue, nMaxValue, nFactor, uFlags); }
    /// <summary>
    /// In this variant crStart and crEnd are tagL_RGBQUAD16 structures passed by value, so the
    /// method works on copies of the caller's values.
    /// </summary>
    internal static unsafe int L_WindowLevelFillLUTExt(tagL_RGBQUAD16* pLUT, uint ulLUTLen, tagL_RGBQUAD16 crStart, tagL_RGBQUAD16 crEnd, int nLow, int nHigh, uint uLowBit, uint uHighBit, int nMinValue, int nMaxValue, int nFactor, uint uFlags) { return  LtDisExports.L_WindowLevelFillLUTExt(pLUT, ulLUTLen, crStart, crEnd, nLow, nHigh, uLowBit, uHighBit, nMinValue, nMaxValue, nFactor, uFlags); }
    /// <summary>
    /// pSegmentBuffer is a uint pointer with no capacity argument. puSegmentCount is passed by
    /// address alongside it.
    /// </summary>
    internal static unsafe int L_GetBitmapClipSegments(_BITMAPHANDLE* pBitmap, int nRow, uint* pSegmentBuffer, uint* puSegmentCount) { return  LtDisExports.L_GetBitmapClipSegments(pBitmap, nRow, pSegmentBuffer, puSegmentCount); }
    internal static unsafe int L_GetBitmapClipSegmentsMax(_BITMAPHANDLE* pBitmap, uint* puMaxSegments) { return  LtDisExports.L_GetBitmapClipSegmentsMax(pBitmap, puMaxSegments); }
    /// <summary>
    /// The export's result is cast to HDC__* and returned, so the caller gets back a device-context
    /// pointer rather than an int status.
    /// </summary>
    internal static unsafe HDC__* L_PrintBitmap(HDC__* hDC, _BITMAPHANDLE* pBitmap, int nX, int nY, int nWidth, int nHeight, int fEndDoc) { return  (HDC__*)LtDisExports.L_PrintBitmap(hDC, pBitmap, nX, nY, nWidth, nHeight, fEndDoc); }
    internal static unsafe HDC__* L_PrintBitmapFast(HDC__* hDC, _BITMAPHANDLE* pBitmap, int nX, int nY, int nWidth, int nHeight, int fEndDoc) { return  (HDC__*)LtDisExports.L_PrintBitmapFast(hDC, pBitmap, nX, nY, nWidth, nHeight, fEndDoc); }
    internal static unsafe int L_ScreenCaptureBitmap(HDC__* hDC, _BITMAPHANDLE* pBitmap, uint uStructSize, tagRECT* pRect) { return  LtDisExports.L_ScreenCaptureBitmap(hDC, pBitmap, uStructSize, pRect); }

    /// <summary>
    /// Returns the export's int result unchanged; the wrapper does not turn it into a bool.
    /// </summary>
    internal static unsafe int L_BitmapHasRgn(_BITMAPHANDLE* pBitmap) { return  LtDisExports.L_BitmapHasRgn(pBitmap); }
    internal static unsafe int L_CreateMaskFromBitmapRgn(_BITMAPHANDLE* pBitmap, _BITMAPHANDLE* pMask, uint uStructSize) { return  LtDisExports.L_CreateMaskFromBitmapRgn(pBitmap, pMask, uStructSize); }
    internal static unsafe int L_CurveToBezier(_CURVE* pCurve, int* pOutPointCount, tagPOINT* OutPoint) { return  LtDisExports.L_CurveToBezier(pCurve, pOutPointCount, OutPoint); }
    internal static unsafe int L_FrameBitmapRgn(HDC__* hDC, _BITMAPHANDLE* pBitmap, _RGNXFORM* pXForm, uint uType) { return  LtDisExports.L_FrameBitmapRgn(hDC, pBitmap, pXForm, uType); }
    internal static unsafe int L_ColorBitmapRgn(HDC__* hDC, _BITMAPHANDLE* pBitmap, _RGNXFORM* pXForm, uint crRgnColor) { return  LtDisExports.L_ColorBitmapRgn(hDC, pBitmap, pXForm, crRgnColor); }
    internal static unsafe int L_FreeBitmapRgn(_BITMAPHANDLE* pBitmap) { return  LtDisExports.L_FreeBitmapRgn(pBitmap); }
    /// <summary>
    /// The area comes back through a UInt64 pointer, which is wider than the int and uint values
    /// used elsewhere in this class.
    /// </summary>
    internal static unsafe int L_GetBitmapRgnArea(_BITMAPHANDLE* pBitmap, UInt64* puArea) { return  LtDisExports.L_GetBitmapRgnArea(pBitmap, puArea); }
    internal static unsafe int L_GetBitmapRgnBounds(_BITMAPHANDLE* pBitmap, _RGNXFORM* pXForm, tagRECT* pRect) { return  LtDisExports.L_GetBitmapRgnBounds(pBitmap, pXForm, pRect); }
    /// <summary>
    /// phRgn gets the same void** cast as in L_IntGetBitmapRgnHandle, but there is no pfCopy
    /// argument.
    /// </summary>
    internal static unsafe int L_GetBitmapRgnHandle(_BITMAPHANDLE* pBitmap, _RGNXFORM* pXForm, HRGN__** phRgn) { return  LtDisExports.L_GetBitmapRgnHandle(pBitmap, pXForm, (void**)phRgn); }
    /// <summary>
    /// Arguments go row first, then column, which is the reverse of the x, y order taken by
    /// L_SetBitmapRgnMagicWand.
    /// </summary>
    internal static unsafe int L_IsPtInBitmapRgn(_BITMAPHANDLE* pBitmap, int nRow, int nCol) { return  LtDisExports.L_IsPtInBitmapRgn(pBitmap, nRow, nCol); }
    /// <summary>
    /// Offsets are given as row then column, whereas L_OffsetLeadRgn takes dx then dy.
    /// </summary>
    internal static unsafe int L_OffsetBitmapRgn(_BITMAPHANDLE* pBitmap, int nRowOffset, int nColOffset) { return  LtDisExports.L_OffsetBitmapRgn(pBitmap, nRowOffset, nColOffset); }
    /// <summary>
    /// Uses the same rectangle and uROP3 layout as L_PaintDC.
    /// </summary>
    internal static unsafe int L_PaintRgnDC(HDC__* hDC, _BITMAPHANDLE* pBitmap, tagRECT* pSrc, tagRECT* pClipSrc, tagRECT* pDst, tagRECT* pClipDst, uint uROP3) { return  LtDisExports.L_PaintRgnDC(hDC, pBitmap, pSrc, pClipSrc, pDst, pClipDst, uROP3); }
    internal static unsafe int L_PaintRgnDCBuffer(HDC__* hDC, _BITMAPHANDLE* pBitmap, tagRECT* pSrc, tagRECT* pClipSrc, tagRECT* pDst, tagRECT* pClipDst, uint uROP3, byte* pBuffer, int nRow, int nCount) { return  LtDisExports.L_PaintRgnDCBuffer(hDC, pBitmap, pSrc, pClipSrc, pDst, pClipDst, uROP3, pBuffer, nRow, nCount); }
    internal static unsafe int L_SetBitmapRgnColor(_BITMAPHANDLE* pBitmap, uint crColor, uint uCombineMode) { return  LtDisExports.L_SetBitmapRgnColor(pBitmap, crColor, uCombineMode); }
    internal static unsafe int L_SetBitmapRgnColorRGBRange(_BITMAPHANDLE* pBitmap, uint crLower, uint crUpper, uint uCombineMode) { return  LtDisExports.L_SetBitmapRgnColorRGBRange(pBitmap, crLower, crUpper, uCombineMode); }
    /// <summary>
    /// Takes six parameters, without the crBorderColor and bBorderValid that
    /// L_IntSetBitmapRgnMagicWand adds.
    /// </summary>
    internal static unsafe int L_SetBitmapRgnMagicWand(_BITMAPHANDLE* pBitmap, int x, int y, uint crLowerTolerance, uint crUpperTolerance, uint uCombineMode) { return  LtDisExports.L_SetBitmapRgnMagicWand(pBitmap, x, y, crLowerTolerance, crUpperTolerance, uCombineMode); }

    internal static unsafe int L_SetBitmapRgnEllipse(_BITMAPHANDLE* pBitmap, _RGNXFORM* pXForm, tagRECT* pRect, uint uCombineMode) { return  LtDisExports.L_SetBitmapRgnEllipse(pBitmap, pXForm, pRect, uCombineMode); }
    internal static unsafe int L_SetBitmapRgnFromMask(_BITMAPHANDLE* pBitmap, _RGNXFORM* pXForm, _BITMAPHANDLE* pMask, uint uCombineMode) { return  LtDisExports.L_SetBitmapRgnFromMask(pBitmap, pXForm, pMask, uCombineMode); }
    internal static unsafe int L_SetBitmapRgnHandle(_BITMAPHANDLE* pBitmap, _RGNXFORM* pXForm, HRGN__* hRgn, uint uCombineMode) { return  LtDisExports.L_SetBitmapRgnHandle(pBitmap, pXForm, hRgn, uCombineMode); }
    /// <summary>
    /// pPoints and uPoints are forwarded together. For example, three points go with uPoints = 3,
    /// and the wrapper does not check that the array actually holds that many.
    /// </summary>
    internal static unsafe int L_SetBitmapRgnPolygon(_BITMAPHANDLE* pBitmap, _RGNXFORM* pXForm, tagPOINT* pPoints, uint uPoints, uint uFillMode, uint uCombineMode) { return  LtDisExports.L_SetBitmapRgnPolygon(pBitmap, pXForm, pPoints, uPoints, uFillMode, uCombineMode); }
    internal static unsafe int L_SetBitmapRgnRect(_BITMAPHANDLE* pBitmap, _RGNXFORM* pXForm, tagRECT* pRect, uint uCombineMode) { return  LtDisExports.L_SetBitmapRgnRect(pBitmap, pXForm, pRect, uCombineMode); }
    internal static unsafe int L_SetBitmapRgnRoundRect(_BITMAPHANDLE* pBitmap, _RGNXFORM* pXForm, tagRECT* pRect, int nWidthEllipse, int nHeightEllipse, uint uCombineMode) { return  LtDisExports.L_SetBitmapRgnRoundRect(pBitmap, pXForm, pRect, nWidthEllipse, nHeightEllipse, uCombineMode); }
    internal static unsafe int L_SetBitmapRgnCurve(_BITMAPHANDLE* pBitmap, _RGNXFORM* pXForm, _CURVE* pCurve, uint uCombineMode) { return  LtDisExports.L_SetBitmapRgnCurve(pBitmap, pXForm, pCurve, uCombineMode); }
    /// <summary>
    /// nDataSize is a signed int forwarded with pData, so a negative or too-small size is not
    /// caught here.
    /// </summary>
    internal static unsafe int L_GetBitmapRgnData(_BITMAPHANDLE* pBitmap, _RGNXFORM* pXForm, int nDataSize, void* pData) { return  LtDisExports.L_GetBitmapRgnData(pBitmap, pXForm, nDataSize, pData); }
    /// <summary>
    /// Uses the same size and pointer pair as L_GetBitmapRgnData, followed by uCombineMode.
    /// </summary>
    internal static unsafe int L_SetBitmapRgnData(_BITMAPHANDLE* pBitmap, _RGNXFORM* pXForm, int nDataSize, void* pData, uint uCombineMode) { return  LtDisExports.L_SetBitmapRgnData(pBitmap, pXForm, nDataSize, pData, uCombineMode); }
}
