// Stand-in for LtSystemExports, the kernel's system exports (tracked Win32 calls, allocation, resources). Only the members that the modules call are here.
// Each records its call (name and arguments, pointers as addresses) in KernelCalls.Log and returns
// KernelCalls.Result (success unless a caller set it), or KernelCalls.PointerResult for a pointer.
namespace Leadtools.Internal
{
    public static unsafe partial class LtSystemExports
    {
        /// <summary>
        /// Each method here only passes its name and arguments to KernelCalls and does nothing else
        /// itself. Pointer arguments go through as nint addresses, so no pointed-to data is read,
        /// and no out-parameter, such as the void** slots of L_WinCreateDIBSection and
        /// L_WinDuplicateHandle, is ever written. Values that look measured, such as the screen DPI
        /// or a memory comparison, are just KernelCalls.Record's value cast to int. The void
        /// methods discard that value.
        /// </summary>
        public static char* L_A2WHelper(sbyte* a0) { return (char*)KernelCalls.RecordPointer("L_A2WHelper", (nint)a0); }
        public static void L_A2WHelperFree(char* a0) { KernelCalls.Record("L_A2WHelperFree", (nint)a0); }
        public static int L_GetScreenDpiX() { return (int)KernelCalls.Record("L_GetScreenDpiX"); }
        public static int L_GetScreenDpiY() { return (int)KernelCalls.Record("L_GetScreenDpiY"); }
        public static void* L_GlobalAlloc(ulong a0, ulong a1, int a2, char* a3) { return (void*)KernelCalls.RecordPointer("L_GlobalAlloc", a0, a1, a2, (nint)a3); }
        public static void* L_GlobalAllocInit(ulong a0, ulong a1, int a2, char* a3) { return (void*)KernelCalls.RecordPointer("L_GlobalAllocInit", a0, a1, a2, (nint)a3); }
        public static int L_GlobalFree(void* a0, int a1, char* a2) { return (int)KernelCalls.Record("L_GlobalFree", (nint)a0, a1, (nint)a2); }
        public static void* L_GlobalRealloc(void* a0, ulong a1, int a2, char* a3) { return (void*)KernelCalls.RecordPointer("L_GlobalRealloc", (nint)a0, a1, a2, (nint)a3); }
        public static int L_LeadThreadCreateAndRun(void* a0) { return (int)KernelCalls.Record("L_LeadThreadCreateAndRun", (nint)a0); }
        public static void* L_LocalAlloc(ulong a0, ulong a1, int a2, char* a3) { return (void*)KernelCalls.RecordPointer("L_LocalAlloc", a0, a1, a2, (nint)a3); }
        public static void* L_LocalAllocInit(ulong a0, ulong a1, int a2, char* a3) { return (void*)KernelCalls.RecordPointer("L_LocalAllocInit", a0, a1, a2, (nint)a3); }
        public static void L_LocalFree(void* a0, int a1, char* a2) { KernelCalls.Record("L_LocalFree", (nint)a0, a1, (nint)a2); }
        public static void* L_LocalRealloc(void* a0, ulong a1, int a2, char* a3) { return (void*)KernelCalls.RecordPointer("L_LocalRealloc", (nint)a0, a1, a2, (nint)a3); }
        public static void* L_LocalReallocInit(void* a0, ulong a1, ulong a2, int a3, char* a4) { return (void*)KernelCalls.RecordPointer("L_LocalReallocInit", (nint)a0, a1, a2, a3, (nint)a4); }
        public static void* L_MemoryChr(void* a0, int a1, ulong a2) { return (void*)KernelCalls.RecordPointer("L_MemoryChr", (nint)a0, a1, a2); }
        public static int L_MemoryCompare(void* a0, void* a1, ulong a2) { return (int)KernelCalls.Record("L_MemoryCompare", (nint)a0, (nint)a1, a2); }
        public static int L_MemoryCompareI(void* a0, void* a1, ulong a2) { return (int)KernelCalls.Record("L_MemoryCompareI", (nint)a0, (nint)a1, a2); }
        public static void* L_MemoryCopy(void* a0, void* a1, ulong a2) { return (void*)KernelCalls.RecordPointer("L_MemoryCopy", (nint)a0, (nint)a1, a2); }
        public static void L_MemoryMove(void* a0, void* a1, ulong a2) { KernelCalls.Record("L_MemoryMove", (nint)a0, (nint)a1, a2); }
        public static void L_MemorySet(void* a0, int a1, ulong a2) { KernelCalls.Record("L_MemorySet", (nint)a0, a1, a2); }
        public static void* L_OsAllocHandle(uint a0, ulong a1, int a2, char* a3) { return (void*)KernelCalls.RecordPointer("L_OsAllocHandle", a0, a1, a2, (nint)a3); }
        public static void* L_OsAllocHandleInit(uint a0, ulong a1, int a2, char* a3) { return (void*)KernelCalls.RecordPointer("L_OsAllocHandleInit", a0, a1, a2, (nint)a3); }
        public static void* L_OsFreeHandle(void* a0, int a1, char* a2) { return (void*)KernelCalls.RecordPointer("L_OsFreeHandle", (nint)a0, a1, (nint)a2); }
        public static void* L_OsLockHandle(void* a0) { return (void*)KernelCalls.RecordPointer("L_OsLockHandle", (nint)a0); }
        public static void* L_OsReallocHandle(void* a0, ulong a1, uint a2, int a3, char* a4) { return (void*)KernelCalls.RecordPointer("L_OsReallocHandle", (nint)a0, a1, a2, a3, (nint)a4); }
        public static int L_OsUnlockHandle(void* a0) { return (int)KernelCalls.Record("L_OsUnlockHandle", (nint)a0); }
        public static void L_ResourceAdd(RESOURCE_TYPE a0, void* a1, int a2, char* a3) { KernelCalls.Record("L_ResourceAdd", a0, (nint)a1, a2, (nint)a3); }
        public static void L_ResourceLeakDetect(int a0) { KernelCalls.Record("L_ResourceLeakDetect", a0); }
        public static void L_ResourceLeakReport(char* a0) { KernelCalls.Record("L_ResourceLeakReport", (nint)a0); }
        public static void L_ResourceLog(RESOURCE_LOG_TYPE a0, ulong a1, uint a2, uint a3, uint a4, int a5, char* a6) { KernelCalls.Record("L_ResourceLog", a0, a1, a2, a3, a4, a5, (nint)a6); }
        public static void L_ResourceLogStart(uint a0) { KernelCalls.Record("L_ResourceLogStart", a0); }
        public static void L_ResourceLogStop(char* a0) { KernelCalls.Record("L_ResourceLogStop", (nint)a0); }
        public static void L_ResourceRemove(RESOURCE_TYPE a0, void* a1, int a2, char* a3) { KernelCalls.Record("L_ResourceRemove", a0, (nint)a1, a2, (nint)a3); }
        public static sbyte* L_Setlocale(int a0, sbyte* a1) { return (sbyte*)KernelCalls.RecordPointer("L_Setlocale", a0, (nint)a1); }
        public static char* L_SetlocaleW(int a0, char* a1) { return (char*)KernelCalls.RecordPointer("L_SetlocaleW", a0, (nint)a1); }
        public static sbyte* L_T2AHelper(char* a0) { return (sbyte*)KernelCalls.RecordPointer("L_T2AHelper", (nint)a0); }
        public static void L_T2AHelperFree(sbyte* a0) { KernelCalls.Record("L_T2AHelperFree", (nint)a0); }
        public static void L_T2WConvert(char* a0, char* a1, ulong a2) { KernelCalls.Record("L_T2WConvert", (nint)a0, (nint)a1, a2); }
        public static char* L_T2WHelper(char* a0) { return (char*)KernelCalls.RecordPointer("L_T2WHelper", (nint)a0); }
        public static void L_T2WHelperFree(char* a0) { KernelCalls.Record("L_T2WHelperFree", (nint)a0); }
        public static int L_UnmapViewOfFile(void* a0, void* a1, ulong a2) { return (int)KernelCalls.Record("L_UnmapViewOfFile", (nint)a0, (nint)a1, a2); }
        public static sbyte* L_W2AHelper(char* a0) { return (sbyte*)KernelCalls.RecordPointer("L_W2AHelper", (nint)a0); }
        public static void L_W2AHelperFree(sbyte* a0) { KernelCalls.Record("L_W2AHelperFree", (nint)a0); }
        public static void L_W2TConvert(char* a0, char* a1, ulong a2) { KernelCalls.Record("L_W2TConvert", (nint)a0, (nint)a1, a2); }
        public static char* L_W2THelper(char* a0) { return (char*)KernelCalls.RecordPointer("L_W2THelper", (nint)a0); }
        public static void L_W2THelperFree(char* a0) { KernelCalls.Record("L_W2THelperFree", (nint)a0); }
        public static void* L_WinCloseEnhMetaFile(void* a0, int a1, char* a2) { return (void*)KernelCalls.RecordPointer("L_WinCloseEnhMetaFile", (nint)a0, a1, (nint)a2); }
        public static int L_WinCloseHandle(void* a0, int a1, char* a2) { return (int)KernelCalls.Record("L_WinCloseHandle", (nint)a0, a1, (nint)a2); }
        public static void* L_WinCloseMetaFile(void* a0, int a1, char* a2) { return (void*)KernelCalls.RecordPointer("L_WinCloseMetaFile", (nint)a0, a1, (nint)a2); }
        public static void* L_WinCopyEnhMetaFileA(void* a0, sbyte* a1, int a2, char* a3) { return (void*)KernelCalls.RecordPointer("L_WinCopyEnhMetaFileA", (nint)a0, (nint)a1, a2, (nint)a3); }
        public static void* L_WinCopyEnhMetaFileW(void* a0, char* a1, int a2, char* a3) { return (void*)KernelCalls.RecordPointer("L_WinCopyEnhMetaFileW", (nint)a0, (nint)a1, a2, (nint)a3); }
        public static void* L_WinCopyMetaFileA(void* a0, sbyte* a1, int a2, char* a3) { return (void*)KernelCalls.RecordPointer("L_WinCopyMetaFileA", (nint)a0, (nint)a1, a2, (nint)a3); }
        public static void* L_WinCopyMetaFileW(void* a0, char* a1, int a2, char* a3) { return (void*)KernelCalls.RecordPointer("L_WinCopyMetaFileW", (nint)a0, (nint)a1, a2, (nint)a3); }
        public static void* L_WinCreateBitmap(int a0, int a1, uint a2, uint a3, void* a4, int a5, char* a6) { return (void*)KernelCalls.RecordPointer("L_WinCreateBitmap", a0, a1, a2, a3, (nint)a4, a5, (nint)a6); }
        public static void* L_WinCreateBitmapIndirect(tagBITMAP* a0, int a1, char* a2) { return (void*)KernelCalls.RecordPointer("L_WinCreateBitmapIndirect", (nint)a0, a1, (nint)a2); }
        public static void* L_WinCreateBrushIndirect(tagLOGBRUSH* a0, int a1, char* a2) { return (void*)KernelCalls.RecordPointer("L_WinCreateBrushIndirect", (nint)a0, a1, (nint)a2); }
        public static void* L_WinCreateCompatibleBitmap(HDC__* a0, int a1, int a2, int a3, char* a4) { return (void*)KernelCalls.RecordPointer("L_WinCreateCompatibleBitmap", (nint)a0, a1, a2, a3, (nint)a4); }
        public static void* L_WinCreateCompatibleDC(void* a0, int a1, char* a2) { return (void*)KernelCalls.RecordPointer("L_WinCreateCompatibleDC", (nint)a0, a1, (nint)a2); }
        public static void* L_WinCreateDCA(sbyte* a0, sbyte* a1, sbyte* a2, void* a3, int a4, char* a5) { return (void*)KernelCalls.RecordPointer("L_WinCreateDCA", (nint)a0, (nint)a1, (nint)a2, (nint)a3, a4, (nint)a5); }
        public static void* L_WinCreateDCW(char* a0, char* a1, char* a2, void* a3, int a4, char* a5) { return (void*)KernelCalls.RecordPointer("L_WinCreateDCW", (nint)a0, (nint)a1, (nint)a2, (nint)a3, a4, (nint)a5); }
        public static void* L_WinCreateDIBPatternBrushPt(void* a0, uint a1, int a2, char* a3) { return (void*)KernelCalls.RecordPointer("L_WinCreateDIBPatternBrushPt", (nint)a0, a1, a2, (nint)a3); }
        public static void* L_WinCreateDIBSection(HDC__* a0, tagBITMAPINFO* a1, uint a2, void** a3, void* a4, uint a5, int a6, char* a7) { return (void*)KernelCalls.RecordPointer("L_WinCreateDIBSection", (nint)a0, (nint)a1, a2, (nint)a3, (nint)a4, a5, a6, (nint)a7); }
        public static void* L_WinCreateDIBitmap(HDC__* a0, tagBITMAPINFOHEADER* a1, uint a2, void* a3, tagBITMAPINFO* a4, uint a5, int a6, char* a7) { return (void*)KernelCalls.RecordPointer("L_WinCreateDIBitmap", (nint)a0, (nint)a1, a2, (nint)a3, (nint)a4, a5, a6, (nint)a7); }
        public static void* L_WinCreateEllipticRgn(int a0, int a1, int a2, int a3, int a4, char* a5) { return (void*)KernelCalls.RecordPointer("L_WinCreateEllipticRgn", a0, a1, a2, a3, a4, (nint)a5); }
        public static void* L_WinCreateEllipticRgnIndirect(tagRECT* a0, int a1, char* a2) { return (void*)KernelCalls.RecordPointer("L_WinCreateEllipticRgnIndirect", (nint)a0, a1, (nint)a2); }
        public static void* L_WinCreateEnhMetaFileA(void* a0, sbyte* a1, void* a2, sbyte* a3, int a4, char* a5) { return (void*)KernelCalls.RecordPointer("L_WinCreateEnhMetaFileA", (nint)a0, (nint)a1, (nint)a2, (nint)a3, a4, (nint)a5); }
        public static void* L_WinCreateEnhMetaFileW(void* a0, char* a1, void* a2, char* a3, int a4, char* a5) { return (void*)KernelCalls.RecordPointer("L_WinCreateEnhMetaFileW", (nint)a0, (nint)a1, (nint)a2, (nint)a3, a4, (nint)a5); }
        public static void* L_WinCreateEventA(void* a0, int a1, int a2, sbyte* a3, int a4, char* a5) { return (void*)KernelCalls.RecordPointer("L_WinCreateEventA", (nint)a0, a1, a2, (nint)a3, a4, (nint)a5); }
        public static void* L_WinCreateEventW(void* a0, int a1, int a2, char* a3, int a4, char* a5) { return (void*)KernelCalls.RecordPointer("L_WinCreateEventW", (nint)a0, a1, a2, (nint)a3, a4, (nint)a5); }
        public static void* L_WinCreateFileA(sbyte* a0, uint a1, uint a2, _SECURITY_ATTRIBUTES* a3, uint a4, uint a5, void* a6, int a7, char* a8) { return (void*)KernelCalls.RecordPointer("L_WinCreateFileA", (nint)a0, a1, a2, (nint)a3, a4, a5, (nint)a6, a7, (nint)a8); }
        public static void* L_WinCreateFileMappingA(void* a0, void* a1, uint a2, uint a3, uint a4, sbyte* a5, int a6, int a7, char* a8) { return (void*)KernelCalls.RecordPointer("L_WinCreateFileMappingA", (nint)a0, (nint)a1, a2, a3, a4, (nint)a5, a6, a7, (nint)a8); }
        public static void* L_WinCreateFileMappingW(void* a0, void* a1, uint a2, uint a3, uint a4, char* a5, int a6, int a7, char* a8) { return (void*)KernelCalls.RecordPointer("L_WinCreateFileMappingW", (nint)a0, (nint)a1, a2, a3, a4, (nint)a5, a6, a7, (nint)a8); }
        public static void* L_WinCreateFileW(char* a0, uint a1, uint a2, void* a3, uint a4, uint a5, void* a6, int a7, char* a8) { return (void*)KernelCalls.RecordPointer("L_WinCreateFileW", (nint)a0, a1, a2, (nint)a3, a4, a5, (nint)a6, a7, (nint)a8); }
        public static void* L_WinCreateFontA(int a0, int a1, int a2, int a3, int a4, uint a5, uint a6, uint a7, uint a8, uint a9, uint a10, uint a11, uint a12, sbyte* a13, int a14, char* a15) { return (void*)KernelCalls.RecordPointer("L_WinCreateFontA", a0, a1, a2, a3, a4, a5, a6, a7, a8, a9, a10, a11, a12, (nint)a13, a14, (nint)a15); }
        public static void* L_WinCreateFontIndirectA(tagLOGFONTA* a0, int a1, char* a2) { return (void*)KernelCalls.RecordPointer("L_WinCreateFontIndirectA", (nint)a0, a1, (nint)a2); }
        public static void* L_WinCreateFontIndirectW(tagLOGFONTW* a0, int a1, char* a2) { return (void*)KernelCalls.RecordPointer("L_WinCreateFontIndirectW", (nint)a0, a1, (nint)a2); }
        public static void* L_WinCreateFontW(int a0, int a1, int a2, int a3, int a4, uint a5, uint a6, uint a7, uint a8, uint a9, uint a10, uint a11, uint a12, char* a13, int a14, char* a15) { return (void*)KernelCalls.RecordPointer("L_WinCreateFontW", a0, a1, a2, a3, a4, a5, a6, a7, a8, a9, a10, a11, a12, (nint)a13, a14, (nint)a15); }
        public static void* L_WinCreateHatchBrush(int a0, uint a1, int a2, char* a3) { return (void*)KernelCalls.RecordPointer("L_WinCreateHatchBrush", a0, a1, a2, (nint)a3); }
        public static void* L_WinCreateMetaFileA(sbyte* a0, int a1, char* a2) { return (void*)KernelCalls.RecordPointer("L_WinCreateMetaFileA", (nint)a0, a1, (nint)a2); }
        public static void* L_WinCreateMetaFileW(char* a0, int a1, char* a2) { return (void*)KernelCalls.RecordPointer("L_WinCreateMetaFileW", (nint)a0, a1, (nint)a2); }
        public static void* L_WinCreateMutexA(void* a0, int a1, sbyte* a2, int a3, char* a4) { return (void*)KernelCalls.RecordPointer("L_WinCreateMutexA", (nint)a0, a1, (nint)a2, a3, (nint)a4); }
        public static void* L_WinCreateMutexW(void* a0, int a1, char* a2, int a3, char* a4) { return (void*)KernelCalls.RecordPointer("L_WinCreateMutexW", (nint)a0, a1, (nint)a2, a3, (nint)a4); }
        public static void* L_WinCreatePalette(tagLOGPALETTE* a0, int a1, char* a2) { return (void*)KernelCalls.RecordPointer("L_WinCreatePalette", (nint)a0, a1, (nint)a2); }
        public static void* L_WinCreatePatternBrush(HBITMAP__* a0, int a1, char* a2) { return (void*)KernelCalls.RecordPointer("L_WinCreatePatternBrush", (nint)a0, a1, (nint)a2); }
        public static void* L_WinCreatePen(int a0, int a1, uint a2, int a3, char* a4) { return (void*)KernelCalls.RecordPointer("L_WinCreatePen", a0, a1, a2, a3, (nint)a4); }
        public static void* L_WinCreatePenIndirect(tagLOGPEN* a0, int a1, char* a2) { return (void*)KernelCalls.RecordPointer("L_WinCreatePenIndirect", (nint)a0, a1, (nint)a2); }
        public static void* L_WinCreatePolyPolygonRgn(tagPOINT* a0, int* a1, int a2, int a3, int a4, char* a5) { return (void*)KernelCalls.RecordPointer("L_WinCreatePolyPolygonRgn", (nint)a0, (nint)a1, a2, a3, a4, (nint)a5); }
        public static void* L_WinCreatePolygonRgn(tagPOINT* a0, int a1, int a2, int a3, char* a4) { return (void*)KernelCalls.RecordPointer("L_WinCreatePolygonRgn", (nint)a0, a1, a2, a3, (nint)a4); }
        public static void* L_WinCreateRectRgn(int a0, int a1, int a2, int a3, int a4, char* a5) { return (void*)KernelCalls.RecordPointer("L_WinCreateRectRgn", a0, a1, a2, a3, a4, (nint)a5); }
        public static void* L_WinCreateRectRgnIndirect(tagRECT* a0, int a1, char* a2) { return (void*)KernelCalls.RecordPointer("L_WinCreateRectRgnIndirect", (nint)a0, a1, (nint)a2); }
        public static void* L_WinCreateRoundRectRgn(int a0, int a1, int a2, int a3, int a4, int a5, int a6, char* a7) { return (void*)KernelCalls.RecordPointer("L_WinCreateRoundRectRgn", a0, a1, a2, a3, a4, a5, a6, (nint)a7); }
        public static void* L_WinCreateSolidBrush(uint a0, int a1, char* a2) { return (void*)KernelCalls.RecordPointer("L_WinCreateSolidBrush", a0, a1, (nint)a2); }
        public static void* L_WinCreateWindowExA(uint a0, sbyte* a1, sbyte* a2, uint a3, int a4, int a5, int a6, int a7, HWND__* a8, HMENU__* a9, HINSTANCE__* a10, void* a11, int a12, char* a13) { return (void*)KernelCalls.RecordPointer("L_WinCreateWindowExA", a0, (nint)a1, (nint)a2, a3, a4, a5, a6, a7, (nint)a8, (nint)a9, (nint)a10, (nint)a11, a12, (nint)a13); }
        public static void* L_WinCreateWindowExW(uint a0, char* a1, char* a2, uint a3, int a4, int a5, int a6, int a7, HWND__* a8, HMENU__* a9, HINSTANCE__* a10, void* a11, int a12, char* a13) { return (void*)KernelCalls.RecordPointer("L_WinCreateWindowExW", a0, (nint)a1, (nint)a2, a3, a4, a5, a6, a7, (nint)a8, (nint)a9, (nint)a10, (nint)a11, a12, (nint)a13); }
        public static int L_WinDeleteDC(void* a0, int a1, char* a2) { return (int)KernelCalls.Record("L_WinDeleteDC", (nint)a0, a1, (nint)a2); }
        public static int L_WinDeleteEnhMetaFile(void* a0, int a1, char* a2) { return (int)KernelCalls.Record("L_WinDeleteEnhMetaFile", (nint)a0, a1, (nint)a2); }
        public static int L_WinDeleteMetaFile(void* a0, int a1, char* a2) { return (int)KernelCalls.Record("L_WinDeleteMetaFile", (nint)a0, a1, (nint)a2); }
        public static int L_WinDeleteObject(void* a0, int a1, char* a2) { return (int)KernelCalls.Record("L_WinDeleteObject", (nint)a0, a1, (nint)a2); }
        public static int L_WinDestroyWindow(HWND__* a0, int a1, char* a2) { return (int)KernelCalls.Record("L_WinDestroyWindow", (nint)a0, a1, (nint)a2); }
        public static int L_WinDuplicateHandle(void* a0, void* a1, void* a2, void** a3, uint a4, int a5, uint a6, int a7, char* a8) { return (int)KernelCalls.Record("L_WinDuplicateHandle", (nint)a0, (nint)a1, (nint)a2, (nint)a3, a4, a5, a6, a7, (nint)a8); }
        public static void* L_WinExtCreatePen(uint a0, uint a1, tagLOGBRUSH* a2, uint a3, uint* a4, int a5, char* a6) { return (void*)KernelCalls.RecordPointer("L_WinExtCreatePen", a0, a1, (nint)a2, a3, (nint)a4, a5, (nint)a6); }
        public static void* L_WinExtCreateRegion(tagXFORM* a0, uint a1, _RGNDATA* a2, int a3, char* a4) { return (void*)KernelCalls.RecordPointer("L_WinExtCreateRegion", (nint)a0, a1, (nint)a2, a3, (nint)a4); }
        public static void* L_WinGetDC(void* a0, int a1, char* a2) { return (void*)KernelCalls.RecordPointer("L_WinGetDC", (nint)a0, a1, (nint)a2); }
        public static void* L_WinGetDCEx(void* a0, void* a1, uint a2, int a3, char* a4) { return (void*)KernelCalls.RecordPointer("L_WinGetDCEx", (nint)a0, (nint)a1, a2, a3, (nint)a4); }
        public static void* L_WinGetEnhMetaFileA(sbyte* a0, int a1, char* a2) { return (void*)KernelCalls.RecordPointer("L_WinGetEnhMetaFileA", (nint)a0, a1, (nint)a2); }
        public static void* L_WinGetEnhMetaFileW(char* a0, int a1, char* a2) { return (void*)KernelCalls.RecordPointer("L_WinGetEnhMetaFileW", (nint)a0, a1, (nint)a2); }
        public static void* L_WinGetMetaFileA(sbyte* a0, int a1, char* a2) { return (void*)KernelCalls.RecordPointer("L_WinGetMetaFileA", (nint)a0, a1, (nint)a2); }
        public static void* L_WinGetMetaFileW(char* a0, int a1, char* a2) { return (void*)KernelCalls.RecordPointer("L_WinGetMetaFileW", (nint)a0, a1, (nint)a2); }
        public static void* L_WinGetWindowDC(void* a0, int a1, char* a2) { return (void*)KernelCalls.RecordPointer("L_WinGetWindowDC", (nint)a0, a1, (nint)a2); }
        public static void* L_WinLoadBitmapA(HINSTANCE__* a0, sbyte* a1, int a2, char* a3) { return (void*)KernelCalls.RecordPointer("L_WinLoadBitmapA", (nint)a0, (nint)a1, a2, (nint)a3); }
        public static void* L_WinLoadBitmapW(HINSTANCE__* a0, char* a1, int a2, char* a3) { return (void*)KernelCalls.RecordPointer("L_WinLoadBitmapW", (nint)a0, (nint)a1, a2, (nint)a3); }
        public static void* L_WinLoadImageA(HINSTANCE__* a0, sbyte* a1, uint a2, int a3, int a4, uint a5, int a6, char* a7) { return (void*)KernelCalls.RecordPointer("L_WinLoadImageA", (nint)a0, (nint)a1, a2, a3, a4, a5, a6, (nint)a7); }
        public static void* L_WinLoadImageW(HINSTANCE__* a0, char* a1, uint a2, int a3, int a4, uint a5, int a6, char* a7) { return (void*)KernelCalls.RecordPointer("L_WinLoadImageW", (nint)a0, (nint)a1, a2, a3, a4, a5, a6, (nint)a7); }
        public static void* L_WinPathToRegion(HDC__* a0, int a1, char* a2) { return (void*)KernelCalls.RecordPointer("L_WinPathToRegion", (nint)a0, a1, (nint)a2); }
        public static int L_WinReleaseDC(HWND__* a0, HDC__* a1, int a2, char* a3) { return (int)KernelCalls.Record("L_WinReleaseDC", (nint)a0, (nint)a1, a2, (nint)a3); }
        public static void* L_WinSetEnhMetaFileBits(uint a0, byte* a1, int a2, char* a3) { return (void*)KernelCalls.RecordPointer("L_WinSetEnhMetaFileBits", a0, (nint)a1, a2, (nint)a3); }
        public static void* L_WinSetMetaFileBitsEx(uint a0, byte* a1, int a2, char* a3) { return (void*)KernelCalls.RecordPointer("L_WinSetMetaFileBitsEx", a0, (nint)a1, a2, (nint)a3); }
    }
}
