/*
 * Tests the document renderer's drawing through a recording engine. Each document is built by the
 * Documents helpers and loaded with DocxCommand.Load. Each test then calls one Module1 entry point
 * and compares the strings recorded in docxInfo.engineDispatch->Calls. Rendered runs the info pass
 * and then the render pass for page 1, so the layout tests see only what that page draws. Other
 * tests call single readers (table properties, field codes, math runs, shape pens) directly on
 * their structs, and the last two check teardown of an embedded font and an assembly resolve hook
 * driven by an environment variable. Coordinates are pixels at 96 per inch, with 914400 EMU or 72
 * points to the inch.
 */
extern alias Docx;
extern alias Xlsx;
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;
using DocumentFormat.OpenXml;
using DocumentFormat.OpenXml.Packaging;
using DocumentFormat.OpenXml.Wordprocessing;
using Docx::DocxWindows;
using Xunit;
using DocxModule = Docx::Module1;

public unsafe class DocxDrawingTests
{
    /// <summary>
    /// Each call builds a fresh package around a font of the given family, so the closing test can
    /// use a family no other test loads.
    /// </summary>
    static MemoryStream Drawing(string fontFamily = "Embedded Test")
    {
        byte[] font = Documents.Font(fontFamily);
        DocxModule.yh(font, Documents.FontKey);
        return Documents.Drawing(font);
    }

    /// <summary>
    /// Every drawing call made for a loaded document is recorded in this list on its engine
    /// dispatch; tests clear it between steps.
    /// </summary>
    static List<string> Calls(DocxInfo docxInfo) => docxInfo.engineDispatch->Calls;

    [Fact]
    public void PageAndDivBordersAreDrawnInTheirStylesAndWidths()
    {
        using (var stream = Drawing())
        using (var document = WordprocessingDocument.Open(stream, false))
        {
            DocxInfo docxInfo = DocxCommand.Load(document);
            DocxModule.getStartingElement(docxInfo, 0, null, null);
            Assert.Equal(1, DocxModule.ya(docxInfo));
            // The lines run to 816 and 1056, which are 8.5 and 11 inches at 96 pixels per inch.
            // The top border is drawn twice, 2 pixels apart at y 32 and 34, and the left border is
            // one 2-pixel line in style 1.
            Assert.Equal(new[]
            {
                "line (32,32)-(816,32) pen #1F497D width 1 style 0",
                "line (32,34)-(816,34) pen #1F497D width 1 style 0",
                "line (32,32)-(32,1056) pen #000000 width 2 style 1",
            }, Calls(docxInfo));

            // Cleared so that only the div border calls are compared.
            Calls(docxInfo).Clear();
            var div = new DivProps();
            div.leftBdr.haveBorder = 1;
            div.leftBdr.type = BorderValues.Dotted;
            // Border widths are in eighths of a point: 8 is 1 pt, drawn 1.33 px wide.
            div.leftBdr.width = 8;
            div.rightBdr.haveBorder = 1;
            div.rightBdr.type = BorderValues.Double;
            // 6 eighths is 0.75 pt; this double border is expected as two 1-px lines, at x 300 and
            // inward at 298.
            div.rightBdr.width = 6;
            // As the expected line ends show, the arguments are left x 100, right x 300, top 50
            // and bottom 150.
            Assert.Equal(1, DocxModule.handleDivBorders(docxInfo, div, 100, 300, 50, 150, 0));
            Assert.Equal(new[] { "line (100,50)-(100,150) pen #000000 width 1.33 style 2", "line (300,50)-(300,150) pen #000000 width 1 style 0", "line (298,50)-(298,150) pen #000000 width 1 style 0" }, Calls(docxInfo));
        }
    }

    [Fact]
    public void TablesTakeTheirStyleThenTheirOwnPropertiesAndOthersTheDefaultStyle()
    {
        using (var stream = Drawing())
        using (var document = WordprocessingDocument.Open(stream, false))
        {
            DocxInfo docxInfo = DocxCommand.Load(document);
            // The document's first table is styled and the second is not.
            Table[] tables = document.MainDocumentPart.Document.Body.Elements<Table>().ToArray();
            var styled = new DocxTblPr();
            DocxModule.initDocxTblPr(styled);
            Assert.Equal(1, DocxModule.ProcessTablePr(docxInfo, tables[0].GetFirstChild<TableProperties>().FirstChild, styled, 0));
            Assert.Equal(("Boxed", 480d, 48d, BorderValues.Double, BorderValues.Dotted, true, TableLayoutValues.Autofit), (styled.tblSyleID, styled.tableWidth, styled.tableIndent, styled.tableBorder.top.value, styled.tableBorder.insideHor.value, styled.tableLook.firstRow, styled.tableLayout));
            Assert.Equal(1, DocxModule.afj(docxInfo, tables[0].GetFirstChild<TableRow>().TableRowProperties.FirstChild, styled));
            Assert.Equal((48d, HeightRuleValues.Exact, 1), (styled.row.height.value, styled.row.height.rule, styled.row.bTableHeader));
            Assert.Equal(1, DocxModule.afb(docxInfo, tables[0].GetFirstChild<TableGrid>(), styled, new DocxTableHeight()));
            // The grid column widths 192 and 288 add up to the table width of 480 read above.
            Assert.Equal(new[] { 192d, 288d }, styled.gridColumn.Take(styled.gridColumnCount));

            var plain = new DocxTblPr();
            DocxModule.initDocxTblPr(plain);
            Assert.Equal(1, DocxModule.ProcessTablePr(docxInfo, tables[1].GetFirstChild<TableProperties>().FirstChild, plain, 0));
            // Without a style the id is "noStyle"; the indent is expected as 24 and the width as
            // 0.
            Assert.Equal(("noStyle", 24d, 0d), (plain.tblSyleID, plain.tableIndent, plain.tableWidth));
            // A look without the no-banding bits bands both rows and columns.
            var look = new DocxTableLook();
            Assert.Equal(1, DocxModule.ProcessTableLook(docxInfo, new TableLook { Val = "0020" }, look));
            Assert.Equal((false, false), (look.noHBand, look.noVBand));
        }
    }

    [Fact]
    public void FieldsGiveTheirResultsInTheirFormatAndKeepTheStoredResultOtherwise()
    {
        // Page 4 of 12. fldTempValue holds the field's stored result, which comes back whenever a
        // code cannot be computed.
        var docxInfo = new DocxInfo { curPageNum = 4, totalPages = 12, culture = CultureInfo.InvariantCulture };
        docxInfo.docxComplexField.fldTempValue = "stored";
        string Field(string code, int expectedType = 0)
        {
            string result = null;
            int type = 0;
            // ProcessFieldCode returns 1 even when it cannot evaluate the code; type reports the
            // kind of field.
            Assert.Equal(1, DocxModule.ProcessFieldCode(docxInfo, code, ref result, &type));
            Assert.Equal(expectedType, type);
            return result;
        }
        // Page 4 in upper and lower roman, and total pages 12. AUTHOR is not computed, so it keeps
        // the stored result. MERGEFORMAT does not change the format.
        Assert.Equal(new[] { "IV", "iv", "12", "stored" }, new[] { Field("PAGE \\* ROMAN"), Field("PAGE \\* roman \\* MERGEFORMAT"), Field("NUMPAGES"), Field("AUTHOR") });
        // {PAGE} is 4, not over 10, so the result is "early". 2 and 2.0 compare as numbers, and
        // the quotes are removed from the result. COMPARE gives 1 or 0, and "b" < "a" is false.
        Assert.Equal(new[] { "early", "a b", "0", "1" }, new[] { Field("IF {PAGE} > 10 \"late\" \"early\""), Field("IF 2 = 2.0 \"a b\" \"c\""), Field("COMPARE \"b\" < \"a\""), Field("COMPARE 10 > 9") });
        // (2+3)*2^2 - -1 = 5*4 + 1 = 21, shown as 21.00 by the \# picture. 7/2 keeps its fraction,
        // and 10 in roman is X.
        Assert.Equal(new[] { "21.00", "3.5", "X" }, new[] { Field("= (2 + 3) * 2 ^ 2 - -1 \\# \"0.00\""), Field("=7/2"), Field("= 5*2 \\* ROMAN") });
        // A division by zero, a missing operand and an unknown operator all keep the stored
        // result.
        Assert.Equal(new[] { "stored", "stored", "stored" }, new[] { Field("= 1 / 0"), Field("= 2 +"), Field("IF 1 ~ 1 \"a\" \"b\"") });
        // FORMCHECKBOX reports type 1 and no result.
        Assert.Null(Field("FORMCHECKBOX", 1));
    }

    [Fact]
    public void EquationRunPropertiesFillTheirStructs()
    {
        using (var stream = Drawing())
        using (var document = WordprocessingDocument.Open(stream, false))
        {
            // The test document holds exactly one math run.
            var run = document.MainDocumentPart.Document.Descendants<DocumentFormat.OpenXml.Math.Run>().Single();
            Docx::_MATH_RUN_PROP math = default;
            Docx::_MATH_TEXT_RUN_PROP text = default;
            Assert.Equal(1, DocxModule.ReadMathRunProperties(&math, run.MathRunProperties));
            Assert.Equal(1, DocxModule.ReadMathTextRunProperties(&text, run.GetFirstChild<RunProperties>()));
            // The fields are read at raw byte offsets into the structs, so a change to their
            // layout must update these offsets. The font name is read as a null-terminated UTF-16
            // string starting at offset 16 of the text struct.
            Assert.Equal((1, 1, 0, 24, "Cambria Math"), (*(int*)((byte*)&math + 16), *(int*)&text, *(int*)((byte*)&text + 4), *(int*)((byte*)&text + 12), new string((char*)((byte*)&text + 16))));
        }
    }

    [Fact]
    public void ShapePensAndBrushesCarryTheShapesColoursAndWidths()
    {
        ltdrw.Engine* engine;
        // A recording engine of the default type, separate from any document.
        DocxModule.L_Drw_Create(default(ltdrw.EngineType), &engine);
        ltdrw.Pen* pen = null;
        ltdrw.Brush* brush = null;
        // The colours and the weight are expected to reach the pen and brush unchanged.
        var stroked = new DocxShapeProp { strokColor = 0xFF4D50C0, weight = 4, strokStyle = 1, fillColor = 0xFF59BB9B };
        DocxModule.setShapePen(engine, stroked, &pen);
        DocxModule.setShapeBrush(engine, stroked, &brush);
        Assert.Equal((0xFF4D50C0u, 4d, 1u, 0xFF59BB9Bu, 0u), (pen->Color, pen->Width, pen->Style, brush->Color, brush->Style));
        // Each pen and brush is freed before the same variables receive the next pair.
        DocxModule.FreeDrawPen(engine, pen, &pen);
        DocxModule.FreeDrawBrush(engine, brush, &brush);
        var bare = new DocxShapeProp { stroked = false, filled = false, strokColor = 0xFF4D50C0, weight = 4 };
        DocxModule.setShapePen(engine, bare, &pen);
        DocxModule.setShapeBrush(engine, bare, &brush);
        // With stroked and filled false, the pen gets width 0 and style 5 and the brush style 1,
        // although strokColor and weight are set.
        Assert.Equal((0d, 5u, 1u), (pen->Width, pen->Style, brush->Style));
        DocxModule.L_Drw_Destroy(engine);
    }

    /// <summary>What the render pass draws on page 1 of a document of that body.</summary>
    internal static List<string> Rendered(string body)
    {
        using (var stream = Documents.Layout(body))
        using (var document = WordprocessingDocument.Open(stream, false))
        {
            DocxInfo docxInfo = DocxCommand.Load(document);
            Assert.Equal(1, DocxModule.RunInfoPass(docxInfo));
            // The info pass must run before the render pass; both are expected to return 1.
            Assert.Equal(1, DocxModule.RunRenderPass(docxInfo, 1));
            return Calls(docxInfo);
        }
    }

    /// <summary>
    /// Wraps VML shapes in a run of their own.
    /// </summary>
    static string Pict(string shapes) => $"<w:r><w:pict>{shapes}</w:pict></w:r>";

    [Fact]
    public void AnInlinePictureTakesItsPlaceInItsLine()
    {
        List<string> calls = Rendered("<w:p><w:r><w:t xml:space=\"preserve\">Before </w:t></w:r><w:r><w:drawing><wp:inline><wp:extent cx=\"914400\" cy=\"457200\"/><wp:docPr id=\"1\" name=\"P\"/><a:graphic><a:graphicData uri=\"http://schemas.openxmlformats.org/drawingml/2006/picture\">"
            + "<pic:pic><pic:nvPicPr><pic:cNvPr id=\"1\" name=\"P\"/><pic:cNvPicPr/></pic:nvPicPr><pic:blipFill><a:blip r:embed=\"rIdImage\"/></pic:blipFill><pic:spPr/></pic:pic></a:graphicData></a:graphic></wp:inline></w:drawing></w:r><w:r><w:t xml:space=\"preserve\"> after</w:t></w:r></w:p>");
        // Each call is cut at " colour" so text colours are not compared. The extent of 914400 x
        // 457200 EMU is 96 x 48 px. The picture starts at 96 + 47.67 = 143.67, after "Before " and
        // its space, and " after" starts 96 px later at 239.67.
        Assert.Equal(new[] { "text \"Before\" in (96,131) 44x17", "image 1x1 px from (0,0) 1x1 into (143.67,96) 96x48", "text \" after\" in (239.67,131) 40.33x17" }, calls.Select(c => c.Split(new[] { " colour" }, StringSplitOptions.None)[0]));
    }

    [Fact]
    public void AnAnchoredChartIsDrawnAtItsOffsetInItsFramesAndOneBehindTheTextFirst()
    {
        // behind sets behindDoc. The chart is offset 914400 EMU (96 px) from the margin and 457200
        // EMU (48 px) below the paragraph, and is 288 x 192 px in size.
        string Anchored(string behind) => "<w:p><w:r><w:t>Anchor</w:t></w:r><w:r><w:drawing><wp:anchor simplePos=\"0\" relativeHeight=\"1\" behindDoc=\"" + behind + "\" locked=\"0\" layoutInCell=\"1\" allowOverlap=\"1\"><wp:simplePos x=\"0\" y=\"0\"/>"
            + "<wp:positionH relativeFrom=\"margin\"><wp:posOffset>914400</wp:posOffset></wp:positionH><wp:positionV relativeFrom=\"paragraph\"><wp:posOffset>457200</wp:posOffset></wp:positionV><wp:extent cx=\"2743200\" cy=\"1828800\"/><wp:wrapNone/><wp:docPr id=\"2\" name=\"C\"/>"
            + "<a:graphic><a:graphicData uri=\"http://schemas.openxmlformats.org/drawingml/2006/chart\"><c:chart r:id=\"rIdChart\"/></a:graphicData></a:graphic></wp:anchor></w:drawing></w:r></w:p>";
        List<string> chart;
        using (var stream = Documents.Layout(""))
        using (var document = WordprocessingDocument.Open(stream, false))
        {
            DocxInfo docxInfo = DocxCommand.Load(document);
            // The same frame worked out by hand: left is 96 margin + 96 = 192, top is 96 + 48 =
            // 144, right is 192 + 288 = 480, and bottom is 144 + 192 = 336.
            var rect = new L_RECTD { left = 192, top = 144, right = 480, bottom = 336 };
            var properties = new Xlsx::ChartsWindows.GeneralProperties { dpi = 96, scale = 1, culture = CultureInfo.InvariantCulture, theme = document.MainDocumentPart.ThemePart.Theme };
            // Drawing the chart part on its own gives the calls the page must contain.
            DocxModule.RenderChartPart(properties, docxInfo.engineDispatch, document.MainDocumentPart.ChartParts.Single(), &rect, 1);
            chart = Calls(docxInfo);
        }
        List<string> front = Rendered(Anchored("0")), behind = Rendered(Anchored("1"));
        Assert.StartsWith("text \"Anchor\" in (96,96)", front[0]);
        // In front of the text, the chart's calls follow the paragraph text.
        Assert.Equal(chart, front.Skip(1));
        // Behind the text, the chart comes first and the text after it.
        Assert.Equal(chart.Concat(front.Take(1)), behind);
    }

    [Fact]
    public void AVmlRectanglesPenAndBrushComeFromItsNamedAndShortHexColours()
    {
        // Each rectangle sits 10 pt right of and 5 pt below the text and is 100 x 50 pt: 96 +
        // 13.33 = 109.33, 96 + 6.67 = 102.67, and 133.33 x 66.67 px.
        string rect(string colour) => $"<v:rect style=\"position:absolute;margin-left:10pt;margin-top:5pt;width:100pt;height:50pt;z-index:1;mso-position-vertical-relative:text\" strokecolor=\"red\" fillcolor=\"{colour}\"/>";
        // The middle run is hidden with vanish. #F80 expands each digit to give #FF8800, and the
        // names red and lime give #FF0000 and #00FF00.
        List<string> calls = Rendered("<w:p>" + Pict(rect("#F80")) + "<w:r><w:rPr><w:vanish/></w:rPr><w:pict>" + rect("blue") + "</w:pict></w:r>" + Pict(rect("lime")) + "</w:p>");
        // The shape of the hidden run is not drawn; the run after it is not hidden.
        Assert.Equal(new[] { "rectangle (109.33,102.67) 133.33x66.67 fill #FF8800 style 0 pen #FF0000 width 1 style 0", "rectangle (109.33,102.67) 133.33x66.67 fill #00FF00 style 0 pen #FF0000 width 1 style 0" }, calls);
    }

    [Fact]
    public void VmlShapesOfAParagraphAreDrawnInTheOrderOfTheirRunsAnArcAGroupAndAShapeTypesPath()
    {
        // The shape's adj of 5400 overrides the shapetype's 10800, so @0 = val #0 = 5400. Over a
        // coordsize of 21600 that is a quarter of 133.33 px, which puts the apex at x 96 + 33.33 =
        // 129.33.
        List<string> calls = Rendered("<w:p>"
            + Pict("<v:shapetype id=\"tri\" coordsize=\"21600,21600\" adj=\"10800\" path=\"m@0,l,21600r21600,xe\"><v:formulas><v:f eqn=\"val #0\"/></v:formulas></v:shapetype>"
                + "<v:shape type=\"#tri\" adj=\"5400\" style=\"position:absolute;width:100pt;height:100pt;z-index:3;mso-position-vertical-relative:text\" strokecolor=\"#00F\" fillcolor=\"lime\"/>")
            + Pict("<v:arc style=\"position:absolute;width:75pt;height:75pt;z-index:1\" startangle=\"0\" endangle=\"90\"/>")
            + Pict("<v:group style=\"position:absolute;width:200pt;height:100pt;z-index:2\" coordsize=\"2000,1000\"><v:oval style=\"position:absolute;left:0;top:0;width:1000;height:1000\" fillcolor=\"yellow\"/>"
                + "<v:rect style=\"position:absolute;left:1000;top:500;width:1000;height:500\" filled=\"f\"/></v:group>") + "</w:p>");
        // Calls come in run order even though the z-indexes are 3, 1 and 2. The 75-pt arc is 100
        // px: a quarter circle of radius 50 around (146,146), drawn as one bezier. The group maps
        // 2000 x 1000 units onto 266.67 x 133.33 px, so 1000 units are 133.33 px. The rectangle
        // with filled="f" gets brush style 1 with white.
        Assert.Equal(new[]
        {
            "polygon 3 points (129.33,96) (96,229.33) (229.33,229.33) fill #00FF00 style 0 pen #0000FF width 1 style 0",
            "bezier 4 points (146,96) (172.63,95.38) (196.62,119.37) (196,146) pen #000000 width 1 style 0",
            "ellipse (96,0) 133.33x133.33 fill #FFFF00 style 0 pen #000000 width 1 style 0",
            "rectangle (229.33,66.67) 133.33x66.67 fill #FFFFFF style 1 pen #000000 width 1 style 0",
        }, calls);
    }

    [Fact]
    public void ADrawingMLShapesSchemeColourTakesItsLuminanceAndItsOutlineItsShade()
    {
        List<string> calls = Rendered("<w:p><w:r><w:drawing><wp:inline><wp:extent cx=\"914400\" cy=\"914400\"/><wp:docPr id=\"3\" name=\"S\"/><a:graphic><a:graphicData uri=\"http://schemas.microsoft.com/office/word/2010/wordprocessingShape\"><wps:wsp><wps:cNvSpPr/><wps:spPr><a:prstGeom prst=\"ellipse\"/>"
            + "<a:solidFill><a:schemeClr val=\"accent1\"><a:lumMod val=\"60000\"/><a:lumOff val=\"40000\"/></a:schemeClr></a:solidFill><a:ln w=\"12700\"><a:solidFill><a:srgbClr val=\"C0504D\"><a:shade val=\"50000\"/></a:srgbClr></a:solidFill></a:ln></wps:spPr><wps:bodyPr/></wps:wsp></a:graphicData></a:graphic></wp:inline></w:drawing></w:r></w:p>");
        // accent1 comes from the document's theme and is adjusted by lumMod and lumOff. shade
        // 50000 halves each channel of C0504D: 0xC0 to 0x60, 0x50 to 0x28, and 0x4D (77) to 0x26
        // (38). 12700 EMU is 1 pt, or 1.33 px, and 914400 EMU is 96 px.
        Assert.Equal("ellipse (96,96) 96x96 fill #95B3D7 style 0 pen #602826 width 1.33 style 0", Assert.Single(calls));
    }

    [Fact]
    public void ADocumentChartIsDrawnThroughTheChartsCode()
    {
        using (var stream = Drawing())
        using (var document = WordprocessingDocument.Open(stream, false))
        {
            DocxInfo docxInfo = DocxCommand.Load(document);
            var rect = new L_RECTD { left = 0, top = 0, right = 400, bottom = 300 };
            var properties = new Xlsx::ChartsWindows.GeneralProperties { dpi = 96, scale = 1, culture = CultureInfo.InvariantCulture, theme = document.MainDocumentPart.ThemePart.Theme };
            // RenderChartPart is expected to return 0 for this chart.
            Assert.Equal(0, DocxModule.RenderChartPart(properties, docxInfo.engineDispatch, document.MainDocumentPart.ChartParts.Single(), &rect, 1));
            // The height is the part after "x" in the third space-separated token, "wxh".
            double[] heights = Calls(docxInfo).Where(c => c.StartsWith("rectangle")).Select(c => double.Parse(c.Split(' ')[2].Split('x')[1], CultureInfo.InvariantCulture)).ToArray();
            // The second column is expected to be four times as tall as the first.
            Assert.Equal(4, heights[1] / heights[0], 3);
        }
    }

    [Fact]
    public void TheEmbeddedFontIsUnscrambledForTheFontTableAndClosingFreesItAndTheDocument()
    {
        // A family no other test uses, so HasFont reflects only this document.
        var stream = Drawing("Closing Test");
        var document = WordprocessingDocument.Open(stream, false);
        DocxInfo docxInfo = DocxCommand.Load(document);
        // The font is found once the document has loaded.
        Assert.True(Win32.Gdi32.HasFont("Closing Test"));
        docxInfo.bDestroyengineDispatch = 1;
        DocxModule.tu(docxInfo);
        Assert.False(Win32.Gdi32.HasFont("Closing Test"));
        // Reading a part of a disposed package throws ObjectDisposedException, which shows the
        // document was closed.
        Assert.Throws<ObjectDisposedException>(() => document.MainDocumentPart);
    }

    [Fact]
    public void TheResolveHookLoadsTheOpenXmlAssemblyFromTheKernelsResourceDirectory()
    {
        // A temporary directory that holds a copy of the OpenXml assembly under its usual file
        // name.
        string directory = Path.Combine(Path.GetTempPath(), "resource-directory-test");
        Directory.CreateDirectory(directory);
        File.Copy(typeof(WordprocessingDocument).Assembly.Location, Path.Combine(directory, "DocumentFormat.OpenXml.dll"), true);
        // HookDomain(1) and HookDomain(0) bracket the test, and the finally block resets both the
        // variable and the hook whatever fails in between.
        ExportDocument.HookDomain(1);
        try
        {
            Environment.SetEnvironmentVariable("KERNEL_RESOURCE_DIRECTORY", null);
            // With no resource directory the name cannot be resolved, and loading throws an
            // IOException.
            Assert.ThrowsAny<IOException>(() => Assembly.Load("DocumentFormat.OpenXml.Resolved"));
            Environment.SetEnvironmentVariable("KERNEL_RESOURCE_DIRECTORY", directory);
            // With the variable set, the requested name resolves to the copied
            // DocumentFormat.OpenXml assembly.
            Assert.Equal("DocumentFormat.OpenXml", Assembly.Load("DocumentFormat.OpenXml.Resolved").GetName().Name);
        }
        finally
        {
            Environment.SetEnvironmentVariable("KERNEL_RESOURCE_DIRECTORY", null);
            ExportDocument.HookDomain(0);
        }
    }
}
