// Stand-in for LtKrnExports, the kernel's bitmap, file, memory and string exports. Only the members that the modules call are here.
// Each records its call (name and arguments, pointers as addresses) in KernelCalls.Log and returns
// KernelCalls.Result (success unless a caller set it), or KernelCalls.PointerResult for a pointer.
namespace Leadtools.Internal
{
    public static unsafe partial class LtKrnExports
    {
        /// <summary>
        /// Each export here only calls KernelCalls, passing its own name and its arguments, with no
        /// other work. Pointer arguments are cast to nint, so only their addresses are logged and
        /// no memory behind them is read or written. Numeric and enum arguments pass unchanged. The
        /// value KernelCalls gives back is cast to the export's declared return type, or dropped
        /// when the export is void, so several exports with different return types can share one
        /// configured result.
        /// </summary>
        public static char* L_A2THelper(sbyte* a0) { return (char*)KernelCalls.RecordPointer("L_A2THelper", (nint)a0); }
        public static void L_A2THelperFree(char* a0) { KernelCalls.Record("L_A2THelperFree", (nint)a0); }
        public static int L_AccessBitmap(void* a0) { return (int)KernelCalls.Record("L_AccessBitmap", (nint)a0); }
        public static int L_AllocBuffer(ulong a0, void** a1) { return (int)KernelCalls.Record("L_AllocBuffer", a0, (nint)a1); }
        public static void* L_AllocHugeMemory(ulong a0, ulong a1) { return (void*)KernelCalls.RecordPointer("L_AllocHugeMemory", a0, a1); }
        public static int L_AllocateBitmap(void* a0, uint a1) { return (int)KernelCalls.Record("L_AllocateBitmap", (nint)a0, a1); }
        public static int L_BicubicResampleBitmap(void* a0, int a1, int a2, uint a3) { return (int)KernelCalls.Record("L_BicubicResampleBitmap", (nint)a0, a1, a2, a3); }
        public static int L_BicubicResampleBitmapInt(void* a0, void* a1, uint a2, uint a3) { return (int)KernelCalls.Record("L_BicubicResampleBitmapInt", (nint)a0, (nint)a1, a2, a3); }
        public static uint L_CalcConvertSize(int a0, int a1, int a2, int a3) { return (uint)KernelCalls.Record("L_CalcConvertSize", a0, a1, a2, a3); }
        public static int L_ChangeBitmapCompression(void* a0, int a1) { return (int)KernelCalls.Record("L_ChangeBitmapCompression", (nint)a0, a1); }
        public static int L_ChangeBitmapHeight(void* a0, int a1) { return (int)KernelCalls.Record("L_ChangeBitmapHeight", (nint)a0, a1); }
        public static int L_ChangeBitmapViewPerspective(void* a0, void* a1, uint a2, int a3) { return (int)KernelCalls.Record("L_ChangeBitmapViewPerspective", (nint)a0, (nint)a1, a2, a3); }
        public static int L_ChangeFromDIB(void* a0, uint a1, void* a2) { return (int)KernelCalls.Record("L_ChangeFromDIB", (nint)a0, a1, (nint)a2); }
        public static int L_ChangeRectViewPerspective(int a0, int a1, int a2, int a3, void* a4) { return (int)KernelCalls.Record("L_ChangeRectViewPerspective", a0, a1, a2, a3, (nint)a4); }
        public static void* L_ChangeToDIB(void* a0, uint a1) { return (void*)KernelCalls.RecordPointer("L_ChangeToDIB", (nint)a0, a1); }
        public static char* L_CharNextUTF16(char* a0, ulong a1) { return (char*)KernelCalls.RecordPointer("L_CharNextUTF16", (nint)a0, a1); }
        public static sbyte* L_CharNextUTF8(sbyte* a0, ulong a1) { return (sbyte*)KernelCalls.RecordPointer("L_CharNextUTF8", (nint)a0, a1); }
        public static int L_ClearBitmap(void* a0) { return (int)KernelCalls.Record("L_ClearBitmap", (nint)a0); }
        public static int L_ClearNegativePixels(void* a0) { return (int)KernelCalls.Record("L_ClearNegativePixels", (nint)a0); }
        public static int L_ColorResBitmapList(void* a0, int a1, uint a2, void* a3, void* a4, uint a5) { return (int)KernelCalls.Record("L_ColorResBitmapList", (nint)a0, a1, a2, (nint)a3, (nint)a4, a5); }
        public static int L_CombineBitmapKrn(_BITMAPHANDLE* a0, int a1, int a2, int a3, int a4, _BITMAPHANDLE* a5, int a6, int a7, uint a8) { return (int)KernelCalls.Record("L_CombineBitmapKrn", (nint)a0, a1, a2, a3, a4, (nint)a5, a6, a7, a8); }
        public static int L_CompareBitmapToPalette(void* a0, void* a1, uint a2) { return (int)KernelCalls.Record("L_CompareBitmapToPalette", (nint)a0, (nint)a1, a2); }
        public static int L_CompressRow(ushort* a0, byte* a1, int a2, int a3) { return (int)KernelCalls.Record("L_CompressRow", (nint)a0, (nint)a1, a2, a3); }
        public static int L_CompressRows(ushort* a0, byte* a1, uint a2, uint a3) { return (int)KernelCalls.Record("L_CompressRows", (nint)a0, (nint)a1, a2, a3); }
        public static int L_ConvertBuffer(byte* a0, int a1, int a2, int a3, int a4, int a5, void* a6, void* a7) { return (int)KernelCalls.Record("L_ConvertBuffer", (nint)a0, a1, a2, a3, a4, a5, (nint)a6, (nint)a7); }
        public static int L_ConvertBufferExt(byte* a0, int a1, int a2, int a3, int a4, int a5, void* a6, void* a7, uint a8, int a9, int a10) { return (int)KernelCalls.Record("L_ConvertBufferExt", (nint)a0, a1, a2, a3, a4, a5, (nint)a6, (nint)a7, a8, a9, a10); }
        public static int L_ConvertFromDIB(void* a0, uint a1, void* a2, byte* a3) { return (int)KernelCalls.Record("L_ConvertFromDIB", (nint)a0, a1, (nint)a2, (nint)a3); }
        public static void L_ConvertFromPremultipliedAlpha(int a0, byte* a1, uint a2) { KernelCalls.Record("L_ConvertFromPremultipliedAlpha", a0, (nint)a1, a2); }
        public static void* L_ConvertToDIB(void* a0, uint a1) { return (void*)KernelCalls.RecordPointer("L_ConvertToDIB", (nint)a0, a1); }
        public static void L_ConvertToPremultipliedAlpha(int a0, byte* a1, uint a2) { KernelCalls.Record("L_ConvertToPremultipliedAlpha", a0, (nint)a1, a2); }
        public static int L_CopyBitmap(void* a0, void* a1, uint a2) { return (int)KernelCalls.Record("L_CopyBitmap", (nint)a0, (nint)a1, a2); }
        public static int L_CopyBitmap2(void* a0, void* a1, uint a2, uint a3) { return (int)KernelCalls.Record("L_CopyBitmap2", (nint)a0, (nint)a1, a2, a3); }
        public static int L_CopyBitmapData(void* a0, void* a1) { return (int)KernelCalls.Record("L_CopyBitmapData", (nint)a0, (nint)a1); }
        public static int L_CopyBitmapHandle(void* a0, void* a1, uint a2) { return (int)KernelCalls.Record("L_CopyBitmapHandle", (nint)a0, (nint)a1, a2); }
        public static int L_CopyBitmapListItems(void** a0, void* a1, uint a2, uint a3) { return (int)KernelCalls.Record("L_CopyBitmapListItems", (nint)a0, (nint)a1, a2, a3); }
        public static int L_CopyBitmapPalette(void* a0, void* a1) { return (int)KernelCalls.Record("L_CopyBitmapPalette", (nint)a0, (nint)a1); }
        public static int L_CopyBitmapRect(void* a0, void* a1, uint a2, int a3, int a4, uint a5, uint a6) { return (int)KernelCalls.Record("L_CopyBitmapRect", (nint)a0, (nint)a1, a2, a3, a4, a5, a6); }
        public static int L_CopyBitmapRect2(void* a0, void* a1, uint a2, int a3, int a4, uint a5, uint a6, uint a7) { return (int)KernelCalls.Record("L_CopyBitmapRect2", (nint)a0, (nint)a1, a2, a3, a4, a5, a6, a7); }
        public static int L_CopyFile(char* a0, char* a1, int a2) { return (int)KernelCalls.Record("L_CopyFile", (nint)a0, (nint)a1, a2); }
        public static int L_CopyFile2(char* a0, char* a1, int a2) { return (int)KernelCalls.Record("L_CopyFile2", (nint)a0, (nint)a1, a2); }
        public static int L_CopyGrayParams(void* a0, void* a1, int a2) { return (int)KernelCalls.Record("L_CopyGrayParams", (nint)a0, (nint)a1, a2); }
        public static int L_CopyPlaybackParms(void* a0, void* a1) { return (int)KernelCalls.Record("L_CopyPlaybackParms", (nint)a0, (nint)a1); }
        public static int L_CosValue(int a0) { return (int)KernelCalls.Record("L_CosValue", a0); }
        public static int L_CreateBitmap(void* a0, uint a1, uint a2, uint a3, uint a4, uint a5, uint a6, void* a7, uint a8, byte* a9, ulong a10) { return (int)KernelCalls.Record("L_CreateBitmap", (nint)a0, a1, a2, a3, a4, a5, a6, (nint)a7, a8, (nint)a9, a10); }
        public static int L_CreateBitmapFixedPalette(void* a0) { return (int)KernelCalls.Record("L_CreateBitmapFixedPalette", (nint)a0); }
        public static int L_CreateBitmapGrayPalette(void* a0) { return (int)KernelCalls.Record("L_CreateBitmapGrayPalette", (nint)a0); }
        public static int L_CreateBitmapList(void** a0) { return (int)KernelCalls.Record("L_CreateBitmapList", (nint)a0); }
        public static int L_CreateBitmapListOptPal(void* a0, void* a1, uint* a2, uint** a3, int* a4) { return (int)KernelCalls.Record("L_CreateBitmapListOptPal", (nint)a0, (nint)a1, (nint)a2, (nint)a3, (nint)a4); }
        public static void* L_CreateFixedPalette(uint a0) { return (void*)KernelCalls.RecordPointer("L_CreateFixedPalette", a0); }
        public static void* L_CreateGrayPalette(uint a0) { return (void*)KernelCalls.RecordPointer("L_CreateGrayPalette", a0); }
        public static void* L_CreateHugeMemoryFromPtr(byte* a0, ulong a1, int a2) { return (void*)KernelCalls.RecordPointer("L_CreateHugeMemoryFromPtr", (nint)a0, a1, a2); }
        public static void* L_CreateLeadDC(_BITMAPHANDLE* a0) { return (void*)KernelCalls.RecordPointer("L_CreateLeadDC", (nint)a0); }
        public static void* L_CreateNewPalette(void* a0, uint a1) { return (void*)KernelCalls.RecordPointer("L_CreateNewPalette", (nint)a0, a1); }
        public static void* L_CreateSystemPalette() { return (void*)KernelCalls.RecordPointer("L_CreateSystemPalette"); }
        public static uint* L_CreateUserMatchTable(void* a0, uint a1) { return (uint*)KernelCalls.RecordPointer("L_CreateUserMatchTable", (nint)a0, a1); }
        public static void L_DebugLoadLib(int a0) { KernelCalls.Record("L_DebugLoadLib", a0); }
        public static int L_DefaultDithering(uint a0) { return (int)KernelCalls.Record("L_DefaultDithering", a0); }
        public static int L_DeleteBitmapListItems(void* a0, uint a1, uint a2) { return (int)KernelCalls.Record("L_DeleteBitmapListItems", (nint)a0, a1, a2); }
        public static int L_DeleteLeadDC(HDC__* a0) { return (int)KernelCalls.Record("L_DeleteLeadDC", (nint)a0); }
        public static int L_DeleteLeadRgn(void* a0) { return (int)KernelCalls.Record("L_DeleteLeadRgn", (nint)a0); }
        public static int L_DeleteTempFile(char* a0) { return (int)KernelCalls.Record("L_DeleteTempFile", (nint)a0); }
        public static int L_DeleteTempFileA(sbyte* a0) { return (int)KernelCalls.Record("L_DeleteTempFileA", (nint)a0); }
        public static int L_DeleteTempFileUTF8(sbyte* a0) { return (int)KernelCalls.Record("L_DeleteTempFileUTF8", (nint)a0); }
        public static int L_DestroyBitmapList(void* a0) { return (int)KernelCalls.Record("L_DestroyBitmapList", (nint)a0); }
        public static int L_DitherLine(void* a0, byte* a1, byte* a2) { return (int)KernelCalls.Record("L_DitherLine", (nint)a0, (nint)a1, (nint)a2); }
        public static int L_DrawAddUserFontFromFile(char* a0) { return (int)KernelCalls.Record("L_DrawAddUserFontFromFile", (nint)a0); }
        public static int L_DrawAddUserFontFromMemory(byte* a0, uint a1) { return (int)KernelCalls.Record("L_DrawAddUserFontFromMemory", (nint)a0, a1); }
        public static int L_DrawClearUserFonts() { return (int)KernelCalls.Record("L_DrawClearUserFonts"); }
        public static int L_DupBitmapNewDim(void* a0, void* a1, uint a2, int a3, int a4, int a5, uint a6) { return (int)KernelCalls.Record("L_DupBitmapNewDim", (nint)a0, (nint)a1, a2, a3, a4, a5, a6); }
        public static void* L_DupBitmapPalette(void* a0) { return (void*)KernelCalls.RecordPointer("L_DupBitmapPalette", (nint)a0); }
        public static void* L_DupPalette(void* a0) { return (void*)KernelCalls.RecordPointer("L_DupPalette", (nint)a0); }
        public static int L_ExpandRow(ushort* a0, byte* a1, uint a2, int a3) { return (int)KernelCalls.Record("L_ExpandRow", (nint)a0, (nint)a1, a2, a3); }
        public static int L_ExpandRows(ushort* a0, byte* a1, uint a2, uint a3) { return (int)KernelCalls.Record("L_ExpandRows", (nint)a0, (nint)a1, a2, a3); }
        public static int L_FileExists(char* a0) { return (int)KernelCalls.Record("L_FileExists", (nint)a0); }
        public static int L_FileExistsUTF8(sbyte* a0) { return (int)KernelCalls.Record("L_FileExistsUTF8", (nint)a0); }
        public static int L_FillBitmap(void* a0, uint a1) { return (int)KernelCalls.Record("L_FillBitmap", (nint)a0, a1); }
        public static int L_FillBitmap2(void* a0, uint a1, byte a2) { return (int)KernelCalls.Record("L_FillBitmap2", (nint)a0, a1, a2); }
        public static uint L_FindPaletteIndex(void* a0, uint a1, uint a2, uint a3, uint a4) { return (uint)KernelCalls.Record("L_FindPaletteIndex", (nint)a0, a1, a2, a3, a4); }
        public static int L_FlipBitmap(void* a0) { return (int)KernelCalls.Record("L_FlipBitmap", (nint)a0); }
        public static int L_FlipBitmapViewPerspective(void* a0) { return (int)KernelCalls.Record("L_FlipBitmapViewPerspective", (nint)a0); }
        public static int L_FlipCompressedBuffer(ushort* a0, ushort* a1, uint a2) { return (int)KernelCalls.Record("L_FlipCompressedBuffer", (nint)a0, (nint)a1, a2); }
        public static void L_FreeBitmap(void* a0) { KernelCalls.Record("L_FreeBitmap", (nint)a0); }
        public static void L_FreeBuffer(void* a0) { KernelCalls.Record("L_FreeBuffer", (nint)a0); }
        public static int L_FreeDuplicateBitmap(void* a0, uint a1) { return (int)KernelCalls.Record("L_FreeDuplicateBitmap", (nint)a0, a1); }
        public static void L_FreeGrayParams(void* a0) { KernelCalls.Record("L_FreeGrayParams", (nint)a0); }
        public static int L_FreeUserMatchTable(uint* a0) { return (int)KernelCalls.Record("L_FreeUserMatchTable", (nint)a0); }
        public static byte* L_Get1BitOnTable() { return (byte*)KernelCalls.RecordPointer("L_Get1BitOnTable"); }
        public static int L_GetBitmapAlpha(_BITMAPHANDLE* a0, _BITMAPHANDLE* a1, uint a2) { return (int)KernelCalls.Record("L_GetBitmapAlpha", (nint)a0, (nint)a1, a2); }
        public static int L_GetBitmapColorCountExt(void* a0, uint* a1, void* a2) { return (int)KernelCalls.Record("L_GetBitmapColorCountExt", (nint)a0, (nint)a1, (nint)a2); }
        public static int L_GetBitmapColors(void* a0, int a1, int a2, void* a3) { return (int)KernelCalls.Record("L_GetBitmapColors", (nint)a0, a1, a2, (nint)a3); }
        public static int L_GetBitmapListCount(void* a0, uint* a1) { return (int)KernelCalls.Record("L_GetBitmapListCount", (nint)a0, (nint)a1); }
        public static int L_GetBitmapListItem(void* a0, uint a1, void* a2, uint a3) { return (int)KernelCalls.Record("L_GetBitmapListItem", (nint)a0, a1, (nint)a2, a3); }
        public static int L_GetBitmapMemoryInfo(_BITMAPHANDLE* a0, uint* a1, long* a2, uint* a3, uint* a4, uint* a5, uint* a6) { return (int)KernelCalls.Record("L_GetBitmapMemoryInfo", (nint)a0, (nint)a1, (nint)a2, (nint)a3, (nint)a4, (nint)a5, (nint)a6); }
        public static uint L_GetBitmapPaletteEntries(void* a0, uint a1, uint a2, void* a3) { return (uint)KernelCalls.Record("L_GetBitmapPaletteEntries", (nint)a0, a1, a2, (nint)a3); }
        public static long L_GetBitmapRow(void* a0, byte* a1, int a2, ulong a3) { return (long)KernelCalls.Record("L_GetBitmapRow", (nint)a0, (nint)a1, a2, a3); }
        public static long L_GetBitmapRowCol(void* a0, byte* a1, int a2, int a3, ulong a4) { return (long)KernelCalls.Record("L_GetBitmapRowCol", (nint)a0, (nint)a1, a2, a3, a4); }
        public static long L_GetBitmapRowColCompressed(void* a0, byte* a1, ushort* a2, int a3, int a4, ulong a5) { return (long)KernelCalls.Record("L_GetBitmapRowColCompressed", (nint)a0, (nint)a1, (nint)a2, a3, a4, a5); }
        public static int L_GetBitmapRowCompressed(void* a0, byte* a1, ushort* a2, uint a3, uint a4) { return (int)KernelCalls.Record("L_GetBitmapRowCompressed", (nint)a0, (nint)a1, (nint)a2, a3, a4); }
        public static int L_GetChangeViewPerspectiveParams(int a0, int a1, int* a2, int* a3) { return (int)KernelCalls.Record("L_GetChangeViewPerspectiveParams", a0, a1, (nint)a2, (nint)a3); }
        public static uint L_GetDefaultDithering() { return (uint)KernelCalls.Record("L_GetDefaultDithering"); }
        public static int L_GetDefaultMemoryType(uint* a0) { return (int)KernelCalls.Record("L_GetDefaultMemoryType", (nint)a0); }
        public static int L_GetDefaultXResolution() { return (int)KernelCalls.Record("L_GetDefaultXResolution"); }
        public static int L_GetDefaultYResolution() { return (int)KernelCalls.Record("L_GetDefaultYResolution"); }
        public static int L_GetDisDispatch(void* a0) { return (int)KernelCalls.Record("L_GetDisDispatch", (nint)a0); }
        public static void L_GetFilterIOData(void** a0, void** a1, void** a2, void** a3, void** a4) { KernelCalls.Record("L_GetFilterIOData", (nint)a0, (nint)a1, (nint)a2, (nint)a3, (nint)a4); }
        public static int L_GetFixedPalette(void* a0, int a1) { return (int)KernelCalls.Record("L_GetFixedPalette", (nint)a0, a1); }
        public static void L_GetGrayParams(int a0, int a1, int a2, int a3, int* a4, uint* a5, int* a6) { KernelCalls.Record("L_GetGrayParams", a0, a1, a2, a3, (nint)a4, (nint)a5, (nint)a6); }
        public static uint L_GetLanguage() { return (uint)KernelCalls.Record("L_GetLanguage"); }
        public static int L_GetLibFullPath(char* a0, char* a1, uint a2) { return (int)KernelCalls.Record("L_GetLibFullPath", (nint)a0, (nint)a1, a2); }
        public static void L_GetLibIdFromErrorCode(int a0, uint* a1, int* a2) { KernelCalls.Record("L_GetLibIdFromErrorCode", a0, (nint)a1, (nint)a2); }
        public static int L_GetLibName(uint a0, int a1, int a2, char* a3, uint a4) { return (int)KernelCalls.Record("L_GetLibName", a0, a1, a2, (nint)a3, a4); }
        public static void L_GetMemoryThresholds(int* a0, long* a1, long* a2, int* a3, int* a4) { KernelCalls.Record("L_GetMemoryThresholds", (nint)a0, (nint)a1, (nint)a2, (nint)a3, (nint)a4); }
        public static uint L_GetNearestPaletteIndex(void* a0, uint a1) { return (uint)KernelCalls.Record("L_GetNearestPaletteIndex", (nint)a0, a1); }
        public static int L_GetOverlayAttributes(_BITMAPHANDLE* a0, int a1, _OVERLAYATTRIBUTES* a2, uint a3, uint a4) { return (int)KernelCalls.Record("L_GetOverlayAttributes", (nint)a0, a1, (nint)a2, a3, a4); }
        public static int L_GetOverlayBitmap(_BITMAPHANDLE* a0, int a1, _BITMAPHANDLE* a2, uint a3, uint a4) { return (int)KernelCalls.Record("L_GetOverlayBitmap", (nint)a0, a1, (nint)a2, a3, a4); }
        public static int L_GetOverlayCount(_BITMAPHANDLE* a0, uint* a1, uint a2) { return (int)KernelCalls.Record("L_GetOverlayCount", (nint)a0, (nint)a1, a2); }
        public static uint L_GetPaletteEntries(void* a0, uint a1, uint a2, void* a3) { return (uint)KernelCalls.Record("L_GetPaletteEntries", (nint)a0, a1, a2, (nint)a3); }
        public static uint L_GetPaletteSize(void* a0) { return (uint)KernelCalls.Record("L_GetPaletteSize", (nint)a0); }
        public static uint L_GetPixelColor(void* a0, int a1, int a2) { return (uint)KernelCalls.Record("L_GetPixelColor", (nint)a0, a1, a2); }
        public static int L_GetPixelData(void* a0, void* a1, int a2, int a3, ulong a4) { return (int)KernelCalls.Record("L_GetPixelData", (nint)a0, (nint)a1, a2, a3, a4); }
        public static int L_GetResizedRowCol(void* a0, byte* a1, int a2, int a3, ulong a4) { return (int)KernelCalls.Record("L_GetResizedRowCol", (nint)a0, (nint)a1, a2, a3, a4); }
        public static void L_GetResizedScanLine(int a0, uint a1, int a2, int a3, int a4, int a5, byte* a6, byte* a7, int a8, int a9, int a10) { KernelCalls.Record("L_GetResizedScanLine", a0, a1, a2, a3, a4, a5, (nint)a6, (nint)a7, a8, a9, a10); }
        public static int L_GetResourceDirectory(L_LEADResourceDirectory a0, char* a1, int a2) { return (int)KernelCalls.Record("L_GetResourceDirectory", a0, (nint)a1, a2); }
        public static int L_GetResourceDirectoryA(L_LEADResourceDirectory a0, sbyte* a1, int a2) { return (int)KernelCalls.Record("L_GetResourceDirectoryA", a0, (nint)a1, a2); }
        public static int L_GetTempDirectory(char* a0, ulong a1) { return (int)KernelCalls.Record("L_GetTempDirectory", (nint)a0, a1); }
        public static int L_GetTempDirectoryA(sbyte* a0, ulong a1) { return (int)KernelCalls.Record("L_GetTempDirectoryA", (nint)a0, a1); }
        public static L_TEMPFILEMODE L_GetTempFileMode() { return (L_TEMPFILEMODE)KernelCalls.Record("L_GetTempFileMode"); }
        public static int L_GetTempFileName(char* a0, char* a1) { return (int)KernelCalls.Record("L_GetTempFileName", (nint)a0, (nint)a1); }
        public static int L_GetTempFileName2(char* a0, char* a1, char* a2) { return (int)KernelCalls.Record("L_GetTempFileName2", (nint)a0, (nint)a1, (nint)a2); }
        public static int L_GetTempFileName2A(sbyte* a0, sbyte* a1, sbyte* a2) { return (int)KernelCalls.Record("L_GetTempFileName2A", (nint)a0, (nint)a1, (nint)a2); }
        public static int L_GetTempFileName2UTF8(sbyte* a0, sbyte* a1, sbyte* a2) { return (int)KernelCalls.Record("L_GetTempFileName2UTF8", (nint)a0, (nint)a1, (nint)a2); }
        public static int L_GetTempFileName3(char* a0, ulong a1, char* a2, char* a3) { return (int)KernelCalls.Record("L_GetTempFileName3", (nint)a0, a1, (nint)a2, (nint)a3); }
        public static int L_GetTempFileName3UTF8(sbyte* a0, ulong a1, sbyte* a2, sbyte* a3) { return (int)KernelCalls.Record("L_GetTempFileName3UTF8", (nint)a0, a1, (nint)a2, (nint)a3); }
        public static int L_GetTempFileName4(char* a0, char* a1, ulong a2, L_TEMPFILEMODE a3, char* a4, char* a5) { return (int)KernelCalls.Record("L_GetTempFileName4", (nint)a0, (nint)a1, a2, a3, (nint)a4, (nint)a5); }
        public static int L_GetTempFileName4UTF8(sbyte* a0, sbyte* a1, ulong a2, L_TEMPFILEMODE a3, sbyte* a4, sbyte* a5) { return (int)KernelCalls.Record("L_GetTempFileName4UTF8", (nint)a0, (nint)a1, a2, a3, (nint)a4, (nint)a5); }
        public static int L_GetTempFileNameA(sbyte* a0, sbyte* a1) { return (int)KernelCalls.Record("L_GetTempFileNameA", (nint)a0, (nint)a1); }
        public static int L_GetTempFileNameUTF8(sbyte* a0, sbyte* a1) { return (int)KernelCalls.Record("L_GetTempFileNameUTF8", (nint)a0, (nint)a1); }
        public static int L_GetUniqueRedirectFileName(char* a0, uint a1) { return (int)KernelCalls.Record("L_GetUniqueRedirectFileName", (nint)a0, a1); }
        public static int L_GetUniqueRedirectFileNameA(sbyte* a0, uint a1) { return (int)KernelCalls.Record("L_GetUniqueRedirectFileNameA", (nint)a0, a1); }
        public static void L_Gray32To16(int a0, uint* a1, ushort* a2, uint a3, int a4, long a5, long a6) { KernelCalls.Record("L_Gray32To16", a0, (nint)a1, (nint)a2, a3, a4, a5, a6); }
        public static void L_Gray32To8(int a0, uint* a1, byte* a2, uint a3, int a4, long a5, long a6) { KernelCalls.Record("L_Gray32To8", a0, (nint)a1, (nint)a2, a3, a4, a5, a6); }
        public static int L_GrayScaleBitmap(void* a0, int a1) { return (int)KernelCalls.Record("L_GrayScaleBitmap", (nint)a0, a1); }
        public static int L_GrowBitmapHeap(void* a0, ulong a1) { return (int)KernelCalls.Record("L_GrowBitmapHeap", (nint)a0, a1); }
        public static int L_HasExpired() { return (int)KernelCalls.Record("L_HasExpired"); }
        public static int L_HasLUT(_BITMAPHANDLE* a0) { return (int)KernelCalls.Record("L_HasLUT", (nint)a0); }
        public static void L_HeapFree(void* a0, ulong a1) { KernelCalls.Record("L_HeapFree", (nint)a0, a1); }
        public static void* L_HeapInit(ulong a0) { return (void*)KernelCalls.RecordPointer("L_HeapInit", a0); }
        public static void L_HeapTerm(void* a0) { KernelCalls.Record("L_HeapTerm", (nint)a0); }
        public static int L_InitBitmap(void* a0, uint a1, int a2, int a3, int a4) { return (int)KernelCalls.Record("L_InitBitmap", (nint)a0, a1, a2, a3, a4); }
        public static void L_InitGrayParams(void* a0) { KernelCalls.Record("L_InitGrayParams", (nint)a0); }
        public static int L_InsertBitmapListItem(void* a0, uint a1, void* a2) { return (int)KernelCalls.Record("L_InsertBitmapListItem", (nint)a0, a1, (nint)a2); }
        public static int L_IntAutoFixBitmapResolution(uint a0, uint a1, int a2, int a3, int* a4, int* a5) { return (int)KernelCalls.Record("L_IntAutoFixBitmapResolution", a0, a1, a2, a3, (nint)a4, (nint)a5); }
        public static int L_IntChangeBitmapViewPerspective(void* a0, void* a1, uint a2, int a3, uint a4) { return (int)KernelCalls.Record("L_IntChangeBitmapViewPerspective", (nint)a0, (nint)a1, a2, a3, a4); }
        public static int L_IntCheckShutdown() { return (int)KernelCalls.Record("L_IntCheckShutdown"); }
        public static int L_IntCopyFile(char* a0, char* a1, uint a2) { return (int)KernelCalls.Record("L_IntCopyFile", (nint)a0, (nint)a1, a2); }
        public static int L_IntFlipBitmap(void* a0) { return (int)KernelCalls.Record("L_IntFlipBitmap", (nint)a0); }
        public static int L_IntFlipBitmapViewPerspective(void* a0) { return (int)KernelCalls.Record("L_IntFlipBitmapViewPerspective", (nint)a0); }
        public static int L_IntFlushStartupBuffers(uint a0) { return (int)KernelCalls.Record("L_IntFlushStartupBuffers", a0); }
        public static void* L_IntGetFixedPalette(int a0) { return (void*)KernelCalls.RecordPointer("L_IntGetFixedPalette", a0); }
        public static ulong L_IntGetMaximumConventionalMemorySize(int a0) { return (ulong)KernelCalls.Record("L_IntGetMaximumConventionalMemorySize", a0); }
        public static int L_IntGetMinMaxValGray(_BITMAPHANDLE* a0, long* a1, long* a2) { return (int)KernelCalls.Record("L_IntGetMinMaxValGray", (nint)a0, (nint)a1, (nint)a2); }
        public static void* L_IntGetNetscapePalette() { return (void*)KernelCalls.RecordPointer("L_IntGetNetscapePalette"); }
        public static int L_IntGetShutdownData(void* a0, uint a1) { return (int)KernelCalls.Record("L_IntGetShutdownData", (nint)a0, a1); }
        // The expiry-date export: recorded, but it always refuses and writes no date.
        public static int L_IntInitLEADTOOLSData(int* a0, int* a1, int* a2, int a3) { KernelCalls.Record("L_IntInitLEADTOOLSData", (nint)a0, (nint)a1, (nint)a2, a3); return -1; }
        public static int L_IntIsGrayScaleBitmap(void* a0, int a1) { return (int)KernelCalls.Record("L_IntIsGrayScaleBitmap", (nint)a0, a1); }
        public static int L_IntReverseBitmap(void* a0) { return (int)KernelCalls.Record("L_IntReverseBitmap", (nint)a0); }
        public static int L_IntReverseBitmapViewPerspective(void* a0) { return (int)KernelCalls.Record("L_IntReverseBitmapViewPerspective", (nint)a0); }
        public static int L_IntRotateBitmap(void* a0, int a1, uint a2, uint a3, int a4, int a5, float a6, float a7) { return (int)KernelCalls.Record("L_IntRotateBitmap", (nint)a0, a1, a2, a3, a4, a5, a6, a7); }
        public static int L_IntRotateBitmapViewPerspective(void* a0, int a1) { return (int)KernelCalls.Record("L_IntRotateBitmapViewPerspective", (nint)a0, a1); }
        public static void L_IntShutdown2(uint a0) { KernelCalls.Record("L_IntShutdown2", a0); }
        public static int L_IntStartupBuffers(void* a0, uint a1) { return (int)KernelCalls.Record("L_IntStartupBuffers", (nint)a0, a1); }
        public static int L_IsDeveloperMode() { return (int)KernelCalls.Record("L_IsDeveloperMode"); }
        public static int L_IsGrayScaleBitmap(void* a0) { return (int)KernelCalls.Record("L_IsGrayScaleBitmap", (nint)a0); }
        public static int L_IsGrayScalePalette(void* a0, uint a1) { return (int)KernelCalls.Record("L_IsGrayScalePalette", (nint)a0, a1); }
        public static int L_IsMissingFile(char* a0) { return (int)KernelCalls.Record("L_IsMissingFile", (nint)a0); }
        public static int L_IsSupportLocked(uint a0) { return (int)KernelCalls.Record("L_IsSupportLocked", a0); }
        public static int L_KernelHasExpired() { return (int)KernelCalls.Record("L_KernelHasExpired"); }
        public static int L_KrnSizeBitmapRgn(void* a0, int a1, int a2) { return (int)KernelCalls.Record("L_KrnSizeBitmapRgn", (nint)a0, a1, a2); }
        public static int L_Krn_MLCreateEngine(char* a0, void** a1) { return (int)KernelCalls.Record("L_Krn_MLCreateEngine", (nint)a0, (nint)a1); }
        public static int L_Krn_MLCreateEngineFromMemory(byte* a0, uint a1, void** a2) { return (int)KernelCalls.Record("L_Krn_MLCreateEngineFromMemory", (nint)a0, a1, (nint)a2); }
        public static int L_Krn_MLDestroyEngine(void* a0) { return (int)KernelCalls.Record("L_Krn_MLDestroyEngine", (nint)a0); }
        public static int L_ManageMemory(L_MEMORY_COMMAND a0, ulong a1, ulong* a2) { return (int)KernelCalls.Record("L_ManageMemory", a0, a1, (nint)a2); }
        public static int L_MirrorCompressedBuffer(ushort* a0, ushort* a1, uint a2) { return (int)KernelCalls.Record("L_MirrorCompressedBuffer", (nint)a0, (nint)a1, a2); }
        public static int L_MirrorFromDIB(void* a0, uint a1, void* a2) { return (int)KernelCalls.Record("L_MirrorFromDIB", (nint)a0, a1, (nint)a2); }
        public static int L_MirrorLine(byte* a0, uint a1, int a2) { return (int)KernelCalls.Record("L_MirrorLine", (nint)a0, a1, a2); }
        public static int L_MoveBitmapListItems(void** a0, void* a1, uint a2, uint a3) { return (int)KernelCalls.Record("L_MoveBitmapListItems", (nint)a0, (nint)a1, a2, a3); }
        public static int L_MoveFileEx(char* a0, char* a1, uint a2) { return (int)KernelCalls.Record("L_MoveFileEx", (nint)a0, (nint)a1, a2); }
        public static int L_OsClose(void* a0, void* a1) { return (int)KernelCalls.Record("L_OsClose", (nint)a0, (nint)a1); }
        public static void* L_OsCreat(char* a0, int a1) { return (void*)KernelCalls.RecordPointer("L_OsCreat", (nint)a0, a1); }
        public static int L_OsDelete(char* a0) { return (int)KernelCalls.Record("L_OsDelete", (nint)a0); }
        public static int L_OsGetLastError(int a0) { return (int)KernelCalls.Record("L_OsGetLastError", a0); }
        public static int L_OsGetTempName(char* a0) { return (int)KernelCalls.Record("L_OsGetTempName", (nint)a0); }
        public static void* L_OsOpen(char* a0, int a1, int a2, void* a3) { return (void*)KernelCalls.RecordPointer("L_OsOpen", (nint)a0, a1, a2, (nint)a3); }
        public static uint L_OsRead(void* a0, byte* a1, uint a2, void* a3) { return (uint)KernelCalls.Record("L_OsRead", (nint)a0, (nint)a1, a2, (nint)a3); }
        public static ulong L_OsReadBig(void* a0, byte* a1, ulong a2, void* a3) { return (ulong)KernelCalls.Record("L_OsReadBig", (nint)a0, (nint)a1, a2, (nint)a3); }
        public static long L_OsSeek(void* a0, long a1, int a2, void* a3) { return (long)KernelCalls.Record("L_OsSeek", (nint)a0, a1, a2, (nint)a3); }
        public static int L_OsSetFileSize(void* a0, ulong a1) { return (int)KernelCalls.Record("L_OsSetFileSize", (nint)a0, a1); }
        public static uint L_OsWrite(void* a0, byte* a1, uint a2, void* a3) { return (uint)KernelCalls.Record("L_OsWrite", (nint)a0, (nint)a1, a2, (nint)a3); }
        public static ulong L_OsWriteBig(void* a0, byte* a1, ulong a2, void* a3) { return (ulong)KernelCalls.Record("L_OsWriteBig", (nint)a0, (nint)a1, a2, (nint)a3); }
        public static int L_PadPixelData(byte* a0, int a1, int a2, int a3, int a4, int a5) { return (int)KernelCalls.Record("L_PadPixelData", (nint)a0, a1, a2, a3, a4, a5); }
        public static int L_PointFromBitmap(void* a0, int a1, int* a2, int* a3) { return (int)KernelCalls.Record("L_PointFromBitmap", (nint)a0, a1, (nint)a2, (nint)a3); }
        public static int L_PointToBitmap(void* a0, int a1, int* a2, int* a3) { return (int)KernelCalls.Record("L_PointToBitmap", (nint)a0, a1, (nint)a2, (nint)a3); }
        public static int L_PutBitmapColors(void* a0, int a1, int a2, void* a3) { return (int)KernelCalls.Record("L_PutBitmapColors", (nint)a0, a1, a2, (nint)a3); }
        public static long L_PutBitmapRow(void* a0, byte* a1, int a2, ulong a3) { return (long)KernelCalls.Record("L_PutBitmapRow", (nint)a0, (nint)a1, a2, a3); }
        public static long L_PutBitmapRowCol(void* a0, byte* a1, int a2, int a3, ulong a4) { return (long)KernelCalls.Record("L_PutBitmapRowCol", (nint)a0, (nint)a1, a2, a3, a4); }
        public static long L_PutBitmapRowColCompressed(void* a0, byte* a1, ushort* a2, int a3, int a4, uint a5) { return (long)KernelCalls.Record("L_PutBitmapRowColCompressed", (nint)a0, (nint)a1, (nint)a2, a3, a4, a5); }
        public static int L_PutBitmapRowCompressed(void* a0, byte* a1, ushort* a2, uint a3, uint a4) { return (int)KernelCalls.Record("L_PutBitmapRowCompressed", (nint)a0, (nint)a1, (nint)a2, a3, a4); }
        public static int L_PutBitmapRowSegments(void* a0, byte* a1, int a2, int a3, uint* a4, uint a5, int a6) { return (int)KernelCalls.Record("L_PutBitmapRowSegments", (nint)a0, (nint)a1, a2, a3, (nint)a4, a5, a6); }
        public static int L_PutPixelColor(void* a0, int a1, int a2, uint a3) { return (int)KernelCalls.Record("L_PutPixelColor", (nint)a0, a1, a2, a3); }
        public static int L_PutPixelData(void* a0, void* a1, int a2, int a3, ulong a4) { return (int)KernelCalls.Record("L_PutPixelData", (nint)a0, (nint)a1, a2, a3, a4); }
        public static int L_RectFromBitmap(void* a0, int a1, void* a2) { return (int)KernelCalls.Record("L_RectFromBitmap", (nint)a0, a1, (nint)a2); }
        public static int L_RectToBitmap(void* a0, int a1, void* a2) { return (int)KernelCalls.Record("L_RectToBitmap", (nint)a0, a1, (nint)a2); }
        public static void* L_RedirectedOpenA(sbyte* a0, int a1, int a2) { return (void*)KernelCalls.RecordPointer("L_RedirectedOpenA", (nint)a0, a1, a2); }
        public static void* L_RedirectedOpenUTF8(sbyte* a0, int a1, int a2) { return (void*)KernelCalls.RecordPointer("L_RedirectedOpenUTF8", (nint)a0, a1, a2); }
        public static ulong L_RedirectedReadBig(L_HFILE__* a0, byte* a1, ulong a2) { return (ulong)KernelCalls.Record("L_RedirectedReadBig", (nint)a0, (nint)a1, a2); }
        public static int L_RedirectedTempFileCopy(char* a0, char* a1, uint a2) { return (int)KernelCalls.Record("L_RedirectedTempFileCopy", (nint)a0, (nint)a1, a2); }
        public static int L_RedirectedTempFileCopyA(sbyte* a0, sbyte* a1, int a2) { return (int)KernelCalls.Record("L_RedirectedTempFileCopyA", (nint)a0, (nint)a1, a2); }
        public static int L_RedirectedTempFileDelete(char* a0) { return (int)KernelCalls.Record("L_RedirectedTempFileDelete", (nint)a0); }
        public static int L_RedirectedTempFileDeleteA(sbyte* a0) { return (int)KernelCalls.Record("L_RedirectedTempFileDeleteA", (nint)a0); }
        public static void* L_RedirectedTempFileOpen(char* a0, int a1, int a2) { return (void*)KernelCalls.RecordPointer("L_RedirectedTempFileOpen", (nint)a0, a1, a2); }
        public static void* L_RedirectedTempFileOpenA(sbyte* a0, int a1, int a2) { return (void*)KernelCalls.RecordPointer("L_RedirectedTempFileOpenA", (nint)a0, a1, a2); }
        public static void* L_RedirectedTempFileOpenUTF8(sbyte* a0, int a1, int a2) { return (void*)KernelCalls.RecordPointer("L_RedirectedTempFileOpenUTF8", (nint)a0, a1, a2); }
        public static ulong L_RedirectedWriteBig(void* a0, byte* a1, ulong a2) { return (ulong)KernelCalls.Record("L_RedirectedWriteBig", (nint)a0, (nint)a1, a2); }
        public static int L_ReleaseBitmap(void* a0) { return (int)KernelCalls.Record("L_ReleaseBitmap", (nint)a0); }
        public static int L_RemoveBitmapListItem(void* a0, uint a1, void* a2) { return (int)KernelCalls.Record("L_RemoveBitmapListItem", (nint)a0, a1, (nint)a2); }
        public static int L_ReplaceBitmapListItem(void* a0, uint a1, void* a2, void* a3, uint a4) { return (int)KernelCalls.Record("L_ReplaceBitmapListItem", (nint)a0, a1, (nint)a2, (nint)a3, a4); }
        public static int L_ResampleBitmap(void* a0, int a1, int a2, uint a3) { return (int)KernelCalls.Record("L_ResampleBitmap", (nint)a0, a1, a2, a3); }
        public static int L_ResampleBitmapInt(void* a0, void* a1, uint a2, uint a3) { return (int)KernelCalls.Record("L_ResampleBitmapInt", (nint)a0, (nint)a1, a2, a3); }
        public static void L_ResetDisDispatch() { KernelCalls.Record("L_ResetDisDispatch"); }
        public static int L_Resize(byte* a0, int a1, int a2, int* a3, int* a4, void* a5) { return (int)KernelCalls.Record("L_Resize", (nint)a0, a1, a2, (nint)a3, (nint)a4, (nint)a5); }
        public static int L_ResizeBitmap(void* a0, void* a1, uint a2) { return (int)KernelCalls.Record("L_ResizeBitmap", (nint)a0, (nint)a1, a2); }
        public static int L_ReverseBitmap(void* a0) { return (int)KernelCalls.Record("L_ReverseBitmap", (nint)a0); }
        public static int L_ReverseBitmapViewPerspective(void* a0) { return (int)KernelCalls.Record("L_ReverseBitmapViewPerspective", (nint)a0); }
        public static void L_ReverseGetResizedScanLine(int a0, uint a1, int a2, int a3, int a4, int a5, byte* a6, byte* a7, int a8, int a9, int a10) { KernelCalls.Record("L_ReverseGetResizedScanLine", a0, a1, a2, a3, a4, a5, (nint)a6, (nint)a7, a8, a9, a10); }
        public static int L_RotateBitmap(void* a0, int a1, uint a2, uint a3) { return (int)KernelCalls.Record("L_RotateBitmap", (nint)a0, a1, a2, a3); }
        public static int L_RotateBitmap90(void* a0, int a1, int a2, int a3) { return (int)KernelCalls.Record("L_RotateBitmap90", (nint)a0, a1, a2, a3); }
        public static int L_RotateBitmapViewPerspective(void* a0, int a1) { return (int)KernelCalls.Record("L_RotateBitmapViewPerspective", (nint)a0, a1); }
        public static int L_RotateBuffer180(byte* a0, byte* a1, uint a2, uint a3, uint a4) { return (int)KernelCalls.Record("L_RotateBuffer180", (nint)a0, (nint)a1, a2, a3, a4); }
        public static int L_RotateBuffer90(byte* a0, byte* a1, int a2, uint a3, uint a4, uint a5) { return (int)KernelCalls.Record("L_RotateBuffer90", (nint)a0, (nint)a1, a2, a3, a4, a5); }
        public static uint L_SQRT(uint a0) { return (uint)KernelCalls.Record("L_SQRT", a0); }
        public static int L_ScrambleBitmap(_BITMAPHANDLE* a0, int a1, int a2, int a3, int a4, uint a5, uint a6) { return (int)KernelCalls.Record("L_ScrambleBitmap", (nint)a0, a1, a2, a3, a4, a5, a6); }
        public static int L_SetBitmapAlpha(_BITMAPHANDLE* a0, _BITMAPHANDLE* a1) { return (int)KernelCalls.Record("L_SetBitmapAlpha", (nint)a0, (nint)a1); }
        public static int L_SetBitmapAlphaValues(_BITMAPHANDLE* a0, ushort a1) { return (int)KernelCalls.Record("L_SetBitmapAlphaValues", (nint)a0, a1); }
        public static int L_SetBitmapDataPointer(void* a0, byte* a1, ulong a2) { return (int)KernelCalls.Record("L_SetBitmapDataPointer", (nint)a0, (nint)a1, a2); }
        public static int L_SetBitmapListItem(void* a0, uint a1, void* a2) { return (int)KernelCalls.Record("L_SetBitmapListItem", (nint)a0, a1, (nint)a2); }
        public static int L_SetBitmapMemoryInfo(_BITMAPHANDLE* a0, uint a1, long a2, uint a3, uint a4, uint a5, uint a6, uint a7) { return (int)KernelCalls.Record("L_SetBitmapMemoryInfo", (nint)a0, a1, a2, a3, a4, a5, a6, a7); }
        public static int L_SetBitmapNewPalette(void* a0, void* a1, int a2) { return (int)KernelCalls.Record("L_SetBitmapNewPalette", (nint)a0, (nint)a1, a2); }
        public static int L_SetBitmapPalette(_BITMAPHANDLE* a0, HPALETTE__* a1) { return (int)KernelCalls.Record("L_SetBitmapPalette", (nint)a0, (nint)a1); }
        public static int L_SetDefaultMemoryType(uint a0) { return (int)KernelCalls.Record("L_SetDefaultMemoryType", a0); }
        public static int L_SetDefaultXResolution(int a0) { return (int)KernelCalls.Record("L_SetDefaultXResolution", a0); }
        public static int L_SetDefaultYResolution(int a0) { return (int)KernelCalls.Record("L_SetDefaultYResolution", a0); }
        public static int L_SetDisDispatch(void* a0) { return (int)KernelCalls.Record("L_SetDisDispatch", (nint)a0); }
        public static int L_SetLicenseBuffer(byte* a0, long a1, char* a2) { return (int)KernelCalls.Record("L_SetLicenseBuffer", (nint)a0, a1, (nint)a2); }
        public static int L_SetLicenseFile(char* a0, char* a1) { return (int)KernelCalls.Record("L_SetLicenseFile", (nint)a0, (nint)a1); }
        public static int L_SetMemoryThresholds(int a0, long a1, long a2, int a3, int a4, uint a5) { return (int)KernelCalls.Record("L_SetMemoryThresholds", a0, a1, a2, a3, a4, a5); }
        public static int L_SetOverlayAttributes(_BITMAPHANDLE* a0, int a1, _OVERLAYATTRIBUTES* a2, uint a3) { return (int)KernelCalls.Record("L_SetOverlayAttributes", (nint)a0, a1, (nint)a2, a3); }
        public static int L_SetOverlayBitmap(_BITMAPHANDLE* a0, int a1, _BITMAPHANDLE* a2, uint a3) { return (int)KernelCalls.Record("L_SetOverlayBitmap", (nint)a0, a1, (nint)a2, a3); }
        public static uint L_SetPaletteEntries(void* a0, uint a1, uint a2, void* a3) { return (uint)KernelCalls.Record("L_SetPaletteEntries", (nint)a0, a1, a2, (nint)a3); }
        public static int L_SetResourceDirectory(L_LEADResourceDirectory a0, char* a1) { return (int)KernelCalls.Record("L_SetResourceDirectory", a0, (nint)a1); }
        public static void L_SetRowAlphaValues(int a0, byte* a1, uint a2, ushort a3) { KernelCalls.Record("L_SetRowAlphaValues", a0, (nint)a1, a2, a3); }
        public static int L_SetTempDirectory(char* a0) { return (int)KernelCalls.Record("L_SetTempDirectory", (nint)a0); }
        public static uint* L_SetUserMatchTable(uint* a0) { return (uint*)KernelCalls.RecordPointer("L_SetUserMatchTable", (nint)a0); }
        public static int L_ShearBitmap(_BITMAPHANDLE* a0, int a1, int a2, uint a3) { return (int)KernelCalls.Record("L_ShearBitmap", (nint)a0, a1, a2, a3); }
        public static int L_SinValue(int a0) { return (int)KernelCalls.Record("L_SinValue", a0); }
        public static int L_SizeBitmap(void* a0, int a1, int a2, uint a3) { return (int)KernelCalls.Record("L_SizeBitmap", (nint)a0, a1, a2, a3); }
        public static char* L_SkipPath(char* a0) { return (char*)KernelCalls.RecordPointer("L_SkipPath", (nint)a0); }
        public static int L_StartDithering(void* a0, void* a1, uint a2) { return (int)KernelCalls.Record("L_StartDithering", (nint)a0, (nint)a1, a2); }
        public static int L_StartDitheringExt(void* a0, void* a1, uint a2, int a3, uint* a4) { return (int)KernelCalls.Record("L_StartDitheringExt", (nint)a0, (nint)a1, a2, a3, (nint)a4); }
        public static int L_StartRedirectToBuffer(void** a0, void** a1, uint a2, byte* a3, ulong a4, ulong a5) { return (int)KernelCalls.Record("L_StartRedirectToBuffer", (nint)a0, (nint)a1, a2, (nint)a3, a4, a5); }
        public static int L_StartResize(int a0, int a1, int a2, int a3, void** a4) { return (int)KernelCalls.Record("L_StartResize", a0, a1, a2, a3, (nint)a4); }
        public static int L_StopDithering(void* a0) { return (int)KernelCalls.Record("L_StopDithering", (nint)a0); }
        public static int L_StopRedirectToBuffer(void* a0, byte** a1, ulong* a2, ulong* a3) { return (int)KernelCalls.Record("L_StopRedirectToBuffer", (nint)a0, (nint)a1, (nint)a2, (nint)a3); }
        public static int L_StopResize(void* a0) { return (int)KernelCalls.Record("L_StopResize", (nint)a0); }
        public static int L_StopResizeBitmap(void* a0) { return (int)KernelCalls.Record("L_StopResizeBitmap", (nint)a0); }
        public static uint L_TlsAlloc() { return (uint)KernelCalls.Record("L_TlsAlloc"); }
        public static int L_TlsFree(uint a0) { return (int)KernelCalls.Record("L_TlsFree", a0); }
        public static void* L_TlsGetValue(uint a0) { return (void*)KernelCalls.RecordPointer("L_TlsGetValue", a0); }
        public static int L_TlsSetValue(uint a0, void* a1) { return (int)KernelCalls.Record("L_TlsSetValue", a0, (nint)a1); }
        public static int L_ToggleBitmapCompression(void* a0) { return (int)KernelCalls.Record("L_ToggleBitmapCompression", (nint)a0); }
        public static uint L_TranslateBitmapColor(void* a0, void* a1, uint a2) { return (uint)KernelCalls.Record("L_TranslateBitmapColor", (nint)a0, (nint)a1, a2); }
        public static int L_TrimBitmap(void* a0, int a1, int a2, uint a3, uint a4) { return (int)KernelCalls.Record("L_TrimBitmap", (nint)a0, a1, a2, a3, a4); }
        public static int L_TrimBitmapHeap(void* a0) { return (int)KernelCalls.Record("L_TrimBitmapHeap", (nint)a0); }
        public static int L_UTF8ToUTF8(sbyte* a0, uint a1, sbyte* a2, uint a3) { return (int)KernelCalls.Record("L_UTF8ToUTF8", (nint)a0, a1, (nint)a2, a3); }
        public static int L_UpdateBitmapOverlayBits(_BITMAPHANDLE* a0, int a1, uint a2) { return (int)KernelCalls.Record("L_UpdateBitmapOverlayBits", (nint)a0, a1, a2); }
        public static int L_UpdateBitmapSize(void* a0) { return (int)KernelCalls.Record("L_UpdateBitmapSize", (nint)a0); }
        public static int L_WideFromUTF8(sbyte* a0, uint a1, char* a2, uint a3) { return (int)KernelCalls.Record("L_WideFromUTF8", (nint)a0, a1, (nint)a2, a3); }
        public static int L_WideToUTF8(char* a0, uint a1, sbyte* a2, uint a3) { return (int)KernelCalls.Record("L_WideToUTF8", (nint)a0, a1, (nint)a2, a3); }
        public static void L_WriteEvent(char* a0, L_EVENT_LEVEL a1) { KernelCalls.Record("L_WriteEvent", (nint)a0, a1); }
        public static void Trace1(sbyte* a0) { KernelCalls.Record("Trace1", (nint)a0); }
        public static void TraceV(sbyte* a0, sbyte* a1) { KernelCalls.Record("TraceV", (nint)a0, (nint)a1); }
    }
}
