/*
 * Exposes C-style static entry points that pass each call straight to LtSystemExports (the
 * Win-prefixed OS wrappers, thread start and string conversion) or LtKrnExports (heap, palette,
 * bitmap, file and math helpers). The using aliases let the signatures keep native type names such
 * as uint32, wchar_t and L_UINT8 while compiling to .NET primitives; wchar_t is a 16-bit char and
 * L_TCHAR an 8-bit sbyte. Each method casts typed struct pointers to void* for the export and
 * casts any returned void* back to the typed handle, without checking, copying or changing a
 * value. No state is held, so call order is set only by the exports themselves.
 */
using System;
using int64 = System.Int64;
using uint32 = System.UInt32;
using uint64 = System.UInt64;
using wchar_t = System.Char;
using L_TCHAR = System.SByte;
using L_UINT8 = System.Byte;
using L_UINT16 = System.UInt16;

	namespace Leadtools.Internal
	{
      internal partial class Module1
      {
	       /// <summary>
	       /// The typed _SECURITY_ATTRIBUTES* is cast to void* only to match the export signature,
	       /// which leaves the address unchanged, so a null pointer reaches the export as null. The
	       /// trailing line and fileName arguments are forwarded untouched, as in the other
	       /// Win-prefixed wrappers; the char* here is a 16-bit .NET char, the same width as the
	       /// wchar_t alias.
	       /// </summary>
	       internal static unsafe void * L_WinCreateFileW (wchar_t * lpFileName, uint32 dwDesiredAccess, uint32 dwShareMode, _SECURITY_ATTRIBUTES * lpSecurityAttributes, uint32 dwCreationDisposition, uint32 dwFlagsAndAttributes, void * hTemplateFile, int line, char * fileName) { return LtSystemExports.L_WinCreateFileW (lpFileName, dwDesiredAccess, dwShareMode, (void*) lpSecurityAttributes, dwCreationDisposition, dwFlagsAndAttributes, hTemplateFile, line, fileName); }
	       /// <summary>
	       /// The A variant takes the mapping name as sbyte* with 8-bit characters, while the W
	       /// variant on the next line takes wchar_t*. The maximum size arrives as two 32-bit
	       /// halves that are forwarded separately, with nothing here combining or range-checking
	       /// them, and bTryMalloc is an int flag passed as is.
	       /// </summary>
	       internal static unsafe void * L_WinCreateFileMappingA (void * hFile, _SECURITY_ATTRIBUTES * lpFileMappingAttributes, uint32 flProtect, uint32 dwMaximumSizeHigh, uint32 dwMaximumSizeLow, sbyte * lpName, int bTryMalloc, int line, char * fileName) { return LtSystemExports.L_WinCreateFileMappingA (hFile, (void*) lpFileMappingAttributes, flProtect, dwMaximumSizeHigh, dwMaximumSizeLow, lpName, bTryMalloc, line, fileName); }
	       internal static unsafe void * L_WinCreateFileMappingW (void * hFile, _SECURITY_ATTRIBUTES * lpFileMappingAttributes, uint32 flProtect, uint32 dwMaximumSizeHigh, uint32 dwMaximumSizeLow, wchar_t * lpName, int bTryMalloc, int line, char * fileName) { return LtSystemExports.L_WinCreateFileMappingW (hFile, (void*) lpFileMappingAttributes, flProtect, dwMaximumSizeHigh, dwMaximumSizeLow, lpName, bTryMalloc, line, fileName); }
	       /// <summary>
	       /// Unlike the neighbouring Win wrappers, this one carries no line or fileName arguments;
	       /// the length is a 64-bit unsigned count forwarded with the mapping handle and base
	       /// address, and the int result comes back unchanged.
	       /// </summary>
	       internal static unsafe int L_UnmapViewOfFile (void * hFileMappingObject, void * lpBaseAddress, uint64 uLength) { return LtSystemExports.L_UnmapViewOfFile (hFileMappingObject, lpBaseAddress, uLength); }
	       /// <summary>
	       /// The metafile wrappers that return a handle cast both ways: HDC__*, HENHMETAFILE__*
	       /// and HMETAFILE__* arguments go in as void*, and the export's void* result is
	       /// reinterpreted as the typed handle pointer. The cast does not validate the handle, so
	       /// a null result reaches the caller as a null typed pointer.
	       /// </summary>
	       internal static unsafe HENHMETAFILE__ * L_WinCloseEnhMetaFile (HDC__ * hdc, int line, char * fileName) { return (HENHMETAFILE__ *) LtSystemExports.L_WinCloseEnhMetaFile ((void*) hdc, line, fileName); }
	       internal static unsafe HENHMETAFILE__ * L_WinCopyEnhMetaFileA (HENHMETAFILE__ * hEnh, sbyte * lpFileName, int line, char * fileName) { return (HENHMETAFILE__ *) LtSystemExports.L_WinCopyEnhMetaFileA ((void*) hEnh, lpFileName, line, fileName); }
	       internal static unsafe HENHMETAFILE__ * L_WinCopyEnhMetaFileW (HENHMETAFILE__ * hEnh, wchar_t * lpFileName, int line, char * fileName) { return (HENHMETAFILE__ *) LtSystemExports.L_WinCopyEnhMetaFileW ((void*) hEnh, lpFileName, line, fileName); }
	       /// <summary>
	       /// The bounding rectangle is cast from tagRECT* to void*, so a null rectangle reaches
	       /// the export as null; this A form takes 8-bit file name and description strings, and
	       /// the W form on the next line takes 16-bit ones.
	       /// </summary>
	       internal static unsafe HDC__ * L_WinCreateEnhMetaFileA (HDC__ * hdc, sbyte * lpFilename, tagRECT * lprc, sbyte * lpDesc, int line, char * fileName) { return (HDC__ *) LtSystemExports.L_WinCreateEnhMetaFileA ((void*) hdc, lpFilename, (void*) lprc, lpDesc, line, fileName); }
	       internal static unsafe HDC__ * L_WinCreateEnhMetaFileW (HDC__ * hdc, wchar_t * lpFilename, tagRECT * lprc, wchar_t * lpDesc, int line, char * fileName) { return (HDC__ *) LtSystemExports.L_WinCreateEnhMetaFileW ((void*) hdc, lpFilename, (void*) lprc, lpDesc, line, fileName); }
	       /// <summary>
	       /// Deletion returns the export's int as is, with no cast, unlike the handle-returning
	       /// metafile wrappers around it.
	       /// </summary>
	       internal static unsafe int L_WinDeleteEnhMetaFile (HENHMETAFILE__ * hmf, int line, char * fileName) { return LtSystemExports.L_WinDeleteEnhMetaFile ((void*) hmf, line, fileName); }
	       internal static unsafe HENHMETAFILE__ * L_WinGetEnhMetaFileA (sbyte * lpName, int line, char * fileName) { return (HENHMETAFILE__ *) LtSystemExports.L_WinGetEnhMetaFileA (lpName, line, fileName); }
	       internal static unsafe HENHMETAFILE__ * L_WinGetEnhMetaFileW (wchar_t * lpName, int line, char * fileName) { return (HENHMETAFILE__ *) LtSystemExports.L_WinGetEnhMetaFileW (lpName, line, fileName); }
	       internal static unsafe HMETAFILE__ *  L_WinCloseMetaFile (HDC__ * hdc, int line, char * fileName) { return (HMETAFILE__ *) LtSystemExports.L_WinCloseMetaFile ((void*) hdc, line, fileName); }
	       internal static unsafe HMETAFILE__ * L_WinCopyMetaFileA (HMETAFILE__ * hmf, sbyte * pszFile, int line, char * fileName) { return (HMETAFILE__ *) LtSystemExports.L_WinCopyMetaFileA ((void*) hmf, pszFile, line, fileName); }
	       internal static unsafe HMETAFILE__ * L_WinCopyMetaFileW (HMETAFILE__ * hmf, wchar_t * pszFile, int line, char * fileName) { return (HMETAFILE__ *) LtSystemExports.L_WinCopyMetaFileW ((void*) hmf, pszFile, line, fileName); }
	       internal static unsafe HDC__ * L_WinCreateMetaFileA (sbyte * pszFile, int line, char * fileName) { return (HDC__ *) LtSystemExports.L_WinCreateMetaFileA (pszFile, line, fileName); }
	       internal static unsafe HDC__ * L_WinCreateMetaFileW (wchar_t * pszFile, int line, char * fileName) { return (HDC__ *) LtSystemExports.L_WinCreateMetaFileW (pszFile, line, fileName); }
	       internal static unsafe int L_WinDeleteMetaFile (HMETAFILE__ * hmf, int line, char * fileName) { return LtSystemExports.L_WinDeleteMetaFile ((void*) hmf, line, fileName); }
	       internal static unsafe HMETAFILE__ * L_WinGetMetaFileA (sbyte * lpName, int line, char * fileName) { return (HMETAFILE__ *) LtSystemExports.L_WinGetMetaFileA (lpName, line, fileName); }
	       internal static unsafe HMETAFILE__ * L_WinGetMetaFileW (wchar_t * lpName, int line, char * fileName) { return (HMETAFILE__ *) LtSystemExports.L_WinGetMetaFileW (lpName, line, fileName); }
	       /// <summary>
	       /// The metafile bits are given as a byte pointer plus a 32-bit byte count; the wrapper
	       /// never reads the buffer, so nothing here checks nSize against the memory lpData points
	       /// to.
	       /// </summary>
	       internal static unsafe HMETAFILE__ * L_WinSetMetaFileBitsEx (uint32 nSize, L_UINT8 * lpData, int line, char * fileName) { return (HMETAFILE__ *) LtSystemExports.L_WinSetMetaFileBitsEx (nSize, lpData, line, fileName); }
	       internal static unsafe HENHMETAFILE__ * L_WinSetEnhMetaFileBits (uint32 cbBuffer, L_UINT8 * lpData, int line, char * fileName) { return (HENHMETAFILE__ *) LtSystemExports.L_WinSetEnhMetaFileBits (cbBuffer, lpData, line, fileName); }
	       /// <summary>
	       /// BOOL-style flags such as bManualReset and bInitialState are plain ints here, and any
	       /// value is forwarded exactly, with no normalisation to 0 or 1.
	       /// </summary>
	       internal static unsafe void * L_WinCreateEventA (_SECURITY_ATTRIBUTES * lpEventAttributes, int bManualReset, int bInitialState, sbyte * lpName, int line, char * fileName) { return LtSystemExports.L_WinCreateEventA ((void*) lpEventAttributes, bManualReset, bInitialState, lpName, line, fileName); }
	       internal static unsafe void * L_WinCreateEventW (_SECURITY_ATTRIBUTES * lpEventAttributes, int bManualReset, int bInitialState, wchar_t * lpName, int line, char * fileName) { return LtSystemExports.L_WinCreateEventW ((void*) lpEventAttributes, bManualReset, bInitialState, lpName, line, fileName); }
	       internal static unsafe void * L_WinCreateMutexA (_SECURITY_ATTRIBUTES * lpMutexAttributes, int bInitialOwner, sbyte * lpName, int line, char * fileName) { return LtSystemExports.L_WinCreateMutexA ((void*) lpMutexAttributes, bInitialOwner, lpName, line, fileName); }
	       internal static unsafe void * L_WinCreateMutexW (_SECURITY_ATTRIBUTES * lpMutexAttributes, int bInitialOwner, wchar_t * lpName, int line, char * fileName) { return LtSystemExports.L_WinCreateMutexW ((void*) lpMutexAttributes, bInitialOwner, lpName, line, fileName); }
	       /// <summary>
	       /// lpTargetHandle is a void** out slot passed straight through; this wrapper neither
	       /// reads nor initialises it, so its content after the call is whatever the export
	       /// writes.
	       /// </summary>
	       internal static unsafe int L_WinDuplicateHandle (void * hSourceProcessHandle, void * hSourceHandle, void * hTargetProcessHandle, void * * lpTargetHandle, uint32 dwDesiredAccess, int bInheritHandle, uint32 dwOptions, int line, char * fileName) { return LtSystemExports.L_WinDuplicateHandle (hSourceProcessHandle, hSourceHandle, hTargetProcessHandle, lpTargetHandle, dwDesiredAccess, bInheritHandle, dwOptions, line, fileName); }
	       /// <summary>
	       /// The thread data pointer is cast to void* and handed over; the int result is returned
	       /// unchanged and no reference to pData is kept here.
	       /// </summary>
	       internal static unsafe int L_LeadThreadCreateAndRun (_LEAD_THREAD_DATA * pData) { return LtSystemExports.L_LeadThreadCreateAndRun ((void*) pData); }
	       /// <summary>
	       /// Both conversion directions take wchar_t* for source and destination in this binding,
	       /// so each side is a 16-bit buffer; count is a 64-bit unsigned value forwarded with no
	       /// check against the buffers' real sizes.
	       /// </summary>
	       internal static unsafe void L_T2WConvert (wchar_t * szDest, wchar_t * szSource, uint64 count) { LtSystemExports.L_T2WConvert (szDest, szSource, count); }
	       internal static unsafe void L_W2TConvert (wchar_t * szDest, wchar_t * szSource, uint64 count) { LtSystemExports.L_W2TConvert (szDest, szSource, count); }
	       /// <summary>
	       /// The heap group calls LtKrnExports; L_HeapInit reinterprets the export's void* as
	       /// _HEAPDESC*, and L_HeapTerm and L_HeapFree take that same pointer back as void*, so a
	       /// descriptor obtained here is the value the other two expect.
	       /// </summary>
	       internal static unsafe _HEAPDESC * L_HeapInit (uint64 uInitialHeapSize) { return (_HEAPDESC *) LtKrnExports.L_HeapInit (uInitialHeapSize); }
	       internal static unsafe void L_HeapTerm (_HEAPDESC * pHeap) { LtKrnExports.L_HeapTerm ((void*) pHeap); }
	       /// <summary>
	       /// The block is identified by a 64-bit unsigned value rather than a pointer, and it is
	       /// forwarded with the heap descriptor as given.
	       /// </summary>
	       internal static unsafe void L_HeapFree (_HEAPDESC * pHeap, uint64 uBlock) { LtKrnExports.L_HeapFree ((void*) pHeap, uBlock); }
	       /// <summary>
	       /// A value-only call with no pointers, so it is declared without unsafe; the widths and
	       /// bit depths are forwarded and the 32-bit size is returned as the export computes it.
	       /// L_CosValue, L_SinValue, L_SQRT, the default resolution calls and
	       /// L_GetDefaultDithering follow the same pattern.
	       /// </summary>
	       internal static uint32 L_CalcConvertSize (int nInWidth, int nInBitsPixel, int nOutWidth, int nOutBitsPixel) { return LtKrnExports.L_CalcConvertSize (nInWidth, nInBitsPixel, nOutWidth, nOutBitsPixel); }
	       internal static unsafe int L_CompareBitmapToPalette (_BITMAPHANDLE * pBitmap, tagRGBQUAD * pPalette, uint32 uColors) { return LtKrnExports.L_CompareBitmapToPalette ((void*) pBitmap, (void*) pPalette, uColors); }
	       /// <summary>
	       /// Destination comes first and source second, matching the export's order;
	       /// bAllocCopyOfLUT is an int flag forwarded unchanged.
	       /// </summary>
	       internal static unsafe int L_CopyGrayParams (_BITMAPHANDLE * pDstBitmap, _BITMAPHANDLE * pSrcBitmap, int bAllocCopyOfLUT) { return LtKrnExports.L_CopyGrayParams ((void*) pDstBitmap, (void*) pSrcBitmap, bAllocCopyOfLUT); }
	       internal static unsafe int L_CopyPlaybackParms (_BITMAPHANDLE * pBitmapDst, _BITMAPHANDLE * pBitmapSrc) { return LtKrnExports.L_CopyPlaybackParms ((void*) pBitmapDst, (void*) pBitmapSrc); }
	       internal static int L_CosValue (int nAngle) { return LtKrnExports.L_CosValue (nAngle); }
	       internal static unsafe int L_CreateBitmapFixedPalette (_BITMAPHANDLE * pBitmap) { return LtKrnExports.L_CreateBitmapFixedPalette ((void*) pBitmap); }
	       internal static unsafe int L_CreateBitmapGrayPalette (_BITMAPHANDLE * pBitmap) { return LtKrnExports.L_CreateBitmapGrayPalette ((void*) pBitmap); }
	       /// <summary>
	       /// Palette creators reinterpret the export's void* as tagRGBQUAD*; the wrapper records
	       /// nothing about how many entries the returned palette holds.
	       /// </summary>
	       internal static unsafe tagRGBQUAD * L_CreateFixedPalette (uint32 uBitsPerPixel) { return (tagRGBQUAD *) LtKrnExports.L_CreateFixedPalette (uBitsPerPixel); }
	       internal static unsafe tagRGBQUAD * L_CreateGrayPalette (uint32 uBitsPerPixel) { return (tagRGBQUAD *) LtKrnExports.L_CreateGrayPalette (uBitsPerPixel); }
	       internal static unsafe int L_SetBitmapNewPalette (_BITMAPHANDLE * pBitmap, tagRGBQUAD * pPalette, int nColors) { return LtKrnExports.L_SetBitmapNewPalette ((void*) pBitmap, (void*) pPalette, nColors); }
	       /// <summary>
	       /// uColors is the entry count paired with pPalette; nothing here bounds it against the
	       /// palette's real length.
	       /// </summary>
	       internal static unsafe tagRGBQUAD * L_CreateNewPalette (tagRGBQUAD * pPalette, uint32 uColors) { return (tagRGBQUAD *) LtKrnExports.L_CreateNewPalette ((void*) pPalette, uColors); }
	       /// <summary>
	       /// Returns an HPALETTE__* reinterpreted from the export's void*, the same handle type
	       /// that L_GetPaletteEntries, L_GetPaletteSize and L_SetPaletteEntries accept and cast
	       /// back.
	       /// </summary>
	       internal static unsafe HPALETTE__ * L_CreateSystemPalette () { return (HPALETTE__ *) LtKrnExports.L_CreateSystemPalette (); }
	       internal static unsafe uint32 L_GetNearestPaletteIndex (_BITMAPHANDLE * pBitmap, uint32 crColor) { return LtKrnExports.L_GetNearestPaletteIndex ((void*) pBitmap, crColor); }
	       /// <summary>
	       /// uStructSize is forwarded as the caller supplies it, together with the new width,
	       /// height, bit depth and flags; this wrapper does not fill it in itself.
	       /// </summary>
	       internal static unsafe int L_DupBitmapNewDim (_BITMAPHANDLE * pDstBitmap, _BITMAPHANDLE * pSrcBitmap, uint32 uStructSize, int nNewWidth, int nNewHeight, int nBitsPerPixel, uint32 ulFlags) { return LtKrnExports.L_DupBitmapNewDim ((void*) pDstBitmap, (void*) pSrcBitmap, uStructSize, nNewWidth, nNewHeight, nBitsPerPixel, ulFlags); }
	       /// <summary>
	       /// Each of the five void** arguments is an out slot forwarded as is; the wrapper neither
	       /// reads nor writes through them.
	       /// </summary>
	       internal static unsafe void L_GetFilterIOData (void * * ppOpenData, void * * ppReadData, void * * ppWriteData, void * * ppSeekData, void * * ppCloseData) { LtKrnExports.L_GetFilterIOData (ppOpenData, ppReadData, ppWriteData, ppSeekData, ppCloseData); }
	       /// <summary>
	       /// The colour arrives as three separate 32-bit components, unlike
	       /// L_GetNearestPaletteIndex above, which takes a single crColor value.
	       /// </summary>
	       internal static unsafe uint32 L_FindPaletteIndex (tagRGBQUAD * pPalette, uint32 uColors, uint32 uRed, uint32 uGreen, uint32 uBlue) { return LtKrnExports.L_FindPaletteIndex ((void*) pPalette, uColors, uRed, uGreen, uBlue); }
	       /// <summary>
	       /// The compressed buffers are typed as 16-bit units and nLines is a 32-bit count; both
	       /// pointers pass through uncast because their types already match the export.
	       /// </summary>
	       internal static unsafe int L_FlipCompressedBuffer (L_UINT16 * pSrcBuffer, L_UINT16 * pDestBuffer, uint32 nLines) { return LtKrnExports.L_FlipCompressedBuffer (pSrcBuffer, pDestBuffer, nLines); }
	       internal static unsafe int L_FreeDuplicateBitmap (_BITMAPHANDLE * pBitmap, uint32 ulFlags) { return LtKrnExports.L_FreeDuplicateBitmap ((void*) pBitmap, ulFlags); }
	       internal static unsafe void L_FreeGrayParams (_BITMAPHANDLE * pBitmap) { LtKrnExports.L_FreeGrayParams ((void*) pBitmap); }
	       /// <summary>
	       /// The table pointer is returned directly with no cast, because the export already
	       /// yields an L_UINT8*, which is a byte pointer.
	       /// </summary>
	       internal static unsafe L_UINT8 * L_Get1BitOnTable () { return LtKrnExports.L_Get1BitOnTable (); }
	       internal static unsafe int L_GetBitmapColorCountExt (_BITMAPHANDLE * pBitmap, uint32 * puCount, tagRGBQUAD * pColors) { return LtKrnExports.L_GetBitmapColorCountExt ((void*) pBitmap, puCount, (void*) pColors); }
	       /// <summary>
	       /// pbSrcFlip and pnAngle are int out pointers passed through directly, so whatever the
	       /// export stores in them is what the caller reads.
	       /// </summary>
	       internal static unsafe int L_GetChangeViewPerspectiveParams (int nSrcViewPerspective, int nDstViewPerspective, int * pbSrcFlip, int * pnAngle) { return LtKrnExports.L_GetChangeViewPerspectiveParams (nSrcViewPerspective, nDstViewPerspective, pbSrcFlip, pnAngle); }
	       /// <summary>
	       /// Unlike the metafile wrappers, the rectangle here is already typed void*, so it is
	       /// forwarded without a cast.
	       /// </summary>
	       internal static unsafe int L_ChangeRectViewPerspective (int nSrcViewPerspective, int nSrcWidth, int nSrcHeight, int nDestViewPerspective, void * lprc) { return LtKrnExports.L_ChangeRectViewPerspective (nSrcViewPerspective, nSrcWidth, nSrcHeight, nDestViewPerspective, lprc); }
	       internal static int L_GetDefaultXResolution () { return LtKrnExports.L_GetDefaultXResolution (); }
	       internal static int L_GetDefaultYResolution () { return LtKrnExports.L_GetDefaultYResolution (); }
	       /// <summary>
	       /// Four int inputs and three out pointers; pMask16 is uint32* while the other two outs
	       /// are int*, so each must point at storage of its own type.
	       /// </summary>
	       internal static unsafe void L_GetGrayParams (int nSrcBits, int nDestBits, int nLowBit, int nHighBit, int * pValidBits, uint32 * pMask16, int * pShiftRight) { LtKrnExports.L_GetGrayParams (nSrcBits, nDestBits, nLowBit, nHighBit, pValidBits, pMask16, pShiftRight); }
	       internal static unsafe uint32 L_GetPaletteEntries (HPALETTE__ * hPalette, uint32 uStart, uint32 uColors, tagRGBQUAD * pPalette) { return LtKrnExports.L_GetPaletteEntries ((void*) hPalette, uStart, uColors, (void*) pPalette); }
	       internal static unsafe uint32 L_GetBitmapPaletteEntries (_BITMAPHANDLE * pBitmap, uint32 uStart, uint32 uColors, tagRGBQUAD * pPalette) { return LtKrnExports.L_GetBitmapPaletteEntries ((void*) pBitmap, uStart, uColors, (void*) pPalette); }
	       internal static unsafe uint32 L_GetPaletteSize (HPALETTE__ * hPalette) { return LtKrnExports.L_GetPaletteSize ((void*) hPalette); }
	       internal static unsafe int L_GrowBitmapHeap (_BITMAPHANDLE * pBitmap, uint64 uSize) { return LtKrnExports.L_GrowBitmapHeap ((void*) pBitmap, uSize); }
	       internal static unsafe void L_InitGrayParams (_BITMAPHANDLE * pBitmap) { LtKrnExports.L_InitGrayParams ((void*) pBitmap); }
	       internal static unsafe int L_IntChangeBitmapViewPerspective (_BITMAPHANDLE * pDestBitmap, _BITMAPHANDLE * pSrcBitmap, uint32 uStructSize, int ViewPerspective, uint32 uFlags) { return LtKrnExports.L_IntChangeBitmapViewPerspective ((void*) pDestBitmap, (void*) pSrcBitmap, uStructSize, ViewPerspective, uFlags); }
	       internal static unsafe int L_IntFlipBitmap (_BITMAPHANDLE * pBitmap) { return LtKrnExports.L_IntFlipBitmap ((void*) pBitmap); }
	       internal static unsafe tagRGBQUAD * L_IntGetFixedPalette (int nBitsPerPixel) { return (tagRGBQUAD *) LtKrnExports.L_IntGetFixedPalette (nBitsPerPixel); }
	       internal static unsafe tagRGBQUAD * L_IntGetNetscapePalette () { return (tagRGBQUAD *) LtKrnExports.L_IntGetNetscapePalette (); }
	       internal static unsafe int L_IntReverseBitmap (_BITMAPHANDLE * pBitmap) { return LtKrnExports.L_IntReverseBitmap ((void*) pBitmap); }
	       /// <summary>
	       /// The rotation centre is passed as two floats and the fill colour as a 32-bit value;
	       /// nStatusStart and nStatusStop go along with the angle and flags exactly as given.
	       /// </summary>
	       internal static unsafe int L_IntRotateBitmap (_BITMAPHANDLE * pBitmap, int nAngle, uint32 uFlags, uint32 crFill, int nStatusStart, int nStatusStop, float fxCenter, float fyCenter) { return LtKrnExports.L_IntRotateBitmap ((void*) pBitmap, nAngle, uFlags, crFill, nStatusStart, nStatusStop, fxCenter, fyCenter); }
	       internal static unsafe int L_IntFlipBitmapViewPerspective (_BITMAPHANDLE * pBitmap) { return LtKrnExports.L_IntFlipBitmapViewPerspective ((void*) pBitmap); }
	       internal static unsafe int L_IntRotateBitmapViewPerspective (_BITMAPHANDLE * pBitmap, int degrees) { return LtKrnExports.L_IntRotateBitmapViewPerspective ((void*) pBitmap, degrees); }
	       internal static unsafe int L_IntReverseBitmapViewPerspective (_BITMAPHANDLE * pBitmap) { return LtKrnExports.L_IntReverseBitmapViewPerspective ((void*) pBitmap); }
	       /// <summary>
	       /// Width and BitsPerPixel describe the line at pLine and are forwarded with no check of
	       /// their product against the buffer length.
	       /// </summary>
	       internal static unsafe int L_MirrorLine (L_UINT8 * pLine, uint32 Width, int BitsPerPixel) { return LtKrnExports.L_MirrorLine (pLine, Width, BitsPerPixel); }
	       internal static unsafe int L_MirrorFromDIB (_BITMAPHANDLE * pBitmap, uint32 uStructSize, void * hDIB) { return LtKrnExports.L_MirrorFromDIB ((void*) pBitmap, uStructSize, hDIB); }
	       internal static unsafe int L_MirrorCompressedBuffer (L_UINT16 * pSrcBuffer, L_UINT16 * pDestBuffer, uint32 nLines) { return LtKrnExports.L_MirrorCompressedBuffer (pSrcBuffer, pDestBuffer, nLines); }
	       /// <summary>
	       /// The file name is a .NET char*, that is 16-bit units, unlike the sbyte* names taken by
	       /// the A and UTF8 redirected-open wrappers below.
	       /// </summary>
	       internal static unsafe int L_OsDelete (char * pFile) { return LtKrnExports.L_OsDelete (pFile); }
	       internal static unsafe int L_OsSetFileSize (L_HFILE__ * hFile, uint64 uSize) { return LtKrnExports.L_OsSetFileSize ((void*) hFile, uSize); }
	       internal static unsafe int L_OsGetTempName (char * pName) { return LtKrnExports.L_OsGetTempName (pName); }
	       /// <summary>
	       /// Returns an L_HFILE__* reinterpreted from the export's void*; L_OsRead, L_OsReadBig,
	       /// L_OsSeek and L_OsSetFileSize take that same typed handle and cast it back, so the
	       /// handle passes through this class unchanged.
	       /// </summary>
	       internal static unsafe L_HFILE__ * L_OsOpen (char * pFile, int mode, int share, void * pUserData) { return (L_HFILE__ *) LtKrnExports.L_OsOpen (pFile, mode, share, pUserData); }
	       /// <summary>
	       /// L_OsRead caps one request at a 32-bit size and returns a 32-bit count, while
	       /// L_OsReadBig uses 64-bit values for both; pUserData is passed straight through in
	       /// each.
	       /// </summary>
	       internal static unsafe uint32 L_OsRead (L_HFILE__ * fd, L_UINT8 * pBuffer, uint32 nSize, void * pUserData) { return LtKrnExports.L_OsRead ((void*) fd, pBuffer, nSize, pUserData); }
	       internal static unsafe uint64 L_OsReadBig (L_HFILE__ * fd, L_UINT8 * pBuffer, uint64 nSize, void * pUserData) { return LtKrnExports.L_OsReadBig ((void*) fd, pBuffer, nSize, pUserData); }
	       /// <summary>
	       /// pos is a signed 64-bit offset and the result is signed 64-bit too, so a backward move
	       /// such as pos = -16 is forwarded intact; origin is an int passed as given.
	       /// </summary>
	       internal static unsafe int64 L_OsSeek (L_HFILE__ * fd, int64 pos, int origin, void * pUserData) { return LtKrnExports.L_OsSeek ((void*) fd, pos, origin, pUserData); }
	       internal static unsafe int L_PutBitmapRowSegments (_BITMAPHANDLE * pBitmap, L_UINT8 * pBuffer, int nRow, int nCol, uint32 * pSegments, uint32 uSegmentCount, int fPreserveAlpha) { return LtKrnExports.L_PutBitmapRowSegments ((void*) pBitmap, pBuffer, nRow, nCol, pSegments, uSegmentCount, fPreserveAlpha); }
	       internal static unsafe L_HFILE__ * L_RedirectedOpenA (sbyte * pFile, int mode, int share) { return (L_HFILE__ *) LtKrnExports.L_RedirectedOpenA (pFile, mode, share); }
	       internal static unsafe L_HFILE__ * L_RedirectedOpenUTF8 (sbyte * pFile, int mode, int share) { return (L_HFILE__ *) LtKrnExports.L_RedirectedOpenUTF8 (pFile, mode, share); }
	       /// <summary>
	       /// The TempFileOpen variants take L_TCHAR*, which this file aliases to sbyte, so they
	       /// receive 8-bit strings just like the sbyte* parameters of L_RedirectedOpenA.
	       /// </summary>
	       internal static unsafe L_HFILE__ * L_RedirectedTempFileOpenA (L_TCHAR * pFile, int mode, int share) { return (L_HFILE__ *) LtKrnExports.L_RedirectedTempFileOpenA (pFile, mode, share); }
	       internal static unsafe L_HFILE__ * L_RedirectedTempFileOpenUTF8 (L_TCHAR * pFile, int mode, int share) { return (L_HFILE__ *) LtKrnExports.L_RedirectedTempFileOpenUTF8 (pFile, mode, share); }
	       /// <summary>
	       /// The wide copy takes uFlags as uint32, while the A form on the next line declares it
	       /// as int, so the same bit pattern is written as a signed value there.
	       /// </summary>
	       internal static unsafe int L_RedirectedTempFileCopy (wchar_t * pSrcFile, wchar_t * pDstFile, uint32 uFlags) { return LtKrnExports.L_RedirectedTempFileCopy (pSrcFile, pDstFile, uFlags); }
	       internal static unsafe int L_RedirectedTempFileCopyA (sbyte * pSrcFile, sbyte * pDstFile, int uFlags) { return LtKrnExports.L_RedirectedTempFileCopyA (pSrcFile, pDstFile, uFlags); }
	       internal static unsafe int L_RedirectedTempFileDelete (wchar_t * pFile) { return LtKrnExports.L_RedirectedTempFileDelete (pFile); }
	       internal static unsafe int L_RedirectedTempFileDeleteA (sbyte * pFile) { return LtKrnExports.L_RedirectedTempFileDeleteA (pFile); }
	       internal static unsafe int L_CopyFile2 (wchar_t * pExistingFileIO, wchar_t * pNewFile, int bFailIfExists) { return LtKrnExports.L_CopyFile2 (pExistingFileIO, pNewFile, bFailIfExists); }
	       /// <summary>
	       /// Source and destination each come with their own 32-bit count, and the wrapper
	       /// forwards both without comparing them.
	       /// </summary>
	       internal static unsafe int L_UTF8ToUTF8 (sbyte * source, uint32 sourceCount, sbyte * dest, uint32 destCount) { return LtKrnExports.L_UTF8ToUTF8 (source, sourceCount, dest, destCount); }
	       /// <summary>
	       /// Returns an sbyte* straight from the export with no cast; nSourceCount is a 64-bit
	       /// unsigned length.
	       /// </summary>
	       internal static unsafe sbyte * L_CharNextUTF8 (sbyte * pSource, uint64 nSourceCount) { return LtKrnExports.L_CharNextUTF8 (pSource, nSourceCount); }
	       /// <summary>
	       /// These forms take a target width and height for one bitmap, while the Int forms take a
	       /// second bitmap and a struct size instead; the bicubic pair repeats the same split.
	       /// </summary>
	       internal static unsafe int L_ResampleBitmap (_BITMAPHANDLE * pBitmap, int nWidth, int nHeight, uint32 uFlags) { return LtKrnExports.L_ResampleBitmap ((void*) pBitmap, nWidth, nHeight, uFlags); }
	       internal static unsafe int L_ResampleBitmapInt (_BITMAPHANDLE * pBitmap, _BITMAPHANDLE * pNewBitmap, uint32 uStructSize, uint32 uFlags) { return LtKrnExports.L_ResampleBitmapInt ((void*) pBitmap, (void*) pNewBitmap, uStructSize, uFlags); }
	       internal static unsafe int L_BicubicResampleBitmap (_BITMAPHANDLE * pBitmap, int nWidth, int nHeight, uint32 uFlags) { return LtKrnExports.L_BicubicResampleBitmap ((void*) pBitmap, nWidth, nHeight, uFlags); }
	       internal static unsafe int L_BicubicResampleBitmapInt (_BITMAPHANDLE * pBitmap, _BITMAPHANDLE * pNewBitmap, uint32 uStructSize, uint32 uFlags) { return LtKrnExports.L_BicubicResampleBitmapInt ((void*) pBitmap, (void*) pNewBitmap, uStructSize, uFlags); }
	       /// <summary>
	       /// fClockwise is an int flag; source and destination are separate pointers described by
	       /// one width, height and bit depth, and L_RotateBuffer180 on the next line drops the
	       /// direction flag.
	       /// </summary>
	       internal static unsafe int L_RotateBuffer90 (L_UINT8 * pSrcBuffer, L_UINT8 * pDstBuffer, int fClockwise, uint32 uWidth, uint32 uHeight, uint32 uBitsPerPixel) { return LtKrnExports.L_RotateBuffer90 (pSrcBuffer, pDstBuffer, fClockwise, uWidth, uHeight, uBitsPerPixel); }
	       internal static unsafe int L_RotateBuffer180 (L_UINT8 * pSrcBuffer, L_UINT8 * pDstBuffer, uint32 uWidth, uint32 uHeight, uint32 uBitsPerPixel) { return LtKrnExports.L_RotateBuffer180 (pSrcBuffer, pDstBuffer, uWidth, uHeight, uBitsPerPixel); }
	       internal static unsafe int L_TrimBitmapHeap (_BITMAPHANDLE * pBitmap) { return LtKrnExports.L_TrimBitmapHeap ((void*) pBitmap); }
	       /// <summary>
	       /// Setter counterpart of L_GetDefaultXResolution; the export's int result is returned
	       /// unchanged.
	       /// </summary>
	       internal static int L_SetDefaultXResolution (int nXResolution) { return LtKrnExports.L_SetDefaultXResolution (nXResolution); }
	       internal static int L_SetDefaultYResolution (int nYResolution) { return LtKrnExports.L_SetDefaultYResolution (nYResolution); }
	       internal static unsafe uint32 L_SetPaletteEntries (HPALETTE__ * hPalette, uint32 uStart, uint32 uColors, tagRGBQUAD * pPalette) { return LtKrnExports.L_SetPaletteEntries ((void*) hPalette, uStart, uColors, (void*) pPalette); }
	       internal static int L_SinValue (int nAngle) { return LtKrnExports.L_SinValue (nAngle); }
	       internal static uint32 L_SQRT (uint32 ulValue) { return LtKrnExports.L_SQRT (ulValue); }
	       /// <summary>
	       /// pMatchTable is a uint32* forwarded uncast, while the palette is cast from tagRGBQUAD*
	       /// to void*.
	       /// </summary>
	       internal static unsafe int L_StartDitheringExt (_BITMAPHANDLE * pBitmap, tagRGBQUAD * pPalette, uint32 uColors, int nBitsPerPixel, uint32 * pMatchTable) { return LtKrnExports.L_StartDitheringExt ((void*) pBitmap, (void*) pPalette, uColors, nBitsPerPixel, pMatchTable); }
	       /// <summary>
	       /// Forwards eleven arguments in the same order as L_GetResizedScanLine on the next line;
	       /// the two differ only in names and the export they call, and neither returns a value.
	       /// </summary>
	       internal static unsafe void L_ReverseGetResizedScanLine (int BitsPerPixel, uint32 uOutBytes, int x0, int xS, int xr0, int xrS, L_UINT8 * pSrc, L_UINT8 * pDest, int nDestPixelsNeeded, int nDestWidth, int fxEnlarge) { LtKrnExports.L_ReverseGetResizedScanLine (BitsPerPixel, uOutBytes, x0, xS, xr0, xrS, pSrc, pDest, nDestPixelsNeeded, nDestWidth, fxEnlarge); }
	       internal static unsafe void L_GetResizedScanLine (int BitsPerPixel, uint32 uOutBytes, int x0, int xS, int xr0, int xrS, L_UINT8 * pIn, L_UINT8 * pDest, int nDestPixelsNeeded, int nDestWidth, int fxEnlarge) { LtKrnExports.L_GetResizedScanLine (BitsPerPixel, uOutBytes, x0, xS, xr0, xrS, pIn, pDest, nDestPixelsNeeded, nDestWidth, fxEnlarge); }
	       internal static unsafe int L_IsGrayScalePalette (tagRGBQUAD * pPalette, uint32 nColors) { return LtKrnExports.L_IsGrayScalePalette ((void*) pPalette, nColors); }
	       /// <summary>
	       /// fClockwise picks the direction as an int flag, and the status range is forwarded with
	       /// it.
	       /// </summary>
	       internal static unsafe int L_RotateBitmap90 (_BITMAPHANDLE * pBitmap, int fClockwise, int nStatusStart, int nStatusStop) { return LtKrnExports.L_RotateBitmap90 ((void*) pBitmap, fClockwise, nStatusStart, nStatusStop); }
	       internal static uint32 L_GetDefaultDithering () { return LtKrnExports.L_GetDefaultDithering (); }
	       /// <summary>
	       /// pDstName is a destination buffer of 8-bit characters; the wrapper passes it with the
	       /// prefix and does not check its size.
	       /// </summary>
	       internal static unsafe int L_GetTempFileNameA (sbyte * pDstName, sbyte * pPrefix) { return LtKrnExports.L_GetTempFileNameA (pDstName, pPrefix); }
      }
  }  // namespace Leadtools.Internal
