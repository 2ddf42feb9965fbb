// host xlsx <file> [page]: plays the filter's part for a workbook: reads its metadata, loads it into
// the module's Xlsx with one page per shown sheet, attaches it for the page, and prints what the
// module computed: options and page size, pages and sheets, tables and merged ranges.
extern alias Xlsx;
using System;
using System.Collections.Generic;
using System.Linq;
using System.IO;
using System.Runtime.InteropServices;
using DocumentFormat.OpenXml.Packaging;
using DocumentFormat.OpenXml.Spreadsheet;
using Xlsx::XlsxWindows;
using XlsxModule = Xlsx::Module1;
using EntryLayer = Xlsx::LeadtoolsClass1.Module1;
using MyBorder = Xlsx::MyBorder;

static unsafe class XlsxCommand
{
    /// <summary>
    /// OOXML measures lengths in EMUs, 914400 to the inch, so at 96 pixels per inch one pixel is
    /// 9525 EMUs; every EMU length below is divided by this to get pixels.
    /// </summary>
    const double EmuPerPixel = 9525;

    /// <summary>
    /// The module's start, as its loader runs it: a language support, the module's Initialize, and
    /// an exit callback that says when the module's unload ran.
    /// </summary>
    public static void Start()
    {
        CrtImplementationDetails.LanguageSupport languageSupport;
        XlsxModule.za(&languageSupport);
        XlsxModule.zc(&languageSupport);
        XlsxModule.zb(&languageSupport);
        XlsxModule._atexit_m_appdomain(() => Console.WriteLine("module        XlsxWindows unloaded"));
        Console.WriteLine("module        XlsxWindows started");
    }

    /// <summary>
    /// The module's shape record for a transform, in pixels. wt mirrors top to bottom for FlipHor
    /// (about the horizontal axis) and left to right for FlipVert, so flipV and flipH go there.
    /// </summary>
    public static _MYSHAPE MyShape(DocumentFormat.OpenXml.Drawing.Transform2D transform)
    {
        // Offsets and extents go from EMUs to pixels, so an offset of 95250 gives XDb 10. Rotation
        // is stored in 60000ths of a degree, so 5400000 gives 90. A missing rotation or flip
        // counts as 0.
        return new _MYSHAPE
        {
            XDb = transform.Offset.X / EmuPerPixel, YDb = transform.Offset.Y / EmuPerPixel,
            WidthDb = transform.Extents.Cx / EmuPerPixel, HeightDb = transform.Extents.Cy / EmuPerPixel,
            RotationSng = (transform.Rotation?.Value ?? 0) / 60000f,
            FlipHor = transform.VerticalFlip?.Value == true ? 1 : 0, FlipVert = transform.HorizontalFlip?.Value == true ? 1 : 0,
        };
    }

    /// <summary>Whether the package holds a workbook: a zip of another kind opens, but has none.</summary>
    static bool IsWorkbook(SpreadsheetDocument document)
    {
        try
        {
            // A package without a WorkbookPart yields null here, so the comparison gives false
            // without throwing.
            return document.WorkbookPart?.Workbook != null;
        }
        catch (InvalidDataException)
        {
            return false;
        }
    }

    public static void Run(string path, uint page)
    {
        _METADATA metadata;
        int status;
        using (var stream = File.OpenRead(path))
            Console.WriteLine($"metadata      {status = EntryLayer.FetchMetadata(&metadata, stream)}");
        // Only the bad-file status stops the run here; any other status still prints the metadata
        // fields, whatever they hold.
        if (status == (int)LTRASTERIZER_ERRORS.LTRASTERERR_BADFILE)
        {
            Console.WriteLine("not a workbook");
            return;
        }
        Console.WriteLine($"  title       {new string(metadata.pszTitle)}");
        Console.WriteLine($"  subject     {new string(metadata.pszSubject)}");
        Console.WriteLine($"  author      {new string(metadata.pszAuthor)}");
        Console.WriteLine($"  keywords    {new string(metadata.pszKeywords)}");
        Console.WriteLine($"  revision    {new string(metadata.pszRevision)}");
        Console.WriteLine($"  saved by    {new string(metadata.pszLastSavedBy)}");
        Console.WriteLine($"  created     {new string(metadata.pszCreateTime)}");
        Console.WriteLine($"  modified    {new string(metadata.pszModifyTime)}");

        // A second stream is opened for the package, and it stays open for the whole block because
        // LoadWorkbook also hands it to the module as the filter's source stream.
        using (var source = File.OpenRead(path))
        using (var document = SpreadsheetDocument.Open(source, false))
        {
            if (!IsWorkbook(document))
            {
                Console.WriteLine("not a workbook");
                return;
            }
            // LoadWorkbook returns the pinned handles along with the Xlsx; they must stay alive
            // until the module is done with the filter data.
            var xlsx = LoadWorkbook(document, source, page, out _XLSXOPTIONS options, out MYDATA data, out List<GCHandle> handles);
            // options is passed by address, so the module can rewrite uPageNumber; both the page
            // it settled on and the page asked for are printed.
            int result = EntryLayer.CXlsxConvert_Rasterize(xlsx, &options, &data);
            Console.WriteLine($"attach        {result}, page {options.uPageNumber} (asked {page})");
            Console.WriteLine($"sheets        {XlsxModule.GetWorkbookSheetsCount(xlsx)}");
            Console.WriteLine($"pages         {xlsx.totalPageCount}");
            Console.WriteLine($"options       {xlsx.Options.dPageWidth} x {xlsx.Options.dPageHeight} px at {xlsx.Options.uXResolution} x {xlsx.Options.uYResolution} dpi, margins {xlsx.Options.dLeftMargin}/{xlsx.Options.dTopMargin}/{xlsx.Options.dRightMargin}/{xlsx.Options.dBottomMargin}");
            // A negative current worksheet after attaching means the asked page matched no shown
            // sheet, and nothing page-specific can be printed.
            if (xlsx.nCurrWorksheet < 0)
            {
                Console.WriteLine($"page {page}        no such page");
                return;
            }
            MyWorksheet sheet = xlsx.mySheets[xlsx.nCurrWorksheet];
            // The page number is mapped back to a sheet number, which is then checked against
            // GetSheetPage and GetWorksheetByIndex to show whether the module's lookups agree with
            // the sheet it picked.
            int sheetNumber = XlsxModule.GetRealPage(xlsx, (int)options.uPageNumber);
            Console.WriteLine($"page {options.uPageNumber}        sheet {sheetNumber} \"{sheet.sheetName}\" (index {xlsx.nCurrWorksheet}), {XlsxModule.GetSheetPage(xlsx, sheetNumber)} pages before it, worksheet by index is {(XlsxModule.GetWorksheetByIndex(xlsx, sheetNumber) == sheet.worksheet ? "the same" : "another")}");

            // PrepareSheet builds sheet.grid and rcSheetSize, so it has to run before the page fit
            // and before DrawPage places charts through the grid.
            PrepareSheet(xlsx, sheet);
            int width, height;
            EntryLayer.FitSheetAreaOnPageRect(xlsx, sheet, &width, &height);
            Console.WriteLine($"page size     {width} x {height} px");

            Console.WriteLine($"tables        {XlsxModule.GetWorkbookTables(xlsx)}");
            // A workbook without tables may leave tablesInfo null, so an empty array stands in and
            // the loop prints nothing.
            foreach (TableInfo table in xlsx.tablesInfo ?? new TableInfo[0])
                Console.WriteLine($"  {table.sheetName}!{table.cellRange} {table.tableName}: {string.Join(", ", table.columnNames ?? new string[0])}");

            foreach (MyWorksheet each in xlsx.mySheets)
            {
                // Merged cells are filled in for every shown sheet, not only the current page's
                // sheet, so the output lists merges across the whole workbook.
                XlsxModule.PopulateMergedCells(xlsx, each);
                foreach (MyMergedCell merged in each.mergedCells)
                    Console.WriteLine($"merged        {each.sheetName}: rows {merged.MergeCellsRef.RowFirst}-{merged.MergeCellsRef.RowLast}, columns {merged.MergeCellsRef.ColFirst}-{merged.MergeCellsRef.ColLast}");
            }
            PrintCells(xlsx, sheet);
            DrawPage(xlsx, sheet, width, height);
            // The handles are freed only after drawing, because the filter data passed to the
            // module points at these objects.
            foreach (GCHandle handle in handles)
                handle.Free();
        }
    }

    /// <summary>
    /// Draws the page into an engine as the module does: the sheet's tables, then its pictures
    /// (their effects applied to a bitmap of grey steps) and shapes; prints what the engine and the
    /// kernel recorded.
    /// </summary>
    public static void DrawPage(Xlsx::XlsxWindows.Xlsx xlsx, MyWorksheet sheet, int width, int height)
    {
        // The fitted page size becomes the page's right and bottom edges before anything is drawn
        // into the engine.
        xlsx.xPageRight = width;
        xlsx.yPageBottom = height;
        ltdrw.Engine* engine;
        XlsxModule.L_Drw_Create(default(ltdrw.EngineType), &engine);
        Console.WriteLine($"draw tables   {XlsxModule.DrawTables(xlsx, sheet, engine)}");

        // A sheet without drawings has a null DrawingsPart, and each loop below then falls back to
        // an empty array.
        DrawingsPart drawings = sheet.worksheet.WorksheetPart.DrawingsPart;
        foreach (var picture in drawings?.WorksheetDrawing.Descendants<DocumentFormat.OpenXml.Drawing.Spreadsheet.Picture>() ?? new DocumentFormat.OpenXml.Drawing.Spreadsheet.Picture[0])
        {
            // Four pixels of three bytes each make twelve bytes, matching BytesPerLine for a 4 by
            // 1, 24-bit bitmap.
            byte[] pixels = { 0, 0, 0, 64, 64, 64, 128, 128, 128, 255, 255, 255 };
            // The array is pinned so Addr stays valid while the module writes the picture's
            // effects into it; afterwards the first byte of each pixel (every third byte) is
            // printed.
            fixed (byte* bits = pixels)
            {
                var bitmap = new _BITMAPHANDLE { Width = 4, Height = 1, BitsPerPixel = 24, BytesPerLine = 12, Addr = bits };
                int status = XlsxModule.xj(picture, &bitmap);
                Console.WriteLine($"picture       {picture.NonVisualPictureProperties.NonVisualDrawingProperties.Name}: effects {status}, grey steps now {string.Join(" ", pixels.Where((_, i) => i % 3 == 0))}");
            }
        }
        foreach (var shape in drawings?.WorksheetDrawing.Descendants<DocumentFormat.OpenXml.Drawing.Spreadsheet.Shape>() ?? new DocumentFormat.OpenXml.Drawing.Spreadsheet.Shape[0])
        {
            _MYSHAPE myShape = MyShape(shape.ShapeProperties.Transform2D);
            // Each transform fills nine doubles, which Matrix prints in index order; stackalloc
            // inside the loop gives each shape fresh buffers.
            double* rotation = stackalloc double[9];
            double* flip = stackalloc double[9];
            XlsxModule.ws(&myShape, rotation);
            XlsxModule.wt(&myShape, flip);
            Console.WriteLine($"shape         {shape.NonVisualShapeProperties.NonVisualDrawingProperties.Name}: rotation [{Matrix(rotation)}] flip [{Matrix(flip)}]");

            // Without a solid fill the brush keeps the default colour of zero.
            _MyBrush fill = default;
            var solidFill = shape.ShapeProperties.GetFirstChild<DocumentFormat.OpenXml.Drawing.SolidFill>();
            if (solidFill != null)
                XlsxModule.wf(xlsx, solidFill, &fill);
            ltdrw.Brush* brush;
            // The pen stays null when the outline says NoFill, so the shape is drawn without an
            // outline and no pen is freed afterwards.
            ltdrw.Pen* pen = null;
            XlsxModule.SetDrawBrush(engine, fill.Color2uint, 0, 0, &brush);
            // The pen from the outline: its solid fill, else the style's line reference; its width in EMUs.
            var outline = shape.ShapeProperties.GetFirstChild<DocumentFormat.OpenXml.Drawing.Outline>();
            // This colour is kept only when the outline has no solid fill and the style has no
            // line reference.
            _MyBrush line = new _MyBrush { Color2uint = 0xFF000000u };
            if (outline?.GetFirstChild<DocumentFormat.OpenXml.Drawing.SolidFill>() != null)
                XlsxModule.wf(xlsx, outline.GetFirstChild<DocumentFormat.OpenXml.Drawing.SolidFill>(), &line);
            else if (shape.ShapeStyle?.LineReference != null)
                line.Color2uint = XlsxModule.wh(xlsx, shape.ShapeStyle.LineReference);
            if (outline?.GetFirstChild<DocumentFormat.OpenXml.Drawing.NoFill>() == null)
                XlsxModule.SetDrawPen(engine, line.Color2uint, 0, outline?.Width != null ? outline.Width.Value / EmuPerPixel : 1, &pen, null);
            var rect = new L_RECTD { left = myShape.XDb, top = myShape.YDb, right = myShape.XDb + myShape.WidthDb, bottom = myShape.YDb + myShape.HeightDb };
            // The preset geometry name, or "rect" when none is given, is pinned so its characters
            // can be passed to the module by pointer.
            fixed (char* name = shape.ShapeProperties.GetFirstChild<DocumentFormat.OpenXml.Drawing.PresetGeometry>()?.Preset?.InnerText ?? "rect")
                XlsxModule.DrawMLShape(name, rect, engine, brush, pen, null, 0, 0, myShape.RotationSng);
            XlsxModule.FreeDrawBrush(engine, brush, &brush);
            if (pen != null)
                XlsxModule.FreeDrawPen(engine, pen, &pen);
        }

        // Charts share one set of properties; the theme may be null when the workbook has no theme
        // part.
        var generalProps = new Xlsx::ChartsWindows.GeneralProperties { dpi = xlsx.Options.uXResolution, scale = 1, culture = xlsx.culture, theme = xlsx.XlsxDoc.WorkbookPart.ThemePart?.Theme };
        foreach (var anchor in drawings?.WorksheetDrawing.Elements<DocumentFormat.OpenXml.Drawing.Spreadsheet.TwoCellAnchor>() ?? new DocumentFormat.OpenXml.Drawing.Spreadsheet.TwoCellAnchor[0])
        {
            // Only two-cell anchors holding a chart reference are drawn here; pictures and shapes
            // were handled above.
            string id = anchor.Descendants<DocumentFormat.OpenXml.Drawing.Charts.ChartReference>().FirstOrDefault()?.Id;
            if (id == null)
                continue;
            // A marker's column or row index, plus one, is passed to the grid, and the marker's
            // EMU offset is added in pixels. For example, column 2 with offset 19050 gives
            // GetXOffset(3) + 2.
            Func<DocumentFormat.OpenXml.Drawing.Spreadsheet.MarkerType, bool, double> place = (marker, across) => across
                ? sheet.grid.GetXOffset(uint.Parse(marker.ColumnId.Text) + 1) + long.Parse(marker.ColumnOffset.Text) / 9525.0
                : sheet.grid.GetYOffset(uint.Parse(marker.RowId.Text) + 1) + long.Parse(marker.RowOffset.Text) / 9525.0;
            var rect = new L_RECTD { left = place(anchor.FromMarker, true), top = place(anchor.FromMarker, false), right = place(anchor.ToMarker, true), bottom = place(anchor.ToMarker, false) };
            // The chart's part is found by its relationship id in the drawings part and cast to
            // ChartPart.
            Console.WriteLine($"chart         {id}: {EntryLayer.RasterChart(generalProps, engine, (ChartPart)drawings.GetPartById(id), &rect, 1)}");
        }

        // The engine records each drawing call as a string, and these are listed before the engine
        // is destroyed.
        Console.WriteLine($"drawing       {engine->Calls.Count} calls");
        foreach (string call in engine->Calls)
            Console.WriteLine($"  {call}");
        XlsxModule.L_Drw_Destroy(engine);
    }

    /// <summary>
    /// Each cell of the sheet with a value or a style: the format the module finds for it (its own,
    /// else its row's or column's), read through the module's font, alignment, fill and border
    /// readers; whether a striped table covers it and its table dxf; and the conditional-format
    /// rules whose range holds it.
    /// </summary>
    static void PrintCells(Xlsx::XlsxWindows.Xlsx xlsx, MyWorksheet sheet)
    {
        // Without a styles part no cell gets a format, so only values and table and rule lines are
        // printed.
        Stylesheet styles = xlsx.XlsxDoc.WorkbookPart.WorkbookStylesPart?.Stylesheet;
        foreach (Cell cell in sheet.worksheet.Descendants<Cell>())
        {
            // Cells the module counts as empty are skipped only when they also carry no style of
            // their own.
            if (XlsxModule.CellIsEmpty(cell) != 0 && cell.StyleIndex == null)
                continue;
            int row = XlsxModule.GetIntegerFromCellRef(cell.CellReference), column = XlsxModule.GetColFromCellRef(cell.CellReference);
            // The row or column style is looked up only for a cell without its own style index; -1
            // marks that the cell's own format is used.
            int rowColumnStyle = cell.StyleIndex == null ? XlsxModule.GetRowColumnStyleIndex(sheet, row, column) : -1;
            CellFormat format = styles == null ? null : rowColumnStyle >= 0 ? XlsxModule.sy(xlsx, sheet, rowColumnStyle) : XlsxModule.sy(xlsx, sheet, cell);
            // The format's index is recovered by searching the stylesheet's cell formats, so it
            // names the xf entry the module returned.
            Console.WriteLine($"cell          {cell.CellReference}: \"{cell.CellValue?.Text ?? cell.InlineString?.InnerText}\"{(format == null ? "" : " format " + styles.CellFormats.ToList().IndexOf(format) + (rowColumnStyle >= 0 ? " (row or column style)" : ""))}");
            if (format != null)
            {
                DxfFont font = default;
                // The font index selects a child of the fonts list; the font is printed only when
                // ReadFont returns 1.
                if (format.FontId != null && XlsxModule.ReadFont(&font, xlsx, (Font)styles.Fonts.ChildElements[(int)format.FontId.Value]) == 1)
                    Console.WriteLine($"  font        {new string(font.facename)} {font.pfHeight[0]:0.##} px, weight {font.pnWeight}, italic {font.italic}, underlined {font.underlined}, colour {(uint)font.colorref:X8}");
                MyAlignment alignment = default;
                if (format.Alignment != null && XlsxModule.ReadAlignment(&alignment, format.Alignment) == 1)
                    Console.WriteLine($"  alignment   horizontal {alignment.horizontal}, vertical {alignment.vertical}, wrap {alignment.wrapText}, indent {alignment.indent}, rotation {alignment.textRotation}");
                _MyBrush fill = default;
                if (format.FillId != null)
                {
                    XlsxModule.ReadFillBrush(xlsx, (Fill)styles.Fills.ChildElements[(int)format.FillId.Value], &fill, 0);
                    Console.WriteLine($"  fill        style {fill.lbStyle}, colour {fill.lbColor:X8}");
                }
                MyBorder border = default;
                // The border starts from the module's default styles, so sides that the border
                // element does not set keep those defaults.
                EntryLayer.InitializeBorderStyles(&border);
                if (format.BorderId != null && XlsxModule.tc(&border, xlsx, (Border)styles.Borders.ChildElements[(int)format.BorderId.Value]) == 1)
                    Console.WriteLine($"  borders     left {border.leftStyle} {(uint)border.leftColor:X8}, right {border.rightStyle} {(uint)border.rightColor:X8}, top {border.topStyle} {(uint)border.topColor:X8}, bottom {border.bottomStyle} {(uint)border.bottomColor:X8}, nothing drawn {XlsxModule.HasShading(xlsx, sheet, cell)}");
            }
            DifferentialFormat dxf = null;
            // The dxf is looked up only for cells that a striped table covers, and it may stay
            // null when there is none.
            if (XlsxModule.tc(xlsx, sheet, cell) == 1 && XlsxModule.GetCellTableStyleDxf(xlsx, sheet, cell, ref dxf) == 1)
                Console.WriteLine($"  table       striped{(dxf != null ? ", first column dxf" + (dxf.Fill != null ? " with a fill" : "") + (dxf.Font != null ? " with a font" : "") : "")}");
            foreach (ConditionalFormatting formatting in sheet.worksheet.Elements<ConditionalFormatting>())
            {
                // A formatting applies when any of its ranges holds the cell, bounds inclusive.
                // For example, B2:D4 holds row 3, column 2 but not column 5.
                if (!formatting.SequenceOfReferences.Items.Select(r => XlsxModule.GetBoundsFromReferenceRange(r.Value)).Any(b => row >= b.RowFirst && row <= b.RowLast && column >= b.ColFirst && column <= b.ColLast))
                    continue;
                foreach (ConditionalFormattingRule element in formatting.Elements<ConditionalFormattingRule>())
                {
                    var rule = new CfRule();
                    // Parse's result is printed with the rule, so a rule that failed to parse
                    // still shows whatever fields it filled.
                    int parsed = rule.Parse(element);
                    Console.WriteLine($"  rule        {parsed}: {rule.m_type} {rule.m_operator} priority {rule.m_priority}, dxf {rule.m_dxfId}{(rule.m_formula != null ? ", formula " + rule.m_formula : "")}{(rule.m_formula2 != null ? " and " + rule.m_formula2 : "")}{(rule.m_text != null ? ", text " + rule.m_text : "")}");
                }
            }
        }
    }

    /// <summary>
    /// The invariant culture keeps the decimal point fixed whatever the machine's locale.
    /// </summary>
    static string Matrix(double* m) => string.Join(" ", Enumerable.Range(0, 9).Select(i => m[i].ToString("0.###", System.Globalization.CultureInfo.InvariantCulture)));

    /// <summary>
    /// What the filter sets up before drawing a sheet: its grid from the sheet's columns and rows,
    /// and its tables with the cells they cover.
    /// </summary>
    public static void PrepareSheet(Xlsx::XlsxWindows.Xlsx xlsx, MyWorksheet sheet)
    {
        // The grid is built from the sheet's column definitions and first row, at the page's
        // resolution.
        var info = new XlsxGridInfo { uXResolution = xlsx.Options.uXResolution, uYResolution = xlsx.Options.uYResolution, cols = sheet.worksheet.GetFirstChild<Columns>(), firstRow = sheet.worksheet.GetFirstChild<SheetData>()?.GetFirstChild<Row>() };
        SheetFormatProperties format = sheet.worksheet.SheetFormatProperties;
        // A missing sheet format or default leaves the row height and column width at 0.
        info.dDefRowHeight = format?.DefaultRowHeight?.Value ?? 0;
        info.defColWidth = format?.DefaultColumnWidth?.Value ?? 0;
        sheet.grid = new XlsxGrid(info);
        double sheetHeight = 0, sheetWidth = 0;
        // GetSheetDimensions fills height first, then width, from the grid just built.
        sheet.grid.GetSheetDimensions(ref sheetHeight, ref sheetWidth);
        sheet.rcSheetSize = new MyRectD { width = sheetWidth, height = sheetHeight };
        // Tables are added in the order their parts are enumerated, each with the cell bounds of
        // its reference range.
        foreach (TableDefinitionPart part in sheet.worksheet.WorksheetPart.TableDefinitionParts)
            sheet.sortedTables.Add(new MyXlsxObject { Element = part.Table, CellBounds = XlsxModule.GetBoundsFromReferenceRange(part.Table.Reference) });
    }

    /// <summary>
    /// What the filter does before the module rasterizes: the Xlsx with the workbook's shown sheets,
    /// each one page, and the options and filter data that hand them to the module.
    /// </summary>
    public static Xlsx::XlsxWindows.Xlsx LoadWorkbook(SpreadsheetDocument document, Stream source, uint page, out _XLSXOPTIONS options, out MYDATA data, out List<GCHandle> handles)
    {
        var xlsx = new Xlsx::XlsxWindows.Xlsx { XlsxDoc = document };
        // Options are fixed for every run: these page size and margin values, 96 dpi both ways,
        // margins used, and the asked page.
        options = new _XLSXOPTIONS { dPageWidth = 8.5, dPageHeight = 11, dLeftMargin = 0.5, dTopMargin = 0.5, dRightMargin = 0.5, dBottomMargin = 0.5, bUseMargins = 1, uPageNumber = page, uXResolution = 96, uYResolution = 96 };
        // Taking the address of an out parameter needs fixed, since its storage could be movable;
        // the values are then copied into xlsx.Options.
        fixed (_XLSXOPTIONS* pOptions = &options)
            EntryLayer.CopyXlsxOptions(xlsx.Options, pOptions);

        var sheets = new List<MyWorksheet>();
        var sheetNames = new Dictionary<string, string>();
        foreach (Sheet sheet in document.WorkbookPart.Workbook.Sheets.Elements<Sheet>())
        {
            // Names are recorded for every sheet, hidden ones included, keyed by relationship id.
            sheetNames[sheet.Id] = sheet.Name;
            // A sheet without a state counts as visible. Hidden sheets are skipped unless
            // showHiddenSheets is set, and sheetIndex then counts only shown sheets: with A shown,
            // B hidden and C shown, C gets index 1.
            if (sheet.State != null && sheet.State.Value != SheetStateValues.Visible && xlsx.showHiddenSheets == 0)
                continue;
            sheets.Add(new MyWorksheet
            {
                sheetIndex = sheets.Count,
                rId = sheet.Id,
                name = sheet.Name,
                sheetName = sheet.Name,
                worksheet = ((WorksheetPart)document.WorkbookPart.GetPartById(sheet.Id)).Worksheet,
                sortedTables = new List<MyXlsxObject>(),
                mergedCells = new List<MyMergedCell>(),
                rcSheetSize = new MyRectD(),
                nPageCount = 1,
            });
        }

        // The position of each object matters, because its pointer is stored in the filter data
        // field of the same position.
        var objects = new object[] { sheets.ToArray(), sheetNames, source, new FormulaEvaluator(), document };
        handles = new List<GCHandle>();
        var pointers = new long[objects.Length];
        for (int i = 0; i < objects.Length; i++)
        {
            pointers[i] = (long)EntryLayer.GetObjectPointer(objects[i]);
            // The returned pointer is turned back into a GCHandle so it can be freed once the run
            // is done.
            handles.Add(GCHandle.FromIntPtr((IntPtr)pointers[i]));
        }
        // The filter data lives in unmanaged memory, so its address stays valid outside the
        // garbage collector's reach.
        var filterData = (_FILTERDATA*)Marshal.AllocHGlobal(sizeof(_FILTERDATA));
        *filterData = new _FILTERDATA { pmySheets = pointers[0], _sheetNames = pointers[1], _sourceStream = pointers[2], _formulaEvaluator = pointers[3], _XlsxDoc = pointers[4] };
        // The page count is the number of shown sheets, since each shown sheet is one page.
        data = new MYDATA { pFilterData = (long)filterData, nTotalPageCount = (uint)sheets.Count };
        return xlsx;
    }
}
