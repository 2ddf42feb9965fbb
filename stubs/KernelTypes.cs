// Stand-in for the kernel's types: its handles and structs (opaque where no module reads a field)
// and the enums of its export signatures.
/// <summary>A bitmap: 24-bit BGR rows of BytesPerLine bytes at Addr.</summary>
public unsafe struct _BITMAPHANDLE { public int Width; public int Height; public int BitsPerPixel; public int BytesPerLine; public byte* Addr; }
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
public enum L_LEADResourceDirectory { RESDIR_BIN }
public enum L_MEMORY_COMMAND { }
public enum L_EVENT_LEVEL { }
public enum RESOURCE_TYPE { TYPE_MALLOC, TYPE_NEW_ARRAY, RESOURCE_CHART, RESOURCE_DXF, RTYPE_CLASS, RESOURCE_TYPE_MEMORY }
public enum RESOURCE_LOG_TYPE { }
public struct _LOADDISPATCH { }
public struct _INFODISPATCH { }
public enum DATATYPE { }
public struct L_RECTD { public double left; public double top; public double right; public double bottom; }
public struct L_POINTD { public double x; public double y; }
public struct L_MATRIX { }
/// <summary>A font as the drawing engine takes it: face name, height in pixels, weight, italic, underline and strike-out.</summary>
public unsafe struct _DOC_LOGFONT { public fixed char faceName[32]; public double height; public int weight; public int italic; public int underline; public int strikeOut; }
public struct _DRAWSTRINGPATH { }
public struct _FILEDECRYPTOPTIONS { }
public struct _INFOLOADSTATE { }
/// <summary>The host's dispatch data: set abort to ask the module to stop.</summary>
public struct _DISPATCHEXTRA { public int abort; }
public struct CReaderWriterLock { }
public enum DRAWTEXTALIGN { }
public enum DRAWCOMBINEMODE { }
public enum L_LIBTYPE { }
public enum OFFICE_FORMAT_CONSTANTS { }
public enum L_ERROR { ERROR_INVALIDDATA = -9, SUCCESS = 1 }
public enum LTRASTERIZER_ERRORS { LTRASTERERR_SUCCESS, LTRASTERERR_FAILURE, LTRASTERERR_INVALIDARG, LTRASTERERR_BADFILE }
public enum RASTERIZEDOC_SIZEMODE { }
public enum RASTERIZEDOC_FLAGS { RDFLAGS_FITTOPAGE = 1, RDFLAGS_HEIGHTINCHESAUTO = 2 }
public struct tagREDIRECTIODATA { }
public struct _PDFOBJECTS { }
public enum PDFTOOLS_OBJECT_TYPE { }
public struct _RASTERIZEDOCOPTIONS { }
public struct tagL_SEGMENTTYPE { }
public struct _L_SEGMENTLINES { }
