/*
 * Checks how spreadsheet styles, colours, grid geometry, conditional rules, picture effects and
 * shape transforms become drawing commands and pixel values. Open loads the sales workbook and
 * rasterizes it, and tests that draw then prepare a sheet and pass it to a drawing engine created
 * with L_Drw_Create. That engine records every operation as a text line in Calls, so the tests
 * compare exact coordinates and colours. Colours come back with red in the low byte, so "FF123456"
 * becomes 0xFF563412, and the recorded "#RRGGBB" strings are these values with their bytes
 * reversed. The grid, rule, effect and matrix tests build their inputs in memory and do not need a
 * workbook.
 */
extern alias Xlsx;
using System.Collections.Generic;
using System.Linq;
using DocumentFormat.OpenXml.Packaging;
using DocumentFormat.OpenXml.Spreadsheet;
using Leadtools.Internal;
using Xlsx::XlsxWindows;
using Xunit;
using XlsxModule = Xlsx::Module1;
using MyBorder = Xlsx::MyBorder;
using _CfRuleType = Xlsx::_CfRuleType;
using _CfOperator = Xlsx::_CfOperator;
using _CfTimePeriod = Xlsx::_CfTimePeriod;

public unsafe class XlsxDrawingTests
{
    static Xlsx::XlsxWindows.Xlsx Open(SpreadsheetDocument document, System.IO.Stream stream)
    {
        // Loads page 1 and discards the extra handle list; options and data are locals whose
        // addresses are passed below.
        var xlsx = XlsxCommand.LoadWorkbook(document, stream, 1, out _XLSXOPTIONS options, out MYDATA data, out _);
        // The rasterize call finishes setting up the workbook state the tests read, and its result
        // code is ignored here.
        Xlsx::LeadtoolsClass1.Module1.CXlsxConvert_Rasterize(xlsx, &options, &data);
        return xlsx;
    }

    [Fact]
    public void TableStyleDrawsTheHeaderFillBandedRowsAndBordersAtTheirCells()
    {
        using (var stream = Workbooks.Sales())
        using (var document = SpreadsheetDocument.Open(stream, false))
        {
            var xlsx = Open(document, stream);
            MyWorksheet sheet = xlsx.mySheets[0];
            // PrepareSheet lays out the sheet's grid before drawing, since the table cells are
            // placed from it.
            XlsxCommand.PrepareSheet(xlsx, sheet);
            ltdrw.Engine* engine;
            // The engine is created with a default type, and from then on its Calls list logs each
            // drawing operation.
            XlsxModule.L_Drw_Create(default(ltdrw.EngineType), &engine);
            Assert.Equal(1, XlsxModule.DrawTables(xlsx, sheet, engine));
            // The list is taken before L_Drw_Destroy, so nothing below reads through the engine
            // pointer after it is released.
            List<string> calls = engine->Calls;
            XlsxModule.L_Drw_Destroy(engine);

            string[] fills = calls.Where(c => c.StartsWith("rectangle")).ToArray();
            // Each cell is 51 by 20 pixels, the default grid size. The band fills for rows at y 20
            // and 60 come before the header fill at y 0, so banding is painted first. #DBE5F1 and
            // #4F81BD are the banded and header colours, and #4F81BD is theme colour 4 in RGB
            // order.
            Assert.Equal(new[]
            {
                "rectangle (0,20) 51x20 fill #DBE5F1 style 0 no pen", "rectangle (51,20) 51x20 fill #DBE5F1 style 0 no pen", "rectangle (102,20) 51x20 fill #DBE5F1 style 0 no pen",
                "rectangle (0,60) 51x20 fill #DBE5F1 style 0 no pen", "rectangle (51,60) 51x20 fill #DBE5F1 style 0 no pen", "rectangle (102,60) 51x20 fill #DBE5F1 style 0 no pen",
                "rectangle (0,0) 51x20 fill #4F81BD style 0 no pen", "rectangle (51,0) 51x20 fill #4F81BD style 0 no pen", "rectangle (102,0) 51x20 fill #4F81BD style 0 no pen",
            }, fills);
            // x 153 is the right edge of three 51-pixel columns. #95B3D7 is the same colour
            // GetCellColor gives for theme 4 with tint 0.4, shown in RGB order.
            Assert.Contains("line (153,60)-(153,80) pen #95B3D7 width 1 style 0", calls);
            Assert.Contains("line (102,80)-(153,80) pen #95B3D7 width 1 style 0", calls);
            // The count pins the total number of border segments, so an extra or missing segment
            // fails the test.
            Assert.Equal(31, calls.Count(c => c.StartsWith("line")));
        }
    }

    [Fact]
    public void CellStyleGivesItsBordersFillAndTheEmptyBorderShadingTests()
    {
        using (var stream = Workbooks.Sales())
        using (var document = SpreadsheetDocument.Open(stream, false))
        {
            var xlsx = Open(document, stream);
            Stylesheet styles = document.WorkbookPart.WorkbookStylesPart.Stylesheet;

            // topStyle is preset to 9 so the test can see that tc leaves unset sides alone and
            // does not reset them.
            MyBorder border = new MyBorder { topStyle = 9 };
            Assert.Equal(1, XlsxModule.tc(&border, xlsx, (Border)styles.Borders.ChildElements[1]));
            // bottomColor 0xFFD7B395 equals the theme 4, tint 0.4 value asserted in the colour
            // test.
            Assert.Equal((0, unchecked((int)0xFF0000FF), 1, unchecked((int)0xFFD7B395), 9, 0), (border.leftStyle, border.leftColor, border.bottomStyle, border.bottomColor, border.topStyle, border.allNone));

            _MyBrush brush = default;
            // Fill 2 gives lbStyle 0 with a colour, and fill 0 gives lbStyle 1, the same brush
            // variable being reused for both calls.
            XlsxModule.ReadFillBrush(xlsx, (Fill)styles.Fills.ChildElements[2], &brush, 0);
            Assert.Equal((0u, 0xFF00FFFFu), (brush.lbStyle, brush.lbColor));
            XlsxModule.ReadFillBrush(xlsx, (Fill)styles.Fills.ChildElements[0], &brush, 0);
            Assert.Equal(1u, brush.lbStyle);

            DxfFont font = default;
            // The colour "FF0000FF" comes back as 0xFFFF0000 because the bytes are stored with red
            // lowest, and bold maps to weight 700.
            Assert.Equal(1, XlsxModule.ReadFont(&font, xlsx, new Font(new Bold { Val = true }, new FontSize { Val = 12 }, new Color { Rgb = "FF0000FF" }, new FontName { Val = "Arial" })));
            Assert.Equal(("Arial", 700, 0xFFFF0000u), (new string(font.facename), font.pnWeight, (uint)font.colorref));
            DxfFont written = default;
            // Bold, Italic, Strike and Underline with no Val still count as set.
            XlsxModule.ReadFont(&written, xlsx, new Font(new Bold(), new Italic(), new Strike(), new Underline()));
            Assert.Equal((700, (byte)1, (byte)1, (byte)1), (written.pnWeight, written.italic, written.strikethrough, written.underlined));
            MyAlignment alignment = default;
            Assert.Equal(1, XlsxModule.ReadAlignment(&alignment, new Alignment { Horizontal = HorizontalAlignmentValues.Right, WrapText = true }));
            Assert.Equal((8, 1), (alignment.horizontal, alignment.wrapText));

            Cell styled = sheetCell(xlsx, "B2");
            // Border index 1 reports no borders and index 0 reports borders.
            Assert.Equal((byte)0, XlsxModule.HasBorders(xlsx, 1));
            Assert.Equal((byte)1, XlsxModule.HasBorders(xlsx, 0));
            Assert.Equal((byte)0, XlsxModule.CellIsEmpty(styled));
            Assert.Equal((byte)1, XlsxModule.CellIsEmpty(new Cell()));
            // Cell B2 is not empty, yet it reports no shading.
            Assert.Equal((byte)0, XlsxModule.HasShading(xlsx, xlsx.mySheets[0], styled));
        }
    }

    /// <summary>
    /// Finds a cell on the first sheet by its reference; Single throws if the reference is missing
    /// or repeated.
    /// </summary>
    static Cell sheetCell(Xlsx::XlsxWindows.Xlsx xlsx, string reference) => xlsx.mySheets[0].worksheet.Descendants<Cell>().Single(c => c.CellReference == reference);

    [Fact]
    public void ThemeIndexedAndRgbColoursWithTints()
    {
        using (var stream = Workbooks.Sales())
        using (var document = SpreadsheetDocument.Open(stream, false))
        {
            var xlsx = Open(document, stream);
            // Theme 4 in the workbook's theme is 4F81BD, so the result holds those bytes reversed
            // under the FF alpha byte.
            Assert.Equal(0xFFBD814Fu, XlsxModule.GetCellColor(xlsx, new Color { Theme = 4 }));
            Assert.Equal(0xFFD7B395u, XlsxModule.GetCellColor(xlsx, new Color { Theme = 4, Tint = 0.4 }));
            Assert.Equal(0xFF614024u, XlsxModule.GetCellColor(xlsx, new Color { Theme = 4, Tint = -0.5 }));
            // Theme index 0 resolves to white here.
            Assert.Equal(0xFFFFFFFFu, XlsxModule.GetCellColor(xlsx, new Color { Theme = 0 }));
            Assert.Equal(0xFF008000u, XlsxModule.GetCellColor(xlsx, new Color { Indexed = 17 }));
            Assert.Equal(0xFF563412u, XlsxModule.GetCellColor(xlsx, new Color { Rgb = "FF123456" }));
            // A negative tint on a plain RGB darkens each channel linearly: 0xC0 is 192, 192 times
            // 0.75 is 144, which is 0x90, and it sits in the low byte.
            Assert.Equal(0xFF000090u, XlsxModule.GetCellColor(xlsx, new Color { Rgb = "FFC00000", Tint = -0.25 }));
            // An automatic colour resolves to opaque black.
            Assert.Equal(0xFF000000u, XlsxModule.GetCellColor(xlsx, new Color { Auto = true }));
            // The preset colour is built from raw XML with the DrawingML namespace so that its val
            // attribute is read.
            Assert.Equal(0xFF8B0000u, XlsxModule.GetPresetColor(new DocumentFormat.OpenXml.Drawing.PresetColor("<a:prstClr xmlns:a=\"http://schemas.openxmlformats.org/drawingml/2006/main\" val=\"dkBlue\"/>")));
            // Accent1 resolves through the theme to the same value as spreadsheet theme index 4.
            Assert.Equal(0xFFBD814Fu, XlsxModule.GetSchemeColor(xlsx, new DocumentFormat.OpenXml.Drawing.SchemeColor { Val = DocumentFormat.OpenXml.Drawing.SchemeColorValues.Accent1 }));
            Assert.Equal(0xFF000000u, XlsxModule.GetSchemeColor(xlsx, new DocumentFormat.OpenXml.Drawing.SchemeColor { Val = DocumentFormat.OpenXml.Drawing.SchemeColorValues.Text1 }));
        }
    }

    [Fact]
    public void GridPlacesColumnsAndRowsByTheirSizesAndSkipsHiddenOnes()
    {
        // Column 2 has a custom width and column 3 is hidden. Columns not listed keep the default
        // width.
        var columns = new Columns(new Column { Min = 2, Max = 2, Width = 20, CustomWidth = true }, new Column { Min = 3, Max = 3, Width = 5, Hidden = true });
        // Row 1 is 30 points high, row 3 is hidden and row 2 is absent. Row 4 holds cell E4, which
        // sets the grid to 5 columns and 4 rows.
        var data = new SheetData(new Row { RowIndex = 1, Height = 30, CustomHeight = true }, new Row { RowIndex = 3, Hidden = true }, new Row(new Cell { CellReference = "E4" }) { RowIndex = 4 });
        var grid = new XlsxGrid(new XlsxGridInfo { uXResolution = 96, uYResolution = 96, cols = columns, firstRow = data.GetFirstChild<Row>() });
        Assert.Equal((5, 4), (grid.GetColCount(), grid.GetRowCount()));
        // Column widths are 51 by default, 120 for width 20, and 0 for the hidden column 3.
        Assert.Equal((51d, 120d, 0d, 51d), (grid.GetColWidth(1), grid.GetColWidth(2), grid.GetColWidth(3), grid.GetColWidth(4)));
        // Offsets add up the earlier widths: 51 plus 120 gives 171, and the hidden column adds
        // nothing, so columns 3 and 4 both start at 171.
        Assert.Equal((0d, 51d, 171d, 171d, 222d), (grid.GetXOffset(1), grid.GetXOffset(2), grid.GetXOffset(3), grid.GetXOffset(4), grid.GetXOffset(5)));
        // Row 1 is 30 points at 96 per inch, so 30 × 96 / 72 gives 40 pixels. Missing row 2 gets
        // the default 20, and hidden row 3 gets 0.
        Assert.Equal((40d, 20d, 0d), (grid.GetRowHeight(1), grid.GetRowHeight(2), grid.GetRowHeight(3)));
        Assert.Equal((1, 1, 0), (grid.IsRowHidden(3), grid.IsColumnHidden(3u), grid.IsColumnHidden(2u)));
        // Rows 1 to 2 together give 40 + 20 = 60.
        Assert.Equal(60d, grid.GetHeightFromTo(1, 2));
        // 222 plus the last default column of 51 gives 273.
        Assert.Equal(273d, grid.GetGridWidth());
    }

    [Fact]
    public void ConditionalRulesOfEachFamilyAreParsed()
    {
        // Each case pairs a rule's XML with the type, operator, time period and formulas that
        // Parse should produce. A missing second formula is null, and an empty quoted formula
        // becomes an empty string.
        var rules = new (string xml, _CfRuleType type, _CfOperator op, _CfTimePeriod period, string formula, string formula2)[]
        {
            ("<cfRule type=\"cellIs\" operator=\"between\" priority=\"2\" dxfId=\"0\"><formula>1</formula><formula>9</formula></cfRule>", _CfRuleType.CF_RULE_CELL_IS, _CfOperator.CF_OPERATOR_BETWEEN, _CfTimePeriod.CF_TIME_PERIOD_NONE, "1", "9"),
            ("<cfRule type=\"containsText\" operator=\"containsText\" text=\"ok\" priority=\"1\"><formula>NOT(ISERROR(SEARCH(\"ok\",A1)))</formula></cfRule>", _CfRuleType.CF_RULE_CONTAINS_TEXT, _CfOperator.CF_OPERATOR_NONE, _CfTimePeriod.CF_TIME_PERIOD_NONE, "NOT(ISERROR(SEARCH(\"ok\",A1)))", null),
            ("<cfRule type=\"timePeriod\" timePeriod=\"lastWeek\" priority=\"3\"><formula>\"\"</formula></cfRule>", _CfRuleType.CF_RULE_TIME_PERIOD, _CfOperator.CF_OPERATOR_NONE, _CfTimePeriod.CF_TIME_PERIOD_LASTWEEK, "", null),
            ("<cfRule type=\"top10\" rank=\"3\" bottom=\"1\" percent=\"1\" priority=\"4\"/>", _CfRuleType.CF_RULE_TOP10, _CfOperator.CF_OPERATOR_NONE, _CfTimePeriod.CF_TIME_PERIOD_NONE, null, null),
            ("<cfRule type=\"aboveAverage\" aboveAverage=\"0\" equalAverage=\"1\" stdDev=\"2\" priority=\"5\"/>", _CfRuleType.CF_RULE_ABOVE_AVERAGE, _CfOperator.CF_OPERATOR_NONE, _CfTimePeriod.CF_TIME_PERIOD_NONE, null, null),
        };
        foreach (var (xml, type, op, period, formula, formula2) in rules)
        {
            var rule = new CfRule();
            // The sample XML has no namespace, so the SpreadsheetML namespace is added to the
            // root. Its formula children then belong to the schema the parser reads.
            var element = new ConditionalFormattingRule(xml.Replace("<cfRule ", "<cfRule xmlns=\"http://schemas.openxmlformats.org/spreadsheetml/2006/main\" "));
            // Parse returns 1 on success.
            Assert.Equal(1, rule.Parse(element));
            Assert.Equal((type, op, period, formula, formula2), (rule.m_type, rule.m_operator, rule.m_timePeriod, rule.m_formula, rule.m_formula2));
            // Only the containsText rule carries a text attribute, and every other rule leaves
            // m_text null.
            Assert.Equal(type == _CfRuleType.CF_RULE_CONTAINS_TEXT ? "ok" : null, rule.m_text);
        }
        var top = new CfRule();
        top.Parse(new ConditionalFormattingRule { Type = ConditionalFormatValues.Top10, Rank = 3, Bottom = true, Percent = true });
        // With no dxfId the rule gets -1, and with no priority it gets int.MaxValue. The rank and
        // the bottom and percent flags come through as 3, 1 and 1.
        Assert.Equal((3u, 1, 1, -1, int.MaxValue), (top.m_rank, top.m_isBottom, top.m_isPercent, top.m_dxfId, top.m_priority));
        var average = new CfRule();
        average.Parse(new ConditionalFormattingRule { Type = ConditionalFormatValues.AboveAverage, AboveAverage = false, EqualAverage = true, StdDev = 2 });
        // The false, true and 2 attribute values land as 0, 1 and 2.
        Assert.Equal((0, 1, 2), (average.m_isAboveAverage, average.m_isEqualAverage, average.m_stdDev));
        // A null element gives -13 instead of throwing.
        Assert.Equal(-13, new CfRule().Parse(null));
    }

    [Fact]
    public void PictureEffectsChangeTheBitmapThroughTheKernel()
    {
        // Brightness is in thousandths of a percent, so 20000 raises brightness by 20 percent.
        // Contrast stays at 0, and grayscale is applied as well.
        var picture = new DocumentFormat.OpenXml.Drawing.Spreadsheet.Picture(new DocumentFormat.OpenXml.Drawing.Spreadsheet.BlipFill(
            new DocumentFormat.OpenXml.Drawing.Blip(new DocumentFormat.OpenXml.Drawing.LuminanceEffect { Brightness = 20000, Contrast = 0 }, new DocumentFormat.OpenXml.Drawing.Grayscale())));
        // Two 24-bit pixels, one pure colour and one mid grey, packed into one 6-byte line.
        byte[] pixels = { 0, 0, 255, 100, 100, 100 };
        // The call log is shared, so it is cleared first to hold only this test's kernel calls.
        KernelCalls.Log.Clear();
        // The array is pinned because the bitmap handle holds a raw pointer to it while xj runs.
        fixed (byte* bits = pixels)
        {
            var bitmap = new _BITMAPHANDLE { Width = 2, Height = 1, BitsPerPixel = 24, BytesPerLine = 6, Addr = bits };
            Assert.Equal(1, XlsxModule.xj(picture, &bitmap));
        }
        // Both pixels end up grey, which shows that the brightness and grayscale steps both
        // changed the buffer in place.
        Assert.Equal(new byte[] { 111, 111, 111, 151, 151, 151 }, pixels);
        // Brightness runs before grayscale, in the same order as the effects in the blip.
        Assert.Equal(new[] { "L_ContBrightIntBitmap", "L_GrayScaleBitmap" }, KernelCalls.Log.Select(c => c.Name));
    }

    [Fact]
    public void ShapeMatricesRotateAndFlipAboutTheCentreAndShapesReachTheEngine()
    {
        // DrawingML offsets and extents are in EMUs, 9525 to a pixel, and rotation is in 60000ths
        // of a degree. The shape is therefore at (10,20), 100 by 50, turned 90 degrees and flipped
        // vertically.
        var transform = new DocumentFormat.OpenXml.Drawing.Transform2D(new DocumentFormat.OpenXml.Drawing.Offset { X = 10 * 9525, Y = 20 * 9525 }, new DocumentFormat.OpenXml.Drawing.Extents { Cx = 100 * 9525, Cy = 50 * 9525 }) { Rotation = 90 * 60000, VerticalFlip = true };
        _MYSHAPE shape = XlsxCommand.MyShape(transform);
        double* m = stackalloc double[9];
        // ws gives the rotation about the centre (60,45). The rotation part [0,-1;1,0] moves the
        // centre, so the translation is 60 − (−45) = 105 and 45 − 60 = −15.
        XlsxModule.ws(&shape, m);
        Assert.Equal(new[] { 0d, -1, 105, 1, 0, -15, 0, 0, 1 }, Enumerable.Range(0, 9).Select(i => System.Math.Round(m[i], 1)));
        // wt gives the flip about the centre, writing y' = −y + 2×45, so its y translation is 90.
        XlsxModule.wt(&shape, m);
        Assert.Equal(new[] { 1d, 0, 0, 0, -1, 90, 0, 0, 1 }, Enumerable.Range(0, 9).Select(i => m[i]));
        transform.VerticalFlip = null;
        transform.HorizontalFlip = true;
        // The shape is rebuilt after the transform changes, because MyShape reads the transform
        // once.
        shape = XlsxCommand.MyShape(transform);
        XlsxModule.wt(&shape, m);
        // A horizontal flip mirrors x about the centre 60, giving x' = −x + 120.
        Assert.Equal(new[] { -1d, 0, 120, 0, 1, 0, 0, 0, 1 }, Enumerable.Range(0, 9).Select(i => m[i]));

        ltdrw.Engine* engine;
        XlsxModule.L_Drw_Create(default(ltdrw.EngineType), &engine);
        // The shape name is pinned so DrawMLShape gets a stable char pointer.
        fixed (char* name = "ellipse")
            XlsxModule.DrawMLShape(name, new L_RECTD { left = 10, top = 20, right = 110, bottom = 70 }, engine, null, null, null, 0, 0, 45);
        // The null fill and outline arguments are drawn as no fill and no pen, and the rotation of
        // 45 is passed through unchanged.
        Assert.Equal("shape ellipse (10,20)-(110,70) rotated 45 no fill no pen", Assert.Single(engine->Calls));
        XlsxModule.L_Drw_Destroy(engine);
    }
}
