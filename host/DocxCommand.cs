// host docx <file> [page]: plays the filter's part for a document: opens it through the module's
// redirected file stream into DocxInfo with an engine, runs the module's loaders in the order the
// module implies (settings, styles, theme fonts, font table, numbering, web divs, sections,
// columns) and prints what they read, then runs its info pass (the page count) and its render
// pass for page N and prints where the page starts and what was drawn.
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
    /// <summary>
    /// The module's start, as its loader runs it: a language support, the module's Initialize, and
    /// an exit callback that says when the module's unload ran.
    /// </summary>
    public static void Start()
    {
        CrtImplementationDetails.LanguageSupport languageSupport;
        DocxModule.CreateLanguageSupport(&languageSupport);
        DocxModule.Initialize(&languageSupport);
        DocxModule.DestroyLanguageSupport(&languageSupport);
        DocxModule._atexit_m_appdomain(() => Console.WriteLine("module        DocxWindows unloaded"));
        Console.WriteLine("module        DocxWindows started");
    }

    /// <summary>Runs the filter over the document and prints what it computed; 1 when the file is not a document.</summary>
    public static int Run(string path, int page)
    {
        using (var stream = new Docx::LfdoxRedirect.RedirectFileStream(path, false))
        using (WordprocessingDocument document = Open(stream))
        {
            if (document?.MainDocumentPart == null)
            {
                Console.WriteLine("not a document");
                return 1;
            }
            DocxInfo docxInfo = Load(document);
            Print(docxInfo);
            Check("info pass", DocxModule.RunInfoPass(docxInfo));
            page = Math.Max(1, Math.Min(page, docxInfo.totalPages));
            Check("render pass", DocxModule.RunRenderPass(docxInfo, page));
            PrintPage(docxInfo, page);
            DrawPage(docxInfo, page);
            foreach (string call in docxInfo.engineDispatch->Calls)
                Console.WriteLine($"  draw        {call}");
            docxInfo.bDestroyengineDispatch = 1;
            DocxModule.tu(docxInfo);
            Console.WriteLine("closed");
        }
        return 0;
    }

    /// <summary>The package in the stream, or null when the file is not one.</summary>
    static WordprocessingDocument Open(System.IO.Stream stream)
    {
        try
        {
            return WordprocessingDocument.Open(stream, false);
        }
        catch (Exception e) when (e is System.IO.FileFormatException || e is OpenXmlPackageException || e is System.IO.InvalidDataException)
        {
            return null;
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

        Check("settings", DocxModule.ReadDocumentSettings(docxInfo));
        Check("styles", DocxModule.aek(docxInfo));
        Check("font table", DocxModule.yl(docxInfo));
        _PAGEELEMENTS pageElements = default;
        Check("numbering", DocxModule.PopulateNumberingPart(docxInfo, &pageElements));
        Check("web divs", DocxModule.ParseWebDivs(docxInfo));

        _PAGEINFO pageInfo;
        Check("sections", DocxModule.ReadDocumentSections(docxInfo, &pageInfo));
        docxInfo.columnLastParent = DocxModule.ue(docxInfo.sectPrList);
        return docxInfo;
    }

    static void Check(string loader, int result)
    {
        if (result != 1)
            Console.WriteLine($"{loader,-14}stopped: {result}");
    }

    static string Number(double value) => value.ToString("0.##", CultureInfo.InvariantCulture);

    /// <summary>
    /// Where page N starts and its layout: the module's starting element and section for it, and
    /// the header and footer heights and logical size it works out for the page.
    /// </summary>
    static void PrintPage(DocxInfo docxInfo, int page)
    {
        DocxPageElementsFL first = docxInfo.docxPageElements[page - 1].first, last = docxInfo.docxPageElements[page - 1].last;
        DocxSectPr section = docxInfo.docxPageElements[page - 1].sectPr;
        DocxControls controls = docxInfo.controls;
        Console.WriteLine($"pages         {docxInfo.totalPages}");
        OpenXmlElement lastElement = docxInfo.doc.Body.ChildElements.ElementAtOrDefault(last.parent);
        Console.WriteLine($"page {page}        body elements {first.parent} (from {(first.parentElement is Table ? "row " + (first.rowNum + 1) + ", part " + (first.nCurSplitIndex + 1) : "line " + (first.prgLineNum + 1))}) to {last.parent}{(last.child == -1 ? "" : lastElement is Table ? " (to row " + (last.rowNum + 1) + ", part " + (last.nCurSplitIndex + 1) + ")" : " (to line " + last.prgLineNum + ")")}");
        Console.WriteLine($"  size        {Number(section.pageWidth)} x {Number(section.pageHeight)} px, margins {Number(section.marginLeft)}/{Number(section.marginTop)}/{Number(section.marginRight)}/{Number(section.marginBottom)}");
        Console.WriteLine($"  header      {Number(controls.headerHeight)} px from {Number(controls.headerStartingPos)}, footer {Number(controls.footerHeight)} px from {Number(controls.footerStartingPos)}");
        Console.WriteLine($"  text area   {Number(controls.pageLogicalWidth)} x {Number(controls.pageLogicalHeight)} px in {section.columns.count} column(s)");
    }

    /// <summary>
    /// What page N's elements hold: each table's properties, row heights, height and grid (the
    /// module's measuring of it); each field's result; each equation run's properties. Its drawings
    /// and shapes are drawn by the render pass, and the engine's calls are printed after this.
    /// </summary>
    static void DrawPage(DocxInfo docxInfo, int page)
    {
        DocxPageElements pageElements = docxInfo.docxPageElements[page - 1];
        docxInfo.curPageNum = page;
        OpenXmlElement[] elements = docxInfo.doc.Body.ChildElements.Skip(pageElements.first.parent).Take(pageElements.last.parent + 1 - pageElements.first.parent).ToArray();
        foreach (Table table in elements.OfType<Table>())
        {
            // The module's measuring of the table, as the walker runs it: its properties, rows and grid.
            var docxTblPr = new DocxTblPr();
            DocxModule.initDocxTblPr(docxTblPr);
            var docxTableHeight = new DocxTableHeight();
            int error = 0;
            double height = DocxModule.agp(docxInfo, docxTableHeight, docxTblPr, table.FirstChild, 0, false, 0, table.ChildElements.Count, 0, -1, &error);
            Check("table", error == 0 ? 1 : error);
            DocxTableBorder borders = docxTblPr.tableBorder;
            Console.WriteLine($"table         style {docxTblPr.tblSyleID}, width {Number(docxTableHeight.tableWidth)} px, indent {Number(docxTblPr.tableIndent)}, layout {docxTblPr.tableLayout}, borders top {borders.top.value} {borders.top.size} / inside {borders.insideHor.value}, first row {docxTblPr.tableLook.firstRow}, banded rows {!docxTblPr.tableLook.noHBand}");
            Console.WriteLine($"  rows        {string.Join(", ", docxTableHeight.rows.Take(docxTableHeight.rowsCount).Select(r => Number(r.rowHeight)))} px, height {Number(height)} px{(docxTableHeight.hasTableHeader == 1 ? ", header rows to " + docxTableHeight.tableHeaderLastIndex : "")}");
            Console.WriteLine($"  grid        {string.Join(" ", docxTblPr.gridColumn.Take(docxTblPr.gridColumnCount).Select(Number))} px{(table.GetFirstChild<TableGrid>() == null ? " (autofit)" : "")}");
        }
        foreach (OpenXmlElement element in elements)
        {
            // A simple field's stored result is its text; a field in fldChar runs has the text of the runs between its separate and end marks.
            foreach (var (code, stored) in element.Descendants<FieldCode>().Select(f => (f.Text, StoredResult(f))).Concat(element.Descendants<SimpleField>().Select(f => (f.Instruction.Value, f.InnerText))))
            {
                docxInfo.docxComplexField.fldTempValue = stored;
                string result = null;
                int fieldType = 0;
                DocxModule.ProcessFieldCode(docxInfo, code.Trim(), ref result, &fieldType);
                Console.WriteLine($"field         {code.Trim()}: \"{result}\"{(fieldType != 0 ? " type " + fieldType : "")}");
            }
            foreach (DocumentFormat.OpenXml.Math.Run mathRun in element.Descendants<DocumentFormat.OpenXml.Math.Run>())
            {
                Docx::_MATH_RUN_PROP math = default;
                Docx::_MATH_TEXT_RUN_PROP text = default;
                if (mathRun.MathRunProperties != null)
                    DocxModule.ReadMathRunProperties(&math, mathRun.MathRunProperties);
                if (mathRun.GetFirstChild<RunProperties>() != null)
                    DocxModule.ReadMathTextRunProperties(&text, mathRun.GetFirstChild<RunProperties>());
                Console.WriteLine($"equation run  \"{mathRun.InnerText}\": literal {*(int*)((byte*)&math + 16)}, bold {*(int*)&text}, italic {*(int*)((byte*)&text + 4)}, size {*(int*)((byte*)&text + 12)}, font \"{new string((char*)((byte*)&text + 16))}\"");
            }
        }
    }

    /// <summary>The text of the runs after the field code's run, from its separate mark to its end mark; nested fields are skipped.</summary>
    static string StoredResult(FieldCode code)
    {
        var text = new System.Text.StringBuilder();
        int depth = 0;
        bool separated = false;
        foreach (Run run in code.Parent.ElementsAfter().OfType<Run>())
        {
            FieldCharValues? mark = run.GetFirstChild<FieldChar>()?.FieldCharType?.Value;
            if (mark == FieldCharValues.Begin)
                depth++;
            else if (mark == FieldCharValues.End && depth-- == 0)
                break;
            else if (mark == FieldCharValues.Separate && depth == 0)
                separated = true;
            else if (separated && depth == 0)
                text.Append(string.Concat(run.Elements<Text>().Select(t => t.Text)));
        }
        return text.ToString();
    }

    static void Print(DocxInfo docxInfo)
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
            Console.WriteLine($"default para  spacing after {paragraph.spacing.after / 2.0} pt, line {paragraph.spacing.line} {paragraph.spacing.lineRule}, justification {paragraph.justification}");
        Console.WriteLine($"theme fonts   major {docxInfo.docxThemeFonts.major.latin}, minor {docxInfo.docxThemeFonts.minor.latin}");
        Console.WriteLine($"theme colours {string.Join(", ", docxInfo.themeColor?.Where(c => c.clrName != null).Select(c => c.clrName + " " + c.clrValue) ?? new string[0])}");
        for (DocxStyle style = docxInfo.docxStyles.first; style != null; style = style.next)
        {
            var paragraph2 = new DocxPrgPr();
            var run2 = new DocxRunPr();
            ExportDocument.CopyPrgPrs(paragraph2, docxInfo.docxPrgPrDefault);
            ExportDocument.CopyRunPrs(run2, docxInfo.docxRunPrDefault);
            DocxModule.aer(docxInfo, style.styleId, null, paragraph2, run2);
            Console.WriteLine($"style         {style.styleId}{(style.basedOn != null ? " (based on " + style.basedOn + ")" : "")}: {run2.fontAscii} {run2.fontSize / 2.0} pt{(run2.bold ? " bold" : "")}, spacing before {paragraph2.spacing.before / 2.0} after {paragraph2.spacing.after / 2.0} pt");
        }
        Console.WriteLine($"web divs      {docxInfo.divMap?.Count ?? 0}");
        for (DocxFont font = docxInfo.fontTable?.first; font != null; font = font.next)
            Console.WriteLine($"font          {font.name}{(font.altName != null ? " (alt " + font.altName + ")" : "")}, family {font.fontFamily}, pitch {font.pitch}{(font.useAltName ? ", drawn with its alternative" : "")}");
        // A level's own paragraph properties are read into a paragraph record of the host's; each
        // list's labels take its start overrides (GetLabelInfo), and the passes then count from the
        // counters as they were.
        docxInfo.docxPrgPr = new DocxPrgPr();
        DocxAbstractNumbering[] counters = DocxModule.SaveCounters(docxInfo);
        foreach (DocxNumbering numbering in docxInfo.docxNumList ?? new DocxNumbering[0])
        {
            DocxModule.RestoreCounters(docxInfo, counters);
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
        DocxModule.RestoreCounters(docxInfo, counters);
        Console.WriteLine($"sections      {docxInfo.sectPrList.sectCount}");
        int number = 1;
        for (DocxSectPr section = docxInfo.sectPrList.first; section != null; section = section.next, number++)
            Console.WriteLine($"section {number}     page {Number(section.pageWidth)} x {Number(section.pageHeight)} px, margins {Number(section.marginLeft)}/{Number(section.marginTop)}/{Number(section.marginRight)}/{Number(section.marginBottom)}, header {Number(section.marginHeader)}, footer {Number(section.marginFooter)}, columns {section.columns.count}{(section.columns.count > 1 ? " of " + string.Join("/", section.columns.col.Select(c => Number(c.width))) : "")}");
    }
}
