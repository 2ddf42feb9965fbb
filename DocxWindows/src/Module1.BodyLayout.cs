using System.Collections.Generic;
using System.Linq;
using DocumentFormat.OpenXml;
using DocumentFormat.OpenXml.Wordprocessing;
using DocxWindows;
using ltdrw;

/// <summary>
/// The module's centre: the body walker (LoadBodyElements), a paragraph's lines and a run's
/// content, line metrics, note heights, and the two passes that page the document (info) and draw
/// page N (render).
/// </summary>
internal unsafe partial class Module1
{
    /// <summary>
    /// Reads every section of the document into sectPrList: the sections that paragraphs'
    /// properties end, at body level or in a block content control, then the body's own; each
    /// keeps the header and footer references of the one before unless it has its own.
    /// </summary>
    internal static int ReadDocumentSections(DocxInfo docxInfo, _PAGEINFO* pPageInfo)
    {
        var headerRef = new DocxHeaderFooter();
        var footerRef = new DocxHeaderFooter();
        int haveSection = 0, sectionFlag = 0, result;
        Body body = docxInfo.doc.Body;
        foreach (OpenXmlElement element in body.ChildElements)
        {
            IEnumerable<OpenXmlElement> paragraphs = element is SdtBlock ? element.Elements<SdtContentBlock>().SelectMany(content => content.Elements()) : new[] { element };
            foreach (Paragraph paragraph in paragraphs.OfType<Paragraph>())
            {
                if ((result = ReadSectionProperties(docxInfo, pPageInfo, paragraph, headerRef, footerRef, &haveSection, &sectionFlag)) != 1)
                {
                    return result;
                }
            }
        }
        OpenXmlElement last = body.GetFirstChild<SectionProperties>()?.CloneNode(true) ?? new SectionProperties(new PageSize(), new PageMargin());
        return ReadSectionProperties(docxInfo, pPageInfo, new Paragraph(new ParagraphProperties(last)), headerRef, footerRef, &haveSection, &sectionFlag);
    }

    /// <summary>
    /// Reads the document settings the layout uses: the default tab stop (720 twips when the
    /// document gives none), whether even pages have their own headers and footers, and the
    /// compatibility settings: the mode (0 when none is given), no tab at a hanging indent, the
    /// full space before paragraphs, and table styles' font size and justification giving way.
    /// </summary>
    internal static int ReadDocumentSettings(DocxInfo docxInfo)
    {
        Settings settings = docxInfo.docPart.DocumentSettingsPart?.Settings;
        DocsDocSettings docSettings = docxInfo.docxDocSettings;
        docSettings.defaultTabStop = (settings?.GetFirstChild<DefaultTabStop>()?.Val?.Value ?? 720) / 1440.0 * docxInfo.pageDPI;
        docSettings.isEvenAndOddHeaders = settings?.GetFirstChild<EvenAndOddHeaders>() != null;
        Compatibility compat = settings?.GetFirstChild<Compatibility>();
        docSettings.compatibilityMode = int.TryParse(CompatibilitySettingValue(compat, CompatSettingNameValues.CompatibilityMode), out int mode) ? mode : 0;
        docSettings.noTabHangIndent = compat?.GetFirstChild<NoTabHangIndent>() is NoTabHangIndent noTab && IsOn(noTab.Val) ? 1 : 0;
        docSettings.bDoNotUseHTMLParagraphAutoSpacing = compat?.GetFirstChild<DoNotUseHTMLParagraphAutoSpacing>() is DoNotUseHTMLParagraphAutoSpacing full && IsOn(full.Val) ? 1 : 0;
        docSettings.overrideTableStyleFontSizeAndJustification = CompatibilitySettingValue(compat, CompatSettingNameValues.OverrideTableStyleFontSizeAndJustification) == "1" ? 1 : 0;
        return 1;
    }

    /// <summary>The value of the compatibility setting of that name (w:compatSetting), or null.</summary>
    static string CompatibilitySettingValue(Compatibility compat, CompatSettingNameValues name)
    {
        foreach (CompatibilitySetting setting in compat?.Elements<CompatibilitySetting>() ?? Enumerable.Empty<CompatibilitySetting>())
        {
            if (setting.Name?.Value == name)
            {
                return setting.Val?.Value;
            }
        }
        return null;
    }

    /// <summary>
    /// The info pass: walks the whole body with isInfo set, measuring, and fills docxPageElements
    /// with where each page starts and ends; totalPages is the page count. 1, or -100.
    /// </summary>
    internal static int RunInfoPass(DocxInfo docxInfo)
    {
        DocxFlags flags = docxInfo.flags;
        flags.isInfo = 1;
        flags.isLoad = 0;
        flags.isRender = 0;
        docxInfo.docxPageElements = new[] { new DocxPageElements() };
        docxInfo.imageBehindDoc = docxInfo.imageBehindDoc ?? new List<DocxDrawing>();
        docxInfo.tableOverLapped = docxInfo.tableOverLapped ?? new OverLappedTable();
        docxInfo.curPageNum = 1;
        OpenXmlElement first = getStartingElement(docxInfo, 0, null, null);
        DocxPageElements page = docxInfo.docxPageElements[0];
        page.first.parentElement = first;
        page.sectPr = docxInfo.curSectPr;
        page.columnLastParent = ue(docxInfo.sectPrList);
        page.docxAbstractNumList = SaveCounters(docxInfo);
        defIncreaseFileArrayElement(docxInfo, DocxCurrentPosition.RUN_IN_PARAGRAPH_ELEMENT);
        docxInfo.secFirstPageNum = 1;
        if (LoadHeadersAndFooters(docxInfo) == -100)
        {
            return -100;
        }
        ReadSectionControlsHeights(docxInfo, 1);
        docxInfo.controls.yPos = 0;
        StartColumns(docxInfo);
        initDocxPrgLinePr(docxInfo.docxPrgLinePr, null, docxInfo.controls.pageLogicalWidth);
        CopyDefaults(docxInfo);
        if (LoadBodyElements(docxInfo, first, null, new DocxPrgShapes(), true, true, 0, -1, docxInfo.controls.pageLogicalWidth) == -100)
        {
            return -100;
        }
        page = docxInfo.docxPageElements[docxInfo.curPageNum - 1];
        page.last.parent = docxInfo.doc.Body.ChildElements.Count - 1;
        page.last.child = -1;
        page.last.prgLineNum = -1;
        setPageFootnoteHeight(docxInfo);
        uc(docxInfo, -1, -1);
        docxInfo.totalPages = docxInfo.curPageNum;
        flags.isInfo = 0;
        return 1;
    }

    /// <summary>
    /// The render pass: draws page N into the engine from where the info pass found it to start
    /// and end: its page borders, what lies behind its text, its header and footer, then its body
    /// elements, with its notes in their band as their references are drawn; the borders of the
    /// web divs that the page ends inside close it. 1, or -100.
    /// </summary>
    internal static int RunRenderPass(DocxInfo docxInfo, int pageNumber)
    {
        DocxFlags flags = docxInfo.flags;
        flags.isInfo = 0;
        flags.isLoad = 1;
        flags.isRender = 1;
        docxInfo.curPageNum = pageNumber;
        docxInfo.bFlush = 0;
        DocxPageElements page = docxInfo.docxPageElements[pageNumber - 1];
        RestoreCounters(docxInfo, page.docxAbstractNumList);
        getStartingElement(docxInfo, page.first.parent, page.first.parentElement, page.sectPr);
        docxInfo.secFirstPageNum = System.Array.FindIndex(docxInfo.docxPageElements, other => other.sectPr == page.sectPr) + 1;
        ReadSectionControlsHeights(docxInfo, pageNumber);
        if (docxInfo.curSectPr.havePageBorders != 0 && ya(docxInfo) == -100)
        {
            return -100;
        }
        for (int i = 0; i < page.nImageBehindDoc; i++)
        {
            DocxDrawing behind = page.imageBehindDoc[i];
            if (behind != null && DrawDrawing(docxInfo, behind, behind.x, behind.y) == -100)
            {
                return -100;
            }
        }
        if (DrawHeaderAndFooter(docxInfo, pageNumber) == -100)
        {
            return -100;
        }
        docxInfo.controls.yPos = 0;
        StartColumns(docxInfo);
        initDocxPrgLinePr(docxInfo.docxPrgLinePr, null, docxInfo.controls.pageLogicalWidth);
        CopyDefaults(docxInfo);
        docxInfo.footnote.footnoteHeight = 0;
        docxInfo.footnote.footnoteSeparatorDrawen = 0;
        docxInfo.curDivProps.divProps.Clear();
        flags.firstElement = 1;
        int result = LoadBodyElements(docxInfo, docxInfo.doc.Body.FirstChild, null, new DocxPrgShapes(), true, true, page.first.parent, page.last.parent + 1, docxInfo.controls.pageLogicalWidth);
        docxInfo.curDivProps.bLastElement = 1;
        if (result != -100)
        {
            result = EndDivs(docxInfo, docxInfo.curDivProps.divProps.Count, 0);
        }
        docxInfo.curDivProps.bLastElement = 0;
        flags.isLoad = 0;
        flags.isRender = 0;
        return result;
    }

    /// <summary>The current paragraph and run properties, before any paragraph: the defaults.</summary>
    static void CopyDefaults(DocxInfo docxInfo)
    {
        docxInfo.docxPrgPr = new DocxPrgPr();
        docxInfo.docxRunPr = new DocxRunPr();
        ExportDocument.CopyPrgPrs(docxInfo.docxPrgPr, docxInfo.docxPrgPrDefault);
        ExportDocument.CopyRunPrs(docxInfo.docxRunPr, docxInfo.docxRunPrDefault);
    }

    /// <summary>
    /// Makes room in docxPageElements for the page after the current one. In a pass that renders
    /// a page, a page change ends that page, and bFlush says so to the walker.
    /// </summary>
    internal static void defIncreaseFileArrayElement(DocxInfo docxInfo, DocxCurrentPosition position)
    {
        if (docxInfo.flags.isInfo == 0)
        {
            docxInfo.bFlush = 1;
            return;
        }
        DocxPageElements[] pages = docxInfo.docxPageElements;
        if (pages.Length <= docxInfo.curPageNum)
        {
            System.Array.Resize(ref pages, docxInfo.curPageNum + 1);
            pages[docxInfo.curPageNum] = new DocxPageElements();
            docxInfo.docxPageElements = pages;
        }
    }

    /// <summary>
    /// Closes the current page and opens the next, in the order LoadPageBreakBefore does: the
    /// closing page ends at lastParent (the whole element, or lastLine of its lines; lastStd is
    /// the last child of a block content control on it) and the new page starts at firstParent
    /// with firstLine of its lines and firstStd of its children already shown. The current
    /// paragraph's notes are charged with the lines that hold their references (PlaceParagraph),
    /// so updateFootnoteHeight does not carry them.
    /// </summary>
    static void StartNewPage(DocxInfo docxInfo, int lastParent, bool lastWhole, int lastStd, int lastLine, int firstParent, OpenXmlElement firstElement, int firstStd, int firstLine)
    {
        DocxPageElements page = docxInfo.docxPageElements[docxInfo.curPageNum - 1];
        page.last.parent = lastParent;
        page.last.child = lastWhole ? -1 : docxInfo.docxPrgLinePr.currParagraphChildIndex;
        page.last.stdNum = lastStd;
        page.last.prgLineNum = lastWhole ? -1 : lastLine;
        double notes = docxInfo.docxPrgLinePr.totalFootnotesHeight;
        docxInfo.docxPrgLinePr.totalFootnotesHeight = 0;
        setPageFootnoteHeight(docxInfo);
        uc(docxInfo, lastParent, page.last.child);
        docxInfo.curPageNum += 1;
        if (docxInfo.curSectPr != page.sectPr)
        {
            docxInfo.secFirstPageNum = docxInfo.curPageNum;
        }
        moveWrapSquaresToPrevPage(docxInfo);
        for (int i = 0; i < docxInfo.curSectPr.lineCount; i++)
        {
            docxInfo.curSectPr.lineHeight[i] = 0;
        }
        docxInfo.curSectPr.lineCount = 0;
        page = docxInfo.docxPageElements[docxInfo.curPageNum - 1];
        page.docxAbstractNumList = SaveCounters(docxInfo);
        updateFootnoteHeight(docxInfo);
        docxInfo.docxPrgLinePr.totalFootnotesHeight = notes;
        page.first.parent = firstParent;
        page.first.parentElement = firstElement;
        page.first.child = 0;
        page.first.stdNum = firstStd;
        page.first.prgLineNum = firstLine;
        page.last.prgLineNum = 0;
        page.sectPr = docxInfo.curSectPr;
        defIncreaseFileArrayElement(docxInfo, DocxCurrentPosition.RUN_IN_PARAGRAPH_ELEMENT);
        docxInfo.controls.yPos = 0;
        ReadSectionControlsHeights(docxInfo, docxInfo.curPageNum);
        StartColumns(docxInfo);
    }

    /// <summary>
    /// Walks the children childFirst..childLast (-1: all) of a body, cell, content control or text
    /// box, from its first child element, at logicalWidth, and runs each one's handlers for the
    /// pass that flags name: a paragraph's lines, a table (through agp), a block content control.
    /// With a content block it only measures, into contents[i]. The paragraphs' border groups are
    /// gathered first (tm). Returns 1, or -100 when a handler does.
    /// </summary>
    internal static int LoadBodyElements(DocxInfo docxInfo, OpenXmlElement element, DocxSdtContentBlock sdtContent, DocxPrgShapes docxPrgShapes, bool isParent, bool isParentFirst, int childFirst, int childLast, double logicalWidth)
    {
        DocxFlags flags = docxInfo.flags;
        bool measuring = sdtContent != null || flags.isTable != 0 || flags.isTextBox != 0;
        flags.firstElement = isParentFirst ? 1 : 0;
        element = skipUnwantedElements(docxInfo, element, childFirst);
        var borders = new DocxParagraphBorderList();
        int count = element == null ? 0 : 1 + element.ElementsAfter().Count();
        tm(docxInfo, element, childFirst, childFirst + (childLast == -1 ? count : System.Math.Min(count, childLast - childFirst)), borders);
        for (int index = childFirst; element != null && (childLast == -1 || index < childLast) && docxInfo.bFlush == 0; element = element.NextSibling(), index++)
        {
            if (isParent)
            {
                docxInfo.parentElementsCount = index;
                docxInfo.elementCount = index;
                docxInfo.parentElement = element;
            }
            else if (flags.isSdtBlock != 0 && !measuring)
            {
                docxInfo.sdtContentChild = index;
            }
            double yPos = docxInfo.controls.yPos;
            int result = 1;
            if (element is Paragraph paragraph)
            {
                borders.currElement = index - childFirst;
                result = LoadParagraph(docxInfo, paragraph, docxPrgShapes, logicalWidth, measuring, 0, int.MaxValue, borders);
            }
            else if (element is Table table)
            {
                result = LoadTable(docxInfo, table, docxPrgShapes, logicalWidth, measuring);
            }
            else if (element is SdtBlock sdt)
            {
                result = LoadSdtBlock(docxInfo, sdt, docxPrgShapes, logicalWidth, measuring);
            }
            if (result == -100)
            {
                return -100;
            }
            if (sdtContent != null)
            {
                sdtContent.contents[index] = new DocxSdtContHeight { height = docxInfo.controls.yPos - yPos, nextSect = (element as Paragraph)?.ParagraphProperties?.SectionProperties != null ? 1 : 0 };
                docxInfo.controls.yPos = yPos;
            }
            flags.firstElement = 0;
        }
        // Each paragraph puts its space after into yPos, so none is left for the caller to add.
        docxInfo.sdtLastSpaceAfter = 0;
        return 1;
    }

    /// <summary>
    /// A block content control: measured through tr where its content is only measured,
    /// otherwise laid out or drawn through LoadSdtElement, its children within the page's bounds
    /// when rendering.
    /// </summary>
    static int LoadSdtBlock(DocxInfo docxInfo, SdtBlock sdt, DocxPrgShapes docxPrgShapes, double logicalWidth, bool measuring)
    {
        if (measuring)
        {
            var height = new DocxSdtBlockHeight();
            int measured = tr(docxInfo, sdt.FirstChild, height, docxPrgShapes, false, false, 0, -1, logicalWidth);
            docxInfo.controls.yPos += height.sdtHeight;
            return measured;
        }
        int childFirst = 0, childLast = -1;
        if (docxInfo.flags.isRender != 0)
        {
            DocxPageElements page = docxInfo.docxPageElements[docxInfo.curPageNum - 1];
            childFirst = docxInfo.parentElementsCount == page.first.parent ? page.first.stdNum : 0;
            childLast = docxInfo.parentElementsCount == page.last.parent && page.last.child != -1 ? page.last.stdNum + 1 : -1;
        }
        int isSdtBlock = docxInfo.flags.isSdtBlock;
        docxInfo.flags.isSdtBlock = 1;
        int result = LoadSdtElement(docxInfo, sdt.FirstChild, docxPrgShapes, false, docxInfo.flags.firstElement != 0, 0, childFirst, childLast, logicalWidth);
        docxInfo.flags.isSdtBlock = isSdtBlock;
        return result;
    }

    /// <summary>
    /// A paragraph: its properties (its style, then its own), its lines measured from its runs,
    /// then, in the info pass, placed on the page (split at the last line that fits, or at a page
    /// break), or, when rendering, drawn within the page's lines (within firstLine and lastLine
    /// where it is only part of something larger, such as a cell); its section change at the end.
    /// The room that its border group and its web divs take is counted before and after it in
    /// every pass; when rendering, their borders are drawn where the group or the div ends.
    /// </summary>
    static int LoadParagraph(DocxInfo docxInfo, Paragraph paragraph, DocxPrgShapes docxPrgShapes, double logicalWidth, bool measuring, int firstLine, int lastLine, DocxParagraphBorderList borders = null)
    {
        DocxPrgLinePrLinkList lines = docxInfo.docxPrgLinePr;
        var prgPr = new DocxPrgPr();
        var runPr = new DocxRunPr();
        ExportDocument.CopyPrgPrs(prgPr, docxInfo.docxPrgPrDefault);
        ExportDocument.CopyRunPrs(runPr, docxInfo.docxRunPrDefault);
        docxInfo.docxPrgPr = prgPr;
        docxInfo.docxRunPr = runPr;
        initDocxPrgLinePr(lines, lines, logicalWidth);
        int page = docxInfo.curPageNum;
        ParagraphProperties properties = paragraph.ParagraphProperties;
        string styleId = properties?.ParagraphStyleId?.Val?.Value;
        if ((styleId != null && aer(docxInfo, styleId, null, prgPr, runPr) == -100) || (properties != null && aby(docxInfo, properties, prgPr, docxPrgShapes, 0, 0) == -100))
        {
            return -100;
        }
        if (docxInfo.curPageNum != page)
        {
            docxInfo.controls.yPos = 0;
            ReadSectionControlsHeights(docxInfo, docxInfo.curPageNum);
            StartColumns(docxInfo);
        }
        var markPr = new DocxRunPr();
        ExportDocument.CopyRunPrs(markPr, runPr);
        if (properties?.ParagraphMarkRunProperties != null)
        {
            abu(docxInfo, properties.ParagraphMarkRunProperties, markPr, 0, docxPrgShapes);
        }
        if (docxInfo.flags.isTable == 0 && docxInfo.flags.isTextBox == 0)
        {
            // A paragraph of the body stands in its column.
            docxInfo.controls.xPrgPos = ColumnX(docxInfo);
        }
        lines.currPrgStyle = prgPr.pStyle;
        lines.currPrgContextualSpacing = prgPr.contextualSpacing;
        lines.windowControl = prgPr.windowControl ? 1 : 0;
        double before = GetSpacingBefore(docxInfo);
        double after = CalculateSpacing(paragraph, prgPr.spacing.after * 0.5 / 72 * docxInfo.pageDPI, prgPr.contextualSpacing ? 1 : 0, prgPr.pStyle);
        lines.currPrgSpacingBefore = before;
        lines.currPrgSpacingAfter = after;
        List<DivProps> divs = Divs(docxInfo, paragraph), nextDivs = Divs(docxInfo, paragraph.NextSibling());
        List<DivProps> startingDivs = divs.Except(Divs(docxInfo, paragraph.PreviousSibling())).ToList();
        lines.dTotalLeftDivMargin = divs.Sum(div => div.leftMargin);
        lines.dTotalRightDivMargin = divs.Sum(div => div.rightMargin);
        lines.bInDiv = divs.Count > 0 ? 1 : 0;
        DocxParagraphBorderType group = borders?.prgBdrs?[borders.currElement].type ?? DocxParagraphBorderType.NONE;
        double topRoom = group == DocxParagraphBorderType.NONE || group == DocxParagraphBorderType.TOP ? BorderRoom(docxInfo, prgPr.prgBorders.top) : 0;
        double bottomRoom = group == DocxParagraphBorderType.NONE || group == DocxParagraphBorderType.BOTTOM ? BorderRoom(docxInfo, prgPr.prgBorders.bottom) : 0;
        before += topRoom + startingDivs.Sum(div => div.topMargin);
        after += bottomRoom + divs.Except(nextDivs).Sum(div => div.bottomMargin);

        docxInfo.lastPrgYpos = docxInfo.controls.yPos + before;
        int isRender = docxInfo.flags.isRender;
        docxInfo.flags.isRender = 0;
        DocxNum number = docxInfo.docxCurNum = LoadNumbering(docxInfo, prgPr, properties);
        docxInfo.flags.isRender = isRender;
        if (MeasureLines(docxInfo, paragraph, number, markPr, runPr, docxPrgShapes) == -100)
        {
            return -100;
        }

        if (isRender != 0)
        {
            DocxPageElements current = docxInfo.docxPageElements[docxInfo.curPageNum - 1];
            bool inSdt = docxInfo.flags.isSdtBlock != 0;
            bool first = !measuring && docxInfo.parentElementsCount == current.first.parent && (!inSdt || docxInfo.sdtContentChild == current.first.stdNum);
            bool last = !measuring && docxInfo.parentElementsCount == current.last.parent && current.last.child != -1 && current.last.prgLineNum != -1 && (!inSdt || docxInfo.sdtContentChild == current.last.stdNum);
            lines.firstPrgLineNum = measuring ? firstLine : first ? current.first.prgLineNum : 0;
            lines.lastPrgLineNum = measuring ? lastLine : last ? current.last.prgLineNum : int.MaxValue;
            double start = docxInfo.controls.yPos;
            if (lines.firstPrgLineNum == 0)
            {
                docxInfo.controls.yPos += before;
            }
            double textTop = docxInfo.lastPrgYpos = docxInfo.controls.yPos;
            EnterLine(docxInfo, lines.first);
            docxInfo.controls.isFirstLine = 1;
            docxPrgShapes.docxShapes = new DocxShape[docxPrgShapes.shapesCount];
            docxPrgShapes.getPrgShapes = true;
            if (LayOutLabel(docxInfo, number, markPr, docxPrgShapes) == -100 || LoadParagraphContent(docxInfo, paragraph.FirstChild, docxPrgShapes, runPr) == -100)
            {
                return -100;
            }
            docxPrgShapes.getPrgShapes = false;
            docxInfo.docxRunPr = runPr;
            if (lines.firstPrgLineNum == 0 && DrawParagraphShapes(docxInfo, paragraph, docxPrgShapes) == -100)
            {
                return -100;
            }
            if (LineDrawn(docxInfo, lines.curr))
            {
                docxInfo.controls.yPos += lines.curr.lineHeight;
            }
            // The border box runs from its group's top to this paragraph's text and the room below
            // it, on the page that holds them.
            bool whole = lines.lastPrgLineNum == int.MaxValue;
            topRoom = lines.firstPrgLineNum == 0 ? topRoom : 0;
            lines.prgHeight = docxInfo.controls.yPos - textTop + topRoom + (whole ? bottomRoom : 0);
            if (DrawBottomBorder(docxInfo, prgPr, docxInfo.curSectPr.marginLeft + docxInfo.controls.xPrgPos, docxInfo.controls.headerHeight + textTop - topRoom, borders) == -100)
            {
                return -100;
            }
            if (whole)
            {
                docxInfo.controls.yPos += after;
            }
            if (!measuring && DrawDivBorders(docxInfo, divs, startingDivs, whole ? divs.Except(nextDivs).Count() : 0, docxInfo.controls.yPos - start, whole ? after : 0) == -100)
            {
                return -100;
            }
        }
        else if (!measuring && docxInfo.flags.isInfo != 0)
        {
            // The lines that go on in a column of another width are laid out again for it; the
            // drawings behind the text stay as the paragraph's first layout registered them.
            int placed = 0;
            while (PlaceParagraph(docxInfo, ref placed, ref before, after))
            {
                int behind = docxInfo.nImageBehindDoc;
                if (MeasureLines(docxInfo, paragraph, number, markPr, runPr, docxPrgShapes) == -100)
                {
                    return -100;
                }
                docxInfo.imageBehindDoc.RemoveRange(behind, docxInfo.nImageBehindDoc - behind);
                docxInfo.nImageBehindDoc = behind;
            }
        }
        else
        {
            docxInfo.controls.yPos += before + lines.prgHeight + after;
        }
        if (number != null && (!measuring || (docxInfo.flags.isTable != 0 && docxInfo.flags.isTextBox == 0 && firstLine == 0)))
        {
            CountLabel(docxInfo, number);
        }
        if (isRender != 0 && !measuring && ColumnEnds(docxInfo, -1))
        {
            NextColumn(docxInfo, 0, 0, 0);
        }
        if (properties?.SectionProperties != null && !measuring && docxInfo.curSectPr.next != null)
        {
            docxInfo.curSectPr = docxInfo.curSectPr.next;
            StartColumns(docxInfo);
            OpenXmlElement next = paragraph.ElementsAfter().FirstOrDefault(e => e is Paragraph || e is Table || e is SdtBlock);
            if (docxInfo.flags.isInfo != 0 && next != null && docxInfo.curSectPr.sectionType != SectionMarkValues.Continuous && docxInfo.flags.isSdtBlock == 0)
            {
                StartNewPage(docxInfo, docxInfo.parentElementsCount, true, 0, -1, docxInfo.parentElementsCount + 1, paragraph.NextSibling(), 0, 0);
            }
        }
        return 1;
    }

    /// <summary>
    /// Lays out a paragraph's label and content into lines with rendering off, each line as wide as
    /// the column it stands in (StandInColumn), and sums their heights; the notes and shapes its
    /// runs hold are counted again. 1, or -100.
    /// </summary>
    static int MeasureLines(DocxInfo docxInfo, Paragraph paragraph, DocxNum number, DocxRunPr markPr, DocxRunPr runPr, DocxPrgShapes docxPrgShapes)
    {
        DocxPrgLinePrLinkList lines = docxInfo.docxPrgLinePr;
        lines.linesCount = 0;
        lines.prgHeight = 0;
        lines.currParagraphChildIndex = 0;
        lines.docxFootNotes = null;
        lines.footNoteCount = 0;
        lines.totalFootnotesHeight = 0;
        docxPrgShapes.shapesCount = 0;
        docxPrgShapes.curIndex = 0;
        docxPrgShapes.getPrgShapes = false;
        int isRender = docxInfo.flags.isRender;
        docxInfo.flags.isRender = 0;
        _DOC_LOGFONT font;
        FontMetrics metrics;
        RunFont(docxInfo, markPr, &font, &metrics);
        StandInColumn(docxInfo, 1);
        tv(docxInfo, true, metrics.height, &metrics, markPr, 0);
        docxInfo.controls.isFirstLine = 1;
        int result = LayOutLabel(docxInfo, number, markPr, docxPrgShapes);
        result = result == -100 ? result : LoadParagraphContent(docxInfo, paragraph.FirstChild, docxPrgShapes, runPr);
        SettleTab(docxInfo, lines.last);
        docxInfo.flags.isRender = isRender;
        if (result == -100)
        {
            return -100;
        }
        for (DocxPrgLinePr line = lines.first; line != null; line = line.next)
        {
            line.lineHeight = getParagraphHeight(docxInfo, docxInfo.docxPrgPr, line);
            lines.prgHeight += line.lineHeight;
        }
        return 1;
    }

    /// <summary>
    /// A numbered paragraph's label, from its own w:numPr or its style's: its level (GetLabelInfo,
    /// which applies the numbering's start overrides), the level's paragraph properties read under
    /// the paragraph's own (numberingParagraphPrp: the level's indents and tabs are the numbering's,
    /// and those the paragraph does not give itself are taken), the label text in each level's
    /// format (GetFormattedText) and its suffix. Null without numbering.
    /// </summary>
    static DocxNum LoadNumbering(DocxInfo docxInfo, DocxPrgPr prgPr, ParagraphProperties properties)
    {
        DocxLevel[] levels = null;
        int ilvl = prgPr.nStyleILvl;
        if (prgPr.nStyleNumID <= 0 || GetLabelInfo(docxInfo, prgPr.nStyleNumID, ref levels) != 1 || ilvl < 0 || ilvl >= levels.Length || levels[ilvl].lvl == null)
        {
            return null;
        }
        var docxLvl = new DocxLvl();
        docxInfo.numberingParagraphPrp = 1;
        PopulateDocxLvlData(docxInfo, levels[ilvl].lvl, docxLvl);
        docxInfo.numberingParagraphPrp = 0;
        if (properties?.Indentation != null)
        {
            LoadIndentation(docxInfo, properties.Indentation, prgPr);
        }
        DocxNumberingPrIndentation numbering = prgPr.NumberingIndentation;
        DocxPrIndentation indentation = prgPr.indentation;
        indentation.left = numbering.bLeft == 1 ? numbering.left : indentation.left;
        indentation.right = numbering.bRight == 1 ? numbering.right : indentation.right;
        if (numbering.bHanging == 1 || numbering.bFirstLine == 1)
        {
            indentation.hanging = numbering.bHanging == 1 ? numbering.hanging : indentation.hanging;
            indentation.firstLine = numbering.bFirstLine == 1 ? numbering.firstLine : indentation.firstLine;
            indentation.indentType = numbering.indentType;
        }
        DocxLevelOverride[] overrides = docxInfo.docxNumList.First(list => list?.numId == prgPr.nStyleNumID).lvlOverride;
        bool roman = docxLvl.numFrm == NumberFormatValues.UpperRoman || docxLvl.numFrm == NumberFormatValues.LowerRoman;
        return new DocxNum { text = GetFormattedText(levels, ilvl, docxLvl, overrides) ?? "", numId = prgPr.nStyleNumID, ilvl = ilvl, rPrElement = docxLvl.rPrElement, suff = docxLvl.suff, pStyle = docxLvl.pStyle, isRoman = roman ? 1 : 0, bLvlAdjRight = docxLvl.bIsLvlJustRight };
    }

    /// <summary>
    /// Lays out a paragraph's label at the start of its first line, in the paragraph mark's run
    /// properties under the level's, with isNum set: its text, then its suffix (a tab, a space or
    /// nothing).
    /// </summary>
    static int LayOutLabel(DocxInfo docxInfo, DocxNum number, DocxRunPr markPr, DocxPrgShapes docxPrgShapes)
    {
        if (number == null)
        {
            return 1;
        }
        var labelPr = new DocxRunPr();
        ExportDocument.CopyRunPrs(labelPr, markPr);
        if (number.rPrElement != null)
        {
            abu(docxInfo, number.rPrElement, labelPr, 0, docxPrgShapes);
        }
        DocxRunPr runPr = docxInfo.docxRunPr;
        docxInfo.docxRunPr = labelPr;
        docxInfo.flags.isNum = 1;
        int result = LayOutText(docxInfo, number.text, labelPr);
        if (result != -100 && number.suff == LevelSuffixValues.Tab)
        {
            result = LayOutTab(docxInfo, docxPrgShapes, labelPr, null);
        }
        else if (result != -100 && number.suff == LevelSuffixValues.Space)
        {
            result = LayOutText(docxInfo, " ", labelPr);
        }
        docxInfo.flags.isNum = 0;
        docxInfo.docxRunPr = runPr;
        return result;
    }

    /// <summary>
    /// After a numbered paragraph is laid out, its level's counter goes on, and the levels below it
    /// start again unless their w:lvlRestart says otherwise (0: never; n: after level n and above).
    /// </summary>
    static void CountLabel(DocxInfo docxInfo, DocxNum number)
    {
        DocxLevel[] levels = null;
        GetLabelInfo(docxInfo, number.numId, ref levels);
        levels[number.ilvl].curNum++;
        for (int below = number.ilvl + 1; below < levels.Length; below++)
        {
            Level level = levels[below].lvl;
            if (level != null && number.ilvl < (level.LevelRestart?.Val?.Value ?? below))
            {
                levels[below].curNum = level.StartNumberingValue?.Val?.Value ?? 0;
            }
        }
    }

    /// <summary>The numbering counters as they stand (tz), or null without numbering.</summary>
    internal static DocxAbstractNumbering[] SaveCounters(DocxInfo docxInfo)
    {
        if (docxInfo.docxAbstractNumList == null || docxInfo.docxAbstractNumList.Length == 0)
        {
            return null;
        }
        var counters = new DocxAbstractNumbering[docxInfo.docxAbstractNumList.Length];
        tz(docxInfo.docxAbstractNumList, counters);
        return counters;
    }

    /// <summary>
    /// The numbering counters back as SaveCounters kept them (ua): each level's counter, and the
    /// start overrides of the lists that had not begun then apply again.
    /// </summary>
    internal static void RestoreCounters(DocxInfo docxInfo, DocxAbstractNumbering[] counters)
    {
        if (counters == null)
        {
            return;
        }
        ua(counters, docxInfo.docxAbstractNumList);
        for (int i = 0; i < counters.Length; i++)
        {
            docxInfo.docxAbstractNumList[i].pOverrideNumIDUpdated = new List<int>(counters[i].pOverrideNumIDUpdated);
        }
        foreach (DocxNumbering list in docxInfo.docxNumList.Where(list => list?.abstractNum != null && !list.abstractNum.pOverrideNumIDUpdated.Contains(list.numId)))
        {
            foreach (DocxLevelOverride levelOverride in list.lvlOverride)
            {
                levelOverride.updated = 0;
            }
        }
    }

    /// <summary>
    /// The info pass's placing of a measured paragraph, from its line after those placed: each
    /// piece of its lines (a page or column break starts a new piece) takes what fits below yPos,
    /// above the page's or column's notes and those whose references its lines hold, with the
    /// separator for the page's first (tp is the fit test, with widow control); those notes are
    /// charged there. The rest goes on in the next columns, then on new pages; a page break goes
    /// to a new page. An empty page takes at least one line. True when the rest goes on in a column
    /// of another width, where its lines are laid out again before they are placed.
    /// </summary>
    static bool PlaceParagraph(DocxInfo docxInfo, ref int placed, ref double before, double after)
    {
        DocxPrgLinePrLinkList lines = docxInfo.docxPrgLinePr;
        DocxPrgLinePr first = lines.first;
        DocxFootnote footnote = docxInfo.footnote;
        int count = lines.linesCount;
        while (placed < count)
        {
            DocxPrgLinePr start = first;
            for (int i = 0; i < placed; i++)
            {
                start = start.next;
            }
            DocxPrgLinePr end = start;
            int pieceCount = 1;
            for (; end.next != null && end.next.colBreak == 0; end = end.next)
            {
                pieceCount++;
            }
            DocxPrgLinePr after0 = end.next;
            end.next = null;
            lines.first = start;
            lines.linesCount = pieceCount;
            double pieceHeight = 0;
            for (DocxPrgLinePr line = start; line != null; line = line.next)
            {
                pieceHeight += line.lineHeight;
            }
            double height = 0, notes = 0, notFitting = 0, reserve = -1;
            double separator = footnote.hasFootnote == 0 ? footnote.footnoteSeperatorHeight : 0;
            int fit = 0;
            for (DocxPrgLinePr line = start; line != null; line = line.next)
            {
                // The notes of the lines that fit take their room below them, with the separator
                // for the page's first note.
                double lineNotes = notes + LineNotes(lines, line.lineNum);
                double room = lineNotes > 0 ? lineNotes + separator : 0;
                if (room != reserve)
                {
                    reserve = room;
                    notFitting = tp(docxInfo, docxInfo.controls.yPos + reserve, before, 0, docxInfo.curSectPr.columns.count > 1 ? 1 : 0);
                }
                if (height + line.lineHeight > pieceHeight - notFitting + 0.001)
                {
                    break;
                }
                height += line.lineHeight;
                notes = lineNotes;
                fit++;
            }
            lines.first = first;
            lines.linesCount = count;
            end.next = after0;
            if (fit == 0 && docxInfo.controls.yPos == 0)
            {
                fit = 1;
                height = start.lineHeight;
                notes = LineNotes(lines, start.lineNum);
            }
            double width = lines.prgWidth;
            if (fit == 0)
            {
                NextColumnOrPage(docxInfo, placed, false);
                before = GetSpacingBefore(docxInfo);
                if (ColumnWidth(docxInfo) != width)
                {
                    return true;
                }
                continue;
            }
            docxInfo.controls.yPos += before + height;
            before = 0;
            placed += fit;
            if (notes > 0)
            {
                ChargeNotes(docxInfo, notes);
            }
            if (placed < count)
            {
                NextColumnOrPage(docxInfo, placed, fit == pieceCount && after0.colBreak == 1);
                if (ColumnWidth(docxInfo) != width)
                {
                    return true;
                }
            }
        }
        docxInfo.controls.yPos += after;
        return false;
    }

    /// <summary>
    /// Notes of that height (without the separator) join the notes of the page or column, with the
    /// separator for its first.
    /// </summary>
    static void ChargeNotes(DocxInfo docxInfo, double notes)
    {
        DocxFootnote footnote = docxInfo.footnote;
        double separator = footnote.hasFootnote == 0 ? footnote.footnoteSeperatorHeight : 0;
        footnote.footnoteHeight = (footnote.hasFootnote == 1 ? footnote.footnoteHeight : 0) + notes + separator;
        footnote.hasFootnote = 1;
        setPageFootnoteHeight(docxInfo);
    }

    /// <summary>The height of the notes whose references stand in line lineNum of the paragraph.</summary>
    static double LineNotes(DocxPrgLinePrLinkList lines, int lineNum)
    {
        double height = 0;
        foreach (DocxFootnotePr note in lines.docxFootNotes ?? new List<DocxFootnotePr>())
        {
            if (note.lineNum == lineNum)
            {
                height += note.height;
            }
        }
        return height;
    }

    /// <summary>
    /// A paragraph's content in order: each run through acx with the paragraph's run properties,
    /// a simple field's result, and the runs inside hyperlinks, insertions, custom XML and inline
    /// content controls.
    /// </summary>
    static int LoadParagraphContent(DocxInfo docxInfo, OpenXmlElement element, DocxPrgShapes docxPrgShapes, DocxRunPr paragraphRunPr)
    {
        for (; element != null; element = element.NextSibling())
        {
            int result = 1;
            var runPr = new DocxRunPr();
            ExportDocument.CopyRunPrs(runPr, paragraphRunPr);
            if (element is Run run)
            {
                docxInfo.docxPrgLinePr.currParagraphChildIndex++;
                result = acx(docxInfo, run.FirstChild, docxPrgShapes, runPr, 1);
            }
            else if (element is SimpleField field)
            {
                RunProperties properties = field.GetFirstChild<Run>()?.RunProperties;
                if (properties != null)
                {
                    acx(docxInfo, properties, docxPrgShapes, runPr, 1);
                }
                docxInfo.docxComplexField.fldString = field.Instruction?.Value ?? "";
                result = LayOutField(docxInfo, field.InnerText, runPr);
            }
            else if (element is Hyperlink || element is InsertedRun || element is SdtRun || element is SdtContentRun || element is CustomXmlRun || element is MoveToRun)
            {
                result = LoadParagraphContent(docxInfo, element.FirstChild, docxPrgShapes, paragraphRunPr);
            }
            if (result == -100)
            {
                return -100;
            }
        }
        return 1;
    }

    /// <summary>
    /// A run's content, from element on, in its run properties, which become the current ones
    /// (docxInfo.docxRunPr) when bSet says so: its properties (its character style, then its own),
    /// text, tabs, breaks (a page break starts a new page at the next line), complex fields,
    /// note references, drawings, VML pictures and alternate content; only its properties and
    /// pictures when the paragraph's shapes are drawn. The text of a field's code and of a result
    /// that the field's own evaluation replaces is not laid out. 1, or -100.
    /// </summary>
    internal static int acx(DocxInfo docxInfo, OpenXmlElement element, DocxPrgShapes docxPrgShapes, DocxRunPr docxRunPr, int bSet)
    {
        if (bSet == 0)
        {
            // A run gone through again for its shapes (ProcessRunShapes) takes its own properties
            // over the paragraph's, for itself alone.
            DocxRunPr paragraphRunPr = docxInfo.docxRunPr;
            var own = new DocxRunPr();
            ExportDocument.CopyRunPrs(own, docxRunPr);
            int shapes = acx(docxInfo, element, docxPrgShapes, own, 1);
            docxInfo.docxRunPr = paragraphRunPr;
            return shapes;
        }
        docxInfo.docxRunPr = docxRunPr;
        int result = 1;
        for (; element != null && result != -100; element = element.NextSibling())
        {
            if (docxPrgShapes.drawShapes && !(element is RunProperties || element is Picture || element is AlternateContent))
            {
                continue;
            }
            switch (element)
            {
                case RunProperties properties:
                    if (properties.RunStyle?.Val != null)
                    {
                        result = aer(docxInfo, properties.RunStyle.Val.Value, null, null, docxRunPr);
                    }
                    if (result != -100)
                    {
                        result = abu(docxInfo, properties, docxRunPr, 0, docxPrgShapes);
                    }
                    break;
                case FieldChar mark when mark.FieldCharType != null:
                    result = FieldMark(docxInfo, mark.FieldCharType.Value, docxRunPr);
                    break;
                case FieldCode code:
                    if (docxInfo.currFlagCount >= 0 && docxInfo.fldFlags[0].fldSeparate == 0)
                    {
                        docxInfo.docxComplexField.fldString += code.Text;
                    }
                    break;
                case Text text:
                    if (!InFieldCodeOrReplacedResult(docxInfo))
                    {
                        result = LayOutText(docxInfo, text.Text, docxRunPr);
                    }
                    break;
                case NoBreakHyphen _:
                    if (!InFieldCodeOrReplacedResult(docxInfo))
                    {
                        result = LayOutText(docxInfo, "-", docxRunPr);
                    }
                    break;
                case TabChar _:
                    result = LayOutTab(docxInfo, docxPrgShapes, docxRunPr, null);
                    break;
                case PositionalTab tab:
                    result = LayOutTab(docxInfo, docxPrgShapes, docxRunPr, tab);
                    break;
                case Break lineBreak:
                    NextLine(docxInfo, docxRunPr, lineBreak.Type?.Value == BreakValues.Page ? 1 : lineBreak.Type?.Value == BreakValues.Column ? 2 : 0);
                    break;
                case CarriageReturn _:
                    NextLine(docxInfo, docxRunPr, 0);
                    break;
                case FootnoteReference reference when reference.Id != null:
                    result = NoteReference(docxInfo, (int)reference.Id.Value, true, docxRunPr);
                    break;
                case EndnoteReference reference when reference.Id != null:
                    result = NoteReference(docxInfo, (int)reference.Id.Value, false, docxRunPr);
                    break;
                case FootnoteReferenceMark _:
                case EndnoteReferenceMark _:
                    result = LayOutText(docxInfo, docxInfo.footnote.currFootnoteRefId.ToString(docxInfo.culture), docxRunPr);
                    break;
                case SeparatorMark _:
                    result = LayOutSeparator(docxInfo);
                    break;
                case Drawing drawing:
                    result = vy(docxInfo, drawing.FirstChild, docxPrgShapes, false, 0, drawing.ChildElements.Count);
                    break;
                case Picture picture:
                    result = ProcessPictureGroupElement(docxInfo, picture.FirstChild, docxPrgShapes, false, 0, picture.ChildElements.Count, 0, null, null);
                    break;
                case AlternateContent content:
                    result = DrawingInfo(docxInfo, content.FirstChild, docxPrgShapes);
                    break;
            }
        }
        return result;
    }

    /// <summary>
    /// The notes' separator: a line two inches long, drawn across the middle of its line when
    /// rendering one of the page's lines.
    /// </summary>
    static int LayOutSeparator(DocxInfo docxInfo)
    {
        DocxPrgLinePr line = CurrentLine(docxInfo);
        if (docxInfo.flags.isRender == 0 || !LineDrawn(docxInfo, line))
        {
            return 1;
        }
        double y = docxInfo.controls.headerHeight + docxInfo.controls.yPos + line.lineHeight / 2;
        ltdrw.Pen* pen = null;
        SetDrawPen(docxInfo.engineDispatch, 0xFF000000u, 0, 1, &pen, null);
        int result = AddDrawLine(docxInfo.engineDispatch, pen, docxInfo.controls.xPos, y, docxInfo.controls.xPos + 2 * docxInfo.pageDPI, y);
        FreeDrawPen(docxInfo.engineDispatch, pen, &pen);
        return result;
    }

    /// <summary>
    /// Whether text here belongs to a field's code, or to a stored result that the field's
    /// evaluation replaced (fldSeparate 2 at some open level; 1 lets the stored result show).
    /// </summary>
    static bool InFieldCodeOrReplacedResult(DocxInfo docxInfo)
    {
        for (int level = 0; level <= docxInfo.currFlagCount; level++)
        {
            if (docxInfo.fldFlags[level].fldSeparate != 1)
            {
                return true;
            }
        }
        return false;
    }

    /// <summary>
    /// A complex field's begin, separate or end mark. A field nested in the code of the outer one
    /// goes into its code in braces. At the outer field's separate mark (or its end, without one)
    /// its code is worked out through ProcessFieldCode: a result replaces the stored one, none
    /// lets the stored one show.
    /// </summary>
    static int FieldMark(DocxInfo docxInfo, FieldCharValues mark, DocxRunPr docxRunPr)
    {
        DocxComplexField field = docxInfo.docxComplexField;
        if (mark == FieldCharValues.Begin)
        {
            if (docxInfo.currFlagCount >= 0 && docxInfo.fldFlags[0].fldSeparate == 0)
            {
                field.fldString += "{";
            }
            docxInfo.currFlagCount++;
            docxInfo.fldFlags[docxInfo.currFlagCount].fldBegin = 1;
            docxInfo.fldFlags[docxInfo.currFlagCount].fldSeparate = 0;
            if (docxInfo.currFlagCount == 0)
            {
                field.fldString = "";
            }
            return 1;
        }
        if (docxInfo.currFlagCount < 0)
        {
            return 1;
        }
        int level = docxInfo.currFlagCount;
        int result = 1;
        if (mark == FieldCharValues.Separate)
        {
            docxInfo.fldFlags[level].fldSeparate = 1;
            if (level == 0)
            {
                result = LayOutField(docxInfo, null, docxRunPr);
            }
            return result;
        }
        if (level == 0 && docxInfo.fldFlags[0].fldSeparate == 0)
        {
            result = LayOutField(docxInfo, null, docxRunPr);
        }
        docxInfo.fldFlags[level].fldBegin = 0;
        docxInfo.fldFlags[level].fldSeparate = 0;
        docxInfo.currFlagCount--;
        if (docxInfo.currFlagCount >= 0 && docxInfo.fldFlags[0].fldSeparate == 0)
        {
            field.fldString += "}";
        }
        return result;
    }

    /// <summary>
    /// Lays out the result of the field whose code fldString holds: what ProcessFieldCode works
    /// out, else the stored result when one is given (a simple field's text). A check box or
    /// drop-down lays out nothing; a date or time keeps the stored result.
    /// </summary>
    static int LayOutField(DocxInfo docxInfo, string stored, DocxRunPr docxRunPr)
    {
        docxInfo.docxComplexField.fldTempValue = stored;
        string text = null;
        int fieldType = 0;
        ProcessFieldCode(docxInfo, docxInfo.docxComplexField.fldString.Trim(), ref text, &fieldType);
        if (fieldType == 3)
        {
            text = stored;
        }
        if (docxInfo.currFlagCount >= 0)
        {
            docxInfo.fldFlags[0].fldSeparate = text != null && stored == null ? 2 : 1;
        }
        return (fieldType == 0 || fieldType == 3) && text != null ? LayOutText(docxInfo, text, docxRunPr) : 1;
    }

    /// <summary>
    /// A footnote or endnote reference of the body or a table cell: the reference mark is laid
    /// out, and in the info pass the note's height (abe or abg, without the separator) joins the
    /// paragraph's notes with the line that holds the mark; when the mark is drawn the note is drawn
    /// in the page's notes band.
    /// </summary>
    static int NoteReference(DocxInfo docxInfo, int id, bool footnote, DocxRunPr docxRunPr)
    {
        DocxPrgLinePrLinkList lines = docxInfo.docxPrgLinePr;
        bool body = docxInfo.flags.isTextBox == 0;
        double height = 0;
        // Measured in the info pass, and for a table's cells where the render pass places the table again.
        if ((docxInfo.flags.isInfo != 0 || docxInfo.flags.isTable != 0) && docxInfo.flags.isRender == 0 && body)
        {
            lines.footnoteSeperatorHeight = 0;
            if ((footnote ? abe(docxInfo, id, &height) : abg(docxInfo, id, &height)) == -100)
            {
                return -100;
            }
            // The separator is counted where the reference's line is placed, with its page's first note.
            height -= lines.footnoteSeperatorHeight;
            lines.footNoteCount++;
            lines.totalFootnotesHeight += height;
        }
        int result = LayOutText(docxInfo, id.ToString(docxInfo.culture), docxRunPr);
        if (height > 0)
        {
            lines.docxFootNotes = lines.docxFootNotes ?? new List<DocxFootnotePr>();
            lines.docxFootNotes.Add(new DocxFootnotePr { Id = id, height = height, lineNum = lines.last.lineNum });
        }
        if (result != -100 && docxInfo.flags.isRender != 0 && body && LineDrawn(docxInfo, CurrentLine(docxInfo)))
        {
            result = DrawNote(docxInfo, id, footnote);
        }
        return result;
    }

    /// <summary>
    /// The run's font for the engine (its face, or the font table's alternative when the face
    /// can't be drawn; its size in pixels, two thirds for raised or lowered text; weight, italic,
    /// underline, strike-out) and the engine's metrics for it.
    /// </summary>
    static void RunFont(DocxInfo docxInfo, DocxRunPr docxRunPr, _DOC_LOGFONT* font, FontMetrics* metrics)
    {
        string face = docxRunPr.fontAscii ?? "";
        DocxFont entry = ym(docxInfo, face);
        if (entry != null && entry.useAltName)
        {
            face = entry.altName;
        }
        *font = default;
        for (int i = 0; i < face.Length && i < 31; i++)
        {
            font->faceName[i] = face[i];
        }
        double size = docxRunPr.fontSize / 2.0;
        if (docxRunPr.VerticalPosition == VerticalPositionValues.Superscript || docxRunPr.VerticalPosition == VerticalPositionValues.Subscript)
        {
            size = size * 2 / 3;
        }
        font->height = size * docxInfo.pageDPI / 72;
        font->weight = docxRunPr.bold ? 700 : 400;
        font->italic = docxRunPr.italic ? 1 : 0;
        font->underline = docxRunPr.underline != UnderlineValues.None ? 1 : 0;
        font->strikeOut = docxRunPr.strike || docxRunPr.Doublestrike ? 1 : 0;
        GetDrawTextMetrics(docxInfo.engineDispatchUtil, font, metrics);
    }

    static double Extent(DocxInfo docxInfo, string text, _DOC_LOGFONT* font)
    {
        L_POINTD extent;
        fixed (char* p = text)
        {
            GetDrawTextExtent(docxInfo.engineDispatchUtil, p, text.Length, font, &extent);
        }
        return extent.x;
    }

    /// <summary>The line being laid out: the last one when measuring, the one drawn when rendering.</summary>
    static DocxPrgLinePr CurrentLine(DocxInfo docxInfo)
    {
        return docxInfo.flags.isRender != 0 ? docxInfo.docxPrgLinePr.curr : docxInfo.docxPrgLinePr.last;
    }

    static bool HasContent(DocxPrgLinePr line)
    {
        return line.currCharIndex >= line.firstCharIndex;
    }

    /// <summary>Whether the line is one of the page's, when rendering.</summary>
    static bool LineDrawn(DocxInfo docxInfo, DocxPrgLinePr line)
    {
        DocxPrgLinePrLinkList lines = docxInfo.docxPrgLinePr;
        return line.lineNum > lines.firstPrgLineNum && line.lineNum <= lines.lastPrgLineNum;
    }

    /// <summary>
    /// Starts drawing a measured line: the pen goes to the paragraph's left, its indent and the
    /// offset its justification gives to what the line holds; the line's pen position restarts.
    /// </summary>
    static void EnterLine(DocxInfo docxInfo, DocxPrgLinePr line)
    {
        DocxPrgLinePrLinkList lines = docxInfo.docxPrgLinePr;
        lines.curr = line;
        docxInfo.controls.isFirstLine = line == lines.first ? 1 : 0;
        double free = line.lineWidth - (line.curPos - line.lastSpacesWidth);
        JustificationValues justification = docxInfo.docxPrgPr.justification;
        double offset = justification == JustificationValues.Center ? free / 2 : justification == JustificationValues.Right || justification == JustificationValues.End ? free : 0;
        docxInfo.controls.xPos = docxInfo.curSectPr.marginLeft + docxInfo.controls.xPrgPos + getXPosWithIndents(docxInfo, docxInfo.docxPrgPr) + System.Math.Max(0, offset);
        line.curPos = 0;
        line.loadTabCount = 0;
        line.currCharIndex = line.firstCharIndex - 1;
    }

    /// <summary>
    /// Ends the current line: when measuring, the next one starts (tv) in the run's font, marked
    /// (colBreak) as starting a new page after a page break (1) or a new column after a column
    /// break (2); when rendering, the pen moves below the line drawn to the next one, at the top of
    /// the next column when its column ends with it.
    /// </summary>
    static void NextLine(DocxInfo docxInfo, DocxRunPr docxRunPr, int breakType)
    {
        DocxPrgLinePrLinkList lines = docxInfo.docxPrgLinePr;
        if (docxInfo.flags.isRender != 0)
        {
            if (LineDrawn(docxInfo, lines.curr))
            {
                docxInfo.controls.yPos += lines.curr.lineHeight;
            }
            if (ColumnEnds(docxInfo, lines.curr.lineNum))
            {
                NextColumn(docxInfo, 0, 0, 0);
            }
            EnterLine(docxInfo, lines.curr.next);
            return;
        }
        SettleTab(docxInfo, lines.last);
        _DOC_LOGFONT font;
        FontMetrics metrics;
        RunFont(docxInfo, docxRunPr, &font, &metrics);
        lines.nextIndex = lines.last.currCharIndex + 1;
        StandInColumn(docxInfo, lines.last.lineNum + 1);
        tv(docxInfo, false, metrics.height, &metrics, docxRunPr, 0);
        lines.last.colBreak = breakType;
        docxInfo.controls.isFirstLine = 0;
    }

    /// <summary>
    /// Puts width pixels of the run (chars characters) on the current line; when measuring, the
    /// line takes the run's metrics if it was empty, else grows to them, and remembers its
    /// trailing spaces. The pen moves on (updatePaintInfoX).
    /// </summary>
    static void PlaceOnLine(DocxInfo docxInfo, double width, double trailing, int chars, DocxRunPr docxRunPr, FontMetrics* metrics)
    {
        DocxPrgLinePr line = CurrentLine(docxInfo);
        if (docxInfo.flags.isRender == 0)
        {
            if (!HasContent(line))
            {
                tf(docxInfo, line, metrics->height, metrics, docxRunPr);
            }
            else if (metrics->ascent > line.lineAscent || metrics->descent > line.lineDescent)
            {
                line.lineAscent = System.Math.Max(line.lineAscent, metrics->ascent);
                line.lineDescent = System.Math.Max(line.lineDescent, metrics->descent);
                line.textHeight = line.lineAscent + line.lineDescent;
                line.lineHeight = System.Math.Max(line.lineHeight, line.textHeight);
            }
            line.lastSpacesWidth = trailing;
        }
        line.curPos += width;
        line.currCharIndex += chars;
        line.lastCharIndex = line.currCharIndex;
        updatePaintInfoX(docxInfo, width);
    }

    /// <summary>
    /// Lays out a run's text word by word: a word that no longer fits after what the line holds
    /// starts the next line (breaks fall at spaces, within a word that no line holds). When
    /// rendering, each piece of the text on one of the page's lines is drawn, on the line's
    /// baseline, in the run's font and colour.
    /// </summary>
    static int LayOutText(DocxInfo docxInfo, string text, DocxRunPr docxRunPr)
    {
        if (docxRunPr.vanish)
        {
            return 1;
        }
        if (docxRunPr.caps)
        {
            text = text.ToUpper(docxInfo.culture);
        }
        _DOC_LOGFONT font;
        FontMetrics metrics;
        RunFont(docxInfo, docxRunPr, &font, &metrics);
        int start = 0, drawFrom = 0;
        double drawX = docxInfo.controls.xPos;
        while (start < text.Length)
        {
            int wordEnd = start;
            while (wordEnd < text.Length && text[wordEnd] != ' ')
            {
                wordEnd++;
            }
            int end = wordEnd;
            while (end < text.Length && text[end] == ' ')
            {
                end++;
            }
            double wordWidth = Extent(docxInfo, text.Substring(start, wordEnd - start), &font);
            DocxPrgLinePr line = CurrentLine(docxInfo);
            if (HasContent(line) && line.curPos + wordWidth > line.lineWidth)
            {
                DrawText(docxInfo, text.Substring(drawFrom, start - drawFrom), drawX, &font, &metrics, docxRunPr);
                NextLine(docxInfo, docxRunPr, 0);
                drawFrom = start;
                drawX = docxInfo.controls.xPos;
                line = CurrentLine(docxInfo);
            }
            // A word that fits no line breaks at the last character that fits.
            while (wordEnd - start > 1 && line.curPos + wordWidth > line.lineWidth)
            {
                end = --wordEnd;
                wordWidth = Extent(docxInfo, text.Substring(start, wordEnd - start), &font);
            }
            double width = Extent(docxInfo, text.Substring(start, end - start), &font);
            int point = text.IndexOf('.', start, end - start);
            if (docxInfo.flags.isRender == 0 && docxInfo.flags.isDecimalTab != 0 && docxInfo.flags.lastCharIsDecimal == 0 && point >= 0)
            {
                // The text after a decimal stop has its first decimal point at the stop.
                docxInfo.docxPrgLinePr.decimalWidthToSub = line.curPos - line.posBeforeTab[line.tabCount - 1] + Extent(docxInfo, text.Substring(start, point - start), &font);
                docxInfo.flags.lastCharIsDecimal = 1;
            }
            PlaceOnLine(docxInfo, width, width - wordWidth, end - start, docxRunPr, &metrics);
            if (docxInfo.flags.isRender == 0)
            {
                docxInfo.docxPrgLinePr.maxWordWidth = System.Math.Max(docxInfo.docxPrgLinePr.maxWordWidth, wordWidth);
                docxInfo.docxPrgLinePr.totalTextWidth += width;
            }
            start = end;
        }
        DrawText(docxInfo, text.Substring(drawFrom), drawX, &font, &metrics, docxRunPr);
        return 1;
    }

    /// <summary>
    /// Draws text, trailing spaces left off, at x on the current line when rendering one of the
    /// page's lines: its top where the font's ascent meets the line's, raised or lowered text
    /// moved up or down.
    /// </summary>
    static void DrawText(DocxInfo docxInfo, string text, double x, _DOC_LOGFONT* font, FontMetrics* metrics, DocxRunPr docxRunPr)
    {
        text = text.TrimEnd(' ');
        DocxPrgLinePr line = docxInfo.docxPrgLinePr.curr;
        if (docxInfo.flags.isRender == 0 || text.Length == 0 || !LineDrawn(docxInfo, line))
        {
            return;
        }
        double y = docxInfo.controls.headerHeight + docxInfo.controls.yPos + line.lineAscent - metrics->ascent;
        if (docxRunPr.VerticalPosition == VerticalPositionValues.Superscript)
        {
            y -= metrics->ascent / 2.0;
        }
        else if (docxRunPr.VerticalPosition == VerticalPositionValues.Subscript)
        {
            y += metrics->descent;
        }
        fixed (char* p = text)
        {
            AddDrawText(docxInfo.engineDispatch, p, text.Length, font, x, y, Extent(docxInfo, text, font), metrics->height, docxRunPr.color, 0, default(Alignment), default(Alignment));
        }
    }

    /// <summary>
    /// A tab: the pen goes to the next tab stop (GetNextTabPosition, from the line's indent), or to
    /// a positional tab's place (w:ptab: left, centre or right of the margins or the indent), on
    /// the next line when the stop lies past the line's width. When measuring, the line records
    /// where each tab starts (posBeforeTab) and where the text after it starts (tabCurrPos); after
    /// a right, centre or decimal stop that place is known where the text after it ends
    /// (SettleTab). When rendering, the pen goes to the recorded place and the tab's leader is
    /// drawn (ahd).
    /// </summary>
    static int LayOutTab(DocxInfo docxInfo, DocxPrgShapes docxPrgShapes, DocxRunPr docxRunPr, PositionalTab positional)
    {
        _DOC_LOGFONT font;
        FontMetrics metrics;
        RunFont(docxInfo, docxRunPr, &font, &metrics);
        DocxPrgLinePr line = CurrentLine(docxInfo);
        SettleTab(docxInfo, line);
        TabStopLeaderCharValues leader = TabStopLeaderCharValues.None;
        double start = getXPosWithIndents(docxInfo, docxInfo.docxPrgPr);
        double stop = TabStop(docxInfo, start, line, positional, &leader);
        if (HasContent(line) && stop - start > line.lineWidth)
        {
            NextLine(docxInfo, docxRunPr, 0);
            line = CurrentLine(docxInfo);
            start = getXPosWithIndents(docxInfo, docxInfo.docxPrgPr);
            stop = TabStop(docxInfo, start, line, positional, &leader);
        }
        double width;
        if (docxInfo.flags.isRender != 0)
        {
            width = System.Math.Max(0, line.tabCurrPos[line.loadTabCount++] - line.curPos);
            if (LineDrawn(docxInfo, line))
            {
                ahd(docxInfo, docxPrgShapes, docxInfo.controls.xPos + width, leader);
            }
        }
        else
        {
            bool aligned = docxInfo.flags.isRightTab != 0 || docxInfo.flags.isCenterTab != 0;
            width = aligned ? 0 : System.Math.Max(0, stop - start - line.curPos);
            line.posBeforeTab[line.tabCount] = line.curPos;
            line.tabCurrPos[line.tabCount++] = aligned ? stop - start : line.curPos + width;
        }
        PlaceOnLine(docxInfo, width, 0, 1, docxRunPr, &metrics);
        return 1;
    }

    /// <summary>
    /// Where a tab goes: the next tab stop, which sets the tab's alignment flags; or a positional
    /// tab's place, recorded among the line's positional tabs, its alignment flags set from it.
    /// </summary>
    static double TabStop(DocxInfo docxInfo, double start, DocxPrgLinePr line, PositionalTab positional, TabStopLeaderCharValues* leader)
    {
        if (positional == null)
        {
            return GetNextTabPosition(docxInfo, start, line.curPos, docxInfo.docxPrgPr, leader, null);
        }
        AbsolutePositionTabAlignmentValues align = positional.Alignment?.Value ?? AbsolutePositionTabAlignmentValues.Left;
        bool indent = positional.RelativeTo?.Value == AbsolutePositionTabPositioningBaseValues.Indent;
        double span = indent ? line.lineWidth : docxInfo.docxPrgLinePr.prgWidth;
        DocxFlags flags = docxInfo.flags;
        flags.isRightTab = align == AbsolutePositionTabAlignmentValues.Right ? 1 : 0;
        flags.isCenterTab = align == AbsolutePositionTabAlignmentValues.Center ? 1 : 0;
        flags.isDecimalTab = 0;
        flags.lastCharIsDecimal = 0;
        AbsolutePositionTabLeaderCharValues positionalLeader = positional.Leader?.Value ?? AbsolutePositionTabLeaderCharValues.None;
        *leader = TabStopLeaderCharValues.None;
        if (positionalLeader == AbsolutePositionTabLeaderCharValues.Dot)
        {
            *leader = TabStopLeaderCharValues.Dot;
        }
        else if (positionalLeader == AbsolutePositionTabLeaderCharValues.Hyphen)
        {
            *leader = TabStopLeaderCharValues.Hyphen;
        }
        else if (positionalLeader == AbsolutePositionTabLeaderCharValues.Underscore)
        {
            *leader = TabStopLeaderCharValues.Underscore;
        }
        else if (positionalLeader == AbsolutePositionTabLeaderCharValues.MiddleDot)
        {
            *leader = TabStopLeaderCharValues.MiddleDot;
        }
        if (docxInfo.flags.isRender == 0)
        {
            DocxPositionalTabs tabs = line.positionalTabs;
            var tab = new DocxPositionalTab { enable = true, align = align, leader = positionalLeader, relativeTo = positional.RelativeTo?.Value ?? AbsolutePositionTabPositioningBaseValues.Margin, posStart = line.curPos };
            if (tabs.first == null)
            {
                tabs.first = tab;
            }
            else
            {
                tabs.last.next = tab;
            }
            tabs.last = tab;
        }
        return (indent ? start : 0) + (align == AbsolutePositionTabAlignmentValues.Center ? span / 2 : align == AbsolutePositionTabAlignmentValues.Right ? span : 0);
    }

    /// <summary>
    /// When measuring, places the text after a right, centre or decimal tab once it ends (at the
    /// next tab, the line's end or the paragraph's): it ends at the stop, is centred on it, or has
    /// its decimal point there; the tab takes the room that is left, and the line's pen moves on.
    /// </summary>
    static void SettleTab(DocxInfo docxInfo, DocxPrgLinePr line)
    {
        DocxFlags flags = docxInfo.flags;
        if (flags.isRender != 0 || line.tabCount == 0 || (flags.isRightTab == 0 && flags.isCenterTab == 0))
        {
            return;
        }
        int last = line.tabCount - 1;
        double text = line.curPos - line.posBeforeTab[last];
        double before = flags.isDecimalTab != 0 && flags.lastCharIsDecimal != 0 ? docxInfo.docxPrgLinePr.decimalWidthToSub : flags.isCenterTab != 0 ? text / 2 : text;
        double width = System.Math.Max(0, line.tabCurrPos[last] - line.posBeforeTab[last] - before);
        line.tabCurrPos[last] = line.posBeforeTab[last] + width;
        line.curPos += width;
        flags.isRightTab = flags.isCenterTab = flags.isDecimalTab = flags.lastCharIsDecimal = 0;
    }

    /// <summary>
    /// A line's metrics from the text that starts it: its text height, ascent and descent (the
    /// height and no descent without metrics), its height, its run properties; the raise or drop
    /// of positioned text, and nothing else carried from a line before.
    /// </summary>
    internal static void tf(DocxInfo docxInfo, DocxPrgLinePr line, double textHeight, FontMetrics* textMetric, DocxRunPr docxRunPr)
    {
        line.textHeight = textHeight;
        line.lineAscent = textMetric != null ? textMetric->ascent : textHeight;
        line.lineDescent = textMetric != null ? textMetric->descent : 0;
        line.lineHeight = textHeight;
        line.lineSpacing = 0;
        line.lineDocxRunPr = new DocxRunPr();
        ExportDocument.CopyRunPrs(line.lineDocxRunPr, docxRunPr);
        line.bContainInlineObject = 0;
        line.bHasExtraBorderHeight = 0;
        line.dLineHeightBeforeBorders = 0;
        line.dMaxRaisePosition = 0;
        line.dMaxLowerPosition = 0;
        line.dMaxLowerPositionDescent = 0;
        line.dNonPositionDescent = line.lineDescent;
        if (textMetric != null && docxRunPr.position != 0)
        {
            // position is in half-points; the offset in pixels is truncated.
            int offset = (int)(docxInfo.pageDPI * System.Math.Abs(docxRunPr.position / 2 / 72.0));
            if (docxRunPr.position > 0)
            {
                line.dMaxRaisePosition = textMetric->ascent + offset;
            }
            else
            {
                line.dMaxLowerPosition = System.Math.Abs(textMetric->descent) + offset;
                line.dMaxLowerPositionDescent = System.Math.Abs(textMetric->descent);
            }
        }
    }

    /// <summary>
    /// A footnote's height: its paragraphs measured at the text width with rendering off, and the
    /// separator's line when the note is the first on its page and the separator is drawn
    /// (hasSeparatorMark). Writes *height; 1, or -100.
    /// </summary>
    internal static int abd(DocxInfo docxInfo, Footnote footnote, double* height, int hasSeparatorMark)
    {
        if (WalkContent(docxInfo, footnote.FirstChild, docxInfo.controls.pageLogicalWidth, docxInfo.controls.xPrgPos, 0, 0, height) == -100)
        {
            return -100;
        }
        if (hasSeparatorMark != 0 && docxInfo.footnote.hasFootnote == 0)
        {
            _DOC_LOGFONT font;
            FontMetrics metrics;
            RunFont(docxInfo, docxInfo.docxRunPrDefault, &font, &metrics);
            docxInfo.footnote.footnoteSeperatorHeight = metrics.height;
            docxInfo.docxPrgLinePr.footnoteSeperatorHeight = metrics.height;
            *height += metrics.height;
        }
        return 1;
    }

    /// <summary>An endnote's height: its paragraphs measured at the text width with rendering off.</summary>
    internal static int abf(DocxInfo docxInfo, Endnote endnote, double* height)
    {
        return WalkContent(docxInfo, endnote.FirstChild, docxInfo.controls.pageLogicalWidth, docxInfo.controls.xPrgPos, 0, 0, height);
    }

    /// <summary>
    /// Walks content from element on (a note's paragraphs, a text box's) through the body walker
    /// at width, its paragraphs at xPrgPos from yPos, measured (isRender 0) or drawn, keeping the
    /// state of the paragraph that refers to it; *height is the height it takes.
    /// </summary>
    static int WalkContent(DocxInfo docxInfo, OpenXmlElement element, double width, double xPrgPos, double yPos, int isRender, double* height)
    {
        var lines = new DocxPrgLinePrLinkList();
        copyPrgLinePr(lines, docxInfo.docxPrgLinePr);
        DocxPrgPr prgPr = docxInfo.docxPrgPr;
        DocxRunPr runPr = docxInfo.docxRunPr;
        DocxControls controls = docxInfo.controls;
        double savedYPos = controls.yPos, xPos = controls.xPos, savedXPrgPos = controls.xPrgPos, lastPrgYpos = docxInfo.lastPrgYpos;
        int isFirstLine = controls.isFirstLine, savedIsRender = docxInfo.flags.isRender, isTextBox = docxInfo.flags.isTextBox;
        docxInfo.flags.isRender = isRender;
        docxInfo.flags.isTextBox = 1;
        controls.xPrgPos = xPrgPos;
        controls.yPos = yPos;
        int result = LoadBodyElements(docxInfo, element, null, new DocxPrgShapes(), false, false, 0, -1, width);
        *height = controls.yPos - yPos;
        docxInfo.flags.isRender = savedIsRender;
        docxInfo.flags.isTextBox = isTextBox;
        controls.yPos = savedYPos;
        controls.xPos = xPos;
        controls.xPrgPos = savedXPrgPos;
        controls.isFirstLine = isFirstLine;
        docxInfo.lastPrgYpos = lastPrgYpos;
        docxInfo.docxPrgPr = prgPr;
        docxInfo.docxRunPr = runPr;
        copyPrgLinePr(docxInfo.docxPrgLinePr, lines);
        return result;
    }
}
