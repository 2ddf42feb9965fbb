extern alias Docx;
using System.Collections.Generic;
using System.Linq;
using System.Text.RegularExpressions;
using DocumentFormat.OpenXml.Packaging;
using Docx::DocxWindows;
using Xunit;
using DocxModule = Docx::Module1;

public unsafe class DocxLayoutTests
{
    /// <summary>The document's page count from the info pass, and what the render pass draws on each page, as (text, y).</summary>
    static (int pages, List<(string text, double y)>[] drawn) Layout(string body)
    {
        using (var stream = Documents.Layout(body))
        using (var document = WordprocessingDocument.Open(stream, false))
        {
            DocxInfo docxInfo = DocxCommand.Load(document);
            Assert.Equal(1, DocxModule.RunInfoPass(docxInfo));
            var drawn = new List<(string, double)>[docxInfo.totalPages];
            for (int page = 1; page <= docxInfo.totalPages; page++)
            {
                docxInfo.engineDispatch->Calls.Clear();
                Assert.Equal(1, DocxModule.RunRenderPass(docxInfo, page));
                drawn[page - 1] = docxInfo.engineDispatch->Calls.Select(c => Regex.Match(c, "^text \"(.*)\" in \\([\\d.]+,([\\d.]+)\\)")).Where(m => m.Success)
                    .Select(m => (m.Groups[1].Value, double.Parse(m.Groups[2].Value, System.Globalization.CultureInfo.InvariantCulture))).ToList();
            }
            return (docxInfo.totalPages, drawn);
        }
    }

    static readonly string Words = string.Join(" ", Enumerable.Range(1, 1200).Select(i => "w" + i));

    [Fact]
    public void TextThatOverflowsAPageIsMeasuredOntoTheNext()
    {
        var (pages, drawn) = Layout(Documents.Paragraph(Words));
        Assert.Equal(2, pages);
        Assert.Equal(Words, string.Join(" ", drawn.SelectMany(page => page.Select(line => line.text))));
        Assert.All(drawn[0].Concat(drawn[1]), line => Assert.InRange(line.y, 96, 96 + 864 - 17));
    }

    [Fact]
    public void PageNStartsAtTheTopOfTheTextAreaWithTheLineAfterThePreviousPagesLast()
    {
        var (_, drawn) = Layout(Documents.Paragraph(Words));
        (string text, double y) first = drawn[1][0];
        Assert.Equal(96, first.y);
        int previous = int.Parse(drawn[0].Last().text.Split(' ').Last().Substring(1));
        Assert.StartsWith("w" + (previous + 1) + " ", first.text);
    }

    [Fact]
    public void FieldResultsAreDrawnInTheirLineAndAnUnevaluatedFieldKeepsItsStoredResult()
    {
        string field(string code, string stored) => $"<w:r><w:fldChar w:fldCharType=\"begin\"/></w:r><w:r><w:instrText>{code}</w:instrText></w:r><w:r><w:fldChar w:fldCharType=\"separate\"/></w:r><w:r><w:t>{stored}</w:t></w:r><w:r><w:fldChar w:fldCharType=\"end\"/></w:r>";
        var (pages, drawn) = Layout(Documents.Paragraph("Intro") + "<w:p><w:pPr><w:pStyle w:val=\"Heading1\"/></w:pPr><w:r><w:t xml:space=\"preserve\">Page </w:t></w:r>" + field(" PAGE ", "9")
            + "<w:r><w:t xml:space=\"preserve\"> of </w:t></w:r><w:fldSimple w:instr=\" NUMPAGES \"><w:r><w:t>9</w:t></w:r></w:fldSimple><w:r><w:t xml:space=\"preserve\"> to </w:t></w:r>" + field(" MERGEFIELD Name ", "kept")
            + "<w:fldSimple w:instr=\" DATE \"><w:r><w:t>1/2/2026</w:t></w:r></w:fldSimple></w:p>");
        Assert.Equal(2, pages);
        Assert.Equal(new[] { "Page", "2", " of", "2", " to", "kept", "1/2/2026" }, drawn[1].Select(line => line.text));
        Assert.Single(drawn[1].Select(line => line.y).Distinct());
    }

    [Fact]
    public void PagesBreakBeforeAStyleThatAsksAtAPageBreakAndBeforeANextPageSectionButNotAContinuousOne()
    {
        const string Page = "<w:pgSz w:w=\"12240\" w:h=\"15840\"/><w:pgMar w:top=\"1440\" w:right=\"1440\" w:bottom=\"1440\" w:left=\"1440\"/>";
        var (pages, drawn) = Layout(Documents.Paragraph("One") + "<w:p><w:r><w:t>Two</w:t><w:br w:type=\"page\"/><w:t>Three</w:t></w:r></w:p>"
            + Documents.Paragraph("Four", "<w:sectPr>" + Page + "</w:sectPr>") + Documents.Paragraph("Five", "<w:sectPr><w:type w:val=\"continuous\"/>" + Page + "</w:sectPr>")
            + Documents.Paragraph("Six") + Documents.Paragraph("Seven", "<w:pStyle w:val=\"Heading1\"/><w:spacing w:before=\"240\"/>"));
        Assert.Equal(4, pages);
        Assert.Equal(new[] { "One Two", "Three Four Five", "Six", "Seven" }, drawn.Select(page => string.Join(" ", page.Select(line => line.text))));
        Assert.Equal(96 + 16, drawn[3][0].y);
    }

    [Fact]
    public void ABlockContentControlsParagraphsAreLaidOutAndMeasuredLikeTheBodys()
    {
        string sdt = "<w:sdt><w:sdtPr/><w:sdtContent>" + Documents.Paragraph("A") + Documents.Paragraph("B") + "</w:sdtContent></w:sdt>";
        var (_, drawn) = Layout(sdt + Documents.Paragraph("C"));
        Assert.Equal(new[] { ("A", 96d), ("B", 113d), ("C", 130d) }, drawn[0]);

        using (var stream = Documents.Layout(sdt))
        using (var document = WordprocessingDocument.Open(stream, false))
        {
            DocxInfo docxInfo = DocxCommand.Load(document);
            Assert.Equal(1, DocxModule.RunInfoPass(docxInfo));
            var height = new DocxSdtBlockHeight();
            Assert.Equal(1, DocxModule.tr(docxInfo, document.MainDocumentPart.Document.Body.FirstChild.FirstChild, height, new DocxPrgShapes(), false, false, 0, -1, 624));
            Assert.Equal((34d, 17d), (height.sdtHeight, height.sdtConts[0].contents[1].height));
        }
    }

    [Fact]
    public void APageEndingBetweenTheParagraphsOfAContentControlDrawsEachOfThemOnce()
    {
        // 50 lines of 17 px fit a page: ten paragraphs of 5 lines fill it, the 11th starts page 2.
        string paragraphs = string.Concat(Enumerable.Range(1, 16).Select(p => $"<w:p><w:r>{string.Join("<w:br/>", Enumerable.Repeat($"<w:t>p{p}</w:t>", 5))}</w:r></w:p>"));
        var (pages, drawn) = Layout("<w:sdt><w:sdtPr/><w:sdtContent>" + paragraphs + "</w:sdtContent></w:sdt>");
        Assert.Equal(2, pages);
        Assert.Equal(Enumerable.Range(1, 16).SelectMany(p => Enumerable.Repeat("p" + p, 5)), drawn.SelectMany(page => page).Select(line => line.text));
        Assert.Equal("p11", drawn[1][0].text);
    }

    [Fact]
    public void AFootnotesHeightIsItsParagraphsAndTheSeparatorForThePagesFirstNote()
    {
        using (var stream = Documents.Layout(Documents.Paragraph("Text")))
        using (var document = WordprocessingDocument.Open(stream, false))
        {
            DocxInfo docxInfo = DocxCommand.Load(document);
            Assert.Equal(1, DocxModule.RunInfoPass(docxInfo));
            double height;
            Assert.Equal(1, DocxModule.abe(docxInfo, 2, &height));
            Assert.Equal(17 * 2 + 17, height);
            docxInfo.footnote.hasFootnote = 1;
            DocxModule.abe(docxInfo, 2, &height);
            Assert.Equal(17 * 2, height);
        }
    }
}
