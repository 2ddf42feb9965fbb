/*
 * Builds a three-sheet workbook package in a memory stream for tests. Sales creates the workbook
 * part with an empty Sheets list, adds theme and styles through AddStyles, then adds sheets
 * through AddSheet, which appends each to that list and numbers it from the list's count. A table
 * definition is attached to the first sheet after AddSheet returns its part. The stream is rewound
 * once the document is disposed and has written the package.
 */
using System.IO;
using System.Linq;
using DocumentFormat.OpenXml;
using DocumentFormat.OpenXml.Packaging;
using DocumentFormat.OpenXml.Spreadsheet;

/// <summary>
/// Small workbooks for the tests: "Sales" with a table on A1:C4 and E1:F2 merged, a hidden
/// "Scratch", and "Notes" with A1:C1 merged.
/// </summary>
static class Workbooks
{
    /// <summary>
    /// The title is the only input; the default applies when none is passed.
    /// </summary>
    public static MemoryStream Sales(string title = "Quarterly sales")
    {
        var stream = new MemoryStream();
        using (var document = SpreadsheetDocument.Create(stream, SpreadsheetDocumentType.Workbook))
        {
            document.PackageProperties.Title = title;
            document.PackageProperties.Creator = "Ana Lima";
            var workbook = document.AddWorkbookPart();
            // AddSheet reads this Sheets element and derives each SheetId from its child count, so
            // it must exist first.
            workbook.Workbook = new Workbook(new Sheets());
            AddStyles(workbook);
            // Cells come as reference/value pairs; rows 3 and 4 hold only a column A cell each.
            WorksheetPart sales = AddSheet(workbook, "Sales", null, "E1:F2", "A1", "Region", "B1", "Q1", "C1", "Q2", "A2", "North", "B2", "10", "C2", "12", "A3", "South", "A4", "West");
            var table = sales.AddNewPart<TableDefinitionPart>();
            // The table range matches the filled range A1:C4, and its column names match the
            // header cells of row 1.
            table.Table = new Table(new AutoFilter { Reference = "A1:C4" },
                new TableColumns(new TableColumn { Id = 1, Name = "Region" }, new TableColumn { Id = 2, Name = "Q1" }, new TableColumn { Id = 3, Name = "Q2" }) { Count = 3 },
                new TableStyleInfo { Name = "TableStyleMedium2", ShowRowStripes = true })
            { Id = 1, Name = "SalesTable", DisplayName = "SalesTable", Reference = "A1:C4" };
            // The part Id is the relationship id from the sheet to the table part; appending here
            // places tableParts after the sheetData and mergeCells that AddSheet already added.
            sales.Worksheet.Append(new TableParts(new TablePart { Id = sales.GetIdOfPart(table) }) { Count = 1 });
            AddSheet(workbook, "Scratch", SheetStateValues.Hidden, null, "A1", "scratch");
            AddSheet(workbook, "Notes", null, "A1:C1", "A1", "Notes");
        }
        stream.Position = 0;
        return stream;
    }

    /// <summary>
    /// A theme with a full colour scheme, major and minor fonts, and empty format style lists.
    /// </summary>
    public const string Theme = "<a:theme xmlns:a=\"http://schemas.openxmlformats.org/drawingml/2006/main\" name=\"T\"><a:themeElements><a:clrScheme name=\"T\">"
        + "<a:dk1><a:srgbClr val=\"000000\"/></a:dk1><a:lt1><a:srgbClr val=\"FFFFFF\"/></a:lt1><a:dk2><a:srgbClr val=\"1F497D\"/></a:dk2><a:lt2><a:srgbClr val=\"EEECE1\"/></a:lt2>"
        + "<a:accent1><a:srgbClr val=\"4F81BD\"/></a:accent1><a:accent2><a:srgbClr val=\"C0504D\"/></a:accent2><a:accent3><a:srgbClr val=\"9BBB59\"/></a:accent3><a:accent4><a:srgbClr val=\"8064A2\"/></a:accent4>"
        + "<a:accent5><a:srgbClr val=\"4BACC6\"/></a:accent5><a:accent6><a:srgbClr val=\"F79646\"/></a:accent6><a:hlink><a:srgbClr val=\"0000FF\"/></a:hlink><a:folHlink><a:srgbClr val=\"800080\"/></a:folHlink>"
        + "</a:clrScheme><a:fontScheme name=\"T\"><a:majorFont><a:latin typeface=\"Cambria\"/><a:ea typeface=\"\"/><a:cs typeface=\"\"/></a:majorFont><a:minorFont><a:latin typeface=\"Calibri\"/><a:ea typeface=\"\"/><a:cs typeface=\"\"/></a:minorFont></a:fontScheme>"
        + "<a:fmtScheme name=\"T\"><a:fillStyleLst/><a:lnStyleLst/><a:effectStyleLst/><a:bgFillStyleLst/></a:fmtScheme></a:themeElements></a:theme>";

    /// <summary>
    /// The theme above, and styles whose second cell format has a red left border, a dashed
    /// bottom border and a solid yellow fill.
    /// </summary>
    static void AddStyles(WorkbookPart workbook)
    {
        using (var theme = new MemoryStream(System.Text.Encoding.UTF8.GetBytes(Theme)))
            workbook.AddNewPart<ThemePart>().FeedData(theme);
        // Index 0 of each list is a default entry; cell format 1 points at fill 2 and border 1,
        // and the bottom border's colour is theme index 4 lightened by tint 0.4.
        workbook.AddNewPart<WorkbookStylesPart>().Stylesheet = new Stylesheet(
            new Fonts(new Font()),
            new Fills(new Fill(new PatternFill { PatternType = PatternValues.None }), new Fill(new PatternFill { PatternType = PatternValues.Gray125 }),
                new Fill(new PatternFill(new ForegroundColor { Rgb = "FFFFFF00" }) { PatternType = PatternValues.Solid })),
            new Borders(new Border(), new Border(new LeftBorder(new Color { Rgb = "FFFF0000" }) { Style = BorderStyleValues.Thin }, new RightBorder(), new TopBorder(),
                new BottomBorder(new Color { Theme = 4, Tint = 0.4 }) { Style = BorderStyleValues.Dashed }, new DiagonalBorder())),
            new CellFormats(new CellFormat(), new CellFormat { FillId = 2, BorderId = 1 }));
    }

    /// <summary>
    /// The cells array alternates reference and value; an odd length throws on cells[i + 1]. The
    /// row number is parsed from everything after the first character, so "B2" gives 2 and
    /// references need a one-letter column. Cells must come grouped by row in order, since only the
    /// last row is checked: a later return to an earlier row would append a second Row with the
    /// same index.
    /// </summary>
    static WorksheetPart AddSheet(WorkbookPart workbook, string name, SheetStateValues? state, string merged, params string[] cells)
    {
        var part = workbook.AddNewPart<WorksheetPart>();
        var data = new SheetData();
        for (int i = 0; i < cells.Length; i += 2)
        {
            uint index = uint.Parse(cells[i].Substring(1));
            Row row = data.Elements<Row>().LastOrDefault();
            if (row == null || row.RowIndex.Value != index)
                data.Append(row = new Row { RowIndex = index });
            // Every value, including numbers like "10", is stored as a string cell; only B2 gets
            // StyleIndex 1, the bordered and filled format.
            row.Append(new Cell { CellReference = cells[i], DataType = CellValues.String, CellValue = new CellValue(cells[i + 1]), StyleIndex = cells[i] == "B2" ? 1u : 0u });
        }
        part.Worksheet = new Worksheet(data);
        // A null range leaves the sheet without a mergeCells element.
        if (merged != null)
            part.Worksheet.Append(new MergeCells(new MergeCell { Reference = merged }));
        var sheets = workbook.Workbook.Sheets;
        // Ids follow append order: Sales 1, Scratch 2, Notes 3.
        var sheet = new Sheet { Name = name, SheetId = (uint)sheets.ChildElements.Count + 1, Id = workbook.GetIdOfPart(part) };
        // A null state leaves the attribute out, so the sheet stays visible.
        if (state != null)
            sheet.State = state;
        sheets.Append(sheet);
        return part;
    }
}
