// Stand-in for LtDisExports, the kernel's display exports (painting, regions, playback, magnifier). Only the members that the modules call are here.
// Each records its call (name and arguments, pointers as addresses) in KernelCalls.Log and returns
// KernelCalls.Result (success unless a caller set it), or KernelCalls.PointerResult for a pointer.
namespace Leadtools.Internal
{
    public static unsafe partial class LtDisExports
    {
        public static int L_AllocateMetaBitmapBits(_METABITMAP* a0, void** a1, uint* a2) { return (int)KernelCalls.Record("L_AllocateMetaBitmapBits", (nint)a0, (nint)a1, (nint)a2); }
        public static int L_AppendPlayback(HPLAYBACK__* a0, _BITMAPHANDLE* a1) { return (int)KernelCalls.Record("L_AppendPlayback", (nint)a0, (nint)a1); }
        public static int L_BitmapHasRgn(void* a0) { return (int)KernelCalls.Record("L_BitmapHasRgn", (nint)a0); }
        public static int L_CalculatePaintModeRectangle(uint a0, uint a1, void* a2, uint a3, uint a4, uint a5) { return (int)KernelCalls.Record("L_CalculatePaintModeRectangle", a0, a1, (nint)a2, a3, a4, a5); }
        public static int L_CancelPlaybackWait(HPLAYBACK__* a0) { return (int)KernelCalls.Record("L_CancelPlaybackWait", (nint)a0); }
        public static int L_ChangeFromDDB(HDC__* a0, _BITMAPHANDLE* a1, uint a2, HBITMAP__* a3, HPALETTE__* a4) { return (int)KernelCalls.Record("L_ChangeFromDDB", (nint)a0, (nint)a1, a2, (nint)a3, (nint)a4); }
        public static int L_ChangeFromEMF(void* a0, uint a1, void* a2, uint a3, uint a4) { return (int)KernelCalls.Record("L_ChangeFromEMF", (nint)a0, a1, (nint)a2, a3, a4); }
        public static int L_ChangeFromEMF2(void* a0, uint a1, void* a2, uint a3, uint a4, uint a5) { return (int)KernelCalls.Record("L_ChangeFromEMF2", (nint)a0, a1, (nint)a2, a3, a4, a5); }
        public static int L_ChangeFromMetafile(_BITMAPHANDLE* a0, uint a1, HMETAFILE__* a2, uint a3, uint a4) { return (int)KernelCalls.Record("L_ChangeFromMetafile", (nint)a0, a1, (nint)a2, a3, a4); }
        public static int L_ChangeFromWMF(void* a0, uint a1, void* a2, uint a3, uint a4) { return (int)KernelCalls.Record("L_ChangeFromWMF", (nint)a0, a1, (nint)a2, a3, a4); }
        public static int L_ChangeFromWMF2(void* a0, uint a1, void* a2, uint a3, uint a4, uint a5) { return (int)KernelCalls.Record("L_ChangeFromWMF2", (nint)a0, a1, (nint)a2, a3, a4, a5); }
        /// <summary>
        /// Unlike the real export, no device-dependent bitmap is made here. The result is
        /// KernelCalls.PointerResult, which is null unless a caller sets it. The other
        /// pointer-returning conversions and copies below work the same way.
        /// </summary>
        public static void* L_ChangeToDDB(HDC__* a0, _BITMAPHANDLE* a1) { return (void*)KernelCalls.RecordPointer("L_ChangeToDDB", (nint)a0, (nint)a1); }
        public static void* L_ChangeToEMF(void* a0) { return (void*)KernelCalls.RecordPointer("L_ChangeToEMF", (nint)a0); }
        public static void* L_ChangeToMetafile(_BITMAPHANDLE* a0, int a1) { return (void*)KernelCalls.RecordPointer("L_ChangeToMetafile", (nint)a0, a1); }
        public static void* L_ChangeToWMF(void* a0) { return (void*)KernelCalls.RecordPointer("L_ChangeToWMF", (nint)a0); }
        public static int L_CheckPaintCallbackData(_PAINTCALLBACKDATA* a0, _PAINTCALLBACKDATA* a1, _BITMAPHANDLE* a2, tagRECT* a3) { return (int)KernelCalls.Record("L_CheckPaintCallbackData", (nint)a0, (nint)a1, (nint)a2, (nint)a3); }
        public static int L_ClearPlaybackUpdateRect(HPLAYBACK__* a0) { return (int)KernelCalls.Record("L_ClearPlaybackUpdateRect", (nint)a0); }
        /// <summary>
        /// The real export checks whether the clipboard holds something that can be pasted. This
        /// one never looks at the clipboard and answers KernelCalls.Result, which is 1 by default,
        /// so it reports ready even when the clipboard is empty.
        /// </summary>
        public static int L_ClipboardReady() { return (int)KernelCalls.Record("L_ClipboardReady"); }
        public static int L_ColorBitmapRgn(void* a0, void* a1, void* a2, uint a3) { return (int)KernelCalls.Record("L_ColorBitmapRgn", (nint)a0, (nint)a1, (nint)a2, a3); }
        public static int L_ConvertColorSpace(byte* a0, byte* a1, int a2, int a3, int a4) { return (int)KernelCalls.Record("L_ConvertColorSpace", (nint)a0, (nint)a1, a2, a3, a4); }
        public static int L_ConvertFromDDB(HDC__* a0, _BITMAPHANDLE* a1, uint a2, HBITMAP__* a3, HPALETTE__* a4) { return (int)KernelCalls.Record("L_ConvertFromDDB", (nint)a0, (nint)a1, a2, (nint)a3, (nint)a4); }
        public static int L_ConvertFromEMF(void* a0, uint a1, void* a2, uint a3, uint a4) { return (int)KernelCalls.Record("L_ConvertFromEMF", (nint)a0, a1, (nint)a2, a3, a4); }
        public static int L_ConvertFromEMF2(void* a0, uint a1, void* a2, uint a3, uint a4, uint a5) { return (int)KernelCalls.Record("L_ConvertFromEMF2", (nint)a0, a1, (nint)a2, a3, a4, a5); }
        public static int L_ConvertFromMetafile(_BITMAPHANDLE* a0, uint a1, HMETAFILE__* a2, uint a3, uint a4) { return (int)KernelCalls.Record("L_ConvertFromMetafile", (nint)a0, a1, (nint)a2, a3, a4); }
        public static int L_ConvertFromWMF(void* a0, uint a1, void* a2, uint a3, uint a4) { return (int)KernelCalls.Record("L_ConvertFromWMF", (nint)a0, a1, (nint)a2, a3, a4); }
        public static int L_ConvertFromWMF2(void* a0, uint a1, void* a2, uint a3, uint a4, uint a5) { return (int)KernelCalls.Record("L_ConvertFromWMF2", (nint)a0, a1, (nint)a2, a3, a4, a5); }
        public static int L_ConvertHandleToRgn(HRGN__* a0, void** a1, int a2) { return (int)KernelCalls.Record("L_ConvertHandleToRgn", (nint)a0, (nint)a1, a2); }
        public static void* L_ConvertToDDB(HDC__* a0, _BITMAPHANDLE* a1) { return (void*)KernelCalls.RecordPointer("L_ConvertToDDB", (nint)a0, (nint)a1); }
        public static void* L_ConvertToEMF(void* a0) { return (void*)KernelCalls.RecordPointer("L_ConvertToEMF", (nint)a0); }
        public static void* L_ConvertToMetafile(_BITMAPHANDLE* a0, int a1) { return (void*)KernelCalls.RecordPointer("L_ConvertToMetafile", (nint)a0, a1); }
        public static void* L_ConvertToWMF(void* a0) { return (void*)KernelCalls.RecordPointer("L_ConvertToWMF", (nint)a0); }
        public static int L_CopyBitmapRgn(_BITMAPHANDLE* a0, _BITMAPHANDLE* a1, int a2, int a3) { return (int)KernelCalls.Record("L_CopyBitmapRgn", (nint)a0, (nint)a1, a2, a3); }
        /// <summary>
        /// The real export pastes the clipboard image into the bitmap. Here the clipboard is not
        /// read and the bitmap at a1 is left as it was.
        /// </summary>
        public static int L_CopyFromClipboard(HWND__* a0, _BITMAPHANDLE* a1, uint a2) { return (int)KernelCalls.Record("L_CopyFromClipboard", (nint)a0, (nint)a1, a2); }
        public static int L_CopyLeadRgn(void** a0, _LEADRGN* a1) { return (int)KernelCalls.Record("L_CopyLeadRgn", (nint)a0, (nint)a1); }
        public static void* L_CopyLeadRgnPtr(void* a0, int* a1) { return (void*)KernelCalls.RecordPointer("L_CopyLeadRgnPtr", (nint)a0, (nint)a1); }
        public static int L_CopyMetaBitmap(_METABITMAP* a0, _METABITMAP* a1) { return (int)KernelCalls.Record("L_CopyMetaBitmap", (nint)a0, (nint)a1); }
        public static void* L_CopyMetafile(HMETAFILE__* a0, int a1) { return (void*)KernelCalls.RecordPointer("L_CopyMetafile", (nint)a0, a1); }
        /// <summary>
        /// Nothing is put on the clipboard here, unlike the real export. Only the call is logged.
        /// </summary>
        public static int L_CopyToClipboard(HWND__* a0, _BITMAPHANDLE* a1, uint a2) { return (int)KernelCalls.Record("L_CopyToClipboard", (nint)a0, (nint)a1, a2); }
        public static int L_CreateMaskFromBitmapRgn(void* a0, void* a1, uint a2) { return (int)KernelCalls.Record("L_CreateMaskFromBitmapRgn", (nint)a0, (nint)a1, a2); }
        public static void* L_CreatePaintPalette(HDC__* a0, _BITMAPHANDLE* a1) { return (void*)KernelCalls.RecordPointer("L_CreatePaintPalette", (nint)a0, (nint)a1); }
        public static int L_CreatePlayback(void** a0, _BITMAPHANDLE* a1, HBITMAPLIST__* a2) { return (int)KernelCalls.Record("L_CreatePlayback", (nint)a0, (nint)a1, (nint)a2); }
        public static int L_CurveToBezier(void* a0, int* a1, void* a2) { return (int)KernelCalls.Record("L_CurveToBezier", (nint)a0, (nint)a1, (nint)a2); }
        public static int L_DIBToLead(_BITMAPHANDLE* a0, uint a1, void* a2) { return (int)KernelCalls.Record("L_DIBToLead", (nint)a0, a1, (nint)a2); }
        /// <summary>
        /// The real export frees the meta bitmap's resources. This one frees nothing and only
        /// records the call.
        /// </summary>
        public static void L_DeleteMetaBitmap(_METABITMAP* a0) { KernelCalls.Record("L_DeleteMetaBitmap", (nint)a0); }
        public static int L_DestroyPlayback(HPLAYBACK__* a0, void** a1) { return (int)KernelCalls.Record("L_DestroyPlayback", (nint)a0, (nint)a1); }
        public static void* L_DoubleBufferBegin(void* a0, void* a1, int a2, int a3) { return (void*)KernelCalls.RecordPointer("L_DoubleBufferBegin", (nint)a0, (nint)a1, a2, a3); }
        public static int L_DoubleBufferCreateHandle(void** a0) { return (int)KernelCalls.Record("L_DoubleBufferCreateHandle", (nint)a0); }
        public static int L_DoubleBufferDestroyHandle(void* a0) { return (int)KernelCalls.Record("L_DoubleBufferDestroyHandle", (nint)a0); }
        public static int L_DoubleBufferEnable(void* a0, int a1) { return (int)KernelCalls.Record("L_DoubleBufferEnable", (nint)a0, a1); }
        public static int L_DoubleBufferEnd(void* a0, void* a1) { return (int)KernelCalls.Record("L_DoubleBufferEnd", (nint)a0, (nint)a1); }
        public static int L_FlipBitmapRgn(_BITMAPHANDLE* a0) { return (int)KernelCalls.Record("L_FlipBitmapRgn", (nint)a0); }
        public static int L_FlipLeadRgn(_LEADRGN* a0, int a1) { return (int)KernelCalls.Record("L_FlipLeadRgn", (nint)a0, a1); }
        public static int L_FrameBitmapRgn(void* a0, void* a1, void* a2, uint a3) { return (int)KernelCalls.Record("L_FrameBitmapRgn", (nint)a0, (nint)a1, (nint)a2, a3); }
        public static int L_FrameBitmapRgn2(HDC__* a0, HRGN__* a1, tagRECT* a2, uint a3) { return (int)KernelCalls.Record("L_FrameBitmapRgn2", (nint)a0, (nint)a1, (nint)a2, a3); }
        public static int L_FreeBitmapRgn(void* a0) { return (int)KernelCalls.Record("L_FreeBitmapRgn", (nint)a0); }
        public static int L_GetBitmapClipSegments(void* a0, int a1, uint* a2, uint* a3) { return (int)KernelCalls.Record("L_GetBitmapClipSegments", (nint)a0, a1, (nint)a2, (nint)a3); }
        public static int L_GetBitmapClipSegmentsMax(void* a0, uint* a1) { return (int)KernelCalls.Record("L_GetBitmapClipSegmentsMax", (nint)a0, (nint)a1); }
        /// <summary>
        /// The area is never written to a1. The caller's variable keeps whatever it held before,
        /// whereas the real export fills it in.
        /// </summary>
        public static int L_GetBitmapRgnArea(void* a0, ulong* a1) { return (int)KernelCalls.Record("L_GetBitmapRgnArea", (nint)a0, (nint)a1); }
        public static int L_GetBitmapRgnBounds(void* a0, void* a1, void* a2) { return (int)KernelCalls.Record("L_GetBitmapRgnBounds", (nint)a0, (nint)a1, (nint)a2); }
        public static int L_GetBitmapRgnBoundsClip(void* a0, void* a1, void* a2) { return (int)KernelCalls.Record("L_GetBitmapRgnBoundsClip", (nint)a0, (nint)a1, (nint)a2); }
        public static int L_GetBitmapRgnClip(void* a0, int* a1) { return (int)KernelCalls.Record("L_GetBitmapRgnClip", (nint)a0, (nint)a1); }
        public static int L_GetBitmapRgnData(void* a0, void* a1, int a2, void* a3) { return (int)KernelCalls.Record("L_GetBitmapRgnData", (nint)a0, (nint)a1, a2, (nint)a3); }
        public static int L_GetBitmapRgnHandle(void* a0, void* a1, void** a2) { return (int)KernelCalls.Record("L_GetBitmapRgnHandle", (nint)a0, (nint)a1, (nint)a2); }
        /// <summary>
        /// The real export returns the current display mode flags. This one returns
        /// KernelCalls.Result cast to uint, which is 1 unless a caller changes it.
        /// </summary>
        public static uint L_GetDisplayMode() { return (uint)KernelCalls.Record("L_GetDisplayMode"); }
        /// <summary>
        /// The real export fills both dither flags through a2 and a3. This one writes neither, so
        /// the caller's values stay unchanged.
        /// </summary>
        public static void L_GetDitherFlags(HDC__* a0, _BITMAPHANDLE* a1, int* a2, int* a3) { KernelCalls.Record("L_GetDitherFlags", (nint)a0, (nint)a1, (nint)a2, (nint)a3); }
        public static int L_GetMetafileInfo(HMETAFILE__* a0, _METABITMAP* a1) { return (int)KernelCalls.Record("L_GetMetafileInfo", (nint)a0, (nint)a1); }
        /// <summary>
        /// The real getters return the bitmap's paint settings. Here contrast, gamma and intensity
        /// each return KernelCalls.Result, and L_SetPaintContrast and the other setters below store
        /// nothing, so a value set is not read back.
        /// </summary>
        public static int L_GetPaintContrast(_BITMAPHANDLE* a0) { return (int)KernelCalls.Record("L_GetPaintContrast", (nint)a0); }
        public static uint L_GetPaintGamma(_BITMAPHANDLE* a0) { return (uint)KernelCalls.Record("L_GetPaintGamma", (nint)a0); }
        public static int L_GetPaintIntensity(_BITMAPHANDLE* a0) { return (int)KernelCalls.Record("L_GetPaintIntensity", (nint)a0); }
        /// <summary>
        /// The real playback getters write the delay, index or state through their pointer. Here
        /// the pointer is only logged as an address and nothing is written through it.
        /// </summary>
        public static int L_GetPlaybackDelay(HPLAYBACK__* a0, uint* a1) { return (int)KernelCalls.Record("L_GetPlaybackDelay", (nint)a0, (nint)a1); }
        public static int L_GetPlaybackIndex(HPLAYBACK__* a0, int* a1) { return (int)KernelCalls.Record("L_GetPlaybackIndex", (nint)a0, (nint)a1); }
        public static int L_GetPlaybackState(HPLAYBACK__* a0, uint* a1) { return (int)KernelCalls.Record("L_GetPlaybackState", (nint)a0, (nint)a1); }
        public static int L_GetPlaybackUpdateRect(HPLAYBACK__* a0, tagRECT* a1, int a2) { return (int)KernelCalls.Record("L_GetPlaybackUpdateRect", (nint)a0, (nint)a1, a2); }
        public static int L_GetResizedRgnHandle(_BITMAPHANDLE* a0, tagRECT* a1, tagRECT* a2, void** a3, int* a4) { return (int)KernelCalls.Record("L_GetResizedRgnHandle", (nint)a0, (nint)a1, (nint)a2, (nint)a3, (nint)a4); }
        public static int L_IntGetBitmapRgnHandle(_BITMAPHANDLE* a0, _RGNXFORM* a1, void** a2, int* a3) { return (int)KernelCalls.Record("L_IntGetBitmapRgnHandle", (nint)a0, (nint)a1, (nint)a2, (nint)a3); }
        public static int L_IntRotateBitmapRgn(_BITMAPHANDLE* a0, int a1, int a2, int a3) { return (int)KernelCalls.Record("L_IntRotateBitmapRgn", (nint)a0, a1, a2, a3); }
        public static int L_IntSetBitmapRgnColor(_BITMAPHANDLE* a0, uint a1, uint a2) { return (int)KernelCalls.Record("L_IntSetBitmapRgnColor", (nint)a0, a1, a2); }
        public static int L_IntSetBitmapRgnMagicWand(_BITMAPHANDLE* a0, int a1, int a2, uint a3, uint a4, uint a5, uint a6, int a7) { return (int)KernelCalls.Record("L_IntSetBitmapRgnMagicWand", (nint)a0, a1, a2, a3, a4, a5, a6, a7); }
        public static int L_IntSetBitmapRgnRect(_BITMAPHANDLE* a0, _RGNXFORM* a1, tagRECT* a2, uint a3) { return (int)KernelCalls.Record("L_IntSetBitmapRgnRect", (nint)a0, (nint)a1, (nint)a2, a3); }
        public static int L_IntShearBitmapRgn(_BITMAPHANDLE* a0, int a1) { return (int)KernelCalls.Record("L_IntShearBitmapRgn", (nint)a0, a1); }
        public static int L_IsPtInBitmapRgn(void* a0, int a1, int a2) { return (int)KernelCalls.Record("L_IsPtInBitmapRgn", (nint)a0, a1, a2); }
        public static int L_LoadMetaBitmap(char* a0, _METABITMAP* a1) { return (int)KernelCalls.Record("L_LoadMetaBitmap", (nint)a0, (nint)a1); }
        public static int L_OffsetBitmapRgn(void* a0, int a1, int a2) { return (int)KernelCalls.Record("L_OffsetBitmapRgn", (nint)a0, a1, a2); }
        public static int L_OffsetLeadRgn(_LEADRGN* a0, int a1, int a2) { return (int)KernelCalls.Record("L_OffsetLeadRgn", (nint)a0, a1, a2); }
        /// <summary>
        /// Nothing is drawn on the device context, unlike the real export. The same holds for every
        /// L_Paint* and L_PaintRgn* variant below: each only records its call and returns
        /// KernelCalls.Result.
        /// </summary>
        public static int L_PaintDC(HDC__* a0, _BITMAPHANDLE* a1, tagRECT* a2, tagRECT* a3, tagRECT* a4, tagRECT* a5, uint a6) { return (int)KernelCalls.Record("L_PaintDC", (nint)a0, (nint)a1, (nint)a2, (nint)a3, (nint)a4, (nint)a5, a6); }
        public static int L_PaintDCBuffer(HDC__* a0, _BITMAPHANDLE* a1, tagRECT* a2, tagRECT* a3, tagRECT* a4, tagRECT* a5, uint a6, byte* a7, int a8, int a9) { return (int)KernelCalls.Record("L_PaintDCBuffer", (nint)a0, (nint)a1, (nint)a2, (nint)a3, (nint)a4, (nint)a5, a6, (nint)a7, a8, a9); }
        public static int L_PaintDCBufferCallback(void* a0, void* a1, void* a2, void* a3, void* a4, void* a5, uint a6, byte* a7, int a8, int a9) { return (int)KernelCalls.Record("L_PaintDCBufferCallback", (nint)a0, (nint)a1, (nint)a2, (nint)a3, (nint)a4, (nint)a5, a6, (nint)a7, a8, a9); }
        public static int L_PaintDCCMYKArray(void* a0, void** a1, uint a2, void* a3, void* a4, void* a5, void* a6, uint a7, void* a8) { return (int)KernelCalls.Record("L_PaintDCCMYKArray", (nint)a0, (nint)a1, a2, (nint)a3, (nint)a4, (nint)a5, (nint)a6, a7, (nint)a8); }
        public static int L_PaintDCCMYKArrayCallback(void* a0, void** a1, uint a2, void* a3, void* a4, void* a5, void* a6, uint a7, void* a8) { return (int)KernelCalls.Record("L_PaintDCCMYKArrayCallback", (nint)a0, (nint)a1, a2, (nint)a3, (nint)a4, (nint)a5, (nint)a6, a7, (nint)a8); }
        public static int L_PaintDCCallback(void* a0, void* a1, void* a2, void* a3, void* a4, void* a5, uint a6) { return (int)KernelCalls.Record("L_PaintDCCallback", (nint)a0, (nint)a1, (nint)a2, (nint)a3, (nint)a4, (nint)a5, a6); }
        public static int L_PaintDCOverlay(void* a0, void* a1, int a2, void* a3, void* a4, void* a5, void* a6, uint a7) { return (int)KernelCalls.Record("L_PaintDCOverlay", (nint)a0, (nint)a1, a2, (nint)a3, (nint)a4, (nint)a5, (nint)a6, a7); }
        public static int L_PaintDCOverlayCallback(_PAINTCALLBACKDATA* a0, _BITMAPHANDLE* a1, int a2, tagRECT* a3, tagRECT* a4, tagRECT* a5, tagRECT* a6, uint a7) { return (int)KernelCalls.Record("L_PaintDCOverlayCallback", (nint)a0, (nint)a1, a2, (nint)a3, (nint)a4, (nint)a5, (nint)a6, a7); }
        public static int L_PaintMetaBitmap(HDC__* a0, _METABITMAP* a1, tagRECT* a2) { return (int)KernelCalls.Record("L_PaintMetaBitmap", (nint)a0, (nint)a1, (nint)a2); }
        public static int L_PaintRgnDC(void* a0, void* a1, void* a2, void* a3, void* a4, void* a5, uint a6) { return (int)KernelCalls.Record("L_PaintRgnDC", (nint)a0, (nint)a1, (nint)a2, (nint)a3, (nint)a4, (nint)a5, a6); }
        public static int L_PaintRgnDCBuffer(void* a0, void* a1, void* a2, void* a3, void* a4, void* a5, uint a6, byte* a7, int a8, int a9) { return (int)KernelCalls.Record("L_PaintRgnDCBuffer", (nint)a0, (nint)a1, (nint)a2, (nint)a3, (nint)a4, (nint)a5, a6, (nint)a7, a8, a9); }
        public static int L_PaintRgnDCBufferCallback(void* a0, void* a1, void* a2, void* a3, void* a4, void* a5, uint a6, byte* a7, int a8, int a9) { return (int)KernelCalls.Record("L_PaintRgnDCBufferCallback", (nint)a0, (nint)a1, (nint)a2, (nint)a3, (nint)a4, (nint)a5, a6, (nint)a7, a8, a9); }
        public static int L_PaintRgnDCCallback(void* a0, void* a1, void* a2, void* a3, void* a4, void* a5, uint a6) { return (int)KernelCalls.Record("L_PaintRgnDCCallback", (nint)a0, (nint)a1, (nint)a2, (nint)a3, (nint)a4, (nint)a5, a6); }
        public static int L_ParseMetaBits(byte* a0, uint a1, _METABITMAP* a2, int a3) { return (int)KernelCalls.Record("L_ParseMetaBits", (nint)a0, a1, (nint)a2, a3); }
        /// <summary>
        /// Nothing is printed here. The result is KernelCalls.PointerResult, which is null by
        /// default, rather than the printer device context the real export returns.
        /// </summary>
        public static void* L_PrintBitmap(void* a0, void* a1, int a2, int a3, int a4, int a5, int a6) { return (void*)KernelCalls.RecordPointer("L_PrintBitmap", (nint)a0, (nint)a1, a2, a3, a4, a5, a6); }
        public static void* L_PrintBitmapFast(void* a0, void* a1, int a2, int a3, int a4, int a5, int a6) { return (void*)KernelCalls.RecordPointer("L_PrintBitmapFast", (nint)a0, (nint)a1, a2, a3, a4, a5, a6); }
        public static int L_ProcessPlayback(void* a0, uint* a1) { return (int)KernelCalls.Record("L_ProcessPlayback", (nint)a0, (nint)a1); }
        public static int L_ReverseBitmapRgn(_BITMAPHANDLE* a0) { return (int)KernelCalls.Record("L_ReverseBitmapRgn", (nint)a0); }
        public static int L_RotateLeadRgn(_LEADRGN* a0, int a1, int a2, int a3, int a4, int a5) { return (int)KernelCalls.Record("L_RotateLeadRgn", (nint)a0, a1, a2, a3, a4, a5); }
        /// <summary>
        /// No screen capture takes place. The bitmap at a1 is left untouched, while the real export
        /// fills it with the captured image.
        /// </summary>
        public static int L_ScreenCaptureBitmap(void* a0, void* a1, uint a2, void* a3) { return (int)KernelCalls.Record("L_ScreenCaptureBitmap", (nint)a0, (nint)a1, a2, (nint)a3); }
        public static int L_SetBitmapRgn(_BITMAPHANDLE* a0, _RGNXFORM* a1, _LEADRGN* a2, uint a3) { return (int)KernelCalls.Record("L_SetBitmapRgn", (nint)a0, (nint)a1, (nint)a2, a3); }
        public static int L_SetBitmapRgnBorder(void* a0, int a1, int a2, uint a3, uint a4, uint a5, uint a6) { return (int)KernelCalls.Record("L_SetBitmapRgnBorder", (nint)a0, a1, a2, a3, a4, a5, a6); }
        public static int L_SetBitmapRgnClip(void* a0, int a1) { return (int)KernelCalls.Record("L_SetBitmapRgnClip", (nint)a0, a1); }
        public static int L_SetBitmapRgnColor(void* a0, uint a1, uint a2) { return (int)KernelCalls.Record("L_SetBitmapRgnColor", (nint)a0, a1, a2); }
        public static int L_SetBitmapRgnColorRGBRange(void* a0, uint a1, uint a2, uint a3) { return (int)KernelCalls.Record("L_SetBitmapRgnColorRGBRange", (nint)a0, a1, a2, a3); }
        public static int L_SetBitmapRgnCurve(void* a0, void* a1, void* a2, uint a3) { return (int)KernelCalls.Record("L_SetBitmapRgnCurve", (nint)a0, (nint)a1, (nint)a2, a3); }
        public static int L_SetBitmapRgnData(void* a0, void* a1, int a2, void* a3, uint a4) { return (int)KernelCalls.Record("L_SetBitmapRgnData", (nint)a0, (nint)a1, a2, (nint)a3, a4); }
        public static int L_SetBitmapRgnEllipse(void* a0, void* a1, void* a2, uint a3) { return (int)KernelCalls.Record("L_SetBitmapRgnEllipse", (nint)a0, (nint)a1, (nint)a2, a3); }
        public static int L_SetBitmapRgnFromMask(void* a0, void* a1, void* a2, uint a3) { return (int)KernelCalls.Record("L_SetBitmapRgnFromMask", (nint)a0, (nint)a1, (nint)a2, a3); }
        public static int L_SetBitmapRgnHandle(void* a0, void* a1, void* a2, uint a3) { return (int)KernelCalls.Record("L_SetBitmapRgnHandle", (nint)a0, (nint)a1, (nint)a2, a3); }
        public static int L_SetBitmapRgnMagicWand(void* a0, int a1, int a2, uint a3, uint a4, uint a5) { return (int)KernelCalls.Record("L_SetBitmapRgnMagicWand", (nint)a0, a1, a2, a3, a4, a5); }
        public static int L_SetBitmapRgnPolygon(void* a0, void* a1, void* a2, uint a3, uint a4, uint a5) { return (int)KernelCalls.Record("L_SetBitmapRgnPolygon", (nint)a0, (nint)a1, (nint)a2, a3, a4, a5); }
        public static int L_SetBitmapRgnRect(void* a0, void* a1, void* a2, uint a3) { return (int)KernelCalls.Record("L_SetBitmapRgnRect", (nint)a0, (nint)a1, (nint)a2, a3); }
        public static int L_SetBitmapRgnRoundRect(void* a0, void* a1, void* a2, int a3, int a4, uint a5) { return (int)KernelCalls.Record("L_SetBitmapRgnRoundRect", (nint)a0, (nint)a1, (nint)a2, a3, a4, a5); }
        public static uint L_SetDisplayMode(uint a0, uint a1) { return (uint)KernelCalls.Record("L_SetDisplayMode", a0, a1); }
        public static int L_SetMagGlassPaintOptions(void* a0, void* a1) { return (int)KernelCalls.Record("L_SetMagGlassPaintOptions", (nint)a0, (nint)a1); }
        public static int L_SetMagGlassPos(void* a0, int a1, int a2) { return (int)KernelCalls.Record("L_SetMagGlassPos", (nint)a0, a1, a2); }
        public static int L_SetPaintContrast(void* a0, int a1) { return (int)KernelCalls.Record("L_SetPaintContrast", (nint)a0, a1); }
        public static int L_SetPaintGamma(void* a0, uint a1) { return (int)KernelCalls.Record("L_SetPaintGamma", (nint)a0, a1); }
        public static int L_SetPaintIntensity(void* a0, int a1) { return (int)KernelCalls.Record("L_SetPaintIntensity", (nint)a0, a1); }
        public static int L_SetPlaybackIndex(void* a0, int a1) { return (int)KernelCalls.Record("L_SetPlaybackIndex", (nint)a0, a1); }
        public static int L_ShowMagGlass(void* a0, int a1) { return (int)KernelCalls.Record("L_ShowMagGlass", (nint)a0, a1); }
        public static int L_SizeBitmapRgn(_BITMAPHANDLE* a0, int a1, int a2) { return (int)KernelCalls.Record("L_SizeBitmapRgn", (nint)a0, a1, a2); }
        public static int L_StopMagGlass(void* a0) { return (int)KernelCalls.Record("L_StopMagGlass", (nint)a0); }
        public static int L_UnderlayBitmap(void* a0, void* a1, uint a2) { return (int)KernelCalls.Record("L_UnderlayBitmap", (nint)a0, (nint)a1, a2); }
        public static int L_UpdateMagGlass(void* a0, uint* a1, byte* a2, int a3, int a4, int a5) { return (int)KernelCalls.Record("L_UpdateMagGlass", (nint)a0, (nint)a1, (nint)a2, a3, a4, a5); }
        public static int L_UpdateMagGlassBitmap(void* a0, void* a1, int a2) { return (int)KernelCalls.Record("L_UpdateMagGlassBitmap", (nint)a0, (nint)a1, a2); }
        public static int L_UpdateMagGlassPaintFlags(void* a0, uint a1) { return (int)KernelCalls.Record("L_UpdateMagGlassPaintFlags", (nint)a0, a1); }
        public static int L_UpdateMagGlassRect(void* a0, void* a1) { return (int)KernelCalls.Record("L_UpdateMagGlassRect", (nint)a0, (nint)a1); }
        public static int L_UpdateMagGlassShape(void* a0, uint a1, void* a2) { return (int)KernelCalls.Record("L_UpdateMagGlassShape", (nint)a0, a1, (nint)a2); }
        public static int L_ValidatePlaybackLines(void* a0, int a1, int a2) { return (int)KernelCalls.Record("L_ValidatePlaybackLines", (nint)a0, a1, a2); }
        public static int L_WindowHasMagGlass(void* a0) { return (int)KernelCalls.Record("L_WindowHasMagGlass", (nint)a0); }
        public static int L_WindowLevel(void* a0, int a1, int a2, void* a3, uint a4, uint a5) { return (int)KernelCalls.Record("L_WindowLevel", (nint)a0, a1, a2, (nint)a3, a4, a5); }
        public static int L_WindowLevelExt(void* a0, int a1, int a2, void* a3, uint a4, uint a5) { return (int)KernelCalls.Record("L_WindowLevelExt", (nint)a0, a1, a2, (nint)a3, a4, a5); }
        public static int L_WindowLevelFillLUT(void* a0, uint a1, uint a2, uint a3, int a4, int a5, uint a6, uint a7, int a8, int a9, int a10, uint a11) { return (int)KernelCalls.Record("L_WindowLevelFillLUT", (nint)a0, a1, a2, a3, a4, a5, a6, a7, a8, a9, a10, a11); }
        public static int L_WindowLevelFillLUT2(void* a0, uint a1, uint a2, uint a3, int a4, int a5, uint a6, uint a7, int a8, int a9, int a10, uint a11) { return (int)KernelCalls.Record("L_WindowLevelFillLUT2", (nint)a0, a1, a2, a3, a4, a5, a6, a7, a8, a9, a10, a11); }
        public static int L_WindowLevelFillLUTExt(void* a0, uint a1, tagL_RGBQUAD16 a2, tagL_RGBQUAD16 a3, int a4, int a5, uint a6, uint a7, int a8, int a9, int a10, uint a11) { return (int)KernelCalls.Record("L_WindowLevelFillLUTExt", (nint)a0, a1, a2, a3, a4, a5, a6, a7, a8, a9, a10, a11); }
    }
}
