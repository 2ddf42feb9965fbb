extern alias Docx;
using System.Linq;
using System.Text.RegularExpressions;
using DocumentFormat.OpenXml.Packaging;
using DocumentFormat.OpenXml.Wordprocessing;
using Docx::DocxWindows;
using Xunit;
using DocxModule = Docx::Module1;

public unsafe class DocxTableTests
{
    const string Borders = "<w:tblBorders><w:top w:val=\"single\" w:sz=\"8\"/><w:left w:val=\"single\" w:sz=\"8\"/><w:bottom w:val=\"single\" w:sz=\"8\"/><w:right w:val=\"single\" w:sz=\"8\"/><w:insideH w:val=\"single\" w:sz=\"8\"/><w:insideV w:val=\"single\" w:sz=\"8\"/></w:tblBorders>";

    static string Row(string properties, params string[] cells) => $"<w:tr>{(properties.Length > 0 ? "<w:trPr>" + properties + "</w:trPr>" : "")}" + string.Concat(cells.Select(c => "<w:tc>" + c + "</w:tc>")) + "</w:tr>";

    static string Table(string grid, params string[] rows) => "<w:tbl><w:tblPr><w:tblW w:w=\"0\" w:type=\"auto\"/>" + Borders + "</w:tblPr>" + grid + string.Concat(rows) + "</w:tbl>";

    const string Grid = "<w:tblGrid><w:gridCol w:w=\"2880\"/><w:gridCol w:w=\"4320\"/></w:tblGrid>";

    /// <summary>The module's measuring of the document's first table (agp), after its info pass.</summary>
    static (DocxTableHeight height, DocxTblPr properties, double total, DocxInfo docxInfo) Measure(WordprocessingDocument document)
    {
        DocxInfo docxInfo = DocxCommand.Load(document);
        Assert.Equal(1, DocxModule.RunInfoPass(docxInfo));
        Table table = document.MainDocumentPart.Document.Body.Descendants<Table>().First();
        var properties = new DocxTblPr();
        DocxModule.initDocxTblPr(properties);
        var height = new DocxTableHeight();
        int error = 0;
        double total = DocxModule.agp(docxInfo, height, properties, table.FirstChild, 0, false, 0, table.ChildElements.Count, 0, -1, &error);
        Assert.Equal(0, error);
        return (height, properties, total, docxInfo);
    }

    /// <summary>What the render pass draws on page 1, each call's pen colour and place.</summary>
    static System.Collections.Generic.List<string> Drawn(string body)
    {
        return DocxDrawingTests.Rendered(body).Select(c => Regex.Replace(c, " (colour|font|width) .*| pen (#\\w+).*", " $2").Trim()).ToList();
    }

    [Fact]
    public void AFloatingTableStandsAtItsPositionAndARightToLeftOneIsMirrored()
    {
        string table(string properties) => Table(Grid, Row("", Documents.Paragraph("A"), Documents.Paragraph("B"))).Replace("<w:tblPr>", "<w:tblPr>" + properties);
        var calls = Drawn(table("<w:tblpPr w:vertAnchor=\"page\" w:horzAnchor=\"page\" w:tblpX=\"2880\" w:tblpY=\"4320\"/>") + table("<w:bidiVisual/>"));
        // 2 and 3 inches from the page's edges, below the top border; the second table (below the
        // first's room) stands at the right of the text area, its first cell on its right.
        Assert.Equal("text \"A\" in (192,289.33) 7.33x17", calls[0]);
        Assert.Contains("text \"A\" in (528,117) 7.33x17", calls);
        Assert.Contains("text \"B\" in (240,117) 7.33x17", calls);
    }

    [Fact]
    public void AVerticallyMergedCellSpansItsRowsAndIsDrawnOnce()
    {
        string merged = "<w:tcPr><w:vMerge w:val=\"restart\"/></w:tcPr><w:p><w:r>" + string.Join("<w:br/>", Enumerable.Range(1, 5).Select(i => $"<w:t>m{i}</w:t>")) + "</w:r></w:p>";
        string below = "<w:tcPr><w:vMerge/></w:tcPr><w:p/>";
        using (var stream = Documents.Layout(Table(Grid, Row("", merged, Documents.Paragraph("a")), Row("", below, Documents.Paragraph("b")), Row("", below, Documents.Paragraph("c")))))
        using (var document = WordprocessingDocument.Open(stream, false))
        {
            var (height, _, total, _) = Measure(document);
            double border = 8 / 8.0 / 72 * 96;
            // Five lines are more than the rows need for their own cells: the last row takes the rest.
            Assert.Equal(System.Math.Round(5 * 17 + 2 * border, 2), System.Math.Round(total, 2));
            Assert.Equal(System.Math.Round(17 + 2 * border, 2), System.Math.Round(height.rows[0].rowHeight, 2));
        }
        var calls = Drawn(Table(Grid, Row("", merged, Documents.Paragraph("a")), Row("", below, Documents.Paragraph("b")), Row("", below, Documents.Paragraph("c"))));
        Assert.Single(calls, c => c == "line (96,96)-(96,183.67) #000000");
        Assert.Equal(5, calls.Count(c => c.StartsWith("text \"m")));
        // Each edge is drawn once: the merged cell's four, then the other cells' sides that no cell
        // before or above them draws.
        Assert.Equal(4 + 3 + 2 + 2, calls.Count(c => c.StartsWith("line")));
    }

    [Fact]
    public void ANestedTableIsDrawnInItsCellAndACellsOwnBorderWinsOverTheTables()
    {
        string inner = Table("<w:tblGrid><w:gridCol w:w=\"1440\"/></w:tblGrid>", Row("", Documents.Paragraph("In")));
        string red = "<w:tcPr><w:tcBorders><w:left w:val=\"single\" w:sz=\"8\" w:color=\"FF0000\"/><w:bottom w:val=\"single\" w:sz=\"8\" w:color=\"FF0000\"/></w:tcBorders></w:tcPr>" + Documents.Paragraph("Red");
        var calls = Drawn(Table(Grid, Row("", Documents.Paragraph("Outer") + inner + Documents.Paragraph("After inner"), red), Row("", Documents.Paragraph("a"), Documents.Paragraph("b"))));
        Assert.Contains("text \"In\" in (96,115.67) 14.67x17", calls);
        Assert.Contains("line (96,114.33)-(192,114.33) #000000", calls);
        // The text after the inner table starts where its cell's text does.
        Assert.Contains(calls, c => c.StartsWith("text \"After inner\" in (96,"));
        // The red left and bottom borders win on the edges the cell shares with its neighbours: the
        // first cell's right and the lower cell's top are red too, not the table's black.
        Assert.Contains("line (288,96)-(288,152.33) #FF0000", calls);
        Assert.DoesNotContain("line (288,96)-(288,152.33) #000000", calls);
        Assert.Single(calls, c => c == "line (288,152.33)-(576,152.33) #FF0000");
        Assert.DoesNotContain("line (288,152.33)-(576,152.33) #000000", calls);
    }

    /// <summary>The horizontal lines drawn at the y of the first line drawn in colour, and that colour's lines.</summary>
    static (System.Collections.Generic.List<string> atY, System.Collections.Generic.List<string> coloured) Edge(System.Collections.Generic.List<string> calls, string colour)
    {
        var coloured = calls.Where(c => c.EndsWith(colour)).ToList();
        string y = Regex.Match(coloured[0], ",([\\d.]+)\\)").Groups[1].Value;
        return (calls.Where(c => Regex.IsMatch(c, $"^line \\(\\d+,{Regex.Escape(y)}\\)-\\(\\d+,{Regex.Escape(y)}\\)")).ToList(), coloured);
    }

    [Fact]
    public void AnEdgeTwoCellsShareIsDrawnOnceWithTheBorderThatOneOfThemGivesIt()
    {
        string grid = "<w:tblGrid><w:gridCol w:w=\"1920\"/><w:gridCol w:w=\"1920\"/><w:gridCol w:w=\"1920\"/></w:tblGrid>";
        string own(string sides, string text) => "<w:tcPr>" + sides.Replace("/>", " w:sz=\"12\"/>") + "</w:tcPr>" + Documents.Paragraph(text);
        string red(string side) => $"<w:tcBorders><w:{side} w:val=\"single\" w:color=\"FF0000\"/></w:tcBorders>";
        string plain(string text) => Documents.Paragraph(text);
        // A double border on an edge that B2 shares below and on its right: two lines each.
        string doubled = own("<w:tcBorders><w:bottom w:val=\"double\" w:color=\"00FF00\"/><w:right w:val=\"double\" w:color=\"00FF00\"/></w:tcBorders>", "B2");
        string[] rows = { Row("", plain("A1"), plain("B1"), plain("C1")), Row("", plain("A2"), doubled, plain("C2")), Row("", plain("A3"), plain("B3"), plain("C3")) };
        Assert.Equal(4, Drawn(Table(grid, rows)).Count(c => c.EndsWith("#00FF00")));
        // Right to left, B2's own left is the edge it shares with A2 on its right; the table's edge keeps its border.
        rows[1] = Row("", plain("A2"), own("<w:tcBorders><w:left w:val=\"single\" w:color=\"0000FF\"/></w:tcBorders>", "B2"), plain("C2"));
        var blue = Drawn(Table(grid, rows).Replace("<w:tblPr>", "<w:tblPr><w:bidiVisual/>")).Where(c => c.EndsWith("#0000FF")).ToList();
        Assert.Single(blue);
        Assert.StartsWith("line (592,", blue[0]);
        // Cells that span: a spanning cell's own bottom over the two cells below it, a cell's own
        // bottom over the spanning cell below it, a merged cell's own right beside a later row's cell.
        var (atY, coloured) = Edge(Drawn(Table(grid, Row("", own("<w:gridSpan w:val=\"2\"/>" + red("bottom"), "A1"), plain("C1")), Row("", plain("A2"), plain("B2"), plain("C2")))), "#FF0000");
        Assert.Equal(new[] { "line (96,{0})-(352,{0}) #FF0000", "line (352,{0})-(480,{0}) #000000" }.Select(l => l.Replace("{0}", Regex.Match(coloured[0], ",([\\d.]+)\\)").Groups[1].Value)), atY);
        (atY, coloured) = Edge(Drawn(Table(grid, Row("", plain("A1"), own(red("bottom"), "B1"), plain("C1")), Row("", own("<w:gridSpan w:val=\"2\"/>", "A2"), plain("C2")))), "#FF0000");
        Assert.Equal(new[] { "#000000", "#FF0000", "#000000" }, atY.Select(c => c.Substring(c.Length - 7)));
        var merged = Drawn(Table(grid, Row("", own("<w:vMerge w:val=\"restart\"/>" + red("right"), "A1"), plain("B1"), plain("C1")), Row("", own("<w:vMerge/>", ""), plain("B2"), plain("C2"))));
        Assert.Single(merged, c => c.StartsWith("line (224,") && c.EndsWith("#FF0000"));
        Assert.DoesNotContain(merged, c => Regex.IsMatch(c, "^line \\(224,[\\d.]+\\)-\\(224,.*#000000"));
    }

    [Fact]
    public void AVerticalMergeThatThePageEndCutsIsSplitThereAndEndsOnTheTablesBottomBorder()
    {
        string merged = "<w:tcPr><w:vMerge w:val=\"restart\"/></w:tcPr>" + Documents.Paragraph("M"), below = "<w:tcPr><w:vMerge/></w:tcPr><w:p/>";
        string[] rows = Enumerable.Range(1, 50).Select(i => Row("", i == 43 ? merged : i > 43 && i <= 47 ? below : Documents.Paragraph("A" + i), Documents.Paragraph("B" + i))).ToArray();
        using (var stream = Documents.Layout(Table(Grid, rows)))
        using (var document = WordprocessingDocument.Open(stream, false))
        {
            DocxInfo docxInfo = DocxCommand.Load(document);
            Assert.Equal(1, DocxModule.RunInfoPass(docxInfo));
            var texts = new System.Collections.Generic.List<string>[2];
            for (int page = 1; page <= 2; page++)
            {
                docxInfo.engineDispatch->Calls.Clear();
                Assert.Equal(1, DocxModule.RunRenderPass(docxInfo, page));
                texts[page - 1] = docxInfo.engineDispatch->Calls.Select(c => Regex.Match(c, "^text \"(B.*)\" in").Groups[1].Value).Where(t => t.Length > 0).ToList();
                // Nothing is drawn below the text area: the merged cell ends at the page end.
                Assert.All(docxInfo.engineDispatch->Calls.Where(c => c.StartsWith("line")), c => Assert.All(Regex.Matches(c, ",([\\d.]+)\\)").Cast<Match>(), m => Assert.InRange(double.Parse(m.Groups[1].Value, System.Globalization.CultureInfo.InvariantCulture), 96, 960)));
            }
            Assert.Equal(Enumerable.Range(1, 50).Select(i => "B" + i), texts[0].Concat(texts[1]));
            Assert.Contains(texts[1][0], new[] { "B44", "B45", "B46", "B47", "B48" });
        }
        // A merge that reaches the last row takes the table's bottom border, not its inside one.
        string table = Table(Grid, Row("", Documents.Paragraph("a"), Documents.Paragraph("b")), Row("", merged, Documents.Paragraph("c")), Row("", below, Documents.Paragraph("d")))
            .Replace("<w:bottom w:val=\"single\" w:sz=\"8\"/>", "<w:bottom w:val=\"single\" w:sz=\"8\" w:color=\"0000FF\"/>");
        Assert.Equal(2, Drawn(table).Count(c => c.StartsWith("line (") && c.EndsWith("#0000FF") && Regex.IsMatch(c, "^line \\(\\d+,([\\d.]+)\\)-\\(\\d+,\\1\\)")));
    }

    [Fact]
    public void AMergedCellThatThePageEndCutsGoesOnInItsBoxOnTheNextPage()
    {
        string merged = "<w:tcPr><w:vMerge w:val=\"restart\"/></w:tcPr><w:p><w:r>" + string.Join("<w:br/>", Enumerable.Range(1, 12).Select(i => $"<w:t>m{i}</w:t>")) + "</w:r></w:p>";
        string[] rows = Enumerable.Range(1, 50).Select(i => Row("", i == 40 ? merged : i > 40 ? "<w:tcPr><w:vMerge/></w:tcPr><w:p/>" : Documents.Paragraph("A" + i), Documents.Paragraph("B" + i))).ToArray();
        string table = Table(Grid, rows).Replace("<w:bottom w:val=\"single\" w:sz=\"8\"/>", "<w:bottom w:val=\"single\" w:sz=\"8\" w:color=\"0000FF\"/>");
        using (var stream = Documents.Layout(table))
        using (var document = WordprocessingDocument.Open(stream, false))
        {
            DocxInfo docxInfo = DocxCommand.Load(document);
            Assert.Equal(1, DocxModule.RunInfoPass(docxInfo));
            var lines = new System.Collections.Generic.List<string>[2];
            var blue = new int[2];
            for (int page = 1; page <= 2; page++)
            {
                docxInfo.engineDispatch->Calls.Clear();
                Assert.Equal(1, DocxModule.RunRenderPass(docxInfo, page));
                var calls = docxInfo.engineDispatch->Calls;
                lines[page - 1] = calls.Select(c => Regex.Match(c, "^text \"(m\\d+)\" in \\(\\d+,([\\d.]+)")).Where(m => m.Success).Select(m => m.Groups[1].Value).ToList();
                // Nothing of the merged cell is drawn below the text area.
                Assert.All(calls.Where(c => c.StartsWith("text \"m")), c => Assert.InRange(double.Parse(Regex.Match(c, ",([\\d.]+)\\)").Groups[1].Value, System.Globalization.CultureInfo.InvariantCulture), 96, 960 - 17));
                blue[page - 1] = calls.Count(c => c.StartsWith("line (96,") && c.Contains("#0000FF"));
            }
            // Each line once, those that page 1 cannot hold at the top of the box on page 2.
            Assert.Equal(Enumerable.Range(1, 12).Select(i => "m" + i), lines[0].Concat(lines[1]));
            Assert.NotEmpty(lines[0]);
            Assert.NotEmpty(lines[1]);
            // The table's bottom border closes the merge where it really ends, on page 2 only.
            Assert.Equal(new[] { 0, 1 }, blue);
        }
    }

    [Fact]
    public void AMergeThatThePageEndCutsGrowsOnTheNextPageToHoldItsLines()
    {
        string merged = "<w:tcPr><w:vMerge w:val=\"restart\"/></w:tcPr>" + string.Concat(Enumerable.Range(1, 10).Select(i => Documents.Paragraph("L" + i)));
        string[] rows = Enumerable.Range(1, 50).Select(i => Row("", i == 40 ? merged : i > 40 && i <= 47 ? "<w:tcPr><w:vMerge/></w:tcPr><w:p/>" : Documents.Paragraph("A" + i), Documents.Paragraph("B" + i))).ToArray();
        var (_, drawn, _) = DocxLayoutTests.Layout(Table(Grid, rows));
        double border = 8 / 8.0 / 72 * 96, last = drawn[1].Single(line => line.text == "L10").y;
        // The box holds its last line above its bottom border; the next row starts below that.
        Assert.Equal(System.Math.Round(last + 17 + 2 * border, 2), drawn[1].Single(line => line.text == "A48").y);
    }

    [Fact]
    public void AMergeKeepsItsOwnSidesDownItsBoxAndARowsOwnTopWinsUnderARepeatedHeader()
    {
        string grid = "<w:tblGrid><w:gridCol w:w=\"1920\"/><w:gridCol w:w=\"1920\"/><w:gridCol w:w=\"1920\"/></w:tblGrid>";
        string sides = "<w:tcBorders><w:left w:val=\"single\" w:sz=\"12\" w:color=\"FF0000\"/><w:right w:val=\"single\" w:sz=\"12\" w:color=\"00FF00\"/></w:tcBorders>";
        string cell(int i, int first, int last, string text) => i == first ? "<w:tcPr><w:vMerge w:val=\"restart\"/>" + sides + "</w:tcPr>" + Documents.Paragraph(text) : i > first && i <= last ? "<w:tcPr><w:vMerge/></w:tcPr><w:p/>" : Documents.Paragraph(text);
        // The merge's left, where the cells before it meet it, is red all down its box, each part once.
        var calls = Drawn(Table(grid, Enumerable.Range(1, 3).Select(i => Row("", Documents.Paragraph("A" + i), cell(i, 1, 3, "B" + i), Documents.Paragraph("C" + i))).ToArray()));
        var left = calls.Where(c => c.StartsWith("line (224,") && !c.Contains("-(352,")).ToList();
        Assert.Equal(3, left.Count);
        Assert.All(left, c => Assert.EndsWith("#FF0000", c));
        Assert.Single(calls, c => c.StartsWith("line (352,") && !c.Contains("-(480,"));
        // A merge that the page end cuts keeps its sides in its box on page 2; there the first row's
        // own top (B) wins over the repeated header's bottom.
        string top = "<w:tcPr><w:tcBorders><w:top w:val=\"single\" w:sz=\"12\" w:color=\"0000FF\"/></w:tcBorders></w:tcPr>";
        var (_, _, pages) = DocxLayoutTests.Layout(Table(grid, Enumerable.Range(1, 60).Select(i => Row(i == 1 ? "<w:tblHeader/>" : "", cell(i, 40, 47, "A" + i), (i == 44 ? top : "") + Documents.Paragraph("B" + i), Documents.Paragraph("C" + i))).ToArray()));
        var page2 = pages[1].Select(c => Regex.Replace(c, " (colour|font|width) .*| pen (#\\w+).*", " $2").Trim()).ToList();
        Assert.Equal(new[] { "#000000", "#0000FF", "#000000" }, Edge(page2, "#0000FF").atY.Select(c => c.Substring(c.Length - 7)));
        var green = page2.Where(c => c.EndsWith("#00FF00")).ToList();
        Assert.NotEmpty(green);
        Assert.All(green, c => Assert.StartsWith("line (224,", c));
        // No black line at its side within the box.
        double y(string c, int n) => double.Parse(Regex.Matches(c, ",([\\d.]+)\\)")[n].Groups[1].Value, System.Globalization.CultureInfo.InvariantCulture);
        Assert.All(page2.Where(c => Regex.IsMatch(c, "^line \\(224,[\\d.]+\\)-\\(224,.*#000000")), c => Assert.True(y(c, 0) >= green.Max(g => y(g, 1)) || y(c, 1) <= green.Min(g => y(g, 0))));
    }

    [Fact]
    public void ANoteInARowThatThePageEndSplitsGoesWithThePartThatHoldsItsLine()
    {
        string note(string text, int id) => $"<w:p><w:r><w:t>{text}</w:t></w:r><w:r><w:footnoteReference w:id=\"{id}\"/></w:r></w:p>";
        string grid = "<w:tblGrid><w:gridCol w:w=\"4320\"/></w:tblGrid>";
        string table(int noted) => Documents.Paragraph("P1") + Table(grid, Enumerable.Range(1, 80).Select(i => Row("", i == noted ? note("Row " + i, 1) : Documents.Paragraph("Row " + i))).ToArray());
        // The reference is in the row whose line starts page 2 (the page before keeps its top border):
        // the note and its separator are on page 2 only, below its rows.
        int first = int.Parse(DocxLayoutTests.Layout(table(0)).drawn[1][0].text.Substring(4));
        var (_, drawn, calls) = DocxLayoutTests.Layout(table(first));
        Assert.DoesNotContain(calls[0], c => c.Contains("-(288,"));
        Assert.Equal("Row " + first, drawn[1][0].text);
        Assert.Contains("line (96,934.5)-(288,934.5) pen #000000 width 1 style 0", calls[1]);
        Assert.Contains(("One line", 943d), drawn[1]);
        Assert.All(drawn[1].Where(line => line.text.StartsWith("Row")), line => Assert.InRange(line.y, 96, 943 - 17 - 17));
        // Rows of two lines, without borders: row 24's second line, which holds the second note, goes on to page 2 with it.
        string rows = Table(grid, Enumerable.Range(1, 30).Select(i => Row("", (i == 5 ? note($"Row {i} a", 1) : Documents.Paragraph($"Row {i} a")) + (i == 24 ? note($"Row {i} b", 2) : Documents.Paragraph($"Row {i} b")))).ToArray());
        (_, drawn, calls) = DocxLayoutTests.Layout(Documents.Paragraph("P1") + rows.Replace(Borders, ""));
        Assert.Equal(("Row 24 a", 895d), drawn[0].Last(line => line.text.StartsWith("Row")));
        Assert.Contains(("One line", 943d), drawn[0]);
        Assert.Contains("line (96,934.5)-(288,934.5) pen #000000 width 1 style 0", calls[0]);
        Assert.Equal(("Row 24 b", 96d), drawn[1][0]);
        Assert.Equal(new[] { ("First", 926d), ("Second", 943d) }, drawn[1].Where(line => line.text == "First" || line.text == "Second"));
        Assert.Contains("line (96,917.5)-(288,917.5) pen #000000 width 1 style 0", calls[1]);
    }

    [Fact]
    public void APercentWidthIsAShareOfTheTextWidth()
    {
        foreach (var (width, expected) in new[] { (5000, 624d), (2500, 312d) })
        {
            using (var stream = Documents.Layout(Table("", Row("", Documents.Paragraph("a b"), Documents.Paragraph("c"))).Replace("<w:tblW w:w=\"0\" w:type=\"auto\"/>", $"<w:tblW w:w=\"{width}\" w:type=\"pct\"/>")))
            using (var document = WordprocessingDocument.Open(stream, false))
            {
                var (_, properties, _, _) = Measure(document);
                Assert.Equal(expected, properties.tableWidth, 6);
            }
        }
        // A right-to-left one stands within the text area.
        var calls = Drawn(Table("", Row("", Documents.Paragraph("a b"), Documents.Paragraph("c"))).Replace("<w:tblW w:w=\"0\" w:type=\"auto\"/>", "<w:bidiVisual/><w:tblW w:w=\"5000\" w:type=\"pct\"/>"));
        Assert.All(calls.Where(c => c.StartsWith("line")), c => Assert.Matches("^line \\((9[6-9]|[1-6]\\d\\d|7[01]\\d|720)[,.]", c));
    }

    [Fact]
    public void ANestedPercentWidthIsAShareOfItsCell()
    {
        foreach (var (width, middle) in new[] { (5000, 296), (2500, 196) })
        {
            string cell = "<w:tcPr><w:tcW w:w=\"1440\" w:type=\"dxa\"/></w:tcPr>" + Documents.Paragraph("in");
            string inner = $"<w:tbl><w:tblPr><w:tblW w:w=\"{width}\" w:type=\"pct\"/><w:tblLayout w:type=\"fixed\"/>" + Borders + "</w:tblPr>" + Row("", cell, cell) + "</w:tbl>";
            var calls = Drawn(Table("<w:tblGrid><w:gridCol w:w=\"6000\"/><w:gridCol w:w=\"3360\"/></w:tblGrid>", Row("", inner + "<w:p/>", Documents.Paragraph("right"))));
            // The inner table's two columns share the 400 px that its cell gives its content.
            Assert.Contains($"text \"in\" in ({middle},", string.Join("\n", calls));
        }
    }

    [Fact]
    public void RowsTakeTheirHeightByRuleAndTheTableIsAsHighAsItsRows()
    {
        using (var stream = Documents.Layout(Table(Grid,
            Row("<w:trHeight w:val=\"900\" w:hRule=\"exact\"/>", Documents.Paragraph("Exact"), Documents.Paragraph("x")),
            Row("<w:trHeight w:val=\"900\"/>", Documents.Paragraph("At least"), Documents.Paragraph("x")),
            Row("", Documents.Paragraph("Auto"), Documents.Paragraph("One") + Documents.Paragraph("Two")))))
        using (var document = WordprocessingDocument.Open(stream, false))
        {
            var (height, properties, total, _) = Measure(document);
            double border = 8 / 8.0 / 72 * 96;
            Assert.Equal(new[] { 60, 60, System.Math.Round(2 * 17 + border * 2, 2) }, height.rows.Select(r => System.Math.Round(r.rowHeight, 2)));
            Assert.Equal(height.rows.Sum(r => r.rowHeight), total, 6);
            Assert.Equal((192d, 288d), (height.rows[0].cells[0].cellWidth, height.rows[0].cells[1].cellWidth));
        }
    }

    [Fact]
    public void ATableWithoutAGridTakesItsColumnsFromItsContent()
    {
        using (var stream = Documents.Layout(Table("", Row("", Documents.Paragraph("a"), Documents.Paragraph("a much longer text in the second column")))))
        using (var document = WordprocessingDocument.Open(stream, false))
        {
            var (_, properties, _, _) = Measure(document);
            Assert.Equal(2, properties.gridColumnCount);
            Assert.True(properties.gridColumn[1] > 3 * properties.gridColumn[0]);
            Assert.InRange(properties.gridColumn[0] + properties.gridColumn[1], 500, 624);
        }
        // A fixed table whose cells give no widths shares its own width evenly.
        string fixedTable = "<w:tbl><w:tblPr><w:tblW w:w=\"6000\" w:type=\"dxa\"/><w:tblLayout w:type=\"fixed\"/></w:tblPr>" + Row("", Documents.Paragraph("a"), Documents.Paragraph("b")) + "</w:tbl>";
        using (var stream = Documents.Layout(fixedTable))
        using (var document = WordprocessingDocument.Open(stream, false))
        {
            var (_, properties, _, _) = Measure(document);
            Assert.Equal(new[] { 200d, 200d }, properties.gridColumn.Take(2));
        }
    }

    [Fact]
    public void ANestedTableIsMeasuredIntoItsCell()
    {
        string inner = Table("<w:tblGrid><w:gridCol w:w=\"1440\"/></w:tblGrid>", Row("", Documents.Paragraph("In 1")), Row("", Documents.Paragraph("In 2")));
        using (var stream = Documents.Layout(Table(Grid, Row("", Documents.Paragraph("Outer"), inner + Documents.Paragraph("")))))
        using (var document = WordprocessingDocument.Open(stream, false))
        {
            var (height, _, _, _) = Measure(document);
            double border = 8 / 8.0 / 72 * 96;
            // The outer cell's borders, the inner table's two rows with their borders, the empty paragraph.
            Assert.Equal(System.Math.Round(2 * border + 2 * (17 + 2 * border) + 17, 2), System.Math.Round(height.rows[0].rowHeight, 2));
        }
    }

    [Fact]
    public void ATableThatRunsPastThePageEndGoesOnWithItsHeaderRowRepeatedAndALongCellSplits()
    {
        string words = string.Join(" ", Enumerable.Range(1, 600).Select(i => "w" + i));
        var rows = new[] { Row("<w:tblHeader/>", Documents.Paragraph("Name"), Documents.Paragraph("Value")) }
            .Concat(Enumerable.Range(1, 30).Select(i => Row("", Documents.Paragraph("Row " + i), Documents.Paragraph("v" + i))))
            .Concat(new[] { Row("", Documents.Paragraph("Long"), Documents.Paragraph(words)) }).ToArray();
        using (var stream = Documents.Layout(Table(Grid, rows) + Documents.Paragraph("After")))
        using (var document = WordprocessingDocument.Open(stream, false))
        {
            DocxInfo docxInfo = DocxCommand.Load(document);
            Assert.Equal(1, DocxModule.RunInfoPass(docxInfo));
            Assert.Equal(3, docxInfo.totalPages);
            var texts = new System.Collections.Generic.List<string>[3];
            for (int page = 1; page <= 3; page++)
            {
                docxInfo.engineDispatch->Calls.Clear();
                Assert.Equal(1, DocxModule.RunRenderPass(docxInfo, page));
                texts[page - 1] = docxInfo.engineDispatch->Calls.Select(c => Regex.Match(c, "^text \"(.*)\" in").Groups[1].Value).Where(t => t.Length > 0).ToList();
            }
            Assert.Equal(new[] { "Name", "Value" }, texts[1].Take(2));
            Assert.Equal(new[] { "Name", "Value" }, texts[2].Take(2));
            Assert.Equal(words, string.Join(" ", texts.SelectMany(t => t).Where(t => t.StartsWith("w"))));
            Assert.Equal(Enumerable.Range(1, 30).Select(i => "Row " + i), texts.SelectMany(t => t).Where(t => t.StartsWith("Row ")));
            Assert.Equal("After", texts[2].Last());
        }
    }
}
