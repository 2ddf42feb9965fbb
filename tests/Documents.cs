/*
 * Builds in-memory Word packages for the layout and rendering tests. Each builder creates a
 * WordprocessingDocument on a MemoryStream and feeds every part from literal XML strings through
 * Feed. Once the using block has saved the package, the builder rewinds the stream so the caller
 * can open it from the start. Paragraph and the public Feed overload are shared helpers that the
 * tests also call to write their own body, header, footer, numbering and settings parts. Layout
 * takes body XML, extra section properties and a callback for further parts, and it runs that
 * callback last, while the package is still open.
 */
using System.IO;
using System.Text;
using DocumentFormat.OpenXml.Packaging;

/// <summary>
/// Small documents for the tests. Report: a heading in a style based on Normal, a three-level
/// numbered list, a letter-size first section and a landscape A4 second section of two columns, a
/// theme, and a font table with one font that has an alternative. Drawing: page borders, two
/// tables (one in a named style, one in the default table style), fields, an equation, a VML
/// rectangle, a column chart and an embedded, scrambled font. Layout: a body of one's own, with a
/// picture and a chart for its drawings.
/// </summary>
static class Documents
{
    /// <summary>
    /// Declares the w prefix on each root that is fed, including roots made by the public Feed
    /// overload, because each part's XML is parsed on its own.
    /// </summary>
    const string W = "xmlns:w=\"http://schemas.openxmlformats.org/wordprocessingml/2006/main\"";
    /// <summary>
    /// Adds the relationships, VML, Office, wordprocessing drawing, DrawingML, picture, chart and
    /// Word 2010 shape prefixes, which Layout puts on the document root. Body XML passed to Layout
    /// can then use anchors, pictures, charts and shapes without declaring them.
    /// </summary>
    const string DrawingNamespaces = "xmlns:r=\"http://schemas.openxmlformats.org/officeDocument/2006/relationships\" xmlns:v=\"urn:schemas-microsoft-com:vml\" xmlns:o=\"urn:schemas-microsoft-com:office:office\""
        + " xmlns:wp=\"http://schemas.openxmlformats.org/drawingml/2006/wordprocessingDrawing\" xmlns:a=\"http://schemas.openxmlformats.org/drawingml/2006/main\" xmlns:pic=\"http://schemas.openxmlformats.org/drawingml/2006/picture\""
        + " xmlns:c=\"http://schemas.openxmlformats.org/drawingml/2006/chart\" xmlns:wps=\"http://schemas.microsoft.com/office/word/2010/wordprocessingShape\"";

    /// <summary>
    /// Text and properties go into the markup exactly as given, so they must already be valid XML.
    /// An empty properties string leaves out the paragraph-properties element, so Paragraph("A") is
    /// one paragraph with one run holding A.
    /// </summary>
    public static string Paragraph(string text, string properties = "") => $"<w:p>{(properties.Length > 0 ? "<w:pPr>" + properties + "</w:pPr>" : "")}<w:r><w:t>{text}</w:t></w:r></w:p>";

    /// <summary>A part's XML, its root in the wordprocessing namespace (its w prefix declared by this).</summary>
    public static void Feed(OpenXmlPart part, string root, string content) => Feed(part, $"<w:{root} {W}>{content}</w:{root}>");

    /// <summary>
    /// Replaces the part's content with the UTF-8 bytes of the XML; the memory stream is disposed
    /// once FeedData has read it.
    /// </summary>
    static void Feed(OpenXmlPart part, string xml)
    {
        using (var data = new MemoryStream(Encoding.UTF8.GetBytes(xml)))
            part.FeedData(data);
    }

    /// <summary>
    /// Returns an open, rewound stream that the caller owns. The body uses Heading1 and list 1 at
    /// levels 0 and 1, so the style and numbering parts below must define them.
    /// </summary>
    public static MemoryStream Report()
    {
        var stream = new MemoryStream();
        using (var document = WordprocessingDocument.Create(stream, DocumentFormat.OpenXml.WordprocessingDocumentType.Document))
        {
            MainDocumentPart main = document.AddMainDocumentPart();
            // The first sectPr sits in the paragraph "End of part one" and closes section one at
            // 12240 by 15840 twips (8.5 by 11 inches) with one-inch margins. The body's last
            // sectPr is section two: 16838 by 11906 twips, landscape, half-inch top and bottom
            // margins, and two columns 720 twips apart.
            Feed(main, $"<w:document {W}><w:body>" + Paragraph("Report", "<w:pStyle w:val=\"Heading1\"/>")
                + Paragraph("First", "<w:numPr><w:ilvl w:val=\"0\"/><w:numId w:val=\"1\"/></w:numPr>")
                + Paragraph("Second", "<w:numPr><w:ilvl w:val=\"1\"/><w:numId w:val=\"1\"/></w:numPr>")
                + Paragraph("End of part one", "<w:sectPr><w:pgSz w:w=\"12240\" w:h=\"15840\"/><w:pgMar w:top=\"1440\" w:right=\"1440\" w:bottom=\"1440\" w:left=\"1440\" w:header=\"720\" w:footer=\"720\" w:gutter=\"0\"/></w:sectPr>")
                + Paragraph("Landscape part")
                + "<w:sectPr><w:pgSz w:w=\"16838\" w:h=\"11906\" w:orient=\"landscape\"/><w:pgMar w:top=\"720\" w:right=\"1080\" w:bottom=\"720\" w:left=\"1080\" w:header=\"360\" w:footer=\"360\" w:gutter=\"0\"/><w:cols w:num=\"2\" w:space=\"720\"/></w:sectPr></w:body></w:document>");
            // Defaults are 11 pt text (sz counts half-points, so 22) in the theme's minor font, 10
            // pt after each paragraph and 276/240 = 1.15 line spacing. Heading1 adds 24 pt before,
            // bold and 14 pt. LoopA and LoopB are each based on the other, which makes a cycle in
            // their basedOn chain.
            Feed(main.AddNewPart<StyleDefinitionsPart>(), $"<w:styles {W}><w:docDefaults><w:rPrDefault><w:rPr><w:rFonts w:asciiTheme=\"minorHAnsi\"/><w:sz w:val=\"22\"/></w:rPr></w:rPrDefault>"
                + "<w:pPrDefault><w:pPr><w:spacing w:after=\"200\" w:line=\"276\" w:lineRule=\"auto\"/></w:pPr></w:pPrDefault></w:docDefaults>"
                + "<w:style w:type=\"paragraph\" w:default=\"1\" w:styleId=\"Normal\"><w:name w:val=\"Normal\"/></w:style>"
                + "<w:style w:type=\"paragraph\" w:styleId=\"Heading1\"><w:name w:val=\"heading 1\"/><w:basedOn w:val=\"Normal\"/><w:pPr><w:spacing w:before=\"480\"/></w:pPr><w:rPr><w:b/><w:sz w:val=\"28\"/></w:rPr></w:style>"
                + "<w:style w:type=\"paragraph\" w:styleId=\"LoopA\"><w:basedOn w:val=\"LoopB\"/><w:rPr><w:i/></w:rPr></w:style>"
                + "<w:style w:type=\"paragraph\" w:styleId=\"LoopB\"><w:basedOn w:val=\"LoopA\"/></w:style></w:styles>");
            // List 1 maps to abstract list 0. By the %n level texts, "First" at level 0 reads "1."
            // and "Second" at level 1 reads "1.b)", because level 1 counts lower letters from 2.
            // Level 2 shows only its own counter, in upper Roman from IV.
            Feed(main.AddNewPart<NumberingDefinitionsPart>(), $"<w:numbering {W}><w:abstractNum w:abstractNumId=\"0\"><w:multiLevelType w:val=\"multilevel\"/>"
                + "<w:lvl w:ilvl=\"0\"><w:start w:val=\"1\"/><w:numFmt w:val=\"decimal\"/><w:lvlText w:val=\"%1.\"/></w:lvl>"
                + "<w:lvl w:ilvl=\"1\"><w:start w:val=\"2\"/><w:numFmt w:val=\"lowerLetter\"/><w:lvlText w:val=\"%1.%2)\"/></w:lvl>"
                + "<w:lvl w:ilvl=\"2\"><w:start w:val=\"4\"/><w:numFmt w:val=\"upperRoman\"/><w:lvlText w:val=\"%3\"/></w:lvl></w:abstractNum>"
                + "<w:num w:numId=\"1\"><w:abstractNumId w:val=\"0\"/></w:num></w:numbering>");
            // Calibri carries a family and a pitch; Cambria names Georgia as its alternative.
            Feed(main.AddNewPart<FontTablePart>(), $"<w:fonts {W}><w:font w:name=\"Calibri\"><w:family w:val=\"swiss\"/><w:pitch w:val=\"variable\"/></w:font>"
                + "<w:font w:name=\"Cambria\"><w:altName w:val=\"Georgia\"/><w:family w:val=\"roman\"/></w:font></w:fonts>");
            // The theme part's XML comes from Workbooks.Theme.
            Feed(main.AddNewPart<ThemePart>(), Workbooks.Theme);
        }
        // Disposing the document saves the package into the stream, so the rewind must come after
        // the using block; the stream itself is left open for the caller.
        stream.Position = 0;
        return stream;
    }

    /// <summary>
    /// Builds one clustered column chart whose series comes from Charts.Series with index 0 and the
    /// values 2 and 8. Axis ids 1 and 2 tie the bar chart to its category and value axes, and the
    /// title is marked deleted.
    /// </summary>
    public static string ChartXml => $"<c:chartSpace {Charts.Namespaces}><c:chart><c:autoTitleDeleted val=\"1\"/><c:plotArea><c:layout/><c:barChart><c:barDir val=\"col\"/><c:grouping val=\"clustered\"/>" + Charts.Series(0, new[] { 2.0, 8.0 })
        + "<c:axId val=\"1\"/><c:axId val=\"2\"/></c:barChart><c:catAx><c:axId val=\"1\"/></c:catAx><c:valAx><c:axId val=\"2\"/></c:valAx></c:plotArea></c:chart></c:chartSpace>";

    /// <summary>
    /// A letter-size document with one-inch margins around the body XML given (and the section
    /// properties and parts given): Normal is Calibri 11 pt with single lines and no spacing,
    /// Heading1 starts a new page, the numbering style Outline is list 1, and two footnotes (one
    /// of two paragraphs) follow the separator.
    /// Drawings in the body find a one-pixel picture under rIdImage, a column chart under rIdChart
    /// and the theme's colours.
    /// </summary>
    public static MemoryStream Layout(string body, string section = "", System.Action<MainDocumentPart> parts = null)
    {
        var stream = new MemoryStream();
        using (var document = WordprocessingDocument.Create(stream, DocumentFormat.OpenXml.WordprocessingDocumentType.Document))
        {
            MainDocumentPart main = document.AddMainDocumentPart();
            // The image and chart parts get the fixed relationship ids rIdImage and rIdChart, so
            // body XML can name them in r:embed or r:id.
            using (var png = new MemoryStream(System.Convert.FromBase64String("iVBORw0KGgoAAAANSUhEUgAAAAEAAAABCAYAAAAfFcSJAAAADUlEQVR42mP8z8DwHwAFBQIAX8jx0gAAAABJRU5ErkJggg==")))
                main.AddImagePart(ImagePartType.Png, "rIdImage").FeedData(png);
            Feed(main.AddNewPart<ChartPart>("rIdChart"), ChartXml);
            Feed(main.AddNewPart<ThemePart>(), Workbooks.Theme);
            // The section string goes at the start of sectPr, ahead of pgSz and pgMar, so header
            // and footer references or columns passed in come before the page size. The letter
            // page with one-inch margins leaves a 9360 by 12960 twip text area, which is 624 by
            // 864 px at 15 twips per px.
            Feed(main, $"<w:document {W} {DrawingNamespaces}><w:body>{body}<w:sectPr>{section}<w:pgSz w:w=\"12240\" w:h=\"15840\"/><w:pgMar w:top=\"1440\" w:right=\"1440\" w:bottom=\"1440\" w:left=\"1440\" w:header=\"720\" w:footer=\"720\" w:gutter=\"0\"/></w:sectPr></w:body></w:document>");
            // Only Calibri 11 pt is set as a default, with no default paragraph spacing. Outline
            // is a numbering style whose numPr names list 1, and a numbering part added through
            // parts can link to it with numStyleLink.
            Feed(main.AddNewPart<StyleDefinitionsPart>(), $"<w:styles {W}><w:docDefaults><w:rPrDefault><w:rPr><w:rFonts w:ascii=\"Calibri\"/><w:sz w:val=\"22\"/></w:rPr></w:rPrDefault></w:docDefaults>"
                + "<w:style w:type=\"paragraph\" w:default=\"1\" w:styleId=\"Normal\"/>"
                + "<w:style w:type=\"paragraph\" w:styleId=\"Heading1\"><w:basedOn w:val=\"Normal\"/><w:pPr><w:pageBreakBefore/></w:pPr><w:rPr><w:b/></w:rPr></w:style>"
                + "<w:style w:type=\"numbering\" w:styleId=\"Outline\"><w:pPr><w:numPr><w:numId w:val=\"1\"/></w:numPr></w:pPr></w:style></w:styles>");
            // The separator footnote has id -1. Footnote 1 is one paragraph and footnote 2 is two
            // paragraphs made by Paragraph, so body XML can refer to ids 1 and 2.
            Feed(main.AddNewPart<FootnotesPart>(), $"<w:footnotes {W}><w:footnote w:type=\"separator\" w:id=\"-1\"><w:p><w:r><w:separator/></w:r></w:p></w:footnote>"
                + "<w:footnote w:id=\"1\"><w:p><w:r><w:t>One line</w:t></w:r></w:p></w:footnote><w:footnote w:id=\"2\">" + Paragraph("First") + Paragraph("Second") + "</w:footnote></w:footnotes>");
            // Runs inside the using block, before the package is saved, so parts added here end up
            // in the stream; a null callback is skipped.
            parts?.Invoke(main);
        }
        stream.Position = 0;
        return stream;
    }

    /// <summary>
    /// Written as the w:fontKey of the embedded font in Drawing; it is public, so a caller
    /// preparing the font bytes can use the same key.
    /// </summary>
    public const string FontKey = "{00112233-4455-6677-8899-AABBCCDDEEFF}";

    /// <summary>A TrueType font whose only table is a name table with the family name.</summary>
    public static byte[] Font(string family)
    {
        // The family is stored as UTF-16 big-endian, the encoding of a Windows-platform name
        // record. For example, "Ab" gives 4 bytes, a 22-byte name table and a 50-byte font.
        byte[] name = Encoding.BigEndianUnicode.GetBytes(family);
        // The layout is a 12-byte offset table, one 16-byte table directory entry, an 18-byte name
        // table header and record (6 + 12), and then the string.
        var font = new byte[12 + 16 + 18 + name.Length];
        // Writes value big-endian into size bytes, most significant byte first, so Put(38, 0x409,
        // 2) stores 0x04 then 0x09; bytes that are never written stay zero.
        void Put(int offset, int value, int size) { for (int i = 0; i < size; i++) font[offset + i] = (byte)(value >> (8 * (size - 1 - i))); }
        // Sets sfnt version 1.0 and one table; searchRange, entrySelector and rangeShift at bytes
        // 6 to 11 stay zero.
        Put(0, 0x00010000, 4); Put(4, 1, 2);
        // The directory entry holds the tag "name" at 12, a checksum at 16 left zero, a table
        // offset of 28 (just after the entry) and the table length.
        Encoding.ASCII.GetBytes("name").CopyTo(font, 12); Put(20, 28, 4); Put(24, 18 + name.Length, 4);
        // The name table has format 0 at 28 (left zero), one record, and strings starting 18 bytes
        // into the table. The record is platform 3, encoding 1, language 0x409, name ID 1 (font
        // family), the string's byte length, and offset 0 at 44.
        Put(30, 1, 2); Put(32, 18, 2); Put(34, 3, 2); Put(36, 1, 2); Put(38, 0x409, 2); Put(40, 1, 2); Put(42, name.Length, 2);
        // String storage starts at 28 + 18 = 46.
        name.CopyTo(font, 46);
        return font;
    }

    /// <summary>
    /// Embeds the font bytes exactly as passed in, already scrambled, under the font name "Embedded
    /// Test".
    /// </summary>
    public static MemoryStream Drawing(byte[] scrambledFont)
    {
        // Adds the r prefix for the font table's r:id, VML for the rectangle and math for the
        // equation.
        const string Namespaces = W + " xmlns:r=\"http://schemas.openxmlformats.org/officeDocument/2006/relationships\" xmlns:v=\"urn:schemas-microsoft-com:vml\" xmlns:m=\"http://schemas.openxmlformats.org/officeDocument/2006/math\"";
        var stream = new MemoryStream();
        using (var document = WordprocessingDocument.Create(stream, DocumentFormat.OpenXml.WordprocessingDocumentType.Document))
        {
            MainDocumentPart main = document.AddMainDocumentPart();
            // The chart part gets a generated id that nothing in the body refers to.
            Feed(main.AddNewPart<ChartPart>(), ChartXml);
            // Holds the shared tail of both tables: a 2880 and 4320 twip grid and one header row
            // of exact 720-twip height with two empty cells. It ends with the table's closing tag,
            // so appending it closes the table whose properties come just before it.
            string grid = "<w:tblGrid><w:gridCol w:w=\"2880\"/><w:gridCol w:w=\"4320\"/></w:tblGrid><w:tr><w:trPr><w:trHeight w:val=\"720\" w:hRule=\"exact\"/><w:tblHeader/></w:trPr><w:tc><w:p/></w:tc><w:tc><w:p/></w:tc></w:tr></w:tbl>";
            // The first table uses the Boxed style with a 7200-twip width and its own double top
            // border (sz in eighths of a point, so 1 pt) over the style's border. The second table
            // names no style, so the default Plain applies, and it has auto width. PAGE appears as
            // bare instruction text with no field characters, while NUMPAGES is a simple field
            // with no stored result.
            Feed(main, $"<w:document {Namespaces}><w:body>"
                + "<w:tbl><w:tblPr><w:tblStyle w:val=\"Boxed\"/><w:tblW w:w=\"7200\" w:type=\"dxa\"/><w:tblBorders><w:top w:val=\"double\" w:sz=\"8\"/></w:tblBorders><w:tblLook w:val=\"04A0\"/></w:tblPr>" + grid
                + "<w:tbl><w:tblPr><w:tblW w:w=\"0\" w:type=\"auto\"/></w:tblPr>" + grid
                + "<w:p><w:r><w:instrText> PAGE \\* ROMAN </w:instrText></w:r><w:fldSimple w:instr=\" NUMPAGES \"/></w:p>"
                + "<w:p><m:oMath><m:r><m:rPr><m:lit/></m:rPr><w:rPr><w:rFonts w:ascii=\"Cambria Math\"/><w:b/><w:sz w:val=\"24\"/></w:rPr><m:t>x</m:t></m:r></m:oMath></w:p>"
                + "<w:p><w:r><w:pict><v:rect style=\"width:144pt;height:72pt\" strokecolor=\"#C0504D\" strokeweight=\"3pt\" filled=\"f\"/></w:pict></w:r></w:p>"
                + "<w:sectPr><w:pgSz w:w=\"12240\" w:h=\"15840\"/><w:pgMar w:top=\"1440\" w:right=\"1440\" w:bottom=\"1440\" w:left=\"1440\" w:header=\"720\" w:footer=\"720\" w:gutter=\"0\"/>"
                + "<w:pgBorders w:offsetFrom=\"page\"><w:top w:val=\"double\" w:sz=\"6\" w:space=\"24\" w:color=\"1F497D\"/><w:left w:val=\"dashed\" w:sz=\"12\" w:space=\"24\"/><w:right w:val=\"none\"/></w:pgBorders></w:sectPr></w:body></w:document>");
            // Boxed indents 720 twips and has a single top border and a dotted inside horizontal
            // border; Plain is marked default and indents 360 twips.
            Feed(main.AddNewPart<StyleDefinitionsPart>(), $"<w:styles {W}><w:style w:type=\"paragraph\" w:default=\"1\" w:styleId=\"Normal\"/>"
                + "<w:style w:type=\"table\" w:styleId=\"Boxed\"><w:tblPr><w:tblInd w:w=\"720\" w:type=\"dxa\"/><w:tblBorders><w:top w:val=\"single\" w:sz=\"4\"/><w:insideH w:val=\"dotted\" w:sz=\"4\"/></w:tblBorders></w:tblPr></w:style>"
                + "<w:style w:type=\"table\" w:default=\"1\" w:styleId=\"Plain\"><w:tblPr><w:tblInd w:w=\"360\" w:type=\"dxa\"/></w:tblPr></w:style></w:styles>");
            // The font part must be added before the font table XML is fed, because GetIdOfPart
            // supplies the relationship id written into embedRegular.
            var fonts = main.AddNewPart<FontTablePart>();
            var embedded = fonts.AddFontPart(FontPartType.FontOdttf);
            using (var data = new MemoryStream(scrambledFont))
                embedded.FeedData(data);
            Feed(fonts, $"<w:fonts {Namespaces}><w:font w:name=\"Embedded Test\"><w:embedRegular r:id=\"{fonts.GetIdOfPart(embedded)}\" w:fontKey=\"{FontKey}\"/></w:font></w:fonts>");
            Feed(main.AddNewPart<ThemePart>(), Workbooks.Theme);
        }
        stream.Position = 0;
        return stream;
    }
}
