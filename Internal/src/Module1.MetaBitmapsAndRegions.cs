/*
 * Forwards display, metafile, region, playback and clipboard calls from Module1 to the same-named
 * static methods on LtDisExports and returns their results unchanged. Handles move between
 * members: typed handle pointers that one method returns, such as HMETAFILE__* or HPLAYBACK__*,
 * are the parameter types of others. Out-parameters typed as pointer-to-pointer (_LEADRGN**,
 * HRGN__**, HPLAYBACK__**, HBITMAPLIST__**) are cast to void** before the call. No method keeps
 * state or checks arguments, so pointer validity, pinning and matching create calls with destroy
 * calls are left to the caller.
 */
using Leadtools.Internal;

internal unsafe partial class Module1
{
    #region int L_CopyMetaBitmap(pMETABITMAP,pMETABITMAP)
    /// <summary>
    /// pDst comes first and pSrc second. Both are _METABITMAP*, so swapping them compiles without
    /// warning.
    /// </summary>
    internal static int L_CopyMetaBitmap(_METABITMAP* pDst, _METABITMAP* pSrc)
    {
        return LtDisExports.L_CopyMetaBitmap(pDst, pSrc);
    }
    #endregion

    #region HMETAFILE L_CopyMetafile(HMETAFILE,int)
    /// <summary>
    /// The export's return value is cast to HMETAFILE__*, and bEMF is an int flag forwarded
    /// unchanged.
    /// </summary>
    internal static HMETAFILE__* L_CopyMetafile(HMETAFILE__* hwmf, int bEMF)
    {
        return (HMETAFILE__*)LtDisExports.L_CopyMetafile(hwmf, bEMF);
    }
    #endregion

    #region void L_DeleteMetaBitmap(pMETABITMAP)
    /// <summary>
    /// Returns void, so the caller learns nothing here about success, and the caller's pMetaBitmap
    /// pointer is left as it was.
    /// </summary>
    internal static void L_DeleteMetaBitmap(_METABITMAP* pMetaBitmap)
    {
        LtDisExports.L_DeleteMetaBitmap(pMetaBitmap);
    }
    #endregion

    #region int L_GetMetafileInfo(HMETAFILE,pMETABITMAP)
    /// <summary>
    /// The export fills pMetaBitmap, which is not cleared beforehand.
    /// </summary>
    internal static int L_GetMetafileInfo(HMETAFILE__* hMetafile, _METABITMAP* pMetaBitmap)
    {
        return LtDisExports.L_GetMetafileInfo(hMetafile, pMetaBitmap);
    }
    #endregion

    #region int L_PaintMetaBitmap (HDC,pMETABITMAP,CONST RECT *)
    /// <summary>
    /// lprc is forwarded unchanged, so the export alone decides how a null rectangle is treated.
    /// </summary>
    internal static int L_PaintMetaBitmap(HDC__* hDC, _METABITMAP* pMetaBitmap, tagRECT* lprc)
    {
        return LtDisExports.L_PaintMetaBitmap(hDC, pMetaBitmap, lprc);
    }
    #endregion

    #region int L_AllocateMetaBitmapBits(pMETABITMAP,pvoid*,puint)
    /// <summary>
    /// ppMetaBits is a void** and pdwMetaBitsSize a uint*. The pair has the shapes of pData and
    /// dwSize in L_ParseMetaBits.
    /// </summary>
    internal static int L_AllocateMetaBitmapBits(_METABITMAP* pMetaBitmap, void** ppMetaBits, uint* pdwMetaBitsSize)
    {
        return LtDisExports.L_AllocateMetaBitmapBits(pMetaBitmap, ppMetaBits, pdwMetaBitsSize);
    }
    #endregion

    #region int L_LoadMetaBitmap(pchar,pMETABITMAP)
    /// <summary>
    /// pFile is a 16-bit char path, and any managed string behind it must stay pinned for the call.
    /// </summary>
    internal static int L_LoadMetaBitmap(char* pFile, _METABITMAP* pMetaBitmap)
    {
        return LtDisExports.L_LoadMetaBitmap(pFile, pMetaBitmap);
    }
    #endregion

    #region int L_ParseMetaBits(pbyte,uint,pMETABITMAP,int)
    /// <summary>
    /// dwSize is the caller's count for pData and is not checked here. bLoad is an int flag passed
    /// straight through.
    /// </summary>
    internal static int L_ParseMetaBits(byte* pData, uint dwSize, _METABITMAP* pMetaBitmap, int bLoad)
    {
        return LtDisExports.L_ParseMetaBits(pData, dwSize, pMetaBitmap, bLoad);
    }
    #endregion

    #region pvoid L_CopyLeadRgnPtr(pvoid,pint)
    /// <summary>
    /// Returns the export's void* directly and reports status separately through pnRet, so a caller
    /// needs both results.
    /// </summary>
    internal static void* L_CopyLeadRgnPtr(void* pRgn, int* pnRet)
    {
        return LtDisExports.L_CopyLeadRgnPtr(pRgn, pnRet);
    }
    #endregion

    #region int L_CopyBitmapRgn(pBITMAPHANDLE,pBITMAPHANDLE,int,int)
    /// <summary>
    /// nXOffset and nYOffset are signed, so negative offsets reach the export unchanged.
    /// </summary>
    internal static int L_CopyBitmapRgn(_BITMAPHANDLE* pBitmapDst, _BITMAPHANDLE* pBitmapSrc, int nXOffset, int nYOffset)
    {
        return LtDisExports.L_CopyBitmapRgn(pBitmapDst, pBitmapSrc, nXOffset, nYOffset);
    }
    #endregion

    #region int L_IntRotateBitmapRgn(pBITMAPHANDLE,int,int,int)
    /// <summary>
    /// The previous dimensions come from the caller as nOldWidth and nOldHeight. They are not read
    /// from pBitmap here.
    /// </summary>
    internal static int L_IntRotateBitmapRgn(_BITMAPHANDLE* pBitmap, int nOldWidth, int nOldHeight, int nAngle)
    {
        return LtDisExports.L_IntRotateBitmapRgn(pBitmap, nOldWidth, nOldHeight, nAngle);
    }
    #endregion

    #region int L_FlipBitmapRgn(pBITMAPHANDLE)
    internal static int L_FlipBitmapRgn(_BITMAPHANDLE* pBitmap)
    {
        return LtDisExports.L_FlipBitmapRgn(pBitmap);
    }
    #endregion

    #region int L_ReverseBitmapRgn(pBITMAPHANDLE)
    internal static int L_ReverseBitmapRgn(_BITMAPHANDLE* pBitmap)
    {
        return LtDisExports.L_ReverseBitmapRgn(pBitmap);
    }
    #endregion

    #region int L_SizeBitmapRgn(pBITMAPHANDLE,int,int)
    internal static int L_SizeBitmapRgn(_BITMAPHANDLE* pBitmap, int nWidth, int nHeight)
    {
        return LtDisExports.L_SizeBitmapRgn(pBitmap, nWidth, nHeight);
    }
    #endregion

    #region int L_CopyLeadRgn(pLEADRGN,pLEADRGN)
    /// <summary>
    /// ppRgnOut is cast from _LEADRGN** to void**, so the pointer the export writes lands in the
    /// caller's _LEADRGN* variable. Unlike L_CopyLeadRgnPtr, the copy comes back through an
    /// out-parameter and the int result is the status.
    /// </summary>
    internal static int L_CopyLeadRgn(_LEADRGN** ppRgnOut, _LEADRGN* pRgn)
    {
        return LtDisExports.L_CopyLeadRgn((void**)ppRgnOut, pRgn);
    }
    #endregion

    #region int L_ConvertHandleToRgn(HRGN,pLEADRGN,int)
    /// <summary>
    /// The new region is written through ppRgn after the same void** cast. bNoClip is an int flag
    /// forwarded as is.
    /// </summary>
    internal static int L_ConvertHandleToRgn(HRGN__* hRgn, _LEADRGN** ppRgn, int bNoClip)
    {
        return LtDisExports.L_ConvertHandleToRgn(hRgn, (void**)ppRgn, bNoClip);
    }
    #endregion

    #region int L_SetBitmapRgn(pBITMAPHANDLE,pRGNXFORM,pLEADRGN,uint)
    /// <summary>
    /// uCombineMode is a uint, as in L_IntSetBitmapRgnColor, L_IntSetBitmapRgnMagicWand and
    /// L_IntSetBitmapRgnRect.
    /// </summary>
    internal static int L_SetBitmapRgn(_BITMAPHANDLE* pBitmap, _RGNXFORM* pXForm, _LEADRGN* pRgn, uint uCombineMode)
    {
        return LtDisExports.L_SetBitmapRgn(pBitmap, pXForm, pRgn, uCombineMode);
    }
    #endregion

    #region int L_OffsetLeadRgn(pLEADRGN,int,int)
    /// <summary>
    /// dx and dy are signed, so negative values move the region left or up. There is no overflow
    /// check here.
    /// </summary>
    internal static int L_OffsetLeadRgn(_LEADRGN* pRgn, int dx, int dy)
    {
        return LtDisExports.L_OffsetLeadRgn(pRgn, dx, dy);
    }
    #endregion

    #region int L_IntShearBitmapRgn(pBITMAPHANDLE,int)
    internal static int L_IntShearBitmapRgn(_BITMAPHANDLE* pBitmap, int nAngle)
    {
        return LtDisExports.L_IntShearBitmapRgn(pBitmap, nAngle);
    }
    #endregion

    #region int L_IntSetBitmapRgnColor(pBITMAPHANDLE,uint,uint)
    /// <summary>
    /// crColor is an unsigned 32-bit color value passed through unconverted.
    /// </summary>
    internal static int L_IntSetBitmapRgnColor(_BITMAPHANDLE* pBitmap, uint crColor, uint uCombineMode)
    {
        return LtDisExports.L_IntSetBitmapRgnColor(pBitmap, crColor, uCombineMode);
    }
    #endregion

    #region int L_IntSetBitmapRgnMagicWand(pBITMAPHANDLE,int,int,uint,uint,uint,uint,int)
    /// <summary>
    /// x and y are signed, the three colour and tolerance values and uCombineMode are uint, and
    /// bBorderValid is an int flag. Because the three colour arguments share a type, passing them
    /// in the wrong order still compiles.
    /// </summary>
    internal static int L_IntSetBitmapRgnMagicWand(_BITMAPHANDLE* pBitmap, int x, int y, uint crBorderColor, uint crLowerTolerance, uint crUpperTolerance, uint uCombineMode, int bBorderValid)
    {
        return LtDisExports.L_IntSetBitmapRgnMagicWand(pBitmap, x, y, crBorderColor, crLowerTolerance, crUpperTolerance, uCombineMode, bBorderValid);
    }
    #endregion

    #region int L_IntSetBitmapRgnRect(pBITMAPHANDLE,pRGNXFORM,pRECT,uint)
    /// <summary>
    /// Takes the same pXForm and uCombineMode as L_SetBitmapRgn, but a tagRECT* instead of a
    /// _LEADRGN*.
    /// </summary>
    internal static int L_IntSetBitmapRgnRect(_BITMAPHANDLE* pBitmap, _RGNXFORM* pXForm, tagRECT* pRect, uint uCombineMode)
    {
        return LtDisExports.L_IntSetBitmapRgnRect(pBitmap, pXForm, pRect, uCombineMode);
    }
    #endregion

    #region int L_FlipLeadRgn(pLEADRGN, int)
    /// <summary>
    /// Works on a bare _LEADRGN, so nHeight comes from the caller instead of a bitmap handle.
    /// </summary>
    internal static int L_FlipLeadRgn(_LEADRGN* pRgn, int nHeight)
    {
        return LtDisExports.L_FlipLeadRgn(pRgn, nHeight);
    }
    #endregion

    #region int L_RotateLeadRgn(pLEADRGN,int,int,int,int,int)
    /// <summary>
    /// Source and destination sizes are given separately, and all five ints go through in the order
    /// shown.
    /// </summary>
    internal static int L_RotateLeadRgn(_LEADRGN* pRgn, int nSrcWidth, int nSrcHeight, int nDestWidth, int nDestHeight, int nAngle)
    {
        return LtDisExports.L_RotateLeadRgn(pRgn, nSrcWidth, nSrcHeight, nDestWidth, nDestHeight, nAngle);
    }
    #endregion

    #region int L_FrameBitmapRgn2(HDC,HRGN,pRECT,uint)
    /// <summary>
    /// prcRgnBox and uType are forwarded without checks.
    /// </summary>
    internal static int L_FrameBitmapRgn2(HDC__* hDC, HRGN__* hRgn, tagRECT* prcRgnBox, uint uType)
    {
        return LtDisExports.L_FrameBitmapRgn2(hDC, hRgn, prcRgnBox, uType);
    }
    #endregion

    #region void L_GetDitherFlags(HDC,pBITMAPHANDLE,pint,pint)
    /// <summary>
    /// Returns void, and pBitsPixel and pFlags are int out-pointers that are not initialised here.
    /// </summary>
    internal static void L_GetDitherFlags(HDC__* hDC, _BITMAPHANDLE* pBitmap, int* pBitsPixel, int* pFlags)
    {
        LtDisExports.L_GetDitherFlags(hDC, pBitmap, pBitsPixel, pFlags);
    }
    #endregion

    #region int L_IntGetBitmapRgnHandle(pBITMAPHANDLE,pRGNXFORM,pHRGN,pint)
    /// <summary>
    /// phRgn receives an HRGN__* through a void** cast, and pfCopy receives an int alongside it.
    /// </summary>
    internal static int L_IntGetBitmapRgnHandle(_BITMAPHANDLE* pBitmap, _RGNXFORM* pXForm, HRGN__** phRgn, int* pfCopy)
    {
        return LtDisExports.L_IntGetBitmapRgnHandle(pBitmap, pXForm, (void**)phRgn, pfCopy);
    }
    #endregion

    #region HMETAFILE L_ConvertToMetafile(pBITMAPHANDLE,int)
    /// <summary>
    /// The result is cast to HMETAFILE__*, the type that L_ConvertFromMetafile and
    /// L_ChangeFromMetafile take as hWmf.
    /// </summary>
    internal static HMETAFILE__* L_ConvertToMetafile(_BITMAPHANDLE* pBitmap, int bEnhanced)
    {
        return (HMETAFILE__*)LtDisExports.L_ConvertToMetafile(pBitmap, bEnhanced);
    }
    #endregion

    #region int L_ConvertFromMetafile(pBITMAPHANDLE,uint,HMETAFILE,uint,uint)
    /// <summary>
    /// uWidth and uHeight are unsigned and forwarded as given. uStructSize goes with pBitmap.
    /// </summary>
    internal static int L_ConvertFromMetafile(_BITMAPHANDLE* pBitmap, uint uStructSize, HMETAFILE__* hWmf, uint uWidth, uint uHeight)
    {
        return LtDisExports.L_ConvertFromMetafile(pBitmap, uStructSize, hWmf, uWidth, uHeight);
    }
    #endregion

    #region HMETAFILE L_ChangeToMetafile(pBITMAPHANDLE,int)
    /// <summary>
    /// Shares its parameter list and return cast with L_ConvertToMetafile; only the export it calls
    /// differs.
    /// </summary>
    internal static HMETAFILE__* L_ChangeToMetafile(_BITMAPHANDLE* pBitmap, int bEnhanced)
    {
        return (HMETAFILE__*)LtDisExports.L_ChangeToMetafile(pBitmap, bEnhanced);
    }
    #endregion

    #region int L_ChangeFromMetafile(pBITMAPHANDLE,uint,HMETAFILE,uint,uint)
    internal static int L_ChangeFromMetafile(_BITMAPHANDLE* pBitmap, uint uStructSize, HMETAFILE__* hWmf, uint uWidth, uint uHeight)
    {
        return LtDisExports.L_ChangeFromMetafile(pBitmap, uStructSize, hWmf, uWidth, uHeight);
    }
    #endregion

    #region int L_GetResizedRgnHandle(pBITMAPHANDLE,pRECT,pRECT,pHRGN,pint)
    /// <summary>
    /// Takes two rectangles, then returns phRgn and pfCopy the same way as L_IntGetBitmapRgnHandle,
    /// including the void** cast.
    /// </summary>
    internal static int L_GetResizedRgnHandle(_BITMAPHANDLE* pBitmap, tagRECT* pSrc, tagRECT* pDst, HRGN__** phRgn, int* pfCopy)
    {
        return LtDisExports.L_GetResizedRgnHandle(pBitmap, pSrc, pDst, (void**)phRgn, pfCopy);
    }
    #endregion

    #region int L_DIBToLead(pBITMAPHANDLE,uint,pvoid)
    /// <summary>
    /// hDIB is an untyped void*, so the compiler cannot confirm what it points to.
    /// </summary>
    internal static int L_DIBToLead(_BITMAPHANDLE* pBitmap, uint uStructSize, void* hDIB)
    {
        return LtDisExports.L_DIBToLead(pBitmap, uStructSize, hDIB);
    }
    #endregion

    #region int L_CheckPaintCallbackData(pPAINTCALLBACKDATA,pPAINTCALLBACKDATA,pBITMAPHANDLE,pRECT)
    /// <summary>
    /// Source and destination callback data share one pointer type, so their order is not checked
    /// by the compiler.
    /// </summary>
    internal static int L_CheckPaintCallbackData(_PAINTCALLBACKDATA* pSrcCallbackData, _PAINTCALLBACKDATA* pDstCallbackData, _BITMAPHANDLE* pBitmap, tagRECT* prcDestClip)
    {
        return LtDisExports.L_CheckPaintCallbackData(pSrcCallbackData, pDstCallbackData, pBitmap, prcDestClip);
    }
    #endregion

    #region int L_AppendPlayback(HPLAYBACK,pBITMAPHANDLE)
    /// <summary>
    /// hPlayback has the HPLAYBACK__* type that L_CreatePlayback writes through its out-parameter.
    /// </summary>
    internal static int L_AppendPlayback(HPLAYBACK__* hPlayback, _BITMAPHANDLE* pBitmap)
    {
        return LtDisExports.L_AppendPlayback(hPlayback, pBitmap);
    }
    #endregion

    #region int L_CancelPlaybackWait(HPLAYBACK)
    internal static int L_CancelPlaybackWait(HPLAYBACK__* hPlayback)
    {
        return LtDisExports.L_CancelPlaybackWait(hPlayback);
    }
    #endregion

    #region int L_ChangeFromDDB(HDC,pBITMAPHANDLE,uint,HBITMAP,HPALETTE)
    /// <summary>
    /// Has the same parameter list as L_ConvertFromDDB; only the export differs.
    /// </summary>
    internal static int L_ChangeFromDDB(HDC__* hDC, _BITMAPHANDLE* pBitmap, uint uStructSize, HBITMAP__* hBitmap, HPALETTE__* hPalette)
    {
        return LtDisExports.L_ChangeFromDDB(hDC, pBitmap, uStructSize, hBitmap, hPalette);
    }
    #endregion

    #region HBITMAP L_ChangeToDDB(HDC,pBITMAPHANDLE)
    /// <summary>
    /// The result is cast to HBITMAP__*, the type accepted as hBitmap by L_ChangeFromDDB and
    /// L_ConvertFromDDB.
    /// </summary>
    internal static HBITMAP__* L_ChangeToDDB(HDC__* hDC, _BITMAPHANDLE* pBitmap)
    {
        return (HBITMAP__*)LtDisExports.L_ChangeToDDB(hDC, pBitmap);
    }
    #endregion

    #region int L_ClearPlaybackUpdateRect(HPLAYBACK)
    internal static int L_ClearPlaybackUpdateRect(HPLAYBACK__* hPlayback)
    {
        return LtDisExports.L_ClearPlaybackUpdateRect(hPlayback);
    }
    #endregion

    #region int L_ClipboardReady()
    internal static int L_ClipboardReady()
    {
        return LtDisExports.L_ClipboardReady();
    }
    #endregion

    #region int L_ConvertColorSpace(pbyte,pbyte,int,int,int)
    internal static int L_ConvertColorSpace(byte* pBufferSrc, byte* pBufferDst, int nWidth, int nFormatSrc, int nFormatDst)
    {
        return LtDisExports.L_ConvertColorSpace(pBufferSrc, pBufferDst, nWidth, nFormatSrc, nFormatDst);
    }
    #endregion

    #region int L_ConvertFromDDB(HDC,pBITMAPHANDLE,uint,HBITMAP,HPALETTE)
    internal static int L_ConvertFromDDB(HDC__* hDC, _BITMAPHANDLE* pBitmap, uint uStructSize, HBITMAP__* hBitmap, HPALETTE__* hPalette)
    {
        return LtDisExports.L_ConvertFromDDB(hDC, pBitmap, uStructSize, hBitmap, hPalette);
    }
    #endregion

    #region HBITMAP L_ConvertToDDB(HDC,pBITMAPHANDLE)
    internal static HBITMAP__* L_ConvertToDDB(HDC__* hDC, _BITMAPHANDLE* pBitmap)
    {
        return (HBITMAP__*)LtDisExports.L_ConvertToDDB(hDC, pBitmap);
    }
    #endregion

    #region int L_CopyFromClipboard(HWND,pBITMAPHANDLE,uint)
    /// <summary>
    /// The third argument is uStructSize here but uFlags in L_CopyToClipboard, even though both are
    /// uint.
    /// </summary>
    internal static int L_CopyFromClipboard(HWND__* hWnd, _BITMAPHANDLE* pBitmap, uint uStructSize)
    {
        return LtDisExports.L_CopyFromClipboard(hWnd, pBitmap, uStructSize);
    }
    #endregion

    #region int L_CopyToClipboard(HWND,pBITMAPHANDLE,uint)
    internal static int L_CopyToClipboard(HWND__* hWnd, _BITMAPHANDLE* pBitmap, uint uFlags)
    {
        return LtDisExports.L_CopyToClipboard(hWnd, pBitmap, uFlags);
    }
    #endregion

    #region HPALETTE L_CreatePaintPalette(HDC,pBITMAPHANDLE)
    /// <summary>
    /// The export's return value is cast to HPALETTE__*, the handle type L_SetBitmapPalette
    /// accepts.
    /// </summary>
    internal static HPALETTE__* L_CreatePaintPalette(HDC__* hDC, _BITMAPHANDLE* pBitmap)
    {
        return (HPALETTE__*)LtDisExports.L_CreatePaintPalette(hDC, pBitmap);
    }
    #endregion

    #region int L_CreatePlayback(pHPLAYBACK,pBITMAPHANDLE,HBITMAPLIST)
    /// <summary>
    /// phPlayback is cast from HPLAYBACK__** to void** so the export can write the new handle into
    /// the caller's variable. hList has the same type that L_DestroyPlayback hands back through
    /// phList.
    /// </summary>
    internal static int L_CreatePlayback(HPLAYBACK__** phPlayback, _BITMAPHANDLE* pBitmap, HBITMAPLIST__* hList)
    {
        return LtDisExports.L_CreatePlayback((void**)phPlayback, pBitmap, hList);
    }
    #endregion

    #region int L_DestroyPlayback(HPLAYBACK,pHBITMAPLIST)
    /// <summary>
    /// The handle is passed by value, so the caller's variable keeps its old address. phList goes
    /// through the same void** cast.
    /// </summary>
    internal static int L_DestroyPlayback(HPLAYBACK__* hPlayback, HBITMAPLIST__** phList)
    {
        return LtDisExports.L_DestroyPlayback(hPlayback, (void**)phList);
    }
    #endregion

    #region uint L_GetDisplayMode()
    internal static uint L_GetDisplayMode()
    {
        return LtDisExports.L_GetDisplayMode();
    }
    #endregion

    #region int L_GetPaintContrast(pBITMAPHANDLE)
    internal static int L_GetPaintContrast(_BITMAPHANDLE* pBitmap)
    {
        return LtDisExports.L_GetPaintContrast(pBitmap);
    }
    #endregion

    #region uint L_GetPaintGamma(pBITMAPHANDLE)
    /// <summary>
    /// Gamma comes back as a uint, while contrast and intensity come back as int.
    /// </summary>
    internal static uint L_GetPaintGamma(_BITMAPHANDLE* pBitmap)
    {
        return LtDisExports.L_GetPaintGamma(pBitmap);
    }
    #endregion

    #region int L_GetPaintIntensity(pBITMAPHANDLE)
    internal static int L_GetPaintIntensity(_BITMAPHANDLE* pBitmap)
    {
        return LtDisExports.L_GetPaintIntensity(pBitmap);
    }
    #endregion

    #region int L_GetPlaybackDelay(HPLAYBACK,puint)
    internal static int L_GetPlaybackDelay(HPLAYBACK__* hPlayback, uint* puDelay)
    {
        return LtDisExports.L_GetPlaybackDelay(hPlayback, puDelay);
    }
    #endregion

    #region int L_GetPlaybackIndex(HPLAYBACK,pint)
    /// <summary>
    /// pnIndex is an int out-pointer that is not initialised here.
    /// </summary>
    internal static int L_GetPlaybackIndex(HPLAYBACK__* hPlayback, int* pnIndex)
    {
        return LtDisExports.L_GetPlaybackIndex(hPlayback, pnIndex);
    }
    #endregion

    #region int L_GetPlaybackState(HPLAYBACK,puint)
    internal static int L_GetPlaybackState(HPLAYBACK__* hPlayback, uint* puState)
    {
        return LtDisExports.L_GetPlaybackState(hPlayback, puState);
    }
    #endregion

    #region int L_GetPlaybackUpdateRect(HPLAYBACK,pRECT,int)
    /// <summary>
    /// fClear is an int flag forwarded unchanged. L_ClearPlaybackUpdateRect takes the same handle
    /// without a rectangle.
    /// </summary>
    internal static int L_GetPlaybackUpdateRect(HPLAYBACK__* hPlayback, tagRECT* prcUpdate, int fClear)
    {
        return LtDisExports.L_GetPlaybackUpdateRect(hPlayback, prcUpdate, fClear);
    }
    #endregion

    #region int L_PaintDC(HDC,pBITMAPHANDLE,pRECT,pRECT,pRECT,pRECT,uint)
    /// <summary>
    /// The four rectangles go in this order: source, source clip, destination, destination clip.
    /// All are tagRECT*, so a swapped order compiles silently.
    /// </summary>
    internal static int L_PaintDC(HDC__* hDC, _BITMAPHANDLE* pBitmap, tagRECT* pSrc, tagRECT* pClipSrc, tagRECT* pDst, tagRECT* pClipDst, uint uROP3)
    {
        return LtDisExports.L_PaintDC(hDC, pBitmap, pSrc, pClipSrc, pDst, pClipDst, uROP3);
    }
    #endregion

    #region int L_PaintDCBuffer(HDC,pBITMAPHANDLE,pRECT,pRECT,pRECT,pRECT,uint,pbyte,int,int)
    /// <summary>
    /// Adds pBuffer, nRow and nCount to L_PaintDC's parameters. nCount is not checked against
    /// pBuffer here.
    /// </summary>
    internal static int L_PaintDCBuffer(HDC__* hDC, _BITMAPHANDLE* pBitmap, tagRECT* pSrc, tagRECT* pClipSrc, tagRECT* pDst, tagRECT* pClipDst, uint uROP3, byte* pBuffer, int nRow, int nCount)
    {
        return LtDisExports.L_PaintDCBuffer(hDC, pBitmap, pSrc, pClipSrc, pDst, pClipDst, uROP3, pBuffer, nRow, nCount);
    }
    #endregion

    #region int L_PaintDCOverlayCallback(pPAINTCALLBACKDATA,pBITMAPHANDLE,int,pRECT,pRECT,pRECT,pRECT,uint)
    /// <summary>
    /// Takes callback data and an overlay index in place of an HDC, followed by the same four
    /// rectangles and uROP3 as L_PaintDC.
    /// </summary>
    internal static int L_PaintDCOverlayCallback(_PAINTCALLBACKDATA* pCallbackData, _BITMAPHANDLE* pBitmap, int nIndex, tagRECT* pSrc, tagRECT* pClipSrc, tagRECT* pDst, tagRECT* pClipDst, uint uROP3)
    {
        return LtDisExports.L_PaintDCOverlayCallback(pCallbackData, pBitmap, nIndex, pSrc, pClipSrc, pDst, pClipDst, uROP3);
    }
    #endregion
}
