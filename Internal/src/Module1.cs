unsafe partial class Module1
{
	/// <summary>
	/// Forwards both UTF-16 path pointers and dwFlags to LtKrnExports.L_MoveFileEx in the same
	/// order and returns its int result unchanged. Nothing at this layer checks the pointers or
	/// converts the strings.
	/// </summary>
	internal static int L_MoveFileEx(char * lpExistingFileName, char * lpNewFileName, uint dwFlags)
	{
		return Leadtools.Internal.LtKrnExports.L_MoveFileEx(lpExistingFileName, lpNewFileName, dwFlags);
	}
	/// <summary>
	/// bFailIfExists is an int rather than a bool, so any nonzero value reaches the export as it
	/// is. The int result comes back unchanged.
	/// </summary>
	internal static int L_CopyFile(char * pExistingFile, char * pNewFileIO, int bFailIfExists)
	{
		return Leadtools.Internal.LtKrnExports.L_CopyFile(pExistingFile, pNewFileIO, bFailIfExists);
	}
	/// <summary>
	/// The byte count is a uint here, so one call cannot express more than uint.MaxValue bytes.
	/// Larger writes go through L_RedirectedWriteBig, which takes and returns ulong.
	/// </summary>
	internal static uint L_RedirectedWrite(L_HFILE__ * fd, byte * pBuffer, uint nSize)
	{
		return Leadtools.Internal.LtKrnExports.L_RedirectedWrite(fd, pBuffer, nSize);
	}
	/// <summary>
	/// Unlike L_RedirectedWrite, this passes an extra pUserData pointer along with the handle. That
	/// pointer is forwarded opaque and is never dereferenced in this class.
	/// </summary>
	internal static uint L_OsWrite(L_HFILE__ * fd, byte * pBuffer, uint nSize, void * pUserData)
	{
		return Leadtools.Internal.LtKrnExports.L_OsWrite(fd, pBuffer, nSize, pUserData);
	}
	/// <summary>
	/// This is the read counterpart of L_RedirectedWrite, with the same handle type and 32-bit
	/// count. pBuffer is a raw pointer, so nothing here checks it against nSize, and that length
	/// agreement rests with the caller.
	/// </summary>
	internal static uint L_RedirectedRead(L_HFILE__ * fd, byte * pBuffer, uint nSize)
	{
		return Leadtools.Internal.LtKrnExports.L_RedirectedRead(fd, pBuffer, nSize);
	}
	/// <summary>
	/// Allocation routes to LtSystemExports rather than LtKrnExports. num and size are both ulong,
	/// so neither is narrowed here, and line and fileName reach the export exactly as the caller
	/// gave them.
	/// </summary>
	internal static void * L_LocalAlloc(ulong num, ulong size, int line, char * fileName)
	{
		return Leadtools.Internal.LtSystemExports.L_LocalAlloc(num, size, line, fileName);
	}
	/// <summary>
	/// This is the 64-bit form of L_RedirectedWrite, with a ulong count in and a ulong count out.
	/// Sizes beyond uint.MaxValue are therefore not truncated at this layer.
	/// </summary>
	internal static ulong L_RedirectedWriteBig(L_HFILE__ * fd, byte * pBuffer, ulong nSize)
	{
		return Leadtools.Internal.LtKrnExports.L_RedirectedWriteBig(fd, pBuffer, nSize);
	}
	internal static L_HFILE__ * L_RedirectedOpen(char * pFile, int mode, int share)
	{
		// The result is cast to L_HFILE__ *. A C# pointer cast only changes the static type and
		// keeps the address, so a null result from the export stays null for the caller.
		return (L_HFILE__ *)Leadtools.Internal.LtKrnExports.L_RedirectedOpen(pFile, mode, share);
	}
	/// <summary>
	/// This has the same signature and cast as L_RedirectedOpen. The L_HFILE__ * it returns is the
	/// type the Redirected read, write, seek and close wrappers in this class accept.
	/// </summary>
	internal static L_HFILE__ * L_RedirectedTempFileOpen(char * pFile, int mode, int share)
	{
		return (L_HFILE__ *)Leadtools.Internal.LtKrnExports.L_RedirectedTempFileOpen(pFile, mode, share);
	}
	/// <summary>
	/// This is the ulong variant of L_OsWrite, with the same opaque pUserData forwarded untouched.
	/// Use it when a size may exceed what the uint overload can hold.
	/// </summary>
	internal static ulong L_OsWriteBig(L_HFILE__ * fd, byte * pBuffer, ulong nSize, void * pUserData)
	{
		return Leadtools.Internal.LtKrnExports.L_OsWriteBig(fd, pBuffer, nSize, pUserData);
	}
	/// <summary>
	/// nAttr is an int that is forwarded untouched. The result is cast to L_HFILE__ *, the same
	/// handle type that L_OsWrite, L_OsWriteBig and L_OsClose take.
	/// </summary>
	internal static L_HFILE__ * L_OsCreat(char * pFile, int nAttr)
	{
		return (L_HFILE__ *)Leadtools.Internal.LtKrnExports.L_OsCreat(pFile, nAttr);
	}
	/// <summary>
	/// The UTF8 forms take sbyte * strings, which are byte-wide buffers. L_GetTempFileName4 takes
	/// char * UTF-16 buffers instead. Otherwise the two parameter lists match one for one,
	/// including the L_TEMPFILEMODE argument.
	/// </summary>
	internal static int L_GetTempFileName4UTF8(sbyte * pszDstFolder, sbyte * pszTempOutputFileName, ulong uTempFileNameCount, L_TEMPFILEMODE tempFileMode, sbyte * pszTempFileNamePrefix, sbyte * pszDesiredExtension)
	{
		return Leadtools.Internal.LtKrnExports.L_GetTempFileName4UTF8(pszDstFolder, pszTempOutputFileName, uTempFileNameCount, tempFileMode, pszTempFileNamePrefix, pszDesiredExtension);
	}
	/// <summary>
	/// This is the three-string form, with no destination folder and no L_TEMPFILEMODE argument,
	/// unlike L_GetTempFileName4UTF8. The ulong count travels beside the output pointer unchanged.
	/// </summary>
	internal static int L_GetTempFileName3UTF8(sbyte * pszTempOutputFileName, ulong uTempFileNameCount, sbyte * pszTempFileNamePrefix, sbyte * pszDesiredExtension)
	{
		return Leadtools.Internal.LtKrnExports.L_GetTempFileName3UTF8(pszTempOutputFileName, uTempFileNameCount, pszTempFileNamePrefix, pszDesiredExtension);
	}
	/// <summary>
	/// This is the UTF-16 twin of L_GetTempFileName3UTF8. The strings here are char * buffers of
	/// 16-bit code units, while the UTF8 form takes sbyte * byte buffers.
	/// </summary>
	internal static int L_GetTempFileName3(char * pszTempOutputFileName, ulong uTempFileNameCount, char * pszTempFileNamePrefix, char * pszDesiredExtension)
	{
		return Leadtools.Internal.LtKrnExports.L_GetTempFileName3(pszTempOutputFileName, uTempFileNameCount, pszTempFileNamePrefix, pszDesiredExtension);
	}
	/// <summary>
	/// This byte-wide overload routes to LtKrnExports. L_DeleteTempFileA has the same sbyte *
	/// signature but calls a separate export, and L_DeleteTempFile takes a char * path.
	/// </summary>
	internal static int L_DeleteTempFileUTF8(sbyte * pFile)
	{
		return Leadtools.Internal.LtKrnExports.L_DeleteTempFileUTF8(pFile);
	}
	internal static int L_DeleteTempFileA(sbyte * pFile)
	{
		return Leadtools.Internal.LtKrnExports.L_DeleteTempFileA(pFile);
	}
	/// <summary>
	/// nDefaultError is handed to the export as given. This layer reads no error state of its own,
	/// so the returned int is whatever LtKrnExports produces.
	/// </summary>
	internal static int L_OsGetLastError(int nDefaultError)
	{
		return Leadtools.Internal.LtKrnExports.L_OsGetLastError(nDefaultError);
	}
	/// <summary>
	/// uFlags is a uint here, whereas L_CopyFile takes an int bFailIfExists. Both wrappers route to
	/// LtKrnExports with the path pointers in the same order.
	/// </summary>
	internal static int L_IntCopyFile(char * pszExistingFile, char * pszNewFile, uint uFlags)
	{
		return Leadtools.Internal.LtKrnExports.L_IntCopyFile(pszExistingFile, pszNewFile, uFlags);
	}
	/// <summary>
	/// Only a destination pointer and a prefix pointer are passed, with no count. So no buffer
	/// length travels with pDstName through this call, unlike the numbered GetTempFileName forms.
	/// </summary>
	internal static int L_GetTempFileName(char * pDstName, char * pPrefix)
	{
		return Leadtools.Internal.LtKrnExports.L_GetTempFileName(pDstName, pPrefix);
	}
	/// <summary>
	/// This returns the L_TEMPFILEMODE value straight from the export. The same enum type is the
	/// tempFileMode argument of L_GetTempFileName4 and L_GetTempFileName4UTF8.
	/// </summary>
	internal static L_TEMPFILEMODE L_GetTempFileMode()
	{
		return Leadtools.Internal.LtKrnExports.L_GetTempFileMode();
	}
	internal static int L_DeleteTempFile(char * pFile)
	{
		return Leadtools.Internal.LtKrnExports.L_DeleteTempFile(pFile);
	}
	/// <summary>
	/// This routes to LtSystemExports like L_LocalAlloc and passes only the new size.
	/// L_LocalReallocInit, by contrast, also receives the old size.
	/// </summary>
	internal static void * L_LocalRealloc(void * ptr, ulong size, int line, char * fileName)
	{
		return Leadtools.Internal.LtSystemExports.L_LocalRealloc(ptr, size, line, fileName);
	}
	/// <summary>
	/// The conversion helpers come in pairs, and each Helper returns a pointer whose type matches
	/// the parameter of its Free counterpart. This one and L_W2THelperFree both go to
	/// LtSystemExports.
	/// </summary>
	internal static char * L_W2THelper(char * szUnicode)
	{
		return Leadtools.Internal.LtSystemExports.L_W2THelper(szUnicode);
	}
	internal static void L_W2THelperFree(char * szAnsi)
	{
		Leadtools.Internal.LtSystemExports.L_W2THelperFree(szAnsi);
	}
	/// <summary>
	/// L_T2WHelper and L_T2WHelperFree both route to LtSystemExports. The char * returned here is
	/// the type L_T2WHelperFree accepts.
	/// </summary>
	internal static char * L_T2WHelper(char * szSource)
	{
		return Leadtools.Internal.LtSystemExports.L_T2WHelper(szSource);
	}
	internal static void L_T2WHelperFree(char * szUnicode)
	{
		Leadtools.Internal.LtSystemExports.L_T2WHelperFree(szUnicode);
	}
	/// <summary>
	/// Unlike every other conversion pair in this class, L_A2THelper and L_A2THelperFree route to
	/// LtKrnExports. Keep a Helper and its Free on the same export class when changing either.
	/// </summary>
	internal static char * L_A2THelper(sbyte * szAnsi)
	{
		return Leadtools.Internal.LtKrnExports.L_A2THelper(szAnsi);
	}
	internal static void L_A2THelperFree(char * szUnicode)
	{
		Leadtools.Internal.LtKrnExports.L_A2THelperFree(szUnicode);
	}
	/// <summary>
	/// The sbyte * result here matches the sbyte * parameter of L_T2AHelperFree. Both calls go to
	/// LtSystemExports.
	/// </summary>
	internal static sbyte * L_T2AHelper(char * szUnicode)
	{
		return Leadtools.Internal.LtSystemExports.L_T2AHelper(szUnicode);
	}
	internal static void L_T2AHelperFree(sbyte * szAnsi)
	{
		Leadtools.Internal.LtSystemExports.L_T2AHelperFree(szAnsi);
	}
	/// <summary>
	/// This takes a byte-wide sbyte * source and returns a UTF-16 char *, which pairs with
	/// L_A2WHelperFree on LtSystemExports.
	/// </summary>
	internal static char * L_A2WHelper(sbyte * szAnsi)
	{
		return Leadtools.Internal.LtSystemExports.L_A2WHelper(szAnsi);
	}
	internal static void L_A2WHelperFree(char * szUnicode)
	{
		Leadtools.Internal.LtSystemExports.L_A2WHelperFree(szUnicode);
	}
	/// <summary>
	/// This is the reverse of L_A2WHelper: a char * goes in and an sbyte * comes out. The result
	/// pairs with L_W2AHelperFree.
	/// </summary>
	internal static sbyte * L_W2AHelper(char * szUnicode)
	{
		return Leadtools.Internal.LtSystemExports.L_W2AHelper(szUnicode);
	}
	internal static void L_W2AHelperFree(sbyte * szAnsi)
	{
		Leadtools.Internal.LtSystemExports.L_W2AHelperFree(szAnsi);
	}
	/// <summary>
	/// This conversion takes explicit uint counts for both source and destination, unlike the
	/// Helper functions, which take only a pointer. The int result is forwarded unchanged.
	/// </summary>
	internal static int L_WideToUTF8(char * source, uint sourceCount, sbyte * dest, uint destCount)
	{
		return Leadtools.Internal.LtKrnExports.L_WideToUTF8(source, sourceCount, dest, destCount);
	}
	/// <summary>
	/// This is the reverse direction of L_WideToUTF8, with the same argument layout. The source is
	/// sbyte * bytes and the destination is char * UTF-16 units.
	/// </summary>
	internal static int L_WideFromUTF8(sbyte * source, uint sourceCount, char * dest, uint destCount)
	{
		return Leadtools.Internal.LtKrnExports.L_WideFromUTF8(source, sourceCount, dest, destCount);
	}
	/// <summary>
	/// ppBuffer, puUsedSize and puMaxSize are handed through unchanged. Anything the export stores
	/// through them therefore lands directly in the caller's variables, and no copy is made here.
	/// </summary>
	internal static int L_StopRedirectToBuffer(void * pvData, byte ** ppBuffer, ulong * puUsedSize, ulong * puMaxSize)
	{
		return Leadtools.Internal.LtKrnExports.L_StopRedirectToBuffer(pvData, ppBuffer, puUsedSize, puMaxSize);
	}
	/// <summary>
	/// phFile is typed L_HFILE__ ** here but cast to void ** for the export. The cast changes only
	/// the static type, so a handle the export stores through it lands in the caller's L_HFILE__ *
	/// variable.
	/// </summary>
	internal static int L_StartRedirectToBuffer(void ** ppHandle, L_HFILE__ ** phFile, uint uFlags, byte * pBuffer, ulong uUsedSize, ulong uMaxSize)
	{
		return Leadtools.Internal.LtKrnExports.L_StartRedirectToBuffer(ppHandle, (void **)phFile, uFlags, pBuffer, uUsedSize, uMaxSize);
	}
	/// <summary>
	/// cmd is forwarded as the L_MEMORY_COMMAND value given, and pRet as a raw ulong pointer. The
	/// int status from the export is returned unchanged.
	/// </summary>
	internal static int L_ManageMemory(L_MEMORY_COMMAND cmd, ulong size, ulong * pRet)
	{
		return Leadtools.Internal.LtKrnExports.L_ManageMemory(cmd, size, pRet);
	}
	/// <summary>
	/// pos and the result are both 64-bit longs, so offsets past int range survive this layer.
	/// origin is an int passed through unchanged.
	/// </summary>
	internal static long L_RedirectedSeek(L_HFILE__ * fd, long pos, int origin)
	{
		return Leadtools.Internal.LtKrnExports.L_RedirectedSeek(fd, pos, origin);
	}
	/// <summary>
	/// This release call carries line and fileName like the allocation wrappers and returns the
	/// export's int result.
	/// </summary>
	internal static int L_WinCloseHandle(void * hObject, int line, char * fileName)
	{
		return Leadtools.Internal.LtSystemExports.L_WinCloseHandle(hObject, line, fileName);
	}
	/// <summary>
	/// This takes the same L_HFILE__ * type that L_OsCreat returns, plus a pUserData pointer as in
	/// L_OsWrite.
	/// </summary>
	internal static int L_OsClose(L_HFILE__ * hFile, void * pUserData)
	{
		return Leadtools.Internal.LtKrnExports.L_OsClose(hFile, pUserData);
	}
	/// <summary>
	/// This closes an L_HFILE__ * through LtKrnExports and returns the int result unchanged.
	/// </summary>
	internal static int L_RedirectedClose(L_HFILE__ * fd)
	{
		return Leadtools.Internal.LtKrnExports.L_RedirectedClose(fd);
	}
	/// <summary>
	/// This returns nothing, unlike L_GlobalFree, which returns an int. A caller of this wrapper
	/// therefore gets no status back.
	/// </summary>
	internal static void L_LocalFree(void * ptr, int line, char * fileName)
	{
		Leadtools.Internal.LtSystemExports.L_LocalFree(ptr, line, fileName);
	}
	/// <summary>
	/// L_ResourceAdd and L_ResourceRemove share one signature. Both forward the RESOURCE_TYPE, the
	/// handle, and the line and fileName values to LtSystemExports.
	/// </summary>
	internal static void L_ResourceAdd(RESOURCE_TYPE type, void * handle, int line, char * fileName)
	{
		Leadtools.Internal.LtSystemExports.L_ResourceAdd(type, handle, line, fileName);
	}
	internal static void L_ResourceRemove(RESOURCE_TYPE type, void * handle, int line, char * fileName)
	{
		Leadtools.Internal.LtSystemExports.L_ResourceRemove(type, handle, line, fileName);
	}
	/// <summary>
	/// This has the same parameters as L_LocalAlloc but calls a separate export, L_LocalAllocInit.
	/// </summary>
	internal static void * L_LocalAllocInit(ulong num, ulong size, int line, char * fileName)
	{
		return Leadtools.Internal.LtSystemExports.L_LocalAllocInit(num, size, line, fileName);
	}
	/// <summary>
	/// nSourceCount is a ulong passed beside pSource. The returned char * comes straight from the
	/// export without a cast.
	/// </summary>
	internal static char * L_CharNextUTF16(char * pSource, ulong nSourceCount)
	{
		return Leadtools.Internal.LtKrnExports.L_CharNextUTF16(pSource, nSourceCount);
	}
	/// <summary>
	/// This routes to LtSystemExports with line and fileName and returns an int, as
	/// L_WinDeleteObject does.
	/// </summary>
	internal static int L_WinDeleteDC(HDC__ * hdc, int line, char * fileName)
	{
		return Leadtools.Internal.LtSystemExports.L_WinDeleteDC(hdc, line, fileName);
	}
	/// <summary>
	/// The DC result is cast to HDC__ *, the same type that L_WinDeleteDC takes.
	/// </summary>
	internal static HDC__ * L_WinCreateCompatibleDC(HDC__ * hdc, int line, char * fileName)
	{
		return (HDC__ *)Leadtools.Internal.LtSystemExports.L_WinCreateCompatibleDC(hdc, line, fileName);
	}
	internal static int L_WinDeleteObject(void * ho, int line, char * fileName)
	{
		return Leadtools.Internal.LtSystemExports.L_WinDeleteObject(ho, line, fileName);
	}
	/// <summary>
	/// This takes a tagLOGFONTA pointer. The W form, L_WinCreateFontIndirectW, takes tagLOGFONTW,
	/// and both results are cast to HFONT__ *.
	/// </summary>
	internal static HFONT__ * L_WinCreateFontIndirectA(tagLOGFONTA * lplf, int line, char * fileName)
	{
		return (HFONT__ *)Leadtools.Internal.LtSystemExports.L_WinCreateFontIndirectA(lplf, line, fileName);
	}
	/// <summary>
	/// This is the UTF-16 counterpart of L_GetTempFileName4UTF8, with the same six parameters in
	/// the same order but char * strings.
	/// </summary>
	internal static int L_GetTempFileName4(char * pszDstFolder, char * pszTempOutputFileName, ulong uTempFileNameCount, L_TEMPFILEMODE tempFileMode, char * pszTempFileNamePrefix, char * pszDesiredExtension)
	{
		return Leadtools.Internal.LtKrnExports.L_GetTempFileName4(pszDstFolder, pszTempOutputFileName, uTempFileNameCount, tempFileMode, pszTempFileNamePrefix, pszDesiredExtension);
	}
	/// <summary>
	/// This is a parameterless call that returns the export's uint unchanged.
	/// </summary>
	internal static uint L_GetLanguage()
	{
		return Leadtools.Internal.LtKrnExports.L_GetLanguage();
	}
	/// <summary>
	/// This is the ulong counterpart of L_RedirectedRead, so sizes beyond uint.MaxValue are not
	/// truncated here.
	/// </summary>
	internal static ulong L_RedirectedReadBig(L_HFILE__ * fd, byte * pBuffer, ulong nSize)
	{
		return Leadtools.Internal.LtKrnExports.L_RedirectedReadBig(fd, pBuffer, nSize);
	}
	/// <summary>
	/// The row number is an int and the byte count is a ulong. The result is a long rather than an
	/// int, unlike most wrappers here.
	/// </summary>
	internal static long L_PutBitmapRow(_BITMAPHANDLE * pBitmap, byte * pBuffer, int nRow, ulong uBytes)
	{
		return Leadtools.Internal.LtKrnExports.L_PutBitmapRow(pBitmap, pBuffer, nRow, uBytes);
	}
	/// <summary>
	/// This mirrors L_PutBitmapRow with identical parameter and return types. All four values are
	/// forwarded unchanged.
	/// </summary>
	internal static long L_GetBitmapRow(_BITMAPHANDLE * pBitmap, byte * pBuffer, int nRow, ulong uBytes)
	{
		return Leadtools.Internal.LtKrnExports.L_GetBitmapRow(pBitmap, pBuffer, nRow, uBytes);
	}
	/// <summary>
	/// X and Y DPI are separate parameterless calls into LtSystemExports.
	/// </summary>
	internal static int L_GetScreenDpiX()
	{
		return Leadtools.Internal.LtSystemExports.L_GetScreenDpiX();
	}
	internal static int L_GetScreenDpiY()
	{
		return Leadtools.Internal.LtSystemExports.L_GetScreenDpiY();
	}
	/// <summary>
	/// L_MemoryCopy returns the export's void * result, while L_MemoryMove returns nothing. count
	/// is a 64-bit ulong in each memory wrapper.
	/// </summary>
	internal static void * L_MemoryCopy(void * dest, void * src, ulong count)
	{
		return Leadtools.Internal.LtSystemExports.L_MemoryCopy(dest, src, count);
	}
	internal static void L_MemoryMove(void * dest, void * src, ulong count)
	{
		Leadtools.Internal.LtSystemExports.L_MemoryMove(dest, src, count);
	}
	/// <summary>
	/// L_MemoryCompareI has this same signature but calls a separate export. Both return the
	/// export's int unchanged.
	/// </summary>
	internal static int L_MemoryCompare(void * dest, void * src, ulong count)
	{
		return Leadtools.Internal.LtSystemExports.L_MemoryCompare(dest, src, count);
	}
	internal static int L_MemoryCompareI(void * dest, void * src, ulong count)
	{
		return Leadtools.Internal.LtSystemExports.L_MemoryCompareI(dest, src, count);
	}
	/// <summary>
	/// c is an int passed straight through, and count is a ulong.
	/// </summary>
	internal static void L_MemorySet(void * dest, int c, ulong count)
	{
		Leadtools.Internal.LtSystemExports.L_MemorySet(dest, c, count);
	}
	/// <summary>
	/// This returns the export's void * result without a cast.
	/// </summary>
	internal static void * L_MemoryChr(void * buf, int c, ulong count)
	{
		return Leadtools.Internal.LtSystemExports.L_MemoryChr(buf, c, count);
	}
	/// <summary>
	/// The Global family mirrors the Local family with Alloc, AllocInit, Realloc and Free, and each
	/// carries line and fileName through to LtSystemExports.
	/// </summary>
	internal static void * L_GlobalAlloc(ulong num, ulong size, int line, char * fileName)
	{
		return Leadtools.Internal.LtSystemExports.L_GlobalAlloc(num, size, line, fileName);
	}
	internal static void * L_GlobalAllocInit(ulong num, ulong size, int line, char * fileName)
	{
		return Leadtools.Internal.LtSystemExports.L_GlobalAllocInit(num, size, line, fileName);
	}
	internal static void * L_GlobalRealloc(void * ptr, ulong size, int line, char * fileName)
	{
		return Leadtools.Internal.LtSystemExports.L_GlobalRealloc(ptr, size, line, fileName);
	}
	/// <summary>
	/// Unlike L_LocalFree, this returns the export's int.
	/// </summary>
	internal static int L_GlobalFree(void * ptr, int line, char * fileName)
	{
		return Leadtools.Internal.LtSystemExports.L_GlobalFree(ptr, line, fileName);
	}
	/// <summary>
	/// This takes both oldSize and newSize, whereas L_LocalRealloc passes only the new size.
	/// </summary>
	internal static void * L_LocalReallocInit(void * ptr, ulong oldSize, ulong newSize, int line, char * fileName)
	{
		return Leadtools.Internal.LtSystemExports.L_LocalReallocInit(ptr, oldSize, newSize, line, fileName);
	}
	/// <summary>
	/// In the handle family, Alloc, AllocInit, Realloc and Free carry line and fileName, while Lock
	/// and Unlock take only the handle.
	/// </summary>
	internal static void * L_OsAllocHandle(uint type, ulong size, int line, char * fileName)
	{
		return Leadtools.Internal.LtSystemExports.L_OsAllocHandle(type, size, line, fileName);
	}
	internal static void * L_OsAllocHandleInit(uint flags, ulong size, int line, char * fileName)
	{
		return Leadtools.Internal.LtSystemExports.L_OsAllocHandleInit(flags, size, line, fileName);
	}
	/// <summary>
	/// size is a ulong and flags a uint, and both are forwarded in the order shown.
	/// </summary>
	internal static void * L_OsReallocHandle(void * handle, ulong size, uint flags, int line, char * fileName)
	{
		return Leadtools.Internal.LtSystemExports.L_OsReallocHandle(handle, size, flags, line, fileName);
	}
	/// <summary>
	/// This returns the export's void * unchanged.
	/// </summary>
	internal static void * L_OsLockHandle(void * handle)
	{
		return Leadtools.Internal.LtSystemExports.L_OsLockHandle(handle);
	}
	internal static int L_OsUnlockHandle(void * handle)
	{
		return Leadtools.Internal.LtSystemExports.L_OsUnlockHandle(handle);
	}
	/// <summary>
	/// This returns a void * from the export rather than an int status like L_OsUnlockHandle.
	/// </summary>
	internal static void * L_OsFreeHandle(void * handle, int line, char * fileName)
	{
		return Leadtools.Internal.LtSystemExports.L_OsFreeHandle(handle, line, fileName);
	}
	/// <summary>
	/// maxAllocSize is a uint, narrower than the ulong sizes the allocators take, so larger values
	/// cannot be expressed through this call.
	/// </summary>
	internal static void L_ResourceLogStart(uint maxAllocSize)
	{
		Leadtools.Internal.LtSystemExports.L_ResourceLogStart(maxAllocSize);
	}
	internal static void L_ResourceLogStop(char * logFileName)
	{
		Leadtools.Internal.LtSystemExports.L_ResourceLogStop(logFileName);
	}
	/// <summary>
	/// All seven values are forwarded in order. size is ulong, while width, height and bitsPerPixel
	/// are uint.
	/// </summary>
	internal static void L_ResourceLog(RESOURCE_LOG_TYPE type, ulong size, uint width, uint height, uint bitsPerPixel, int line, char * fileName)
	{
		Leadtools.Internal.LtSystemExports.L_ResourceLog(type, size, width, height, bitsPerPixel, line, fileName);
	}
	/// <summary>
	/// enable is an int, so any nonzero value reaches the export as it is.
	/// </summary>
	internal static void L_ResourceLeakDetect(int enable)
	{
		Leadtools.Internal.LtSystemExports.L_ResourceLeakDetect(enable);
	}
	internal static void L_ResourceLeakReport(char * fileName)
	{
		Leadtools.Internal.LtSystemExports.L_ResourceLeakReport(fileName);
	}
	/// <summary>
	/// This takes byte-wide sbyte * locale strings, while L_SetlocaleW takes and returns char *
	/// UTF-16 strings.
	/// </summary>
	internal static sbyte * L_Setlocale(int category, sbyte * locale)
	{
		return Leadtools.Internal.LtSystemExports.L_Setlocale(category, locale);
	}
	internal static char * L_SetlocaleW(int category, char * locale)
	{
		return Leadtools.Internal.LtSystemExports.L_SetlocaleW(category, locale);
	}
	/// <summary>
	/// The A form takes sbyte * strings and a _devicemodeA, and the W form takes char * strings and
	/// a _devicemodeW. Both results are cast to HDC__ *.
	/// </summary>
	internal static HDC__ * L_WinCreateDCA(sbyte * pwszDriver, sbyte * pwszDevice, sbyte * pszPort, _devicemodeA * pdm, int line, char * fileName)
	{
		return (HDC__ *)Leadtools.Internal.LtSystemExports.L_WinCreateDCA(pwszDriver, pwszDevice, pszPort, pdm, line, fileName);
	}
	internal static HDC__ * L_WinCreateDCW(char * pwszDriver, char * pwszDevice, char * pszPort, _devicemodeW * pdm, int line, char * fileName)
	{
		return (HDC__ *)Leadtools.Internal.LtSystemExports.L_WinCreateDCW(pwszDriver, pwszDevice, pszPort, pdm, line, fileName);
	}
	internal static HDC__ * L_WinGetDC(HWND__ * hWnd, int line, char * fileName)
	{
		return (HDC__ *)Leadtools.Internal.LtSystemExports.L_WinGetDC(hWnd, line, fileName);
	}
	/// <summary>
	/// hrgnClip and flags are forwarded alongside hWnd, and the result is cast to HDC__ *.
	/// </summary>
	internal static HDC__ * L_WinGetDCEx(HWND__ * hWnd, HRGN__ * hrgnClip, uint flags, int line, char * fileName)
	{
		return (HDC__ *)Leadtools.Internal.LtSystemExports.L_WinGetDCEx(hWnd, hrgnClip, flags, line, fileName);
	}
	internal static HDC__ * L_WinGetWindowDC(HWND__ * hWnd, int line, char * fileName)
	{
		return (HDC__ *)Leadtools.Internal.LtSystemExports.L_WinGetWindowDC(hWnd, line, fileName);
	}
	/// <summary>
	/// This takes both the window and the DC handle and returns the export's int.
	/// </summary>
	internal static int L_WinReleaseDC(HWND__ * hWnd, HDC__ * hDC, int line, char * fileName)
	{
		return Leadtools.Internal.LtSystemExports.L_WinReleaseDC(hWnd, hDC, line, fileName);
	}
	internal static HBITMAP__ * L_WinCreateBitmap(int nWidth, int nHeight, uint nPlanes, uint nBitCount, void * lpBits, int line, char * fileName)
	{
		return (HBITMAP__ *)Leadtools.Internal.LtSystemExports.L_WinCreateBitmap(nWidth, nHeight, nPlanes, nBitCount, lpBits, line, fileName);
	}
	internal static HBITMAP__ * L_WinCreateBitmapIndirect(tagBITMAP * pbm, int line, char * fileName)
	{
		return (HBITMAP__ *)Leadtools.Internal.LtSystemExports.L_WinCreateBitmapIndirect(pbm, line, fileName);
	}
	internal static HBITMAP__ * L_WinCreateCompatibleBitmap(HDC__ * hdc, int cx, int cy, int line, char * fileName)
	{
		return (HBITMAP__ *)Leadtools.Internal.LtSystemExports.L_WinCreateCompatibleBitmap(hdc, cx, cy, line, fileName);
	}
	internal static HBITMAP__ * L_WinCreateDIBitmap(HDC__ * hdc, tagBITMAPINFOHEADER * pbmih, uint flInit, void * pjBits, tagBITMAPINFO * pbmi, uint iUsage, int line, char * fileName)
	{
		return (HBITMAP__ *)Leadtools.Internal.LtSystemExports.L_WinCreateDIBitmap(hdc, pbmih, flInit, pjBits, pbmi, iUsage, line, fileName);
	}
	/// <summary>
	/// ppvBits is a void ** forwarded unchanged, so anything the export stores through it lands in
	/// the caller's variable. hSection and offset pass through as given.
	/// </summary>
	internal static HBITMAP__ * L_WinCreateDIBSection(HDC__ * hdc, tagBITMAPINFO * lpbmi, uint usage, void ** ppvBits, void * hSection, uint offset, int line, char * fileName)
	{
		return (HBITMAP__ *)Leadtools.Internal.LtSystemExports.L_WinCreateDIBSection(hdc, lpbmi, usage, ppvBits, hSection, offset, line, fileName);
	}
	internal static HBITMAP__ * L_WinLoadBitmapA(HINSTANCE__ * hInstance, sbyte * lpBitmapName, int line, char * fileName)
	{
		return (HBITMAP__ *)Leadtools.Internal.LtSystemExports.L_WinLoadBitmapA(hInstance, lpBitmapName, line, fileName);
	}
	internal static HBITMAP__ * L_WinLoadBitmapW(HINSTANCE__ * hInstance, char * lpBitmapName, int line, char * fileName)
	{
		return (HBITMAP__ *)Leadtools.Internal.LtSystemExports.L_WinLoadBitmapW(hInstance, lpBitmapName, line, fileName);
	}
	/// <summary>
	/// Unlike L_WinLoadBitmapA, this returns an untyped void * with no cast.
	/// </summary>
	internal static void * L_WinLoadImageA(HINSTANCE__ * hInstance, sbyte * name, uint type, int cx, int cy, uint fuLoad, int line, char * fileName)
	{
		return Leadtools.Internal.LtSystemExports.L_WinLoadImageA(hInstance, name, type, cx, cy, fuLoad, line, fileName);
	}
	internal static void * L_WinLoadImageW(HINSTANCE__ * hInstance, char * name, uint type, int cx, int cy, uint fuLoad, int line, char * fileName)
	{
		return Leadtools.Internal.LtSystemExports.L_WinLoadImageW(hInstance, name, type, cx, cy, fuLoad, line, fileName);
	}
	internal static HPEN__ * L_WinCreatePen(int iStyle, int cWidth, uint color, int line, char * fileName)
	{
		return (HPEN__ *)Leadtools.Internal.LtSystemExports.L_WinCreatePen(iStyle, cWidth, color, line, fileName);
	}
	internal static HPEN__ * L_WinCreatePenIndirect(tagLOGPEN * plpen, int line, char * fileName)
	{
		return (HPEN__ *)Leadtools.Internal.LtSystemExports.L_WinCreatePenIndirect(plpen, line, fileName);
	}
	/// <summary>
	/// pstyle is a uint pointer with cStyle beside it, and neither is checked here.
	/// </summary>
	internal static HPEN__ * L_WinExtCreatePen(uint iPenStyle, uint cWidth, tagLOGBRUSH * plbrush, uint cStyle, uint * pstyle, int line, char * fileName)
	{
		return (HPEN__ *)Leadtools.Internal.LtSystemExports.L_WinExtCreatePen(iPenStyle, cWidth, plbrush, cStyle, pstyle, line, fileName);
	}
	internal static HBRUSH__ * L_WinCreateBrushIndirect(tagLOGBRUSH * plbrush, int line, char * fileName)
	{
		return (HBRUSH__ *)Leadtools.Internal.LtSystemExports.L_WinCreateBrushIndirect(plbrush, line, fileName);
	}
	/// <summary>
	/// lpPackedDIB is forwarded as an untyped void *.
	/// </summary>
	internal static HBRUSH__ * L_WinCreateDIBPatternBrushPt(void * lpPackedDIB, uint iUsage, int line, char * fileName)
	{
		return (HBRUSH__ *)Leadtools.Internal.LtSystemExports.L_WinCreateDIBPatternBrushPt(lpPackedDIB, iUsage, line, fileName);
	}
	internal static HBRUSH__ * L_WinCreateHatchBrush(int iHatch, uint color, int line, char * fileName)
	{
		return (HBRUSH__ *)Leadtools.Internal.LtSystemExports.L_WinCreateHatchBrush(iHatch, color, line, fileName);
	}
	internal static HBRUSH__ * L_WinCreatePatternBrush(HBITMAP__ * hbm, int line, char * fileName)
	{
		return (HBRUSH__ *)Leadtools.Internal.LtSystemExports.L_WinCreatePatternBrush(hbm, line, fileName);
	}
	internal static HBRUSH__ * L_WinCreateSolidBrush(uint color, int line, char * fileName)
	{
		return (HBRUSH__ *)Leadtools.Internal.LtSystemExports.L_WinCreateSolidBrush(color, line, fileName);
	}
	internal static HPALETTE__ * L_WinCreatePalette(tagLOGPALETTE * plpal, int line, char * fileName)
	{
		return (HPALETTE__ *)Leadtools.Internal.LtSystemExports.L_WinCreatePalette(plpal, line, fileName);
	}
	/// <summary>
	/// Sixteen arguments are forwarded in the same order. This A form differs from L_WinCreateFontW
	/// only in the type of pszFaceName.
	/// </summary>
	internal static HFONT__ * L_WinCreateFontA(int cHeight, int cWidth, int cEscapement, int cOrientation, int cWeight, uint bItalic, uint bUnderline, uint bStrikeOut, uint iCharSet, uint iOutPrecision, uint iClipPrecision, uint iQuality, uint iPitchAndFamily, sbyte * pszFaceName, int line, char * fileName)
	{
		return (HFONT__ *)Leadtools.Internal.LtSystemExports.L_WinCreateFontA(cHeight, cWidth, cEscapement, cOrientation, cWeight, bItalic, bUnderline, bStrikeOut, iCharSet, iOutPrecision, iClipPrecision, iQuality, iPitchAndFamily, pszFaceName, line, fileName);
	}
	internal static HFONT__ * L_WinCreateFontW(int cHeight, int cWidth, int cEscapement, int cOrientation, int cWeight, uint bItalic, uint bUnderline, uint bStrikeOut, uint iCharSet, uint iOutPrecision, uint iClipPrecision, uint iQuality, uint iPitchAndFamily, char * pszFaceName, int line, char * fileName)
	{
		return (HFONT__ *)Leadtools.Internal.LtSystemExports.L_WinCreateFontW(cHeight, cWidth, cEscapement, cOrientation, cWeight, bItalic, bUnderline, bStrikeOut, iCharSet, iOutPrecision, iClipPrecision, iQuality, iPitchAndFamily, pszFaceName, line, fileName);
	}
	internal static HFONT__ * L_WinCreateFontIndirectW(tagLOGFONTW * lplf, int line, char * fileName)
	{
		return (HFONT__ *)Leadtools.Internal.LtSystemExports.L_WinCreateFontIndirectW(lplf, line, fileName);
	}
	internal static HRGN__ * L_WinCreateEllipticRgn(int x1, int y1, int x2, int y2, int line, char * fileName)
	{
		return (HRGN__ *)Leadtools.Internal.LtSystemExports.L_WinCreateEllipticRgn(x1, y1, x2, y2, line, fileName);
	}
	internal static HRGN__ * L_WinCreateEllipticRgnIndirect(tagRECT * lprect, int line, char * fileName)
	{
		return (HRGN__ *)Leadtools.Internal.LtSystemExports.L_WinCreateEllipticRgnIndirect(lprect, line, fileName);
	}
	/// <summary>
	/// pptl is paired with cPoint here. L_WinCreatePolyPolygonRgn adds the int * pc and cPoly.
	/// </summary>
	internal static HRGN__ * L_WinCreatePolygonRgn(tagPOINT * pptl, int cPoint, int iMode, int line, char * fileName)
	{
		return (HRGN__ *)Leadtools.Internal.LtSystemExports.L_WinCreatePolygonRgn(pptl, cPoint, iMode, line, fileName);
	}
	internal static HRGN__ * L_WinCreatePolyPolygonRgn(tagPOINT * pptl, int * pc, int cPoly, int iMode, int line, char * fileName)
	{
		return (HRGN__ *)Leadtools.Internal.LtSystemExports.L_WinCreatePolyPolygonRgn(pptl, pc, cPoly, iMode, line, fileName);
	}
	internal static HRGN__ * L_WinCreateRectRgn(int x1, int y1, int x2, int y2, int line, char * fileName)
	{
		return (HRGN__ *)Leadtools.Internal.LtSystemExports.L_WinCreateRectRgn(x1, y1, x2, y2, line, fileName);
	}
	internal static HRGN__ * L_WinCreateRectRgnIndirect(tagRECT * lprect, int line, char * fileName)
	{
		return (HRGN__ *)Leadtools.Internal.LtSystemExports.L_WinCreateRectRgnIndirect(lprect, line, fileName);
	}
	internal static HRGN__ * L_WinCreateRoundRectRgn(int x1, int y1, int x2, int y2, int w, int h, int line, char * fileName)
	{
		return (HRGN__ *)Leadtools.Internal.LtSystemExports.L_WinCreateRoundRectRgn(x1, y1, x2, y2, w, h, line, fileName);
	}
	/// <summary>
	/// lpx, nCount and lpData are forwarded untouched, and the result is cast to HRGN__ *.
	/// </summary>
	internal static HRGN__ * L_WinExtCreateRegion(tagXFORM * lpx, uint nCount, _RGNDATA * lpData, int line, char * fileName)
	{
		return (HRGN__ *)Leadtools.Internal.LtSystemExports.L_WinExtCreateRegion(lpx, nCount, lpData, line, fileName);
	}
	internal static HRGN__ * L_WinPathToRegion(HDC__ * hdc, int line, char * fileName)
	{
		return (HRGN__ *)Leadtools.Internal.LtSystemExports.L_WinPathToRegion(hdc, line, fileName);
	}
	/// <summary>
	/// Fourteen arguments are forwarded in order, with the result cast to HWND__ *, which is the
	/// type L_WinDestroyWindow accepts.
	/// </summary>
	internal static HWND__ * L_WinCreateWindowExA(uint dwExStyle, sbyte * lpClassName, sbyte * lpWindowName, uint dwStyle, int X, int Y, int nWidth, int nHeight, HWND__ * hWndParent, HMENU__ * hMenu, HINSTANCE__ * hInstance, void * lpParam, int line, char * fileName)
	{
		return (HWND__ *)Leadtools.Internal.LtSystemExports.L_WinCreateWindowExA(dwExStyle, lpClassName, lpWindowName, dwStyle, X, Y, nWidth, nHeight, hWndParent, hMenu, hInstance, lpParam, line, fileName);
	}
	internal static HWND__ * L_WinCreateWindowExW(uint dwExStyle, char * lpClassName, char * lpWindowName, uint dwStyle, int X, int Y, int nWidth, int nHeight, HWND__ * hWndParent, HMENU__ * hMenu, HINSTANCE__ * hInstance, void * lpParam, int line, char * fileName)
	{
		return (HWND__ *)Leadtools.Internal.LtSystemExports.L_WinCreateWindowExW(dwExStyle, lpClassName, lpWindowName, dwStyle, X, Y, nWidth, nHeight, hWndParent, hMenu, hInstance, lpParam, line, fileName);
	}
	internal static int L_WinDestroyWindow(HWND__ * hWnd, int line, char * fileName)
	{
		return Leadtools.Internal.LtSystemExports.L_WinDestroyWindow(hWnd, line, fileName);
	}
	/// <summary>
	/// This returns a void * without a cast, unlike the window and drawing-object creators above,
	/// which cast to typed handles.
	/// </summary>
	internal static void * L_WinCreateFileA(sbyte * lpFileName, uint dwDesiredAccess, uint dwShareMode, _SECURITY_ATTRIBUTES * lpSecurityAttributes, uint dwCreationDisposition, uint dwFlagsAndAttributes, void * hTemplateFile, int line, char * fileName)
	{
		return Leadtools.Internal.LtSystemExports.L_WinCreateFileA(lpFileName, dwDesiredAccess, dwShareMode, lpSecurityAttributes, dwCreationDisposition, dwFlagsAndAttributes, hTemplateFile, line, fileName);
	}
}
