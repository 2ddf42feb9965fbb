internal partial class Module1{
/// <summary>
/// These fields carry the FixedAddressValueType attribute, so each static value keeps one address
/// for its whole lifetime. Native code can therefore hold a pointer to it without the garbage
/// collector moving it. The Progress fields and the int and bool flags are only declared here;
/// nothing in this class reads or writes them.
/// </summary>
[System.Runtime.CompilerServices.FixedAddressValueType]internal static int uninitialized;
[System.Runtime.CompilerServices.FixedAddressValueType]internal static CrtImplementationDetails.Progress initializedVtables;
[System.Runtime.CompilerServices.FixedAddressValueType]internal static CrtImplementationDetails.Progress initializedNative;
[System.Runtime.CompilerServices.FixedAddressValueType]internal static int allDomainsCount;
[System.Runtime.CompilerServices.FixedAddressValueType]internal static bool isDefaultDomain;
[System.Runtime.CompilerServices.FixedAddressValueType]internal static CrtImplementationDetails.Progress initializedPerAppDomain;
[System.Runtime.CompilerServices.FixedAddressValueType]internal static CrtImplementationDetails.Progress initializedPerProcess;
/// <summary>
/// Typed as a pointer to parameterless unmanaged function pointers, so it and
/// __onexitbegin_app_domain can bound a block of callable entries. Dereferencing either field needs
/// both to point into the same allocation.
/// </summary>
[System.Runtime.CompilerServices.FixedAddressValueType]internal static unsafe delegate*<void>* __onexitend_app_domain;
/// <summary>
/// An untyped pointer kept at a fixed address. It stays opaque to managed code and is only
/// meaningful to whatever native code is given it.
/// </summary>
[System.Runtime.CompilerServices.FixedAddressValueType]internal static unsafe void* exitListHandle;
[System.Runtime.CompilerServices.FixedAddressValueType]internal static int exitListState;
[System.Runtime.CompilerServices.FixedAddressValueType]internal static ulong __exit_list_size_app_domain;
[System.Runtime.CompilerServices.FixedAddressValueType]internal static unsafe delegate*<void>* __onexitbegin_app_domain;

/// <summary>
/// Windows DecodePointer reverses EncodePointer. A value must be decoded in the same process that
/// encoded it, or the result is not the original pointer.
/// </summary>
[System.Runtime.InteropServices.DllImport("KERNEL32.dll", EntryPoint = "DecodePointer")]
[System.Security.SuppressUnmanagedCodeSecurity]
[System.Security.SecurityCritical]
[System.Runtime.ConstrainedExecution.ReliabilityContract(System.Runtime.ConstrainedExecution.Consistency.WillNotCorruptState, System.Runtime.ConstrainedExecution.Cer.Success)]
public static extern unsafe void* DecodePointer(void* _Ptr);

/// <summary>
/// Windows EncodePointer mixes a process-specific secret into the pointer. Stored values must go
/// back through DecodePointer before they are called or dereferenced.
/// </summary>
[System.Runtime.InteropServices.DllImport("KERNEL32.dll", EntryPoint = "EncodePointer")]
[System.Security.SuppressUnmanagedCodeSecurity]
[System.Security.SecurityCritical]
[System.Runtime.ConstrainedExecution.ReliabilityContract(System.Runtime.ConstrainedExecution.Consistency.WillNotCorruptState, System.Runtime.ConstrainedExecution.Cer.Success)]
public static extern unsafe void* EncodePointer(void* _Ptr);

 /// <summary>
 /// Forwards to the C wcschr, which returns a pointer to the first matching UTF-16 unit or null if
 /// there is none. Searching for '\0' returns the terminator itself, so for "abc" it returns p0 +
 /// 3. The U2 marshalling keeps the character as a 16-bit unsigned value.
 /// </summary>
 internal static unsafe char* NativeWcschr(char* p0, [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U2)]char p1) {
 return CRuntime.Functions.wcschr(p0, p1);
 }

 /// <summary>
 /// C strchr converts p1 to char before comparing. Passing 0x141 therefore looks for 0x41, and for
 /// "xAy" returns p0 + 1.
 /// </summary>
 internal static unsafe sbyte* NativeStrchr(sbyte* p0, int p1) {
 return CRuntime.Functions.strchr(p0, p1);
 }

 /// <summary>
 /// Returns the last matching unit rather than the first. For "a/b/c" and '/' the result is p0 + 3;
 /// with no match it returns null.
 /// </summary>
 internal static unsafe char* NativeWcsrchr(char* p0, [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U2)]char p1) {
 return CRuntime.Functions.wcsrchr(p0, p1);
 }

 /// <summary>
 /// Byte counterpart of the wide reverse search. Only the low byte of p1 takes part in the
 /// comparison.
 /// </summary>
 internal static unsafe sbyte* NativeStrrchr(sbyte* p0, int p1) {
 return CRuntime.Functions.strrchr(p0, p1);
 }

 /// <summary>
 /// C strstr returns a pointer to the first occurrence of p1 inside p0. An empty p1 matches at p0
 /// itself. For "abcbc" and "bc" the result is p0 + 1, and with no occurrence it returns null.
 /// </summary>
 internal static unsafe sbyte* NativeStrstr(sbyte* p0, sbyte* p1) {
 return CRuntime.Functions.strstr(p0, p1);
 }

 /// <summary>
 /// Runs InitProcessorCount at most once per process. GetProcessorCount calls this first, so the
 /// count it reads has been set.
 /// </summary>
 internal static unsafe void EnsureThreadToolsInitialized() {
 // The check and the set of threadToolsInitialized happen under one lock. Two threads racing here
 // therefore cannot both run the initializer or read the flag half-updated.
 lock (threadToolsLock) {
 if (!threadToolsInitialized) {
 // threadTools is a field in movable memory, so its address must be pinned with fixed while the
 // pointer is in use.
 fixed (LTThreadToolsManaged* tools = &threadTools) {
 InitProcessorCount(tools);
 }
 // The flag is set only after InitProcessorCount returns. If it throws, the flag stays false and
 // the next caller retries.
 threadToolsInitialized = true;
 }
 }
 }

/// <summary>
/// Extern declarations with Unmanaged and PreserveSig have native bodies. Their return values reach
/// the caller untranslated; no HRESULT is turned into an exception.
/// </summary>
[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
 [System.Security.SuppressUnmanagedCodeSecurity]
 internal static extern unsafe void* DeleteEventHolder(bv* p0, uint p1);

[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
 [System.Security.SuppressUnmanagedCodeSecurity]
 internal static extern unsafe void delete(void* p0, std.nothrow_t* p1);

/// <summary>
/// Nothrow form of C++ new. On failure it returns null instead of throwing, so callers must test
/// the result before use.
/// </summary>
[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
 [System.Security.SuppressUnmanagedCodeSecurity]
 internal static extern unsafe void* @new(ulong p0, std.nothrow_t* p1);

[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
 [System.Security.SuppressUnmanagedCodeSecurity]
 internal static extern unsafe void DestructStdValue(std.ez* p0);

[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
 [System.Security.SuppressUnmanagedCodeSecurity]
 internal static extern unsafe void DestructStdItem(std.ef* p0);

[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
 [System.Security.SuppressUnmanagedCodeSecurity]
 internal static extern unsafe std.ef* AssignStdItem(std.ef* p0, std.ef* p1);

[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
 [System.Security.SuppressUnmanagedCodeSecurity]
 internal static extern unsafe std.ez* AssignStdValue(std.ez* p0, std.ez* p1);

 /// <summary>
 /// C _itoa_s writes p0 in radix p3 (2 to 36) into p1. p2 is the buffer size in bytes, terminator
 /// included. It returns 0 on success and a nonzero error code if the radix is out of range or the
 /// digits do not fit.
 /// </summary>
 internal static unsafe int _itoa_s(int p0, sbyte* p1, ulong p2, int p3) {
 return CRuntime.Functions._itoa_s(p0, p1, p2, p3);
 }

[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
 [System.Security.SuppressUnmanagedCodeSecurity]
 internal static extern unsafe ltkwhtml.WKHtmlToPdfJob* ConstructPdfJob(ltkwhtml.WKHtmlToPdfJob* p0);

/// <summary>
/// These three return an int status unchanged because of PreserveSig. Callers must check the value
/// themselves.
/// </summary>
[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
 [System.Security.SuppressUnmanagedCodeSecurity]
 internal static extern unsafe int fltFreeHtmWebKit(void* p0, DATATYPE p1);

[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
 [System.Security.SuppressUnmanagedCodeSecurity]
 internal static extern unsafe int fltLoadHtmWebKit(_LOADDISPATCH* p0);

[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
 [System.Security.SuppressUnmanagedCodeSecurity]
 internal static extern unsafe int fltInfoHtmWebKit(_INFODISPATCH* p0);

/// <summary>
/// Runs the native destructor on the exception_ptr at p0 in place; the storage itself is not freed.
/// </summary>
[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
 [System.Security.SuppressUnmanagedCodeSecurity]
 internal static extern unsafe void DestructExceptionPtr(std.exception_ptr* p0);

/// <summary>
/// Native operation taking two exception_ptr slots and returning a pointer to one of them. Both
/// arguments must point to live storage.
/// </summary>
[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
 [System.Security.SuppressUnmanagedCodeSecurity]
 internal static extern unsafe std.exception_ptr* CopyExceptionPtr(std.exception_ptr* p0, std.exception_ptr* p1);

[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
 [System.Security.SuppressUnmanagedCodeSecurity]
 internal static extern unsafe void* _getFiberPtrId();

/// <summary>
/// C _cexit runs the runtime's exit-time cleanup without ending the process, so execution continues
/// after it returns.
/// </summary>
[System.Runtime.InteropServices.DllImport("ModuleImage", EntryPoint = "_cexit", SetLastError = true, CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl)]
 [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
 [System.Security.SuppressUnmanagedCodeSecurity]
 internal static extern void _cexit();

/// <summary>
/// Windows Sleep suspends the calling thread for p0 milliseconds. A value of 0 gives up the rest of
/// the time slice.
/// </summary>
[System.Runtime.InteropServices.DllImport("KERNEL32.dll", EntryPoint = "Sleep", SetLastError = true, CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl)]
 [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
 [System.Security.SuppressUnmanagedCodeSecurity]
 internal static extern void Sleep(uint p0);

/// <summary>
/// C abort ends the process abnormally and does not return.
/// </summary>
[System.Runtime.InteropServices.DllImport("ModuleImage", EntryPoint = "abort", SetLastError = true, CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl)]
 [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
 [System.Security.SuppressUnmanagedCodeSecurity]
 internal static extern void abort();

/// <summary>
/// Initializes the C runtime's buffer-overrun security cookie. It must run before code that checks
/// the cookie.
/// </summary>
[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
 [System.Security.SuppressUnmanagedCodeSecurity]
 internal static extern void __security_init_cookie();

/// <summary>
/// Sized C++ delete; p1 is the size of the block being freed.
/// </summary>
[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
 [System.Security.SuppressUnmanagedCodeSecurity]
 internal static extern unsafe void delete(void* p0, ulong p1);

/// <summary>
/// Plain C++ new. Unlike the overload above it takes no nothrow_t argument.
/// </summary>
[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
 [System.Security.SuppressUnmanagedCodeSecurity]
 internal static extern unsafe void* @new(ulong p0);

[System.Runtime.InteropServices.DllImport("ModuleImage", EntryPoint = "__FrameUnwindFilter", SetLastError = true, CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl)]
 [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
 [System.Security.SuppressUnmanagedCodeSecurity]
 internal static extern unsafe int __FrameUnwindFilter(_EXCEPTION_POINTERS* p0);

/// <summary>
/// From here most methods forward their arguments unchanged to Leadtools.Internal.LtKrnExports or
/// LtSystemExports and return the result as-is. Where an export takes void*, typed handle pointers
/// are cast to void* on the way in, and results are cast back on the way out. These casts leave the
/// address unchanged.
/// </summary>
internal static unsafe int L_MoveFileEx (char* lpExistingFileName, char* lpNewFileName, uint dwFlags) {
 return Leadtools.Internal.LtKrnExports.L_MoveFileEx(lpExistingFileName, lpNewFileName, dwFlags);
 }
 internal static unsafe int L_CopyFile (char* pExistingFile, char* pNewFileIO, int bFailIfExists) {
 return Leadtools.Internal.LtKrnExports.L_CopyFile(pExistingFile, pNewFileIO, bFailIfExists);
 }
 /// <summary>
 /// The typed file handle is passed as void*, and the byte count written comes back unchanged.
 /// </summary>
 internal static unsafe uint L_RedirectedWrite (L_HFILE__* fd, byte* pBuffer, uint nSize) {
 return Leadtools.Internal.LtKrnExports.L_RedirectedWrite((void*)fd, pBuffer, nSize);
 }
 /// <summary>
 /// The Os variants carry an extra pUserData argument, passed through opaquely.
 /// </summary>
 internal static unsafe uint L_OsWrite (L_HFILE__* fd, byte* pBuffer, uint nSize, void* pUserData) {
 return Leadtools.Internal.LtKrnExports.L_OsWrite((void*)fd, pBuffer, nSize, pUserData);
 }
 internal static unsafe uint L_RedirectedRead (L_HFILE__* fd, byte* pBuffer, uint nSize) {
 return Leadtools.Internal.LtKrnExports.L_RedirectedRead((void*)fd, pBuffer, nSize);
 }
 internal static unsafe long L_RedirectedSeek (L_HFILE__* fd, long pos, int origin) {
 return Leadtools.Internal.LtKrnExports.L_RedirectedSeek((void*)fd, pos, origin);
 }
 /// <summary>
 /// The element count and the element size travel as two values, so the callee receives both num
 /// and size. line and fileName pass through unchanged.
 /// </summary>
 internal static unsafe void* L_LocalAlloc (ulong num, ulong size, int line, char* fileName) {
 return Leadtools.Internal.LtSystemExports.L_LocalAlloc(num, size, line, fileName);
 }
 internal static unsafe int L_RedirectedClose (L_HFILE__* fd) {
 return Leadtools.Internal.LtKrnExports.L_RedirectedClose((void*)fd);
 }
 /// <summary>
 /// The Big variants take and return 64-bit sizes, so counts above 4 GB can be expressed, unlike
 /// the uint forms.
 /// </summary>
 internal static unsafe ulong L_RedirectedWriteBig (L_HFILE__* fd, byte* pBuffer, ulong nSize) {
 return Leadtools.Internal.LtKrnExports.L_RedirectedWriteBig((void*)fd, pBuffer, nSize);
 }
 /// <summary>
 /// The export returns void*, which is cast to L_HFILE__* so the other redirected calls here accept
 /// it.
 /// </summary>
 internal static unsafe L_HFILE__* L_RedirectedOpen (char* pFile, int mode, int share) {
 return (L_HFILE__*)Leadtools.Internal.LtKrnExports.L_RedirectedOpen(pFile, mode, share);
 }
 internal static unsafe L_HFILE__* L_RedirectedTempFileOpen (char* pFile, int mode, int share) {
 return (L_HFILE__*)Leadtools.Internal.LtKrnExports.L_RedirectedTempFileOpen(pFile, mode, share);
 }
 internal static unsafe int L_OsClose (L_HFILE__* hFile, void* pUserData) {
 return Leadtools.Internal.LtKrnExports.L_OsClose((void*)hFile, pUserData);
 }
 internal static unsafe ulong L_OsWriteBig (L_HFILE__* fd, byte* pBuffer, ulong nSize, void* pUserData) {
 return Leadtools.Internal.LtKrnExports.L_OsWriteBig((void*)fd, pBuffer, nSize, pUserData);
 }
 internal static unsafe L_HFILE__* L_OsCreat (char* pFile, int nAttr) {
 return (L_HFILE__*)Leadtools.Internal.LtKrnExports.L_OsCreat(pFile, nAttr);
 }
 internal static unsafe void* L_LocalRealloc (void* ptr, ulong size, int line, char* fileName) {
 return Leadtools.Internal.LtSystemExports.L_LocalRealloc(ptr, size, line, fileName);
 }
 /// <summary>
 /// sourceCount and destCount are separate, so input length and output capacity are bounded
 /// independently.
 /// </summary>
 internal static unsafe int L_WideFromUTF8 (sbyte* source, uint sourceCount, char* dest, uint destCount) {
 return Leadtools.Internal.LtKrnExports.L_WideFromUTF8(source, sourceCount, dest, destCount);
 }
 internal static unsafe void L_LocalFree (void* ptr, int line, char* fileName) {
 Leadtools.Internal.LtSystemExports.L_LocalFree(ptr, line, fileName);
 }
 /// <summary>
 /// The UTF-8 name is written into pszTempOutputFileName, whose capacity uTempFileNameCount is
 /// passed so the callee can stay within it.
 /// </summary>
 internal static unsafe int L_GetTempFileName4UTF8 (sbyte* pszDstFolder, sbyte* pszTempOutputFileName, ulong uTempFileNameCount, L_TEMPFILEMODE tempFileMode, sbyte* pszTempFileNamePrefix, sbyte* pszDesiredExtension) {
 return Leadtools.Internal.LtKrnExports.L_GetTempFileName4UTF8(pszDstFolder, pszTempOutputFileName, uTempFileNameCount, tempFileMode, pszTempFileNamePrefix, pszDesiredExtension);
 }
 internal static unsafe char* L_A2THelper (sbyte* szAnsi) {
 return Leadtools.Internal.LtKrnExports.L_A2THelper(szAnsi);
 }
 /// <summary>
 /// Takes the same char* type that L_A2THelper returns and forwards it unchanged.
 /// </summary>
 internal static unsafe void L_A2THelperFree (char* szUnicode) {
 Leadtools.Internal.LtKrnExports.L_A2THelperFree(szUnicode);
 }
 internal static unsafe int L_GetTempFileName3UTF8 (sbyte* pszTempOutputFileName, ulong uTempFileNameCount, sbyte* pszTempFileNamePrefix, sbyte* pszDesiredExtension) {
 return Leadtools.Internal.LtKrnExports.L_GetTempFileName3UTF8(pszTempOutputFileName, uTempFileNameCount, pszTempFileNamePrefix, pszDesiredExtension);
 }
 /// <summary>
 /// nDefaultError is handed over with the request, so the callee has a value it can return.
 /// </summary>
 internal static int L_OsGetLastError (int nDefaultError) {
 return Leadtools.Internal.LtKrnExports.L_OsGetLastError(nDefaultError);
 }
 internal static unsafe int L_IntCopyFile (char* pszExistingFile, char* pszNewFile, uint uFlags) {
 return Leadtools.Internal.LtKrnExports.L_IntCopyFile(pszExistingFile, pszNewFile, uFlags);
 }
 internal static unsafe int L_GetTempFileName3 (char* pszTempOutputFileName, ulong uTempFileNameCount, char* pszTempFileNamePrefix, char* pszDesiredExtension) {
 return Leadtools.Internal.LtKrnExports.L_GetTempFileName3(pszTempOutputFileName, uTempFileNameCount, pszTempFileNamePrefix, pszDesiredExtension);
 }
 internal static unsafe int L_DeleteTempFile (char* pFile) {
 return Leadtools.Internal.LtKrnExports.L_DeleteTempFile(pFile);
 }
 internal static unsafe int L_DeleteTempFileUTF8 (sbyte* pFile) {
 return Leadtools.Internal.LtKrnExports.L_DeleteTempFileUTF8(pFile);
 }
 internal static unsafe int L_DeleteTempFileA (sbyte* pFile) {
 return Leadtools.Internal.LtKrnExports.L_DeleteTempFileA(pFile);
 }
 /// <summary>
 /// The public C-named wrappers route through the Native* methods above. Both hops forward
 /// arguments and results untouched.
 /// </summary>
 internal static unsafe char* wcschr (char* _String, [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U2)]char _C) {
 return NativeWcschr(_String, _C);
 }
 internal static unsafe sbyte* strchr (sbyte* _String, int _Ch) {
 return NativeStrchr(_String, _Ch);
 }
 internal static unsafe char* wcsrchr (char* _String, [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U2)]char _C) {
 return NativeWcsrchr(_String, _C);
 }
 internal static unsafe sbyte* strrchr (sbyte* _String, int _Ch) {
 return NativeStrrchr(_String, _Ch);
 }
 internal static unsafe sbyte* strstr (sbyte* _String, sbyte* _SubString) {
 return NativeStrstr(_String, _SubString);
 }
 internal static unsafe int L_WinDeleteObject (void* ho, int line, char* fileName) {
 return Leadtools.Internal.LtSystemExports.L_WinDeleteObject(ho, line, fileName);
 }
 internal static unsafe long L_PutBitmapRow (_BITMAPHANDLE* pBitmap, byte* pBuffer, int nRow, ulong uBytes) {
 return Leadtools.Internal.LtKrnExports.L_PutBitmapRow((void*)pBitmap, pBuffer, nRow, uBytes);
 }
 internal static unsafe long L_GetBitmapRow (_BITMAPHANDLE* pBitmap, byte* pBuffer, int nRow, ulong uBytes) {
 return Leadtools.Internal.LtKrnExports.L_GetBitmapRow((void*)pBitmap, pBuffer, nRow, uBytes);
 }
 internal static unsafe void* L_LocalAllocInit (ulong num, ulong size, int line, char* fileName) {
 return Leadtools.Internal.LtSystemExports.L_LocalAllocInit(num, size, line, fileName);
 }
 internal static unsafe int L_ManageMemory (L_MEMORY_COMMAND cmd, ulong size, ulong* pRet) {
 return Leadtools.Internal.LtKrnExports.L_ManageMemory(cmd, size, pRet);
 }
 /// <summary>
 /// Reads System.Environment.ProcessorCount into uy, substituting 1 when it is 0. With 8 logical
 /// processors uy becomes 8; a reported 0 becomes 1. The tools argument is neither read nor written
 /// and comes back as given.
 /// </summary>
 internal static unsafe LTThreadToolsManaged* InitProcessorCount (LTThreadToolsManaged* tools) {
 uy = (uint)System.Environment.ProcessorCount;
uint count;
// Guarantees a nonzero count, so a caller dividing work by this value never divides by zero.
if (uy != 0u) {
count=uy;
}else {
count=1u;
}
uy = count;
return tools;

 }
 /// <summary>
 /// Calls EnsureThreadToolsInitialized before reading uy, so the first read already sees the
 /// adjusted count and never an unset 0.
 /// </summary>
 internal static uint GetProcessorCount () {
 EnsureThreadToolsInitialized();
uint result = uy;
return result;

 }
 /// <summary>
 /// Recovers the EventWaitHandle stored by SetEventHandle. The first 8 bytes at holder hold a
 /// GCHandle value, which is turned back into a handle to read its Target.
 /// </summary>
 [System.Security.SecuritySafeCritical]internal static unsafe System.Threading.EventWaitHandle GetEventHandle (bv* holder) {
 // The slot is read as a 64-bit integer, matching the 64-bit width that SetEventHandle writes.
 nint handle=new System.IntPtr(*(long*)holder);
 // The explicit conversion rebuilds the GCHandle from its IntPtr form. The slot must still hold a
 // value from GCHandle.Alloc that has not been freed.
 System.Runtime.InteropServices.GCHandle gcHandle=(System.Runtime.InteropServices.GCHandle)handle;
 object target=gcHandle.Target;
// The cast throws InvalidCastException if the target is another type. A null target yields null.
System.Threading.EventWaitHandle result = ((System.Threading.EventWaitHandle)target);
return result;

 }
 /// <summary>
 /// Allocates a normal GCHandle, which keeps eventHandle reachable while unmanaged memory refers to
 /// it. The handle's integer form goes into the first 8 bytes at holder. Every call must be matched
 /// by FreeEventHandle, or the wait handle is never collected.
 /// </summary>
 internal static unsafe bv* SetEventHandle (bv* holder, System.Threading.EventWaitHandle eventHandle) {
 System.IntPtr handle=(nint)System.Runtime.InteropServices.GCHandle.Alloc(eventHandle);
 *(long*)holder=(long)handle.ToPointer();
// holder is returned as given, so the call can be used inline.
return holder;

 }
 /// <summary>
 /// Releases the GCHandle written by SetEventHandle and writes 0 into the slot. After this
 /// GetEventHandle must not be called on that holder until SetEventHandle stores a new handle.
 /// </summary>
 [System.Security.SecurityCritical]
[System.Diagnostics.DebuggerStepThrough]internal static unsafe void FreeEventHandle (bv* holder) {
 nint handle=new System.IntPtr(*(long*)holder);
 System.Runtime.InteropServices.GCHandle gcHandle=(System.Runtime.InteropServices.GCHandle)handle;
 // Freeing drops the reference, so the EventWaitHandle becomes collectable once nothing else
 // refers to it.
 gcHandle.Free();
*(long*)holder=0L;

 }
 internal static unsafe void L_ResourceRemove (RESOURCE_TYPE type, void* handle, int line, char* fileName) {
 Leadtools.Internal.LtSystemExports.L_ResourceRemove(type, handle, line, fileName);
 }
 internal static unsafe void L_ResourceAdd (RESOURCE_TYPE type, void* handle, int line, char* fileName) {
 Leadtools.Internal.LtSystemExports.L_ResourceAdd(type, handle, line, fileName);
 }
 internal static unsafe L_HFILE__* L_RedirectedOpenUTF8 (sbyte* pFile, int mode, int share) {
 return (L_HFILE__*)Leadtools.Internal.LtKrnExports.L_RedirectedOpenUTF8(pFile, mode, share);
 }
 /// <summary>
 /// Converts _Value to text in radix _Radix, declaring a 12-byte buffer to _itoa_s, so _Buffer must
 /// hold at least 12 bytes. In radix 10 the longest result, "-2147483648", needs 11 characters plus
 /// the terminator, exactly 12. It returns _itoa_s's status code.
 /// </summary>
 internal static unsafe int IntToString (int _Value, a.hs* _Buffer, int _Radix) {
 return _itoa_s(_Value, (sbyte*)_Buffer, 12ul, _Radix);
 }
 internal static void RegisterFreeCallback () {
 }
 /// <summary>
 /// The thread data block is passed as void*. The int result comes back unchanged.
 /// </summary>
 internal static unsafe int L_LeadThreadCreateAndRun (_LEAD_THREAD_DATA* pData) {
 return Leadtools.Internal.LtSystemExports.L_LeadThreadCreateAndRun((void*)pData);
 }
 /// <summary>
 /// All six arguments, including the security attributes cast to void* and the optional name, are
 /// forwarded in order. The event handle comes back as void*.
 /// </summary>
 internal static unsafe void* L_WinCreateEventW (_SECURITY_ATTRIBUTES* lpEventAttributes, int bManualReset, int bInitialState, char* lpName, int line, char* fileName) {
 return Leadtools.Internal.LtSystemExports.L_WinCreateEventW((void*)lpEventAttributes, bManualReset, bInitialState, lpName, line, fileName);
 }
 /// <summary>
 /// The duplicated handle is written through lpTargetHandle, so it must point to writable storage.
 /// The int return reports the callee's status.
 /// </summary>
 internal static unsafe int L_WinDuplicateHandle (void* hSourceProcessHandle, void* hSourceHandle, void* hTargetProcessHandle, void** lpTargetHandle, uint dwDesiredAccess, int bInheritHandle, uint dwOptions, int line, char* fileName) {
 return Leadtools.Internal.LtSystemExports.L_WinDuplicateHandle(hSourceProcessHandle, hSourceHandle, hTargetProcessHandle, lpTargetHandle, dwDesiredAccess, bInheritHandle, dwOptions, line, fileName);
 }
 internal static unsafe int L_WinCloseHandle (void* hObject, int line, char* fileName) {
 return Leadtools.Internal.LtSystemExports.L_WinCloseHandle(hObject, line, fileName);
 }
 internal static unsafe void* L_GlobalAlloc (ulong num, ulong size, int line, char* fileName) {
 return Leadtools.Internal.LtSystemExports.L_GlobalAlloc(num, size, line, fileName);
 }
 /// <summary>
 /// Takes no arguments and returns the mode straight from the export. This value can be given as
 /// tempFileMode to L_GetTempFileName4UTF8.
 /// </summary>
 internal static L_TEMPFILEMODE L_GetTempFileMode () {
 return Leadtools.Internal.LtKrnExports.L_GetTempFileMode();
 }
 /// <summary>
 /// The horizontal and vertical DPI are fetched by separate calls, so a caller needing both makes
 /// two calls.
 /// </summary>
 internal static int L_GetScreenDpiX () {
 return Leadtools.Internal.LtSystemExports.L_GetScreenDpiX();
 }
 internal static int L_GetScreenDpiY () {
 return Leadtools.Internal.LtSystemExports.L_GetScreenDpiY();
 }
 /// <summary>
 /// The memory helpers take a byte count as ulong. L_MemoryCopy returns the export's pointer
 /// result, while L_MemoryMove and L_MemorySet return nothing.
 /// </summary>
 internal static unsafe void* L_MemoryCopy (void* dest, void* src, ulong count) {
 return Leadtools.Internal.LtSystemExports.L_MemoryCopy(dest, src, count);
 }
 internal static unsafe void L_MemoryMove (void* dest, void* src, ulong count) {
 Leadtools.Internal.LtSystemExports.L_MemoryMove(dest, src, count);
 }
 /// <summary>
 /// The compare helpers return the export's int unchanged. L_MemoryCompareI is a separate export
 /// with the same arguments.
 /// </summary>
 internal static unsafe int L_MemoryCompare (void* dest, void* src, ulong count) {
 return Leadtools.Internal.LtSystemExports.L_MemoryCompare(dest, src, count);
 }
 internal static unsafe int L_MemoryCompareI (void* dest, void* src, ulong count) {
 return Leadtools.Internal.LtSystemExports.L_MemoryCompareI(dest, src, count);
 }
 internal static unsafe void L_MemorySet (void* dest, int c, ulong count) {
 Leadtools.Internal.LtSystemExports.L_MemorySet(dest, c, count);
 }
 internal static unsafe void* L_MemoryChr (void* buf, int c, ulong count) {
 return Leadtools.Internal.LtSystemExports.L_MemoryChr(buf, c, count);
 }
 /// <summary>
 /// Uses the same num/size pair as L_GlobalAlloc, forwarded unchanged to the Init export.
 /// </summary>
 internal static unsafe void* L_GlobalAllocInit (ulong num, ulong size, int line, char* fileName) {
 return Leadtools.Internal.LtSystemExports.L_GlobalAllocInit(num, size, line, fileName);
 }
 internal static unsafe void* L_GlobalRealloc (void* ptr, ulong size, int line, char* fileName) {
 return Leadtools.Internal.LtSystemExports.L_GlobalRealloc(ptr, size, line, fileName);
 }
 internal static unsafe int L_GlobalFree (void* ptr, int line, char* fileName) {
 return Leadtools.Internal.LtSystemExports.L_GlobalFree(ptr, line, fileName);
 }
 /// <summary>
 /// Takes both oldSize and newSize, so the callee knows the previous length of the block as well as
 /// the new one.
 /// </summary>
 internal static unsafe void* L_LocalReallocInit (void* ptr, ulong oldSize, ulong newSize, int line, char* fileName) {
 return Leadtools.Internal.LtSystemExports.L_LocalReallocInit(ptr, oldSize, newSize, line, fileName);
 }
 /// <summary>
 /// The handle allocators pair with L_OsLockHandle, L_OsUnlockHandle and L_OsFreeHandle below. Each
 /// takes or returns the same void* handle.
 /// </summary>
 internal static unsafe void* L_OsAllocHandle (uint type, ulong size, int line, char* fileName) {
 return Leadtools.Internal.LtSystemExports.L_OsAllocHandle(type, size, line, fileName);
 }
 internal static unsafe void* L_OsAllocHandleInit (uint flags, ulong size, int line, char* fileName) {
 return Leadtools.Internal.LtSystemExports.L_OsAllocHandleInit(flags, size, line, fileName);
 }
 internal static unsafe void* L_OsReallocHandle (void* handle, ulong size, uint flags, int line, char* fileName) {
 return Leadtools.Internal.LtSystemExports.L_OsReallocHandle(handle, size, flags, line, fileName);
 }
 internal static unsafe void* L_OsLockHandle (void* handle) {
 return Leadtools.Internal.LtSystemExports.L_OsLockHandle(handle);
 }
 internal static unsafe int L_OsUnlockHandle (void* handle) {
 return Leadtools.Internal.LtSystemExports.L_OsUnlockHandle(handle);
 }
 internal static unsafe void* L_OsFreeHandle (void* handle, int line, char* fileName) {
 return Leadtools.Internal.LtSystemExports.L_OsFreeHandle(handle, line, fileName);
 }
 /// <summary>
 /// The resource-log calls take no handle of their own. Start, Stop, Log, LeakDetect and LeakReport
 /// each forward straight to LtSystemExports.
 /// </summary>
 internal static void L_ResourceLogStart (uint maxAllocSize) {
 Leadtools.Internal.LtSystemExports.L_ResourceLogStart(maxAllocSize);
 }
 internal static unsafe void L_ResourceLogStop (char* logFileName) {
 Leadtools.Internal.LtSystemExports.L_ResourceLogStop(logFileName);
 }
 internal static unsafe void L_ResourceLog (RESOURCE_LOG_TYPE type, ulong size, uint width, uint height, uint bitsPerPixel, int line, char* fileName) {
 Leadtools.Internal.LtSystemExports.L_ResourceLog(type, size, width, height, bitsPerPixel, line, fileName);
 }
 internal static void L_ResourceLeakDetect (int enable) {
 Leadtools.Internal.LtSystemExports.L_ResourceLeakDetect(enable);
 }
 internal static unsafe void L_ResourceLeakReport (char* fileName) {
 Leadtools.Internal.LtSystemExports.L_ResourceLeakReport(fileName);
 }
 /// <summary>
 /// Byte and wide forms of setlocale forward category and locale as given and return the export's
 /// string pointer.
 /// </summary>
 internal static unsafe sbyte* L_Setlocale (int category, sbyte* locale) {
 return Leadtools.Internal.LtSystemExports.L_Setlocale(category, locale);
 }
 internal static unsafe char* L_SetlocaleW (int category, char* locale) {
 return Leadtools.Internal.LtSystemExports.L_SetlocaleW(category, locale);
 }
 /// <summary>
 /// The device-mode structure is passed as void*, and the returned handle is cast back to HDC__*.
 /// </summary>
 internal static unsafe HDC__* L_WinCreateDCA (sbyte* pwszDriver, sbyte* pwszDevice, sbyte* pszPort, _devicemodeA* pdm, int line, char* fileName) {
 return (HDC__*)Leadtools.Internal.LtSystemExports.L_WinCreateDCA(pwszDriver, pwszDevice, pszPort, (void*)pdm, line, fileName);
 }
 internal static unsafe HDC__* L_WinCreateDCW (char* pwszDriver, char* pwszDevice, char* pszPort, _devicemodeW* pdm, int line, char* fileName) {
 return (HDC__*)Leadtools.Internal.LtSystemExports.L_WinCreateDCW(pwszDriver, pwszDevice, pszPort, (void*)pdm, line, fileName);
 }
 /// <summary>
 /// The source hdc and the returned handle both pass through the void* export signature and keep
 /// the same address.
 /// </summary>
 internal static unsafe HDC__* L_WinCreateCompatibleDC (HDC__* hdc, int line, char* fileName) {
 return (HDC__*)Leadtools.Internal.LtSystemExports.L_WinCreateCompatibleDC((void*)hdc, line, fileName);
 }
 internal static unsafe int L_WinDeleteDC (HDC__* hdc, int line, char* fileName) {
 return Leadtools.Internal.LtSystemExports.L_WinDeleteDC((void*)hdc, line, fileName);
 }
 internal static unsafe HDC__* L_WinGetDC (HWND__* hWnd, int line, char* fileName) {
 return (HDC__*)Leadtools.Internal.LtSystemExports.L_WinGetDC((void*)hWnd, line, fileName);
 }
 internal static unsafe HDC__* L_WinGetDCEx (HWND__* hWnd, HRGN__* hrgnClip, uint flags, int line, char* fileName) {
 return (HDC__*)Leadtools.Internal.LtSystemExports.L_WinGetDCEx((void*)hWnd, (void*)hrgnClip, flags, line, fileName);
 }
 internal static unsafe HDC__* L_WinGetWindowDC (HWND__* hWnd, int line, char* fileName) {
 return (HDC__*)Leadtools.Internal.LtSystemExports.L_WinGetWindowDC((void*)hWnd, line, fileName);
 }
}
