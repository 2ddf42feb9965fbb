/*
 * Checks how Word package data is read into a DocxInfo and then used for styles, themes, fonts,
 * numbering and sections. Every test opens the same report package read-only from a fresh stream
 * and builds its DocxInfo through Load. The style and numbering tests first copy the document
 * defaults into fresh property objects, because the module calls only layer style values onto what
 * they are given. The section test calls RunInfoPass before it asks for per-page elements or
 * header heights, since those calls read the page data that pass fills in.
 */
extern alias Docx;
using System.Linq;
using DocumentFormat.OpenXml.Packaging;
using DocumentFormat.OpenXml.Wordprocessing;
using Docx::DocxWindows;
using Xunit;
using DocxModule = Docx::Module1;

public unsafe class DocxTests
{
    /// <summary>
    /// Every test builds its DocxInfo through this one call, so each test starts from a freshly
    /// parsed document.
    /// </summary>
    static DocxInfo Load(WordprocessingDocument document) => DocxCommand.Load(document);

    [Fact]
    public void StylesTakeTheDocumentDefaultsAndTheirBaseStyle()
    {
        using (var stream = Documents.Report())
        using (var document = WordprocessingDocument.Open(stream, false))
        {
            DocxInfo docxInfo = Load(document);
            Assert.Equal(("Calibri", 22, 20, 276), (docxInfo.docxRunPrDefault.fontAscii, docxInfo.docxRunPrDefault.fontSize, docxInfo.docxPrgPrDefault.spacing.after, docxInfo.docxPrgPrDefault.spacing.line));
            var paragraph = new DocxPrgPr();
            var run = new DocxRunPr();
            // The defaults are copied in first, so the style call below changes only what the
            // style sets and inherits the rest.
            ExportDocument.CopyPrgPrs(paragraph, docxInfo.docxPrgPrDefault);
            ExportDocument.CopyRunPrs(run, docxInfo.docxRunPrDefault);
            Assert.Equal(1, DocxModule.aer(docxInfo, "Heading1", null, paragraph, run));
            // Spacing after stays 20, the default copied in above, which shows that Heading1
            // leaves that value to the defaults or its base style.
            Assert.Equal((true, 28, 48, 20), (run.bold, run.fontSize, paragraph.spacing.before, paragraph.spacing.after));
            // An unknown style name still returns 1 and leaves the properties as they were.
            Assert.Equal(1, DocxModule.aer(docxInfo, "Missing", null, paragraph, run));
            // The chained style named LoopA must still return 1, and it leaves italic set on the
            // run.
            Assert.Equal(1, DocxModule.aer(docxInfo, "LoopA", null, paragraph, run));
            Assert.True(run.italic);
        }
    }

    [Fact]
    public void ThemeFontsAndColoursAndTheFontTableAreRead()
    {
        using (var stream = Documents.Report())
        using (var document = WordprocessingDocument.Open(stream, false))
        {
            DocxInfo docxInfo = Load(document);
            Assert.Equal(("Cambria", "Calibri"), (docxInfo.docxThemeFonts.major.latin, docxInfo.docxThemeFonts.minor.latin));
            Assert.Equal("4F81BD", docxInfo.themeColor.Single(c => c.clrName == "accent1").clrValue);
            DocxFont calibri = docxInfo.fontTable.first, cambria = calibri.next;
            Assert.Equal(("Calibri", false, "Cambria", "Georgia", true), (calibri.name, calibri.useAltName, cambria.name, cambria.altName, cambria.useAltName));
        }
    }

    [Fact]
    public void NumberedListLevelsAreWrittenInTheirOwnFormats()
    {
        using (var stream = Documents.Report())
        using (var document = WordprocessingDocument.Open(stream, false))
        {
            DocxInfo docxInfo = Load(document);
            // The report holds exactly one numbering definition, and its id drives the label
            // lookup.
            DocxNumbering numbering = Assert.Single(docxInfo.docxNumList);
            DocxLevel[] levels = null;
            // levels starts as null and GetLabelInfo fills it through ref with the level array for
            // that numbering id.
            Assert.Equal(1, DocxModule.GetLabelInfo(docxInfo, numbering.numId, ref levels));
            string[] labels = Enumerable.Range(0, 3).Select(ilvl =>
            {
                var docxLvl = new DocxLvl();
                // Each level's raw lvl data is expanded into a DocxLvl before it is formatted,
                // because GetFormattedText reads the format from that object.
                DocxModule.PopulateDocxLvlData(docxInfo, levels[ilvl].lvl, docxLvl);
                return DocxModule.GetFormattedText(levels, ilvl, docxLvl, numbering.lvlOverride);
            }).ToArray();
            // The second label "1.b)" carries the first level's number as well as its own letter,
            // while level three shows only its own roman number.
            Assert.Equal(new[] { "1.", "1.b)", "IV" }, labels);
            // Case follows the flag: 14 gives lower-case "xiv", 1990 gives "MCMXC", and 0 gives an
            // empty string.
            Assert.Equal(new[] { "xiv", "MCMXC", "" }, new[] { DocxModule.intToRoman(14, false), DocxModule.intToRoman(1990, true), DocxModule.intToRoman(0, true) });
        }
    }

    [Fact]
    public void SectionsGiveEachPageItsSizeMarginsColumnsAndFirstElement()
    {
        using (var stream = Documents.Report())
        using (var document = WordprocessingDocument.Open(stream, false))
        {
            DocxInfo docxInfo = Load(document);
            Assert.Equal(2, docxInfo.sectPrList.sectCount);
            DocxSectPr first = docxInfo.sectPrList.first, second = first.next;
            // Values are in pixels at 96 per inch: 816 by 1056 is an 8.5 by 11 inch page, with a
            // one-inch top margin of 96.
            Assert.Equal((816d, 1056d, 96d, 48d, 1), (first.pageWidth, first.pageHeight, first.marginTop, first.marginHeader, first.columns.count));
            Assert.Equal((PageOrientationValues.Landscape, 72d, 2), (second.pageOrient, second.marginLeft, second.columns.count));
            // Each of the two columns takes half of the page width left after 144 and 48 are taken
            // off, checked to six decimal places.
            Assert.Equal(second.pageWidth - 144 - 48, second.columns.col[0].width * 2, 6);

            // RunInfoPass fills totalPages and the per-page element lists that the calls below
            // read.
            Assert.Equal(1, DocxModule.RunInfoPass(docxInfo));
            Assert.Equal((2, 4), (docxInfo.totalPages, docxInfo.docxPageElements[1].first.parent));
            // Element 4 is where page 2 starts, and getStartingElement also makes the landscape
            // section current.
            Assert.Equal("Landscape part", DocxModule.getStartingElement(docxInfo, 4, null, null).InnerText);
            Assert.Same(second, docxInfo.curSectPr);
            Assert.Equal(1, DocxModule.ReadSectionControlsHeights(docxInfo, 2));
            // For page 2 the usable height is the page height less 96.
            Assert.Equal((48d, 24d, second.pageHeight - 96), (docxInfo.controls.headerHeight, docxInfo.controls.headerStartingPos, docxInfo.controls.pageLogicalHeight));
        }
    }
}
