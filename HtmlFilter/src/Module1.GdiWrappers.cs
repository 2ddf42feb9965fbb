/*
 * Exposes static wrappers in the partial class Module1. Each one passes its arguments to one
 * static method on LtSystemExports or LtKrnExports, unchanged and in the same order, and returns
 * that method's result. The window, GDI object, file, metafile, synchronization and
 * string-conversion wrappers go to LtSystemExports. The heap, palette, gray-level and bitmap
 * wrappers from L_HeapInit onward go to LtKrnExports. Where a result is cast, the cast only
 * retypes the pointer as a handle type such as HBITMAP__* or HRGN__*, so a null result stays null.
 * The wrappers keep no state and impose no call order of their own.
 */
using Leadtools.Internal;

internal unsafe partial class Module1
{
    /// <summary>
    /// Most wrappers that go to LtSystemExports end with line and fileName, and each hands both on
    /// without reading them. The int result comes back untouched, so callers must test it
    /// themselves.
    /// </summary>
    internal static int L_WinReleaseDC(HWND__* hWnd, HDC__* hDC, int line, char* fileName)
    {
        return LtSystemExports.L_WinReleaseDC(hWnd, hDC, line, fileName);
    }
    /// <summary>
    /// The result is only retyped to HBITMAP__*, so a null from the export reaches the caller as a
    /// null HBITMAP__*. lpBits goes through as an untyped pointer, and nothing here checks its size
    /// against nWidth, nHeight and nBitCount.
    /// </summary>
    internal static HBITMAP__* L_WinCreateBitmap(int nWidth, int nHeight, uint nPlanes, uint nBitCount, void* lpBits, int line, char* fileName)
    {
        return (HBITMAP__*)LtSystemExports.L_WinCreateBitmap(nWidth, nHeight, nPlanes, nBitCount, lpBits, line, fileName);
    }
    internal static HBITMAP__* L_WinCreateBitmapIndirect(tagBITMAP* pbm, int line, char* fileName)
    {
        return (HBITMAP__*)LtSystemExports.L_WinCreateBitmapIndirect(pbm, line, fileName);
    }
    internal static HBITMAP__* L_WinCreateCompatibleBitmap(HDC__* hdc, int cx, int cy, int line, char* fileName)
    {
        return (HBITMAP__*)LtSystemExports.L_WinCreateCompatibleBitmap(hdc, cx, cy, line, fileName);
    }
    /// <summary>
    /// pbmih and pbmi are forwarded separately; the wrapper never derives one from the other, so
    /// callers must supply both.
    /// </summary>
    internal static HBITMAP__* L_WinCreateDIBitmap(HDC__* hdc, tagBITMAPINFOHEADER* pbmih, uint flInit, void* pjBits, tagBITMAPINFO* pbmi, uint iUsage, int line, char* fileName)
    {
        return (HBITMAP__*)LtSystemExports.L_WinCreateDIBitmap(hdc, pbmih, flInit, pjBits, pbmi, iUsage, line, fileName);
    }
    /// <summary>
    /// ppvBits is a pointer to a pointer that the wrapper neither reads nor writes. Whatever the
    /// export stores through it lands directly in the caller's variable, which must stay at a fixed
    /// address for the call, such as a local or a fixed block.
    /// </summary>
    internal static HBITMAP__* L_WinCreateDIBSection(HDC__* hdc, tagBITMAPINFO* lpbmi, uint usage, void** ppvBits, void* hSection, uint offset, int line, char* fileName)
    {
        return (HBITMAP__*)LtSystemExports.L_WinCreateDIBSection(hdc, lpbmi, usage, ppvBits, hSection, offset, line, fileName);
    }
    /// <summary>
    /// The A and W forms differ only in string type. A takes sbyte*, an 8-bit character pointer; W
    /// takes char*, which is a 16-bit UTF-16 pointer in C#. A pointer fixed on a managed string
    /// therefore fits only the W forms.
    /// </summary>
    internal static HBITMAP__* L_WinLoadBitmapA(HINSTANCE__* hInstance, sbyte* lpBitmapName, int line, char* fileName)
    {
        return (HBITMAP__*)LtSystemExports.L_WinLoadBitmapA(hInstance, lpBitmapName, line, fileName);
    }
    internal static HBITMAP__* L_WinLoadBitmapW(HINSTANCE__* hInstance, char* lpBitmapName, int line, char* fileName)
    {
        return (HBITMAP__*)LtSystemExports.L_WinLoadBitmapW(hInstance, lpBitmapName, line, fileName);
    }
    /// <summary>
    /// Unlike the bitmap loaders, this returns void* with no cast, so the caller must cast it to
    /// the handle type that matches the type argument it passed.
    /// </summary>
    internal static void* L_WinLoadImageA(HINSTANCE__* hInstance, sbyte* name, uint type, int cx, int cy, uint fuLoad, int line, char* fileName)
    {
        return LtSystemExports.L_WinLoadImageA(hInstance, name, type, cx, cy, fuLoad, line, fileName);
    }
    internal static void* L_WinLoadImageW(HINSTANCE__* hInstance, char* name, uint type, int cx, int cy, uint fuLoad, int line, char* fileName)
    {
        return LtSystemExports.L_WinLoadImageW(hInstance, name, type, cx, cy, fuLoad, line, fileName);
    }
    /// <summary>
    /// color is a uint forwarded as is; nothing here packs, splits or validates it.
    /// </summary>
    internal static HPEN__* L_WinCreatePen(int iStyle, int cWidth, uint color, int line, char* fileName)
    {
        return (HPEN__*)LtSystemExports.L_WinCreatePen(iStyle, cWidth, color, line, fileName);
    }
    internal static HPEN__* L_WinCreatePenIndirect(tagLOGPEN* plpen, int line, char* fileName)
    {
        return (HPEN__*)LtSystemExports.L_WinCreatePenIndirect(plpen, line, fileName);
    }
    /// <summary>
    /// The count cStyle and the array pstyle travel separately, and nothing here checks that they
    /// agree. A cStyle larger than the array is therefore not caught by this wrapper.
    /// </summary>
    internal static HPEN__* L_WinExtCreatePen(uint iPenStyle, uint cWidth, tagLOGBRUSH* plbrush, uint cStyle, uint* pstyle, int line, char* fileName)
    {
        return (HPEN__*)LtSystemExports.L_WinExtCreatePen(iPenStyle, cWidth, plbrush, cStyle, pstyle, line, fileName);
    }
    internal static HBRUSH__* L_WinCreateBrushIndirect(tagLOGBRUSH* plbrush, int line, char* fileName)
    {
        return (HBRUSH__*)LtSystemExports.L_WinCreateBrushIndirect(plbrush, line, fileName);
    }
    /// <summary>
    /// lpPackedDIB is handed on as an untyped pointer, and nothing is copied from it here, so the
    /// memory must stay valid for the call.
    /// </summary>
    internal static HBRUSH__* L_WinCreateDIBPatternBrushPt(void* lpPackedDIB, uint iUsage, int line, char* fileName)
    {
        return (HBRUSH__*)LtSystemExports.L_WinCreateDIBPatternBrushPt(lpPackedDIB, iUsage, line, fileName);
    }
    internal static HBRUSH__* L_WinCreateHatchBrush(int iHatch, uint color, int line, char* fileName)
    {
        return (HBRUSH__*)LtSystemExports.L_WinCreateHatchBrush(iHatch, color, line, fileName);
    }
    internal static HBRUSH__* L_WinCreatePatternBrush(HBITMAP__* hbm, int line, char* fileName)
    {
        return (HBRUSH__*)LtSystemExports.L_WinCreatePatternBrush(hbm, line, fileName);
    }
    internal static HBRUSH__* L_WinCreateSolidBrush(uint color, int line, char* fileName)
    {
        return (HBRUSH__*)LtSystemExports.L_WinCreateSolidBrush(color, line, fileName);
    }
    /// <summary>
    /// The tagLOGPALETTE pointer is forwarded without its contents being read, so any length check
    /// is left to the export.
    /// </summary>
    internal static HPALETTE__* L_WinCreatePalette(tagLOGPALETTE* plpal, int line, char* fileName)
    {
        return (HPALETTE__*)LtSystemExports.L_WinCreatePalette(plpal, line, fileName);
    }
    /// <summary>
    /// Many neighbouring parameters share the type uint. Swapping two of them in this signature or
    /// in the forwarded call compiles without error but sends values to the wrong slots, so keep
    /// both lists in the same order.
    /// </summary>
    internal static HFONT__* L_WinCreateFontA(
      int cHeight,
      int cWidth,
      int cEscapement,
      int cOrientation,
      int cWeight,
      uint bItalic,
      uint bUnderline,
      uint bStrikeOut,
      uint iCharSet,
      uint iOutPrecision,
      uint iClipPrecision,
      uint iQuality,
      uint iPitchAndFamily,
      sbyte* pszFaceName, int line, char* fileName)
    {
        // All fourteen font values are forwarded in declaration order, followed by line and
        // fileName.
        return (HFONT__*)LtSystemExports.L_WinCreateFontA(cHeight,
            cWidth, cEscapement, cOrientation, cWeight, bItalic, bUnderline, bStrikeOut,
            iCharSet, iOutPrecision, iClipPrecision, iQuality, iPitchAndFamily, pszFaceName, line, fileName);
    }
    /// <summary>
    /// The parameter list matches L_WinCreateFontA except that pszFaceName is char* instead of
    /// sbyte*, so the face name here is a 16-bit string.
    /// </summary>
    internal static HFONT__* L_WinCreateFontW(
      int cHeight, int cWidth,
     int cEscapement, int cOrientation, int cWeight, uint bItalic, uint bUnderline, uint bStrikeOut,
     uint iCharSet, uint iOutPrecision, uint iClipPrecision, uint iQuality, uint iPitchAndFamily, char* pszFaceName, int line, char* fileName)
    {
        return (HFONT__*)LtSystemExports.L_WinCreateFontW(cHeight,
            cWidth, cEscapement, cOrientation, cWeight, bItalic, bUnderline, bStrikeOut,
            iCharSet, iOutPrecision, iClipPrecision, iQuality, iPitchAndFamily, pszFaceName, line, fileName);
    }
    internal static HFONT__* L_WinCreateFontIndirectA(tagLOGFONTA* lplf, int line, char* fileName)
    {
        return (HFONT__*)LtSystemExports.L_WinCreateFontIndirectA(lplf, line, fileName);
    }
    internal static HFONT__* L_WinCreateFontIndirectW(tagLOGFONTW* lplf, int line, char* fileName)
    {
        return (HFONT__*)LtSystemExports.L_WinCreateFontIndirectW(lplf, line, fileName);
    }
    /// <summary>
    /// The four ints go on in x1, y1, x2, y2 order: a call with (0, 0, 100, 50) passes exactly
    /// those values. All four are int, so a transposed pair compiles but describes a different
    /// shape.
    /// </summary>
    internal static HRGN__* L_WinCreateEllipticRgn(int x1, int y1, int x2, int y2, int line, char* fileName)
    {
        return (HRGN__*)LtSystemExports.L_WinCreateEllipticRgn(x1, y1, x2, y2, line, fileName);
    }
    internal static HRGN__* L_WinCreateEllipticRgnIndirect(tagRECT* lprect, int line, char* fileName)
    {
        return (HRGN__*)LtSystemExports.L_WinCreateEllipticRgnIndirect(lprect, line, fileName);
    }
    /// <summary>
    /// cPoint is forwarded alongside pptl without any check. With cPoint = 4, at least four
    /// tagPOINT values must be readable at pptl.
    /// </summary>
    internal static HRGN__* L_WinCreatePolygonRgn(tagPOINT* pptl, int cPoint, int iMode, int line, char* fileName)
    {
        return (HRGN__*)LtSystemExports.L_WinCreatePolygonRgn(pptl, cPoint, iMode, line, fileName);
    }
    /// <summary>
    /// pc and cPoly are forwarded as given; the wrapper neither sums the counts nor compares them
    /// with pptl.
    /// </summary>
    internal static HRGN__* L_WinCreatePolyPolygonRgn(tagPOINT* pptl, int* pc, int cPoly, int iMode, int line, char* fileName)
    {
        return (HRGN__*)LtSystemExports.L_WinCreatePolyPolygonRgn(pptl, pc, cPoly, iMode, line, fileName);
    }
    internal static HRGN__* L_WinCreateRectRgn(int x1, int y1, int x2, int y2, int line, char* fileName)
    {
        return (HRGN__*)LtSystemExports.L_WinCreateRectRgn(x1, y1, x2, y2, line, fileName);
    }
    internal static HRGN__* L_WinCreateRectRgnIndirect(tagRECT* lprect, int line, char* fileName)
    {
        return (HRGN__*)LtSystemExports.L_WinCreateRectRgnIndirect(lprect, line, fileName);
    }
    internal static HRGN__* L_WinCreateRoundRectRgn(int x1, int y1, int x2, int y2, int w, int h, int line, char* fileName)
    {
        return (HRGN__*)LtSystemExports.L_WinCreateRoundRectRgn(x1, y1, x2, y2, w, h, line, fileName);
    }
    /// <summary>
    /// lpx goes through as given, null included, since no default transform is added here. nCount
    /// is not compared with lpData.
    /// </summary>
    internal static HRGN__* L_WinExtCreateRegion(tagXFORM* lpx, uint nCount, _RGNDATA* lpData, int line, char* fileName)
    {
        return (HRGN__*)LtSystemExports.L_WinExtCreateRegion(lpx, nCount, lpData, line, fileName);
    }
    /// <summary>
    /// Only hdc is passed, so the result depends entirely on what the export reads from that device
    /// context.
    /// </summary>
    internal static HRGN__* L_WinPathToRegion(HDC__* hdc, int line, char* fileName)
    {
        return (HRGN__*)LtSystemExports.L_WinPathToRegion(hdc, line, fileName);
    }
    /// <summary>
    /// All twelve window arguments are forwarded in declaration order, then line and fileName;
    /// lpParam is an untyped pointer handed on unchanged.
    /// </summary>
    internal static HWND__* L_WinCreateWindowExA(uint dwExStyle, sbyte* lpClassName, sbyte* lpWindowName, uint dwStyle, int X, int Y, int nWidth,
        int nHeight, HWND__* hWndParent, HMENU__* hMenu, HINSTANCE__* hInstance, void* lpParam, int line, char* fileName)
    {
        return (HWND__*)LtSystemExports.L_WinCreateWindowExA(dwExStyle, lpClassName,
            lpWindowName, dwStyle, X, Y, nWidth, nHeight, hWndParent,
            hMenu, hInstance, lpParam, line, fileName);
    }
    internal static HWND__* L_WinCreateWindowExW(uint dwExStyle, char* lpClassName, char* lpWindowName, uint dwStyle, int X, int Y, int nWidth,
        int nHeight, HWND__* hWndParent, HMENU__* hMenu, HINSTANCE__* hInstance, void* lpParam, int line, char* fileName)
    {
        return (HWND__*)LtSystemExports.L_WinCreateWindowExW(dwExStyle, lpClassName,
            lpWindowName, dwStyle, X, Y, nWidth, nHeight, hWndParent,
            hMenu, hInstance, lpParam, line, fileName);
    }
    internal static int L_WinDestroyWindow(HWND__* hWnd, int line, char* fileName)
    {
        return LtSystemExports.L_WinDestroyWindow(hWnd, line, fileName);
    }
    /// <summary>
    /// The export's void* comes back with no handle type applied, so checking the result is up to
    /// the caller. hTemplateFile and lpSecurityAttributes are forwarded even when null.
    /// </summary>
    internal static void* L_WinCreateFileA(sbyte* lpFileName, uint dwDesiredAccess, uint dwShareMode,
        _SECURITY_ATTRIBUTES* lpSecurityAttributes, uint dwCreationDisposition, uint dwFlagsAndAttributes,
        void* hTemplateFile, int line, char* fileName)
    {
        return LtSystemExports.L_WinCreateFileA(lpFileName, dwDesiredAccess, dwShareMode, lpSecurityAttributes, dwCreationDisposition,
            dwFlagsAndAttributes, hTemplateFile, line, fileName);
    }
    internal static void* L_WinCreateFileW(char* lpFileName, uint dwDesiredAccess, uint dwShareMode,
        _SECURITY_ATTRIBUTES* lpSecurityAttributes, uint dwCreationDisposition, uint dwFlagsAndAttributes,
        void* hTemplateFile, int line, char* fileName)
    {
        return LtSystemExports.L_WinCreateFileW(lpFileName, dwDesiredAccess, dwShareMode, lpSecurityAttributes, dwCreationDisposition,
            dwFlagsAndAttributes, hTemplateFile, line, fileName);
    }
    /// <summary>
    /// bTryMalloc is an int flag that goes through unchanged beside the usual mapping arguments;
    /// the two size halves are forwarded as the caller split them.
    /// </summary>
    internal static void* L_WinCreateFileMappingA(void* hFile, _SECURITY_ATTRIBUTES* lpFileMappingAttributes, uint flProtect,
        uint dwMaximumSizeHigh, uint dwMaximumSizeLow, sbyte* lpName, int bTryMalloc, int line, char* fileName)
    {
        return LtSystemExports.L_WinCreateFileMappingA(hFile, lpFileMappingAttributes, flProtect,
        dwMaximumSizeHigh, dwMaximumSizeLow, lpName, bTryMalloc, line, fileName);
    }
    internal static void* L_WinCreateFileMappingW(void* hFile, _SECURITY_ATTRIBUTES* lpFileMappingAttributes, uint flProtect,
        uint dwMaximumSizeHigh, uint dwMaximumSizeLow, char* lpName, int bTryMalloc, int line, char* fileName)
    {
        return LtSystemExports.L_WinCreateFileMappingW(hFile, lpFileMappingAttributes, flProtect,
        dwMaximumSizeHigh, dwMaximumSizeLow, lpName, bTryMalloc, line, fileName);
    }
    /// <summary>
    /// Unlike the creation wrappers, this takes no line or fileName. uLength is a ulong, so values
    /// beyond the uint range are not narrowed here.
    /// </summary>
    internal static int L_UnmapViewOfFile(void* hFileMappingObject, void* lpBaseAddress, ulong uLength)
    {
        return LtSystemExports.L_UnmapViewOfFile(hFileMappingObject, lpBaseAddress, uLength);
    }
    /// <summary>
    /// hdc has the same HDC__* type that L_WinCreateEnhMetaFileA and L_WinCreateEnhMetaFileW
    /// return. The result is retyped to HENHMETAFILE__*.
    /// </summary>
    internal static HENHMETAFILE__* L_WinCloseEnhMetaFile(HDC__* hdc, int line, char* fileName)
    {
        return (HENHMETAFILE__*)LtSystemExports.L_WinCloseEnhMetaFile(hdc, line, fileName);
    }
    internal static HENHMETAFILE__* L_WinCopyEnhMetaFileA(
     HENHMETAFILE__* hEnh, sbyte* lpFileName, int line, char* fileName)
    {
        return (HENHMETAFILE__*)LtSystemExports.L_WinCopyEnhMetaFileA(hEnh, lpFileName, line, fileName);
    }
    internal static HENHMETAFILE__* L_WinCopyEnhMetaFileW(
     HENHMETAFILE__* hEnh, char* lpFileName, int line, char* fileName)
    {
        return (HENHMETAFILE__*)LtSystemExports.L_WinCopyEnhMetaFileW(hEnh, lpFileName, line, fileName);
    }
    internal static HDC__* L_WinCreateEnhMetaFileA(
     HDC__* hdc, sbyte* lpFilename, tagRECT* lprc, sbyte* lpDesc, int line, char* fileName)
    {
        return (HDC__*)LtSystemExports.L_WinCreateEnhMetaFileA(hdc, lpFilename, lprc, lpDesc, line, fileName);
    }
    internal static HDC__* L_WinCreateEnhMetaFileW(
     HDC__* hdc, char* lpFilename, tagRECT* lprc, char* lpDesc, int line, char* fileName)
    {
        return (HDC__*)LtSystemExports.L_WinCreateEnhMetaFileW(hdc, lpFilename, lprc, lpDesc, line, fileName);
    }
    /// <summary>
    /// The HENHMETAFILE__* is passed by value, so the caller's variable still holds the same
    /// address after the call; nothing here resets it.
    /// </summary>
    internal static int L_WinDeleteEnhMetaFile(HENHMETAFILE__* hmf, int line, char* fileName)
    {
        return LtSystemExports.L_WinDeleteEnhMetaFile(hmf, line, fileName);
    }
    internal static HENHMETAFILE__* L_WinGetEnhMetaFileA(sbyte* lpName, int line, char* fileName)
    {
        return (HENHMETAFILE__*)LtSystemExports.L_WinGetEnhMetaFileA(lpName, line, fileName);
    }
    internal static HENHMETAFILE__* L_WinGetEnhMetaFileW(char* lpName, int line, char* fileName)
    {
        return (HENHMETAFILE__*)LtSystemExports.L_WinGetEnhMetaFileW(lpName, line, fileName);
    }
    internal static HMETAFILE__* L_WinCloseMetaFile(HDC__* hdc, int line, char* fileName)
    {
        return (HMETAFILE__*)LtSystemExports.L_WinCloseMetaFile(hdc, line, fileName);
    }
    internal static HMETAFILE__* L_WinCopyMetaFileA(HMETAFILE__* hmf, sbyte* pszFile, int line, char* fileName)
    {
        return (HMETAFILE__*)LtSystemExports.L_WinCopyMetaFileA(hmf, pszFile, line, fileName);
    }
    internal static HMETAFILE__* L_WinCopyMetaFileW(HMETAFILE__* hmf, char* pszFile, int line, char* fileName)
    {
        return (HMETAFILE__*)LtSystemExports.L_WinCopyMetaFileW(hmf, pszFile, line, fileName);
    }
    internal static HDC__* L_WinCreateMetaFileA(sbyte* pszFile, int line, char* fileName)
    {
        return (HDC__*)LtSystemExports.L_WinCreateMetaFileA(pszFile, line, fileName);
    }
    internal static HDC__* L_WinCreateMetaFileW(char* pszFile, int line, char* fileName)
    {
        return (HDC__*)LtSystemExports.L_WinCreateMetaFileW(pszFile, line, fileName);
    }
    internal static int L_WinDeleteMetaFile(HMETAFILE__* hmf, int line, char* fileName)
    {
        return LtSystemExports.L_WinDeleteMetaFile(hmf, line, fileName);
    }
    internal static HMETAFILE__* L_WinGetMetaFileA(sbyte* lpName, int line, char* fileName)
    {
        return (HMETAFILE__*)LtSystemExports.L_WinGetMetaFileA(lpName, line, fileName);
    }
    internal static HMETAFILE__* L_WinGetMetaFileW(char* lpName, int line, char* fileName)
    {
        return (HMETAFILE__*)LtSystemExports.L_WinGetMetaFileW(lpName, line, fileName);
    }
    /// <summary>
    /// nSize goes with lpData unchecked, so the caller must make sure lpData covers whatever length
    /// nSize states.
    /// </summary>
    internal static HMETAFILE__* L_WinSetMetaFileBitsEx(uint nSize, byte* lpData, int line, char* fileName)
    {
        return (HMETAFILE__*)LtSystemExports.L_WinSetMetaFileBitsEx(nSize, lpData, line, fileName);
    }
    internal static HENHMETAFILE__* L_WinSetEnhMetaFileBits(uint cbBuffer, byte* lpData, int line, char* fileName)
    {
        return (HENHMETAFILE__*)LtSystemExports.L_WinSetEnhMetaFileBits(cbBuffer, lpData, line, fileName);
    }
    /// <summary>
    /// bManualReset and bInitialState are ints, not bools, and are forwarded exactly as given.
    /// </summary>
    internal static void* L_WinCreateEventA(_SECURITY_ATTRIBUTES* lpEventAttributes, int bManualReset,
        int bInitialState, sbyte* lpName, int line, char* fileName)
    {
        return
            LtSystemExports.L_WinCreateEventA(lpEventAttributes, bManualReset, bInitialState,
            lpName, line, fileName);
    }
    internal static void* L_WinCreateMutexA(_SECURITY_ATTRIBUTES* lpMutexAttributes, int bInitialOwner, sbyte* lpName, int line, char* fileName)
    {
        return
            LtSystemExports.L_WinCreateMutexA(lpMutexAttributes, bInitialOwner, lpName, line, fileName);
    }
    internal static void* L_WinCreateMutexW(_SECURITY_ATTRIBUTES* lpMutexAttributes, int bInitialOwner, char* lpName, int line, char* fileName)
    {
        return
            LtSystemExports.L_WinCreateMutexW(lpMutexAttributes, bInitialOwner, lpName, line, fileName);
    }
    /// <summary>
    /// No copying happens in the wrapper itself. Both strings are char* here, and count is a ulong
    /// that is not narrowed before being forwarded.
    /// </summary>
    internal static void L_T2WConvert(char* szDest, char* szSource, ulong count)
    {
        LtSystemExports.L_T2WConvert(szDest, szSource, count);
    }
    internal static void L_W2TConvert(char* szDest, char* szSource, ulong count)
    {
        LtSystemExports.L_W2TConvert(szDest, szSource, count);
    }
    /// <summary>
    /// The char* result is returned without any lifetime handling; L_A2WHelperFree accepts exactly
    /// this pointer type.
    /// </summary>
    internal static char* L_A2WHelper(sbyte* szAnsi)
    {
        return LtSystemExports.L_A2WHelper(szAnsi);
    }
    internal static void L_A2WHelperFree(char* szUnicode)
    {
        LtSystemExports.L_A2WHelperFree(szUnicode);
    }
    internal static sbyte* L_W2AHelper(char* szUnicode)
    {
        return LtSystemExports.L_W2AHelper(szUnicode);
    }
    /// <summary>
    /// The sbyte* is passed by value, so the caller's variable keeps its old address after the
    /// call; nothing here clears it.
    /// </summary>
    internal static void L_W2AHelperFree(sbyte* szAnsi)
    {
        LtSystemExports.L_W2AHelperFree(szAnsi);
    }
    internal static char* L_T2WHelper(char* szSource)
    {
        return LtSystemExports.L_T2WHelper(szSource);
    }
    internal static void L_T2WHelperFree(char* szUnicode)
    {
        LtSystemExports.L_T2WHelperFree(szUnicode);
    }
    internal static char* L_W2THelper(char* szUnicode)
    {
        return LtSystemExports.L_W2THelper(szUnicode);
    }
    /// <summary>
    /// szAnsi is declared char*, the same type L_W2THelper returns, and is forwarded unchanged.
    /// </summary>
    internal static void L_W2THelperFree(char* szAnsi)
    {
        LtSystemExports.L_W2THelperFree(szAnsi);
    }
    /// <summary>
    /// Takes a char* in and returns an sbyte*, the 8-bit pointer type that L_T2AHelperFree accepts.
    /// </summary>
    internal static sbyte* L_T2AHelper(char* szUnicode)
    {
        return LtSystemExports.L_T2AHelper(szUnicode);
    }
    internal static void L_T2AHelperFree(sbyte* szAnsi)
    {
        LtSystemExports.L_T2AHelperFree(szAnsi);
    }
    /// <summary>
    /// Every wrapper from here on forwards to LtKrnExports, and none takes line or fileName. The
    /// result is retyped to _HEAPDESC*, the type L_HeapTerm and L_HeapFree take.
    /// </summary>
    internal static _HEAPDESC* L_HeapInit(ulong uInitialHeapSize)
    {
        return (_HEAPDESC*)LtKrnExports.L_HeapInit(uInitialHeapSize);
    }
    internal static void L_HeapTerm(_HEAPDESC* pHeap)
    {
        LtKrnExports.L_HeapTerm(pHeap);
    }
    /// <summary>
    /// uBlock is a ulong value, not a pointer, and is forwarded as given together with pHeap.
    /// </summary>
    internal static void L_HeapFree(_HEAPDESC* pHeap, ulong uBlock)
    {
        LtKrnExports.L_HeapFree(pHeap, uBlock);
    }
    /// <summary>
    /// All four ints are forwarded in the order they are declared. Swapping any two still compiles,
    /// so the order must be kept matching the export.
    /// </summary>
    internal static uint L_CalcConvertSize(int nInWidth, int nInBitsPixel, int nOutWidth, int nOutBitsPixel)
    {
        return LtKrnExports.L_CalcConvertSize(nInWidth, nInBitsPixel, nOutWidth, nOutBitsPixel);
    }
    internal static int L_CompareBitmapToPalette(_BITMAPHANDLE* pBitmap, tagRGBQUAD* pPalette, uint uColors)
    {
        return LtKrnExports.L_CompareBitmapToPalette(pBitmap, pPalette, uColors);
    }
    /// <summary>
    /// The destination handle comes before the source, and both are _BITMAPHANDLE*, so exchanging
    /// them compiles without error. bAllocCopyOfLUT is an int passed through unchanged.
    /// </summary>
    internal static int L_CopyGrayParams(_BITMAPHANDLE* pDstBitmap, _BITMAPHANDLE* pSrcBitmap, int bAllocCopyOfLUT)
    {
        return LtKrnExports.L_CopyGrayParams(pDstBitmap, pSrcBitmap, bAllocCopyOfLUT);
    }
    internal static int L_CopyPlaybackParms(_BITMAPHANDLE* pBitmapDst, _BITMAPHANDLE* pBitmapSrc)
    {
        return LtKrnExports.L_CopyPlaybackParms(pBitmapDst, pBitmapSrc);
    }
    internal static int L_CosValue(int nAngle)
    {
        return LtKrnExports.L_CosValue(nAngle);
    }
    internal static int L_CreateBitmapFixedPalette(_BITMAPHANDLE* pBitmap)
    {
        return LtKrnExports.L_CreateBitmapFixedPalette(pBitmap);
    }
    internal static int L_CreateBitmapGrayPalette(_BITMAPHANDLE* pBitmap)
    {
        return LtKrnExports.L_CreateBitmapGrayPalette(pBitmap);
    }
    /// <summary>
    /// uBitsPerPixel is forwarded with no range check, and the result is only retyped to
    /// tagRGBQUAD*.
    /// </summary>
    internal static tagRGBQUAD* L_CreateFixedPalette(uint uBitsPerPixel)
    {
        return (tagRGBQUAD*)LtKrnExports.L_CreateFixedPalette(uBitsPerPixel);
    }
    internal static tagRGBQUAD* L_CreateGrayPalette(uint uBitsPerPixel)
    {
        return (tagRGBQUAD*)LtKrnExports.L_CreateGrayPalette(uBitsPerPixel);
    }
    /// <summary>
    /// nColors is an int while the neighbouring palette wrappers take uint counts, so a negative
    /// value passes through unchanged.
    /// </summary>
    internal static int L_SetBitmapNewPalette(_BITMAPHANDLE* pBitmap, tagRGBQUAD* pPalette, int nColors)
    {
        return LtKrnExports.L_SetBitmapNewPalette(pBitmap, pPalette, nColors);
    }
    internal static tagRGBQUAD* L_CreateNewPalette(tagRGBQUAD* pPalette, uint uColors)
    {
        return (tagRGBQUAD*)LtKrnExports.L_CreateNewPalette(pPalette, uColors);
    }
    internal static HPALETTE__* L_CreateSystemPalette()
    {
        return (HPALETTE__*)LtKrnExports.L_CreateSystemPalette();
    }
    /// <summary>
    /// crColor is one uint forwarded as is, and the uint index comes back with no check against the
    /// palette size.
    /// </summary>
    internal static uint L_GetNearestPaletteIndex(_BITMAPHANDLE* pBitmap, uint crColor)
    {
        return LtKrnExports.L_GetNearestPaletteIndex(pBitmap, crColor);
    }
    /// <summary>
    /// uStructSize is forwarded exactly as the caller sets it; the wrapper does not compute it from
    /// _BITMAPHANDLE. nNewWidth, nNewHeight and nBitsPerPixel are passed unchanged.
    /// </summary>
    internal static int L_DupBitmapNewDim(
      _BITMAPHANDLE* pDstBitmap,
      _BITMAPHANDLE* pSrcBitmap,
      uint uStructSize,
      int nNewWidth,
      int nNewHeight,
      int nBitsPerPixel,
      uint ulFlags)
    {
        return LtKrnExports.L_DupBitmapNewDim(pDstBitmap, pSrcBitmap,
            uStructSize, nNewWidth, nNewHeight,
            nBitsPerPixel, ulFlags);
    }
    /// <summary>
    /// Each of the five void** arguments is handed on as is, so anything written through them lands
    /// in the caller's variables. Those variables must stay at fixed addresses for the call.
    /// </summary>
    internal static void L_GetFilterIOData(void** ppOpenData, void** ppReadData,
      void** ppWriteData, void** ppSeekData, void** ppCloseData)
    {
        LtKrnExports.L_GetFilterIOData(ppOpenData, ppReadData, ppWriteData, ppSeekData, ppCloseData);
    }
    /// <summary>
    /// uRed, uGreen and uBlue are forwarded without clamping. Unlike L_GetNearestPaletteIndex, this
    /// takes a raw tagRGBQUAD array and a count rather than a bitmap.
    /// </summary>
    internal static uint L_FindPaletteIndex(tagRGBQUAD* pPalette, uint uColors,
      uint uRed, uint uGreen, uint uBlue)
    {
        return LtKrnExports.L_FindPaletteIndex(pPalette, uColors, uRed, uGreen, uBlue);
    }
    internal static int L_FlipCompressedBuffer(ushort* pSrcBuffer, ushort* pDestBuffer, uint nLines)
    {
        return LtKrnExports.L_FlipCompressedBuffer(pSrcBuffer, pDestBuffer, nLines);
    }
    internal static int L_FreeDuplicateBitmap(_BITMAPHANDLE* pBitmap, uint ulFlags)
    {
        return LtKrnExports.L_FreeDuplicateBitmap(pBitmap, ulFlags);
    }
    internal static void L_FreeGrayParams(_BITMAPHANDLE* pBitmap)
    {
        LtKrnExports.L_FreeGrayParams(pBitmap);
    }
    /// <summary>
    /// Returns the export's byte* directly with no copy made here, so the caller reads whatever
    /// memory that pointer refers to.
    /// </summary>
    internal static byte* L_Get1BitOnTable()
    {
        return LtKrnExports.L_Get1BitOnTable();
    }
    /// <summary>
    /// The wrapper neither allocates pColors nor reads puCount; both reach the export exactly as
    /// given.
    /// </summary>
    internal static int L_GetBitmapColorCountExt(_BITMAPHANDLE* pBitmap, uint* puCount,
      tagRGBQUAD* pColors)
    {
        return LtKrnExports.L_GetBitmapColorCountExt(pBitmap, puCount, pColors);
    }
    /// <summary>
    /// pbSrcFlip and pnAngle are forwarded without being read or written by the wrapper.
    /// </summary>
    internal static int L_GetChangeViewPerspectiveParams(
      int nSrcViewPerspective,
      int nDstViewPerspective,
      int* pbSrcFlip,
      int* pnAngle)
    {
        return LtKrnExports.L_GetChangeViewPerspectiveParams(nSrcViewPerspective,
            nDstViewPerspective, pbSrcFlip, pnAngle);
    }
    /// <summary>
    /// lprc is typed only as void*, so nothing at this level ties it to a rectangle structure.
    /// </summary>
    internal static int L_ChangeRectViewPerspective(int nSrcViewPerspective,
      int nSrcWidth,
      int nSrcHeight,
      int nDestViewPerspective,
      void* lprc)
    {
        return LtKrnExports.L_ChangeRectViewPerspective(nSrcViewPerspective,
          nSrcWidth, nSrcHeight, nDestViewPerspective, lprc);
    }
    internal static int L_GetDefaultXResolution()
    {
        return LtKrnExports.L_GetDefaultXResolution();
    }
    internal static int L_GetDefaultYResolution()
    {
        return LtKrnExports.L_GetDefaultYResolution();
    }
    /// <summary>
    /// The method returns nothing, so any results can reach the caller only through pValidBits,
    /// pMask16 and pShiftRight. The wrapper does not initialize these.
    /// </summary>
    internal static void L_GetGrayParams(int nSrcBits, int nDestBits,
      int nLowBit, int nHighBit, int* pValidBits, uint* pMask16, int* pShiftRight)
    {
        LtKrnExports.L_GetGrayParams(nSrcBits, nDestBits,
          nLowBit, nHighBit, pValidBits, pMask16, pShiftRight);
    }
    /// <summary>
    /// uStart and uColors are forwarded unchanged, and the uint result is returned as given, with
    /// no check against the palette's size.
    /// </summary>
    internal static uint L_GetPaletteEntries(HPALETTE__* hPalette,
      uint uStart, uint uColors, tagRGBQUAD* pPalette)
    {
        return LtKrnExports.L_GetPaletteEntries(hPalette, uStart, uColors, pPalette);
    }
    internal static uint L_GetBitmapPaletteEntries(_BITMAPHANDLE* pBitmap,
      uint uStart, uint uColors, tagRGBQUAD* pPalette)
    {
        return LtKrnExports.L_GetBitmapPaletteEntries(pBitmap, uStart, uColors, pPalette);
    }
    internal static uint L_GetPaletteSize(HPALETTE__* hPalette)
    {
        return LtKrnExports.L_GetPaletteSize(hPalette);
    }
    internal static uint L_GetLanguage()
    {
        return LtKrnExports.L_GetLanguage();
    }
    /// <summary>
    /// uSize is a ulong, so large sizes are not narrowed here; the int result is returned
    /// unchanged.
    /// </summary>
    internal static int L_GrowBitmapHeap(_BITMAPHANDLE* pBitmap, ulong uSize)
    {
        return LtKrnExports.L_GrowBitmapHeap(pBitmap, uSize);
    }
}
