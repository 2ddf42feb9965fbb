/*
 * Declares the static state and the unmanaged entry points that the rest of Module1 uses to reach
 * native code. The entry points cover C runtime string, math, random and memory routines, Win32
 * calls, C++ exception-runtime helpers, a 2D matrix API, a drawing engine built on ltdrw types,
 * bitmap operations and a reader-writer lock. Every member is either a static field or a static
 * extern method, so the class holds no instance state. Imports with DllImport are bound as DLL
 * exports using the stated calling convention. Imports marked only MethodImplOptions.Unmanaged
 * bind to unmanaged code inside the module. Native objects such as engines, pens, brushes, paths,
 * bitmaps, files and locks travel as raw pointers that the caller must keep and release.
 */
using System;
using System.Diagnostics.CodeAnalysis;
using System.Runtime.CompilerServices;
using System.Runtime.ConstrainedExecution;
using System.Runtime.InteropServices;
using System.Security;

internal partial class Module1
{
    #region Fields

    /// <summary>
    /// FixedAddressValueType keeps this static's storage at one address for its whole lifetime, so
    /// unmanaged code and raw pointers can refer to it without the garbage collector moving it.
    /// Every field in this region carries the attribute for that reason, so none of them should
    /// lose it while native code may still hold its address.
    /// </summary>
    [FixedAddressValueType]
    internal static g.Progress vtableInitProgress;

    /// <summary>
    /// Plain int counter shared by all threads through static storage. Any read-modify-write from
    /// more than one thread needs Interlocked, or two concurrent increments can leave it one short.
    /// </summary>
    [FixedAddressValueType]
    internal static int initializedCount;

    [FixedAddressValueType]
    internal static g.Progress nativeInitProgress;

    /// <summary>
    /// Kept apart from initializedCount. Because the two are separate fields, comparing them takes
    /// two reads, and those reads are not atomic as a pair.
    /// </summary>
    [FixedAddressValueType]
    internal static int uninitializedCount;

    [FixedAddressValueType]
    internal static g.Progress perProcessInitProgress;

    /// <summary>
    /// A managed bool occupies one byte, unlike the four-byte Win32 BOOL. Any native code that
    /// reads this field by its fixed address must treat it as a single byte.
    /// </summary>
    [FixedAddressValueType]
    internal static bool isDefaultDomain;

    [FixedAddressValueType]
    internal static g.Progress perAppDomainInitProgress;

    /// <summary>
    /// Pointer to a slot that holds a function pointer taking no arguments and returning nothing.
    /// Subtracting two delegate*&lt;void&gt;* values in C# gives an element count, not a byte
    /// count: two such pointers 16 bytes apart on x86 differ by 4.
    /// </summary>
    [FixedAddressValueType]
    internal static unsafe delegate*<void>* __onexitend_app_domain;

    /// <summary>
    /// Untyped pointer, so the declaration does not say what object it addresses. Code that uses it
    /// must cast it to the right native type itself.
    /// </summary>
    [FixedAddressValueType]
    internal static unsafe void* atExitLock;

    /// <summary>
    /// Signed int reference count. It has the same threading caveat as the counters above:
    /// concurrent updates need Interlocked.
    /// </summary>
    [FixedAddressValueType]
    internal static int atExitLockRefCount;

    /// <summary>
    /// Unsigned 32-bit size. Subtracting from it below zero wraps to 4294967295 instead of going
    /// negative, so a decrement needs a guard against zero.
    /// </summary>
    [FixedAddressValueType]
    internal static uint __exit_list_size_app_domain;

    /// <summary>
    /// Same element type as __onexitend_app_domain, so pointer arithmetic between the two yields
    /// entry counts directly.
    /// </summary>
    [FixedAddressValueType]
    internal static unsafe delegate*<void>* __onexitbegin_app_domain;

    #endregion

    #region Methods

    /// <summary>
    /// Win32 DecodePointer reverses EncodePointer using the same per-process secret. Only a value
    /// produced by EncodePointer in this process decodes to a usable address. The reliability
    /// contract declares that the call succeeds and does not corrupt state, which allows it inside
    /// a constrained execution region.
    /// </summary>
    [DllImport("KERNEL32.dll", EntryPoint = "DecodePointer"), ReliabilityContract(Consistency.WillNotCorruptState, Cer.Success), SecurityCritical, SuppressUnmanagedCodeSecurity]
    public unsafe static extern void* DecodePointer(void* _Ptr);

    /// <summary>
    /// Returns the pointer scrambled with a per-process secret. The result must not be dereferenced
    /// or called; it has to pass through DecodePointer first.
    /// </summary>
    [DllImport("KERNEL32.dll", EntryPoint = "EncodePointer"), ReliabilityContract(Consistency.WillNotCorruptState, Cer.Success), SecurityCritical, SuppressUnmanagedCodeSecurity]
    public unsafe static extern void* EncodePointer(void* _Ptr);

    /// <summary>
    /// SetLastError = true makes the runtime save the thread's last Win32 error right after the
    /// call. Marshal.GetLastWin32Error then returns this call's error rather than one overwritten
    /// by later runtime work. Every import declared this way behaves the same.
    /// </summary>
    [MethodImpl(MethodImplOptions.Unmanaged), SuppressUnmanagedCodeSecurity, DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = CallingConvention.StdCall)]
    internal unsafe static extern char* L_IntGetResourceDirectory(L_LEADResourceDirectory p0);

    /// <summary>
    /// The matrix getters return one element per call. Six calls (M11, M12, M21, M22, OffsetX,
    /// OffsetY) recover the same number of values that L_Matrix_Set accepts.
    /// </summary>
    [MethodImpl(MethodImplOptions.Unmanaged), SuppressUnmanagedCodeSecurity, DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = CallingConvention.StdCall)]
    internal unsafe static extern double L_Matrix_GetM21(L_MATRIX* p0);

    /// <summary>
    /// StdCall means the callee pops its own arguments. On x86, a convention that differs from the
    /// native export unbalances the stack after the call, so the convention stated on each import
    /// must match.
    /// </summary>
    [MethodImpl(MethodImplOptions.Unmanaged), SuppressUnmanagedCodeSecurity, DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = CallingConvention.StdCall)]
    internal unsafe static extern void L_LocalFree(void* p0, int p1, char* p2);

    /// <summary>
    /// With no DllImport, MethodImplOptions.Unmanaged marks the body as native code reached through
    /// the method's own metadata instead of a DLL export lookup. PreserveSig keeps the int return
    /// as a raw value rather than turning it into an exception, so callers must inspect it
    /// themselves.
    /// </summary>
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig), SuppressUnmanagedCodeSecurity]
    internal unsafe static extern int AddDrawLine(ltdrw.Engine* p0, ltdrw.Pen* p1, double p2, double p3, double p4, double p5);

    /// <summary>
    /// CRT secure copy: p1 is the destination capacity in characters including the terminator, and
    /// p3 is the most characters to take from p2. With capacity 4, source "hello" and a limit of 3,
    /// it writes "hel" plus a terminator and returns 0. Cdecl means the caller pops the arguments,
    /// as the C runtime expects.
    /// </summary>
    [MethodImpl(MethodImplOptions.Unmanaged), SuppressUnmanagedCodeSecurity, DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
    internal unsafe static extern int wcsncpy_s(char* p0, uint p1, char* p2, uint p3);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig), SuppressUnmanagedCodeSecurity]
    internal unsafe static extern int AddDrawRectangle(ltdrw.Engine* p0, ltdrw.Pen* p1, ltdrw.Brush* p2, double p3, double p4, double p5, double p6);

    [MethodImpl(MethodImplOptions.Unmanaged), SuppressUnmanagedCodeSecurity, DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = CallingConvention.StdCall)]
    internal unsafe static extern double L_Matrix_GetOffsetY(L_MATRIX* p0);

    /// <summary>
    /// Win32 GetDateFormatW takes the locale, flags, date, format and output buffer with its size
    /// in characters. It returns the characters written including the terminator, or 0 on failure.
    /// When p5 is 0, it writes nothing and returns the size required instead.
    /// </summary>
    [MethodImpl(MethodImplOptions.Unmanaged), SuppressUnmanagedCodeSecurity, DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = CallingConvention.StdCall)]
    internal unsafe static extern int GetDateFormatW(uint p0, uint p1, _SYSTEMTIME* p2, char* p3, char* p4, int p5);

    /// <summary>
    /// Points travel by pointer, so a managed array passed here must stay pinned with fixed for the
    /// whole call. Otherwise the collector may move it while native code is still reading it.
    /// </summary>
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig), SuppressUnmanagedCodeSecurity]
    internal unsafe static extern int AddDrawPolygon(ltdrw.Engine* p0, ltdrw.Pen* p1, ltdrw.Brush* p2, L_POINTD* p3, int p4, int p5);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig), SuppressUnmanagedCodeSecurity]
    internal unsafe static extern ltdrw.Brush* SetDrawBrush(ltdrw.Engine* p0, uint p1, uint p2, uint p3, ltdrw.Brush** p4);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig), SuppressUnmanagedCodeSecurity]
    internal unsafe static extern ltdrw.Pen* SetDrawPen(ltdrw.Engine* p0, uint p1, uint p2, double p3, ltdrw.Pen** p4, ay* p5);

    [MethodImpl(MethodImplOptions.Unmanaged), SuppressUnmanagedCodeSecurity, DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = CallingConvention.StdCall)]
    internal unsafe static extern void L_Matrix_RotateAt(L_MATRIX* p0, double p1, double p2, double p3);

    /// <summary>
    /// Takes no arguments and returns an int. Like the other C++ exception-runtime helpers here, it
    /// uses Cdecl.
    /// </summary>
    [MethodImpl(MethodImplOptions.Unmanaged), SuppressUnmanagedCodeSecurity, DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
    internal static extern int __CxxQueryExceptionSize();

    /// <summary>
    /// Translation and scaling each come in a plain and a Prepend variant, and the two differ only
    /// in the order of composition. Matrix products do not commute: with a scale of 2 and a
    /// translation of 10 on x, the point x=0 ends at 10 or at 20 depending on which step applies
    /// first.
    /// </summary>
    [MethodImpl(MethodImplOptions.Unmanaged), SuppressUnmanagedCodeSecurity, DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = CallingConvention.StdCall)]
    internal unsafe static extern void L_Matrix_Translate(L_MATRIX* p0, double p1, double p2);

    /// <summary>
    /// Takes a command, a 64-bit input and a pointer for a 64-bit result. ulong stays 64 bits even
    /// on x86, where the uint sizes used elsewhere are 32 bits.
    /// </summary>
    [MethodImpl(MethodImplOptions.Unmanaged), SuppressUnmanagedCodeSecurity, DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = CallingConvention.StdCall)]
    internal unsafe static extern int L_ManageMemory(L_MEMORY_COMMAND p0, ulong p1, ulong* p2);

    /// <summary>
    /// C wcsstr returns a pointer into p0 at the first match, or null when there is none. An empty
    /// p1 returns p0 itself. The result is only valid while p0's buffer is alive and pinned.
    /// </summary>
    [MethodImpl(MethodImplOptions.Unmanaged), SuppressUnmanagedCodeSecurity, DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
    internal unsafe static extern char* wcsstr(char* p0, char* p1);

    /// <summary>
    /// Takes the exception-runtime helpers' untyped pointers, so the marshaller checks nothing and
    /// the caller must pass exactly what the native side expects.
    /// </summary>
    [MethodImpl(MethodImplOptions.Unmanaged), SuppressUnmanagedCodeSecurity, DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
    internal unsafe static extern int __CxxDetectRethrow(void* p0);

    [MethodImpl(MethodImplOptions.Unmanaged), SuppressUnmanagedCodeSecurity, DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
    internal unsafe static extern void __CxxUnregisterExceptionObject(void* p0, int p1);

    /// <summary>
    /// MarshalAs U2 sends the char as a 16-bit unsigned value, matching wchar_t on Windows.
    /// Searching for '\0' returns a pointer to the terminator rather than null.
    /// </summary>
    [MethodImpl(MethodImplOptions.Unmanaged), SuppressUnmanagedCodeSecurity, DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
    internal unsafe static extern char* wcschr(char* p0, [MarshalAs(UnmanagedType.U2)] char p1);

    [MethodImpl(MethodImplOptions.Unmanaged), SuppressUnmanagedCodeSecurity, DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = CallingConvention.StdCall)]
    internal unsafe static extern double L_Matrix_GetM12(L_MATRIX* p0);

    [MethodImpl(MethodImplOptions.Unmanaged), SuppressUnmanagedCodeSecurity, DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = CallingConvention.StdCall)]
    internal unsafe static extern double L_Matrix_GetM11(L_MATRIX* p0);

    /// <summary>
    /// Works as an exception filter, so its int result is the filter's verdict. In SEH that verdict
    /// is one of 1 (handle), 0 (continue search) or -1 (continue execution).
    /// </summary>
    [MethodImpl(MethodImplOptions.Unmanaged), SuppressUnmanagedCodeSecurity, DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
    internal unsafe static extern int __CxxExceptionFilter(void* p0, void* p1, int p2, void* p3);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig), SuppressUnmanagedCodeSecurity]
    internal unsafe static extern int AddDrawText(ltdrw.Engine* p0, char* p1, int p2, _DOC_LOGFONT* p3, double p4, double p5, double p6, double p7, uint p8, uint p9, ltdrw.Alignment p10, ltdrw.Alignment p11);

    [MethodImpl(MethodImplOptions.Unmanaged), SuppressUnmanagedCodeSecurity, DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = CallingConvention.StdCall)]
    internal unsafe static extern void* L_LocalRealloc(void* p0, uint p1, int p2, char* p3);

    /// <summary>
    /// Takes the engine together with both the brush and a ltdrw.Brush**, the same pointer types
    /// that SetDrawBrush uses. The engine passed here should therefore be the one the brush was set
    /// on.
    /// </summary>
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig), SuppressUnmanagedCodeSecurity]
    internal unsafe static extern void FreeDrawBrush(ltdrw.Engine* p0, ltdrw.Brush* p1, ltdrw.Brush** p2);

    /// <summary>
    /// C wcstok_s writes terminators into p0, so p0 must be a writable buffer. It keeps its
    /// position in *p2: the first call passes the string, and later calls pass null with the same
    /// p2 to get the next token, ending with null. For "a,,b" with delimiter ",", the tokens are
    /// "a" and "b", because empty fields are skipped.
    /// </summary>
    [MethodImpl(MethodImplOptions.Unmanaged), SuppressUnmanagedCodeSecurity, DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
    internal unsafe static extern char* wcstok_s(char* p0, char* p1, char** p2);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig), SuppressUnmanagedCodeSecurity]
    internal unsafe static extern void delete(void* p0, uint p1);

    [MethodImpl(MethodImplOptions.Unmanaged), SuppressUnmanagedCodeSecurity, DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = CallingConvention.StdCall)]
    internal unsafe static extern void* L_LocalAllocInit(uint p0, uint p1, int p2, char* p3);

    /// <summary>
    /// p1 is the capacity of the whole destination buffer, not the space left in it. If the buffer
    /// of 5 already holds "ab", appending "cde" needs 2+3+1 = 6 characters, so the call fails, sets
    /// the destination to empty and returns nonzero.
    /// </summary>
    [MethodImpl(MethodImplOptions.Unmanaged), SuppressUnmanagedCodeSecurity, DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
    internal unsafe static extern int wcscat_s(char* p0, uint p1, char* p2);

    /// <summary>
    /// Copies one __std_exception_data into another. Each copy should later reach
    /// __std_exception_destroy so that any message string it owns is freed exactly once.
    /// </summary>
    [MethodImpl(MethodImplOptions.Unmanaged), SuppressUnmanagedCodeSecurity, DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
    internal unsafe static extern void __std_exception_copy(__std_exception_data* p0, __std_exception_data* p1);

    /// <summary>
    /// The copy needs the source length plus a terminator to fit in p1. Copying "hello" into a
    /// capacity of 5 fails because 6 characters are needed; the destination becomes empty and a
    /// nonzero code is returned.
    /// </summary>
    [MethodImpl(MethodImplOptions.Unmanaged), SuppressUnmanagedCodeSecurity, DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
    internal unsafe static extern int wcscpy_s(char* p0, uint p1, char* p2);

    /// <summary>
    /// C _wtof skips leading whitespace and stops at the first character that cannot continue a
    /// number, so "3.5px" yields 3.5. Input with no number yields 0.0, which cannot be told apart
    /// from a real "0".
    /// </summary>
    [MethodImpl(MethodImplOptions.Unmanaged), SuppressUnmanagedCodeSecurity, DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
    internal unsafe static extern double _wtof(char* p0);

    /// <summary>
    /// Appends at most p3 characters of p2, but p1 is still the full buffer capacity. As with
    /// wcscat_s, an overflow empties the destination instead of truncating it.
    /// </summary>
    [MethodImpl(MethodImplOptions.Unmanaged), SuppressUnmanagedCodeSecurity, DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
    internal unsafe static extern int wcsncat_s(char* p0, uint p1, char* p2, uint p3);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig), SuppressUnmanagedCodeSecurity]
    internal unsafe static extern int AddDrawEllipse(ltdrw.Engine* p0, ltdrw.Pen* p1, ltdrw.Brush* p2, double p3, double p4, double p5, double p6);

    /// <summary>
    /// Overwrites all six elements in one call, replacing whatever transform was there; it does not
    /// compose with the existing one.
    /// </summary>
    [MethodImpl(MethodImplOptions.Unmanaged), SuppressUnmanagedCodeSecurity, DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = CallingConvention.StdCall)]
    internal unsafe static extern void L_Matrix_Set(L_MATRIX* p0, double p1, double p2, double p3, double p4, double p5, double p6);

    [MethodImpl(MethodImplOptions.Unmanaged), SuppressUnmanagedCodeSecurity, DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = CallingConvention.StdCall)]
    internal unsafe static extern double L_Matrix_GetOffsetX(L_MATRIX* p0);

    /// <summary>
    /// Returns a negative, zero or positive int, comparing without regard to case. "Sheet1" and
    /// "SHEET1" compare as 0, so only the sign of the result is meaningful.
    /// </summary>
    [MethodImpl(MethodImplOptions.Unmanaged), SuppressUnmanagedCodeSecurity, DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
    internal unsafe static extern int _wcsicmp(char* p0, char* p1);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig), SuppressUnmanagedCodeSecurity]
    internal unsafe static extern void FreeDrawPen(ltdrw.Engine* p0, ltdrw.Pen* p1, ltdrw.Pen** p2);

    /// <summary>
    /// Returns an int and takes two untyped pointers. __CxxUnregisterExceptionObject takes a
    /// pointer and an int.
    /// </summary>
    [MethodImpl(MethodImplOptions.Unmanaged), SuppressUnmanagedCodeSecurity, DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
    internal unsafe static extern int __CxxRegisterExceptionObject(void* p0, void* p1);

    [MethodImpl(MethodImplOptions.Unmanaged), SuppressUnmanagedCodeSecurity, DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = CallingConvention.StdCall)]
    internal unsafe static extern double L_Matrix_GetM22(L_MATRIX* p0);

    /// <summary>
    /// Returns nothing, so the transformed point can only come back by being written through p1.
    /// The point passed in is therefore changed in place.
    /// </summary>
    [MethodImpl(MethodImplOptions.Unmanaged), SuppressUnmanagedCodeSecurity, DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = CallingConvention.StdCall)]
    internal unsafe static extern void L_Matrix_TransformPoint(L_MATRIX* p0, L_POINTD* p1);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig), SuppressUnmanagedCodeSecurity]
    internal unsafe static extern int GetDrawTextExtent(ltdrw.Engine* p0, char* p1, int p2, _DOC_LOGFONT* p3, L_POINTD* p4);

    /// <summary>
    /// Array form of sized delete: p1 must match the size originally requested from newArray.
    /// </summary>
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig), SuppressUnmanagedCodeSecurity]
    internal unsafe static extern void deleteArray(void* p0, uint p1);

    [MethodImpl(MethodImplOptions.Unmanaged), SuppressUnmanagedCodeSecurity, DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
    internal unsafe static extern void __std_exception_destroy(__std_exception_data* p0);

    [MethodImpl(MethodImplOptions.Unmanaged), SuppressUnmanagedCodeSecurity, DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = CallingConvention.StdCall)]
    internal unsafe static extern void L_ResourceRemove(RESOURCE_TYPE p0, void* p1, int p2, char* p3);

    [MethodImpl(MethodImplOptions.Unmanaged), SuppressUnmanagedCodeSecurity, DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = CallingConvention.StdCall)]
    internal unsafe static extern void L_ResourceAdd(RESOURCE_TYPE p0, void* p1, int p2, char* p3);

    /// <summary>
    /// Takes std.nothrow_t, the C++ nothrow form, which returns null on failure instead of
    /// throwing. The result must be checked for null before use.
    /// </summary>
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig), SuppressUnmanagedCodeSecurity]
    internal unsafe static extern void* newArray(uint p0, std.nothrow_t* p1);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig), SuppressUnmanagedCodeSecurity]
    internal unsafe static extern void delete(void* p0, std.nothrow_t* p1);

    /// <summary>
    /// Win32 GetSysColor returns a COLORREF packed as 0x00BBGGRR. Pure red is 0x000000FF, not
    /// 0xFF0000, so the channels must be unpacked in that order.
    /// </summary>
    [MethodImpl(MethodImplOptions.Unmanaged), SuppressUnmanagedCodeSecurity, DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = CallingConvention.StdCall)]
    internal static extern uint GetSysColor(int p0);

    /// <summary>
    /// The @ prefix lets the C# keyword new serve as a method name. This overload is also the
    /// nothrow form, so it can return null.
    /// </summary>
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig), SuppressUnmanagedCodeSecurity]
    internal unsafe static extern void* @new(uint p0, std.nothrow_t* p1);

    /// <summary>
    /// NaN is unequal even to itself, so an equality test cannot detect it. A nonzero result here
    /// marks NaN.
    /// </summary>
    [MethodImpl(MethodImplOptions.Unmanaged), SuppressUnmanagedCodeSecurity, DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
    internal static extern int _isnan(double p0);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig), SuppressUnmanagedCodeSecurity]
    internal unsafe static extern void deleteArray(void* p0, std.nothrow_t* p1);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig), SuppressUnmanagedCodeSecurity]
    internal unsafe static extern void deleteArray(void* p0);

    /// <summary>
    /// This CRT routine reports an invalid parameter and never returns to its caller.
    /// </summary>
    [MethodImpl(MethodImplOptions.Unmanaged), SuppressUnmanagedCodeSecurity, DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
    internal static extern void _invalid_parameter_noinfo_noreturn();

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig), SuppressUnmanagedCodeSecurity]
    internal unsafe static extern void* @new(uint p0);

    /// <summary>
    /// Also a NaN test, returning int through StdCall where _isnan uses Cdecl.
    /// </summary>
    [MethodImpl(MethodImplOptions.Unmanaged), SuppressUnmanagedCodeSecurity, DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = CallingConvention.StdCall)]
    internal static extern int L_Double_IsNaN(double p0);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig), SuppressUnmanagedCodeSecurity]
    internal unsafe static extern XlsxWindows.MYDATA* ConstructMyData(XlsxWindows.MYDATA* p0, int* p1);

    [MethodImpl(MethodImplOptions.Unmanaged), SuppressUnmanagedCodeSecurity, DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = CallingConvention.StdCall)]
    internal unsafe static extern int L_DeleteTempFile(char* p0);

    [MethodImpl(MethodImplOptions.Unmanaged), SuppressUnmanagedCodeSecurity, DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = CallingConvention.StdCall)]
    internal unsafe static extern L_HFILE__* L_RedirectedOpen(char* p0, int p1, int p2);

    /// <summary>
    /// Raises a native C++ exception described by the throw-info record p1. Control does not come
    /// back to the caller normally.
    /// </summary>
    [MethodImpl(MethodImplOptions.Unmanaged), SuppressUnmanagedCodeSecurity, DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = CallingConvention.StdCall)]
    internal unsafe static extern void _CxxThrowException(void* p0, _s__ThrowInfo* p1);

    /// <summary>
    /// Returns an int, while the created engine arrives through p1. The engine pointer is only
    /// usable after checking that int.
    /// </summary>
    [MethodImpl(MethodImplOptions.Unmanaged), SuppressUnmanagedCodeSecurity, DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = CallingConvention.StdCall)]
    internal unsafe static extern int L_Drw_Create(ltdrw.EngineType p0, ltdrw.Engine** p1);

    [MethodImpl(MethodImplOptions.Unmanaged), SuppressUnmanagedCodeSecurity, DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = CallingConvention.StdCall)]
    internal unsafe static extern int L_Drw_Destroy(ltdrw.Engine* p0);

    [MethodImpl(MethodImplOptions.Unmanaged), SuppressUnmanagedCodeSecurity, DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = CallingConvention.StdCall)]
    internal static extern ltdrw.EngineType L_Drw_GetDefaultEngine();

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig), SuppressUnmanagedCodeSecurity]
    internal unsafe static extern int GetFileFormatInfo(L_HFILE__* p0, int* p1, int* p2);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig), SuppressUnmanagedCodeSecurity]
    internal unsafe static extern int LoadFileInfo(char* p0, L_HFILE__* p1, OFFICE_FORMAT_CONSTANTS p2, _FILEDECRYPTOPTIONS* p3, _INFOLOADSTATE* p4, _INFODISPATCH* p5, char* p6);

    /// <summary>
    /// Takes the L_HFILE__* returned by L_RedirectedOpen. Each opened handle must be closed once,
    /// and the pointer is not usable afterward.
    /// </summary>
    [MethodImpl(MethodImplOptions.Unmanaged), SuppressUnmanagedCodeSecurity, DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = CallingConvention.StdCall)]
    internal unsafe static extern int L_RedirectedClose(L_HFILE__* p0);

    /// <summary>
    /// Returns a CReaderWriterLock* and takes a caller-supplied CReaderWriterLock* plus an int*.
    /// DestroyReaderWriterLock takes the same pointer type.
    /// </summary>
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig), SuppressUnmanagedCodeSecurity]
    internal unsafe static extern CReaderWriterLock* ConstructReaderWriterLock(CReaderWriterLock* p0, int* p1);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig), SuppressUnmanagedCodeSecurity]
    internal unsafe static extern void DestroyReaderWriterLock(CReaderWriterLock* p0);

    /// <summary>
    /// Each acquire must be matched by the release of the same kind on the same lock. A writer
    /// acquire left unreleased blocks every later reader and writer.
    /// </summary>
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig), SuppressUnmanagedCodeSecurity]
    internal unsafe static extern int AcquireReaderLock(CReaderWriterLock* p0);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig), SuppressUnmanagedCodeSecurity]
    internal unsafe static extern int AcquireWriterLock(CReaderWriterLock* p0);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig), SuppressUnmanagedCodeSecurity]
    internal unsafe static extern void ReleaseReaderLock(CReaderWriterLock* p0);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig), SuppressUnmanagedCodeSecurity]
    internal unsafe static extern void ReleaseWriterLock(CReaderWriterLock* p0);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig), SuppressUnmanagedCodeSecurity]
    internal unsafe static extern void CopyString(char* p0, uint p1, char* p2);

    /// <summary>
    /// C round sends halves away from zero: 2.5 becomes 3 and -2.5 becomes -3, unlike Math.Round's
    /// default banker's rounding, which gives 2 for 2.5.
    /// </summary>
    [MethodImpl(MethodImplOptions.Unmanaged), SuppressUnmanagedCodeSecurity, DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
    internal static extern double round(double p0);

    /// <summary>
    /// Returns seconds since the Unix epoch as a 64-bit value and also stores it through p0 when p0
    /// is not null.
    /// </summary>
    [MethodImpl(MethodImplOptions.Unmanaged), SuppressUnmanagedCodeSecurity, DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
    internal unsafe static extern long _time64(long* p0);

    /// <summary>
    /// Yields 0 to RAND_MAX, which is 32767 in the Microsoft C runtime, so rand() % 6 gives 0 to 5.
    /// The sequence is fully determined by the last srand seed.
    /// </summary>
    [MethodImpl(MethodImplOptions.Unmanaged), SuppressUnmanagedCodeSecurity, DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
    internal static extern int rand();

    /// <summary>
    /// sbyte* carries an 8-bit, narrow string, unlike the char* parameters elsewhere, which are
    /// UTF-16. A managed string must be converted to bytes before it is passed.
    /// </summary>
    [MethodImpl(MethodImplOptions.Unmanaged), SuppressUnmanagedCodeSecurity, DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
    internal unsafe static extern void ReportMessage(sbyte* p0);

    /// <summary>
    /// The same seed always reproduces the same rand sequence. Seeding from _time64 truncated to
    /// uint gives a different sequence for each second.
    /// </summary>
    [MethodImpl(MethodImplOptions.Unmanaged), SuppressUnmanagedCodeSecurity, DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
    internal static extern void srand(uint p0);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig), SuppressUnmanagedCodeSecurity]
    internal unsafe static extern void LockLibrary(_RTL_CRITICAL_SECTION* p0, int* p1, L_LIBTYPE p2);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig), SuppressUnmanagedCodeSecurity]
    internal unsafe static extern void InitEngine(ltdrw.Engine* p0);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig), SuppressUnmanagedCodeSecurity]
    internal unsafe static extern void SetDrawClipPath(ltdrw.Engine* p0, ltdrw.GraphicsPath* p1, DRAWCOMBINEMODE p2);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig), SuppressUnmanagedCodeSecurity]
    internal unsafe static extern int AddDrawBezierToPath(ltdrw.Engine* p0, ltdrw.GraphicsPath* p1, L_POINTD* p2, int p3);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig), SuppressUnmanagedCodeSecurity]
    internal unsafe static extern int StrokeAndFillDrawPath(ltdrw.Engine* p0, ltdrw.GraphicsPath* p1, ltdrw.Pen* p2, ltdrw.Brush* p3);

    [MethodImpl(MethodImplOptions.Unmanaged), SuppressUnmanagedCodeSecurity, DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = CallingConvention.StdCall)]
    internal unsafe static extern int L_GrayScaleBitmap(_BITMAPHANDLE* p0, int p1);

    [MethodImpl(MethodImplOptions.Unmanaged), SuppressUnmanagedCodeSecurity, DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = CallingConvention.StdCall)]
    internal unsafe static extern int L_FlipBitmap(_BITMAPHANDLE* p0);

    [MethodImpl(MethodImplOptions.Unmanaged), SuppressUnmanagedCodeSecurity, DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = CallingConvention.StdCall)]
    internal unsafe static extern int L_ReverseBitmap(_BITMAPHANDLE* p0);

    [MethodImpl(MethodImplOptions.Unmanaged), SuppressUnmanagedCodeSecurity, DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = CallingConvention.StdCall)]
    internal unsafe static extern int L_ContBrightIntBitmap(_BITMAPHANDLE* p0, int p1, int p2, int p3, uint p4);

    /// <summary>
    /// Takes the bitmap by pointer. Once the call returns, that pointer should not be passed to any
    /// other bitmap function.
    /// </summary>
    [MethodImpl(MethodImplOptions.Unmanaged), SuppressUnmanagedCodeSecurity, DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = CallingConvention.StdCall)]
    internal unsafe static extern void L_FreeBitmap(_BITMAPHANDLE* p0);

    /// <summary>
    /// Like L_Drw_Create, it delivers the engine through p1 and returns an int, here building the
    /// engine over an existing bitmap p2.
    /// </summary>
    [MethodImpl(MethodImplOptions.Unmanaged), SuppressUnmanagedCodeSecurity, DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = CallingConvention.StdCall)]
    internal unsafe static extern int L_Drw_FromBitmap(ltdrw.EngineType p0, ltdrw.Engine** p1, _BITMAPHANDLE* p2);

    [MethodImpl(MethodImplOptions.Unmanaged), SuppressUnmanagedCodeSecurity, DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = CallingConvention.StdCall)]
    internal unsafe static extern int L_GetBitmapColorCount(_BITMAPHANDLE* p0, uint* p1, uint p2);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig), SuppressUnmanagedCodeSecurity]
    internal unsafe static extern int DrawMLShape(char* p0, L_RECTD p1, ltdrw.Engine* p2, ltdrw.Brush* p3, ltdrw.Pen* p4, int* p5, int p6, int p7, float p8);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig), SuppressUnmanagedCodeSecurity]
    internal unsafe static extern int FillDrawPath(ltdrw.Engine* p0, ltdrw.GraphicsPath* p1, ltdrw.Brush* p2);

    [MethodImpl(MethodImplOptions.Unmanaged), SuppressUnmanagedCodeSecurity, DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = CallingConvention.StdCall)]
    internal unsafe static extern int L_AutoBinaryBitmap(_BITMAPHANDLE* p0, uint p1);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig), SuppressUnmanagedCodeSecurity]
    internal unsafe static extern void FreeDrawClipRgn(ltdrw.Engine* p0, int p1);

    [MethodImpl(MethodImplOptions.Unmanaged), SuppressUnmanagedCodeSecurity, DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = CallingConvention.StdCall)]
    internal static extern int L_IntFlushStartupBuffers(uint p0);

    [MethodImpl(MethodImplOptions.Unmanaged), SuppressUnmanagedCodeSecurity, DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = CallingConvention.StdCall)]
    internal unsafe static extern void L_Matrix_Scale(L_MATRIX* p0, double p1, double p2);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig), SuppressUnmanagedCodeSecurity]
    internal unsafe static extern int AddDrawPolyDrawToPath(ltdrw.Engine* p0, ltdrw.GraphicsPath* p1, L_POINTD* p2, byte* p3, int p4, int p5);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig), SuppressUnmanagedCodeSecurity]
    internal unsafe static extern int GetDrawStringPath(ltdrw.Engine* p0, _DOC_LOGFONT* p1, char* p2, int p3, int p4, int p5, DRAWTEXTALIGN p6, DRAWTEXTALIGN p7, int p8, _DRAWSTRINGPATH* p9);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig), SuppressUnmanagedCodeSecurity]
    internal unsafe static extern void FreeDrawClipPath(ltdrw.Engine* p0);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig), SuppressUnmanagedCodeSecurity]
    internal unsafe static extern int AddDrawImage2(ltdrw.Engine* p0, _BITMAPHANDLE* p1, L_RECTD* p2, L_RECTD* p3);

    /// <summary>
    /// The Prepend variant applies its scale in the opposite order from L_Matrix_Scale. The two
    /// give equal results only when the matrix has no translation or rotation that the scale would
    /// interact with.
    /// </summary>
    [MethodImpl(MethodImplOptions.Unmanaged), SuppressUnmanagedCodeSecurity, DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = CallingConvention.StdCall)]
    internal unsafe static extern void L_Matrix_ScalePrepend(L_MATRIX* p0, double p1, double p2);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig), SuppressUnmanagedCodeSecurity]
    internal unsafe static extern ltdrw.Brush* SetDrawHatchBrush(ltdrw.Engine* p0, uint p1, uint p2, uint p3, uint p4, ltdrw.Brush** p5);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig), SuppressUnmanagedCodeSecurity]
    internal unsafe static extern int AddDrawImage(ltdrw.Engine* p0, _BITMAPHANDLE* p1, double p2, double p3, double p4, double p5, double p6, double p7, double p8, double p9);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig), SuppressUnmanagedCodeSecurity]
    internal unsafe static extern int StrokeDrawPath(ltdrw.Engine* p0, ltdrw.GraphicsPath* p1, ltdrw.Pen* p2);

    [MethodImpl(MethodImplOptions.Unmanaged), SuppressUnmanagedCodeSecurity, DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = CallingConvention.StdCall)]
    internal unsafe static extern void L_Matrix_TranslatePrepend(L_MATRIX* p0, double p1, double p2);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig), SuppressUnmanagedCodeSecurity]
    internal unsafe static extern int SetDrawClipRgn(ltdrw.Engine* p0, double p1, double p2, double p3, double p4);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig), SuppressUnmanagedCodeSecurity]
    internal unsafe static extern void FreeDrawFont(ltdrw.Engine* p0, int p1, int* p2);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig), SuppressUnmanagedCodeSecurity]
    internal unsafe static extern void EndEngine(ltdrw.Engine* p0);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig), SuppressUnmanagedCodeSecurity]
    internal unsafe static extern int SetDrawFont(ltdrw.Engine* p0, tagLOGFONTW* p1, int* p2);

    [MethodImpl(MethodImplOptions.Unmanaged), SuppressUnmanagedCodeSecurity, DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = CallingConvention.StdCall)]
    internal unsafe static extern int L_FillBitmap(_BITMAPHANDLE* p0, uint p1);

    /// <summary>
    /// Returns a ltdrw.GraphicsPath* tied to engine p0. DeleteDrawPath takes the same engine and
    /// path types.
    /// </summary>
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig), SuppressUnmanagedCodeSecurity]
    internal unsafe static extern ltdrw.GraphicsPath* CreateDrawPath(ltdrw.Engine* p0);

    /// <summary>
    /// Takes the engine and a _DRAWSTRINGPATH*, the same types GetDrawStringPath receives.
    /// </summary>
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig), SuppressUnmanagedCodeSecurity]
    internal unsafe static extern void FreeDrawStringPath(ltdrw.Engine* p0, _DRAWSTRINGPATH* p1);

    [MethodImpl(MethodImplOptions.Unmanaged), SuppressUnmanagedCodeSecurity, DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = CallingConvention.StdCall)]
    internal unsafe static extern void L_Matrix_Identity(L_MATRIX* p0);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig), SuppressUnmanagedCodeSecurity]
    internal unsafe static extern void DeleteDrawPath(ltdrw.Engine* p0, ltdrw.GraphicsPath* p1);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig), SuppressUnmanagedCodeSecurity]
    internal unsafe static extern int AddDrawLineToPath(ltdrw.Engine* p0, ltdrw.GraphicsPath* p1, int p2, int p3, int p4, int p5, int p6);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig), SuppressUnmanagedCodeSecurity]
    internal unsafe static extern void EndDrawPath(ltdrw.Engine* p0, ltdrw.GraphicsPath* p1, int p2);

    /// <summary>
    /// Win32 LeaveCriticalSection must be called by the thread that entered the section, once per
    /// entry. Critical sections are recursive, so two entries need two leaves before another thread
    /// can get in.
    /// </summary>
    [MethodImpl(MethodImplOptions.Unmanaged), SuppressUnmanagedCodeSecurity, DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = CallingConvention.StdCall)]
    internal unsafe static extern void LeaveCriticalSection(_RTL_CRITICAL_SECTION* p0);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig), SuppressUnmanagedCodeSecurity]
    internal unsafe static extern int AddDrawPolygonToPath(ltdrw.Engine* p0, ltdrw.GraphicsPath* p1, L_POINTD* p2, int p3);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig), SuppressUnmanagedCodeSecurity]
    internal unsafe static extern int AddDrawMovetoToPath(ltdrw.Engine* p0, ltdrw.GraphicsPath* p1, int p2, int p3);

    [MethodImpl(MethodImplOptions.Unmanaged), SuppressUnmanagedCodeSecurity, DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = CallingConvention.StdCall)]
    internal unsafe static extern int L_SizeBitmap(_BITMAPHANDLE* p0, int p1, int p2, uint p3);

    [MethodImpl(MethodImplOptions.Unmanaged), SuppressUnmanagedCodeSecurity, DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = CallingConvention.StdCall)]
    internal unsafe static extern int L_Matrix_IsIdentity(L_MATRIX* p0);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig), SuppressUnmanagedCodeSecurity]
    internal unsafe static extern int AddDrawStringPath(ltdrw.Engine* p0, _DRAWSTRINGPATH* p1, uint p2, int p3, uint p4, uint p5, uint p6, uint p7);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig), SuppressUnmanagedCodeSecurity]
    internal unsafe static extern int AddDrawRoundRect(ltdrw.Engine* p0, ltdrw.Pen* p1, ltdrw.Brush* p2, double p3, double p4, double p5, double p6, double p7, double p8);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig), SuppressUnmanagedCodeSecurity]
    internal unsafe static extern void* _getFiberPtrId();

    /// <summary>
    /// C _cexit runs the registered exit-time cleanup and flushes streams, then returns to the
    /// caller without ending the process.
    /// </summary>
    [MethodImpl(MethodImplOptions.Unmanaged), SuppressUnmanagedCodeSecurity, DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
    internal static extern void _cexit();

    /// <summary>
    /// Win32 Sleep takes milliseconds. Sleep(0) gives up the rest of the time slice without a fixed
    /// wait.
    /// </summary>
    [MethodImpl(MethodImplOptions.Unmanaged), SuppressUnmanagedCodeSecurity, DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = CallingConvention.StdCall)]
    internal static extern void Sleep(uint p0);

    /// <summary>
    /// C abort ends the process abnormally without running exit-time cleanup. It does not return.
    /// </summary>
    [MethodImpl(MethodImplOptions.Unmanaged), SuppressUnmanagedCodeSecurity, DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
    internal static extern void abort();

    /// <summary>
    /// Sets the stack-buffer security cookie. It must run before any cookie-protected function that
    /// is already running returns, because a cookie changed mid-call makes that function's check
    /// fail.
    /// </summary>
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig), SuppressUnmanagedCodeSecurity]
    internal static extern void __security_init_cookie();

    /// <summary>
    /// Its int result is an SEH filter verdict for the exception record p0, chosen from the same
    /// set of 1, 0 or -1.
    /// </summary>
    [MethodImpl(MethodImplOptions.Unmanaged), SuppressUnmanagedCodeSecurity, DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
    internal unsafe static extern int __FrameUnwindFilter(_EXCEPTION_POINTERS* p0);

    /// <summary>
    /// C++ terminate calls the current terminate handler, which by default calls abort, so control
    /// does not return here.
    /// </summary>
    [MethodImpl(MethodImplOptions.Unmanaged), SuppressUnmanagedCodeSecurity, DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
    internal static extern void terminate();

    #endregion
}
