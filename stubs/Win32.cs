// Stand-in for the Win32 types that the modules pass through to the kernel: GDI and USER handles
// (opaque, only ever used through pointers) and the Win32 structs, with no fields where no module
// reads one.
public struct HDC__ { }
public struct HWND__ { }
public struct HINSTANCE__ { }
public struct HMENU__ { }
public struct HRGN__ { }
public struct HBRUSH__ { }
public struct HFONT__ { }
public struct HPEN__ { }
public struct HBITMAP__ { }
public struct HPALETTE__ { }
public struct HMETAFILE__ { }
public struct HENHMETAFILE__ { }
public struct tagRECT { }
public struct tagPOINT { }
public struct tagRGBQUAD { }
public struct tagXFORM { }
public struct tagBITMAP { }
public struct tagBITMAPINFO { }
public struct tagBITMAPINFOHEADER { }
public struct tagLOGBRUSH { public uint lbStyle; public int lbColor; }
public struct tagLOGPEN { }
public struct tagLOGPALETTE { }
public struct tagLOGFONTA { }
public struct tagLOGFONTW { }
public struct _RGNDATA { }
public struct _SECURITY_ATTRIBUTES { }
public struct _devicemodeA { }
public struct _devicemodeW { }
public struct _EXCEPTION_POINTERS { }
public struct _SYSTEMTIME { }
public struct _RTL_CRITICAL_SECTION { }
public struct _s__ThrowInfo { }
public struct __std_exception_data { }
[System.Runtime.InteropServices.StructLayout(System.Runtime.InteropServices.LayoutKind.Sequential, Size = 16)]
public struct _GUID { }
