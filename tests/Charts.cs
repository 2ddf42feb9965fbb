/*
 * Builds DrawingML chart XML as strings and writes it into a chart part. Series returns one c:ser
 * element, which the caller places inside a chart-type element of the plot area. Part wraps that
 * plot area in a chart space with a title, or none, and feeds it into a new chart part of a fresh
 * spreadsheet package created on the given stream.
 */
using System.IO;
using System.Linq;
using System.Text;
using DocumentFormat.OpenXml;
using DocumentFormat.OpenXml.Packaging;

/// <summary>
/// Chart parts for the tests, in a workbook of their own: a chart space around the plot area XML,
/// and series built from categories and values.
/// </summary>
static class Charts
{
    public const string Namespaces = "xmlns:c=\"http://schemas.openxmlformats.org/drawingml/2006/chart\" xmlns:a=\"http://schemas.openxmlformats.org/drawingml/2006/main\"";

    public static string Series(int index, double[] values, string extra = "", double[] xValues = null)
    {
        string points = string.Concat(values.Select((v, i) => $"<c:pt idx=\"{i}\"><c:v>{v}</c:v></c:pt>"));
        // Without x values, the series gets literal text categories C1, C2 and so on, one per
        // value, and its values go under c:val. With x values, those form a numeric c:xVal list
        // and the values go under c:yVal.
        string categories = xValues == null
            ? "<c:cat><c:strLit><c:ptCount val=\"" + values.Length + "\"/>" + string.Concat(values.Select((v, i) => $"<c:pt idx=\"{i}\"><c:v>C{i + 1}</c:v></c:pt>")) + "</c:strLit></c:cat>"
            : "<c:xVal><c:numLit><c:ptCount val=\"" + xValues.Length + "\"/>" + string.Concat(xValues.Select((v, i) => $"<c:pt idx=\"{i}\"><c:v>{v}</c:v></c:pt>")) + "</c:numLit></c:xVal>";
        string valueTag = xValues == null ? "val" : "yVal";
        // The extra XML lands after the index and order and before the categories.
        return $"<c:ser><c:idx val=\"{index}\"/><c:order val=\"{index}\"/>{extra}{categories}<c:{valueTag}><c:numLit><c:ptCount val=\"{values.Length}\"/>{points}</c:numLit></c:{valueTag}></c:ser>";
    }

    public static ChartPart Part(Stream stream, string plotArea, string title = null)
    {
        var document = SpreadsheetDocument.Create(stream, SpreadsheetDocumentType.Workbook);
        var workbook = document.AddWorkbookPart();
        workbook.Workbook = new DocumentFormat.OpenXml.Spreadsheet.Workbook();
        var sheet = workbook.AddNewPart<WorksheetPart>();
        // The chart hangs from a drawings part of a worksheet part, and the workbook itself is
        // left empty.
        var part = sheet.AddNewPart<DrawingsPart>().AddNewPart<ChartPart>();
        string titleXml = title == null ? "<c:autoTitleDeleted val=\"1\"/>" : $"<c:title><c:tx><c:rich><a:bodyPr/><a:p><a:r><a:t>{title}</a:t></a:r></a:p></c:rich></c:tx></c:title>";
        string xml = $"<c:chartSpace {Namespaces}><c:chart>{titleXml}<c:plotArea><c:layout/>{plotArea}</c:plotArea></c:chart></c:chartSpace>";
        using (var data = new MemoryStream(Encoding.UTF8.GetBytes(xml)))
            part.FeedData(data);
        return part;
    }
}
