internal partial class Module1
{
    /// <summary>
    /// FixedAddressValueType pins this static field at one address for its whole lifetime, so
    /// native code that keeps a pointer to it always reaches the live value. Every field from here
    /// down to __exit_list_size_app_domain carries the same attribute for the same reason.
    /// </summary>
    [System.Runtime.CompilerServices.FixedAddressValueType]
    internal static CrtImplementationDetails.Progress initializedVtables;

    [System.Runtime.CompilerServices.FixedAddressValueType]
    internal static int initialized;

    [System.Runtime.CompilerServices.FixedAddressValueType]
    internal static CrtImplementationDetails.Progress initializedNative;

    [System.Runtime.CompilerServices.FixedAddressValueType]
    internal static int uninitialized;

    [System.Runtime.CompilerServices.FixedAddressValueType]
    internal static CrtImplementationDetails.Progress initializedPerProcess;

    [System.Runtime.CompilerServices.FixedAddressValueType]
    internal static bool isDefaultDomain;

    [System.Runtime.CompilerServices.FixedAddressValueType]
    internal static CrtImplementationDetails.Progress initializedPerAppDomain;

    /// <summary>
    /// The void* fields hold raw native addresses that the garbage collector neither tracks nor
    /// frees. Whatever memory they name has to be released by native code, and the runtime never
    /// adjusts them.
    /// </summary>
    [System.Runtime.CompilerServices.FixedAddressValueType]
    internal unsafe static void* __onexitend_app_domain;

    [System.Runtime.CompilerServices.FixedAddressValueType]
    internal unsafe static void* atExitLock;

    [System.Runtime.CompilerServices.FixedAddressValueType]
    internal unsafe static void* __onexitbegin_app_domain;

    [System.Runtime.CompilerServices.FixedAddressValueType]
    internal static int atExitRefCount;

    /// <summary>
    /// A ulong stays 64 bits in both 32-bit and 64-bit processes, unlike the void* fields beside
    /// it, whose width follows the process.
    /// </summary>
    [System.Runtime.CompilerServices.FixedAddressValueType]
    internal static ulong __exit_list_size_app_domain;

    /// <summary>
    /// A pointer passed through EncodePointer earlier in the same process comes back here as the
    /// original address. The ReliabilityContract with Cer.Success declares that the call succeeds
    /// and leaves state intact, which lets it run inside a constrained execution region.
    /// </summary>
    [System.Runtime.ConstrainedExecution.ReliabilityContract(System.Runtime.ConstrainedExecution.Consistency.WillNotCorruptState, System.Runtime.ConstrainedExecution.Cer.Success)]
    [System.Security.SecurityCritical]
    public static unsafe void* DecodePointer(void* _Ptr) => Win32.Kernel32.DecodePointer(_Ptr);

    /// <summary>
    /// Windows combines the pointer with a value private to the process, so the stored form is not
    /// a usable address until DecodePointer reverses it in that same process. Encoded values
    /// therefore must not be written out or handed to another process.
    /// </summary>
    [System.Runtime.ConstrainedExecution.ReliabilityContract(System.Runtime.ConstrainedExecution.Consistency.WillNotCorruptState, System.Runtime.ConstrainedExecution.Cer.Success)]
    [System.Security.SecurityCritical]
    public static unsafe void* EncodePointer(void* _Ptr) => Win32.Kernel32.EncodePointer(_Ptr);

    /// <summary>
    /// Every DllImport below follows this pattern. SetLastError = true makes the marshaller save
    /// the thread's Win32 last error right after the call, so Marshal.GetLastWin32Error still
    /// returns it even if later runtime work overwrites the native value. StdCall makes the callee
    /// pop its own arguments. SuppressUnmanagedCodeSecurity skips the per-call stack walk for
    /// unmanaged-code permission. The matrix pointer is read, so it must point at a live L_MATRIX.
    /// </summary>
    [System.Runtime.InteropServices.DllImport("Kernel.dll", EntryPoint = "L_Matrix_GetM21", SetLastError = true, CallingConvention = System.Runtime.InteropServices.CallingConvention.StdCall)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    internal static extern unsafe double L_Matrix_GetM21(L_MATRIX* p0);

    /// <summary>
    /// L_LocalFree ends with the same int and char* parameter pair as L_LocalAlloc,
    /// L_LocalAllocInit, L_LocalRealloc, L_LocalReallocInit, L_GlobalFree, L_ResourceAdd,
    /// L_ResourceRemove and L_WinDeleteObject.
    /// </summary>
    [System.Runtime.InteropServices.DllImport("Kernel.dll", EntryPoint = "L_LocalFree", SetLastError = true, CallingConvention = System.Runtime.InteropServices.CallingConvention.StdCall)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    internal static extern unsafe void L_LocalFree(void* p0, int p1, char* p2);

    /// <summary>
    /// Draws a line from (p2, p3) to (p4, p5) with pen p1. Failures arrive as status codes the
    /// caller has to test, not as exceptions.
    /// </summary>
    internal static unsafe int AddDrawLine(ltdrw.Engine* p0, ltdrw.Pen* p1, double p2, double p3, double p4, double p5)
    {
        // The engine pointer is dereferenced at once, so p0 must be a live engine obtained through
        // L_Drw_Create or L_Drw_FromBitmap and not yet passed to L_Drw_Destroy. The int from Line
        // comes back unchanged, with no translation here.
        return p0->Line(p1, p2, p3, p4, p5);
    }

    /// <summary>
    /// p1 is the destination size in characters including the terminator, and p3 is the most
    /// characters to take from p2. With p1 = 10 the buffer holds at most 9 characters plus the
    /// terminator, so copying 12 characters fails. The call then leaves p0 as an empty string and
    /// returns a nonzero error code instead of 0.
    /// </summary>
    [System.Runtime.InteropServices.DllImport("ModuleImage", EntryPoint = "wcsncpy_s", SetLastError = true, CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    internal static extern unsafe int wcsncpy_s(char* p0, uint p1, char* p2, uint p3);

    /// <summary>
    /// Draws the rectangle at (p3, p4), p5 wide and p6 high, with pen p1 and brush p2.
    /// </summary>
    internal static unsafe int AddDrawRectangle(ltdrw.Engine* p0, ltdrw.Pen* p1, ltdrw.Brush* p2, double p3, double p4, double p5, double p6)
    {
        // Arguments reach Rectangle in the order received, with no conversion or range check. A
        // zero or negative width or height is passed on as is, and what that draws is left to the
        // engine.
        return p0->Rectangle(p1, p2, p3, p4, p5, p6);
    }

    /// <summary>
    /// Together with L_Matrix_GetOffsetX and the four L_Matrix_GetM getters, this reads one double
    /// from an L_MATRIX. Six getters match the six doubles L_Matrix_Set takes in one call.
    /// </summary>
    [System.Runtime.InteropServices.DllImport("Kernel.dll", EntryPoint = "L_Matrix_GetOffsetY", SetLastError = true, CallingConvention = System.Runtime.InteropServices.CallingConvention.StdCall)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    internal static extern unsafe double L_Matrix_GetOffsetY(L_MATRIX* p0);

    /// <summary>
    /// Win32 date formatting: p0 is the locale, p1 the flags, p2 the date, p3 an optional picture
    /// string, p4 the output buffer and p5 its size in characters. It returns the characters
    /// written including the terminator, or 0 on failure, with the cause kept by SetLastError. With
    /// p5 = 0 it writes nothing and returns the size needed, for example 11 for a ten-character
    /// date.
    /// </summary>
    [System.Runtime.InteropServices.DllImport("KERNEL32.dll", EntryPoint = "GetDateFormatW", SetLastError = true, CallingConvention = System.Runtime.InteropServices.CallingConvention.StdCall)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    internal static extern unsafe int GetDateFormatW(uint p0, uint p1, _SYSTEMTIME* p2, char* p3, char* p4, int p5);

    /// <summary>
    /// Pen p1 and brush p2 go to the engine's Polygon first, followed by p3 and p4 together, so the
    /// point buffer and the int beside it reach the engine as one pair.
    /// </summary>
    internal static unsafe int AddDrawPolygon(ltdrw.Engine* p0, ltdrw.Pen* p1, ltdrw.Brush* p2, L_POINTD* p3, int p4, int p5)
    {
        // Polygon receives the p3 pointer itself rather than a managed copy. The buffer must
        // therefore stay valid for the whole call and hold at least as many L_POINTD entries as
        // the engine reads.
        return p0->Polygon(p1, p2, p3, p4);
    }

    /// <summary>
    /// Makes a brush of colour p1 and style p2 and stores it in *p4.
    /// </summary>
    internal static unsafe ltdrw.Brush* SetDrawBrush(ltdrw.Engine* p0, uint p1, uint p2, ulong p3, ltdrw.Brush** p4)
    {
        // The assignment is also the return value, so the caller gets the new brush both from the
        // return and in *p4. *p4 is overwritten without freeing what it held, so a brush already
        // in that slot must go through FreeDrawBrush first. A null from CreateBrush lands in the
        // slot as well.
        return *p4 = p0->CreateBrush(p1, p2);
    }

    /// <summary>
    /// Makes a pen of colour p1, style p2 and width p3 and stores it in *p4.
    /// </summary>
    internal static unsafe ltdrw.Pen* SetDrawPen(ltdrw.Engine* p0, uint p1, uint p2, double p3, ltdrw.Pen** p4, ba* p5)
    {
        // This uses the same store-and-return as SetDrawBrush. The width p3 is a double, so a
        // width such as 0.5 reaches CreatePen without rounding. An older pen still in *p4 has to
        // be released with FreeDrawPen before the slot is reused.
        return *p4 = p0->CreatePen(p1, p2, p3);
    }

    /// <summary>
    /// L_Matrix_RotateAt, L_Matrix_Translate, L_Matrix_Scale and L_Matrix_ScalePrepend change the
    /// L_MATRIX in place through p0 and return void. They report no status, so the caller reads the
    /// outcome back with the getters.
    /// </summary>
    [System.Runtime.InteropServices.DllImport("Kernel.dll", EntryPoint = "L_Matrix_RotateAt", SetLastError = true, CallingConvention = System.Runtime.InteropServices.CallingConvention.StdCall)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    internal static extern unsafe void L_Matrix_RotateAt(L_MATRIX* p0, double p1, double p2, double p3);

    /// <summary>
    /// Cdecl makes the caller pop the arguments. Every C runtime entry here uses this convention
    /// except _CxxThrowException, which is declared StdCall.
    /// </summary>
    [System.Runtime.InteropServices.DllImport("ModuleImage", EntryPoint = "__CxxQueryExceptionSize", SetLastError = true, CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    internal static extern int __CxxQueryExceptionSize();

    /// <summary>
    /// This moves the same L_MATRIX in place; the two doubles are the only inputs besides the
    /// matrix pointer.
    /// </summary>
    [System.Runtime.InteropServices.DllImport("Kernel.dll", EntryPoint = "L_Matrix_Translate", SetLastError = true, CallingConvention = System.Runtime.InteropServices.CallingConvention.StdCall)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    internal static extern unsafe void L_Matrix_Translate(L_MATRIX* p0, double p1, double p2);

    /// <summary>
    /// p2 must point at caller-owned storage the size of a ulong, and the int result is the only
    /// status the call gives back.
    /// </summary>
    [System.Runtime.InteropServices.DllImport("Kernel.dll", EntryPoint = "L_ManageMemory", SetLastError = true, CallingConvention = System.Runtime.InteropServices.CallingConvention.StdCall)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    internal static extern unsafe int L_ManageMemory(L_MEMORY_COMMAND p0, ulong p1, ulong* p2);

    /// <summary>
    /// Returns a pointer into p0 at the first place p1 occurs, or null when p1 does not occur. An
    /// empty p1 matches at p0 itself. Both strings must end in a null character, since the runtime
    /// scans until it finds one.
    /// </summary>
    [System.Runtime.InteropServices.DllImport("ModuleImage", EntryPoint = "wcsstr", SetLastError = true, CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    internal static extern unsafe char* wcsstr(char* p0, char* p1);

    /// <summary>
    /// __CxxDetectRethrow, __CxxUnregisterExceptionObject, __CxxExceptionFilter and
    /// __CxxRegisterExceptionObject take raw void* arguments. No marshalling or type checking
    /// stands between their callers and the native frames.
    /// </summary>
    [System.Runtime.InteropServices.DllImport("ModuleImage", EntryPoint = "__CxxDetectRethrow", SetLastError = true, CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    internal static extern unsafe int __CxxDetectRethrow(void* p0);

    [System.Runtime.InteropServices.DllImport("ModuleImage", EntryPoint = "__CxxUnregisterExceptionObject", SetLastError = true, CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    internal static extern unsafe void __CxxUnregisterExceptionObject(void* p0, int p1);

    /// <summary>
    /// MarshalAs U2 sends p1 as an unsigned 16-bit value, matching the width of a native wide
    /// character. The result is null when p1 is absent. Searching for '\0' returns the terminator's
    /// address, because the terminator counts as part of the string.
    /// </summary>
    [System.Runtime.InteropServices.DllImport("ModuleImage", EntryPoint = "wcschr", SetLastError = true, CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    internal static extern unsafe char* wcschr(char* p0, [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U2)] char p1);

    [System.Runtime.InteropServices.DllImport("Kernel.dll", EntryPoint = "L_Matrix_GetM12", SetLastError = true, CallingConvention = System.Runtime.InteropServices.CallingConvention.StdCall)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    internal static extern unsafe double L_Matrix_GetM12(L_MATRIX* p0);

    [System.Runtime.InteropServices.DllImport("Kernel.dll", EntryPoint = "L_Matrix_GetM11", SetLastError = true, CallingConvention = System.Runtime.InteropServices.CallingConvention.StdCall)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    internal static extern unsafe double L_Matrix_GetM11(L_MATRIX* p0);

    [System.Runtime.InteropServices.DllImport("ModuleImage", EntryPoint = "__CxxExceptionFilter", SetLastError = true, CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    internal static extern unsafe int __CxxExceptionFilter(void* p0, void* p1, int p2, void* p3);

    /// <summary>
    /// Draws the p2 characters at p1 in the font p3 in the box at (p4, p5), p6 by p7, in colour p8.
    /// </summary>
    internal static unsafe int AddDrawText(ltdrw.Engine* p0, char* p1, int p2, _DOC_LOGFONT* p3, double p4, double p5, double p6, double p7, uint p8, uint p9, ltdrw.Alignment p10, ltdrw.Alignment p11)
    {
        // new string(p1, 0, p2) copies exactly p2 characters from p1, so p1 needs no terminator
        // and may point into a longer buffer. For "Hello world" with p2 = 5, the engine draws
        // "Hello". A negative p2 throws ArgumentOutOfRangeException. The font p3 moves to the last
        // place in the call to Text, after colour p8.
        return p0->Text(new string(p1, 0, p2), p4, p5, p6, p7, p8, p3);
    }

    /// <summary>
    /// L_LocalRealloc takes the old block p0 and a uint before the shared int and char* pair.
    /// L_LocalReallocInit adds one more uint in the same position.
    /// </summary>
    [System.Runtime.InteropServices.DllImport("Kernel.dll", EntryPoint = "L_LocalRealloc", SetLastError = true, CallingConvention = System.Runtime.InteropServices.CallingConvention.StdCall)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    internal static extern unsafe void* L_LocalRealloc(void* p0, uint p1, int p2, char* p3);

    /// <summary>
    /// Frees the brush p1 made by SetDrawBrush and clears the slot p2 it was stored in.
    /// </summary>
    internal static unsafe void FreeDrawBrush(ltdrw.Engine* p0, ltdrw.Brush* p1, ltdrw.Brush** p2)
    {
        // Free runs first and only then is the slot cleared. p1 is not read from *p2, so both must
        // name the same brush; otherwise one brush is freed while the slot of another is cleared.
        // Afterwards, code that reads the slot sees null instead of a freed brush.
        p0->Free(p1);
        *p2 = null;
    }

    /// <summary>
    /// Splits p0 at any character of p1, writing a null over each delimiter, so p0 must be
    /// writable. The first call passes the string; later calls pass null for p0 with the same p2
    /// context. For example, "a,b" with "," gives "a", then "b", then null.
    /// </summary>
    [System.Runtime.InteropServices.DllImport("ModuleImage", EntryPoint = "wcstok_s", SetLastError = true, CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    internal static extern unsafe char* wcstok_s(char* p0, char* p1, char** p2);

    /// <summary>
    /// Declarations with Unmanaged and PreserveSig and no DllImport are native methods whose
    /// signatures are kept exactly as written, so their results come back as is. This delete
    /// overload takes a ulong after the pointer.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    internal static extern unsafe void delete(void* p0, ulong p1);

    /// <summary>
    /// L_LocalAllocInit has the same four parameters as L_LocalAlloc and likewise returns a raw
    /// void* that the garbage collector never releases.
    /// </summary>
    [System.Runtime.InteropServices.DllImport("Kernel.dll", EntryPoint = "L_LocalAllocInit", SetLastError = true, CallingConvention = System.Runtime.InteropServices.CallingConvention.StdCall)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    internal static extern unsafe void* L_LocalAllocInit(uint p0, uint p1, int p2, char* p3);

    /// <summary>
    /// p1 is the total size of p0 in characters, not the space left. With "abc" in p0 and p1 = 8,
    /// appending "defg" needs 3 + 4 + 1 = 8 and fits. Appending "defgh" needs 9, so it fails,
    /// empties p0 and returns a nonzero code.
    /// </summary>
    [System.Runtime.InteropServices.DllImport("ModuleImage", EntryPoint = "wcscat_s", SetLastError = true, CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    internal static extern unsafe int wcscat_s(char* p0, uint p1, char* p2);

    /// <summary>
    /// __std_exception_copy and __std_exception_destroy work on the same __std_exception_data type.
    /// The copy takes p0 as its source and p1 as its destination.
    /// </summary>
    [System.Runtime.InteropServices.DllImport("ModuleImage", EntryPoint = "__std_exception_copy", SetLastError = true, CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    internal static extern unsafe void __std_exception_copy(__std_exception_data* p0, __std_exception_data* p1);

    /// <summary>
    /// p1 counts characters including the terminator, so copying "hello" needs p1 of at least 6. A
    /// smaller p1 makes the call fail with a nonzero code and empties p0 rather than writing past
    /// it.
    /// </summary>
    [System.Runtime.InteropServices.DllImport("ModuleImage", EntryPoint = "wcscpy_s", SetLastError = true, CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    internal static extern unsafe int wcscpy_s(char* p0, uint p1, char* p2);

    /// <summary>
    /// Parses the leading number in p0 and stops at the first character that cannot belong to it.
    /// "3.5cm" gives 3.5, while "cm" gives 0.0. Since "0" also gives 0.0, a zero result alone does
    /// not show a failure.
    /// </summary>
    [System.Runtime.InteropServices.DllImport("ModuleImage", EntryPoint = "_wtof", SetLastError = true, CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    internal static extern unsafe double _wtof(char* p0);

    /// <summary>
    /// Combines the total-size rule of wcscat_s with a cap of p3 characters taken from p2. With
    /// "ab" in p0, p1 = 6 and p3 = 2, appending from "xyz" gives "abxy"; that needs 5 characters
    /// and fits.
    /// </summary>
    [System.Runtime.InteropServices.DllImport("ModuleImage", EntryPoint = "wcsncat_s", SetLastError = true, CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    internal static extern unsafe int wcsncat_s(char* p0, uint p1, char* p2, uint p3);

    /// <summary>
    /// Pen, brush and four doubles go to the engine's Ellipse in the order received, as
    /// AddDrawRectangle does for Rectangle, and its status comes back unchanged.
    /// </summary>
    internal static unsafe int AddDrawEllipse(ltdrw.Engine* p0, ltdrw.Pen* p1, ltdrw.Brush* p2, double p3, double p4, double p5, double p6)
    {
        return p0->Ellipse(p1, p2, p3, p4, p5, p6);
    }

    /// <summary>
    /// L_Matrix_Set writes the matrix from six doubles in one call and returns void, so there is no
    /// status to check.
    /// </summary>
    [System.Runtime.InteropServices.DllImport("Kernel.dll", EntryPoint = "L_Matrix_Set", SetLastError = true, CallingConvention = System.Runtime.InteropServices.CallingConvention.StdCall)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    internal static extern unsafe void L_Matrix_Set(L_MATRIX* p0, double p1, double p2, double p3, double p4, double p5, double p6);

    [System.Runtime.InteropServices.DllImport("Kernel.dll", EntryPoint = "L_Matrix_GetOffsetX", SetLastError = true, CallingConvention = System.Runtime.InteropServices.CallingConvention.StdCall)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    internal static extern unsafe double L_Matrix_GetOffsetX(L_MATRIX* p0);

    /// <summary>
    /// Compares without regard to case and returns less than zero, zero or more than zero. "ABC"
    /// against "abc" gives 0, and "abc" against "abd" gives a negative value. Both strings must be
    /// null-terminated.
    /// </summary>
    [System.Runtime.InteropServices.DllImport("ModuleImage", EntryPoint = "_wcsicmp", SetLastError = true, CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    internal static extern unsafe int _wcsicmp(char* p0, char* p1);

    /// <summary>
    /// Frees the pen p1 made by SetDrawPen and clears the slot p2 it was stored in.
    /// </summary>
    internal static unsafe void FreeDrawPen(ltdrw.Engine* p0, ltdrw.Pen* p1, ltdrw.Pen** p2)
    {
        // As in FreeDrawBrush, the pen is freed first and the slot cleared second. p1 and *p2 must
        // name the same pen.
        p0->Free(p1);
        *p2 = null;
    }

    [System.Runtime.InteropServices.DllImport("ModuleImage", EntryPoint = "__CxxRegisterExceptionObject", SetLastError = true, CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    internal static extern unsafe int __CxxRegisterExceptionObject(void* p0, void* p1);

    [System.Runtime.InteropServices.DllImport("Kernel.dll", EntryPoint = "L_Matrix_GetM22", SetLastError = true, CallingConvention = System.Runtime.InteropServices.CallingConvention.StdCall)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    internal static extern unsafe double L_Matrix_GetM22(L_MATRIX* p0);

    /// <summary>
    /// Takes one point and returns void, so the transformed coordinates come back by overwriting
    /// *p1. A caller that still needs the original point must copy it first.
    /// </summary>
    [System.Runtime.InteropServices.DllImport("Kernel.dll", EntryPoint = "L_Matrix_TransformPoint", SetLastError = true, CallingConvention = System.Runtime.InteropServices.CallingConvention.StdCall)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    internal static extern unsafe void L_Matrix_TransformPoint(L_MATRIX* p0, L_POINTD* p1);

    /// <summary>
    /// The width and height of the p2 characters at p1 in the font p3, into p4.
    /// </summary>
    internal static unsafe int GetDrawTextExtent(ltdrw.Engine* p0, char* p1, int p2, _DOC_LOGFONT* p3, L_POINTD* p4)
    {
        *p4 = p0->TextExtent(new string(p1, 0, p2), p3);
        // Always 1: this return reports no failure whatever TextExtent does, so callers take the
        // size from *p4 rather than from a status.
        return 1;
    }

    /// <summary>
    /// DeleteArray has three overloads, taking a uint, a std.nothrow_t pointer or nothing after the
    /// block pointer. C# picks one by the type of the second argument.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    internal static extern unsafe void DeleteArray(void* p0, uint p1);

    [System.Runtime.InteropServices.DllImport("ModuleImage", EntryPoint = "__std_exception_destroy", SetLastError = true, CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    internal static extern unsafe void __std_exception_destroy(__std_exception_data* p0);

    /// <summary>
    /// L_ResourceAdd and L_ResourceRemove share one signature: a RESOURCE_TYPE, a pointer and the
    /// trailing int and char* pair.
    /// </summary>
    [System.Runtime.InteropServices.DllImport("Kernel.dll", EntryPoint = "L_ResourceRemove", SetLastError = true, CallingConvention = System.Runtime.InteropServices.CallingConvention.StdCall)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    internal static extern unsafe void L_ResourceRemove(RESOURCE_TYPE p0, void* p1, int p2, char* p3);

    [System.Runtime.InteropServices.DllImport("Kernel.dll", EntryPoint = "L_ResourceAdd", SetLastError = true, CallingConvention = System.Runtime.InteropServices.CallingConvention.StdCall)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    internal static extern unsafe void L_ResourceAdd(RESOURCE_TYPE p0, void* p1, int p2, char* p3);

    /// <summary>
    /// The std.nothrow_t pointer selects the C++ nothrow form, which returns null when memory runs
    /// out instead of throwing, so the result must be tested before use. The size is a uint, so a
    /// single request cannot exceed 4,294,967,295 bytes.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    internal static extern unsafe void* NewArray(uint p0, std.nothrow_t* p1);

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    internal static extern unsafe void delete(void* p0, std.nothrow_t* p1);

    /// <summary>
    /// Returns the colour of a system display element as a COLORREF laid out as 0x00BBGGRR, with
    /// red in the low byte. Pure red reads 0x000000FF and pure blue reads 0x00FF0000.
    /// </summary>
    [System.Runtime.InteropServices.DllImport("USER32.dll", EntryPoint = "GetSysColor", SetLastError = true, CallingConvention = System.Runtime.InteropServices.CallingConvention.StdCall)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    internal static extern uint GetSysColor(int p0);

    /// <summary>
    /// The @ lets C# use the keyword new as a method name. This overload takes the nothrow tag,
    /// like NewArray.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    internal static extern unsafe void* @new(uint p0, std.nothrow_t* p1);

    /// <summary>
    /// Returns nonzero when p0 is NaN and 0 for every other value, infinities included.
    /// double.IsNaN gives the same answer without a native call.
    /// </summary>
    [System.Runtime.InteropServices.DllImport("ModuleImage", EntryPoint = "_isnan", SetLastError = true, CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    internal static extern int _isnan(double p0);

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    internal static extern unsafe void DeleteArray(void* p0, std.nothrow_t* p1);

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    internal static extern unsafe void DeleteArray(void* p0);

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    internal static extern unsafe void* DeleteBlObject(bl* p0, uint p1);

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    internal static extern unsafe void* DeleteBaObject(ba* p0, uint p1);

    /// <summary>
    /// Raises a C++ exception from the object p0 as described by p1 and does not return to its
    /// caller. It is declared StdCall, while the other C runtime entries here use Cdecl.
    /// </summary>
    [System.Runtime.InteropServices.DllImport("ModuleImage", EntryPoint = "_CxxThrowException", SetLastError = true, CallingConvention = System.Runtime.InteropServices.CallingConvention.StdCall)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    internal static extern unsafe void _CxxThrowException(void* p0, _s__ThrowInfo* p1);

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    internal static extern unsafe void* @new(uint p0);

    /// <summary>
    /// L_LocalAlloc takes two uints before the shared int and char* pair and returns a raw void*.
    /// The memory is native, and the garbage collector never releases it.
    /// </summary>
    [System.Runtime.InteropServices.DllImport("Kernel.dll", EntryPoint = "L_LocalAlloc", SetLastError = true, CallingConvention = System.Runtime.InteropServices.CallingConvention.StdCall)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    internal static extern unsafe void* L_LocalAlloc(uint p0, uint p1, int p2, char* p3);

    /// <summary>
    /// InitEngine takes an engine pointer that already exists and returns void, so it reports no
    /// status.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    internal static extern unsafe void InitEngine(ltdrw.Engine* p0);

    /// <summary>
    /// L_DeleteTempFile takes a wide-character string and returns an int status; any Win32 cause is
    /// saved by SetLastError.
    /// </summary>
    [System.Runtime.InteropServices.DllImport("Kernel.dll", EntryPoint = "L_DeleteTempFile", SetLastError = true, CallingConvention = System.Runtime.InteropServices.CallingConvention.StdCall)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    internal static extern unsafe int L_DeleteTempFile(char* p0);

    /// <summary>
    /// AllocAndInitRedirectIOData takes a pointer to a tagREDIRECTIODATA pointer, the shape of an
    /// output parameter. DoRedirectIO takes a tagREDIRECTIODATA pointer directly. The int result is
    /// the only sign of success.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    internal static extern unsafe int AllocAndInitRedirectIOData(tagREDIRECTIODATA** p0);

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    internal static extern unsafe void DoRedirectIO(tagREDIRECTIODATA* p0);

    [System.Runtime.InteropServices.DllImport("Kernel.dll", EntryPoint = "L_UsesRedirectIO", SetLastError = true, CallingConvention = System.Runtime.InteropServices.CallingConvention.StdCall)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    internal static extern unsafe int L_UsesRedirectIO(char* p0, L_HFILE__* p1);

    [System.Runtime.InteropServices.DllImport("Kernel.dll", EntryPoint = "L_FreeBitmap", SetLastError = true, CallingConvention = System.Runtime.InteropServices.CallingConvention.StdCall)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    internal static extern unsafe void L_FreeBitmap(_BITMAPHANDLE* p0);

    /// <summary>
    /// These forwarding wrappers call into Leadtools.Internal.LtKrnExports with the arguments in
    /// the same order and add no checks of their own.
    /// </summary>
    internal static unsafe L_HFILE__* L_RedirectedOpen(char* p0, int p1, int p2)
    {
        // The result is cast to L_HFILE__*, the handle type that L_RedirectedClose,
        // L_UsesRedirectIO, InspectFile and LoadOfficeInfo take, so a handle opened here can go
        // straight to them.
        return (L_HFILE__*)Leadtools.Internal.LtKrnExports.L_RedirectedOpen(p0, p1, p2);
    }

    internal static unsafe int L_Drw_Create(ltdrw.EngineType p0, ltdrw.Engine** p1)
    {
        // Passes p0 and p1 to ltdrw.Engine.Create unchanged and returns its status.
        // L_Drw_GetDefaultEngine returns the EngineType that p0 takes.
        return ltdrw.Engine.Create(p0, p1);
    }

    internal static unsafe char* L_IntGetResourceDirectory(L_LEADResourceDirectory p0)
    {
        // The kernel's char* comes back as is with no managed copy, so the text is read from
        // native memory.
        return Leadtools.Internal.LtKrnExports.L_IntGetResourceDirectory(p0);
    }

    [System.Runtime.InteropServices.DllImport("Kernel.dll", EntryPoint = "L_Matrix_ScalePrepend", SetLastError = true, CallingConvention = System.Runtime.InteropServices.CallingConvention.StdCall)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    internal static extern unsafe void L_Matrix_ScalePrepend(L_MATRIX* p0, double p1, double p2);

    internal static unsafe int L_Drw_Destroy(ltdrw.Engine* p0)
    {
        // The engine p0 must not reach any wrapper here after this call, including EndEngine,
        // FreeDrawPen and FreeDrawBrush, since each dereferences it.
        return ltdrw.Engine.Destroy(p0);
    }

    /// <summary>
    /// Returns an ltdrw.EngineType, the value that L_Drw_Create and L_Drw_FromBitmap take as their
    /// first argument.
    /// </summary>
    [System.Runtime.InteropServices.DllImport("DrawingEngine.dll", EntryPoint = "L_Drw_GetDefaultEngine", SetLastError = true, CallingConvention = System.Runtime.InteropServices.CallingConvention.StdCall)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    internal static extern ltdrw.EngineType L_Drw_GetDefaultEngine();

    /// <summary>
    /// p1 and p2 are int pointers, so the caller provides storage for both. p0 has the handle type
    /// that L_RedirectedOpen returns.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    internal static extern unsafe int InspectFile(L_HFILE__* p0, int* p1, int* p2);

    /// <summary>
    /// LoadOfficeInfo takes a wide string p0 and a handle p1, followed by a format constant,
    /// decryption options, a load-state structure, a dispatch structure and a second wide string.
    /// Its int result is the status.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    internal static extern unsafe int LoadOfficeInfo(char* p0, L_HFILE__* p1, OFFICE_FORMAT_CONSTANTS p2, _FILEDECRYPTOPTIONS* p3, _INFOLOADSTATE* p4, _INFODISPATCH* p5, char* p6);

    internal static unsafe int L_RedirectedClose(L_HFILE__* p0)
    {
        // The int from the kernel export comes back unchanged, and after this call the handle must
        // not be passed to the other L_HFILE__* functions.
        return Leadtools.Internal.LtKrnExports.L_RedirectedClose(p0);
    }

    [System.Runtime.InteropServices.DllImport("Kernel.dll", EntryPoint = "L_CopyBitmap", SetLastError = true, CallingConvention = System.Runtime.InteropServices.CallingConvention.StdCall)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    internal static extern unsafe int L_CopyBitmap(_BITMAPHANDLE* p0, _BITMAPHANDLE* p1, uint p2);

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    internal static extern unsafe void FreeGraphicsTable(GraphicsTable* p0);

    /// <summary>
    /// Like L_Drw_Create, it takes an EngineType and an Engine** slot, and it adds a bitmap handle
    /// p2.
    /// </summary>
    [System.Runtime.InteropServices.DllImport("DrawingEngine.dll", EntryPoint = "L_Drw_FromBitmap", SetLastError = true, CallingConvention = System.Runtime.InteropServices.CallingConvention.StdCall)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    internal static extern unsafe int L_Drw_FromBitmap(ltdrw.EngineType p0, ltdrw.Engine** p1, _BITMAPHANDLE* p2);

    /// <summary>
    /// Besides the handle p0, L_CreateBitmap takes eight uint values, a tagRGBQUAD pointer and a
    /// byte pointer. tagRGBQUAD is the Windows colour entry with blue, green, red and reserved
    /// bytes.
    /// </summary>
    [System.Runtime.InteropServices.DllImport("Kernel.dll", EntryPoint = "L_CreateBitmap", SetLastError = true, CallingConvention = System.Runtime.InteropServices.CallingConvention.StdCall)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    internal static extern unsafe int L_CreateBitmap(_BITMAPHANDLE* p0, uint p1, uint p2, uint p3, uint p4, uint p5, uint p6, tagRGBQUAD* p7, uint p8, byte* p9, uint p10);

    /// <summary>
    /// Ends the engine's drawing; the engine stays until L_Drw_Destroy.
    /// </summary>
    internal static unsafe void EndEngine(ltdrw.Engine* p0)
    {
        // End is called on p0 directly, with no check and no status, so p0 must still be live.
        p0->End();
    }

    [System.Runtime.InteropServices.DllImport("Kernel.dll", EntryPoint = "L_FillBitmap", SetLastError = true, CallingConvention = System.Runtime.InteropServices.CallingConvention.StdCall)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    internal static extern unsafe int L_FillBitmap(_BITMAPHANDLE* p0, uint p1);

    internal static unsafe int RemoveFontMemResourceEx(void* p0)
    {
        // Takes the handle that AddFontMemResourceEx returned and returns nonzero on success. The
        // fonts stay available to this process until this call or until the process ends.
        return Win32.Gdi32.RemoveFontMemResourceEx(p0);
    }

    [System.Runtime.InteropServices.DllImport("Kernel.dll", EntryPoint = "L_InitBitmap", SetLastError = true, CallingConvention = System.Runtime.InteropServices.CallingConvention.StdCall)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    internal static extern unsafe int L_InitBitmap(_BITMAPHANDLE* p0, uint p1, int p2, int p3, int p4);

    /// <summary>
    /// SetDrawClipPath sets a clip from a path with a DRAWCOMBINEMODE, while FreeDrawClipPath takes
    /// only the engine.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    internal static extern unsafe void SetDrawClipPath(ltdrw.Engine* p0, ltdrw.GraphicsPath* p1, DRAWCOMBINEMODE p2);

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    internal static extern unsafe int AddDrawPolyDraw(ltdrw.Engine* p0, ltdrw.Pen* p1, ltdrw.Brush* p2, L_POINTD* p3, byte* p4, int p5, int p6);

    /// <summary>
    /// The path painters differ in what they take: FillDrawPath takes a brush, StrokeDrawPath takes
    /// a pen, and StrokeAndFillDrawPath takes both.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    internal static extern unsafe int StrokeAndFillDrawPath(ltdrw.Engine* p0, ltdrw.GraphicsPath* p1, ltdrw.Pen* p2, ltdrw.Brush* p3);

    internal static unsafe int L_ContBrightIntBitmap(_BITMAPHANDLE* p0, int p1, int p2, int p3, uint p4)
    {
        // Forwards all five arguments with no change and returns the export's int.
        return Leadtools.Internal.LtKrnExports.L_ContBrightIntBitmap(p0, p1, p2, p3, p4);
    }

    /// <summary>
    /// AddDrawPolyLine and AddDrawPolyBezier share one shape: a pen, an L_POINTD buffer and an int.
    /// AddDrawPolyBezier is a managed wrapper, while AddDrawPolyLine is native.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    internal static extern unsafe int AddDrawPolyLine(ltdrw.Engine* p0, ltdrw.Pen* p1, L_POINTD* p2, int p3);

    /// <summary>
    /// Unlike AddDrawText, this passes the characters as a char* and a count straight to native
    /// code, without building a managed string. It takes one alignment instead of two.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    internal static extern unsafe int AddDrawTextAlignmentFar(ltdrw.Engine* p0, char* p1, int p2, _DOC_LOGFONT* p3, double p4, double p5, double p6, double p7, uint p8, uint p9, ltdrw.Alignment p10);

    internal static unsafe int AddDrawPolyBezier(ltdrw.Engine* p0, ltdrw.Pen* p1, L_POINTD* p2, int p3)
    {
        // Bezier receives the p2 pointer itself, so the point buffer must stay valid for the whole
        // call.
        return p0->Bezier(p1, p2, p3);
    }

    /// <summary>
    /// FillDrawPath takes a path that CreateDrawPath returned for the same engine.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    internal static extern unsafe int FillDrawPath(ltdrw.Engine* p0, ltdrw.GraphicsPath* p1, ltdrw.Brush* p2);

    [System.Runtime.InteropServices.DllImport("Kernel.dll", EntryPoint = "L_TrimBitmap", SetLastError = true, CallingConvention = System.Runtime.InteropServices.CallingConvention.StdCall)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    internal static extern unsafe int L_TrimBitmap(_BITMAPHANDLE* p0, int p1, int p2, uint p3, uint p4);

    [System.Runtime.InteropServices.DllImport("Kernel.dll", EntryPoint = "L_Matrix_Scale", SetLastError = true, CallingConvention = System.Runtime.InteropServices.CallingConvention.StdCall)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    internal static extern unsafe void L_Matrix_Scale(L_MATRIX* p0, double p1, double p2);

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    internal static extern unsafe int AddDrawPolyDrawToPath(ltdrw.Engine* p0, ltdrw.GraphicsPath* p1, L_POINTD* p2, byte* p3, int p4, int p5);

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    internal static extern unsafe void FreeDrawClipPath(ltdrw.Engine* p0);

    /// <summary>
    /// AddDrawImage2 passes two L_RECTD pointers where AddDrawImage passes eight doubles.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    internal static extern unsafe int AddDrawImage2(ltdrw.Engine* p0, _BITMAPHANDLE* p1, L_RECTD* p2, L_RECTD* p3);

    internal static unsafe int AddDrawImage(ltdrw.Engine* p0, _BITMAPHANDLE* p1, double p2, double p3, double p4, double p5, double p6, double p7, double p8, double p9)
    {
        // The eight doubles reach Image in the order received, and the bitmap handle p1 must stay
        // valid for the call.
        return p0->Image(p1, p2, p3, p4, p5, p6, p7, p8, p9);
    }

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    internal static extern unsafe int StrokeDrawPath(ltdrw.Engine* p0, ltdrw.GraphicsPath* p1, ltdrw.Pen* p2);

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    internal static extern unsafe void FreeImageInfo(_DOCXIMAGEINFO* p0);

    /// <summary>
    /// The GraphicsPath returned here is what the ToPath, Fill, Stroke and EndDrawPath calls take.
    /// DeleteDrawPath later takes the same engine and path.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    internal static extern unsafe ltdrw.GraphicsPath* CreateDrawPath(ltdrw.Engine* p0);

    [System.Runtime.InteropServices.DllImport("Kernel.dll", EntryPoint = "L_LocalReallocInit", SetLastError = true, CallingConvention = System.Runtime.InteropServices.CallingConvention.StdCall)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    internal static extern unsafe void* L_LocalReallocInit(void* p0, uint p1, uint p2, int p3, char* p4);

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    internal static extern unsafe void DeleteDrawPath(ltdrw.Engine* p0, ltdrw.GraphicsPath* p1);

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    internal static extern unsafe void EndDrawPath(ltdrw.Engine* p0, ltdrw.GraphicsPath* p1, int p2);

    /// <summary>
    /// The four coordinates are ints here, unlike the doubles of AddDrawEllipse. A caller
    /// converting from double with a C# cast therefore truncates toward zero: 10.7 becomes 10 and
    /// -2.5 becomes -2.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    internal static extern unsafe int AddDrawEllipseToPath(ltdrw.Engine* p0, ltdrw.GraphicsPath* p1, int p2, int p3, int p4, int p5);

    /// <summary>
    /// AddDrawImageToCell takes a GraphicsCell in place of an engine, together with the same bitmap
    /// and two L_RECTD pointers as AddDrawImage2.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    internal static extern unsafe int AddDrawImageToCell(GraphicsCell* p0, _BITMAPHANDLE* p1, L_RECTD* p2, L_RECTD* p3);

    [System.Runtime.InteropServices.DllImport("Kernel.dll", EntryPoint = "L_SizeBitmap", SetLastError = true, CallingConvention = System.Runtime.InteropServices.CallingConvention.StdCall)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    internal static extern unsafe int L_SizeBitmap(_BITMAPHANDLE* p0, int p1, int p2, uint p3);

    /// <summary>
    /// Same store-and-return shape as SetDrawBrush. The L_RECTD p3 is passed by value, so the
    /// callee gets its own copy of the rectangle.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    internal static extern unsafe ltdrw.Brush* SetGradientDrawBrush(ltdrw.Engine* p0, uint p1, uint p2, L_RECTD p3, double p4, ltdrw.Brush** p5);

    internal static unsafe int AddDrawRoundRect(ltdrw.Engine* p0, ltdrw.Pen* p1, ltdrw.Brush* p2, double p3, double p4, double p5, double p6, double p7, double p8)
    {
        // The six doubles reach RoundRectangle in the order received, and its status comes back
        // unchanged.
        return p0->RoundRectangle(p1, p2, p3, p4, p5, p6, p7, p8);
    }

    internal static unsafe void* AddFontMemResourceEx(void* p0, uint p1, void* p2, uint* p3)
    {
        // GDI installs the fonts held in the p1 bytes at p0 for this process only. p2 is reserved
        // and must be null, and p3 receives how many fonts were added. A null handle means
        // failure; a non-null one goes later to RemoveFontMemResourceEx.
        return Win32.Gdi32.AddFontMemResourceEx(p0, p1, p2, p3);
    }

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    internal static extern unsafe void DeleteDrawFont(ltdrw.Engine* p0, ltdrw.Font* p1);

    /// <summary>
    /// CreateDrawFont takes _DOC_LOGFONT by value, so the struct is copied into the call, while the
    /// text functions take a pointer to it. DeleteDrawFont takes the engine and the returned font.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    internal static extern unsafe ltdrw.Font* CreateDrawFont(ltdrw.Engine* p0, _DOC_LOGFONT p1);

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    internal static extern unsafe void* DeleteFormulaUtilString(FormulaUtilString* p0, uint p1);

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    internal static extern unsafe void* DeleteFormulaEvaluator(FormulaEvaluator* p0, uint p1);

    /// <summary>
    /// The InitMath property initialisers take the shared _MATH_PROPERTIES pointer first and then
    /// an element-specific struct. InitMathRunProps and InitMathDefaultProps are the exceptions and
    /// take one pointer only.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    internal static extern unsafe void InitMathRunProps(_MATH_RUN_PROP* p0);

    /// <summary>
    /// CalculateOMMLEquation and DrawOMMLEquation both take the engine and a _MATH_MAIN_STRUCT, and
    /// DrawOMMLEquationAsBitmap adds a uint.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    internal static extern unsafe int CalculateOMMLEquation(ltdrw.Engine* p0, _MATH_MAIN_STRUCT* p1);

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    internal static extern unsafe void InitMathFractionProps(_MATH_PROPERTIES* p0, _MATH_FRACTION_PROP* p1);

    /// <summary>
    /// L_FreeRegionSegments takes the same tagPOINT** and tagL_SEGMENTTYPE** pair that
    /// L_RegionToSegments receives.
    /// </summary>
    [System.Runtime.InteropServices.DllImport("Kernel.dll", EntryPoint = "L_FreeRegionSegments", SetLastError = true, CallingConvention = System.Runtime.InteropServices.CallingConvention.StdCall)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    internal static extern unsafe void L_FreeRegionSegments(tagPOINT** p0, tagL_SEGMENTTYPE** p1);

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    internal static extern unsafe void InitMathBoxProps(_MATH_PROPERTIES* p0, _MATH_BOX_PROP* p1);

    /// <summary>
    /// L_SegmentsToLines takes a tagPOINT buffer and a uint and fills a _L_SEGMENTLINES;
    /// L_FreeSegmentLines takes that same struct.
    /// </summary>
    [System.Runtime.InteropServices.DllImport("Kernel.dll", EntryPoint = "L_SegmentsToLines", SetLastError = true, CallingConvention = System.Runtime.InteropServices.CallingConvention.StdCall)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    internal static extern unsafe int L_SegmentsToLines(tagPOINT* p0, uint p1, _L_SEGMENTLINES* p2);

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    internal static extern unsafe void CopyUtf16ToTChar(char* p0, int p1, ushort p2);

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    internal static extern unsafe void InitControlProps(_MATH_PROPERTIES* p0, _MATH_CONTROL_PROP* p1);

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    internal static extern unsafe void InitMathMatrixProps(_MATH_PROPERTIES* p0, _MATH_MATRIX_PROP* p1);

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    internal static extern unsafe void InitMathBorderBoxProps(_MATH_PROPERTIES* p0, _MATH_BORDERBOX_PROP* p1);

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    internal static extern unsafe void InitMathAccentProps(_MATH_PROPERTIES* p0, _MATH_ACCENT_PROP* p1);

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    internal static extern unsafe void InitMathRadicalProps(_MATH_PROPERTIES* p0, _MATH_RADICAL_PROP* p1);

    /// <summary>
    /// L_GlobalFree returns an int status, unlike L_LocalFree, which returns void.
    /// </summary>
    [System.Runtime.InteropServices.DllImport("Kernel.dll", EntryPoint = "L_GlobalFree", SetLastError = true, CallingConvention = System.Runtime.InteropServices.CallingConvention.StdCall)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    internal static extern unsafe int L_GlobalFree(void* p0, int p1, char* p2);

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    internal static extern unsafe int DrawOMMLEquationAsBitmap(ltdrw.Engine* p0, _MATH_MAIN_STRUCT* p1, double p2, double p3, uint p4);

    /// <summary>
    /// FreeDrawFont and SetDrawFont both take an int pointer after the engine. SetDrawFont takes a
    /// tagLOGFONTW, the Windows font description with a wide face name, rather than a _DOC_LOGFONT.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    internal static extern unsafe void FreeDrawFont(ltdrw.Engine* p0, int p1, int* p2);

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    internal static extern unsafe void InitMathNAryProps(_MATH_PROPERTIES* p0, _MATH_NARY_PROP* p1);

    /// <summary>
    /// ConstructFormulaEvaluator takes storage p0 and an int pointer and returns a
    /// FormulaEvaluator*. EvaluateFormula and DeleteFormulaEvaluator take that pointer.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    internal static extern unsafe FormulaEvaluator* ConstructFormulaEvaluator(FormulaEvaluator* p0, int* p1);

    /// <summary>
    /// EvaluateFormula reads a FormulaUtilString and is handed the FormulaValue slot p2; its int
    /// result is the status.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    internal static extern unsafe int EvaluateFormula(FormulaEvaluator* p0, FormulaUtilString* p1, FormulaValue* p2);

    [System.Runtime.InteropServices.DllImport("Kernel.dll", EntryPoint = "L_FreeSegmentLines", SetLastError = true, CallingConvention = System.Runtime.InteropServices.CallingConvention.StdCall)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    internal static extern unsafe void L_FreeSegmentLines(_L_SEGMENTLINES* p0);

    /// <summary>
    /// L_CombineLeadRgn takes an output region slot p0, two regions and a uint, and returns an int
    /// status.
    /// </summary>
    [System.Runtime.InteropServices.DllImport("Kernel.dll", EntryPoint = "L_CombineLeadRgn", SetLastError = true, CallingConvention = System.Runtime.InteropServices.CallingConvention.StdCall)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    internal static extern unsafe int L_CombineLeadRgn(_LEADRGN** p0, _LEADRGN* p1, _LEADRGN* p2, uint p3);

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    internal static extern unsafe void InitMathFunctionProps(_MATH_PROPERTIES* p0, _MATH_MATHFUNCTION_PROP* p1);

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    internal static extern unsafe int SetDrawFont(ltdrw.Engine* p0, tagLOGFONTW* p1, int* p2);

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    internal static extern unsafe void InitMathBarProps(_MATH_PROPERTIES* p0, _MATH_BAR_PROP* p1);

    /// <summary>
    /// Reads a leading integer: "42abc" gives 42 and "abc" gives 0, the same result as "0", so zero
    /// alone does not mean failure.
    /// </summary>
    [System.Runtime.InteropServices.DllImport("ModuleImage", EntryPoint = "_wtoi", SetLastError = true, CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    internal static extern unsafe int _wtoi(char* p0);

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    internal static extern unsafe void InitMathGroupCharProps(_MATH_PROPERTIES* p0, _MATH_GROUPCHAR_PROP* p1);

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    internal static extern unsafe void InitMathLimitUpperProps(_MATH_PROPERTIES* p0, _MATH_LIMITUPPER_PROP* p1);

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    internal static extern unsafe void FreeMathElements(_MATH_ELEMENTS* p0);

    /// <summary>
    /// tagRECT is the Windows rectangle with int left, top, right and bottom, so fractional bounds
    /// cannot be expressed here.
    /// </summary>
    [System.Runtime.InteropServices.DllImport("Kernel.dll", EntryPoint = "L_CreateLeadRgnRect", SetLastError = true, CallingConvention = System.Runtime.InteropServices.CallingConvention.StdCall)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    internal static extern unsafe int L_CreateLeadRgnRect(_LEADRGN** p0, tagRECT* p1);

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    internal static extern unsafe void InitRunTextProps(_MATH_PROPERTIES* p0, _MATH_TEXT_RUN_PROP* p1);

    /// <summary>
    /// L_RegionToSegments takes two pointer slots and a uint*, the shape of outputs. Those slots
    /// are later handed to L_FreeRegionSegments.
    /// </summary>
    [System.Runtime.InteropServices.DllImport("Kernel.dll", EntryPoint = "L_RegionToSegments", SetLastError = true, CallingConvention = System.Runtime.InteropServices.CallingConvention.StdCall)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    internal static extern unsafe int L_RegionToSegments(_LEADRGN* p0, tagPOINT** p1, tagL_SEGMENTTYPE** p2, uint* p3);

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    internal static extern unsafe void InitMathPhantomProps(_MATH_PROPERTIES* p0, _MATH_PHANTOM_PROP* p1);

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    internal static extern unsafe void InitMathLimitLowerProps(_MATH_PROPERTIES* p0, _MATH_LIMITLOWER_PROP* p1);

    /// <summary>
    /// Copies p2 bytes from p1 to p0 correctly even when the ranges overlap, and returns p0. p2
    /// counts bytes, not elements, so copying ten chars needs p2 = 20.
    /// </summary>
    [System.Runtime.InteropServices.DllImport("ModuleImage", EntryPoint = "memmove", SetLastError = true, CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    internal static extern unsafe void* memmove(void* p0, void* p1, uint p2);

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    internal static extern unsafe void InitMathDelimiterProps(_MATH_PROPERTIES* p0, _MATH_DELIMITER_PROP* p1);

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    internal static extern unsafe void InitMathEqArrayProps(_MATH_PROPERTIES* p0, _MATH_EQUATIONARRAY_PROP* p1);

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    internal static extern unsafe int DrawOMMLEquation(ltdrw.Engine* p0, _MATH_MAIN_STRUCT* p1, double p2, double p3);

    [System.Runtime.InteropServices.DllImport("Kernel.dll", EntryPoint = "L_WinDeleteObject", SetLastError = true, CallingConvention = System.Runtime.InteropServices.CallingConvention.StdCall)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    internal static extern unsafe int L_WinDeleteObject(void* p0, int p1, char* p2);

    /// <summary>
    /// L_IntAccessBitmap takes an int pointer, and L_IntReleaseBitmap takes the bitmap back with
    /// two ints.
    /// </summary>
    [System.Runtime.InteropServices.DllImport("Kernel.dll", EntryPoint = "L_IntAccessBitmap", SetLastError = true, CallingConvention = System.Runtime.InteropServices.CallingConvention.StdCall)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    internal static extern unsafe int L_IntAccessBitmap(_BITMAPHANDLE* p0, int* p1);

    [System.Runtime.InteropServices.DllImport("Kernel.dll", EntryPoint = "L_IntReleaseBitmap", SetLastError = true, CallingConvention = System.Runtime.InteropServices.CallingConvention.StdCall)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    internal static extern unsafe int L_IntReleaseBitmap(_BITMAPHANDLE* p0, int p1, int p2);

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    internal static extern unsafe void InitMathDefaultProps(_MATH_PROPERTIES* p0);

    /// <summary>
    /// GetDrawOutlineTextMetrics is native and returns the engine's int. GetDrawTextMetrics is
    /// managed and always returns 1. Both fill an ltdrw.FontMetrics.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    internal static extern unsafe int GetDrawOutlineTextMetrics(ltdrw.Engine* p0, _DOC_LOGFONT* p1, ltdrw.FontMetrics* p2);

    /// <summary>
    /// Like wcschr, but returns the last occurrence of p1 rather than the first, or null when p1
    /// does not occur.
    /// </summary>
    [System.Runtime.InteropServices.DllImport("ModuleImage", EntryPoint = "wcsrchr", SetLastError = true, CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    internal static extern unsafe char* wcsrchr(char* p0, [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U2)] char p1);

    /// <summary>
    /// Nonzero for '0' through '9' and zero otherwise: '7' (55) gives nonzero and 'a' (97) gives 0.
    /// The argument must be EOF or fit in an unsigned char.
    /// </summary>
    [System.Runtime.InteropServices.DllImport("ModuleImage", EntryPoint = "isdigit", SetLastError = true, CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    internal static extern int isdigit(int p0);

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    internal static extern unsafe int AddDrawJustifyString(ltdrw.Engine* p0, GraphicsCell* p1, int p2, char* p3, int p4, _DOC_LOGFONT* p5, double p6, double p7, uint p8, uint p9, int p10, int p11, ltdrw.Alignment p12);

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    internal static extern unsafe int GetDrawStringPath(ltdrw.Engine* p0, _DOC_LOGFONT* p1, char* p2, int p3, int p4, int p5, DRAWTEXTALIGN p6, DRAWTEXTALIGN p7, int p8, _DRAWSTRINGPATH* p9);

    /// <summary>
    /// AddDrawTextToCell and AddDrawHyperlinkToCell take a GraphicsCell after the engine, followed
    /// by the same text, count and font arguments as their non-cell forms.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    internal static extern unsafe int AddDrawTextToCell(ltdrw.Engine* p0, GraphicsCell* p1, char* p2, int p3, _DOC_LOGFONT* p4, double p5, double p6, double p7, double p8, uint p9, uint p10, ltdrw.Alignment p11, ltdrw.Alignment p12);

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    internal static extern unsafe int AddDrawHyperlink(ltdrw.Engine* p0, char* p1, int p2, _DOC_LOGFONT* p3, double p4, double p5, double p6, double p7, uint p8, uint p9, ltdrw.Alignment p10);

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    internal static extern unsafe int GetDrawABCWidths(ltdrw.Engine* p0, uint p1, uint p2, _DOC_LOGFONT* p3, ltdrw.CharWidthInfo* p4, int p5);

    /// <summary>
    /// FreeDrawStringPath takes the _DRAWSTRINGPATH that GetDrawStringPath fills and
    /// AddDrawStringPath draws.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    internal static extern unsafe void FreeDrawStringPath(ltdrw.Engine* p0, _DRAWSTRINGPATH* p1);

    /// <summary>
    /// Maps a lowercase letter to uppercase and leaves any other value unchanged: 'a' (97) becomes
    /// 'A' (65), and '5' stays '5'.
    /// </summary>
    [System.Runtime.InteropServices.DllImport("ModuleImage", EntryPoint = "toupper", SetLastError = true, CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    internal static extern int toupper(int p0);

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    internal static extern unsafe int AddDrawHyperlinkToCell(ltdrw.Engine* p0, GraphicsCell* p1, char* p2, int p3, _DOC_LOGFONT* p4, double p5, double p6, double p7, double p8, uint p9, uint p10, ltdrw.Alignment p11);

    /// <summary>
    /// The height, ascent and descent of the font p1, into p2.
    /// </summary>
    internal static unsafe int GetDrawTextMetrics(ltdrw.Engine* p0, _DOC_LOGFONT* p1, ltdrw.FontMetrics* p2)
    {
        // TextMetrics writes into p2 and its result is not captured, so only the contents of p2
        // carry information back.
        p0->TextMetrics(p1, p2);
        // Always 1, matching GetDrawTextExtent; this return never reports failure.
        return 1;
    }

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    internal static extern unsafe int AddDrawStringPath(ltdrw.Engine* p0, _DRAWSTRINGPATH* p1, uint p2, int p3, uint p4, uint p5, uint p6, uint p7);

    /// <summary>
    /// _EXCEPTION_POINTERS is the Windows structure that pairs an exception record with the
    /// processor context at the point of the exception.
    /// </summary>
    [System.Runtime.InteropServices.DllImport("ModuleImage", EntryPoint = "__FrameUnwindFilter", SetLastError = true, CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    internal static extern unsafe int __FrameUnwindFilter(_EXCEPTION_POINTERS* p0);

    /// <summary>
    /// Calls the terminate handler, which by default calls abort, so control does not return.
    /// </summary>
    [System.Runtime.InteropServices.DllImport("ModuleImage", EntryPoint = "terminate", SetLastError = true, CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    internal static extern void terminate();

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    internal static extern unsafe void* _getFiberPtrId();

    /// <summary>
    /// Runs the registered atexit handlers and flushes streams without ending the process.
    /// </summary>
    [System.Runtime.InteropServices.DllImport("ModuleImage", EntryPoint = "_cexit", SetLastError = true, CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    internal static extern void _cexit();

    /// <summary>
    /// Suspends the calling thread for at least p0 milliseconds. With p0 = 0, the thread gives up
    /// the rest of its time slice to other threads ready to run.
    /// </summary>
    [System.Runtime.InteropServices.DllImport("KERNEL32.dll", EntryPoint = "Sleep", SetLastError = true, CallingConvention = System.Runtime.InteropServices.CallingConvention.StdCall)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    internal static extern void Sleep(uint p0);

    /// <summary>
    /// Ends the process abnormally without running atexit handlers.
    /// </summary>
    [System.Runtime.InteropServices.DllImport("ModuleImage", EntryPoint = "abort", SetLastError = true, CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    internal static extern void abort();

    /// <summary>
    /// Sets the value that the runtime's stack buffer-overrun check compares on function return,
    /// and returns nothing.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    internal static extern unsafe void __security_init_cookie();
}
