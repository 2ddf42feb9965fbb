/*
 * Gathers the native entry points and managed helpers used to draw spreadsheet content in one
 * static class. This covers P/Invoke declarations for bitmap, matrix, memory and C runtime calls,
 * and thin wrappers that pass drawing calls to an engine pointer. It also holds colour conversions
 * between packed values and hue, saturation and lightness, plus Open XML readers for cell
 * references, merged ranges, styles, tables, fonts, charts and embedded objects. Colours travel as
 * uint values with red in the low byte, green in the next and blue in the third. The spreadsheet
 * helpers share the Xlsx and MyWorksheet objects and read the stylesheet through Xlsx.XlsxDoc, and
 * lists such as mergedCells and sortedTables must be filled before the helpers that scan them. The
 * last part tracks module load and unload through static fields, a GCHandle kept in the first 8
 * bytes of a load context that holds the current step's message, and a reference count behind the
 * exit-callback lists.
 */
using System;
using System.Diagnostics;
using System.Runtime.CompilerServices;
using System.Runtime.ConstrainedExecution;
using System.Runtime.InteropServices;
using System.Security;

internal partial class Module1
{
    /// <summary>
    /// Set to 1 by the Interlocked.Exchange in yy, so only the first unload event to reach it runs
    /// the cleanup, and yi puts it back to 0. FixedAddressValueType keeps this field and the others
    /// below at one address for their whole lifetime.
    /// </summary>
    [FixedAddressValueType]
    internal static int kn;
    /// <summary>
    /// kp, kr, kz and lb each hold a CrtImplementationDetails.Progress value. yl, yn, yk and ym put
    /// them back to NotStarted, one method per field.
    /// </summary>
    [FixedAddressValueType]
    internal static CrtImplementationDetails.Progress kp;
    [FixedAddressValueType]
    internal static CrtImplementationDetails.Progress kr;
    /// <summary>
    /// yy skips its whole cleanup while this is 0, and yh sets it back to 0.
    /// </summary>
    [FixedAddressValueType]
    internal static int kw;
    /// <summary>
    /// yj resets this flag to false.
    /// </summary>
    [FixedAddressValueType]
    internal static bool ky;
    [FixedAddressValueType]
    internal static CrtImplementationDetails.Progress kz;
    [FixedAddressValueType]
    internal static CrtImplementationDetails.Progress lb;
    /// <summary>
    /// _initatexit_app_domain sets this equal to the begin pointer, so the list starts empty. Both
    /// hold encoded values.
    /// </summary>
    [FixedAddressValueType]
    internal static unsafe void* __onexitend_app_domain;
    /// <summary>
    /// zi turns a non-null value into a GCHandle, and zj sets it to null before calling zk.
    /// </summary>
    [FixedAddressValueType]
    internal static unsafe void* lo;
    /// <summary>
    /// Count kept by zo and zp. zp calls zm when the count returns to 0.
    /// </summary>
    [FixedAddressValueType]
    internal static int lp;
    /// <summary>
    /// Capacity in entries. It is 32 after _initatexit_app_domain, the number of 8-byte pointers in
    /// its 256-byte block.
    /// </summary>
    [FixedAddressValueType]
    internal static ulong __exit_list_size_app_domain;
    /// <summary>
    /// Start of that block, stored in EncodePointer form, so readers must pass it through
    /// DecodePointer before using it.
    /// </summary>
    [FixedAddressValueType]
    internal static unsafe void* __onexitbegin_app_domain;

    /// <summary>
    /// Forwards to the Win32 DecodePointer, which reverses EncodePointer within the same process.
    /// The reliability contract states that it leaves state intact and succeeds, so it may run
    /// inside constrained execution regions.
    /// </summary>
    [SecurityCritical]
    [ReliabilityContract(Consistency.WillNotCorruptState, Cer.Success)]
    public static unsafe void* DecodePointer(void* _Ptr) => Win32.Kernel32.DecodePointer(_Ptr);

    /// <summary>
    /// The two _initatexit methods store their list pointers through this. An encoded value only
    /// decodes correctly in the process that encoded it.
    /// </summary>
    [SecurityCritical]
    [ReliabilityContract(Consistency.WillNotCorruptState, Cer.Success)]
    public static unsafe void* EncodePointer(void* _Ptr) => Win32.Kernel32.EncodePointer(_Ptr);

    /// <summary>
    /// Returns a native wide-string pointer for the requested directory. lt tests it for null
    /// before turning it into a path.
    /// </summary>
    internal static unsafe char* L_IntGetResourceDirectory(L_LEADResourceDirectory p0)
    {
        return Leadtools.Internal.LtKrnExports.L_IntGetResourceDirectory(p0);
    }

    /// <summary>
    /// SetLastError makes the runtime save the thread's last error right after the call, for
    /// Marshal.GetLastWin32Error. SuppressUnmanagedCodeSecurity drops the per-call security stack
    /// walk, and Cdecl has the caller pop the arguments. The DllImport declarations in this class
    /// share these three settings.
    /// </summary>
    [SuppressUnmanagedCodeSecurity]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [DllImport("Kernel.dll", EntryPoint = "L_Matrix_GetM21", SetLastError = true, CallingConvention=System.Runtime.InteropServices.CallingConvention.Cdecl)]
    internal static unsafe extern double L_Matrix_GetM21(L_MATRIX* p0);

    /// <summary>
    /// The int and char* after the pointer have the same shape as the line and file-name pair that
    /// qe and qf pass to L_ResourceRemove.
    /// </summary>
    [SuppressUnmanagedCodeSecurity]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [DllImport("Kernel.dll", EntryPoint = "L_LocalFree", SetLastError = true, CallingConvention=System.Runtime.InteropServices.CallingConvention.Cdecl)]
    internal static unsafe extern void L_LocalFree(void* p0, int p1, char* p2);

    /// <summary>
    /// The four doubles go to the engine's Line in the order given, and the engine's status comes
    /// back unchanged.
    /// </summary>
    internal static unsafe int AddDrawLine(ltdrw.Engine* p0, ltdrw.Pen* p1, double p2, double p3, double p4, double p5)
    {
        return p0->Line(p1, p2, p3, p4, p5);
    }

    /// <summary>
    /// p1 is the destination size in characters with the terminator included, and p3 is the most
    /// characters to copy. A nonzero result is an error code.
    /// </summary>
    [SuppressUnmanagedCodeSecurity]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [DllImport("ModuleImage", EntryPoint = "wcsncpy_s", SetLastError = true, CallingConvention=System.Runtime.InteropServices.CallingConvention.Cdecl)]
    internal static unsafe extern int wcsncpy_s(char* p0, ulong p1, char* p2, ulong p3);

    /// <summary>
    /// Draws the rectangle at (p3, p4), p5 wide and p6 high.
    /// </summary>
    internal static unsafe int AddDrawRectangle(ltdrw.Engine* p0, ltdrw.Pen* p1, ltdrw.Brush* p2, double p3, double p4, double p5, double p6)
    {
        // Pen and brush pass through as given, so the engine decides how a null pen or brush
        // behaves. Its status is returned unchanged.
        return p0->Rectangle(p1, p2, p3, p4, p5, p6);
    }

    [SuppressUnmanagedCodeSecurity]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [DllImport("Kernel.dll", EntryPoint = "L_Matrix_GetOffsetY", SetLastError = true, CallingConvention=System.Runtime.InteropServices.CallingConvention.Cdecl)]
    internal static unsafe extern double L_Matrix_GetOffsetY(L_MATRIX* p0);

    /// <summary>
    /// Win32 date formatting. p0 is the locale, p1 the flags, p2 the date or null for today, p3 a
    /// picture string or null for the locale default, p4 the output buffer and p5 its size in
    /// characters. It returns the characters written including the terminator, 0 on failure, and
    /// the size needed when p5 is 0.
    /// </summary>
    [SuppressUnmanagedCodeSecurity]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [DllImport("KERNEL32.dll", EntryPoint = "GetDateFormatW", SetLastError = true, CallingConvention=System.Runtime.InteropServices.CallingConvention.Cdecl)]
    internal static unsafe extern int GetDateFormatW(uint p0, uint p1, _SYSTEMTIME* p2, char* p3, char* p4, int p5);

    /// <summary>
    /// Draws the polygon of the p4 points at p3.
    /// </summary>
    internal static unsafe int AddDrawPolygon(ltdrw.Engine* p0, ltdrw.Pen* p1, ltdrw.Brush* p2, L_POINTD* p3, int p4, int p5)
    {
        // p3 must point to at least p4 points, which the engine reads through the pointer.
        return p0->Polygon(p1, p2, p3, p4);
    }

    /// <summary>
    /// Makes a brush of colour p1 and style p2 and stores it in *p4.
    /// </summary>
    internal static unsafe ltdrw.Brush* SetDrawBrush(ltdrw.Engine* p0, uint p1, uint p2, ulong p3, ltdrw.Brush** p4)
    {
        // The new brush is written through p4 and also returned, so callers can use either.
        // FreeDrawBrush later frees it and nulls the same slot.
        return *p4 = p0->CreateBrush(p1, p2);
    }

    /// <summary>
    /// Makes a pen of colour p1, style p2 and width p3 and stores it in *p4.
    /// </summary>
    internal static unsafe ltdrw.Pen* SetDrawPen(ltdrw.Engine* p0, uint p1, uint p2, double p3, ltdrw.Pen** p4, ay* p5)
    {
        // Same pattern as SetDrawBrush: the pen lands in *p4 and is returned, and FreeDrawPen sets
        // that slot back to null.
        return *p4 = p0->CreatePen(p1, p2, p3);
    }

    [SuppressUnmanagedCodeSecurity]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [DllImport("Kernel.dll", EntryPoint = "L_Matrix_RotateAt", SetLastError = true, CallingConvention=System.Runtime.InteropServices.CallingConvention.Cdecl)]
    internal static unsafe extern void L_Matrix_RotateAt(L_MATRIX* p0, double p1, double p2, double p3);

    [SuppressUnmanagedCodeSecurity]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [DllImport("ModuleImage", EntryPoint = "__CxxQueryExceptionSize", SetLastError = true, CallingConvention=System.Runtime.InteropServices.CallingConvention.Cdecl)]
    internal static extern int __CxxQueryExceptionSize();

    [SuppressUnmanagedCodeSecurity]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [DllImport("Kernel.dll", EntryPoint = "L_Matrix_Translate", SetLastError = true, CallingConvention=System.Runtime.InteropServices.CallingConvention.Cdecl)]
    internal static unsafe extern void L_Matrix_Translate(L_MATRIX* p0, double p1, double p2);

    [SuppressUnmanagedCodeSecurity]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [DllImport("Kernel.dll", EntryPoint = "L_ManageMemory", SetLastError = true, CallingConvention=System.Runtime.InteropServices.CallingConvention.Cdecl)]
    internal static unsafe extern int L_ManageMemory(L_MEMORY_COMMAND p0, ulong p1, ulong* p2);

    /// <summary>
    /// Returns a pointer into p0 at the first occurrence of p1, or null when there is none. An
    /// empty p1 matches at p0 itself.
    /// </summary>
    [SuppressUnmanagedCodeSecurity]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [DllImport("ModuleImage", EntryPoint = "wcsstr", SetLastError = true, CallingConvention=System.Runtime.InteropServices.CallingConvention.Cdecl)]
    internal static unsafe extern char* wcsstr(char* p0, char* p1);

    [SuppressUnmanagedCodeSecurity]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [DllImport("ModuleImage", EntryPoint = "__CxxDetectRethrow", SetLastError = true, CallingConvention=System.Runtime.InteropServices.CallingConvention.Cdecl)]
    internal static unsafe extern int __CxxDetectRethrow(void* p0);

    [SuppressUnmanagedCodeSecurity]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [DllImport("ModuleImage", EntryPoint = "__CxxUnregisterExceptionObject", SetLastError = true, CallingConvention=System.Runtime.InteropServices.CallingConvention.Cdecl)]
    internal static unsafe extern void __CxxUnregisterExceptionObject(void* p0, int p1);

    /// <summary>
    /// p1 is marshalled as a 16-bit unsigned value, the size of a Windows wide character. When p1
    /// is 0 the search finds the terminator itself.
    /// </summary>
    [SuppressUnmanagedCodeSecurity]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [DllImport("ModuleImage", EntryPoint = "wcschr", SetLastError = true, CallingConvention=System.Runtime.InteropServices.CallingConvention.Cdecl)]
    internal static unsafe extern char* wcschr(char* p0, [MarshalAs(UnmanagedType.U2)] char p1);

    [SuppressUnmanagedCodeSecurity]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [DllImport("Kernel.dll", EntryPoint = "L_Matrix_GetM12", SetLastError = true, CallingConvention=System.Runtime.InteropServices.CallingConvention.Cdecl)]
    internal static unsafe extern double L_Matrix_GetM12(L_MATRIX* p0);

    [SuppressUnmanagedCodeSecurity]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [DllImport("Kernel.dll", EntryPoint = "L_Matrix_GetM11", SetLastError = true, CallingConvention=System.Runtime.InteropServices.CallingConvention.Cdecl)]
    internal static unsafe extern double L_Matrix_GetM11(L_MATRIX* p0);

    [SuppressUnmanagedCodeSecurity]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [DllImport("ModuleImage", EntryPoint = "__CxxExceptionFilter", SetLastError = true, CallingConvention=System.Runtime.InteropServices.CallingConvention.Cdecl)]
    internal static unsafe extern int __CxxExceptionFilter(void* p0, void* p1, int p2, void* p3);

    /// <summary>
    /// Draws the p2 characters at p1 in the box (p4, p5), p6 wide and p7 high, in colour p8.
    /// </summary>
    internal static unsafe int AddDrawText(ltdrw.Engine* p0, char* p1, int p2, _DOC_LOGFONT* p3, double p4, double p5, double p6, double p7, uint p8, uint p9, ltdrw.Alignment p10, ltdrw.Alignment p11)
    {
        // new string(p1, 0, p2) copies exactly p2 characters, so the text needs no terminator and
        // a null inside it is kept, and p1 must hold at least p2 characters. The font pointer p3
        // goes to the engine last, after the colour p8.
        return p0->Text(new string(p1, 0, p2), p4, p5, p6, p7, p8, p3);
    }

    [SuppressUnmanagedCodeSecurity]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [DllImport("Kernel.dll", EntryPoint = "L_LocalRealloc", SetLastError = true, CallingConvention=System.Runtime.InteropServices.CallingConvention.Cdecl)]
    internal static unsafe extern void* L_LocalRealloc(void* p0, ulong p1, int p2, char* p3);

    internal static unsafe void FreeDrawBrush(ltdrw.Engine* p0, ltdrw.Brush* p1, ltdrw.Brush** p2)
    {
        // The caller's slot is nulled after freeing, so code that reads it later sees null instead
        // of a freed brush.
        p0->Free(p1);
        *p2 = null;
    }

    [SuppressUnmanagedCodeSecurity]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [DllImport("ModuleImage", EntryPoint = "wcstok_s", SetLastError = true, CallingConvention=System.Runtime.InteropServices.CallingConvention.Cdecl)]
    internal static unsafe extern char* wcstok_s(char* p0, char* p1, char** p2);

    /// <summary>
    /// qe, qf and ui pass the object's size as p1, and it must be the size the block was allocated
    /// with.
    /// </summary>
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    internal static unsafe extern void delete(void* p0, ulong p1);

    [SuppressUnmanagedCodeSecurity]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [DllImport("Kernel.dll", EntryPoint = "L_LocalAllocInit", SetLastError = true, CallingConvention=System.Runtime.InteropServices.CallingConvention.Cdecl)]
    internal static unsafe extern void* L_LocalAllocInit(ulong p0, ulong p1, int p2, char* p3);

    /// <summary>
    /// p1 is the full destination size in characters, not the space left. The result is 0 on
    /// success.
    /// </summary>
    [SuppressUnmanagedCodeSecurity]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [DllImport("ModuleImage", EntryPoint = "wcscat_s", SetLastError = true, CallingConvention=System.Runtime.InteropServices.CallingConvention.Cdecl)]
    internal static unsafe extern int wcscat_s(char* p0, ulong p1, char* p2);

    [SuppressUnmanagedCodeSecurity]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [DllImport("ModuleImage", EntryPoint = "__std_exception_copy", SetLastError = true, CallingConvention=System.Runtime.InteropServices.CallingConvention.Cdecl)]
    internal static unsafe extern void __std_exception_copy(__std_exception_data* p0, __std_exception_data* p1);

    /// <summary>
    /// p1 is the destination size in characters. A source that does not fit is an error rather than
    /// a cut copy, unlike CopyString.
    /// </summary>
    [SuppressUnmanagedCodeSecurity]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [DllImport("ModuleImage", EntryPoint = "wcscpy_s", SetLastError = true, CallingConvention=System.Runtime.InteropServices.CallingConvention.Cdecl)]
    internal static unsafe extern int wcscpy_s(char* p0, ulong p1, char* p2);

    /// <summary>
    /// Returns 0.0 when no number can be read, which looks the same as a real zero.
    /// </summary>
    [SuppressUnmanagedCodeSecurity]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [DllImport("ModuleImage", EntryPoint = "_wtof", SetLastError = true, CallingConvention=System.Runtime.InteropServices.CallingConvention.Cdecl)]
    internal static unsafe extern double _wtof(char* p0);

    [SuppressUnmanagedCodeSecurity]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [DllImport("ModuleImage", EntryPoint = "wcsncat_s", SetLastError = true, CallingConvention=System.Runtime.InteropServices.CallingConvention.Cdecl)]
    internal static unsafe extern int wcsncat_s(char* p0, ulong p1, char* p2, ulong p3);

    /// <summary>
    /// Takes the same pen, brush and four doubles as AddDrawRectangle, but is declared extern with
    /// no managed body that forwards to the engine.
    /// </summary>
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    internal static unsafe extern int AddDrawEllipse(ltdrw.Engine* p0, ltdrw.Pen* p1, ltdrw.Brush* p2, double p3, double p4, double p5, double p6);

    [SuppressUnmanagedCodeSecurity]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [DllImport("Kernel.dll", EntryPoint = "L_Matrix_Set", SetLastError = true, CallingConvention=System.Runtime.InteropServices.CallingConvention.Cdecl)]
    internal static unsafe extern void L_Matrix_Set(L_MATRIX* p0, double p1, double p2, double p3, double p4, double p5, double p6);

    [SuppressUnmanagedCodeSecurity]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [DllImport("Kernel.dll", EntryPoint = "L_Matrix_GetOffsetX", SetLastError = true, CallingConvention=System.Runtime.InteropServices.CallingConvention.Cdecl)]
    internal static unsafe extern double L_Matrix_GetOffsetX(L_MATRIX* p0);

    /// <summary>
    /// Compares without regard to case and returns a negative value, 0 or a positive value, like an
    /// ordinal compare.
    /// </summary>
    [SuppressUnmanagedCodeSecurity]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [DllImport("ModuleImage", EntryPoint = "_wcsicmp", SetLastError = true, CallingConvention=System.Runtime.InteropServices.CallingConvention.Cdecl)]
    internal static unsafe extern int _wcsicmp(char* p0, char* p1);

    internal static unsafe void FreeDrawPen(ltdrw.Engine* p0, ltdrw.Pen* p1, ltdrw.Pen** p2)
    {
        // As in FreeDrawBrush, the pen is freed and then the caller's slot is set to null.
        p0->Free(p1);
        *p2 = null;
    }

    [SuppressUnmanagedCodeSecurity]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [DllImport("ModuleImage", EntryPoint = "__CxxRegisterExceptionObject", SetLastError = true, CallingConvention=System.Runtime.InteropServices.CallingConvention.Cdecl)]
    internal static unsafe extern int __CxxRegisterExceptionObject(void* p0, void* p1);

    [SuppressUnmanagedCodeSecurity]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [DllImport("Kernel.dll", EntryPoint = "L_Matrix_GetM22", SetLastError = true, CallingConvention=System.Runtime.InteropServices.CallingConvention.Cdecl)]
    internal static unsafe extern double L_Matrix_GetM22(L_MATRIX* p0);

    [SuppressUnmanagedCodeSecurity]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [DllImport("Kernel.dll", EntryPoint = "L_Matrix_TransformPoint", SetLastError = true, CallingConvention=System.Runtime.InteropServices.CallingConvention.Cdecl)]
    internal static unsafe extern void L_Matrix_TransformPoint(L_MATRIX* p0, L_POINTD* p1);

    /// <summary>
    /// Takes the same text, length and font arguments as AddDrawText, plus an L_POINTD pointer.
    /// </summary>
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    internal static unsafe extern int GetDrawTextExtent(ltdrw.Engine* p0, char* p1, int p2, _DOC_LOGFONT* p3, L_POINTD* p4);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    internal static unsafe extern void zu(void* p0, ulong p1);

    [SuppressUnmanagedCodeSecurity]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [DllImport("ModuleImage", EntryPoint = "__std_exception_destroy", SetLastError = true, CallingConvention=System.Runtime.InteropServices.CallingConvention.Cdecl)]
    internal static unsafe extern void __std_exception_destroy(__std_exception_data* p0);

    /// <summary>
    /// qe, qf and rk call this with a type, the pointer and a line and file-name pair, before they
    /// release the memory.
    /// </summary>
    [SuppressUnmanagedCodeSecurity]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [DllImport("Kernel.dll", EntryPoint = "L_ResourceRemove", SetLastError = true, CallingConvention=System.Runtime.InteropServices.CallingConvention.Cdecl)]
    internal static unsafe extern void L_ResourceRemove(RESOURCE_TYPE p0, void* p1, int p2, char* p3);

    /// <summary>
    /// Takes the same four arguments as L_ResourceRemove.
    /// </summary>
    [SuppressUnmanagedCodeSecurity]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [DllImport("Kernel.dll", EntryPoint = "L_ResourceAdd", SetLastError = true, CallingConvention=System.Runtime.InteropServices.CallingConvention.Cdecl)]
    internal static unsafe extern void L_ResourceAdd(RESOURCE_TYPE p0, void* p1, int p2, char* p3);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    internal static unsafe extern void* zv(ulong p0, std.nothrow_t* p1);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    internal static unsafe extern void delete(void* p0, std.nothrow_t* p1);

    /// <summary>
    /// Win32 GetSysColor returns 0x00BBGGRR with the top byte clear. vd sets that byte to 0xFF,
    /// while vb and wt return the value as it is.
    /// </summary>
    internal static uint GetSysColor(int p0)
    {
        return Win32.User32.GetSysColor(p0);
    }

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    internal static unsafe extern void* @new(ulong p0, std.nothrow_t* p1);

    /// <summary>
    /// Nonzero for NaN and 0 otherwise. nz forwards to it.
    /// </summary>
    [SuppressUnmanagedCodeSecurity]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [DllImport("ModuleImage", EntryPoint = "_isnan", SetLastError = true, CallingConvention=System.Runtime.InteropServices.CallingConvention.Cdecl)]
    internal static extern int _isnan(double p0);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    internal static unsafe extern void zu(void* p0, std.nothrow_t* p1);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    internal static unsafe extern void zu(void* p0);

    /// <summary>
    /// Reports an invalid parameter to the C runtime and does not return.
    /// </summary>
    [SuppressUnmanagedCodeSecurity]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [DllImport("ModuleImage", EntryPoint = "_invalid_parameter_noinfo_noreturn", SetLastError = true, CallingConvention=System.Runtime.InteropServices.CallingConvention.Cdecl)]
    internal static extern void _invalid_parameter_noinfo_noreturn();

    /// <summary>
    /// Single-precision power: p0 raised to p1.
    /// </summary>
    [SuppressUnmanagedCodeSecurity]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [DllImport("ModuleImage", EntryPoint = "powf", SetLastError = true, CallingConvention=System.Runtime.InteropServices.CallingConvention.Cdecl)]
    internal static extern float powf(float p0, float p1);

    /// <summary>
    /// ug uses this for blocks under 4096 bytes.
    /// </summary>
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    internal static unsafe extern void* @new(ulong p0);

    [SuppressUnmanagedCodeSecurity]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [DllImport("Kernel.dll", EntryPoint = "L_Double_IsNaN", SetLastError = true, CallingConvention=System.Runtime.InteropServices.CallingConvention.Cdecl)]
    internal static extern int L_Double_IsNaN(double p0);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    internal static unsafe extern XlsxWindows.MYDATA* zw(XlsxWindows.MYDATA* p0, int* p1);

    [SuppressUnmanagedCodeSecurity]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [DllImport("Kernel.dll", EntryPoint = "L_DeleteTempFile", SetLastError = true, CallingConvention=System.Runtime.InteropServices.CallingConvention.Cdecl)]
    internal static unsafe extern int L_DeleteTempFile(char* p0);

    /// <summary>
    /// Returns an L_HFILE__ pointer, the type L_RedirectedClose takes.
    /// </summary>
    [SuppressUnmanagedCodeSecurity]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [DllImport("Kernel.dll", EntryPoint = "L_RedirectedOpen", SetLastError = true, CallingConvention=System.Runtime.InteropServices.CallingConvention.Cdecl)]
    internal static unsafe extern L_HFILE__* L_RedirectedOpen(char* p0, int p1, int p2);

    /// <summary>
    /// Raises a native C++ exception whose type is described by p1, and does not return normally.
    /// </summary>
    [SuppressUnmanagedCodeSecurity]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [DllImport("ModuleImage", EntryPoint = "_CxxThrowException", SetLastError = true, CallingConvention=System.Runtime.InteropServices.CallingConvention.Cdecl)]
    internal static unsafe extern void _CxxThrowException(void* p0, _s__ThrowInfo* p1);

    /// <summary>
    /// The new engine is written through p1 and the status is returned. L_Drw_Destroy takes the
    /// same pointer afterwards.
    /// </summary>
    internal static unsafe int L_Drw_Create(ltdrw.EngineType p0, ltdrw.Engine** p1)
    {
        return ltdrw.Engine.Create(p0, p1);
    }

    internal static unsafe int L_Drw_Destroy(ltdrw.Engine* p0)
    {
        return ltdrw.Engine.Destroy(p0);
    }

    /// <summary>
    /// The result has the type that L_Drw_Create and L_Drw_FromBitmap take as their first argument.
    /// </summary>
    [SuppressUnmanagedCodeSecurity]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [DllImport("DrawingEngine.dll", EntryPoint = "L_Drw_GetDefaultEngine", SetLastError = true, CallingConvention=System.Runtime.InteropServices.CallingConvention.Cdecl)]
    internal static extern ltdrw.EngineType L_Drw_GetDefaultEngine();

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    internal static unsafe extern int zx(L_HFILE__* p0, int* p1, int* p2);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    internal static unsafe extern int zy(char* p0, L_HFILE__* p1, OFFICE_FORMAT_CONSTANTS p2, _FILEDECRYPTOPTIONS* p3, _INFOLOADSTATE* p4, _INFODISPATCH* p5, char* p6);

    [SuppressUnmanagedCodeSecurity]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [DllImport("Kernel.dll", EntryPoint = "L_RedirectedClose", SetLastError = true, CallingConvention=System.Runtime.InteropServices.CallingConvention.Cdecl)]
    internal static unsafe extern int L_RedirectedClose(L_HFILE__* p0);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    internal static unsafe extern CReaderWriterLock* zz(CReaderWriterLock* p0, int* p1);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    internal static unsafe extern void aaa(CReaderWriterLock* p0);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    internal static unsafe extern int aab(CReaderWriterLock* p0);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    internal static unsafe extern int aac(CReaderWriterLock* p0);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    internal static unsafe extern void aad(CReaderWriterLock* p0);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    internal static unsafe extern void aae(CReaderWriterLock* p0);

    /// <summary>
    /// Copies at most p1 - 1 characters of the null-terminated p2 into p0, and fills the rest of the p1
    /// characters with nulls, so that a longer source is cut and still ends in a terminator.
    /// </summary>
    internal static unsafe void CopyString(char* p0, uint p1, char* p2)
    {
        // Example: p1 4 with source "hello" copies "hel" and writes a null at index 3. p1 0 writes
        // nothing, and p1 1 writes only a null.
        uint i = 0;
        for (; i + 1 < p1 && p2[i] != 0; i++)
        {
            p0[i] = p2[i];
        }
        for (; i < p1; i++)
        {
            p0[i] = (char)0;
        }
    }

    /// <summary>
    /// Halves round away from zero, so 2.5 gives 3 and -2.5 gives -3.
    /// </summary>
    [SuppressUnmanagedCodeSecurity]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [DllImport("ModuleImage", EntryPoint = "round", SetLastError = true, CallingConvention=System.Runtime.InteropServices.CallingConvention.Cdecl)]
    internal static extern double round(double p0);

    /// <summary>
    /// Returns seconds since the Unix epoch and also writes them through p0 when it is not null. rl
    /// forwards to it.
    /// </summary>
    [SuppressUnmanagedCodeSecurity]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [DllImport("ModuleImage", EntryPoint = "_time64", SetLastError = true, CallingConvention=System.Runtime.InteropServices.CallingConvention.Cdecl)]
    internal static unsafe extern long _time64(long* p0);

    /// <summary>
    /// Returns a pseudo-random value from 0 to RAND_MAX in the sequence seeded by srand.
    /// </summary>
    [SuppressUnmanagedCodeSecurity]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [DllImport("ModuleImage", EntryPoint = "rand", SetLastError = true, CallingConvention=System.Runtime.InteropServices.CallingConvention.Cdecl)]
    internal static extern int rand();

    [SuppressUnmanagedCodeSecurity]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [DllImport("ModuleImage", EntryPoint = "aag", SetLastError = true, CallingConvention=System.Runtime.InteropServices.CallingConvention.Cdecl)]
    internal static unsafe extern void aag(sbyte* p0);

    /// <summary>
    /// Seeds rand, and the same seed repeats the same sequence.
    /// </summary>
    [SuppressUnmanagedCodeSecurity]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [DllImport("ModuleImage", EntryPoint = "srand", SetLastError = true, CallingConvention=System.Runtime.InteropServices.CallingConvention.Cdecl)]
    internal static extern void srand(uint p0);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    internal static unsafe extern void aah(_RTL_CRITICAL_SECTION* p0, int* p1, L_LIBTYPE p2);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    internal static unsafe extern void InitEngine(ltdrw.Engine* p0);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    internal static unsafe extern void SetDrawClipPath(ltdrw.Engine* p0, ltdrw.GraphicsPath* p1, DRAWCOMBINEMODE p2);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    internal static unsafe extern int AddDrawBezierToPath(ltdrw.Engine* p0, ltdrw.GraphicsPath* p1, L_POINTD* p2, int p3);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    internal static unsafe extern int StrokeAndFillDrawPath(ltdrw.Engine* p0, ltdrw.GraphicsPath* p1, ltdrw.Pen* p2, ltdrw.Brush* p3);

    /// <summary>
    /// xj calls this with 8 as p1 after any brightness and contrast change, and stops on a negative
    /// result.
    /// </summary>
    internal static unsafe int L_GrayScaleBitmap(_BITMAPHANDLE* p0, int p1)
    {
        return Leadtools.Internal.LtKrnExports.L_GrayScaleBitmap(p0, p1);
    }

    [SuppressUnmanagedCodeSecurity]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [DllImport("Kernel.dll", EntryPoint = "L_FlipBitmap", SetLastError = true, CallingConvention=System.Runtime.InteropServices.CallingConvention.Cdecl)]
    internal static unsafe extern int L_FlipBitmap(_BITMAPHANDLE* p0);

    [SuppressUnmanagedCodeSecurity]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [DllImport("Kernel.dll", EntryPoint = "L_ReverseBitmap", SetLastError = true, CallingConvention=System.Runtime.InteropServices.CallingConvention.Cdecl)]
    internal static unsafe extern int L_ReverseBitmap(_BITMAPHANDLE* p0);

    /// <summary>
    /// xj passes contrast before brightness, each on its -1000 to 1000 scale, then 0 and 0.
    /// </summary>
    internal static unsafe int L_ContBrightIntBitmap(_BITMAPHANDLE* p0, int p1, int p2, int p3, uint p4)
    {
        return Leadtools.Internal.LtKrnExports.L_ContBrightIntBitmap(p0, p1, p2, p3, p4);
    }

    [SuppressUnmanagedCodeSecurity]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [DllImport("Kernel.dll", EntryPoint = "L_FreeBitmap", SetLastError = true, CallingConvention=System.Runtime.InteropServices.CallingConvention.Cdecl)]
    internal static unsafe extern void L_FreeBitmap(_BITMAPHANDLE* p0);

    /// <summary>
    /// Like L_Drw_Create, the engine is written through p1, here built on an existing bitmap
    /// handle.
    /// </summary>
    [SuppressUnmanagedCodeSecurity]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [DllImport("DrawingEngine.dll", EntryPoint = "L_Drw_FromBitmap", SetLastError = true, CallingConvention=System.Runtime.InteropServices.CallingConvention.Cdecl)]
    internal static unsafe extern int L_Drw_FromBitmap(ltdrw.EngineType p0, ltdrw.Engine** p1, _BITMAPHANDLE* p2);

    [SuppressUnmanagedCodeSecurity]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [DllImport("Kernel.dll", EntryPoint = "L_GetBitmapColorCount", SetLastError = true, CallingConvention=System.Runtime.InteropServices.CallingConvention.Cdecl)]
    internal static unsafe extern int L_GetBitmapColorCount(_BITMAPHANDLE* p0, uint* p1, uint p2);

    /// <summary>
    /// Draws the preset shape named p0 in the rectangle p1, rotated by p8 degrees.
    /// </summary>
    internal static unsafe int DrawMLShape(char* p0, L_RECTD p1, ltdrw.Engine* p2, ltdrw.Brush* p3, ltdrw.Pen* p4, int* p5, int p6, int p7, float p8)
    {
        // new string(p0) reads up to the first null, so p0 must be null-terminated. The engine
        // gets the pen before the brush, the reverse of the parameter order.
        return p2->Shape(new string(p0), p1, p4, p3, p8);
    }

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    internal static unsafe extern int FillDrawPath(ltdrw.Engine* p0, ltdrw.GraphicsPath* p1, ltdrw.Brush* p2);

    /// <summary>
    /// xj calls this with 0 only when L_IntFlushStartupBuffers(0) returns 0.
    /// </summary>
    internal static unsafe int L_AutoBinaryBitmap(_BITMAPHANDLE* p0, uint p1)
    {
        return Leadtools.Internal.LtKrnExports.L_AutoBinaryBitmap(p0, p1);
    }

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    internal static unsafe extern void FreeDrawClipRgn(ltdrw.Engine* p0, int p1);

    /// <summary>
    /// xj calls this with 0 as the gate before L_AutoBinaryBitmap.
    /// </summary>
    internal static int L_IntFlushStartupBuffers(uint p0)
    {
        return Leadtools.Internal.LtKrnExports.L_IntFlushStartupBuffers(p0);
    }

    [SuppressUnmanagedCodeSecurity]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [DllImport("Kernel.dll", EntryPoint = "L_Matrix_Scale", SetLastError = true, CallingConvention=System.Runtime.InteropServices.CallingConvention.Cdecl)]
    internal static unsafe extern void L_Matrix_Scale(L_MATRIX* p0, double p1, double p2);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    internal static unsafe extern int AddDrawPolyDrawToPath(ltdrw.Engine* p0, ltdrw.GraphicsPath* p1, L_POINTD* p2, byte* p3, int p4, int p5);

    /// <summary>
    /// Its last argument is a _DRAWSTRINGPATH pointer, the type that AddDrawStringPath and
    /// FreeDrawStringPath also take.
    /// </summary>
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    internal static unsafe extern int GetDrawStringPath(ltdrw.Engine* p0, _DOC_LOGFONT* p1, char* p2, int p3, int p4, int p5, DRAWTEXTALIGN p6, DRAWTEXTALIGN p7, int p8, _DRAWSTRINGPATH* p9);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    internal static unsafe extern void FreeDrawClipPath(ltdrw.Engine* p0);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    internal static unsafe extern int AddDrawImage2(ltdrw.Engine* p0, _BITMAPHANDLE* p1, L_RECTD* p2, L_RECTD* p3);

    [SuppressUnmanagedCodeSecurity]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [DllImport("Kernel.dll", EntryPoint = "L_Matrix_ScalePrepend", SetLastError = true, CallingConvention=System.Runtime.InteropServices.CallingConvention.Cdecl)]
    internal static unsafe extern void L_Matrix_ScalePrepend(L_MATRIX* p0, double p1, double p2);

    /// <summary>
    /// Returns a brush and takes a brush slot as its last argument, the same slot type that
    /// SetDrawBrush fills and FreeDrawBrush clears.
    /// </summary>
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    internal static unsafe extern ltdrw.Brush* SetDrawHatchBrush(ltdrw.Engine* p0, uint p1, uint p2, uint p3, ulong p4, ltdrw.Brush** p5);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    internal static unsafe extern int AddDrawImage(ltdrw.Engine* p0, _BITMAPHANDLE* p1, double p2, double p3, double p4, double p5, double p6, double p7, double p8, double p9);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    internal static unsafe extern int StrokeDrawPath(ltdrw.Engine* p0, ltdrw.GraphicsPath* p1, ltdrw.Pen* p2);

    [SuppressUnmanagedCodeSecurity]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [DllImport("Kernel.dll", EntryPoint = "L_Matrix_TranslatePrepend", SetLastError = true, CallingConvention=System.Runtime.InteropServices.CallingConvention.Cdecl)]
    internal static unsafe extern void L_Matrix_TranslatePrepend(L_MATRIX* p0, double p1, double p2);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    internal static unsafe extern int SetDrawClipRgn(ltdrw.Engine* p0, double p1, double p2, double p3, double p4);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    internal static unsafe extern void FreeDrawFont(ltdrw.Engine* p0, int p1, int* p2);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    internal static unsafe extern void EndEngine(ltdrw.Engine* p0);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    internal static unsafe extern int SetDrawFont(ltdrw.Engine* p0, tagLOGFONTW* p1, int* p2);

    [SuppressUnmanagedCodeSecurity]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [DllImport("Kernel.dll", EntryPoint = "L_FillBitmap", SetLastError = true, CallingConvention=System.Runtime.InteropServices.CallingConvention.Cdecl)]
    internal static unsafe extern int L_FillBitmap(_BITMAPHANDLE* p0, uint p1);

    /// <summary>
    /// Returns a GraphicsPath pointer of the type taken by the path-building calls, the fill and
    /// stroke calls, and DeleteDrawPath.
    /// </summary>
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    internal static unsafe extern ltdrw.GraphicsPath* CreateDrawPath(ltdrw.Engine* p0);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    internal static unsafe extern void FreeDrawStringPath(ltdrw.Engine* p0, _DRAWSTRINGPATH* p1);

    [SuppressUnmanagedCodeSecurity]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [DllImport("Kernel.dll", EntryPoint = "L_Matrix_Identity", SetLastError = true, CallingConvention=System.Runtime.InteropServices.CallingConvention.Cdecl)]
    internal static unsafe extern void L_Matrix_Identity(L_MATRIX* p0);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    internal static unsafe extern void DeleteDrawPath(ltdrw.Engine* p0, ltdrw.GraphicsPath* p1);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    internal static unsafe extern int AddDrawLineToPath(ltdrw.Engine* p0, ltdrw.GraphicsPath* p1, int p2, int p3, int p4, int p5, int p6);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    internal static unsafe extern void EndDrawPath(ltdrw.Engine* p0, ltdrw.GraphicsPath* p1, int p2);

    /// <summary>
    /// Must be called on the thread that entered the section, once for each entry.
    /// </summary>
    [SuppressUnmanagedCodeSecurity]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [DllImport("KERNEL32.dll", EntryPoint = "LeaveCriticalSection", SetLastError = true, CallingConvention=System.Runtime.InteropServices.CallingConvention.Cdecl)]
    internal static unsafe extern void LeaveCriticalSection(_RTL_CRITICAL_SECTION* p0);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    internal static unsafe extern int AddDrawPolygonToPath(ltdrw.Engine* p0, ltdrw.GraphicsPath* p1, L_POINTD* p2, int p3);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    internal static unsafe extern int AddDrawMovetoToPath(ltdrw.Engine* p0, ltdrw.GraphicsPath* p1, int p2, int p3);

    [SuppressUnmanagedCodeSecurity]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [DllImport("Kernel.dll", EntryPoint = "L_SizeBitmap", SetLastError = true, CallingConvention=System.Runtime.InteropServices.CallingConvention.Cdecl)]
    internal static unsafe extern int L_SizeBitmap(_BITMAPHANDLE* p0, int p1, int p2, uint p3);

    [SuppressUnmanagedCodeSecurity]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [DllImport("Kernel.dll", EntryPoint = "L_Matrix_IsIdentity", SetLastError = true, CallingConvention=System.Runtime.InteropServices.CallingConvention.Cdecl)]
    internal static unsafe extern int L_Matrix_IsIdentity(L_MATRIX* p0);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    internal static unsafe extern int AddDrawStringPath(ltdrw.Engine* p0, _DRAWSTRINGPATH* p1, uint p2, int p3, uint p4, uint p5, uint p6, ulong p7);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    internal static unsafe extern int AddDrawRoundRect(ltdrw.Engine* p0, ltdrw.Pen* p1, ltdrw.Brush* p2, double p3, double p4, double p5, double p6, double p7, double p8);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    internal static unsafe extern void* _getFiberPtrId();

    /// <summary>
    /// Runs the registered exit handlers and flushes the C runtime without ending the process. yw
    /// calls it only when kx is set.
    /// </summary>
    [SuppressUnmanagedCodeSecurity]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [DllImport("ModuleImage", EntryPoint = "_cexit", SetLastError = true, CallingConvention=System.Runtime.InteropServices.CallingConvention.Cdecl)]
    internal static extern void _cexit();

    /// <summary>
    /// Suspends the calling thread for p0 milliseconds.
    /// </summary>
    [SuppressUnmanagedCodeSecurity]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [DllImport("KERNEL32.dll", EntryPoint = "Sleep", SetLastError = true, CallingConvention=System.Runtime.InteropServices.CallingConvention.Cdecl)]
    internal static extern void Sleep(uint p0);

    /// <summary>
    /// Ends the process abnormally and does not return.
    /// </summary>
    [SuppressUnmanagedCodeSecurity]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [DllImport("ModuleImage", EntryPoint = "abort", SetLastError = true, CallingConvention=System.Runtime.InteropServices.CallingConvention.Cdecl)]
    internal static extern void abort();

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern void __security_init_cookie();

    [SuppressUnmanagedCodeSecurity]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [DllImport("ModuleImage", EntryPoint = "__FrameUnwindFilter", SetLastError = true, CallingConvention=System.Runtime.InteropServices.CallingConvention.Cdecl)]
    internal static unsafe extern int __FrameUnwindFilter(_EXCEPTION_POINTERS* p0);

    /// <summary>
    /// Ends the process through the C++ terminate handler and does not return.
    /// </summary>
    [SuppressUnmanagedCodeSecurity]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [DllImport("ModuleImage", EntryPoint = "terminate", SetLastError = true, CallingConvention=System.Runtime.InteropServices.CallingConvention.Cdecl)]
    internal static extern void terminate();

    /// <summary>
    /// Assembly resolve handler for the Open XML SDK. It looks in the resource bin directory first,
    /// then in a renamed native directory. Returns null so other handlers can try when neither file
    /// exists.
    /// </summary>
    internal static unsafe System.Reflection.Assembly lt(object __unnamed000, System.ResolveEventArgs args)
    {
        // Names without this prefix skip straight to the null at the end, so other assemblies are
        // left to other handlers.
        if (args.Name.StartsWith("DocumentFormat.OpenXml"))
        {
            char* resourceDir;
            string text;
            System.Reflection.Assembly assembly;
            // A null directory skips both probes.
            resourceDir = L_IntGetResourceDirectory(L_LEADResourceDirectory.RESDIR_BIN);
            if (resourceDir != null)
            {
                // The file name is fixed, so the version and culture in args.Name play no part in
                // which file is loaded.
                text = System.IO.Path.Combine(new string(resourceDir), "DocumentFormat.OpenXml.dll");
                assembly = null;
                if (System.IO.File.Exists(text))
                {
                    assembly = System.Reflection.Assembly.LoadFrom(text);
                }
                else
                {
                    // The path is lowercased before the substring test and replace, so the check
                    // ignores case.
                    text = text.ToLower();
                    if (text.Contains("leadtools.dll.native"))
                    {
                        // Replace rewrites every occurrence in the lowercased path. When the
                        // marker is absent, the lowercased path is probed as it is.
                        text = text.Replace("leadtools.dll.native", "leadtools.openxml.dll.native");
                    }
                    if (System.IO.File.Exists(text))
                    {
                        assembly = System.Reflection.Assembly.LoadFrom(text);
                    }
                }
                // A failed probe leaves assembly null and falls through to the null return.
                if (assembly != null)
                {
                    return assembly;
                }
            }
        }
        return null;
    }

    /// <summary>
    /// Adds the handler when hook is nonzero and removes it when hook is zero. Removing a new
    /// delegate works because delegates to the same static method compare equal.
    /// </summary>
    internal static void HookDomain(int hook)
    {
        System.AppDomain currentDomain;
        currentDomain = System.AppDomain.CurrentDomain;
        // Each nonzero call adds another subscription and each zero call removes only one, so
        // calls should come in matched pairs. Removing when none is attached does nothing.
        if (hook != 0)
        {
            currentDomain.AssemblyResolve += new System.ResolveEventHandler(lt);
        }
        else
        {
            currentDomain.AssemblyResolve -= new System.ResolveEventHandler(lt);
        }
    }

    /// <summary>
    /// Converts a packed colour to hue, saturation and lightness, each written as a fraction from 0
    /// to 1. All three outputs are zeroed first, so black (lightness 0) and greys (delta 0) return
    /// hue 0 and saturation 0.
    /// </summary>
    internal static unsafe void lx(uint rgb, double* h, double* s, double* l)
    {
        double maxVal, minVal, sum, lightness, delta, divisor, redDist, greenDist, blueDist;
        // Colours are packed with red in the low byte, green in the next and blue in the third,
        // and the top byte is ignored. For rgb = 0x0000FF, r = 1 and g = b = 0.
        double r = (byte)rgb / 255.0;
        double g = (byte)(rgb >> 8) / 255.0;
        double b = (byte)(rgb >> 16) / 255.0;
        *h = 0;
        *s = 0;
        *l = 0;
        // Max and min are each found in two steps: red against green first, then the winner
        // against blue.
        if (r > g)
        {
            maxVal = r;
        }
        else
        {
            maxVal = g;
        }
        if (!(maxVal > b))
        {
            maxVal = b;
        }
        if (r < g)
        {
            minVal = r;
        }
        else
        {
            minVal = g;
        }
        if (!(minVal < b))
        {
            minVal = b;
        }
        // Example: rgb 0x0000FF gives r 1, g 0 and b 0, so max is 1, min is 0 and lightness is
        // 0.5.
        sum = minVal + maxVal;
        lightness = sum * 0.5;
        *l = lightness;
        if (lightness > 0)
        {
            // Saturation starts as delta, so a grey with delta 0 keeps saturation 0 and never
            // reaches the division.
            delta = maxVal - minVal;
            *s = delta;
            if (delta > 0)
            {
                // Lightness at or below 0.5 divides by max + min, and brighter colours divide by 2
                // - max - min. Both keep saturation within 0 to 1.
                if (*l <= 0.5)
                {
                    divisor = sum;
                }
                else
                {
                    divisor = 2 - maxVal - minVal;
                }
                *s = delta / divisor;
                // Each distance is how far a channel sits below the max, scaled by delta. It lies
                // from 0 to 1 and is 0 for the max channel.
                redDist = (maxVal - r) / delta;
                greenDist = (maxVal - g) / delta;
                blueDist = (maxVal - b) / delta;
                // Hue is first worked out on a 0 to 6 scale by sextant, then divided by 6. Pure
                // red (r = 1, g = b = 0) takes the g == minVal branch: blueDist + 5 = 1 + 5 = 6,
                // a full turn, which is hue 0.
                if (r == maxVal)
                {
                    // Example: 0x00FFFF gives r 1, g 1 and b 0. Red equals the max but green is
                    // not the min, so hue is 1 - greenDist = 1, which becomes 1/6.
                    if (g == minVal)
                    {
                        *h = blueDist + 5;
                    }
                    else
                    {
                        *h = 1 - greenDist;
                    }
                }
                else if (g == maxVal)
                {
                    if (b == minVal)
                    {
                        *h = redDist + 1;
                    }
                    else
                    {
                        *h = 3 - blueDist;
                    }
                }
                else
                {
                    // Blue is the max here, and the hue before dividing lands from 3 to 5:
                    // greenDist + 3 when red is the min, 5 - redDist otherwise.
                    if (r == minVal)
                    {
                        *h = greenDist + 3;
                    }
                    else
                    {
                        *h = 5 - redDist;
                    }
                }
                *h = *h / 6 % 1;
            }
        }
    }

    /// <summary>
    /// Converts hue, saturation and lightness, each a fraction from 0 to 1, into a packed colour. A
    /// is not used here. When m2 is not above 0 (black), all three channels stay at L.
    /// </summary>
    internal static uint ly(double H, double S, double L, double A)
    {
        double red = L, green = L, blue = L;
        double m1, m2, step, rising, falling;
        int sextant;
        // m2 is the higher channel value. Example: L 0.25 and S 1 give 0.5, and for L above 0.5, S
        // + L - S * L keeps m2 at or below 1 for inputs in range.
        if (L <= 0.5)
        {
            m2 = (S + 1) * L;
        }
        else
        {
            m2 = S + L - S * L;
        }
        if (m2 > 0)
        {
            // m1 = 2L - m2 is the lower channel value, so m1 and m2 always average to L. L 0.5
            // with S 1 gives m2 1 and m1 0.
            m1 = L + L - m2;
            H = H * 6;
            // The integer part of H * 6 picks one of six sextants. Any sextant outside 0 to 5
            // matches no case, and the channels keep their starting value L.
            sextant = (int)H;
            // (m2 - m1) / m2 * m2 equals m2 - m1 here, so step climbs linearly from 0 to m2 - m1
            // across one sextant. rising and falling are the two ramps between m1 and m2.
            step = (m2 - m1) / m2 * m2 * (H - sextant);
            rising = step + m1;
            falling = m2 - step;
            // Example: H 0.5 gives H * 6 = 3, sextant 3 and step 0, so with L 0.5 and S 1 red is 0
            // and green and blue are 1, which packs to 0xFFFFFF00. H 1.0 gives sextant 6, which no
            // case takes, so the result is grey at L.
            switch (sextant)
            {
                case 0:
                    red = m2;
                    green = rising;
                    blue = m1;
                    break;
                case 1:
                    red = falling;
                    green = m2;
                    blue = m1;
                    break;
                case 2:
                    red = m1;
                    green = m2;
                    blue = rising;
                    break;
                case 3:
                    red = m1;
                    green = falling;
                    blue = m2;
                    break;
                case 4:
                    red = rising;
                    green = m1;
                    blue = m2;
                    break;
                case 5:
                    red = m2;
                    green = m1;
                    blue = falling;
                    break;
            }
        }
        // Each channel is scaled to 0..255 and packed as 0xAABBGGRR. OR-ing the blue byte with
        // 0xFFFFFF00 before the 16-bit shift sets the top byte to 0xFF, and the higher bits drop
        // out of the uint. Example: S = 0, L = 0.5 gives 127 in every channel, which packs to
        // 0xFF7F7F7F.
        return (((uint)(blue * 255) & 255u | 0xFFFFFF00u) << 16) | (((uint)(green * 255) & 255u) << 8) | ((uint)(red * 255) & 255u);
    }

    /// <summary>
    /// Returns 1 when the absolute value is a whole number, so 2.0 and -3.0 give 1 and 2.5 gives 0.
    /// </summary>
    internal static int me(double value)
    {
        double num1;
        double num2;
        // num2 and num1 are the same absolute value, computed twice. The result compares it with
        // its own floor.
        if (value < 0)
        {
            num2 = value * -1;
        }
        else
        {
            num2 = value;
        }
        if (value < 0)
        {
            num1 = value * -1;
        }
        else
        {
            num1 = value;
        }
        int result;
        // NaN is unequal to everything, so it gives 0. An infinity equals its floor and gives 1.
        if (num2 == System.Math.Floor(num1))
        {
            result = 1;
        }
        else
        {
            result = 0;
        }
        return result;
    }

    /// <summary>
    /// Moves each channel toward 255 by dGradVal / 255 of its gap. Red 100 with dGradVal 127.5
    /// becomes 100 + 155 * 0.5 = 177. Results are capped at 255.
    /// </summary>
    internal static uint mi(uint crBase, double dGradVal)
    {
        double newRed, newGreen, newBlue;
        byte red = (byte)crBase;
        // (ushort)crBase >> 8 keeps bits 8 to 15, the green byte. The top byte of crBase is
        // ignored, and the result's top byte is forced to 0xFF.
        byte green = (byte)((ushort)crBase >> 8);
        byte blue = (byte)(crBase >> 16);
        // Each step is the channel's gap to 255 as a fraction of 255, so dGradVal 255 lifts every
        // channel to 255 and 0 leaves them as they are.
        double redStep = (255 - red) / 255.0;
        double greenStep = (255 - green) / 255.0;
        double blueStep = (255 - blue) / 255.0;
        newRed = redStep * dGradVal + red;
        // The cap is written as !(x < 255), so a NaN dGradVal also ends at 255.
        if (!(newRed < 255))
        {
            newRed = 255;
        }
        byte redByte = (byte)((uint)newRed & 255u);
        newBlue = blueStep * dGradVal + blue;
        if (!(newBlue < 255))
        {
            newBlue = 255;
        }
        byte blueByte = (byte)((uint)newBlue & 255u);
        newGreen = greenStep * dGradVal + green;
        if (!(newGreen < 255))
        {
            newGreen = 255;
        }
        // Example: red 100, green 0 and blue 0 with 127.5 give red 177 and green and blue 127,
        // packed as 0xFF7F7FB1.
        return (((uint)newGreen & 255u) << 8) | ((blueByte | 0xFFFFFF00u) << 16) | redByte;
    }

    /// <summary>
    /// Moves each channel toward 0 by dGradVal / 255 of its value. Red 200 with dGradVal 255
    /// becomes 0. Results are floored at 0.
    /// </summary>
    internal static uint mj(uint crBase, double dGradVal)
    {
        double newRed, newGreen, newBlue;
        byte red = (byte)crBase;
        byte green = (byte)((ushort)crBase >> 8);
        byte blue = (byte)(crBase >> 16);
        // Each step is the channel's own value over 255, so dGradVal 255 takes every channel to 0.
        double redStep = red / 255.0;
        double greenStep = green / 255.0;
        double blueStep = blue / 255.0;
        // Example: red 200 with dGradVal 100 gives 200 - 200 / 255 * 100, about 121.57, which is
        // truncated to 121.
        newRed = red - redStep * dGradVal;
        // !(x > 0) also sends a NaN result to 0.
        if (!(newRed > 0))
        {
            newRed = 0;
        }
        byte redByte = (byte)((uint)newRed & 255u);
        newBlue = blue - blueStep * dGradVal;
        if (!(newBlue > 0))
        {
            newBlue = 0;
        }
        byte blueByte = (byte)((uint)newBlue & 255u);
        newGreen = green - greenStep * dGradVal;
        if (!(newGreen > 0))
        {
            newGreen = 0;
        }
        // Packed the same way as mi: red in the low byte, then green, then blue, with the top byte
        // 0xFF.
        return (((uint)newGreen & 255u) << 8) | ((blueByte | 0xFFFFFF00u) << 16) | redByte;
    }

    internal static int nz(double value)
    {
        return _isnan(value);
    }

    /// <summary>
    /// Returns 1 when a equals b or the two are less than epsilon apart.
    /// </summary>
    internal static int oa(double a, double b, double epsilon)
    {
        int result;
        // Testing a != b first lets equal infinities match, because their difference is NaN and
        // would fail the epsilon test. A NaN input gives 0, and an epsilon of 0 accepts only exact
        // equality.
        if (a != b && !(System.Math.Abs(a - b) < epsilon))
        {
            result = 0;
        }
        else
        {
            result = 1;
        }
        return result;
    }

    /// <summary>
    /// Copies a managed string into a native buffer through a temporary unmanaged copy, which is
    /// freed right after. Null or empty text, or a null destination, leaves the buffer untouched.
    /// </summary>
    internal static unsafe void og(char* pszDest, int nDstLen, string StrSource)
    {
        char* pszSource;
        System.IntPtr ptr;
        // Both checks must pass before anything is allocated, so empty text does not clear the
        // destination.
        if (!string.IsNullOrEmpty(StrSource) && (pszDest != null))
        {
            // StringToHGlobalUni adds a terminator, which CopyString needs in order to stop
            // reading.
            System.IntPtr unmanaged = System.Runtime.InteropServices.Marshal.StringToHGlobalUni(StrSource);
            pszSource = (char*)unmanaged.ToPointer();
            // nDstLen is the destination size in characters and must be at least 1 to hold the
            // text plus terminator. CopyString writes the whole buffer of that size.
            CopyString(pszDest, (uint)nDstLen, pszSource);
            ptr = new System.IntPtr((void*)pszSource);
            // The destination now holds its own characters, so the temporary copy can be freed at
            // once.
            System.Runtime.InteropServices.Marshal.FreeHGlobal(ptr);
        }
    }

    internal static uint oh(double H, double S, double L, double A)
    {
        double red = L, green = L, blue = L;
        double m1, m2, step, rising, falling;
        // Same HSL-to-colour steps as ly, with the top byte forced to 0xFF. Each channel passes
        // through Convert.ToByte on a value already cast to byte, which returns it unchanged, so
        // the culture has no effect on the result.
        System.Globalization.CultureInfo iFP = new System.Globalization.CultureInfo("en-US");
        int sextant;
        uint bluePart, greenPart;
        if (L <= 0.5)
        {
            m2 = (S + 1) * L;
        }
        else
        {
            m2 = S + L - S * L;
        }
        if (m2 > 0)
        {
            m1 = L + L - m2;
            H = H * 6;
            sextant = (int)H;
            step = (m2 - m1) / m2 * m2 * (H - sextant);
            rising = step + m1;
            falling = m2 - step;
            switch (sextant)
            {
                case 0:
                    red = m2;
                    green = rising;
                    blue = m1;
                    break;
                case 1:
                    red = falling;
                    green = m2;
                    blue = m1;
                    break;
                case 2:
                    red = m1;
                    green = m2;
                    blue = rising;
                    break;
                case 3:
                    red = m1;
                    green = falling;
                    blue = m2;
                    break;
                case 4:
                    red = rising;
                    green = m1;
                    blue = m2;
                    break;
                case 5:
                    red = m2;
                    green = m1;
                    blue = falling;
                    break;
            }
        }
        // Example: H 0, S 1 and L 0.5 give red 1, green 0 and blue 0, which packs to 0xFF0000FF.
        bluePart = (System.Convert.ToByte((object)(byte)((uint)(blue * 255) & 255u), iFP) | 0xFFFFFF00u) << 16;
        greenPart = ((uint)System.Convert.ToByte((object)(byte)((uint)(green * 255) & 255u), iFP) << 8) | bluePart;
        return System.Convert.ToByte((object)(byte)((uint)(red * 255) & 255u), iFP) | greenPart;
    }

    internal static unsafe void oi(uint rgb, double* pH, double* pS, double* pL)
    {
        // Any null output pointer makes it return without writing to the others.
        if (pH != null && pS != null && pL != null)
        {
            double red, green, blue, mmin, mmax;
            double sum, lightness, delta, divisor, redDist, greenDist, blueDist;
            // Same unpacking as lx: red in the low byte, green in the next, blue in the third.
            red = (byte)rgb / 255.0;
            green = (byte)(rgb >> 8) / 255.0;
            blue = (byte)(rgb >> 16) / 255.0;
            *pH = 0;
            *pS = 0;
            *pL = 0;
            if (red > green)
            {
                mmax = red;
            }
            else
            {
                mmax = green;
            }
            if (!(mmax > blue))
            {
                mmax = blue;
            }
            if (red < green)
            {
                mmin = red;
            }
            else
            {
                mmin = green;
            }
            if (!(mmin < blue))
            {
                mmin = blue;
            }
            sum = mmin + mmax;
            lightness = sum * 0.5;
            *pL = lightness;
            if (lightness > 0)
            {
                delta = mmax - mmin;
                *pS = delta;
                if (delta > 0)
                {
                    if (*pL <= 0.5)
                    {
                        divisor = sum;
                    }
                    else
                    {
                        divisor = 2 - mmax - mmin;
                    }
                    *pS = delta / divisor;
                    redDist = (mmax - red) / delta;
                    greenDist = (mmax - green) / delta;
                    blueDist = (mmax - blue) / delta;
                    // The hue branches match lx and give a value from 0 to 6 before the division.
                    // There is no % 1 fold here, so pure red comes out as hue 1 rather than 0.
                    if (red == mmax)
                    {
                        if (green == mmin)
                        {
                            *pH = blueDist + 5;
                        }
                        else
                        {
                            *pH = 1 - greenDist;
                        }
                    }
                    else if (green == mmax)
                    {
                        if (blue == mmin)
                        {
                            *pH = redDist + 1;
                        }
                        else
                        {
                            *pH = 3 - blueDist;
                        }
                    }
                    else
                    {
                        if (red == mmin)
                        {
                            *pH = greenDist + 3;
                        }
                        else
                        {
                            *pH = 5 - redDist;
                        }
                    }
                    *pH = *pH / 6;
                }
            }
        }
    }

    /// <summary>
    /// Resolves a colour without a workbook. Missing HSL parts count as 0, and the fallback is
    /// 0xFF000000.
    /// </summary>
    internal static uint ol(DocumentFormat.OpenXml.Drawing.Color2Type Clr2Type)
    {
        uint rgb, green, red;
        if (Clr2Type.HslColor != null)
        {
            // Each missing HSL attribute is read as 0 rather than failing.
            int hue;
            if (Clr2Type.HslColor.HueValue != null)
            {
                hue = DocumentFormat.OpenXml.Int32Value.ToInt32(Clr2Type.HslColor.HueValue);
            }
            else
            {
                hue = 0;
            }
            int sat;
            if (Clr2Type.HslColor.SatValue != null)
            {
                sat = DocumentFormat.OpenXml.Int32Value.ToInt32(Clr2Type.HslColor.SatValue);
            }
            else
            {
                sat = 0;
            }
            int lum;
            if (Clr2Type.HslColor.LumValue != null)
            {
                lum = DocumentFormat.OpenXml.Int32Value.ToInt32(Clr2Type.HslColor.LumValue);
            }
            else
            {
                lum = 0;
            }
            // Hue is divided by 21600000, and saturation and luminance by 100000, to get
            // fractions. Example: hue 10800000, sat 100000 and lum 50000 give oh(0.5, 1, 0.5),
            // which is 0xFFFFFF00.
            return oh(hue / 21600000.0, sat / 100000.0, lum / 100000.0, 1);
        }
        else if (Clr2Type.PresetColor != null)
        {
            // The result of GetPresetColor is returned without change.
            return GetPresetColor(Clr2Type.PresetColor);
        }
        else if (Clr2Type.RgbColorModelHex != null)
        {
            // All three checks must pass. A hex element without a usable value falls to the fixed
            // 0xFF000000.
            if ((Clr2Type.RgbColorModelHex.Val != null) && Clr2Type.RgbColorModelHex.Val.HasValue && (Clr2Type.RgbColorModelHex.Val.InnerText != null))
            {
                // AllowHexSpecifier reads the text as hex with no prefix, so "FF8000" is
                // 0x00FF8000. Text that is not hex throws FormatException, and nothing here
                // catches it.
                rgb = (uint)int.Parse(Clr2Type.RgbColorModelHex.Val.InnerText, System.Globalization.NumberStyles.AllowHexSpecifier);
                // The hex text is read as 0xRRGGBB, and its red and blue bytes are swapped into
                // this module's 0xFFBBGGRR layout. For "FF8000" the result is 0xFF0080FF.
                return ((uint)(byte)((ushort)rgb >> 8) << 8) | (((uint)(byte)rgb | 0xFFFFFF00u) << 16) | (byte)(rgb >> 16);
            }
            return 4278190080u;
        }
        else if (Clr2Type.RgbColorModelPercentage != null)
        {
            return GetPercentageColor(Clr2Type.RgbColorModelPercentage);
        }
        else if ((Clr2Type.SystemColor != null) && (Clr2Type.SystemColor.LastColor != null))
        {
            // The system colour's stored last value is read as hex 0xRRGGBB and repacked as
            // 0xFFBBGGRR, the same layout used for hex colours.
            rgb = (uint)int.Parse(Clr2Type.SystemColor.LastColor.InnerText, System.Globalization.NumberStyles.AllowHexSpecifier);
            // Example: LastColor "1F497D" packs to 0xFF7D491F, with 0x1F in the low byte.
            green = (byte)((ushort)rgb >> 8);
            red = (byte)rgb;
            return (green << 8) | ((red | 0xFFFFFF00u) << 16) | (byte)(rgb >> 16);
        }
        return 4278190080u;
    }

    /// <summary>
    /// Fills a brush from a solid fill, or else a gradient fill. Returns 1 when filled, 0 when the
    /// shape has neither, and -13 for a null argument.
    /// </summary>
    internal static unsafe int os(ChartsWindows.GeneralProperties chartStruct, DocumentFormat.OpenXml.Drawing.Charts.ChartShapeProperties chartSpProp, tagLOGBRUSH* pMyBrush)
    {
        DocumentFormat.OpenXml.Drawing.SolidFill solidFill;
        DocumentFormat.OpenXml.Drawing.GradientFill gradientFill;
        if ((chartStruct != null) && (chartSpProp != null) && (pMyBrush != null))
        {
            solidFill = chartSpProp.GetFirstChild<DocumentFormat.OpenXml.Drawing.SolidFill>();
            gradientFill = chartSpProp.GetFirstChild<DocumentFormat.OpenXml.Drawing.GradientFill>();
            // Solid fill is checked first, so it wins when both kinds are present.
            if (solidFill != null)
            {
                AddSolidFillProp(chartStruct, solidFill, pMyBrush);
                return 1;
            }
            else if (gradientFill != null)
            {
                AddGradientFillProp(chartStruct, gradientFill, pMyBrush);
                return 1;
            }
            else
            {
                return 0;
            }
        }
        // If any of the three arguments is null, the result is -13 before the shape is read.
        return (-13);
    }

    internal static System.ValueType ov(DocumentFormat.OpenXml.OpenXmlElement element, string attrName, string nameSpaceUri)
    {
        System.ValueType value;
        // A null element or an empty name returns null without a lookup.
        if ((element != null) && !string.IsNullOrEmpty(attrName))
        {
            value = null;
            try
            {
                // GetAttribute returns an OpenXmlAttribute struct, which the cast boxes. Any
                // exception in the lookup is swallowed and null comes back, so a caller cannot
                // tell a missing attribute from a failed read.
                value = (System.ValueType)element.GetAttribute(attrName, nameSpaceUri);
            }
            catch (System.Exception)
            {
            }
            return value;
        }
        return null;
    }

    /// <summary>
    /// Maps the tick mark value to an int in the first field of tickMark: none 0, cross 1, in 2,
    /// out 3. Unknown text leaves the field unchanged.
    /// </summary>
    internal static unsafe void pd(ChartsWindows.Axis* a, DocumentFormat.OpenXml.OpenXmlElement tickMarkNode, ChartsWindows.Axis._TickMark* tickMark)
    {
        string val;
        DocumentFormat.OpenXml.Drawing.Charts.MajorTickMark majorT;
        DocumentFormat.OpenXml.Drawing.Charts.MinorTickMark minorT;
        majorT = tickMarkNode as DocumentFormat.OpenXml.Drawing.Charts.MajorTickMark;
        minorT = tickMarkNode as DocumentFormat.OpenXml.Drawing.Charts.MinorTickMark;
        // The node is tried as both a major and a minor tick mark. Any other element type leaves
        // tickMark untouched.
        if (majorT == null && minorT == null)
        {
            return;
        }
        val = null;
        // Val must be present, hold a value and have text. Otherwise val stays null and nothing is
        // written.
        if ((majorT != null) && (majorT.Val != null) && majorT.Val.HasValue && (majorT.Val.InnerText != null))
        {
            val = majorT.Val.InnerText;
        }
        else if ((minorT != null) && (minorT.Val != null) && minorT.Val.HasValue && (minorT.Val.InnerText != null))
        {
            val = minorT.Val.InnerText;
        }
        if (val != null)
        {
            // Comparisons are exact and case-sensitive. The write goes through an int pointer at
            // tickMark, so only its first 4 bytes change.
            if (val == "cross")
            {
                *(int*)(tickMark) = 1;
            }
            else if (val == "in")
            {
                *(int*)(tickMark) = 2;
            }
            else if (val == "none")
            {
                *(int*)(tickMark) = 0;
            }
            else if (val == "out")
            {
                *(int*)(tickMark) = 3;
            }
        }
    }

    /// <summary>
    /// Reads the grouping of a chart element. The switch is on chartType - 1. Cases 1 and 6 read a
    /// bar grouping, the others listed read a plain grouping. The default is 0 (standard).
    /// </summary>
    internal static ChartsWindows._SeriesGrouping pz(DocumentFormat.OpenXml.OpenXmlCompositeElement chartElement, ChartsWindows._CHARTTYPE chartType)
    {
        ChartsWindows._SeriesGrouping result;
        string value;
        // A null element returns 0 before chartType is looked at.
        if (chartElement == null)
        {
            return (ChartsWindows._SeriesGrouping)0;
        }
        value = null;
        result = (ChartsWindows._SeriesGrouping)0;
        // Subtracting 1 makes the cases zero-based. chartType 1, 3, 8 and 11 read Grouping,
        // chartType 2 and 7 read BarGrouping, and any other type keeps value null.
        switch ((int)chartType - 1)
        {
            case 0:
            case 2:
            case 7:
            case 10:
            {
                DocumentFormat.OpenXml.Drawing.Charts.Grouping grouping;
                grouping = chartElement.GetFirstChild<DocumentFormat.OpenXml.Drawing.Charts.Grouping>();
                if ((grouping != null) && (grouping.Val != null) && grouping.Val.HasValue)
                {
                    value = grouping.Val.InnerText;
                }
                break;
            }
            case 1:
            case 6:
            {
                DocumentFormat.OpenXml.Drawing.Charts.BarGrouping barGrouping;
                barGrouping = chartElement.GetFirstChild<DocumentFormat.OpenXml.Drawing.Charts.BarGrouping>();
                if ((barGrouping != null) && (barGrouping.Val != null) && barGrouping.Val.HasValue)
                {
                    value = barGrouping.Val.InnerText;
                }
                break;
            }
        }
        // Text outside the four names leaves the result at 0, the same as standard.
        if (value != null)
        {
            if (value == "standard")
            {
                result = (ChartsWindows._SeriesGrouping)0;
            }
            else if (value == "clustered")
            {
                result = (ChartsWindows._SeriesGrouping)1;
            }
            else if (value == "percentStacked")
            {
                result = (ChartsWindows._SeriesGrouping)2;
            }
            else if (value == "stacked")
            {
                result = (ChartsWindows._SeriesGrouping)3;
            }
        }
        return result;
    }

    /// <summary>
    /// Picks the drawing path from the chart types in the plot area. A 3D pie takes precedence over
    /// the other types. Returns 1 when nothing is drawn.
    /// </summary>
    internal static unsafe int qb(ChartsWindows.GeneralProperties generalProps, ltdrw.Engine* engineDispatch, DocumentFormat.OpenXml.Packaging.ChartPart chartpart, L_RECTD* chartRect, double scale)
    {
        int ret;
        DocumentFormat.OpenXml.Drawing.Charts.Chart chart;
        DocumentFormat.OpenXml.Drawing.Charts.PlotArea plot;
        DocumentFormat.OpenXml.Drawing.Charts.Pie3DChart pie3DChart;
        DocumentFormat.OpenXml.Drawing.Charts.PieChart pieChart;
        DocumentFormat.OpenXml.Drawing.Charts.BarChart barChart;
        DocumentFormat.OpenXml.Drawing.Charts.Bar3DChart bar3DChart;
        DocumentFormat.OpenXml.Drawing.Charts.LineChart lineChart;
        DocumentFormat.OpenXml.Drawing.Charts.ScatterChart scatterChart;
        DocumentFormat.OpenXml.Drawing.Charts.RadarChart radarChart;
        DocumentFormat.OpenXml.Drawing.Charts.AreaChart areaChart;
        // ret starts at 1, so missing parts and plot areas without any listed chart type report 1
        // without drawing.
        ret = 1;
        if ((generalProps != null) && (chartpart != null) && (chartpart.ChartSpace != null))
        {
            chart = chartpart.ChartSpace.GetFirstChild<DocumentFormat.OpenXml.Drawing.Charts.Chart>();
            if (chart != null)
            {
                plot = chart.GetFirstChild<DocumentFormat.OpenXml.Drawing.Charts.PlotArea>();
                if (plot != null)
                {
                    // Only the first child of each chart type is considered, and all eight are
                    // looked up before choosing.
                    pie3DChart = plot.GetFirstChild<DocumentFormat.OpenXml.Drawing.Charts.Pie3DChart>();
                    pieChart = plot.GetFirstChild<DocumentFormat.OpenXml.Drawing.Charts.PieChart>();
                    barChart = plot.GetFirstChild<DocumentFormat.OpenXml.Drawing.Charts.BarChart>();
                    bar3DChart = plot.GetFirstChild<DocumentFormat.OpenXml.Drawing.Charts.Bar3DChart>();
                    lineChart = plot.GetFirstChild<DocumentFormat.OpenXml.Drawing.Charts.LineChart>();
                    scatterChart = plot.GetFirstChild<DocumentFormat.OpenXml.Drawing.Charts.ScatterChart>();
                    radarChart = plot.GetFirstChild<DocumentFormat.OpenXml.Drawing.Charts.RadarChart>();
                    areaChart = plot.GetFirstChild<DocumentFormat.OpenXml.Drawing.Charts.AreaChart>();
                    // A 2D pie goes to RasterPlotAreaAndAxes with the other types. Only Pie3DChart
                    // goes to DrawPieChart, whose status is returned.
                    if (pie3DChart != null)
                    {
                        ret = DrawPieChart(generalProps, engineDispatch, chartpart.ChartSpace, chartRect, scale);
                    }
                    else if ((scatterChart != null) || (radarChart != null) || (areaChart != null) || (lineChart != null) || (barChart != null) || (bar3DChart != null) || (pieChart != null))
                    {
                        ret = RasterPlotAreaAndAxes(chartpart.ChartSpace, generalProps, engineDispatch, chartRect);
                    }
                }
            }
        }
        return ret;
    }

    /// <summary>
    /// Removes the tracking entry before freeing, and both use the same line and file as when it
    /// was added.
    /// </summary>
    internal static unsafe void qe(int line, char* fileName, ChartsWindows.Title* p)
    {
        // A null p does nothing. FreeTitle runs before delete, so the object's contents are
        // released while it is still valid, and 352 must be the size it was allocated with.
        if (p != null)
        {
            L_ResourceRemove(RESOURCE_TYPE.TYPE_MALLOC, (void*)(p), line, fileName);
            FreeTitle(p);
            delete((void*)(p), 352ul);
        }
    }

    internal static unsafe void qf(int line, char* fileName, ChartsWindows.ChartData* p)
    {
        // Same order as qe: unregister, release the contents through FreeChartData, then delete
        // with a size of 64.
        if (p != null)
        {
            L_ResourceRemove(RESOURCE_TYPE.TYPE_MALLOC, (void*)(p), line, fileName);
            FreeChartData(p);
            delete((void*)(p), 64ul);
        }
    }

    /// <summary>
    /// Approximates a value as a fraction by adding the value to itself until the running multiple
    /// is within 0.01 of a whole number. Example: 0.5 becomes 1/2 after one step. 0.3333 reaches
    /// about 0.9999, which is not below 0.99, so the loop ends at 1/3.
    /// </summary>
    internal static unsafe void ql(double dValue, int* pnNumerator, int* pnDenominator)
    {
        double dbl, multiple;
        int denom;
        denom = 1;
        multiple = dValue;
        // (int) truncates toward zero, so a negative value gives a fractional part of 0 or below.
        // It never enters the loop and keeps denominator 1.
        dbl = dValue - (int)dValue;
        // A fractional part of 0.01 or less is treated as whole, and the result keeps denominator
        // 1. For example 2.004 gives 2/1.
        if (dbl > 0.01)
        {
            // Example 0.25: the multiples 0.5, 0.75 and 1.0 follow, and the last has fractional
            // part 0. The loop stops at denominator 4 with numerator (int)(1.0 + 0.5) = 1.
            while (dbl < 0.99)
            {
                // Example 1.5: one addition gives 3.0, so the result is 3/2.
                multiple = multiple + dValue;
                dbl = multiple - (int)multiple;
                denom = denom + 1;
                if (!(dbl > 0.01))
                {
                    break;
                }
            }
        }
        *pnNumerator = (int)(multiple + 0.5);
        *pnDenominator = denom;
    }

    /// <summary>
    /// Computes the drawable size. For uFlags 1 or 2 this is the page size minus the margins,
    /// rounded to the nearest whole unit.
    /// </summary>
    internal static unsafe void qv(XlsxWindows.Xlsx Xlsx, XlsxWindows.MyWorksheet MySheet, int* pnWidth, int* pnHeight)
    {
        XlsxWindows.MyRectD sheetSize;
        double resY;
        double resX;
        XlsxWindows.XlsxOptions options;
        options = Xlsx.Options;
        // Page modes 1 and 2 use the page minus its margins and skip the minimum. Any other uFlags
        // uses the sheet rectangle.
        if (options.uFlags == 1 || options.uFlags == 2)
        {
            *pnWidth = (int)(options.dPageWidth - (options.dRightMargin + options.dLeftMargin) + 0.5);
            options = Xlsx.Options;
            *pnHeight = (int)(options.dPageHeight - (options.dBottomMargin + options.dTopMargin) + 0.5);
        }
        else
        {
            // The sheet width is rcSheetSize.width - x, so width and height are used as right and
            // bottom edges. For example, x 10 and width 810 give 800.
            sheetSize = MySheet.rcSheetSize;
            *pnWidth = (int)(sheetSize.width - sheetSize.x + 0.5);
            sheetSize = MySheet.rcSheetSize;
            *pnHeight = (int)(sheetSize.height - sheetSize.y + 0.5);
            // Example: at 96 by 96, a sheet 600 wide becomes 816, because 600 / 96 = 6.25 is below
            // 8.5.
            resX = Xlsx.Options.uXResolution;
            // Sheet-sized output is never smaller than 8.5 by 11 times the resolution. At 96 by 96
            // that minimum is 816 by 1056.
            if (*pnWidth / resX < 8.5)
            {
                *pnWidth = (int)(resX * 8.5);
            }
            resY = Xlsx.Options.uYResolution;
            if (*pnHeight / resY < 11)
            {
                *pnHeight = (int)(resY * 11);
            }
        }
    }

    internal static double qx(double val)
    {
        double result;
        // Negative zero is not below 0, so -0.0 comes back as -0.0. NaN comes back unchanged.
        if (val < 0)
        {
            result = val * -1;
        }
        else
        {
            result = val;
        }
        return result;
    }

    internal static int qy(double value)
    {
        double num1;
        double num2;
        // Same test as me: 1 when the absolute value equals its floor, so 4.0 gives 1 and 4.1
        // gives 0.
        if (value < 0)
        {
            num2 = value * -1;
        }
        else
        {
            num2 = value;
        }
        if (value < 0)
        {
            num1 = value * -1;
        }
        else
        {
            num1 = value;
        }
        int result;
        if (num2 == System.Math.Floor(num1))
        {
            result = 1;
        }
        else
        {
            result = 0;
        }
        return result;
    }

    /// <summary>
    /// Returns a normal GCHandle as a raw pointer. The object stays alive until the handle is
    /// freed.
    /// </summary>
    internal static unsafe void* qz(object @object)
    {
        System.IntPtr handle;
        // Each call makes a new handle, even for the same object. To read the object or free the
        // handle, convert the pointer back with GCHandle.FromIntPtr.
        handle = System.Runtime.InteropServices.GCHandle.ToIntPtr(System.Runtime.InteropServices.GCHandle.Alloc(@object));
        return handle.ToPointer();
    }

    internal static unsafe void rk(int line, char* fileName, XlsxWindows.Dxf* p)
    {
        if (p != null)
        {
            // Unlike qe and qf, the entry is removed as TYPE_NEW_ARRAY and no delete follows here.
            // FreeDxf gets 3 as its second argument.
            L_ResourceRemove(RESOURCE_TYPE.TYPE_NEW_ARRAY, (void*)(p), line, fileName);
            FreeDxf(p, 3u);
        }
    }

    internal static unsafe long rl(long* _Time)
    {
        return _time64(_Time);
    }

    [return: MarshalAs(UnmanagedType.U1)]
    internal static bool rp(string s, System.Globalization.CultureInfo culture, out double result)
    {
        // Allows surrounding spaces, a leading sign, a decimal point, group separators and an
        // exponent, read by the culture's rules. Currency symbols, parentheses and hex are
        // rejected. With en-US, " -1,234.5e1 " gives -12345.
        return double.TryParse(s, System.Globalization.NumberStyles.AllowLeadingWhite | System.Globalization.NumberStyles.AllowTrailingWhite | System.Globalization.NumberStyles.AllowLeadingSign | System.Globalization.NumberStyles.AllowDecimalPoint | System.Globalization.NumberStyles.AllowThousands | System.Globalization.NumberStyles.AllowExponent, culture, out result);
    }

    /// <summary>
    /// Collects a name, range and column names for every table in the workbook. The first pass only
    /// counts tables, so the array is sized before it is filled. Any exception returns -284.
    /// </summary>
    internal static int GetWorkbookTables(XlsxWindows.Xlsx xlsx)
    {
        // A null workbook returns -13 before anything is read.
        if (xlsx == null)
        {
            return (-13);
        }
        int ret, c, rangesNum, i, j, numCols;
        DocumentFormat.OpenXml.Spreadsheet.TablePart tablePart;
        DocumentFormat.OpenXml.Spreadsheet.TableParts tableParts;
        DocumentFormat.OpenXml.Spreadsheet.TableColumn tableColumn;
        DocumentFormat.OpenXml.Spreadsheet.TableColumns tableColumns;
        DocumentFormat.OpenXml.Packaging.TableDefinitionPart tableDefinitionPart;
        ret = 1;
        try
        {
            rangesNum = 0;
            tableParts = null;
            i = 0;
            // The first pass adds up each sheet's TableParts Count, read through a cast to uint,
            // to size the shared array.
            while (i < xlsx.mySheets.Length)
            {
                tableParts = xlsx.mySheets[i].worksheet.GetFirstChild<DocumentFormat.OpenXml.Spreadsheet.TableParts>();
                if (tableParts != null)
                {
                    rangesNum = rangesNum + (int)(uint)tableParts.Count;
                }
                i = i + 1;
            }
            if (rangesNum > 0)
            {
                c = 0;
                j = 0;
                numCols = 0;
                tablePart = null;
                tableDefinitionPart = null;
                tableColumns = null;
                tableColumn = null;
                // tablesInfo is only assigned when a table exists. With none, it is left as it was
                // and the method still returns 1.
                xlsx.tablesInfo = new XlsxWindows.TableInfo[rangesNum];
                i = 0;
                while (i < xlsx.mySheets.Length)
                {
                    tableParts = xlsx.mySheets[i].worksheet.GetFirstChild<DocumentFormat.OpenXml.Spreadsheet.TableParts>();
                    if (tableParts != null)
                    {
                        tablePart = tableParts.GetFirstChild<DocumentFormat.OpenXml.Spreadsheet.TablePart>();
                        while (tablePart != null)
                        {
                            // The TablePart id is a relationship id, resolved through the sheet's
                            // WorksheetPart and then cast to a table definition part.
                            tableDefinitionPart = (DocumentFormat.OpenXml.Packaging.TableDefinitionPart)(xlsx.mySheets[i].worksheet.WorksheetPart.GetPartById((string)tablePart.Id));
                            // c runs on across all sheets, so tables land in sheet order, then in
                            // document order within a sheet. Writing past the counted size throws
                            // into the catch, which returns -284.
                            xlsx.tablesInfo[c] = new XlsxWindows.TableInfo();
                            xlsx.tablesInfo[c].sheetName = xlsx.mySheets[i].sheetName;
                            xlsx.tablesInfo[c].tableName = (string)tableDefinitionPart.Table.Name;
                            xlsx.tablesInfo[c].cellRange = (string)tableDefinitionPart.Table.Reference;
                            tableColumns = tableDefinitionPart.Table.TableColumns;
                            if (tableColumns != null)
                            {
                                // columnNames is sized by the TableColumns Count, and j indexes it
                                // while the TableColumn children are walked.
                                numCols = (int)(uint)tableColumns.Count;
                                if (numCols > 0)
                                {
                                    xlsx.tablesInfo[c].columnNames = new string[numCols];
                                    tableColumn = tableColumns.GetFirstChild<DocumentFormat.OpenXml.Spreadsheet.TableColumn>();
                                    while (tableColumn != null)
                                    {
                                        xlsx.tablesInfo[c].columnNames[j] = (string)tableColumn.Name;
                                        // Column names store line breaks as _x000a_, which is
                                        // turned into a real newline.
                                        if (xlsx.tablesInfo[c].columnNames[j].Contains("_x000a_"))
                                        {
                                            xlsx.tablesInfo[c].columnNames[j] = xlsx.tablesInfo[c].columnNames[j].Replace("_x000a_", "\n");
                                        }
                                        j = j + 1;
                                        tableColumn = (DocumentFormat.OpenXml.Spreadsheet.TableColumn)(tableColumn.NextSibling());
                                    }
                                    // The column index is reset for the next table.
                                    j = 0;
                                }
                            }
                            if (tablePart != null)
                            {
                                tablePart = (DocumentFormat.OpenXml.Spreadsheet.TablePart)(tablePart.NextSibling());
                            }
                            c = c + 1;
                        }
                    }
                    i = i + 1;
                }
            }
        }
        catch (System.Exception)
        {
            return (-284);
        }
        return ret;
    }

    /// <summary>
    /// Maps a page number to a 1-based sheet number when uFlags is 2, by walking the running page
    /// total. With page counts 3 and 2, page 4 gives sheet 2. A page past the total gives the sheet
    /// count + 1. In every other mode the page number is returned unchanged.
    /// </summary>
    internal static int GetRealPage(XlsxWindows.Xlsx xlsx, int nPageNumber)
    {
        int i, numberOfPages, end;
        XlsxWindows.MyWorksheet[] mySheets;
        int ret;
        numberOfPages = 0;
        ret = 1;
        // Only mode 2 maps pages to sheets. In mode 2 with a null sheet list, the result is 1.
        if (xlsx.Options.uFlags == 2)
        {
            mySheets = xlsx.mySheets;
            if (mySheets != null)
            {
                i = 0;
                end = mySheets.Length - 1;
                while (i <= end)
                {
                    // Example with counts 3 and 2: page 3 stops at i 0, since 3 <= 3, and gives
                    // sheet 1. Page 6 runs past both and gives 3.
                    numberOfPages = numberOfPages + mySheets[i].nPageCount;
                    if (nPageNumber <= numberOfPages)
                    {
                        break;
                    }
                    i = i + 1;
                }
                ret = i + 1;
            }
        }
        else
        {
            ret = nPageNumber;
        }
        return ret;
    }

    /// <summary>
    /// Returns the number of pages before the given 1-based sheet. nSheetNo 3 adds the page counts
    /// of sheets 0 and 1. Sheet 1 or lower gives 0.
    /// </summary>
    internal static int GetSheetPage(XlsxWindows.Xlsx xlsx, int nSheetNo)
    {
        XlsxWindows.MyWorksheet[] mySheets;
        int numPages, i;
        numPages = 0;
        if (nSheetNo > 1)
        {
            mySheets = xlsx.mySheets;
            if (mySheets != null)
            {
                i = 0;
                if (i < nSheetNo - 1)
                {
                    // The do-while runs while i + 1 < nSheetNo and adds up sheets 0 to nSheetNo -
                    // 2, so nSheetNo must not exceed the sheet count + 1. Used with GetRealPage:
                    // with counts 3 and 2, page 4 is on sheet 2 and 3 pages come before it, so it
                    // is page 1 of that sheet.
                    do
                    {
                        numPages = numPages + mySheets[i].nPageCount;
                        i = i + 1;
                    }
                    while (!(i + 1 >= nSheetNo));
                }
            }
        }
        return numPages;
    }

    internal static void MyAddCellToList(int rw, int col, string cellRef, System.Collections.Generic.List<XlsxWindows.MyXlsxObject> SortedCells)
    {
        DocumentFormat.OpenXml.Spreadsheet.Cell eleNew;
        XlsxWindows.MyXlsxObject myXlsxObject;
        string cellRefCopy;
        cellRefCopy = null;
        // Builds a placeholder for a grid position that has no cell. It is a new Cell carrying
        // only its reference, marked empty, with dxfIndex -1 and ShapeType 0, and it is added at
        // the end of SortedCells.
        eleNew = new DocumentFormat.OpenXml.Spreadsheet.Cell();
        if (string.IsNullOrEmpty(cellRef))
        {
            // With no reference given, one is generated from col and rw through the ref argument,
            // so cellRef is also filled for the later field.
            ChartsWindows.CellRef.GenCellReference((uint)col, (uint)rw, ref cellRef);
            cellRefCopy = cellRef;
        }
        else
        {
            cellRefCopy = cellRef;
        }
        eleNew.CellReference = string.Copy(cellRefCopy);
        myXlsxObject = new XlsxWindows.MyXlsxObject();
        myXlsxObject.Element = eleNew;
        myXlsxObject.ShapeType = 0;
        myXlsxObject.uRow = (uint)(rw);
        // col is narrowed to 16 bits to fit uCol.
        myXlsxObject.uCol = (ushort)(col);
        myXlsxObject.dxfIndex = -1;
        myXlsxObject.empty = 1;
        if (!string.IsNullOrEmpty(cellRef))
        {
            myXlsxObject.cellRef = string.Copy(cellRef);
        }
        else
        {
            myXlsxObject.cellRef = null;
        }
        SortedCells.Add(myXlsxObject);
    }

    /// <summary>
    /// Finds a worksheet by a 1-based position among the sheets being shown. Hidden sheets only
    /// advance the counter when showHiddenSheets is exactly 1, yet any nonzero value lets a hidden
    /// sheet match. Returns null when no sheet matches.
    /// </summary>
    internal static DocumentFormat.OpenXml.Spreadsheet.Worksheet GetWorksheetByIndex(XlsxWindows.Xlsx xlsx, int sheetIndex)
    {
        DocumentFormat.OpenXml.Spreadsheet.Sheets sheets;
        DocumentFormat.OpenXml.Spreadsheet.Sheet sheet;
        int sheetCounter;
        bool visible;
        sheetCounter = 1;
        // The workbook must have a Sheets element. Sheets are walked in document order.
        sheets = xlsx.XlsxDoc.WorkbookPart.Workbook.Sheets;
        sheet = sheets.GetFirstChild<DocumentFormat.OpenXml.Spreadsheet.Sheet>();
        while (sheet != null)
        {
            visible = sheet.State == null || (DocumentFormat.OpenXml.Spreadsheet.SheetStateValues)sheet.State == DocumentFormat.OpenXml.Spreadsheet.SheetStateValues.Visible;
            // Example with Visible, Hidden, Visible and showHiddenSheets 0: the hidden sheet does
            // not advance the counter, so index 2 returns the third sheet.
            if (sheetIndex == sheetCounter && (visible || xlsx.showHiddenSheets != 0))
            {
                // The sheet's relationship id is resolved through the WorkbookPart and must lead
                // to a worksheet part for the cast to succeed.
                return ((DocumentFormat.OpenXml.Packaging.WorksheetPart)(xlsx.XlsxDoc.WorkbookPart.GetPartById((string)sheet.Id))).Worksheet;
            }
            if (visible || xlsx.showHiddenSheets == 1)
            {
                sheetCounter = sheetCounter + 1;
            }
            sheet = (DocumentFormat.OpenXml.Spreadsheet.Sheet)(sheet.NextSibling());
        }
        return null;
    }

    /// <summary>
    /// Counts the sheets that will be shown. With showHiddenSheets set, every child of Sheets is
    /// counted, whatever its state.
    /// </summary>
    internal static int GetWorkbookSheetsCount(XlsxWindows.Xlsx xlsx)
    {
        int sheetCount;
        DocumentFormat.OpenXml.Spreadsheet.Sheets sheets;
        DocumentFormat.OpenXml.Spreadsheet.Sheet sheet;
        sheetCount = 0;
        if (xlsx.showHiddenSheets != 0)
        {
            sheetCount = xlsx.XlsxDoc.WorkbookPart.Workbook.Sheets.ChildElements.Count;
        }
        else
        {
            // This branch counts sheets whose state is missing or Visible. Example: Visible,
            // Hidden, Visible gives 2 here, and 3 when showHiddenSheets is nonzero.
            sheets = xlsx.XlsxDoc.WorkbookPart.Workbook.Sheets;
            if (sheets != null)
            {
                sheet = sheets.GetFirstChild<DocumentFormat.OpenXml.Spreadsheet.Sheet>();
                while (sheet != null)
                {
                    if (sheet.State == null || (DocumentFormat.OpenXml.Spreadsheet.SheetStateValues)sheet.State == DocumentFormat.OpenXml.Spreadsheet.SheetStateValues.Visible || xlsx.showHiddenSheets == 1)
                    {
                        sheetCount = sheetCount + 1;
                    }
                    sheet = (DocumentFormat.OpenXml.Spreadsheet.Sheet)(sheet.NextSibling());
                }
            }
        }
        return sheetCount;
    }

    /// <summary>
    /// Returns 1 when the cell lies in any merged range.
    /// </summary>
    internal static int InMergedCells(XlsxWindows.MyWorksheet MySheet, XlsxWindows.MyXlsxObject CellObject)
    {
        int i;
        XlsxWindows.MyCellBounds cellBounds;
        uint uCol, uRow;
        // A null list means there are no merges. Bounds include both ends, so range B2:C3 holds
        // row 3, column 2 but not row 4. Unlike st, this does not link the cell to the range.
        if (MySheet.mergedCells != null)
        {
            i = 0;
            while (i < MySheet.mergedCells.Count)
            {
                cellBounds = MySheet.mergedCells[i].MergeCellsRef;
                uRow = CellObject.uRow;
                if ((uRow >= cellBounds.RowFirst) && (uRow <= cellBounds.RowLast))
                {
                    uCol = CellObject.uCol;
                    if ((uCol >= cellBounds.ColFirst) && (uCol <= cellBounds.ColLast))
                    {
                        return 1;
                    }
                }
                i = i + 1;
            }
        }
        return 0;
    }

    /// <summary>
    /// Reads the cell anchor of an OLE object or control. Marker rows and columns are 0-based in
    /// the file and stored 1-based. Every position defaults to 1 when the marker or the choice
    /// element is missing.
    /// </summary>
    internal static void _AddBasicEmbObjInfo(DocumentFormat.OpenXml.AlternateContent altContent, XlsxWindows._AltContentType type, XlsxWindows.EmbeddedObject embObj)
    {
        System.Globalization.CultureInfo cultureInfo;
        DocumentFormat.OpenXml.Spreadsheet.ObjectAnchor anchor;
        DocumentFormat.OpenXml.Spreadsheet.OleObject oleObj;
        DocumentFormat.OpenXml.Spreadsheet.Control ctrlObj;
        DocumentFormat.OpenXml.AlternateContentChoice altContChoice;
        if ((altContent == null) || (embObj == null))
        {
            return;
        }
        // Positions default to 1 before any early return, so even an unusable altContent leaves a
        // 1-by-1 anchor. Offsets are not reset and keep their earlier values.
        embObj.rwTo = 1;
        embObj.rwFrom = 1;
        embObj.colTo = 1;
        embObj.colFrom = 1;
        // Numbers are parsed with en-US, so the current culture does not change how digits are
        // read.
        cultureInfo = new System.Globalization.CultureInfo("en-US");
        anchor = null;
        altContChoice = altContent.GetFirstChild<DocumentFormat.OpenXml.AlternateContentChoice>();
        if (altContChoice == null)
        {
            return;
        }
        // A type other than ALTC_OLE or ALTC_CONTROL leaves anchor null, so only the defaults are
        // written.
        if (type == XlsxWindows._AltContentType.ALTC_OLE)
        {
            oleObj = altContChoice.GetFirstChild<DocumentFormat.OpenXml.Spreadsheet.OleObject>();
            if (oleObj == null || oleObj.EmbeddedObjectProperties == null)
            {
                return;
            }
            anchor = oleObj.EmbeddedObjectProperties.ObjectAnchor;
            // rId is copied only when the id is non-empty, so an empty id leaves any earlier rId
            // in place.
            if (!string.IsNullOrEmpty((string)oleObj.EmbeddedObjectProperties.Id))
            {
                embObj.rId = string.Copy((string)oleObj.EmbeddedObjectProperties.Id);
            }
        }
        else if (type == XlsxWindows._AltContentType.ALTC_CONTROL)
        {
            ctrlObj = altContChoice.GetFirstChild<DocumentFormat.OpenXml.Spreadsheet.Control>();
            if (ctrlObj == null || ctrlObj.ControlProperties == null)
            {
                return;
            }
            anchor = ctrlObj.ControlProperties.ObjectAnchor;
            if (!string.IsNullOrEmpty((string)ctrlObj.ControlProperties.Id))
            {
                embObj.rId = string.Copy((string)ctrlObj.ControlProperties.Id);
            }
        }
        if (anchor != null)
        {
            if (anchor.FromMarker != null)
            {
                if (anchor.FromMarker.ColumnId != null && !string.IsNullOrEmpty(anchor.FromMarker.ColumnId.Text))
                {
                    // Example: a from column of "2" is stored as colFrom 3.
                    embObj.colFrom = System.Convert.ToUInt32(anchor.FromMarker.ColumnId.Text, cultureInfo) + 1;
                }
                if (anchor.FromMarker.RowId != null && !string.IsNullOrEmpty(anchor.FromMarker.RowId.Text))
                {
                    embObj.rwFrom = System.Convert.ToUInt32(anchor.FromMarker.RowId.Text, cultureInfo) + 1;
                }
                if (anchor.FromMarker.ColumnOffset != null && !string.IsNullOrEmpty(anchor.FromMarker.ColumnOffset.Text))
                {
                    // Offsets are stored as read, with no + 1. Text that is negative or not a
                    // number makes Convert.ToUInt32 throw, and nothing here catches it.
                    embObj.colFromOffset = System.Convert.ToUInt32(anchor.FromMarker.ColumnOffset.Text, cultureInfo);
                }
                if (anchor.FromMarker.RowOffset != null && !string.IsNullOrEmpty(anchor.FromMarker.RowOffset.Text))
                {
                    embObj.rwFromOffset = System.Convert.ToUInt32(anchor.FromMarker.RowOffset.Text, cultureInfo);
                }
            }
            if (anchor.ToMarker != null)
            {
                if (anchor.ToMarker.ColumnId != null && !string.IsNullOrEmpty(anchor.ToMarker.ColumnId.Text))
                {
                    embObj.colTo = System.Convert.ToUInt32(anchor.ToMarker.ColumnId.Text, cultureInfo) + 1;
                }
                if (anchor.ToMarker.RowId != null && !string.IsNullOrEmpty(anchor.ToMarker.RowId.Text))
                {
                    embObj.rwTo = System.Convert.ToUInt32(anchor.ToMarker.RowId.Text, cultureInfo) + 1;
                }
                if (anchor.ToMarker.ColumnOffset != null && !string.IsNullOrEmpty(anchor.ToMarker.ColumnOffset.Text))
                {
                    embObj.colToOffset = System.Convert.ToUInt32(anchor.ToMarker.ColumnOffset.Text, cultureInfo);
                }
                if (anchor.ToMarker.RowOffset != null && !string.IsNullOrEmpty(anchor.ToMarker.RowOffset.Text))
                {
                    embObj.rwToOffset = System.Convert.ToUInt32(anchor.ToMarker.RowOffset.Text, cultureInfo);
                }
            }
        }
    }

    /// <summary>
    /// Returns the row number part of a reference such as "B12", which gives 12. Leading non-digit
    /// characters are skipped, and the row is capped at 65535.
    /// </summary>
    internal static ushort GetIntegerFromCellRef(string CellReference)
    {
        int count, digit;
        char ch;
        uint uVal;
        System.Globalization.CultureInfo culture;
        if (string.IsNullOrEmpty(CellReference))
        {
            return 0;
        }
        count = 0;
        culture = new System.Globalization.CultureInfo("en-US");
        // Each character goes through a cast to sbyte before the digit test. Plain ASCII letters
        // and digits keep their value.
        ch = (char)(sbyte)CellReference[0];
        // A reference with no digit, such as "AB", runs count past the end and throws
        // IndexOutOfRangeException.
        while (!int.TryParse(System.Convert.ToString(ch, culture), out digit))
        {
            count = count + 1;
            ch = (char)(sbyte)CellReference[count];
        }
        // Everything from the first digit on must be digits. "$B$12" gives 12, but "B12:C3" leaves
        // "12:C3" and the conversion throws FormatException.
        uVal = System.Convert.ToUInt32(CellReference.Substring(count), culture);
        // The cap keeps the ushort conversion from overflowing, so 70000 becomes 65535.
        if (uVal > 65535)
        {
            uVal = 65535;
        }
        return System.Convert.ToUInt16((object)uVal, culture);
    }

    /// <summary>
    /// Returns the 1-based column number of a reference, after removing every '$'. Letters are read
    /// right to left in base 26. "AB3" gives 2 + 1 * 26 = 28, and "$C$5" gives 3. The sum wraps at
    /// 16 bits.
    /// </summary>
    internal static ushort GetColFromCellRef(string CellReference)
    {
        int count, i;
        sbyte v;
        ushort nMultiplier;
        string columnpart;
        ushort Reference = 0;
        if (string.IsNullOrEmpty(CellReference))
        {
            return 0;
        }
        // Removing every '$' first makes "$C$5" and "C5" give the same column.
        while (CellReference.Contains("$"))
        {
            int i1 = CellReference.IndexOf("$");
            CellReference = CellReference.Remove(i1, 1);
        }
        count = 0;
        // As in GetIntegerFromCellRef, a reference with no digit runs past the end and throws.
        v = (sbyte)CellReference[0];
        while (!char.IsDigit((char)v))
        {
            count = count + 1;
            v = (sbyte)CellReference[count];
        }
        columnpart = CellReference.Substring(0, count);
        nMultiplier = 0;
        i = 0;
        // Example "ZZ": i 0 adds 26 and i 1 adds 26 * 26 = 676, for a total of 702.
        while (i < columnpart.Length)
        {
            v = (sbyte)columnpart[columnpart.Length - i - 1];
            // Letters are case-insensitive. A non-letter reuses the value of the letter read just
            // before it.
            if ((v >= 'a' && v <= 'z') || (v >= 'A' && v <= 'Z'))
            {
                if (v >= 'a')
                {
                    Reference = (ushort)(v - 96);
                }
                else
                {
                    Reference = (ushort)(v - 64);
                }
            }
            nMultiplier = (ushort)((((uint)(System.Math.Pow(26, i) * Reference)) & 65535u) + nMultiplier);
            i = i + 1;
        }
        return nMultiplier;
    }

    /// <summary>
    /// Parses "A1" or "A1:C3" into bounds. A missing end, or one that does not lie beyond the
    /// start, collapses that axis to the start. A reference with no colon gives a single cell,
    /// because GetIntegerFromCellRef and GetColFromCellRef return 0 for null.
    /// </summary>
    internal static XlsxWindows.MyCellBounds GetBoundsFromReferenceRange(string ReferenceRange)
    {
        XlsxWindows.MyCellBounds cellBounds;
        string range, last;
        ushort colLast, colFirst, rowLast, rowFirst;
        last = null;
        cellBounds = new XlsxWindows.MyCellBounds();
        // ReferenceRange must not be null. Only the first colon splits the start from the end.
        if (ReferenceRange.Contains(":"))
        {
            int i = ReferenceRange.IndexOf(":");
            range = ReferenceRange.Substring(0, i);
            last = ReferenceRange.Substring(i + 1);
        }
        else
        {
            range = ReferenceRange;
        }
        rowFirst = GetIntegerFromCellRef(range);
        cellBounds.RowFirst = rowFirst;
        colFirst = GetColFromCellRef(range);
        cellBounds.ColFirst = colFirst;
        rowLast = GetIntegerFromCellRef(last);
        // Example "C5:B9": row 9 is beyond row 5 and is kept, but column B (2) is not beyond C
        // (3), so ColLast collapses to 3 and the bounds cover C5:C9.
        if (rowLast > cellBounds.RowFirst)
        {
            cellBounds.RowLast = GetIntegerFromCellRef(last);
        }
        else
        {
            cellBounds.RowLast = cellBounds.RowFirst;
        }
        colLast = GetColFromCellRef(last);
        if (colLast > cellBounds.ColFirst)
        {
            cellBounds.ColLast = GetColFromCellRef(last);
        }
        else
        {
            cellBounds.ColLast = cellBounds.ColFirst;
        }
        return cellBounds;
    }

    /// <summary>
    /// Comparer that orders cells by row, then by column. It returns 0 only when both are equal.
    /// </summary>
    internal static int MyCellCompare(XlsxWindows.MyXlsxObject Obj1, XlsxWindows.MyXlsxObject Obj2)
    {
        uint rw2;
        // Example: row 2, column 5 sorts before row 3, column 1, and within one row column 4 sorts
        // before column 7. The signature fits Comparison<MyXlsxObject> for List.Sort.
        rw2 = Obj2.uRow;
        if (Obj1.uRow > rw2)
        {
            return 1;
        }
        else if ((Obj1.uRow == rw2) && (Obj1.uCol > Obj2.uCol))
        {
            return 1;
        }
        else if (Obj1.uRow < rw2)
        {
            return (-1);
        }
        else if ((Obj1.uRow == rw2) && (Obj1.uCol < Obj2.uCol))
        {
            return (-1);
        }
        return 0;
    }

    /// <summary>
    /// Adds one bounds entry to the sheet's merged-cell list for each mergeCell in document order.
    /// The list must already exist.
    /// </summary>
    internal static void PopulateMergedCells(XlsxWindows.Xlsx Xlsx, XlsxWindows.MyWorksheet MySheet)
    {
        DocumentFormat.OpenXml.Spreadsheet.MergeCells mergeCellsTemp;
        DocumentFormat.OpenXml.Spreadsheet.MergeCell mergeCell;
        XlsxWindows.MyMergedCell myMergedCell;
        // Nothing is cleared first, so a second call on the same sheet appends every range again.
        // Each reference goes through GetBoundsFromReferenceRange, so a reversed range collapses
        // as described there.
        mergeCellsTemp = MySheet.worksheet.GetFirstChild<DocumentFormat.OpenXml.Spreadsheet.MergeCells>();
        if (mergeCellsTemp != null)
        {
            mergeCell = mergeCellsTemp.GetFirstChild<DocumentFormat.OpenXml.Spreadsheet.MergeCell>();
            while (mergeCell != null)
            {
                myMergedCell = new XlsxWindows.MyMergedCell();
                myMergedCell.MergeCellsRef = GetBoundsFromReferenceRange((string)mergeCell.Reference);
                MySheet.mergedCells.Add(myMergedCell);
                mergeCell = (DocumentFormat.OpenXml.Spreadsheet.MergeCell)(mergeCell.NextSibling());
            }
        }
    }

    /// <summary>
    /// Returns 0 when the cell has a value or inline text, and 1 when it is empty.
    /// </summary>
    internal static byte CellIsEmpty(DocumentFormat.OpenXml.Spreadsheet.Cell cell)
    {
        byte result;
        // Whitespace counts as content because only null or empty text is tested. A cell holding
        // only a formula with no cached value counts as empty.
        if ((cell.CellValue != null && !string.IsNullOrEmpty(cell.CellValue.InnerText)) || (cell.InlineString != null && !string.IsNullOrEmpty(cell.InlineString.InnerText)))
        {
            result = (byte)0;
        }
        else
        {
            result = (byte)1;
        }
        return result;
    }

    /// <summary>
    /// Returns 0 when the style at this index draws something (a border side other than None, a
    /// gradient, a pattern or a fill colour), and 1 otherwise. A negative index counts as nothing
    /// drawn.
    /// </summary>
    internal static byte HasBorders(XlsxWindows.Xlsx Xlsx, int nStyle)
    {
        DocumentFormat.OpenXml.Spreadsheet.CellFormat nCellXF;
        DocumentFormat.OpenXml.Spreadsheet.Border border;
        if (nStyle < 0)
        {
            return (byte)1;
        }
        // nStyle must be below the number of cell formats, because the indexer is not
        // range-checked here, unlike the int overload of sy.
        nCellXF = (DocumentFormat.OpenXml.Spreadsheet.CellFormat)(Xlsx.XlsxDoc.WorkbookPart.WorkbookStylesPart.Stylesheet.CellFormats.ChildElements[nStyle]);
        if (nCellXF == null)
        {
            return (byte)1;
        }
        // Sides are tried top, left, right, bottom, and the first styled side returns 0. A side
        // with no style attribute counts as none.
        if (nCellXF.BorderId != null)
        {
            // A missing applyBorder is treated as true, so the border is checked. The same applies
            // to applyFill below.
            if (nCellXF.ApplyBorder == null || (bool)nCellXF.ApplyBorder)
            {
                border = (DocumentFormat.OpenXml.Spreadsheet.Border)(Xlsx.XlsxDoc.WorkbookPart.WorkbookStylesPart.Stylesheet.Borders.ChildElements[(int)(uint)nCellXF.BorderId]);
                if (border.TopBorder != null && border.TopBorder.Style != null && (DocumentFormat.OpenXml.Spreadsheet.BorderStyleValues)border.TopBorder.Style != DocumentFormat.OpenXml.Spreadsheet.BorderStyleValues.None)
                {
                    return (byte)0;
                }
                if (border.LeftBorder != null && border.LeftBorder.Style != null && (DocumentFormat.OpenXml.Spreadsheet.BorderStyleValues)border.LeftBorder.Style != DocumentFormat.OpenXml.Spreadsheet.BorderStyleValues.None)
                {
                    return (byte)0;
                }
                if (border.RightBorder != null && border.RightBorder.Style != null && (DocumentFormat.OpenXml.Spreadsheet.BorderStyleValues)border.RightBorder.Style != DocumentFormat.OpenXml.Spreadsheet.BorderStyleValues.None)
                {
                    return (byte)0;
                }
                if (border.BottomBorder != null && border.BottomBorder.Style != null && (DocumentFormat.OpenXml.Spreadsheet.BorderStyleValues)border.BottomBorder.Style != DocumentFormat.OpenXml.Spreadsheet.BorderStyleValues.None)
                {
                    return (byte)0;
                }
            }
        }
        if (nCellXF.FillId != null)
        {
            if (nCellXF.ApplyFill == null || (bool)nCellXF.ApplyFill)
            {
                DocumentFormat.OpenXml.Spreadsheet.Fill fill = (DocumentFormat.OpenXml.Spreadsheet.Fill)(Xlsx.XlsxDoc.WorkbookPart.WorkbookStylesPart.Stylesheet.Fills.ChildElements[(int)(uint)nCellXF.FillId]);
                if (fill.GradientFill != null)
                {
                    return (byte)0;
                }
                // A pattern type other than none returns 0, and so does a pattern fill with no
                // type but a foreground or background colour.
                if (fill.PatternFill != null)
                {
                    if (fill.PatternFill.PatternType != null && (DocumentFormat.OpenXml.Spreadsheet.PatternValues)fill.PatternFill.PatternType != DocumentFormat.OpenXml.Spreadsheet.PatternValues.None)
                    {
                        return (byte)0;
                    }
                    if ((fill.PatternFill.ForegroundColor != null) || (fill.PatternFill.BackgroundColor != null))
                    {
                        return (byte)0;
                    }
                }
            }
        }
        return (byte)1;
    }

    /// <summary>
    /// Same test as HasBorders, but a cell with content always counts as drawn, and the style is
    /// taken from the cell or the sheet default.
    /// </summary>
    internal static byte HasShading(XlsxWindows.Xlsx xlsx, XlsxWindows.MyWorksheet worksheet, DocumentFormat.OpenXml.Spreadsheet.Cell cell)
    {
        DocumentFormat.OpenXml.Spreadsheet.CellFormat nCellXF;
        DocumentFormat.OpenXml.Spreadsheet.Border border;
        // A cell with a value returns 0 before any style is read, so the stylesheet is only
        // consulted for empty cells.
        if (CellIsEmpty(cell) == 0)
        {
            return (byte)0;
        }
        nCellXF = sy(xlsx, worksheet, cell);
        if (nCellXF == null)
        {
            return (byte)1;
        }
        if (nCellXF.BorderId != null)
        {
            if (nCellXF.ApplyBorder == null || (bool)nCellXF.ApplyBorder)
            {
                border = (DocumentFormat.OpenXml.Spreadsheet.Border)(xlsx.XlsxDoc.WorkbookPart.WorkbookStylesPart.Stylesheet.Borders.ChildElements[(int)(uint)nCellXF.BorderId]);
                if (border.TopBorder != null && border.TopBorder.Style != null && (DocumentFormat.OpenXml.Spreadsheet.BorderStyleValues)border.TopBorder.Style != DocumentFormat.OpenXml.Spreadsheet.BorderStyleValues.None)
                {
                    return (byte)0;
                }
                if (border.LeftBorder != null && border.LeftBorder.Style != null && (DocumentFormat.OpenXml.Spreadsheet.BorderStyleValues)border.LeftBorder.Style != DocumentFormat.OpenXml.Spreadsheet.BorderStyleValues.None)
                {
                    return (byte)0;
                }
                if (border.RightBorder != null && border.RightBorder.Style != null && (DocumentFormat.OpenXml.Spreadsheet.BorderStyleValues)border.RightBorder.Style != DocumentFormat.OpenXml.Spreadsheet.BorderStyleValues.None)
                {
                    return (byte)0;
                }
                if (border.BottomBorder != null && border.BottomBorder.Style != null && (DocumentFormat.OpenXml.Spreadsheet.BorderStyleValues)border.BottomBorder.Style != DocumentFormat.OpenXml.Spreadsheet.BorderStyleValues.None)
                {
                    return (byte)0;
                }
            }
        }
        if (nCellXF.FillId != null)
        {
            if (nCellXF.ApplyFill == null || (bool)nCellXF.ApplyFill)
            {
                DocumentFormat.OpenXml.Spreadsheet.Fill fill = (DocumentFormat.OpenXml.Spreadsheet.Fill)(xlsx.XlsxDoc.WorkbookPart.WorkbookStylesPart.Stylesheet.Fills.ChildElements[(int)(uint)nCellXF.FillId]);
                if (fill.GradientFill != null)
                {
                    return (byte)0;
                }
                if (fill.PatternFill != null)
                {
                    if (fill.PatternFill.PatternType != null && (DocumentFormat.OpenXml.Spreadsheet.PatternValues)fill.PatternFill.PatternType != DocumentFormat.OpenXml.Spreadsheet.PatternValues.None)
                    {
                        return (byte)0;
                    }
                    if ((fill.PatternFill.ForegroundColor != null) || (fill.PatternFill.BackgroundColor != null))
                    {
                        return (byte)0;
                    }
                }
            }
        }
        return (byte)1;
    }

    /// <summary>
    /// Links a cell to the first merge range that contains it and records mergeIndex. A cell
    /// outside every range gets index -1 and merged 0.
    /// </summary>
    internal static void st(XlsxWindows.MyWorksheet mySheet, XlsxWindows.MyXlsxObject cellObject)
    {
        int recInt, botInt;
        int i;
        XlsxWindows.MyMergedCell myMergedCell;
        XlsxWindows.MyCellBounds cellBounds;
        DocumentFormat.OpenXml.Spreadsheet.Cell cell;
        uint uRow, uCol;
        myMergedCell = null;
        i = 0;
        // mergedCells must not be null here, unlike in InMergedCells. When ranges overlap, the
        // first one in the list wins.
        while (i < mySheet.mergedCells.Count)
        {
            cellBounds = mySheet.mergedCells[i].MergeCellsRef;
            uRow = cellObject.uRow;
            uCol = cellObject.uCol;
            if ((uRow >= cellBounds.RowFirst) && (uRow <= cellBounds.RowLast) && (uCol >= cellBounds.ColFirst) && (uCol <= cellBounds.ColLast))
            {
                myMergedCell = mySheet.mergedCells[i];
                break;
            }
            i = i + 1;
        }
        if (myMergedCell == null)
        {
            // Clearing both fields undoes any link set by an earlier call.
            cellObject.mergeIndex = -1;
            cellObject.merged = 0;
            return;
        }
        cell = (DocumentFormat.OpenXml.Spreadsheet.Cell)(cellObject.Element);
        // Cells on the last column or last row of the range record their style, so the range's
        // right and bottom borders can be drawn from them. A missing style is stored as -1.
        if (cellObject.uCol == myMergedCell.MergeCellsRef.ColLast)
        {
            if (cell.StyleIndex != null)
            {
                recInt = (int)(uint)cell.StyleIndex;
            }
            else
            {
                recInt = -1;
            }
            myMergedCell.nRightStyleIndex = recInt;
        }
        if (cellObject.uRow == myMergedCell.MergeCellsRef.RowLast)
        {
            if (cell.StyleIndex != null)
            {
                botInt = (int)(uint)cell.StyleIndex;
            }
            else
            {
                botInt = -1;
            }
            myMergedCell.nBottomStyleIndex = botInt;
        }
        // While the range is still all empty, its top-left cell takes the full height and width of
        // the range. Once any non-empty cell is seen, bAllEmpty is cleared and the size is not set
        // again.
        if (myMergedCell.bAllEmpty == 1)
        {
            cellBounds = myMergedCell.MergeCellsRef;
            uRow = cellBounds.RowFirst;
            if ((cellObject.uRow == uRow) && (cellObject.uCol == cellBounds.ColFirst))
            {
                // The grid totals run from the first to the last row and column of the range, so
                // in a 2-by-3 range the top-left cell gets the height of both rows and the width
                // of all three columns.
                cellObject.fHeight = (float)mySheet.grid.GetHeightFromTo(uRow, cellBounds.RowLast);
                cellBounds = myMergedCell.MergeCellsRef;
                cellObject.fWidth = (float)mySheet.grid.GetWidthFromTo(cellBounds.ColFirst, cellBounds.ColLast);
            }
            if (cellObject.empty == 0)
            {
                myMergedCell.bAllEmpty = 0;
            }
        }
        // mergeIndex is a position in mySheet.mergedCells, so it holds only while that list keeps
        // its order.
        cellObject.mergeIndex = i;
        cellObject.merged = 1;
        cellObject.MyMergeCell = myMergedCell;
    }

    /// <summary>
    /// Widens a cell across the following siblings that are empty and aligned centerContinuous. It
    /// stops at the first sibling with content or a different alignment.
    /// </summary>
    internal static void su(XlsxWindows.Xlsx xlsx, XlsxWindows.MyWorksheet mySheet, XlsxWindows.MyXlsxObject cellObject)
    {
        DocumentFormat.OpenXml.Spreadsheet.Cell nextCell;
        DocumentFormat.OpenXml.Spreadsheet.CellFormat nextXf;
        double colWidth;
        nextCell = (DocumentFormat.OpenXml.Spreadsheet.Cell)(cellObject.Element);
        nextCell = nextCell.NextSibling<DocumentFormat.OpenXml.Spreadsheet.Cell>();
        while (nextCell != null)
        {
            // sy returns the sheet default for an unstyled neighbour, and its Alignment is read
            // next, so that default must not be null.
            nextXf = sy(xlsx, mySheet, nextCell);
            if ((CellIsEmpty(nextCell) == 0) || (nextXf.Alignment == null) || (nextXf.Alignment.Horizontal == null) || ((DocumentFormat.OpenXml.Spreadsheet.HorizontalAlignmentValues)nextXf.Alignment.Horizontal != DocumentFormat.OpenXml.Spreadsheet.HorizontalAlignmentValues.CenterContinuous))
            {
                break;
            }
            // Each absorbed neighbour adds its own column width, found from its reference.
            // Example: a cell 64 wide followed by two empty centerContinuous cells 48 wide ends at
            // 160.
            colWidth = (float)mySheet.grid.GetColWidth(GetColFromCellRef((string)nextCell.CellReference));
            cellObject.fWidth = (float)(cellObject.fWidth + colWidth);
            nextCell = nextCell.NextSibling<DocumentFormat.OpenXml.Spreadsheet.Cell>();
        }
    }

    /// <summary>
    /// Returns the cell's own format, or the sheet default when the cell has no style index.
    /// </summary>
    internal static DocumentFormat.OpenXml.Spreadsheet.CellFormat sy(XlsxWindows.Xlsx Xlsx, XlsxWindows.MyWorksheet MySheet, DocumentFormat.OpenXml.Spreadsheet.Cell TempCell)
    {
        DocumentFormat.OpenXml.Spreadsheet.Stylesheet stylesheet;
        stylesheet = Xlsx.XlsxDoc.WorkbookPart.WorkbookStylesPart.Stylesheet;
        if (TempCell.StyleIndex != null)
        {
            // StyleIndex is used as a position in cellXfs without a range check, unlike the int
            // overload below.
            return (DocumentFormat.OpenXml.Spreadsheet.CellFormat)(stylesheet.CellFormats.ChildElements[(int)(uint)TempCell.StyleIndex]);
        }
        return MySheet.defaultCellXf;
    }

    internal static DocumentFormat.OpenXml.Spreadsheet.CellFormat sy(XlsxWindows.Xlsx xlsx, XlsxWindows.MyWorksheet sheet, int styleIndex)
    {
        DocumentFormat.OpenXml.Spreadsheet.Stylesheet stylesheet;
        // Example: with 5 formats, index 5 and index -1 both return defaultCellXf.
        stylesheet = xlsx.XlsxDoc.WorkbookPart.WorkbookStylesPart.Stylesheet;
        // An index outside 0 to count - 1 falls back to the sheet default instead of indexing out
        // of range.
        if ((styleIndex > -1) && (styleIndex < (int)(uint)stylesheet.CellFormats.Count))
        {
            return (DocumentFormat.OpenXml.Spreadsheet.CellFormat)(stylesheet.CellFormats.ChildElements[styleIndex]);
        }
        return sheet.defaultCellXf;
    }

    /// <summary>
    /// Returns the indent only when applyAlignment is explicitly true. Otherwise it returns 0.
    /// </summary>
    internal static uint sz(XlsxWindows.Xlsx Xlsx, DocumentFormat.OpenXml.Spreadsheet.CellFormat CellXf)
    {
        DocumentFormat.OpenXml.UInt32Value val;
        if (CellXf.ApplyAlignment != null && (bool)CellXf.ApplyAlignment == true)
        {
            // An Alignment without Indent, or no Alignment at all, also yields 0.
            if (CellXf.Alignment != null && CellXf.Alignment.Indent != null)
            {
                val = CellXf.Alignment.Indent;
            }
            else
            {
                val = (DocumentFormat.OpenXml.UInt32Value)0u;
            }
            return (uint)val;
        }
        return 0u;
    }

    /// <summary>
    /// Only checks that wrapText is present, not its value, and only when applyAlignment is
    /// explicitly true.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    internal static bool ta(XlsxWindows.Xlsx Xlsx, DocumentFormat.OpenXml.Spreadsheet.CellFormat CellXf)
    {
        if (CellXf.ApplyAlignment != null && (bool)CellXf.ApplyAlignment == true)
        {
            int WrapText;
            // So wrapText="0" still returns true, as long as applyAlignment is true.
            if (CellXf.Alignment != null && CellXf.Alignment.WrapText != null)
            {
                WrapText = 1;
            }
            else
            {
                WrapText = 0;
            }
            return WrapText != 0;
        }
        return false;
    }

    /// <summary>
    /// Returns 1 when the cell lies inside a table that shows row or column stripes.
    /// </summary>
    internal static int tc(XlsxWindows.Xlsx Xlsx, XlsxWindows.MyWorksheet MySheet, DocumentFormat.OpenXml.Spreadsheet.Cell currentCell)
    {
        int i;
        XlsxWindows.MyCellBounds cellBounds;
        uint colInt, rowInt;
        XlsxWindows.MyXlsxObject myXlsxObject;
        DocumentFormat.OpenXml.Spreadsheet.Table tableSheet;
        // Row and column come from the cell's reference text. Tables are checked in list order,
        // and those without TableStyleInfo are skipped.
        rowInt = GetIntegerFromCellRef((string)currentCell.CellReference);
        colInt = GetColFromCellRef((string)currentCell.CellReference);
        if (MySheet.sortedTables.Count > 0)
        {
            i = 0;
            while (i < MySheet.sortedTables.Count)
            {
                myXlsxObject = MySheet.sortedTables[i];
                tableSheet = (DocumentFormat.OpenXml.Spreadsheet.Table)(myXlsxObject.Element);
                if (tableSheet.TableStyleInfo != null)
                {
                    if ((bool)tableSheet.TableStyleInfo.ShowColumnStripes || (bool)tableSheet.TableStyleInfo.ShowRowStripes)
                    {
                        cellBounds = myXlsxObject.CellBounds;
                        if ((rowInt >= cellBounds.RowFirst) && (rowInt <= cellBounds.RowLast) && (colInt >= cellBounds.ColFirst) && (colInt <= cellBounds.ColLast))
                        {
                            return 1;
                        }
                    }
                }
                i = i + 1;
            }
        }
        return 0;
    }

    /// <summary>
    /// Borrows one month for a date subtraction. The days of the month before nMonth are added to
    /// nDay and the month is decremented. March adds 28, or 29 when the year divides by 4. January
    /// rolls back to month 13 of the previous year.
    /// </summary>
    internal static unsafe void te(int* nYear, int* nMonth, int* nDay)
    {
        int month;
        month = *nMonth;
        // The switch is on the current month. Example: month 5, day 3 falls to the default of 30
        // and becomes month 4, day 33.
        switch (month)
        {
            case 2:
            case 4:
            case 6:
            case 9:
            case 11:
                *nDay = *nDay + 31;
                break;
            case 3:
                if (*nYear % 4 == 0)
                {
                    *nDay = *nDay + 29;
                }
                else
                {
                    *nDay = *nDay + 28;
                }
                break;
            default:
                *nDay = *nDay + 30;
                break;
        }
        month = *nMonth;
        if (month == 1)
        {
            *nYear = *nYear - 1;
            *nMonth = *nMonth + 12;
        }
        else
        {
            *nMonth = month - 1;
        }
    }

    /// <summary>
    /// Builds a working copy of the cell's font. A missing size or name is taken from font 0. For
    /// font 0 inside a table, the table style's header-row font, or else its whole-table font, is
    /// laid over it.
    /// </summary>
    internal static DocumentFormat.OpenXml.Spreadsheet.Font ti(XlsxWindows.Xlsx Xlsx, XlsxWindows.MyWorksheet MySheet, XlsxWindows.MyXlsxObject CellObject)
    {
        DocumentFormat.OpenXml.Spreadsheet.Font currentFont, srcFont;
        DocumentFormat.OpenXml.Spreadsheet.DifferentialFormat dxf;
        XlsxWindows.MyCellBounds cellBounds;
        XlsxWindows.MyXlsxObject myXlsxObject;
        DocumentFormat.OpenXml.Spreadsheet.Table sourceTable;
        DocumentFormat.OpenXml.Spreadsheet.Stylesheet stylesheet;
        int i;
        uint uCol, uRow;
        stylesheet = Xlsx.XlsxDoc.WorkbookPart.WorkbookStylesPart.Stylesheet;
        dxf = null;
        srcFont = null;
        myXlsxObject = null;
        // The format comes from sy, so a cell without a style index uses the sheet default's font
        // id.
        DocumentFormat.OpenXml.Spreadsheet.CellFormat nCellXF = sy(Xlsx, MySheet, (DocumentFormat.OpenXml.Spreadsheet.Cell)(CellObject.Element));
        if (nCellXF.FontId != null)
        {
            // The stylesheet font is cloned before any change, so filling in size or name, or
            // laying table parts over it, never edits the stylesheet.
            currentFont = (DocumentFormat.OpenXml.Spreadsheet.Font)(((DocumentFormat.OpenXml.Spreadsheet.Font)(stylesheet.Fonts.ChildElements[(int)(uint)nCellXF.FontId])).CloneNode(true));
            if (currentFont.FontSize == null)
            {
                DocumentFormat.OpenXml.Spreadsheet.Font defaultFont = (DocumentFormat.OpenXml.Spreadsheet.Font)(((DocumentFormat.OpenXml.Spreadsheet.Font)(stylesheet.Fonts.ChildElements[0])).CloneNode(true));
                if (defaultFont.FontSize != null)
                {
                    currentFont.FontSize = (DocumentFormat.OpenXml.Spreadsheet.FontSize)(defaultFont.FontSize.CloneNode(true));
                }
            }
            if (currentFont.FontName == null)
            {
                DocumentFormat.OpenXml.Spreadsheet.Font defaultFont2 = (DocumentFormat.OpenXml.Spreadsheet.Font)(((DocumentFormat.OpenXml.Spreadsheet.Font)(stylesheet.Fonts.ChildElements[0])).CloneNode(true));
                if (defaultFont2.FontName != null)
                {
                    currentFont.FontName = (DocumentFormat.OpenXml.Spreadsheet.FontName)(defaultFont2.FontName.CloneNode(true));
                }
            }
            // Table font overrides only apply when the cell uses font 0, so an explicit cell font
            // is left as it is.
            if ((uint)nCellXF.FontId == 0 && MySheet.sortedTables.Count > 0)
            {
                i = 0;
                while (i < MySheet.sortedTables.Count)
                {
                    cellBounds = MySheet.sortedTables[i].CellBounds;
                    uCol = CellObject.uCol;
                    uRow = CellObject.uRow;
                    if ((uCol >= cellBounds.ColFirst) && (uCol <= cellBounds.ColLast) && (uRow >= cellBounds.RowFirst) && (uRow <= cellBounds.RowLast))
                    {
                        myXlsxObject = MySheet.sortedTables[i];
                        break;
                    }
                    i = i + 1;
                }
                if (myXlsxObject != null)
                {
                    sourceTable = (DocumentFormat.OpenXml.Spreadsheet.Table)(myXlsxObject.Element);
                    // Only a cell in the table's first row tries the header-row format. If that
                    // has no font, or for any other row, the whole-table format is used.
                    if (CellObject.uRow == myXlsxObject.CellBounds.RowFirst)
                    {
                        dxf = wk(Xlsx, sourceTable, DocumentFormat.OpenXml.Spreadsheet.TableStyleValues.HeaderRow);
                        if (dxf != null)
                        {
                            srcFont = dxf.GetFirstChild<DocumentFormat.OpenXml.Spreadsheet.Font>();
                        }
                    }
                    if ((dxf == null) || (srcFont == null))
                    {
                        dxf = wk(Xlsx, sourceTable, DocumentFormat.OpenXml.Spreadsheet.TableStyleValues.WholeTable);
                        if (dxf != null)
                        {
                            srcFont = dxf.GetFirstChild<DocumentFormat.OpenXml.Spreadsheet.Font>();
                        }
                        else
                        {
                            srcFont = null;
                        }
                    }
                    // Colour, bold, italic, strike and underline are copied, while size and name
                    // keep the cell's own values.
                    if (srcFont != null)
                    {
                        if (srcFont.Color != null)
                        {
                            currentFont.Color = (DocumentFormat.OpenXml.Spreadsheet.Color)(srcFont.Color.CloneNode(true));
                        }
                        if (srcFont.Bold != null)
                        {
                            currentFont.Bold = (DocumentFormat.OpenXml.Spreadsheet.Bold)(srcFont.Bold.CloneNode(true));
                        }
                        if (srcFont.Italic != null)
                        {
                            currentFont.Italic = (DocumentFormat.OpenXml.Spreadsheet.Italic)(srcFont.Italic.CloneNode(true));
                        }
                        if (srcFont.Strike != null)
                        {
                            currentFont.Strike = (DocumentFormat.OpenXml.Spreadsheet.Strike)(srcFont.Strike.CloneNode(true));
                        }
                        if (srcFont.Underline != null)
                        {
                            currentFont.Underline = (DocumentFormat.OpenXml.Spreadsheet.Underline)(srcFont.Underline.CloneNode(true));
                        }
                    }
                }
            }
            // The returned font is a fresh clone, so callers can change it without touching the
            // stylesheet.
            return (DocumentFormat.OpenXml.Spreadsheet.Font)(currentFont.CloneNode(true));
        }
        // With no font id, font 0 is used, and inside a table only the colour is taken from the
        // table style.
        currentFont = (DocumentFormat.OpenXml.Spreadsheet.Font)(((DocumentFormat.OpenXml.Spreadsheet.Font)(stylesheet.Fonts.FirstChild)).CloneNode(true));
        if (MySheet.sortedTables.Count > 0)
        {
            i = 0;
            while (i < MySheet.sortedTables.Count)
            {
                cellBounds = MySheet.sortedTables[i].CellBounds;
                uCol = CellObject.uCol;
                uRow = CellObject.uRow;
                if ((uCol >= cellBounds.ColFirst) && (uCol <= cellBounds.ColLast) && (uRow >= cellBounds.RowFirst) && (uRow <= cellBounds.RowLast))
                {
                    myXlsxObject = MySheet.sortedTables[i];
                    break;
                }
                i = i + 1;
            }
            if (myXlsxObject != null)
            {
                sourceTable = (DocumentFormat.OpenXml.Spreadsheet.Table)(myXlsxObject.Element);
                if (CellObject.uRow == myXlsxObject.CellBounds.RowFirst)
                {
                    dxf = wk(Xlsx, sourceTable, DocumentFormat.OpenXml.Spreadsheet.TableStyleValues.HeaderRow);
                    if (dxf != null)
                    {
                        srcFont = dxf.GetFirstChild<DocumentFormat.OpenXml.Spreadsheet.Font>();
                    }
                }
                if ((dxf == null) || (srcFont == null))
                {
                    dxf = wk(Xlsx, sourceTable, DocumentFormat.OpenXml.Spreadsheet.TableStyleValues.WholeTable);
                    if (dxf != null)
                    {
                        srcFont = dxf.GetFirstChild<DocumentFormat.OpenXml.Spreadsheet.Font>();
                    }
                    else
                    {
                        srcFont = null;
                    }
                }
                if (srcFont != null && srcFont.Color != null)
                {
                    currentFont.Color = (DocumentFormat.OpenXml.Spreadsheet.Color)(srcFont.Color.CloneNode(true));
                }
            }
        }
        return (DocumentFormat.OpenXml.Spreadsheet.Font)(currentFont.CloneNode(true));
    }

    internal static unsafe void StrCpy(char* pwszDest, int nDstLen, string StrSource)
    {
        char* pwszSource;
        System.IntPtr ptr;
        // Same steps as og, but only StrSource is checked, so pwszDest must be a valid buffer of
        // nDstLen characters whenever the text is not empty.
        if (!string.IsNullOrEmpty(StrSource))
        {
            System.IntPtr unmanaged = System.Runtime.InteropServices.Marshal.StringToHGlobalUni(StrSource);
            pwszSource = (char*)unmanaged.ToPointer();
            CopyString(pwszDest, (uint)nDstLen, pwszSource);
            ptr = new System.IntPtr((void*)pwszSource);
            System.Runtime.InteropServices.Marshal.FreeHGlobal(ptr);
        }
    }

    internal static unsafe void tl(char* pszDest, int nDstLen, string StrSource)
    {
        char* pszSource;
        System.IntPtr ptr;
        // Same steps and preconditions as StrCpy.
        if (!string.IsNullOrEmpty(StrSource))
        {
            System.IntPtr unmanaged = System.Runtime.InteropServices.Marshal.StringToHGlobalUni(StrSource);
            pszSource = (char*)unmanaged.ToPointer();
            CopyString(pszDest, (uint)nDstLen, pszSource);
            ptr = new System.IntPtr((void*)pszSource);
            System.Runtime.InteropServices.Marshal.FreeHGlobal(ptr);
        }
    }

    internal static unsafe void tv(std.cq* a)
    {
        // The pointer stored in the first 8 bytes of a is passed to ui, which frees it as a
        // 72-byte block.
        ui((std.cs*)a, *(std.co**)a);
    }

    internal static unsafe std.cn* ua(std.cn* a, std.co* _Pnode, std.cp* _Plist)
    {
        *(std.co**)a = _Pnode;
        return a;
    }

    internal static unsafe std.co* ug(std.cs* a, ulong _Count)
    {
        ulong size;
        size = _Count * 72;
        // 256204778801521550 is ulong.MaxValue / 72, so a larger count would overflow the product.
        // size is then set to ulong.MaxValue and goes to qt.
        if (_Count > 256204778801521550ul)
        {
            size = ulong.MaxValue;
        }
        else if (size < 4096)
        {
            // Products under 4096 go through @new, and a count of 0 returns null with no
            // allocation. Example: 10 items give 720 bytes through @new, while 4096 bytes or more
            // go to qt.
            if (size != 0)
            {
                return (std.co*)@new(size);
            }
            return null;
        }
        return (std.co*)qt(size);
    }

    internal static unsafe void ui(std.cs* _Al, std.co* _Ptr)
    {
        // The size passed to delete must match the 72 bytes per item that ug allocates.
        delete((void*)(_Ptr), 72ul);
    }

    internal static unsafe void ul(std.cl* a, std._Not_a_node_tag A_0)
    {
    }

    internal static unsafe void up(std.cq* a, std.co* _Pnode)
    {
        // Frees _Pnode through ui as one 72-byte block.
        ui((std.cs*)a, _Pnode);
    }

    /// <summary>
    /// Resolves a drawing colour. When no colour child is set, the current sheet's background
    /// colour is returned.
    /// </summary>
    internal static uint vb(XlsxWindows.Xlsx Xlsx, DocumentFormat.OpenXml.Drawing.ColorType ClrType)
    {
        uint rgb;
        if (ClrType.HslColor != null)
        {
            // HSL goes through wv with A 1, so the top byte is 0xFF. The three values are scaled
            // as in ol.
            return wv(DocumentFormat.OpenXml.Int32Value.ToInt32(ClrType.HslColor.HueValue) / 21600000.0, DocumentFormat.OpenXml.Int32Value.ToInt32(ClrType.HslColor.SatValue) / 100000.0, DocumentFormat.OpenXml.Int32Value.ToInt32(ClrType.HslColor.LumValue) / 100000.0, 1);
        }
        else if (ClrType.PresetColor != null)
        {
            return GetPresetColor(ClrType.PresetColor);
        }
        else if (ClrType.RgbColorModelHex != null)
        {
            // Val is parsed directly, then red and blue are swapped into 0xFFBBGGRR as in ol.
            rgb = (uint)int.Parse((string)ClrType.RgbColorModelHex.Val, System.Globalization.NumberStyles.AllowHexSpecifier);
            return ((uint)(byte)((ushort)rgb >> 8) << 8) | (((uint)(byte)rgb | 0xFFFFFF00u) << 16) | (byte)(rgb >> 16);
        }
        else if (ClrType.RgbColorModelPercentage != null)
        {
            return GetPercentageColor(ClrType.RgbColorModelPercentage);
        }
        else if (ClrType.SchemeColor != null)
        {
            return GetSchemeColor(Xlsx, ClrType.SchemeColor);
        }
        else if (ClrType.SystemColor != null)
        {
            // The GetSysColor result is returned as it comes, with its top byte clear.
            return GetSysColor(System.Convert.ToInt32((object)ClrType.SystemColor.Val, Xlsx.culture));
        }
        else
        {
            // nCurrWorksheet must be a valid index into mySheets.
            return Xlsx.mySheets[Xlsx.nCurrWorksheet].clBackColor;
        }
    }

    /// <summary>
    /// Resolves a theme colour index to a packed colour, reading from the workbook theme when one
    /// is present.
    /// </summary>
    internal static uint vd(XlsxWindows.Xlsx xlsx, int themeIndex)
    {
        int themeOffset;
        uint sysColor;
        DocumentFormat.OpenXml.Drawing.Theme theme;
        DocumentFormat.OpenXml.OpenXmlElement element;
        XlsxWindows.MyWorksheet[] sheet;
        DocumentFormat.OpenXml.Packaging.SpreadsheetDocument xlDoc;
        theme = null;
        if (xlsx != null)
        {
            xlDoc = xlsx.XlsxDoc;
            if (xlDoc != null && xlDoc.WorkbookPart != null && xlsx.XlsxDoc.WorkbookPart.ThemePart != null)
            {
                theme = xlsx.XlsxDoc.WorkbookPart.ThemePart.Theme;
            }
        }
        // Theme indices 0 to 3 are swapped in pairs (0 and 1, 2 and 3) before indexing the
        // scheme's child elements. This matches a scheme stored dark-first against indices that
        // list the light colour first. Indices of 4 and up are used unchanged.
        switch (themeIndex)
        {
            case 0:
                themeOffset = 1;
                break;
            case 1:
                themeOffset = 0;
                break;
            case 2:
                themeOffset = 3;
                break;
            case 3:
                themeOffset = 2;
                break;
            default:
                themeOffset = themeIndex;
                break;
        }
        if (theme != null && theme.ThemeElements != null && theme.ThemeElements.ColorScheme != null)
        {
            // Example: themeIndex 0 reads scheme child 1 and themeIndex 5 reads child 5, each
            // resolved through xa.
            element = theme.ThemeElements.ColorScheme.ChildElements[themeOffset];
            return xa(xlsx, (DocumentFormat.OpenXml.Drawing.Color2Type)(element));
        }
        else if (themeOffset == 0)
        {
            // Without a theme, offset 0 falls back to system colour index 8 and offset 1 to index
            // 5. Each is repacked with the top byte set to 0xFF.
            sysColor = GetSysColor(8);
            return (byte)sysColor | (((uint)(byte)(sysColor >> 16) | 0xFFFFFF00u) << 16) | ((uint)(byte)((ushort)sysColor >> 8) << 8);
        }
        else if (themeOffset == 1)
        {
            sysColor = GetSysColor(5);
            return (byte)sysColor | (((uint)(byte)(sysColor >> 16) | 0xFFFFFF00u) << 16) | ((uint)(byte)((ushort)sysColor >> 8) << 8);
        }
        else
        {
            // Any other offset without a theme uses the current sheet's background colour. Only
            // when there is no workbook or no sheet list does it return all bits set.
            if (xlsx != null)
            {
                sheet = xlsx.mySheets;
                if (sheet != null)
                {
                    return sheet[xlsx.nCurrWorksheet].clBackColor;
                }
            }
            return uint.MaxValue;
        }
    }

    /// <summary>
    /// Style index for a position without a cell. A row style counts only when customFormat is
    /// true. Otherwise the first column range containing colIndex supplies it. The result is -1
    /// when neither applies.
    /// </summary>
    internal static int vf(XlsxWindows.MyWorksheet MySheet, int rowIndex, int colIndex)
    {
        int ret;
        DocumentFormat.OpenXml.Spreadsheet.Row dRow;
        DocumentFormat.OpenXml.Spreadsheet.Columns dCols;
        DocumentFormat.OpenXml.Spreadsheet.Column dCol;
        ret = -1;
        // SheetData must exist. Rows are walked in order until RowIndex equals rowIndex.
        dRow = MySheet.worksheet.GetFirstChild<DocumentFormat.OpenXml.Spreadsheet.SheetData>().GetFirstChild<DocumentFormat.OpenXml.Spreadsheet.Row>();
        while (dRow != null)
        {
            if (rowIndex == (int)(uint)dRow.RowIndex)
            {
                break;
            }
            dRow = (DocumentFormat.OpenXml.Spreadsheet.Row)(dRow.NextSibling());
        }
        if (dRow != null && dRow.StyleIndex != null && dRow.CustomFormat != null && (bool)dRow.CustomFormat == true)
        {
            ret = (int)(uint)dRow.StyleIndex;
            if (ret != -1)
            {
                return ret;
            }
        }
        dCols = MySheet.worksheet.GetFirstChild<DocumentFormat.OpenXml.Spreadsheet.Columns>();
        dCol = null;
        if (dCols != null)
        {
            dCol = dCols.GetFirstChild<DocumentFormat.OpenXml.Spreadsheet.Column>();
        }
        while (dCol != null)
        {
            // Column ranges include both Min and Max. The first range containing colIndex ends the
            // search even when it has no style, which leaves -1.
            if (((uint)colIndex >= (uint)dCol.Min) && ((uint)colIndex <= (uint)dCol.Max))
            {
                if (dCol.Style != null)
                {
                    ret = (int)(uint)dCol.Style;
                }
                break;
            }
            dCol = (DocumentFormat.OpenXml.Spreadsheet.Column)(dCol.NextSibling());
        }
        return ret;
    }

    /// <summary>
    /// Sets pDxf to the first-column format only for the top-left cell of a striped table. It
    /// always returns 1, and pDxf is left unchanged when no table matches.
    /// </summary>
    internal static int vl(XlsxWindows.Xlsx Xlsx, XlsxWindows.MyWorksheet MySheet, DocumentFormat.OpenXml.Spreadsheet.Cell currentCell, ref DocumentFormat.OpenXml.Spreadsheet.DifferentialFormat pDxf)
    {
        DocumentFormat.OpenXml.Spreadsheet.Table tableSheet;
        int i;
        XlsxWindows.MyXlsxObject myXlsxObject;
        XlsxWindows.MyCellBounds cellBounds;
        uint colInt, rowInt;
        // The ref parameter keeps the caller's value when no striped table starts at this cell.
        rowInt = GetIntegerFromCellRef((string)currentCell.CellReference);
        colInt = GetColFromCellRef((string)currentCell.CellReference);
        if (MySheet.sortedTables.Count > 0)
        {
            i = 0;
            while (i < MySheet.sortedTables.Count)
            {
                myXlsxObject = MySheet.sortedTables[i];
                if (myXlsxObject != null)
                {
                    tableSheet = (DocumentFormat.OpenXml.Spreadsheet.Table)(myXlsxObject.Element);
                    if ((tableSheet != null) && (tableSheet.TableStyleInfo != null))
                    {
                        if ((bool)tableSheet.TableStyleInfo.ShowColumnStripes || (bool)tableSheet.TableStyleInfo.ShowRowStripes)
                        {
                            cellBounds = myXlsxObject.CellBounds;
                            if ((rowInt == cellBounds.RowFirst) && (colInt == cellBounds.ColFirst))
                            {
                                // pDxf takes whatever wk returns, which is null when the style has
                                // no first-column element.
                                pDxf = wk(Xlsx, tableSheet, DocumentFormat.OpenXml.Spreadsheet.TableStyleValues.FirstColumn);
                                break;
                            }
                        }
                    }
                }
                i = i + 1;
            }
        }
        return 1;
    }

    /// <summary>
    /// Draws the table style parts for each table in a fixed order. The first step that does not
    /// return 1 stops drawing and its code is returned. Any exception becomes -284.
    /// </summary>
    internal static unsafe int wh(XlsxWindows.Xlsx Xlsx, XlsxWindows.MyWorksheet MySheet, ltdrw.Engine* engineDispatch)
    {
        int ret;
        int i;
        DocumentFormat.OpenXml.Spreadsheet.Table tableSheet;
        XlsxWindows.MyXlsxObject myXlsxObject;
        ret = 1;
        if (MySheet.sortedTables.Count <= 0)
        {
            return 1;
        }
        try
        {
            i = 0;
            // Tables go in sortedTables order, with all fourteen parts of one table drawn before
            // the next. A part that throws stops every remaining table, and the catch reports
            // -284.
            while (i < MySheet.sortedTables.Count)
            {
                myXlsxObject = MySheet.sortedTables[i];
                tableSheet = (DocumentFormat.OpenXml.Spreadsheet.Table)(myXlsxObject.Element);
                ret = DrawTablePart1(Xlsx, MySheet, engineDispatch, myXlsxObject);
                if (1 != ret)
                {
                    return ret;
                }
                ret = DrawTablePart2(Xlsx, MySheet, engineDispatch, myXlsxObject);
                if (1 != ret)
                {
                    return ret;
                }
                ret = DrawTablePart3(Xlsx, MySheet, engineDispatch, myXlsxObject);
                if (1 != ret)
                {
                    return ret;
                }
                ret = DrawTablePart4(Xlsx, MySheet, engineDispatch, myXlsxObject);
                if (1 != ret)
                {
                    return ret;
                }
                ret = DrawTablePart5(Xlsx, MySheet, engineDispatch, myXlsxObject);
                if (1 != ret)
                {
                    return ret;
                }
                ret = DrawTablePart6(Xlsx, MySheet, engineDispatch, myXlsxObject);
                if (1 != ret)
                {
                    return ret;
                }
                ret = DrawTablePart7(Xlsx, MySheet, engineDispatch, myXlsxObject);
                if (1 != ret)
                {
                    return ret;
                }
                ret = DrawTablePart8(Xlsx, MySheet, engineDispatch, myXlsxObject);
                if (1 != ret)
                {
                    return ret;
                }
                ret = DrawTablePart9(Xlsx, MySheet, engineDispatch, myXlsxObject);
                if (1 != ret)
                {
                    return ret;
                }
                ret = DrawTablePart10(Xlsx, MySheet, engineDispatch, myXlsxObject);
                if (1 != ret)
                {
                    return ret;
                }
                ret = DrawTablePart11(Xlsx, MySheet, engineDispatch, myXlsxObject);
                if (1 != ret)
                {
                    return ret;
                }
                ret = DrawTablePart12(Xlsx, MySheet, engineDispatch, myXlsxObject);
                if (1 != ret)
                {
                    return ret;
                }
                ret = DrawTablePart13(Xlsx, MySheet, engineDispatch, myXlsxObject);
                if (1 != ret)
                {
                    return ret;
                }
                ret = DrawTablePart14(Xlsx, MySheet, engineDispatch, myXlsxObject);
                if (1 != ret)
                {
                    return ret;
                }
                i = i + 1;
            }
        }
        catch (System.Exception)
        {
            ret = (-284);
        }
        return ret;
    }

    /// <summary>
    /// Finds the format for one table style element. The workbook's own table styles are searched
    /// by name first, then the predefined set. Returns null when the style or the element is not
    /// found.
    /// </summary>
    internal static DocumentFormat.OpenXml.Spreadsheet.DifferentialFormat wk(XlsxWindows.Xlsx Xlsx, DocumentFormat.OpenXml.Spreadsheet.Table SheetTable, DocumentFormat.OpenXml.Spreadsheet.TableStyleValues tableStyleValue)
    {
        DocumentFormat.OpenXml.Spreadsheet.TableStyle tableStyle;
        DocumentFormat.OpenXml.Spreadsheet.TableStyleElement tElement, tEle;
        int t;
        DocumentFormat.OpenXml.Spreadsheet.DifferentialFormat dxf;
        DocumentFormat.OpenXml.Spreadsheet.Stylesheet stylesheet = Xlsx.XlsxDoc.WorkbookPart.WorkbookStylesPart.Stylesheet;
        dxf = null;
        if ((SheetTable.TableStyleInfo != null) && (SheetTable.TableStyleInfo.Name != null))
        {
            // The ?. gives null when the stylesheet has no TableStyles, which skips straight to
            // the predefined set.
            tableStyle = (DocumentFormat.OpenXml.Spreadsheet.TableStyle)(stylesheet.TableStyles?.FirstChild);
            while (tableStyle != null)
            {
                // Names are compared with == on InnerText, so the match is exact and
                // case-sensitive.
                if (SheetTable.TableStyleInfo.Name.InnerText == tableStyle.Name.InnerText)
                {
                    break;
                }
                tableStyle = (DocumentFormat.OpenXml.Spreadsheet.TableStyle)(tableStyle.NextSibling());
            }
            // When a workbook style with this name exists, the predefined set is not searched,
            // even if the element is missing there.
            if (tableStyle != null)
            {
                tEle = tableStyle.GetFirstChild<DocumentFormat.OpenXml.Spreadsheet.TableStyleElement>();
                while (tEle != null)
                {
                    if ((DocumentFormat.OpenXml.Spreadsheet.TableStyleValues)tEle.Type == tableStyleValue)
                    {
                        // FormatId is a position in the workbook's DifferentialFormats.
                        dxf = (DocumentFormat.OpenXml.Spreadsheet.DifferentialFormat)(stylesheet.DifferentialFormats.ChildElements[(int)DocumentFormat.OpenXml.UInt32Value.ToUInt32(tEle.FormatId)]);
                        break;
                    }
                    tEle = (DocumentFormat.OpenXml.Spreadsheet.TableStyleElement)(tEle.NextSibling());
                }
                return dxf;
            }
            t = 0;
            while (t < XlsxWindows.PredefinedTableStyles.predefinedStylesheet.Length)
            {
                // Only the first TableStyle of each predefined stylesheet is compared, and a match
                // reads that entry's own DifferentialFormats.
                tableStyle = (DocumentFormat.OpenXml.Spreadsheet.TableStyle)(XlsxWindows.PredefinedTableStyles.predefinedStylesheet[t].TableStyles.FirstChild);
                if (tableStyle != null && SheetTable.TableStyleInfo.Name.InnerText == tableStyle.Name.InnerText)
                {
                    tElement = tableStyle.GetFirstChild<DocumentFormat.OpenXml.Spreadsheet.TableStyleElement>();
                    while (tElement != null)
                    {
                        if ((DocumentFormat.OpenXml.Spreadsheet.TableStyleValues)tElement.Type == tableStyleValue)
                        {
                            dxf = (DocumentFormat.OpenXml.Spreadsheet.DifferentialFormat)(XlsxWindows.PredefinedTableStyles.predefinedStylesheet[t].DifferentialFormats.ChildElements[(int)DocumentFormat.OpenXml.UInt32Value.ToUInt32(tElement.FormatId)]);
                            break;
                        }
                        tElement = (DocumentFormat.OpenXml.Spreadsheet.TableStyleElement)(tElement.NextSibling());
                    }
                    // A matching predefined style ends the search even without the requested
                    // element, leaving dxf null.
                    break;
                }
                t = t + 1;
            }
        }
        return dxf;
    }

    internal static uint wt(XlsxWindows.Xlsx Xlsx, DocumentFormat.OpenXml.Drawing.LineReference LineRef)
    {
        // Colour children are tried in the same order as vb. With none set, the fallback is
        // GetSysColor(8) instead of the sheet background.
        if (LineRef.HslColor != null)
        {
            return wv(DocumentFormat.OpenXml.Int32Value.ToInt32(LineRef.HslColor.HueValue) / 21600000.0, DocumentFormat.OpenXml.Int32Value.ToInt32(LineRef.HslColor.SatValue) / 100000.0, DocumentFormat.OpenXml.Int32Value.ToInt32(LineRef.HslColor.LumValue) / 100000.0, 1);
        }
        else if (LineRef.PresetColor != null)
        {
            return GetPresetColor(LineRef.PresetColor);
        }
        else if (LineRef.RgbColorModelHex != null)
        {
            // This branch returns the parsed hex value without swapping the red and blue bytes and
            // without setting the top byte.
            return (uint)int.Parse(LineRef.RgbColorModelHex.Val.InnerText, System.Globalization.NumberStyles.AllowHexSpecifier);
        }
        else if (LineRef.RgbColorModelPercentage != null)
        {
            return GetPercentageColor(LineRef.RgbColorModelPercentage);
        }
        else if (LineRef.SchemeColor != null)
        {
            return GetSchemeColor(Xlsx, LineRef.SchemeColor);
        }
        else if (LineRef.SystemColor != null)
        {
            return GetSysColor(System.Convert.ToInt32((object)LineRef.SystemColor.Val, Xlsx.culture));
        }
        else
        {
            return GetSysColor(8);
        }
    }

    internal static uint wv(double H, double S, double L, double A)
    {
        double red = L, green = L, blue = L;
        double m1, m2, step, rising, falling;
        System.Globalization.CultureInfo iFP = new System.Globalization.CultureInfo("en-US");
        int sextant;
        uint bluePart, greenPart;
        // A is capped at 1 but has no lower bound here. Example: H 0, S 0 and L 1 give m2 1 and m1
        // 1, so all channels are 1, and with A 1 the result is 0xFFFFFFFF.
        if (A > 1)
        {
            A = 1;
        }
        if (L <= 0.5)
        {
            m2 = (S + 1) * L;
        }
        else
        {
            m2 = S + L - S * L;
        }
        if (m2 > 0)
        {
            m1 = L + L - m2;
            H = H * 6;
            sextant = (int)H;
            step = (m2 - m1) / m2 * m2 * (H - sextant);
            rising = step + m1;
            falling = m2 - step;
            switch (sextant)
            {
                case 0:
                    red = m2;
                    green = rising;
                    blue = m1;
                    break;
                case 1:
                    red = falling;
                    green = m2;
                    blue = m1;
                    break;
                case 2:
                    red = m1;
                    green = m2;
                    blue = rising;
                    break;
                case 3:
                    red = m1;
                    green = falling;
                    blue = m2;
                    break;
                case 4:
                    red = rising;
                    green = m1;
                    blue = m2;
                    break;
                case 5:
                    red = m2;
                    green = m1;
                    blue = falling;
                    break;
            }
        }
        // Unlike the other packers, the top byte here comes from A, which is clamped to at most 1
        // above. A = 1 gives 0xFF in the top byte, and A = 0.5 gives (uint)127.5 = 0x7F.
        bluePart = (System.Convert.ToByte((object)(byte)((uint)(blue * 255) & 255u), iFP) | (((uint)(A * 255) & 255u) << 8)) << 16;
        greenPart = ((uint)System.Convert.ToByte((object)(byte)((uint)(green * 255) & 255u), iFP) << 8) | bluePart;
        return System.Convert.ToByte((object)(byte)((uint)(red * 255) & 255u), iFP) | greenPart;
    }

    internal static unsafe void ww(uint rgb, double* pH, double* pS, double* pL)
    {
        double maxVal, minVal, sum, lightness, delta, divisor, redDist, greenDist, blueDist;
        // Same conversion as oi without the null checks on the outputs. As in oi, there is no % 1
        // fold, so pure red gives hue 1.
        double r = (byte)rgb / 255.0;
        double g = (byte)(rgb >> 8) / 255.0;
        double b = (byte)(rgb >> 16) / 255.0;
        *pH = 0;
        *pS = 0;
        *pL = 0;
        if (r > g)
        {
            maxVal = r;
        }
        else
        {
            maxVal = g;
        }
        if (!(maxVal > b))
        {
            maxVal = b;
        }
        if (r < g)
        {
            minVal = r;
        }
        else
        {
            minVal = g;
        }
        if (!(minVal < b))
        {
            minVal = b;
        }
        sum = minVal + maxVal;
        lightness = sum * 0.5;
        *pL = lightness;
        if (lightness > 0)
        {
            delta = maxVal - minVal;
            *pS = delta;
            if (delta > 0)
            {
                if (*pL <= 0.5)
                {
                    divisor = sum;
                }
                else
                {
                    divisor = 2 - maxVal - minVal;
                }
                *pS = delta / divisor;
                redDist = (maxVal - r) / delta;
                greenDist = (maxVal - g) / delta;
                blueDist = (maxVal - b) / delta;
                if (r == maxVal)
                {
                    if (g == minVal)
                    {
                        *pH = blueDist + 5;
                    }
                    else
                    {
                        *pH = 1 - greenDist;
                    }
                }
                else if (g == maxVal)
                {
                    if (b == minVal)
                    {
                        *pH = redDist + 1;
                    }
                    else
                    {
                        *pH = 3 - blueDist;
                    }
                }
                else
                {
                    if (r == minVal)
                    {
                        *pH = greenDist + 3;
                    }
                    else
                    {
                        *pH = 5 - redDist;
                    }
                }
                *pH = *pH / 6;
            }
        }
    }

    internal static uint xa(XlsxWindows.Xlsx Xlsx, DocumentFormat.OpenXml.Drawing.Color2Type Clr2Type)
    {
        uint rgb;
        // vd resolves theme entries through this. HSL goes through wv with A 1, so its top byte is
        // 0xFF.
        if (Clr2Type.HslColor != null)
        {
            return wv(DocumentFormat.OpenXml.Int32Value.ToInt32(Clr2Type.HslColor.HueValue) / 21600000.0, DocumentFormat.OpenXml.Int32Value.ToInt32(Clr2Type.HslColor.SatValue) / 100000.0, DocumentFormat.OpenXml.Int32Value.ToInt32(Clr2Type.HslColor.LumValue) / 100000.0, 1);
        }
        else if (Clr2Type.PresetColor != null)
        {
            return GetPresetColor(Clr2Type.PresetColor);
        }
        else if (Clr2Type.RgbColorModelHex != null)
        {
            rgb = (uint)int.Parse(Clr2Type.RgbColorModelHex.Val.InnerText, System.Globalization.NumberStyles.AllowHexSpecifier);
            // Same byte swap as the other hex readers: "RRGGBB" becomes 0xFFBBGGRR.
            return ((uint)(byte)((ushort)rgb >> 8) << 8) | (((uint)(byte)rgb | 0xFFFFFF00u) << 16) | (byte)(rgb >> 16);
        }
        else if (Clr2Type.RgbColorModelPercentage != null)
        {
            return GetPercentageColor(Clr2Type.RgbColorModelPercentage);
        }
        else if (Clr2Type.SystemColor != null)
        {
            // The stored last value is parsed three times, once per channel, and repacked as
            // 0xFFBBGGRR.
            int greenPart = (byte)((ushort)int.Parse(Clr2Type.SystemColor.LastColor.InnerText, System.Globalization.NumberStyles.AllowHexSpecifier) >> 8) << 8;
            uint upperPart = (((uint)(byte)int.Parse(Clr2Type.SystemColor.LastColor.InnerText, System.Globalization.NumberStyles.AllowHexSpecifier) | 0xFFFFFF00u) << 16) | (uint)greenPart;
            return (byte)(int.Parse(Clr2Type.SystemColor.LastColor.InnerText, System.Globalization.NumberStyles.AllowHexSpecifier) >> 16) | upperPart;
        }
        // Any other child, or none at all, gives 0xFF000000.
        return 4278190080u;
    }

    /// <summary>
    /// Applies the picture's brightness, contrast, grayscale and black-and-white effects to the
    /// bitmap in that order. It returns the first negative status, or the last status.
    /// </summary>
    internal static unsafe int xj(DocumentFormat.OpenXml.Drawing.Spreadsheet.Picture Pict, _BITMAPHANDLE* pBitmap)
    {
        int status;
        DocumentFormat.OpenXml.Drawing.LuminanceEffect luminEffect;
        int brighter, contrast;
        int brightInt = 0;
        contrast = 0;
        brighter = 0;
        // Pict.BlipFill.Blip must exist, and each effect is the first child of its type.
        luminEffect = Pict.BlipFill.Blip.GetFirstChild<DocumentFormat.OpenXml.Drawing.LuminanceEffect>();
        DocumentFormat.OpenXml.Drawing.Grayscale gScale;
        DocumentFormat.OpenXml.Drawing.BiLevel blackWhite;
        gScale = Pict.BlipFill.Blip.GetFirstChild<DocumentFormat.OpenXml.Drawing.Grayscale>();
        blackWhite = Pict.BlipFill.Blip.GetFirstChild<DocumentFormat.OpenXml.Drawing.BiLevel>();
        status = 1;
        if (luminEffect != null)
        {
            if (luminEffect.Brightness != null)
            {
                // Brightness and contrast run from -100000 to 100000 and are rescaled to
                // -1000..1000. Multiplying before dividing keeps the integer result exact: 20000
                // gives 120000 * 2000 / 200000 - 1000 = 200.
                brightInt = (DocumentFormat.OpenXml.Int32Value.ToInt32(luminEffect.Brightness) + 100000) * 2000 / 200000 - 1000;
                brighter = 1;
            }
            if (luminEffect.Contrast != null)
            {
                // Contrast uses the same scale: -100000 maps to -1000 and 0 maps to 0. A contrast
                // without brightness still runs, with brightness 0.
                contrast = (DocumentFormat.OpenXml.Int32Value.ToInt32(luminEffect.Contrast) + 100000) * 2000 / 200000 - 1000;
            }
            if (luminEffect.Contrast != null || brighter != 0)
            {
                status = L_ContBrightIntBitmap(pBitmap, contrast, brightInt, 0, 0u);
                if (status < 0)
                {
                    return status;
                }
            }
        }
        if (gScale != null)
        {
            status = L_GrayScaleBitmap(pBitmap, 8);
            if (status < 0)
            {
                return status;
            }
        }
        // The && calls L_IntFlushStartupBuffers only when a bi-level effect is present. A nonzero
        // result skips the binary step and keeps the status from the steps before.
        if (blackWhite != null && L_IntFlushStartupBuffers(0u) == 0)
        {
            status = L_AutoBinaryBitmap(pBitmap, 0u);
        }
        return status;
    }

    /// <summary>
    /// Reads the number from a formula of the form "val N". "val 50000" gives 50000, and anything
    /// else gives -1.
    /// </summary>
    internal static unsafe int xk(XlsxWindows.Xlsx Xlsx, XlsxWindows._MYSHAPE* pMyShape, string FormulaString)
    {
        char[] splitChars;
        string[] splitVal;
        splitChars = new char[] {
            ' '
        };
        // Splitting on single spaces means "val  5" with two spaces gives an empty second part and
        // the conversion throws. "val" alone throws on the missing second part.
        splitVal = FormulaString.Split(splitChars);
        if (splitVal[0] == "val")
        {
            return System.Convert.ToInt32(splitVal[1], Xlsx.culture);
        }
        return (-1);
    }

    internal static void xv(Exception innerException, Exception nestedException)
    {
        // Always throws, carrying the exception that stopped loading and the one raised while
        // cleaning up. yz calls it from its catch.
        throw new CrtImplementationDetails.ModuleLoadExceptionHandlerException("A nested exception occurred after the primary exception that caused the C++ module to fail to load.\n", innerException, nestedException);
    }

    internal static void xw(string errorMessage)
    {
        // Always throws. zc uses the two-argument form with the message read back through zd.
        throw new CrtImplementationDetails.ModuleLoadException(errorMessage);
    }

    internal static void xw(string errorMessage, Exception innerException)
    {
        throw new CrtImplementationDetails.ModuleLoadException(errorMessage, innerException);
    }

    internal static void xx(System.EventHandler handler)
    {
        // yt registers yy through this, so yy runs when the uninitializer raises its event.
        CrtImplementationDetails.ModuleUninitializer._ModuleUninitializer.AddHandler(handler);
    }

    /// <summary>
    /// Managed code is only allowed once the native DllMain reason is above 1.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    internal static bool __scrt_is_safe_for_managed_code()
    {
        int result;
        // Reasons 0 and 1 give false.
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

    [SecuritySafeCritical]
    internal static unsafe int yb(void* cookie)
    {
        System.GC.KeepAlive(int.MaxValue);
        return 0;
    }

    [SecuritySafeCritical]
    [return: MarshalAs(UnmanagedType.U1)]
    internal static bool ye()
    {
        int result;
        // True on either of two paths. The second also needs the native startup state to still be
        // uninitialized, which yw restores after _cexit.
        if ((yc() && !ku) || (yd() && !la && __scrt_current_native_startup_state == __scrt_native_startup_state.uninitialized))
        {
            result = 1;
        }
        else
        {
            result = 0;
        }
        return result != 0;
    }

    [return: MarshalAs(UnmanagedType.U1)]
    internal static bool yf()
    {
        return ks;
    }

    internal static void yh()
    {
        // yh through yn each put one field back to its starting value. With kw at 0, yy skips its
        // cleanup, and with kn at 0, the next unload event can win the exchange in yy again.
        kw = 0;
    }

    internal static void yi()
    {
        kn = 0;
    }

    internal static void yj()
    {
        ky = false;
    }

    internal static void yk()
    {
        kz = CrtImplementationDetails.Progress.NotStarted;
    }

    internal static void yl()
    {
        kp = CrtImplementationDetails.Progress.NotStarted;
    }

    internal static void ym()
    {
        lb = CrtImplementationDetails.Progress.NotStarted;
    }

    internal static void yn()
    {
        kr = CrtImplementationDetails.Progress.NotStarted;
    }

    [SecuritySafeCritical]
    internal static unsafe void yp(CrtImplementationDetails.LanguageSupport* a)
    {
        // The message is stored before yg runs, so a catch that reads it through zd, as zc's does,
        // reports this text if yg throws.
        ze((NativeLoadContext*)a, "The C++ module failed to load while attempting to initialize the default appdomain.\n");
        yg();
    }

    [SecurityCritical]
    [DebuggerStepThrough]
    internal static unsafe void yt(CrtImplementationDetails.LanguageSupport* a)
    {
        // Stores its message, then has xx add yy as a handler, so yy runs on the unload events.
        ze((NativeLoadContext*)a, "The C++ module failed to load during registration for the unload events.\n");
        xx(new System.EventHandler(yy));
    }

    [SecurityCritical]
    internal static void yv()
    {
        _app_exit_callback();
    }

    /// <summary>
    /// Runs the exit callbacks. When the native part was started, _cexit runs and the startup state
    /// is reset.
    /// </summary>
    [SecurityCritical]
    internal static unsafe int yw(void* cookie)
    {
        _exit_callback();
        // ku and la are cleared on every call, while kx and the native startup state are cleared
        // only when kx was set. The result is always 0.
        ku = false;
        if (kx)
        {
            _cexit();
            __scrt_current_native_startup_state = __scrt_native_startup_state.uninitialized;
            kx = false;
        }
        la = false;
        return 0;
    }

    [SecurityCritical]
    [ReliabilityContract(Consistency.WillNotCorruptState, Cer.Success)]
    [PrePrepareMethod]
    internal static void yy(object A_0, System.EventArgs A_1)
    {
        // Exchange on kn lets only the first unload event run the cleanup. The native part is torn
        // down only when kv drops to 0.
        if (kw != 0 && System.Threading.Interlocked.Exchange(ref kn, 1) == 0)
        {
            // kv counts loads that got past the increment in zc. yv runs for the first unload
            // event, and yx runs only when that event brings kv to 0.
            bool outside_domain_unload = System.Threading.Interlocked.Decrement(ref kv) == 0;
            yv();
            if (outside_domain_unload)
            {
                yx();
            }
        }
    }

    [DebuggerStepThrough]
    [SecurityCritical]
    [ReliabilityContract(Consistency.WillNotCorruptState, Cer.Success)]
    internal static unsafe void yz(CrtImplementationDetails.LanguageSupport* a, Exception innerException)
    {
        try
        {
            // Same teardown as yy, used after a failed load. An exception here is paired with the
            // original by xv, which always throws.
            bool outside_domain_unload = System.Threading.Interlocked.Decrement(ref kv) == 0;
            yv();
            if (outside_domain_unload)
            {
                yx();
            }
        }
        catch (Exception ex)
        {
            xv(innerException, ex);
        }
    }

    [SecurityCritical]
    internal static unsafe CrtImplementationDetails.LanguageSupport* za(CrtImplementationDetails.LanguageSupport* a)
    {
        // Creates the message handle in the first 8 bytes of a. This must run before ze or zd use
        // that slot, and zb frees it.
        zg((NativeLoadContext*)a);
        return a;
    }

    [SecurityCritical]
    internal static unsafe void zb(CrtImplementationDetails.LanguageSupport* a)
    {
        zf((NativeLoadContext*)a);
    }

    /// <summary>
    /// The increment of kv sits in a finally block, so it cannot be interrupted halfway. complete
    /// then shows whether it happened, and only in that case does yz undo it on failure.
    /// </summary>
    [SecurityCritical]
    [DebuggerStepThrough]
    [ReliabilityContract(Consistency.WillNotCorruptState, Cer.Success)]
    internal static unsafe void zc(CrtImplementationDetails.LanguageSupport* a)
    {
        bool complete = false;
        RuntimeHelpers.PrepareConstrainedRegions();
        try
        {
            // Each ze call replaces the stored message, so the text read in the catch names the
            // last step that began.
            ze((NativeLoadContext*)a, "The C++ module failed to load.\n");
            RuntimeHelpers.PrepareConstrainedRegions();
            try
            {
            }
            finally
            {
                System.Threading.Interlocked.Increment(ref kv);
                complete = true;
            }
            // An exception from yu, or from any step before it, lands in the catch below.
            yu(a);
        }
        catch (Exception ex)
        {
            if (complete)
            {
                yz(a, ex);
            }
            // The message last stored through ze names the step that failed.
            xw(zd((NativeLoadContext*)a), ex);
        }
    }

    /// <summary>
    /// The first 8 bytes of a df hold a GCHandle whose target is the current message string. zg
    /// creates it, ze sets it, zd reads it and zf frees it and clears the slot.
    /// </summary>
    [SecuritySafeCritical]
    internal static unsafe string zd(NativeLoadContext* a)
    {
        System.IntPtr handlePtr = new System.IntPtr(*(long*)(a));
        System.Runtime.InteropServices.GCHandle handle = (System.Runtime.InteropServices.GCHandle)handlePtr;
        return (string)(handle.Target);
    }

    [SecurityCritical]
    [DebuggerStepThrough]
    internal static unsafe NativeLoadContext* ze(NativeLoadContext* a, string t)
    {
        System.IntPtr handlePtr = new System.IntPtr(*(long*)(a));
        System.Runtime.InteropServices.GCHandle handle = (System.Runtime.InteropServices.GCHandle)handlePtr;
        // Setting Target replaces the text while the handle itself stays the same, so the slot is
        // not rewritten.
        handle.Target = t;
        return a;
    }

    [SecurityCritical]
    [DebuggerStepThrough]
    internal static unsafe void zf(NativeLoadContext* a)
    {
        System.IntPtr handlePtr = new System.IntPtr(*(long*)(a));
        System.Runtime.InteropServices.GCHandle handle = (System.Runtime.InteropServices.GCHandle)handlePtr;
        // After Free the slot is zeroed, and converting a zero slot back to a handle throws, so zd
        // and ze must not run after zf.
        handle.Free();
        *(long*)(a) = 0;
    }

    [SecuritySafeCritical]
    [DebuggerStepThrough]
    internal static unsafe NativeLoadContext* zg(NativeLoadContext* a)
    {
        // Alloc(null) makes a normal handle with no target yet, so zd before any ze returns null.
        System.IntPtr handlePtr = (System.IntPtr)System.Runtime.InteropServices.GCHandle.Alloc(null);
        *(long*)(a) = (long)handlePtr;
        return a;
    }

    [SecurityCritical]
    [DebuggerStepThrough]
    internal static unsafe System.ValueType zi()
    {
        // A null lo gives null rather than a default GCHandle. Otherwise the handle is boxed as a
        // ValueType.
        if (lo != null)
        {
            System.IntPtr handlePtr = new System.IntPtr(lo);
            return System.Runtime.InteropServices.GCHandle.FromIntPtr(handlePtr);
        }
        else
        {
            return null;
        }
    }

    [SecurityCritical]
    [DebuggerStepThrough]
    internal static unsafe void zj(object value)
    {
        lo = null;
        zk(value);
    }

    [DebuggerStepThrough]
    [SecurityCritical]
    [return: MarshalAs(UnmanagedType.U1)]
    internal static bool zn()
    {
        int result;
        // Reports whether zl returns a non-null value.
        if (zl() == null)
        {
            result = 0;
        }
        else
        {
            result = 1;
        }
        return result != 0;
    }

    /// <summary>
    /// Reference count for the handle created by zj: the first caller creates it and each call adds
    /// one. zp removes the handle when the count returns to 0.
    /// </summary>
    [DebuggerStepThrough]
    [SecurityCritical]
    internal static void zo()
    {
        if (!zn())
        {
            // The count is reset to 0 before the increment, so it starts at 1 after the first
            // call.
            zj(new object());
            lp = 0;
        }
        lp = lp + 1;
    }

    [SecurityCritical]
    [DebuggerStepThrough]
    internal static void zp()
    {
        // Each zp must match an earlier zo. zm runs only on the step that brings the count to
        // exactly 0.
        lp = lp + -1;
        if (lp == 0)
        {
            zm();
        }
    }

    [DebuggerStepThrough]
    [SecurityCritical]
    [return: MarshalAs(UnmanagedType.U1)]
    internal static bool zq()
    {
        // Takes one count through zo, then reports zn. The two _initatexit methods allocate only
        // when this is true.
        zo();
        return zn();
    }

    [DebuggerStepThrough]
    [SecurityCritical]
    internal static void zr()
    {
        // Gives back the count that zq took.
        zp();
    }

    [SecurityCritical]
    [DebuggerStepThrough]
    internal static unsafe int _initatexit_m()
    {
        bool temp0 = true;
        int ret = 0;
        if (zq() == temp0)
        {
            // 256 bytes holds 32 function pointers of 8 bytes each, which is the starting size.
            // The list pointers are stored encoded.
            System.IntPtr block = System.Runtime.InteropServices.Marshal.AllocHGlobal(256);
            lm = (delegate*<void>*)EncodePointer(block.ToPointer());
            lq = lm;
            // The capacity of 32 matches the 256-byte block, and the two equal encoded pointers
            // mark the list as empty.
            ln = 32;
            // ret becomes 1 only after the block is allocated and stored. When zq returns false,
            // ret stays 0 and nothing is allocated.
            ret = 1;
        }
        return ret;
    }

    [SecurityCritical]
    [DebuggerStepThrough]
    internal static unsafe int _initatexit_app_domain()
    {
        bool temp0 = true;
        if (zq() == temp0)
        {
            System.IntPtr block = System.Runtime.InteropServices.Marshal.AllocHGlobal(256);
            __onexitbegin_app_domain = (delegate*<void>*)EncodePointer(block.ToPointer());
            __onexitend_app_domain = __onexitbegin_app_domain;
            __exit_list_size_app_domain = 32;
        }
        // Returns 1 even when zq returns false and nothing is allocated, unlike _initatexit_m,
        // which returns 0 then.
        return 1;
    }

    [DebuggerStepThrough]
    internal static System.ModuleHandle zs()
    {
        // ThisModule is used only to reach this module's handle, against which zt resolves tokens.
        return typeof(CrtImplementationDetails.ThisModule).Module.ModuleHandle;
    }

    /// <summary>
    /// Treats the function pointer argument as a metadata token and resolves it to a real entry
    /// point in this module.
    /// </summary>
    [DebuggerStepThrough]
    [SecurityCritical]
    internal static unsafe delegate*<void*> zt(delegate*<void*> methodToken)
    {
        System.IntPtr functionPointer;
        System.RuntimeMethodHandle methodHandle;
        System.ModuleHandle moduleHandle = zs();
        // The pointer is narrowed to int, so only its low 32 bits form the token.
        // ResolveMethodHandle throws if that is not a method token in this module.
        methodHandle = moduleHandle.ResolveMethodHandle((int)(nint)methodToken);
        functionPointer = methodHandle.GetFunctionPointer();
        return (delegate*<void*>)functionPointer.ToPointer();
    }
}
