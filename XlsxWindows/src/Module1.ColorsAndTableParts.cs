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
    internal static unsafe void* lm;
    internal static unsafe void* lq;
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
        DocumentFormat.OpenXml.Spreadsheet.Worksheet worksheet = GetWorksheetByIndex(xlsx, GetRealPage(xlsx, (int)uPageNumber));
        for (int i = 0; i < xlsx.mySheets.Length; i++)
        {
            if (worksheet != null && xlsx.mySheets[i].worksheet == worksheet)
            {
                return (uint)(i + 1);
            }
        }
        return 0;
    }

    /// <summary>
    /// The spreadsheet format's default palette for indexed colours 0 to 63, as RRGGBB.
    /// </summary>
    static readonly uint[] IndexedColors =
    {
        0x000000, 0xFFFFFF, 0xFF0000, 0x00FF00, 0x0000FF, 0xFFFF00, 0xFF00FF, 0x00FFFF,
        0x000000, 0xFFFFFF, 0xFF0000, 0x00FF00, 0x0000FF, 0xFFFF00, 0xFF00FF, 0x00FFFF,
        0x800000, 0x008000, 0x000080, 0x808000, 0x800080, 0x008080, 0xC0C0C0, 0x808080,
        0x9999FF, 0x993366, 0xFFFFCC, 0xCCFFFF, 0x660066, 0xFF8080, 0x0066CC, 0xCCCCFF,
        0x000080, 0xFF00FF, 0xFFFF00, 0x00FFFF, 0x800080, 0x800000, 0x008080, 0x0000FF,
        0x00CCFF, 0xCCFFFF, 0xCCFFCC, 0xFFFF99, 0x99CCFF, 0xFF99CC, 0xCC99FF, 0xFFCC99,
        0x3366FF, 0x33CCCC, 0x99CC00, 0xFFCC00, 0xFF9900, 0xFF6600, 0x666699, 0x969696,
        0x003366, 0x339966, 0x003300, 0x333300, 0x993300, 0x993366, 0x333399, 0x333333,
    };

    /// <summary>
    /// An RRGGBB value as an opaque 0xAABBGGRR colour.
    /// </summary>
    static uint FromRgb(uint rgb)
    {
        return 0xFF000000u | ((rgb & 0xFFu) << 16) | (rgb & 0xFF00u) | ((rgb >> 16) & 0xFFu);
    }

    /// <summary>
    /// Scales a colour's lightness by modulation and adds offset, both fractions.
    /// </summary>
    static unsafe uint ChangeLuminance(uint color, double modulation, double offset)
    {
        double h, s, l;
        lx(color, &h, &s, &l);
        l = System.Math.Max(0, System.Math.Min(1, l * modulation + offset));
        return (color & 0xFF000000u) | (ly(h, s, l, 1) & 0x00FFFFFFu);
    }

    /// <summary>
    /// A cell's colour as 0xAABBGGRR: automatic is black, then RGB, theme or indexed (the
    /// workbook's palette, else the default one; 64 is the system text colour, 65 the window
    /// colour), lightened or darkened by the tint.
    /// </summary>
    internal static uint GetCellColor(XlsxWindows.Xlsx xlsx, DocumentFormat.OpenXml.Spreadsheet.ColorType color)
    {
        uint result = 0xFF000000u;
        if (color == null || (color.Auto != null && color.Auto.Value))
        {
            return result;
        }
        if (color.Rgb != null && color.Rgb.Value != null)
        {
            result = FromRgb(uint.Parse(color.Rgb.Value, System.Globalization.NumberStyles.AllowHexSpecifier) & 0xFFFFFFu);
        }
        else if (color.Theme != null)
        {
            result = GetThemeColor(xlsx, (int)color.Theme.Value);
        }
        else if (color.Indexed != null)
        {
            uint index = color.Indexed.Value;
            DocumentFormat.OpenXml.Spreadsheet.IndexedColors palette = xlsx.XlsxDoc.WorkbookPart.WorkbookStylesPart?.Stylesheet?.Colors?.IndexedColors;
            if (palette != null && index < palette.ChildElements.Count)
            {
                result = FromRgb(uint.Parse(((DocumentFormat.OpenXml.Spreadsheet.RgbColor)palette.ChildElements[(int)index]).Rgb.Value, System.Globalization.NumberStyles.AllowHexSpecifier) & 0xFFFFFFu);
            }
            else if (index < IndexedColors.Length)
            {
                result = FromRgb(IndexedColors[index]);
            }
            else
            {
                result = 0xFF000000u | GetSysColor(index == 65 ? 5 : 8);
            }
        }
        if (color.Tint != null && color.Tint.Value != 0)
        {
            double tint = color.Tint.Value;
            result = tint < 0 ? ChangeLuminance(result, 1 + tint, 0) : ChangeLuminance(result, 1 - tint, tint);
        }
        return result;
    }

    /// <summary>
    /// A preset colour by its name ("dkBlue" is dark blue), as 0xAABBGGRR; black for a name that no
    /// colour has.
    /// </summary>
    internal static uint GetPresetColor(DocumentFormat.OpenXml.Drawing.PresetColor presetColor)
    {
        string name = presetColor.Val.InnerText;
        name = System.Text.RegularExpressions.Regex.Replace(name, "^(dk|lt|med)(?=[A-Z])", m => m.Value == "dk" ? "dark" : m.Value == "lt" ? "light" : "medium");
        System.Drawing.Color known = System.Drawing.Color.FromName(name);
        return known.IsKnownColor ? FromRgb((uint)known.ToArgb() & 0xFFFFFFu) : 0xFF000000u;
    }

    /// <summary>
    /// A colour given as red, green and blue percentages (100000 is 100%), as 0xAABBGGRR.
    /// </summary>
    internal static uint GetPercentageColor(DocumentFormat.OpenXml.Drawing.RgbColorModelPercentage percentageColor)
    {
        System.Func<DocumentFormat.OpenXml.Int32Value, uint> channel = value => (uint)System.Math.Max(0, System.Math.Min(255, (value?.Value ?? 0) * 255L / 100000));
        return 0xFF000000u | (channel(percentageColor.BluePortion) << 16) | (channel(percentageColor.GreenPortion) << 8) | channel(percentageColor.RedPortion);
    }

    /// <summary>
    /// A theme colour by its scheme name (text and background map to dark and light), with its
    /// luminance modulation and offset, as 0xAABBGGRR.
    /// </summary>
    internal static uint GetSchemeColor(XlsxWindows.Xlsx xlsx, DocumentFormat.OpenXml.Drawing.SchemeColor schemeColor)
    {
        string[] order = { "lt1", "dk1", "lt2", "dk2", "accent1", "accent2", "accent3", "accent4", "accent5", "accent6", "hlink", "folHlink" };
        int index = System.Array.IndexOf(order, SchemeColorName(schemeColor));
        // GetThemeColor takes the cell order, which lists light 1 before dark 1 and light 2 before dark 2.
        return ApplyLuminance(GetThemeColor(xlsx, index < 0 ? 1 : index), schemeColor);
    }

    /// <summary>A scheme colour's name in the theme: text and background map to dark and light.</summary>
    internal static string SchemeColorName(DocumentFormat.OpenXml.Drawing.SchemeColor schemeColor)
    {
        string name = schemeColor.Val.InnerText;
        return name == "bg1" ? "lt1" : name == "tx1" ? "dk1" : name == "bg2" ? "lt2" : name == "tx2" ? "dk2" : name;
    }

    /// <summary>The colour with the luminance modulation and offset that its colour element holds.</summary>
    internal static uint ApplyLuminance(uint color, DocumentFormat.OpenXml.OpenXmlElement colorElement)
    {
        DocumentFormat.OpenXml.Drawing.LuminanceModulation modulation = colorElement.GetFirstChild<DocumentFormat.OpenXml.Drawing.LuminanceModulation>();
        DocumentFormat.OpenXml.Drawing.LuminanceOffset offset = colorElement.GetFirstChild<DocumentFormat.OpenXml.Drawing.LuminanceOffset>();
        return modulation != null || offset != null ? ChangeLuminance(color, (modulation?.Val?.Value ?? 100000) / 100000.0, (offset?.Val?.Value ?? 0) / 100000.0) : color;
    }

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe int _RunProp_Parser(DocumentFormat.OpenXml.Drawing.DefaultRunProperties runPropElement, _RunProps* runProps, ChartsWindows.GeneralProperties generalProps);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe void FreeTitle(ChartsWindows.Title* p);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe void FreeDxf(XlsxWindows.Dxf* p, uint count);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe void* qt(ulong size);

    /// <summary>
    /// The exit callbacks registered for this app domain and for the process; each list runs last
    /// registered first.
    /// </summary>
    internal static readonly System.Collections.Generic.List<System.Action> AppDomainExitCallbacks = new System.Collections.Generic.List<System.Action>();
    internal static readonly System.Collections.Generic.List<System.Action> ProcessExitCallbacks = new System.Collections.Generic.List<System.Action>();

    /// <summary>Whether the module has per-process or native initialisers to run: it has none.</summary>
    internal static bool yc()
    {
        return false;
    }

    internal static bool yd()
    {
        return false;
    }

    /// <summary>
    /// Initializes the default app domain. zc has already counted the domain, and there are no
    /// per-domain initialisers to run.
    /// </summary>
    internal static unsafe void yg()
    {
        yb(null);
    }

    /// <summary>
    /// The body of the start: the default app domain when it needs initializing, the exit lists,
    /// the unload handler; then the module counts as started and as needing uninitialization.
    /// </summary>
    internal static unsafe void yu(CrtImplementationDetails.LanguageSupport* a)
    {
        if (ye())
        {
            yp(a);
        }
        _initatexit_m();
        _initatexit_app_domain();
        yt(a);
        kw = 1;
        ks = true;
        ku = true;
    }

    /// <summary>Runs when the last app domain unloads: the process exit callbacks.</summary>
    internal static unsafe void yx()
    {
        if (yf())
        {
            yw(null);
        }
    }

    /// <summary>The at-exit lock's value, kept in a GCHandle at lo.</summary>
    internal static unsafe void zk(object value)
    {
        if (zi() == null)
        {
            lo = System.Runtime.InteropServices.GCHandle.ToIntPtr(System.Runtime.InteropServices.GCHandle.Alloc(value)).ToPointer();
        }
        else
        {
            System.Runtime.InteropServices.GCHandle handle = System.Runtime.InteropServices.GCHandle.FromIntPtr(new System.IntPtr(lo));
            handle.Target = value;
        }
    }

    internal static unsafe object zl()
    {
        return lo != null ? System.Runtime.InteropServices.GCHandle.FromIntPtr(new System.IntPtr(lo)).Target : null;
    }

    internal static unsafe void zm()
    {
        System.Runtime.InteropServices.GCHandle.FromIntPtr(new System.IntPtr(lo)).Free();
        lo = null;
    }

    internal static void _atexit_m_appdomain(System.Action callback)
    {
        lock (AppDomainExitCallbacks)
            AppDomainExitCallbacks.Add(callback);
    }

    internal static void _atexit_m(System.Action callback)
    {
        lock (ProcessExitCallbacks)
            ProcessExitCallbacks.Add(callback);
    }

    /// <summary>The app domain's exit callbacks, then its exit list is freed and the at-exit lock released.</summary>
    internal static unsafe void _app_exit_callback()
    {
        RunCallbacks(AppDomainExitCallbacks);
        if (__onexitbegin_app_domain != null)
        {
            System.Runtime.InteropServices.Marshal.FreeHGlobal(new System.IntPtr(DecodePointer(__onexitbegin_app_domain)));
            __onexitbegin_app_domain = __onexitend_app_domain = null;
            zr();
        }
    }

    /// <summary>The process's exit callbacks, then its exit list is freed and the at-exit lock released.</summary>
    internal static unsafe void _exit_callback()
    {
        RunCallbacks(ProcessExitCallbacks);
        if (lm != null)
        {
            System.Runtime.InteropServices.Marshal.FreeHGlobal(new System.IntPtr(DecodePointer(lm)));
            lm = lq = null;
            zr();
        }
    }

    private static void RunCallbacks(System.Collections.Generic.List<System.Action> callbacks)
    {
        System.Action[] registered;
        lock (callbacks)
        {
            registered = callbacks.ToArray();
            callbacks.Clear();
        }
        for (int i = registered.Length - 1; i >= 0; i--)
        {
            registered[i]();
        }
    }

    /// <summary>
    /// Draws what one table style element gives the table's cells that it covers: the fill of its
    /// format on each cell, its outer borders on the edges of the area and its inner borders
    /// between covered cells, at the cells' places on the page.
    /// </summary>
    static unsafe int DrawTableElement(XlsxWindows.Xlsx xlsx, XlsxWindows.MyWorksheet sheet, ltdrw.Engine* engine, XlsxWindows.MyXlsxObject table, DocumentFormat.OpenXml.Spreadsheet.DifferentialFormat dxf, System.Func<uint, uint, bool> covers)
    {
        if (dxf == null)
        {
            return 1;
        }
        XlsxWindows._MyBrush brush = new XlsxWindows._MyBrush { lbStyle = 1 };
        if (dxf.Fill != null)
        {
            ReadFillBrush(xlsx, dxf.Fill, &brush, 1);
        }
        MyBorder border = new MyBorder { leftStyle = 5, rightStyle = 5, topStyle = 5, bottomStyle = 5, diagonalStyle = 5, horizontalStyle = 5, verticalStyle = 5 };
        if (dxf.Border != null)
        {
            tc(&border, xlsx, dxf.Border);
        }
        XlsxWindows.MyCellBounds bounds = table.CellBounds;
        for (uint row = bounds.RowFirst; row <= bounds.RowLast; row++)
        {
            for (uint col = bounds.ColFirst; col <= bounds.ColLast; col++)
            {
                if (!covers(row, col))
                {
                    continue;
                }
                double x = sheet.grid.GetXOffset(col) - xlsx.xPageLeft;
                double y = sheet.grid.GetYOffset(row) - xlsx.yPageTop;
                double width = sheet.grid.GetColWidth(col);
                double height = sheet.grid.GetRowHeight(row);
                if (brush.lbStyle != 1)
                {
                    ltdrw.Brush* fill;
                    SetDrawBrush(engine, brush.lbColor, brush.lbStyle, (ulong)brush.lbHatch, &fill);
                    AddDrawRectangle(engine, null, fill, x, y, width, height);
                    FreeDrawBrush(engine, fill, &fill);
                }
                bool left = covers(row, col - 1), top = covers(row - 1, col);
                DrawBorderEdge(engine, left ? border.verticalStyle : border.leftStyle, left ? border.verticalColor : border.leftColor, x, y, x, y + height);
                DrawBorderEdge(engine, top ? border.horizontalStyle : border.topStyle, top ? border.horizontalColor : border.topColor, x, y, x + width, y);
                if (!covers(row, col + 1))
                {
                    DrawBorderEdge(engine, border.rightStyle, border.rightColor, x + width, y, x + width, y + height);
                }
                if (!covers(row + 1, col))
                {
                    DrawBorderEdge(engine, border.bottomStyle, border.bottomColor, x, y + height, x + width, y + height);
                }
            }
        }
        return 1;
    }

    /// <summary>
    /// Draws one border edge in its kind (as tc reads it: 0 solid to 4, 5 none) and colour.
    /// </summary>
    static unsafe void DrawBorderEdge(ltdrw.Engine* engine, int kind, int color, double x1, double y1, double x2, double y2)
    {
        if (kind == 5)
        {
            return;
        }
        ltdrw.Pen* pen;
        SetDrawPen(engine, (uint)color, (uint)kind, 1, &pen, null);
        AddDrawLine(engine, pen, x1, y1, x2, y2);
        FreeDrawPen(engine, pen, &pen);
    }

    /// <summary>
    /// The table, its header and totals row counts, and its style's flags.
    /// </summary>
    static void TableLayout(XlsxWindows.MyXlsxObject table, out uint headerRows, out uint totalRows, out DocumentFormat.OpenXml.Spreadsheet.TableStyleInfo style)
    {
        var element = (DocumentFormat.OpenXml.Spreadsheet.Table)table.Element;
        headerRows = element.HeaderRowCount?.Value ?? 1;
        totalRows = element.TotalsRowCount?.Value ?? 0;
        style = element.TableStyleInfo ?? new DocumentFormat.OpenXml.Spreadsheet.TableStyleInfo();
    }

    /// <summary>
    /// Draws one table style element over the cells that covers picks, given the table's bounds,
    /// its header and totals row counts and its style's flags.
    /// </summary>
    static unsafe int DrawTableStyleElement(XlsxWindows.Xlsx xlsx, XlsxWindows.MyWorksheet sheet, ltdrw.Engine* engine, XlsxWindows.MyXlsxObject table, DocumentFormat.OpenXml.Spreadsheet.TableStyleValues element, System.Func<XlsxWindows.MyCellBounds, uint, uint, DocumentFormat.OpenXml.Spreadsheet.TableStyleInfo, uint, uint, bool> covers)
    {
        TableLayout(table, out uint headerRows, out uint totalRows, out DocumentFormat.OpenXml.Spreadsheet.TableStyleInfo style);
        XlsxWindows.MyCellBounds b = table.CellBounds;
        return DrawTableElement(xlsx, sheet, engine, table, wk(xlsx, (DocumentFormat.OpenXml.Spreadsheet.Table)table.Element, element),
            (row, col) => row >= b.RowFirst && row <= b.RowLast && col >= b.ColFirst && col <= b.ColLast && covers(b, headerRows, totalRows, style, row, col));
    }

    static bool IsDataRow(XlsxWindows.MyCellBounds b, uint headerRows, uint totalRows, uint row)
    {
        return row >= b.RowFirst + headerRows && row + totalRows <= b.RowLast;
    }

    static bool Flag(DocumentFormat.OpenXml.BooleanValue flag)
    {
        return flag != null && flag.Value;
    }

    /// <summary>The whole table.</summary>
    internal static unsafe int DrawTablePart1(XlsxWindows.Xlsx Xlsx, XlsxWindows.MyWorksheet MySheet, ltdrw.Engine* engineDispatch, XlsxWindows.MyXlsxObject table)
    {
        return DrawTableStyleElement(Xlsx, MySheet, engineDispatch, table, DocumentFormat.OpenXml.Spreadsheet.TableStyleValues.WholeTable, (b, h, t, s, row, col) => true);
    }

    /// <summary>Odd data columns, when column stripes are shown.</summary>
    internal static unsafe int DrawTablePart2(XlsxWindows.Xlsx Xlsx, XlsxWindows.MyWorksheet MySheet, ltdrw.Engine* engineDispatch, XlsxWindows.MyXlsxObject table)
    {
        return DrawTableStyleElement(Xlsx, MySheet, engineDispatch, table, DocumentFormat.OpenXml.Spreadsheet.TableStyleValues.FirstColumnStripe, (b, h, t, s, row, col) => Flag(s.ShowColumnStripes) && IsDataRow(b, h, t, row) && (col - b.ColFirst) % 2 == 0);
    }

    /// <summary>Even data columns, when column stripes are shown.</summary>
    internal static unsafe int DrawTablePart3(XlsxWindows.Xlsx Xlsx, XlsxWindows.MyWorksheet MySheet, ltdrw.Engine* engineDispatch, XlsxWindows.MyXlsxObject table)
    {
        return DrawTableStyleElement(Xlsx, MySheet, engineDispatch, table, DocumentFormat.OpenXml.Spreadsheet.TableStyleValues.SecondColumnStripe, (b, h, t, s, row, col) => Flag(s.ShowColumnStripes) && IsDataRow(b, h, t, row) && (col - b.ColFirst) % 2 == 1);
    }

    /// <summary>Odd data rows, when row stripes are shown.</summary>
    internal static unsafe int DrawTablePart4(XlsxWindows.Xlsx Xlsx, XlsxWindows.MyWorksheet MySheet, ltdrw.Engine* engineDispatch, XlsxWindows.MyXlsxObject table)
    {
        return DrawTableStyleElement(Xlsx, MySheet, engineDispatch, table, DocumentFormat.OpenXml.Spreadsheet.TableStyleValues.FirstRowStripe, (b, h, t, s, row, col) => Flag(s.ShowRowStripes) && IsDataRow(b, h, t, row) && (row - b.RowFirst - h) % 2 == 0);
    }

    /// <summary>Even data rows, when row stripes are shown.</summary>
    internal static unsafe int DrawTablePart5(XlsxWindows.Xlsx Xlsx, XlsxWindows.MyWorksheet MySheet, ltdrw.Engine* engineDispatch, XlsxWindows.MyXlsxObject table)
    {
        return DrawTableStyleElement(Xlsx, MySheet, engineDispatch, table, DocumentFormat.OpenXml.Spreadsheet.TableStyleValues.SecondRowStripe, (b, h, t, s, row, col) => Flag(s.ShowRowStripes) && IsDataRow(b, h, t, row) && (row - b.RowFirst - h) % 2 == 1);
    }

    /// <summary>The last column, when it is shown.</summary>
    internal static unsafe int DrawTablePart6(XlsxWindows.Xlsx Xlsx, XlsxWindows.MyWorksheet MySheet, ltdrw.Engine* engineDispatch, XlsxWindows.MyXlsxObject table)
    {
        return DrawTableStyleElement(Xlsx, MySheet, engineDispatch, table, DocumentFormat.OpenXml.Spreadsheet.TableStyleValues.LastColumn, (b, h, t, s, row, col) => Flag(s.ShowLastColumn) && col == b.ColLast);
    }

    /// <summary>The first column, when it is shown.</summary>
    internal static unsafe int DrawTablePart7(XlsxWindows.Xlsx Xlsx, XlsxWindows.MyWorksheet MySheet, ltdrw.Engine* engineDispatch, XlsxWindows.MyXlsxObject table)
    {
        return DrawTableStyleElement(Xlsx, MySheet, engineDispatch, table, DocumentFormat.OpenXml.Spreadsheet.TableStyleValues.FirstColumn, (b, h, t, s, row, col) => Flag(s.ShowFirstColumn) && col == b.ColFirst);
    }

    /// <summary>The header rows.</summary>
    internal static unsafe int DrawTablePart8(XlsxWindows.Xlsx Xlsx, XlsxWindows.MyWorksheet MySheet, ltdrw.Engine* engineDispatch, XlsxWindows.MyXlsxObject table)
    {
        return DrawTableStyleElement(Xlsx, MySheet, engineDispatch, table, DocumentFormat.OpenXml.Spreadsheet.TableStyleValues.HeaderRow, (b, h, t, s, row, col) => row < b.RowFirst + h);
    }

    /// <summary>The totals rows.</summary>
    internal static unsafe int DrawTablePart9(XlsxWindows.Xlsx Xlsx, XlsxWindows.MyWorksheet MySheet, ltdrw.Engine* engineDispatch, XlsxWindows.MyXlsxObject table)
    {
        return DrawTableStyleElement(Xlsx, MySheet, engineDispatch, table, DocumentFormat.OpenXml.Spreadsheet.TableStyleValues.TotalRow, (b, h, t, s, row, col) => row + t > b.RowLast);
    }

    /// <summary>The first header cell, when the first column is shown.</summary>
    internal static unsafe int DrawTablePart10(XlsxWindows.Xlsx Xlsx, XlsxWindows.MyWorksheet MySheet, ltdrw.Engine* engineDispatch, XlsxWindows.MyXlsxObject table)
    {
        return DrawTableStyleElement(Xlsx, MySheet, engineDispatch, table, DocumentFormat.OpenXml.Spreadsheet.TableStyleValues.FirstHeaderCell, (b, h, t, s, row, col) => Flag(s.ShowFirstColumn) && row < b.RowFirst + h && col == b.ColFirst);
    }

    /// <summary>The last header cell, when the last column is shown.</summary>
    internal static unsafe int DrawTablePart11(XlsxWindows.Xlsx Xlsx, XlsxWindows.MyWorksheet MySheet, ltdrw.Engine* engineDispatch, XlsxWindows.MyXlsxObject table)
    {
        return DrawTableStyleElement(Xlsx, MySheet, engineDispatch, table, DocumentFormat.OpenXml.Spreadsheet.TableStyleValues.LastHeaderCell, (b, h, t, s, row, col) => Flag(s.ShowLastColumn) && row < b.RowFirst + h && col == b.ColLast);
    }

    /// <summary>The first totals cell, when the first column is shown.</summary>
    internal static unsafe int DrawTablePart12(XlsxWindows.Xlsx Xlsx, XlsxWindows.MyWorksheet MySheet, ltdrw.Engine* engineDispatch, XlsxWindows.MyXlsxObject table)
    {
        return DrawTableStyleElement(Xlsx, MySheet, engineDispatch, table, DocumentFormat.OpenXml.Spreadsheet.TableStyleValues.FirstTotalCell, (b, h, t, s, row, col) => Flag(s.ShowFirstColumn) && row + t > b.RowLast && col == b.ColFirst);
    }

    /// <summary>The last totals cell, when the last column is shown.</summary>
    internal static unsafe int DrawTablePart13(XlsxWindows.Xlsx Xlsx, XlsxWindows.MyWorksheet MySheet, ltdrw.Engine* engineDispatch, XlsxWindows.MyXlsxObject table)
    {
        return DrawTableStyleElement(Xlsx, MySheet, engineDispatch, table, DocumentFormat.OpenXml.Spreadsheet.TableStyleValues.LastTotalCell, (b, h, t, s, row, col) => Flag(s.ShowLastColumn) && row + t > b.RowLast && col == b.ColLast);
    }

    /// <summary>
    /// The table's own differential formats, over the style: its header row, data and totals row
    /// formats.
    /// </summary>
    internal static unsafe int DrawTablePart14(XlsxWindows.Xlsx Xlsx, XlsxWindows.MyWorksheet MySheet, ltdrw.Engine* engineDispatch, XlsxWindows.MyXlsxObject table)
    {
        var element = (DocumentFormat.OpenXml.Spreadsheet.Table)table.Element;
        TableLayout(table, out uint headerRows, out uint totalRows, out _);
        XlsxWindows.MyCellBounds b = table.CellBounds;
        DocumentFormat.OpenXml.Spreadsheet.DifferentialFormats formats = Xlsx.XlsxDoc.WorkbookPart.WorkbookStylesPart?.Stylesheet?.DifferentialFormats;
        System.Func<DocumentFormat.OpenXml.UInt32Value, DocumentFormat.OpenXml.Spreadsheet.DifferentialFormat> format = id => id == null || formats == null ? null : (DocumentFormat.OpenXml.Spreadsheet.DifferentialFormat)formats.ChildElements[(int)id.Value];
        System.Func<uint, uint, bool> inTable = (row, col) => row >= b.RowFirst && row <= b.RowLast && col >= b.ColFirst && col <= b.ColLast;
        int ret = DrawTableElement(Xlsx, MySheet, engineDispatch, table, format(element.HeaderRowFormatId), (row, col) => inTable(row, col) && row < b.RowFirst + headerRows);
        if (ret == 1)
        {
            ret = DrawTableElement(Xlsx, MySheet, engineDispatch, table, format(element.DataFormatId), (row, col) => inTable(row, col) && IsDataRow(b, headerRows, totalRows, row));
        }
        if (ret == 1)
        {
            ret = DrawTableElement(Xlsx, MySheet, engineDispatch, table, format(element.TotalsRowFormatId), (row, col) => inTable(row, col) && row + totalRows > b.RowLast);
        }
        return ret;
    }
}
