using System.Runtime.CompilerServices;
using System.Security;

/// <summary>
/// Functions of the module that no folder holds yet, declared as the image's natives; and the start-up
/// state its lifecycle code reads.
/// </summary>
internal unsafe partial class Module1
{
    internal static bool ju;
    internal static bool ka;
    internal static bool jx;
    internal static bool js;
    internal static bool jy;
    internal static int jn;
    internal static int jw;
    internal static int jv;
    internal static int kp;
    internal static void* ko;
    internal static CrtImplementationDetails.Progress jz;
    internal static CrtImplementationDetails.Progress jp;
    internal static CrtImplementationDetails.Progress kb;
    internal static CrtImplementationDetails.Progress jr;
    internal static delegate*<void>* km;
    internal static delegate*<void>* kq;
    internal static ulong kn;
    internal static uint __scrt_native_dllmain_reason;
    internal static __scrt_native_startup_state __scrt_current_native_startup_state;

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern DocumentFormat.OpenXml.Wordprocessing.TableRow afs(DocumentFormat.OpenXml.OpenXmlElement element);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern int agl(DocxWindows.DocxInfo docxInfo, DocxWindows.DocxTableHeight docxTableHeight, DocxWindows.DocxTblPr docxTblPr, DocumentFormat.OpenXml.OpenXmlElement element, bool isParent, int childFirst, int childLast, int rowFirst, int rowLast);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern void ahr(DocxWindows.DocxInfo docxInfo, DocxWindows.DocxPrgShapes docxPrgShapes, char leader, double tabPosition);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern int acl(DocxWindows.DocxInfo docxInfo, DocumentFormat.OpenXml.OpenXmlElement element);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern int acm(DocxWindows.DocxInfo docxInfo, DocumentFormat.OpenXml.OpenXmlElement element);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern int ack(DocxWindows.DocxInfo docxInfo, DocumentFormat.OpenXml.OpenXmlElement element, DocxWindows.DocxSdtContentBlock sdtContent, DocxWindows.DocxPrgShapes docxPrgShapes, bool isParent, bool isParentFirst, int childFirst, int childLast, double logicalWidth);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern int acx(DocxWindows.DocxInfo docxInfo, DocumentFormat.OpenXml.OpenXmlElement element, DocxWindows.DocxPrgShapes docxPrgShapes, DocxWindows.DocxRunPr docxRunPr, int bSet);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern int abd(DocxWindows.DocxInfo docxInfo, DocumentFormat.OpenXml.Wordprocessing.Footnote footnote, double* height, int hasSeparatorMark);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern int abf(DocxWindows.DocxInfo docxInfo, DocumentFormat.OpenXml.Wordprocessing.Endnote endnote, double* height);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern void tf(DocxWindows.DocxInfo docxInfo, DocxWindows.DocxPrgLinePr line, double textHeight, ltdrw.FontMetrics* textMetric, DocxWindows.DocxRunPr docxRunPr);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern int xl(DocxWindows.DocxInfo docxInfo, string formula, double width, double height, double x, double y, DocxWindows.DocxShapeProp shapeProp, double[] adjustArray, DocxWindows.DocxFormulas[] formulas);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern int xg(DocxWindows.DocxInfo docxInfo, DocumentFormat.OpenXml.OpenXmlElement element, DocxWindows.DocxPrgShapes docxPrgShapes, double shapeWidth, DocxWindows.DocxPictureStyle pictStyle, string nextTextbox, double* contentHeight, int bSet);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern void zg(_MATH_TEXT_RUN_PROP* props, DocumentFormat.OpenXml.OpenXmlElement element);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern void xr(DocxWindows.DocxInfo docxInfo, DocumentFormat.OpenXml.OpenXmlElement element);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern int vx(DocxWindows.DocxInfo docxInfo, DocumentFormat.OpenXml.OpenXmlElement element, DocxWindows.DocxDrawing drawing, DocxWindows.DocxPrgShapes docxPrgShapes);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern int vo(DocxWindows.DocxInfo docxInfo, DocumentFormat.OpenXml.OpenXmlElement element, DocxWindows.DocxDrawing drawing, DocxWindows.DocxPrgShapes docxPrgShapes);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern int vk(DocxWindows.DocxInfo docxInfo, DocumentFormat.OpenXml.OpenXmlElement element, DocxWindows.DocxDrawing drawing);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern uint vb(DocumentFormat.OpenXml.Drawing.RgbColorModelHex hex, uint baseColor);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern uint vc(DocxWindows.DocxInfo docxInfo, DocumentFormat.OpenXml.Drawing.SchemeColor schemeColor, uint baseColor);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern int uu(DocxWindows.DocxInfo docxInfo, double left, double top, double width, double height, int startAngle, int endAngle);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern void inf_st(DocxWindows.DocxInfo docxInfo, int elementIndex, int first);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern void akc(FormulaUtilString* p, int count);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern int ProcessPictureGroupElement(DocxWindows.DocxInfo docxInfo, DocumentFormat.OpenXml.OpenXmlElement element, DocxWindows.DocxPrgShapes docxPrgShapes, bool isParent, int childFirst, int childLast, int first, object a, object b);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern void ParseParagraphContentElement(DocxWindows.DocxInfo docxInfo, DocumentFormat.OpenXml.OpenXmlElement element);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern int GetParagraphSize(DocxWindows.DocxInfo docxInfo, DocxWindows.DocxPrgPr docxPrgPr, double xPos, double yPos, DocxWindows.DocxParagraphBorderList paragraphBorderList, DocxWindows.RectDimensions rectDimensions, int bSet);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern void defIncreaseFileArrayElement(DocxWindows.DocxInfo docxInfo, DocxWindows.DocxCurrentPosition position);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern void defStartProcessNewPage(DocxWindows.DocxInfo docxInfo);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern void defProcessCreateNewPage(DocxWindows.DocxInfo docxInfo);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern void defEndProcessNewPage(DocxWindows.DocxInfo docxInfo);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern bool aie();

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern bool aif();

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern void aii();

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern void aiz();

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern void aiw(CrtImplementationDetails.LanguageSupport* languageSupport);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern void ajl(object value);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern System.ValueType ajm();

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern void ajn();

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern void _app_exit_callback();

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern void _exit_callback();

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern double CalculateXPos(DocxWindows.DocxInfo docxInfo, DocxWindows.DocxPrgPr docxPrgPr, double width, double maxWidth, int a, int b, int c, int rtl);
}
