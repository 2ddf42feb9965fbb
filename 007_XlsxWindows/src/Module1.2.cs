using System.Runtime.CompilerServices;
using System.Security;

/// <summary>
/// The module's own functions that no folder holds, and the start-up state its lifecycle code reads.
/// </summary>
internal partial class Module1
{
    internal static bool ku;
    internal static bool kx;
    internal static bool ks;
    internal static bool la;
    internal static int kv;
    internal static unsafe delegate*<void>* lm;
    internal static unsafe delegate*<void>* lq;
    internal static ulong ln;
    internal static uint __scrt_native_dllmain_reason;
    internal static __scrt_native_startup_state __scrt_current_native_startup_state;

    /// <summary>
    /// Maps a 1-based page to the 1-based position in mySheets of the sheet that shows it: the
    /// page's sheet among the shown ones, found in mySheets by its worksheet. 0 when no loaded
    /// sheet shows the page.
    /// </summary>
    internal static uint SheetIndexById(XlsxWindows.Xlsx xlsx, uint uPageNumber)
    {
        DocumentFormat.OpenXml.Spreadsheet.Worksheet worksheet = se(xlsx, rx(xlsx, (int)uPageNumber));
        for (int i = 0; i < xlsx.mySheets.Length; i++)
        {
            if (worksheet != null && xlsx.mySheets[i].worksheet == worksheet)
            {
                return (uint)(i + 1);
            }
        }
        return 0;
    }

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern uint GetPresetColor(DocumentFormat.OpenXml.Drawing.PresetColor presetColor);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern uint GetPercentageColor(DocumentFormat.OpenXml.Drawing.RgbColorModelPercentage percentageColor);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern uint GetSchemeColor(XlsxWindows.Xlsx xlsx, DocumentFormat.OpenXml.Drawing.SchemeColor schemeColor);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern uint GetCellColor(XlsxWindows.Xlsx xlsx, DocumentFormat.OpenXml.Spreadsheet.ColorType color);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern uint ThemeColorVal(ChartsWindows.GeneralProperties generalProps, DocumentFormat.OpenXml.Drawing.SchemeColor schemeColor);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe int _RunProp_Parser(DocumentFormat.OpenXml.Drawing.DefaultRunProperties runPropElement, _RunProps* runProps, ChartsWindows.GeneralProperties generalProps);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe int ConvertChartShapePropertiesToShapePr(DocumentFormat.OpenXml.Drawing.Charts.ChartShapeProperties shapeProperties, _SHAPEPR* shapePr, ChartsWindows.GeneralProperties generalProps);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe int ConvertNumberData(ChartsWindows.ChartData* a, DocumentFormat.OpenXml.Drawing.Charts.NumberDataType numberData, DocumentFormat.OpenXml.Drawing.Charts.Formula formula, int numToStr, ChartsWindows.GeneralProperties generalProps);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe int ConvertStringData(ChartsWindows.ChartData* a, DocumentFormat.OpenXml.OpenXmlCompositeElement stringData, DocumentFormat.OpenXml.Drawing.Charts.Formula formula, int multiLevel, ChartsWindows.GeneralProperties generalProps);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe int DrawPieChart(ChartsWindows.GeneralProperties generalProps, ltdrw.Engine* engineDispatch, DocumentFormat.OpenXml.Drawing.Charts.ChartSpace chartSpace, L_RECTD* chartRect, double scale);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe int RasterPlotAreaAndAxes(DocumentFormat.OpenXml.Drawing.Charts.ChartSpace chartSpace, ChartsWindows.GeneralProperties generalProps, ltdrw.Engine* engineDispatch, L_RECTD* chartRect);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe void FreeTitle(ChartsWindows.Title* p);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe void FreeChartData(ChartsWindows.ChartData* p);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe void FreeDxf(XlsxWindows.Dxf* p, uint count);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe void* qt(ulong size);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern bool yc();

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern bool yd();

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern void yg();

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe void yu(CrtImplementationDetails.LanguageSupport* a);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern void yx();

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern void zk(object value);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern System.ValueType zl();

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern void zm();

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern void _app_exit_callback();

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern void _exit_callback();
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe int DrawTablePart1(XlsxWindows.Xlsx Xlsx, XlsxWindows.MyWorksheet MySheet, ltdrw.Engine* engineDispatch, XlsxWindows.MyXlsxObject table);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe int DrawTablePart2(XlsxWindows.Xlsx Xlsx, XlsxWindows.MyWorksheet MySheet, ltdrw.Engine* engineDispatch, XlsxWindows.MyXlsxObject table);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe int DrawTablePart3(XlsxWindows.Xlsx Xlsx, XlsxWindows.MyWorksheet MySheet, ltdrw.Engine* engineDispatch, XlsxWindows.MyXlsxObject table);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe int DrawTablePart4(XlsxWindows.Xlsx Xlsx, XlsxWindows.MyWorksheet MySheet, ltdrw.Engine* engineDispatch, XlsxWindows.MyXlsxObject table);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe int DrawTablePart5(XlsxWindows.Xlsx Xlsx, XlsxWindows.MyWorksheet MySheet, ltdrw.Engine* engineDispatch, XlsxWindows.MyXlsxObject table);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe int DrawTablePart6(XlsxWindows.Xlsx Xlsx, XlsxWindows.MyWorksheet MySheet, ltdrw.Engine* engineDispatch, XlsxWindows.MyXlsxObject table);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe int DrawTablePart7(XlsxWindows.Xlsx Xlsx, XlsxWindows.MyWorksheet MySheet, ltdrw.Engine* engineDispatch, XlsxWindows.MyXlsxObject table);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe int DrawTablePart8(XlsxWindows.Xlsx Xlsx, XlsxWindows.MyWorksheet MySheet, ltdrw.Engine* engineDispatch, XlsxWindows.MyXlsxObject table);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe int DrawTablePart9(XlsxWindows.Xlsx Xlsx, XlsxWindows.MyWorksheet MySheet, ltdrw.Engine* engineDispatch, XlsxWindows.MyXlsxObject table);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe int DrawTablePart10(XlsxWindows.Xlsx Xlsx, XlsxWindows.MyWorksheet MySheet, ltdrw.Engine* engineDispatch, XlsxWindows.MyXlsxObject table);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe int DrawTablePart11(XlsxWindows.Xlsx Xlsx, XlsxWindows.MyWorksheet MySheet, ltdrw.Engine* engineDispatch, XlsxWindows.MyXlsxObject table);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe int DrawTablePart12(XlsxWindows.Xlsx Xlsx, XlsxWindows.MyWorksheet MySheet, ltdrw.Engine* engineDispatch, XlsxWindows.MyXlsxObject table);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe int DrawTablePart13(XlsxWindows.Xlsx Xlsx, XlsxWindows.MyWorksheet MySheet, ltdrw.Engine* engineDispatch, XlsxWindows.MyXlsxObject table);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe int DrawTablePart14(XlsxWindows.Xlsx Xlsx, XlsxWindows.MyWorksheet MySheet, ltdrw.Engine* engineDispatch, XlsxWindows.MyXlsxObject table);
}
