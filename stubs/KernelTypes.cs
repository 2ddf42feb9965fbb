// Stand-in for the kernel's types: its handles and structs (opaque where no module reads a field)
// and the enums of its export signatures.
public struct _BITMAPHANDLE { }
public struct _METABITMAP { }
public struct _LEADRGN { }
public struct _RGNXFORM { }
public struct _PAINTCALLBACKDATA { }
public struct _OVERLAYATTRIBUTES { }
public struct _MAGGLASSPAINTOPTIONS { }
public struct _LEAD_THREAD_DATA { }
public struct _HEAPDESC { }
public struct _CURVE { }
public struct tagL_RGBQUAD16 { }
public struct tagHugeMemoryHandle { }
public struct L_HFILE__ { }
public struct HPLAYBACK__ { }
public struct HBITMAPLIST__ { }
public enum L_TEMPFILEMODE { }
public enum L_LEADResourceDirectory { }
public enum L_MEMORY_COMMAND { }
public enum L_EVENT_LEVEL { }
public enum RESOURCE_TYPE { }
public enum RESOURCE_LOG_TYPE { }
public struct _LOADDISPATCH { }
public struct _INFODISPATCH { }
public enum DATATYPE { }
