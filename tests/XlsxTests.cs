/*
 * Checks the workbook entry layer: reading metadata into fixed buffers, converting options, sizing
 * pages, mapping pages to sheets, and collecting tables and merged cells. Attach loads the sales
 * workbook for a chosen page and runs the rasterize entry, so the sheet and page state exists
 * before the module calls are asked about it. Several tests then change fields such as nPageCount,
 * uFlags or showHiddenSheets on that state and query again, so the results follow those fields and
 * not the file.
 */
extern alias Xlsx;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.InteropServices;
using DocumentFormat.OpenXml.Packaging;
using Xlsx::XlsxWindows;
using Xunit;
using EntryLayer = Xlsx::LeadtoolsClass1.Module1;
using XlsxModule = Xlsx::Module1;

public unsafe class XlsxTests
{
    static Xlsx::XlsxWindows.Xlsx Attach(SpreadsheetDocument document, System.IO.Stream stream, uint page, out _XLSXOPTIONS options, out int result)
    {
        // The handle list returned by LoadWorkbook is not used after this call.
        var xlsx = XlsxCommand.LoadWorkbook(document, stream, page, out options, out MYDATA data, out List<GCHandle> handles);
        // options is an out parameter that may live on the heap, so its address is pinned; data is
        // a local and needs no pinning.
        fixed (_XLSXOPTIONS* pOptions = &options)
            result = EntryLayer.CXlsxConvert_Rasterize(xlsx, pOptions, &data);
        return xlsx;
    }

    [Fact]
    public void MetadataIsCopiedIntoItsFixedBuffersAndCutWithATerminator()
    {
        _METADATA metadata = default;
        // A return of 0 means success, and a missing subject gives an empty, terminated buffer.
        Assert.Equal(0, EntryLayer.FetchMetadata(&metadata, Workbooks.Sales()));
        Assert.Equal("Quarterly sales", new string(metadata.pszTitle));
        Assert.Equal("Ana Lima", new string(metadata.pszAuthor));
        Assert.Equal("", new string(metadata.pszSubject));

        metadata = default;
        // A 200-character title is cut to 127 characters so that the terminator still fits in the
        // fixed buffer.
        EntryLayer.FetchMetadata(&metadata, Workbooks.Sales(new string('x', 200)));
        Assert.Equal(new string('x', 127), new string(metadata.pszTitle));
        Assert.Equal(0, metadata.pszSubject[0]);

        // Bytes that are not a package give BADFILE instead of throwing.
        Assert.Equal((int)LTRASTERIZER_ERRORS.LTRASTERERR_BADFILE, EntryLayer.FetchMetadata(&metadata, new System.IO.MemoryStream(new byte[] { 1, 2, 3 })));
    }

    [Fact]
    public void OptionsArriveInInchesAndAreKeptInPixels()
    {
        var options = new XlsxOptions { dTopMargin = 7 };
        var source = new _XLSXOPTIONS { dPageWidth = 8.5, dPageHeight = 11, dTopMargin = 1, uXResolution = 200, uYResolution = 100, uPageNumber = 3 };
        // Inches are multiplied by the resolution of their own axis: 8.5 × 200 = 1700 wide and 11
        // × 100 = 1100 high.
        EntryLayer.CopyXlsxOptions(options, &source);
        // The source top margin is ignored while bUseMargins is 0, so the earlier 7 stays.
        Assert.Equal((1700d, 1100d, 3u, 7d), (options.dPageWidth, options.dPageHeight, options.uPageNumber, options.dTopMargin));

        source.bUseMargins = 1;
        EntryLayer.CopyXlsxOptions(options, &source);
        // With bUseMargins set, the one-inch margin becomes 1 × 100 = 100 pixels.
        Assert.Equal(100d, options.dTopMargin);

        EntryLayer.CopyXlsxOptions(options, null);
        // Null options reset to a 1056 by 816 page at 96 per inch, page 1 and no margin.
        Assert.Equal((1056d, 816d, 96u, 1u, 0d), (options.dPageWidth, options.dPageHeight, options.uXResolution, options.uPageNumber, options.dTopMargin));
    }

    [Fact]
    public void PageSizeIsThePrintableAreaWhenFittingElseTheSheetAtLeastLetterSize()
    {
        using (var stream = Workbooks.Sales())
        using (var document = SpreadsheetDocument.Open(stream, false))
        {
            var xlsx = Attach(document, stream, 1, out _, out _);
            MyWorksheet sheet = xlsx.mySheets[0];
            int width, height;
            EntryLayer.FitSheetAreaOnPageRect(xlsx, sheet, &width, &height);
            // A sheet that fits gives a full letter page at 96 per inch.
            Assert.Equal((816, 1056), (width, height));

            // A sheet wider than the page, once its grid is laid out, gives its own width.
            sheet.worksheet.InsertAt(new DocumentFormat.OpenXml.Spreadsheet.Columns(new DocumentFormat.OpenXml.Spreadsheet.Column { Min = 1, Max = 1, Width = 200, CustomWidth = true }), 0);
            XlsxCommand.PrepareSheet(xlsx, sheet);
            EntryLayer.FitSheetAreaOnPageRect(xlsx, sheet, &width, &height);
            Assert.True(sheet.rcSheetSize.width > 816);
            // The width follows the sheet and the height stays at the 1056 minimum.
            Assert.Equal(((int)sheet.rcSheetSize.width, 1056), (width, height));

            sheet.rcSheetSize = new MyRectD { width = 2000, height = 1500 };
            EntryLayer.FitSheetAreaOnPageRect(xlsx, sheet, &width, &height);
            Assert.Equal((2000, 1500), (width, height));

            // With fit-to-page the result is the page less margins, 96 in total on each axis.
            xlsx.Options.uFlags = (uint)RASTERIZEDOC_FLAGS.RDFLAGS_FITTOPAGE;
            EntryLayer.FitSheetAreaOnPageRect(xlsx, sheet, &width, &height);
            Assert.Equal((816 - 96, 1056 - 96), (width, height));
        }
    }

    [Fact]
    public void AttachingForAPageClampsItAndPicksTheShownSheetThatShowsIt()
    {
        using (var stream = Workbooks.Sales())
        using (var document = SpreadsheetDocument.Open(stream, false))
        {
            // Page 5 is asked for but the workbook has two pages, so the page number is clamped to
            // 2 and the sheet shown on it becomes current.
            var xlsx = Attach(document, stream, 5, out _XLSXOPTIONS options, out int result);
            Assert.Equal((int)LTRASTERIZER_ERRORS.LTRASTERERR_SUCCESS, result);
            Assert.Equal(2u, options.uPageNumber);
            Assert.Equal(2, xlsx.totalPageCount);
            Assert.Equal("Notes", xlsx.mySheets[xlsx.nCurrWorksheet].sheetName);

            // A null data pointer is rejected with INVALIDARG.
            Assert.Equal((int)LTRASTERIZER_ERRORS.LTRASTERERR_INVALIDARG, EntryLayer.CXlsxConvert_Rasterize(xlsx, &options, null));
        }
    }

    [Fact]
    public void PagesMapToSheetsAndHiddenSheetsCountOnlyWhenShown()
    {
        using (var stream = Workbooks.Sales())
        using (var document = SpreadsheetDocument.Open(stream, false))
        {
            var xlsx = Attach(document, stream, 1, out _, out _);
            // Only the two visible sheets count while hidden sheets are not shown.
            Assert.Equal(2, XlsxModule.GetWorkbookSheetsCount(xlsx));
            Assert.Equal("Notes", document.WorkbookPart.Workbook.Descendants<DocumentFormat.OpenXml.Spreadsheet.Sheet>()
                .Single(s => ((WorksheetPart)document.WorkbookPart.GetPartById(s.Id)).Worksheet == XlsxModule.GetWorksheetByIndex(xlsx, 2)).Name.Value);
            Assert.Equal(2, XlsxModule.GetRealPage(xlsx, 2));

            xlsx.mySheets[0].nPageCount = 3;
            // With this flag the first sheet spans three pages, so pages 1 to 3 map to sheet 1 and
            // pages 4 and 5 to sheets 2 and 3.
            xlsx.Options.uFlags = 2;
            Assert.Equal(new[] { 1, 1, 1, 2, 3 }, new[] { 1, 2, 3, 4, 5 }.Select(page => XlsxModule.GetRealPage(xlsx, page)));
            Assert.Equal(3, XlsxModule.GetSheetPage(xlsx, 2));

            xlsx.showHiddenSheets = 1;
            // Turning on showHiddenSheets adds the hidden sheet to the count.
            Assert.Equal(3, XlsxModule.GetWorkbookSheetsCount(xlsx));
        }
    }

    [Fact]
    public void TablesAndMergedCellsAreCollectedPerSheet()
    {
        using (var stream = Workbooks.Sales())
        using (var document = SpreadsheetDocument.Open(stream, false))
        {
            var xlsx = Attach(document, stream, 1, out _, out _);
            Assert.Equal(1, XlsxModule.GetWorkbookTables(xlsx));
            TableInfo table = Assert.Single(xlsx.tablesInfo);
            Assert.Equal(("Sales", "SalesTable", "A1:C4"), (table.sheetName, table.tableName, table.cellRange));
            // The column names come from the table definition in order.
            Assert.Equal(new[] { "Region", "Q1", "Q2" }, table.columnNames);

            // Merged cells are collected per sheet on request, here only for the second sheet.
            XlsxModule.PopulateMergedCells(xlsx, xlsx.mySheets[1]);
            MyCellBounds merged = Assert.Single(xlsx.mySheets[1].mergedCells).MergeCellsRef;
            // The single merge covers row 1 across columns 1 to 3, with 1-based bounds.
            Assert.Equal((1u, 1u, 1u, 3u), (merged.RowFirst, merged.RowLast, merged.ColFirst, merged.ColLast));
        }
    }
}
