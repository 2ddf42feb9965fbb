/*
 * Exercises the layout engine end to end. Each test builds a package with Documents.Layout, loads
 * it through DocxCommand.Load, runs the info pass to count pages, then runs a render pass per page
 * and asserts on the strings the engine dispatch records. Positions are in pixels at 15 twips
 * each, so the one-inch margins of the letter page put the text area at x 96 to 720 and y 96 to
 * 960. A line of the default Calibri 11 pt takes 17 px. A few tests call module members directly
 * after the info pass to check measured heights.
 */
extern alias Docx;
using System.Collections.Generic;
using System.Linq;
using System.Text.RegularExpressions;
using DocumentFormat.OpenXml.Packaging;
using Docx::DocxWindows;
using Xunit;
using DocxModule = Docx::Module1;

/// <summary>
/// Marked unsafe because engineDispatch is a pointer used with the arrow operator, and one test
/// passes the address of a local.
/// </summary>
public unsafe class DocxLayoutTests
{
    /// <summary>
    /// The document's page count from the info pass, and what the render pass draws on each page,
    /// as (text, y), and every call it makes on the engine.
    /// </summary>
    internal static (int pages, List<(string text, double y)>[] drawn, List<string>[] calls) Layout(string body, string section = "", System.Action<MainDocumentPart> parts = null)
    {
        // Opens the package read-only; the stream and document are both disposed on return, so
        // only the collected lists leave the method.
        using (var stream = Documents.Layout(body, section, parts))
        using (var document = WordprocessingDocument.Open(stream, false))
        {
            DocxInfo docxInfo = DocxCommand.Load(document);
            // The info pass must return 1, and only after it does totalPages size the arrays
            // below.
            Assert.Equal(1, DocxModule.RunInfoPass(docxInfo));
            var drawn = new List<(string, double)>[docxInfo.totalPages];
            var calls = new List<string>[docxInfo.totalPages];
            for (int page = 1; page <= docxInfo.totalPages; page++)
            {
                // Clearing the recorder before each page keeps each list to the calls of its own
                // render pass; ToList copies them because the same recorder is reused for the next
                // page.
                docxInfo.engineDispatch->Calls.Clear();
                Assert.Equal(1, DocxModule.RunRenderPass(docxInfo, page));
                calls[page - 1] = docxInfo.engineDispatch->Calls.ToList();
                // From a call like text "w1 w2" in (96,113) ..., the regex captures the quoted
                // text and the y. Line and rectangle calls stay only in calls. InvariantCulture
                // makes values like 102.67 parse whatever the current culture is.
                drawn[page - 1] = calls[page - 1].Select(c => Regex.Match(c, "^text \"(.*)\" in \\([\\d.]+,([\\d.]+)\\)")).Where(m => m.Success)
                    .Select(m => (m.Groups[1].Value, double.Parse(m.Groups[2].Value, System.Globalization.CultureInfo.InvariantCulture))).ToList();
            }
            return (docxInfo.totalPages, drawn, calls);
        }
    }

    /// <summary>
    /// Makes 1200 distinct words, w1 to w1200, more than one page of lines, so the word numbers
    /// show where a page ends.
    /// </summary>
    static readonly string Words = string.Join(" ", Enumerable.Range(1, 1200).Select(i => "w" + i));

    [Fact]
    public void TextThatOverflowsAPageIsMeasuredOntoTheNext()
    {
        var (pages, drawn, _) = Layout(Documents.Paragraph(Words));
        Assert.Equal(2, pages);
        // Rejoining every drawn line gives Words back exactly, so no word is lost or drawn twice
        // across the break.
        Assert.Equal(Words, string.Join(" ", drawn.SelectMany(page => page.Select(line => line.text))));
        // 96 + 864 - 17 = 943 is the last top at which a 17 px line still ends inside the text
        // area.
        Assert.All(drawn[0].Concat(drawn[1]), line => Assert.InRange(line.y, 96, 96 + 864 - 17));
    }

    [Fact]
    public void PageNStartsAtTheTopOfTheTextAreaWithTheLineAfterThePreviousPagesLast()
    {
        var (_, drawn, _) = Layout(Documents.Paragraph(Words));
        (string text, double y) first = drawn[1][0];
        Assert.Equal(96, first.y);
        // Dropping the w from page 1's last word gives its number: if page 1 ends with w600, page
        // 2 must begin with "w601 ".
        int previous = int.Parse(drawn[0].Last().text.Split(' ').Last().Substring(1));
        Assert.StartsWith("w" + (previous + 1) + " ", first.text);
    }

    [Fact]
    public void FieldResultsAreDrawnInTheirLineAndAnUnevaluatedFieldKeepsItsStoredResult()
    {
        // Builds a complex field (begin, instruction, separate, stored result, end); the stored
        // text is what shows when the field is not evaluated.
        string field(string code, string stored) => $"<w:r><w:fldChar w:fldCharType=\"begin\"/></w:r><w:r><w:instrText>{code}</w:instrText></w:r><w:r><w:fldChar w:fldCharType=\"separate\"/></w:r><w:r><w:t>{stored}</w:t></w:r><w:r><w:fldChar w:fldCharType=\"end\"/></w:r>";
        // Heading1 has pageBreakBefore in Layout's styles, so the field paragraph starts page 2
        // after Intro. PAGE and NUMPAGES should then show 2 rather than their stored 9, while
        // MERGEFIELD and DATE keep their stored results.
        var (pages, drawn, _) = Layout(Documents.Paragraph("Intro") + "<w:p><w:pPr><w:pStyle w:val=\"Heading1\"/></w:pPr><w:r><w:t xml:space=\"preserve\">Page </w:t></w:r>" + field(" PAGE ", "9")
            + "<w:r><w:t xml:space=\"preserve\"> of </w:t></w:r><w:fldSimple w:instr=\" NUMPAGES \"><w:r><w:t>9</w:t></w:r></w:fldSimple><w:r><w:t xml:space=\"preserve\"> to </w:t></w:r>" + field(" MERGEFIELD Name ", "kept")
            + "<w:fldSimple w:instr=\" DATE \"><w:r><w:t>1/2/2026</w:t></w:r></w:fldSimple></w:p>");
        Assert.Equal(2, pages);
        // Each run is drawn as its own text call; the leading spaces of " of" and " to" are kept,
        // but the trailing space of "Page " is not.
        Assert.Equal(new[] { "Page", "2", " of", "2", " to", "kept", "1/2/2026" }, drawn[1].Select(line => line.text));
        // A single distinct y means every result was placed in the same line.
        Assert.Single(drawn[1].Select(line => line.y).Distinct());
    }

    [Fact]
    public void PagesBreakBeforeAStyleThatAsksAtAPageBreakAndBeforeANextPageSectionButNotAContinuousOne()
    {
        // Gives page size and margins without header or footer distances, for the two sections
        // that end in a paragraph.
        const string Page = "<w:pgSz w:w=\"12240\" w:h=\"15840\"/><w:pgMar w:top=\"1440\" w:right=\"1440\" w:bottom=\"1440\" w:left=\"1440\"/>";
        // The page break inside the run splits Two from Three. "Four" ends the first section. The
        // section "Five" closes is continuous, so it starts on Four's page. The body's last
        // section has no type, so it starts on a new page and "Six" opens page 3; Heading1 then
        // breaks before "Seven".
        var (pages, drawn, _) = Layout(Documents.Paragraph("One") + "<w:p><w:r><w:t>Two</w:t><w:br w:type=\"page\"/><w:t>Three</w:t></w:r></w:p>"
            + Documents.Paragraph("Four", "<w:sectPr>" + Page + "</w:sectPr>") + Documents.Paragraph("Five", "<w:sectPr><w:type w:val=\"continuous\"/>" + Page + "</w:sectPr>")
            + Documents.Paragraph("Six") + Documents.Paragraph("Seven", "<w:pStyle w:val=\"Heading1\"/><w:spacing w:before=\"240\"/>"));
        Assert.Equal(4, pages);
        Assert.Equal(new[] { "One Two", "Three Four Five", "Six", "Seven" }, drawn.Select(page => string.Join(" ", page.Select(line => line.text))));
        // The heading's 240-twip space before (16 px) is kept at the top of the new page: 96 + 16
        // = 112.
        Assert.Equal(96 + 16, drawn[3][0].y);
    }

    [Fact]
    public void ABlockContentControlsParagraphsAreLaidOutAndMeasuredLikeTheBodys()
    {
        string sdt = "<w:sdt><w:sdtPr/><w:sdtContent>" + Documents.Paragraph("A") + Documents.Paragraph("B") + "</w:sdtContent></w:sdt>";
        var (_, drawn, _) = Layout(sdt + Documents.Paragraph("C"));
        // Lines stack 17 px apart with no extra space, so A, B and C at 96, 113 and 130 show that
        // the control adds no offset.
        Assert.Equal(new[] { ("A", 96d), ("B", 113d), ("C", 130d) }, drawn[0]);

        using (var stream = Documents.Layout(sdt))
        using (var document = WordprocessingDocument.Open(stream, false))
        {
            DocxInfo docxInfo = DocxCommand.Load(document);
            Assert.Equal(1, DocxModule.RunInfoPass(docxInfo));
            var height = new DocxSdtBlockHeight();
            // Passes the first child of the body's sdt, with a fresh DocxSdtBlockHeight and shape
            // list, after the info pass; a return of 1 is expected.
            Assert.Equal(1, DocxModule.tr(docxInfo, document.MainDocumentPart.Document.Body.FirstChild.FirstChild, height, new DocxPrgShapes(), false, false, 0, -1, 624));
            // The expected values are 34 px for the control's two lines together and 17 px for its
            // second paragraph, B.
            Assert.Equal((34d, 17d), (height.sdtHeight, height.sdtConts[0].contents[1].height));
        }
    }

    [Fact]
    public void APageEndingBetweenTheParagraphsOfAContentControlDrawsEachOfThemOnce()
    {
        // 50 lines of 17 px fit a page: ten paragraphs of 5 lines fill it, the 11th starts page 2.
        string paragraphs = string.Concat(Enumerable.Range(1, 16).Select(p => $"<w:p><w:r>{string.Join("<w:br/>", Enumerable.Repeat($"<w:t>p{p}</w:t>", 5))}</w:r></w:p>"));
        // All 16 paragraphs sit inside one block content control.
        var (pages, drawn, _) = Layout("<w:sdt><w:sdtPr/><w:sdtContent>" + paragraphs + "</w:sdtContent></w:sdt>");
        Assert.Equal(2, pages);
        // Every line appears exactly once, in order, across both pages.
        Assert.Equal(Enumerable.Range(1, 16).SelectMany(p => Enumerable.Repeat("p" + p, 5)), drawn.SelectMany(page => page).Select(line => line.text));
        // The 11th paragraph opens page 2, so the ten before it are not drawn again there.
        Assert.Equal("p11", drawn[1][0].text);
    }

    [Fact]
    public void HeadersAndFootersAreDrawnAtTheirPlacesAndATallHeaderMovesTheBodyDown()
    {
        // The reference ids rIdHeader and rIdFooter must match the ids given to the parts added in
        // the callback.
        var (_, drawn, _) = Layout(Documents.Paragraph("Body"), "<w:headerReference w:type=\"default\" r:id=\"rIdHeader\"/><w:footerReference w:type=\"default\" r:id=\"rIdFooter\"/>", main =>
        {
            Documents.Feed(main.AddNewPart<HeaderPart>("rIdHeader"), "hdr", string.Concat(Enumerable.Range(1, 5).Select(i => Documents.Paragraph("H" + i))));
            // The footer's PAGE field stores 9, but the expected drawn text is the evaluated 1.
            Documents.Feed(main.AddNewPart<FooterPart>("rIdFooter"), "ftr", "<w:p><w:fldSimple w:instr=\" PAGE \"><w:r><w:t>9</w:t></w:r></w:fldSimple></w:p>");
        });
        // Five lines from 48 px end at 133, below the top margin; the footer's line ends 48 px above the page's foot.
        Assert.Equal(new[] { ("H1", 48d), ("H2", 65d), ("H3", 82d), ("H4", 99d), ("H5", 116d), ("1", 1056d - 48 - 17), ("Body", 133d) }, drawn[0]);
    }

    [Fact]
    public void ATitlePageHasItsFirstHeaderAndEvenPagesTheirsWhenTheyDiffer()
    {
        // titlePg gives page 1 the header of type first.
        string section = "<w:headerReference w:type=\"default\" r:id=\"rIdOdd\"/><w:headerReference w:type=\"even\" r:id=\"rIdEven\"/><w:headerReference w:type=\"first\" r:id=\"rIdFirst\"/><w:titlePg/>";
        var (_, drawn, _) = Layout("<w:p><w:r><w:t>1</w:t><w:br w:type=\"page\"/><w:t>2</w:t><w:br w:type=\"page\"/><w:t>3</w:t></w:r></w:p>", section, main =>
        {
            foreach (string name in new[] { "Odd", "Even", "First" })
                Documents.Feed(main.AddNewPart<HeaderPart>("rId" + name), "hdr", Documents.Paragraph(name));
            // evenAndOddHeaders in the settings part gives page 2 the even header; page 3 then
            // uses the default one, Odd.
            Documents.Feed(main.AddNewPart<DocumentSettingsPart>(), "settings", "<w:evenAndOddHeaders/>");
        });
        Assert.Equal(new[] { "First", "Even", "Odd" }, drawn.Select(page => page[0].text));
    }

    [Fact]
    public void AFootnoteIsDrawnInTheBandAtTheFootOfThePageOfItsReference()
    {
        // Words fills page 1 and part of page 2, so "See" and its reference to note 1 fall on page
        // 2.
        var (pages, drawn, calls) = Layout(Documents.Paragraph(Words) + "<w:p><w:r><w:t>See</w:t></w:r><w:r><w:footnoteReference w:id=\"1\"/></w:r></w:p>");
        Assert.Equal(2, pages);
        // The note is not drawn on page 1, where its reference is not.
        Assert.DoesNotContain(drawn[0], line => line.text == "One line");
        // The separator's line and the note's take the last 34 px of the text area.
        Assert.Contains(("One line", 96d + 864 - 17), drawn[1]);
        // The separator is a 192 px line from x 96 to 288 at y 934.5, the middle of its 17 px
        // line, which starts at 943 - 17 = 926.
        Assert.Contains("line (96,934.5)-(288,934.5) pen #000000 width 1 style 0", calls[1]);
    }

    [Fact]
    public void BordersAreDrawnAroundAParagraphAndADivAndAFramedParagraphWrapsAtItsWidth()
    {
        // sz counts eighths of a point, so 8 is a 1 pt border, with 4 pt of space, in red.
        const string Border = "w:val=\"single\" w:sz=\"8\" w:space=\"4\" w:color=\"FF0000\"";
        // divId 7 picks up the div defined in the web settings part; framePr gives the third
        // paragraph a 2880-twip (192 px) frame.
        var (_, drawn, calls) = Layout(Documents.Paragraph("Boxed", $"<w:pBdr><w:top {Border}/><w:left {Border}/><w:bottom {Border}/><w:right {Border}/></w:pBdr>")
            + Documents.Paragraph("In a div", "<w:divId w:val=\"7\"/>") + Documents.Paragraph(string.Join(" ", Enumerable.Range(1, 20).Select(i => "w" + i)), "<w:framePr w:w=\"2880\"/>"), "",
            main => Documents.Feed(main.AddNewPart<WebSettingsPart>(), "webSettings", "<w:divs><w:div w:id=\"7\"><w:marLeft w:val=\"360\"/><w:marTop w:val=\"120\"/><w:divBdr><w:left w:val=\"single\" w:sz=\"8\" w:color=\"0000FF\"/><w:bottom w:val=\"single\" w:sz=\"8\" w:color=\"0000FF\"/></w:divBdr></w:div></w:divs>"));
        // 4 pt of space and a 1 pt border take 6.67 px above and below the text, and 5.33 px of space beside it.
        Assert.Equal(("Boxed", 102.67), drawn[0][0]);
        // Keeps the red calls, cut before their pen details.
        string[] box = calls[0].Where(c => c.Contains("#FF0000")).Select(c => c.Substring(0, c.IndexOf(" pen"))).ToArray();
        // The box's left edge is at 96 - 5.33 = 90.67 and its right edge at the text area's right,
        // 720. The top is at 96, and the bottom is at 102.67 + 17 + 6.67 = 126.33.
        Assert.Equal(new[] { "line (90.67,96)-(720,96)", "line (90.67,96)-(90.67,126.33)", "line (720,96)-(720,126.33)", "line (90.67,126.33)-(720,126.33)" }, box);
        // The div's 8 px top margin, its 24 px left margin; its left and bottom borders close it.
        Assert.Equal(("In a div", 134.33), drawn[0][1]);
        // Text starts at 126.33 + 8 = 134.33. The left border is at 96 + 24 = 120 and spans the
        // div's one 17 px line; the bottom border lies at 151.33.
        Assert.Equal(new[] { "line (120,134.33)-(120,151.33)", "line (120,151.33)-(720,151.33)" }, calls[0].Where(c => c.Contains("#0000FF")).Select(c => c.Substring(0, c.IndexOf(" pen"))));
        // Takes the width between ") " and "x" in each text call starting with w, which are only
        // the framed paragraph's words.
        double[] framed = calls[0].Select(c => Regex.Match(c, "^text \"w.*\\) ([\\d.]+)x")).Where(m => m.Success).Select(m => double.Parse(m.Groups[1].Value, System.Globalization.CultureInfo.InvariantCulture)).ToArray();
        // More than one line shows that the frame width wrapped the 20 words.
        Assert.True(framed.Length > 1);
        Assert.All(framed, width => Assert.InRange(width, 0, 192));
    }

    /// <summary>
    /// Each level's text sits at its left indent, and its label hangs 360 twips (24 px) before it.
    /// At level 0 the label is at 96 + 24 = 120 and the text at 96 + 48 = 144.
    /// </summary>
    const string Levels = "<w:lvl w:ilvl=\"0\"><w:start w:val=\"1\"/><w:numFmt w:val=\"decimal\"/><w:lvlText w:val=\"%1.\"/><w:pPr><w:ind w:left=\"720\" w:hanging=\"360\"/></w:pPr></w:lvl>"
        + "<w:lvl w:ilvl=\"1\"><w:start w:val=\"1\"/><w:numFmt w:val=\"lowerLetter\"/><w:lvlText w:val=\"%2.\"/><w:pPr><w:ind w:left=\"1440\" w:hanging=\"360\"/></w:pPr></w:lvl>"
        + "<w:lvl w:ilvl=\"2\"><w:start w:val=\"1\"/><w:numFmt w:val=\"lowerRoman\"/><w:lvlText w:val=\"%3.\"/><w:pPr><w:ind w:left=\"2160\" w:hanging=\"360\"/></w:pPr></w:lvl>";

    /// <summary>A three-level list (1., a., i.) as list 1, and as list 2 with its first level starting again at 1.</summary>
    static void Numbering(MainDocumentPart main) => Documents.Feed(main.AddNewPart<NumberingDefinitionsPart>(), "numbering", $"<w:abstractNum w:abstractNumId=\"0\">{Levels}</w:abstractNum>"
        + "<w:num w:numId=\"1\"><w:abstractNumId w:val=\"0\"/></w:num><w:num w:numId=\"2\"><w:abstractNumId w:val=\"0\"/><w:lvlOverride w:ilvl=\"0\"><w:startOverride w:val=\"1\"/></w:lvlOverride></w:num>");

    /// <summary>
    /// Makes a paragraph in the given list at the given level (0 to 2 in Levels).
    /// </summary>
    static string Item(string text, int list, int level) => Documents.Paragraph(text, $"<w:numPr><w:ilvl w:val=\"{level}\"/><w:numId w:val=\"{list}\"/></w:numPr>");

    [Fact]
    public void AListDrawsItsLabelsAtTheHangingIndentAndItsCountersGoOnAcrossAPageBreak()
    {
        var (pages, drawn, calls) = Layout(Item("One", 1, 0) + Item("Sub", 1, 1) + Item("Deep", 1, 2) + "<w:p><w:r><w:br w:type=\"page\"/></w:r></w:p>" + Item("Two", 1, 0) + Item("Sub again", 1, 1), "", Numbering);
        Assert.Equal(2, pages);
        Assert.Equal(new[] { "1.", "One", "a.", "Sub", "i.", "Deep" }, drawn[0].Select(line => line.text));
        // "Two" goes on at 2 after the break, and "Sub again" starts again at a., because a
        // level-0 item came before it.
        Assert.Equal(new[] { "2.", "Two", "a.", "Sub again" }, drawn[1].Select(line => line.text));
        // The label and the text are at the x that Levels' indents give: 120 and 144.
        Assert.Contains(calls[0], c => c.StartsWith("text \"1.\" in (120,96)"));
        Assert.Contains(calls[0], c => c.StartsWith("text \"One\" in (144,96)"));
    }

    [Fact]
    public void AListWithAStartOverrideStartsAgain()
    {
        // List 2 shares abstract list 0, but its startOverride restarts level 0, so C reads 1.
        var (_, drawn, _) = Layout(Item("A", 1, 0) + Item("B", 1, 0) + Item("C", 2, 0), "", Numbering);
        Assert.Equal(new[] { "1.", "A", "2.", "B", "1.", "C" }, drawn[0].Select(line => line.text));
    }

    [Fact]
    public void AListThatLinksToANumberingStyleTakesTheLevelsOfTheStylesList()
    {
        // Abstract list 9 holds only a numStyleLink to Outline, whose numPr names list 1 (abstract
        // 7). List 2 therefore takes abstract 7's levels and B counts on from A as 2.
        var (_, drawn, _) = Layout(Item("A", 1, 0) + Item("B", 2, 0), "", main => Documents.Feed(main.AddNewPart<NumberingDefinitionsPart>(), "numbering",
            $"<w:abstractNum w:abstractNumId=\"7\">{Levels}</w:abstractNum><w:abstractNum w:abstractNumId=\"9\"><w:numStyleLink w:val=\"Outline\"/></w:abstractNum>"
            + "<w:num w:numId=\"1\"><w:abstractNumId w:val=\"7\"/></w:num><w:num w:numId=\"2\"><w:abstractNumId w:val=\"9\"/></w:num>"));
        Assert.Equal(new[] { "1.", "A", "2.", "B" }, drawn[0].Select(line => line.text));
    }

    [Fact]
    public void NumberedParagraphsInTableCellsCountOnceAndThePageAfterTheTableGoesOn()
    {
        // Each cell holds a level-0 item of list 1.
        string cell(string text) => "<w:tc>" + Item(text, 1, 0) + "</w:tc>";
        var (pages, drawn, _) = Layout("<w:tbl><w:tblGrid><w:gridCol w:w=\"3000\"/><w:gridCol w:w=\"3000\"/><w:gridCol w:w=\"3000\"/></w:tblGrid><w:tr>" + cell("One") + cell("Two") + cell("Three")
            + "</w:tr></w:tbl><w:p><w:r><w:br w:type=\"page\"/></w:r></w:p>" + Item("Four", 1, 0), "", Numbering);
        Assert.Equal(2, pages);
        Assert.Equal(new[] { "1.", "One", "2.", "Two", "3.", "Three" }, drawn[0].Select(line => line.text));
        // The counter goes on after the table, so Four is 4.
        Assert.Equal(new[] { "4.", "Four" }, drawn[1].Select(line => line.text));
        // A paragraph that a page end moves whole out of a cell split before is counted once.
        string items = string.Concat(Enumerable.Range(1, 120).Select(i => Item("C" + i, 1, 0)));
        // 120 items in a single cell split the table over three pages.
        var (splitPages, split, _) = Layout("<w:tbl><w:tblGrid><w:gridCol w:w=\"3000\"/></w:tblGrid><w:tr><w:tc>" + items + "</w:tc></w:tr></w:tbl>", "", Numbering);
        Assert.Equal(3, splitPages);
        // On page 3 the label must match its item: for C83, "83" plus "." must equal the label
        // "83." drawn just before it.
        Assert.Equal(split[2][1].text.Substring(1) + ".", split[2][0].text);
    }

    [Fact]
    public void RightAndCentreStopsPlaceTheTextAfterThemAndALeaderIsInItsRunsFont()
    {
        // The first paragraph has a centre stop at 4680 twips (312 px) and a right stop at 9360
        // (624 px). The second has a dot-leader left stop at 1440 twips, and its tab run is 16 pt.
        var (_, _, calls) = Layout("<w:p><w:pPr><w:tabs><w:tab w:val=\"center\" w:pos=\"4680\"/><w:tab w:val=\"right\" w:pos=\"9360\"/></w:tabs></w:pPr><w:r><w:t>L</w:t><w:tab/><w:t>Mid</w:t><w:tab/><w:t>End</w:t></w:r></w:p>"
            + "<w:p><w:pPr><w:tabs><w:tab w:val=\"left\" w:leader=\"dot\" w:pos=\"1440\"/></w:tabs></w:pPr><w:r><w:t>Lead</w:t></w:r><w:r><w:rPr><w:sz w:val=\"32\"/></w:rPr><w:tab/></w:r><w:r><w:t>x</w:t></w:r></w:p>");
        // 312 px is the centre of the text width, 624 its right end: "Mid" and "End" are 22 px wide.
        Assert.Contains(calls[0], c => c.StartsWith("text \"Mid\" in (397,96)"));
        // End must end at 96 + 624 = 720, so it starts at 698; Mid is centred at 96 + 312, so it
        // starts half of 22 px earlier, at 397.
        Assert.Contains(calls[0], c => c.StartsWith("text \"End\" in (698,96)"));
        // The leader starts at 125.33, where "Lead" ends. It is drawn at 21.33 px, which is the
        // tab run's 16 pt (sz 32) times 4/3, not the paragraph's 11 pt.
        Assert.Contains(calls[0], c => Regex.IsMatch(c, "^text \"\\.+\" in \\(125\\.33,[\\d.]+\\) [\\d.]+x[\\d.]+ colour #000000 font Calibri 21\\.33px"));
        // x starts at the stop, 96 + 1440 / 15 = 192.
        Assert.Contains(calls[0], c => c.StartsWith("text \"x\" in (192,"));
        // With no stop before it, a tab on a hanging indent's first line goes to the indent.
        var (_, _, hanging) = Layout("<w:p><w:pPr><w:ind w:left=\"2160\" w:hanging=\"1800\"/></w:pPr><w:r><w:t>a</w:t><w:tab/><w:t>b</w:t></w:r></w:p>");
        // 96 + 144 = 240.
        Assert.Contains(hanging[0], c => c.StartsWith("text \"b\" in (240,96)"));
    }

    [Fact]
    public void ADecimalStopHasTheDecimalPointAtIt()
    {
        // The decimal stop at 4320 twips lies at x 96 + 288 = 384.
        var (_, _, calls) = Layout("<w:p><w:pPr><w:tabs><w:tab w:val=\"decimal\" w:pos=\"4320\"/></w:tabs></w:pPr><w:r><w:t>Sum</w:t><w:tab/><w:t>12.5</w:t></w:r></w:p>");
        // The text starts at 369.33, so "12" takes 14.67 px and the point falls at 384.
        Assert.Contains(calls[0], c => c.StartsWith("text \"12.5\" in (369.33,96)"));
    }

    [Fact]
    public void WidowControlInCompatibilityMode15MovesTwoLinesOfASplitCellsParagraph()
    {
        // Builds a one-column table whose only paragraph has widow control and five lines, c1 to
        // c5, followed by an empty body paragraph.
        string cell = "<w:tbl><w:tblGrid><w:gridCol w:w=\"4000\"/></w:tblGrid><w:tr><w:tc><w:p><w:pPr><w:widowControl/></w:pPr><w:r>" + string.Join("<w:br/>", Enumerable.Range(1, 5).Select(i => $"<w:t>c{i}</w:t>")) + "</w:r></w:p></w:tc></w:tr></w:tbl><w:p/>";
        // 42 lines (714 px), the gap's 17 px line and its 750 twips (50 px) after put the table
        // 781 px below the text top. That leaves 83 px, room for four 17 px lines.
        var (_, drawn, _) = Layout(string.Concat(Enumerable.Repeat(Documents.Paragraph("x"), 42)) + Documents.Paragraph("gap", "<w:spacing w:after=\"750\"/>") + cell, "",
            main => Documents.Feed(main.AddNewPart<DocumentSettingsPart>(), "settings", "<w:compat><w:compatSetting w:name=\"compatibilityMode\" w:uri=\"http://schemas.microsoft.com/office/word\" w:val=\"15\"/></w:compat>"));
        // The cell starts at 781 px: four of its five lines fit, and the fifth would stand alone.
        Assert.Equal(new[] { "c1", "c2", "c3" }, drawn[0].Select(line => line.text).Where(text => text.StartsWith("c")));
        // Only c4 and c5 move to page 2: two lines, not just the single line that would stand
        // alone.
        Assert.Equal(new[] { "c4", "c5" }, drawn[1].Select(line => line.text));
    }

    /// <summary>
    /// Sets two equal columns 720 twips (48 px) apart.
    /// </summary>
    const string TwoColumns = "<w:cols w:num=\"2\" w:space=\"720\"/>";

    /// <summary>The x of each text drawn on a page, in order.</summary>
    static double[] Xs(List<string> calls) => calls.Select(c => Regex.Match(c, "^text \".*\" in \\(([\\d.]+),")).Where(m => m.Success).Select(m => double.Parse(m.Groups[1].Value, System.Globalization.CultureInfo.InvariantCulture)).ToArray();

    [Fact]
    public void TwoColumnTextFillsTheFirstColumnThenTheSecondBeforeTheNextPage()
    {
        var (pages, drawn, calls) = Layout(Documents.Paragraph(Words), TwoColumns);
        Assert.Equal(2, pages);
        // Columns of 288 px with 48 px between them; 50 lines of 17 px fill each.
        Assert.Equal(Enumerable.Repeat(96d, 50).Concat(Enumerable.Repeat(432d, 50)), Xs(calls[0]));
        // Page 2 starts again at the top of the first column.
        Assert.Equal((96d, 96d), (Xs(calls[1])[0], drawn[1][0].y));
        Assert.Equal(96, drawn[0][50].y);
        Assert.Equal(Words, string.Join(" ", drawn.SelectMany(page => page.Select(line => line.text))));
    }

    [Fact]
    public void AColumnBreakGoesOnInTheNextColumnWithItsOwnNotes()
    {
        // A column break follows "Left"; the reference to note 1 follows "Right".
        var (_, drawn, calls) = Layout("<w:p><w:r><w:t>Left</w:t><w:br w:type=\"column\"/><w:t>Right</w:t></w:r><w:r><w:footnoteReference w:id=\"1\"/></w:r></w:p>", TwoColumns);
        // The x values are Left at 96, Right at 432, the reference mark at 468.67 just after
        // Right, and the note's text at 432, in the second column.
        Assert.Equal(new[] { 96d, 432d, 468.67, 432d }, Xs(calls[0]));
        // The note sits at the foot of the second column, where its reference is, at 943.
        Assert.Equal(new[] { ("Left", 96d), ("Right", 96d), ("1", 96d), ("One line", 96d + 864 - 17) }, drawn[0]);
    }

    [Fact]
    public void LinesThatGoOnInAColumnOfAnotherWidthAreBrokenForIt()
    {
        // The first column is 2880 twips (192 px) wide with 720 twips of space after it; the
        // second is 5760 twips (384 px).
        var (_, _, calls) = Layout(Documents.Paragraph(Words), "<w:cols w:num=\"2\" w:equalWidth=\"0\"><w:col w:w=\"2880\" w:space=\"720\"/><w:col w:w=\"5760\"/></w:cols>");
        // Columns of 192 and 384 px: lines wider than the first column only in the second.
        string[] lines = calls[0].Where(c => c.StartsWith("text")).ToArray();
        double[] widths = lines.Select(c => double.Parse(Regex.Match(c, "\\) ([\\d.]+)x").Groups[1].Value, System.Globalization.CultureInfo.InvariantCulture)).ToArray();
        // The second column starts at 96 + 192 + 48 = 336.
        Assert.Equal(Enumerable.Repeat(96d, 50).Concat(Enumerable.Repeat(336d, 50)), Xs(calls[0]));
        Assert.All(widths.Take(50), width => Assert.InRange(width, 0, 192));
        Assert.All(widths.Skip(50).Take(49), width => Assert.InRange(width, 192, 384));
    }

    [Fact]
    public void ADrawingBehindTheTextIsRegisteredOnceWhenItsParagraphIsLaidOutAgainForAColumn()
    {
        // Anchors the shape behind the text with no wrapping, at offset 0 from its column and
        // paragraph. Its extent is 914400 by 457200 EMU, which is 96 by 48 px at 9525 EMU per px.
        string rectangle = "<w:r><w:drawing><wp:anchor behindDoc=\"1\" simplePos=\"0\" relativeHeight=\"1\" locked=\"0\" layoutInCell=\"1\" allowOverlap=\"1\"><wp:simplePos x=\"0\" y=\"0\"/>"
            + "<wp:positionH relativeFrom=\"column\"><wp:posOffset>0</wp:posOffset></wp:positionH><wp:positionV relativeFrom=\"paragraph\"><wp:posOffset>0</wp:posOffset></wp:positionV><wp:extent cx=\"914400\" cy=\"457200\"/><wp:wrapNone/><wp:docPr id=\"1\" name=\"R\"/>"
            + "<a:graphic><a:graphicData uri=\"http://schemas.microsoft.com/office/word/2010/wordprocessingShape\"><wps:wsp><wps:spPr><a:prstGeom prst=\"rect\"/></wps:spPr><wps:bodyPr/></wps:wsp></a:graphicData></a:graphic></wp:anchor></w:drawing></w:r>";
        // One paragraph holds both the drawing and Words, in unequal columns, so the lines that go
        // on in column 2 are broken again.
        var (_, _, calls) = Layout($"<w:p>{rectangle}<w:r><w:t>{Words}</w:t></w:r></w:p>", "<w:cols w:num=\"2\" w:equalWidth=\"0\"><w:col w:w=\"2880\" w:space=\"720\"/><w:col w:w=\"5760\"/></w:cols>");
        // Across all pages exactly one rectangle call is expected, at (96,96); Substring(0, 17)
        // keeps "rectangle (96,96)" and drops the rest.
        Assert.Equal(new[] { "rectangle (96,96)" }, calls.SelectMany(page => page).Where(c => c.StartsWith("rectangle")).Select(c => c.Substring(0, 17)));
    }

    [Fact]
    public void ANoteReferencedInATableCellIsDrawnAndKeepsItsRoomOnThePageOfItsRow()
    {
        // Builds a one-column table with one row per cell content.
        string table(IEnumerable<string> cells) => "<w:tbl><w:tblGrid><w:gridCol w:w=\"9000\"/></w:tblGrid>" + string.Concat(cells.Select(c => "<w:tr><w:tc>" + c + "</w:tc></w:tr>")) + "</w:tbl>";
        // Makes a paragraph with text and a reference to the note with the given id.
        string note(string text, int id) => $"<w:p><w:r><w:t>{text}</w:t></w:r><w:r><w:footnoteReference w:id=\"{id}\"/></w:r></w:p>";
        var (_, drawn, _) = Layout(table(new[] { note("Cell text", 1) }) + note("Body", 2));
        // Below y 900 on page 1, note 1 and then note 2's two lines appear, in the order of their
        // references.
        Assert.Equal(new[] { "One line", "First", "Second" }, drawn[0].Where(line => line.y > 900).Select(line => line.text));
        // A row near the page end that holds a reference: the rows of that page stay above the note.
        (_, drawn, _) = Layout(string.Concat(Enumerable.Repeat(Documents.Paragraph("x"), 30)) + table(Enumerable.Range(1, 30).Select(i => i == 12 ? note("Row 12", 1) : Documents.Paragraph("Row " + i))));
        // Note 1 is at page 1's foot, so row 12 was laid out on page 1.
        Assert.Contains(("One line", 96d + 864 - 17), drawn[0]);
        // Above the note and its separator (17 px each), in both passes.
        Assert.All(drawn[0].Where(line => line.text.StartsWith("Row")), line => Assert.InRange(line.y, 96, 96 + 864 - 17 - 17 - 17));
        // Every row is drawn exactly once, in order, across the pages.
        Assert.Equal(Enumerable.Range(1, 30).Select(i => "Row " + i), drawn.SelectMany(page => page).Where(line => line.text.StartsWith("Row")).Select(line => line.text));
    }

    [Fact]
    public void ANoteWithItsSeparatorTakesRoomOnThePageOfItsReferencesLine()
    {
        // Page 1 is full above its note; page 2's first paragraph refers to the two-line note.
        var (_, drawn, calls) = Layout("<w:p><w:r><w:t>A</w:t></w:r><w:r><w:footnoteReference w:id=\"1\"/></w:r></w:p>" + string.Concat(Enumerable.Repeat(Documents.Paragraph("x"), 47))
            + "<w:p><w:r><w:t>B</w:t></w:r><w:r><w:footnoteReference w:id=\"2\"/></w:r></w:p>");
        Assert.Equal(("B", 96d), drawn[1][0]);
        // Note 2's lines end at the page foot: 943 - 17 = 926, then 943.
        Assert.Equal(new[] { ("First", 926d), ("Second", 943d) }, drawn[1].Where(line => line.text == "First" || line.text == "Second"));
        // The separator's middle is 926 - 17 + 8.5 = 917.5.
        Assert.Contains("line (96,917.5)-(288,917.5) pen #000000 width 1 style 0", calls[1]);

        // A paragraph that goes on to page 2, its reference in its first line.
        string lines = string.Join("<w:br/>", Enumerable.Range(2, 9).Select(i => $"<w:t>l{i}</w:t>"));
        (_, drawn, calls) = Layout(string.Concat(Enumerable.Repeat(Documents.Paragraph("x"), 40)) + $"<w:p><w:r><w:t>l1</w:t></w:r><w:r><w:footnoteReference w:id=\"1\"/></w:r><w:r><w:br/>{lines}</w:r></w:p>");
        Assert.Equal(new[] { "l9", "l10" }, drawn[1].Select(line => line.text));
        // The note stays on page 1 with the line that holds its reference.
        Assert.Contains(("One line", 96d + 864 - 17), drawn[0]);
        Assert.Contains("line (96,934.5)-(288,934.5) pen #000000 width 1 style 0", calls[0]);
        // Page 2 draws no lines at all, so no separator, because no note is referenced there.
        Assert.DoesNotContain(calls[1], c => c.StartsWith("line"));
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
            // Called for note id 2 with the address of height; a return of 1 is expected.
            Assert.Equal(1, DocxModule.abe(docxInfo, 2, &height));
            // 51 is footnote 2's two 17 px paragraphs plus 17 px for the separator's line.
            Assert.Equal(17 * 2 + 17, height);
            // With hasFootnote set in the info's footnote state, the same call is expected to give
            // 34 px, the two lines alone.
            docxInfo.footnote.hasFootnote = 1;
            DocxModule.abe(docxInfo, 2, &height);
            Assert.Equal(17 * 2, height);
        }
    }
}
