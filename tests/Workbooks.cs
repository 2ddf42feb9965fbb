using System.IO;
using DocumentFormat.OpenXml;
using DocumentFormat.OpenXml.Packaging;
using DocumentFormat.OpenXml.Spreadsheet;

/// <summary>
/// Small workbooks for the tests: "Sales" with a table on A1:C4 and E1:F2 merged, a hidden
/// "Scratch", and "Notes" with A1:C1 merged.
/// </summary>
static class Workbooks
{
    public static MemoryStream Sales(string title = "Quarterly sales")
    {
        var stream = new MemoryStream();
        using (var document = SpreadsheetDocument.Create(stream, SpreadsheetDocumentType.Workbook))
        {
            document.PackageProperties.Title = title;
            document.PackageProperties.Creator = "Ana Lima";
            var workbook = document.AddWorkbookPart();
            workbook.Workbook = new Workbook(new Sheets());
            WorksheetPart sales = AddSheet(workbook, "Sales", null, "E1:F2", "A1", "Region", "B1", "Q1", "C1", "Q2", "A2", "North", "B2", "10", "C2", "12");
            var table = sales.AddNewPart<TableDefinitionPart>();
            table.Table = new Table(new AutoFilter { Reference = "A1:C4" },
                new TableColumns(new TableColumn { Id = 1, Name = "Region" }, new TableColumn { Id = 2, Name = "Q1" }, new TableColumn { Id = 3, Name = "Q2" }) { Count = 3 },
                new TableStyleInfo { Name = "TableStyleMedium2", ShowRowStripes = true })
            { Id = 1, Name = "SalesTable", DisplayName = "SalesTable", Reference = "A1:C4" };
            sales.Worksheet.Append(new TableParts(new TablePart { Id = sales.GetIdOfPart(table) }) { Count = 1 });
            AddSheet(workbook, "Scratch", SheetStateValues.Hidden, null, "A1", "scratch");
            AddSheet(workbook, "Notes", null, "A1:C1", "A1", "Notes");
        }
        stream.Position = 0;
        return stream;
    }

    static WorksheetPart AddSheet(WorkbookPart workbook, string name, SheetStateValues? state, string merged, params string[] cells)
    {
        var part = workbook.AddNewPart<WorksheetPart>();
        var data = new SheetData();
        for (int i = 0; i < cells.Length; i += 2)
            data.Append(new Row(new Cell { CellReference = cells[i], DataType = CellValues.String, CellValue = new CellValue(cells[i + 1]) }));
        part.Worksheet = new Worksheet(data);
        if (merged != null)
            part.Worksheet.Append(new MergeCells(new MergeCell { Reference = merged }));
        var sheets = workbook.Workbook.Sheets;
        var sheet = new Sheet { Name = name, SheetId = (uint)sheets.ChildElements.Count + 1, Id = workbook.GetIdOfPart(part) };
        if (state != null)
            sheet.State = state;
        sheets.Append(sheet);
        return part;
    }
}
