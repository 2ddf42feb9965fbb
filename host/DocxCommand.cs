// host docx <file> [page]: plays the filter's part for a document: opens it through the module's
// redirected file stream into DocxInfo with an engine, runs the module's loaders in the order the
// module implies (styles, theme fonts, font table, numbering, web divs, sections, columns) and
// prints what they read, then where page N starts.
extern alias Docx;
using System;
using System.Globalization;
using System.Linq;
using DocumentFormat.OpenXml;
using DocumentFormat.OpenXml.Packaging;
using DocumentFormat.OpenXml.Wordprocessing;
using Docx::DocxWindows;
using DocxModule = Docx::Module1;
using _PAGEELEMENTS = Docx::_PAGEELEMENTS;
using _PAGEINFO = Docx::_PAGEINFO;

static unsafe class DocxCommand
{
    public static void Run(string path, int page)
    {
        ExportDocument.HookDomain(1);
        using (var stream = new Docx::LfdoxRedirect.RedirectFileStream(path, false))
        using (var document = WordprocessingDocument.Open(stream, false))
        {
            DocxInfo docxInfo = Load(document);
            Print(docxInfo, page);
            DocxModule.L_Drw_Destroy(docxInfo.engineDispatch);
        }
    }

    /// <summary>
    /// DocxInfo for the document with an engine, and the module's loaders run over it.
    /// </summary>
    public static DocxInfo Load(WordprocessingDocument document)
    {
        var docxInfo = new DocxInfo { pageDPI = 96, culture = CultureInfo.InvariantCulture, wordDoc = document, docPart = document.MainDocumentPart, doc = document.MainDocumentPart.Document };
        ltdrw.Engine* engine;
        DocxModule.L_Drw_Create(default(ltdrw.EngineType), &engine);
        docxInfo.engineDispatch = docxInfo.engineDispatchUtil = engine;

        Check("styles", DocxModule.aek(docxInfo));
        Check("font table", DocxModule.yl(docxInfo));
        _PAGEELEMENTS pageElements = default;
        Check("numbering", DocxModule.PopulateNumberingPart(docxInfo, &pageElements));
        Check("web divs", DocxModule.ParseWebDivs(docxInfo));

        _PAGEINFO pageInfo;
        var headerRef = new DocxHeaderFooter();
        var footerRef = new DocxHeaderFooter();
        int haveSection = 0, sectionFlag = 0;
        foreach (Paragraph paragraph in docxInfo.doc.Body.Elements<Paragraph>())
            Check("section", DocxModule.ReadSectionProperties(docxInfo, &pageInfo, paragraph, headerRef, footerRef, &haveSection, &sectionFlag));
        SectionProperties last = docxInfo.doc.Body.GetFirstChild<SectionProperties>();
        var lastSection = new DocxSectPr();
        if (docxInfo.sectPrList == null)
            docxInfo.sectPrList = new DocxSectPrList { first = lastSection };
        else
            docxInfo.sectPrList.last.next = lastSection;
        docxInfo.sectPrList.last = lastSection;
        if (last != null)
            Check("section", DocxModule.ReadPageProperties(docxInfo, last, lastSection, &pageInfo));
        docxInfo.columnLastParent = DocxModule.ue(docxInfo.sectPrList);
        return docxInfo;
    }

    static void Check(string loader, int result)
    {
        if (result != 1)
            Console.WriteLine($"{loader,-14}stopped: {result}");
    }

    static string Number(double value) => value.ToString("0.##", CultureInfo.InvariantCulture);

    static void Print(DocxInfo docxInfo, int page)
    {
        int styles = 0;
        for (DocxStyle style = docxInfo.docxStyles.first; style != null; style = style.next)
            styles++;
        Console.WriteLine($"styles        {styles}");
        DocxRunPr run = docxInfo.docxRunPrDefault;
        DocxPrgPr paragraph = docxInfo.docxPrgPrDefault;
        if (run != null)
            Console.WriteLine($"default run   font {run.fontAscii}, size {run.fontSize / 2.0} pt, bold {run.bold}");
        if (paragraph != null)
            Console.WriteLine($"default para  spacing after {paragraph.spacing.after} twips, line {paragraph.spacing.line} {paragraph.spacing.lineRule}, justification {paragraph.justification}");
        Console.WriteLine($"theme fonts   major {docxInfo.docxThemeFonts.major.latin}, minor {docxInfo.docxThemeFonts.minor.latin}");
        for (DocxFont font = docxInfo.fontTable?.first; font != null; font = font.next)
            Console.WriteLine($"font          {font.name}{(font.altName != null ? " (alt " + font.altName + ")" : "")}, family {font.fontFamily}, pitch {font.pitch}{(font.useAltName ? ", drawn with its alternative" : "")}");
        foreach (DocxNumbering numbering in docxInfo.docxNumList ?? new DocxNumbering[0])
        {
            DocxLevel[] levels = null;
            DocxModule.GetLabelInfo(docxInfo, numbering.numId, ref levels);
            for (int ilvl = 0; levels != null && ilvl < levels.Length; ilvl++)
            {
                if (levels[ilvl].lvl == null)
                    continue;
                var docxLvl = new DocxLvl();
                DocxModule.PopulateDocxLvlData(docxInfo, levels[ilvl].lvl, docxLvl);
                Console.WriteLine($"list {numbering.numId} level {ilvl} {docxLvl.numFrm}: \"{DocxModule.GetFormattedText(levels, ilvl, docxLvl, numbering.lvlOverride)}\"");
            }
        }
        Console.WriteLine($"sections      {docxInfo.sectPrList.sectCount + 1}");
        int number = 1;
        for (DocxSectPr section = docxInfo.sectPrList.first; section != null; section = section.next, number++)
            Console.WriteLine($"section {number}     page {Number(section.pageWidth)} x {Number(section.pageHeight)} px, margins {Number(section.marginLeft)}/{Number(section.marginTop)}/{Number(section.marginRight)}/{Number(section.marginBottom)}, header {Number(section.marginHeader)}, footer {Number(section.marginFooter)}, columns {section.columns.count}{(section.columns.count > 1 ? " of " + string.Join("/", section.columns.col.Select(c => Number(c.width))) : "")}");
    }
}
