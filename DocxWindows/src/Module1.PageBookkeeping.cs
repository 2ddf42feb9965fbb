/*
 * Keeps per-page and per-line layout records for a DOCX renderer, all held in the shared DocxInfo
 * object. tv starts each new line record in docxInfo.docxPrgLinePr, calling tn first to close the
 * previous line's last positional tab, and tp later walks that line list to work out how much of
 * the paragraph overflows the page. tm gathers paragraph borders, and tr measures
 * structured-document-tag content blocks with rendering turned off. uc copies header, footer and
 * pending behind-document images into the current page's record. moveWrapSquaresToPrevPage moves
 * wrap areas to the previous page. tu tears down fonts, engine and document in that order.
 */
using DocumentFormat.OpenXml;
using DocumentFormat.OpenXml.Wordprocessing;
using DocxWindows;
using System.Collections.Generic;
using ltdrw;

internal partial class Module1
{
    /// <summary>
    /// Fills paragraphBorderList.prgBdrs with one entry per sibling, starting at element and
    /// covering positions firstElement up to lastElement (exclusive). For a Paragraph it scans the
    /// ParagraphProperties children: a ParagraphBorders element is loaded directly, and a
    /// ParagraphStyleId has its borders resolved through aer. Entries from index 1 on that get
    /// borders are passed to calculateParagraphBorderType together with the whole array.
    /// Non-paragraph siblings keep a fresh DocxPrgBdr. The method returns 1 on every path.
    /// </summary>
    internal static int tm(DocxInfo docxInfo, OpenXmlElement element, int firstElement, int lastElement, DocxParagraphBorderList paragraphBorderList)
    {
        OpenXmlElement child;
        OpenXmlElement propertyChild;
        DocxPrgPr stylePrgPr;
        DocxRunPr styleRunPr;
        DocxPrgBdr docxPrgBdr;
        string val;
        if (lastElement > firstElement)
        {
            // The array has one slot per position in the range, so firstElement 3 and lastElement
            // 7 give 4 entries. An empty or reversed range allocates nothing and the method
            // returns at once.
            paragraphBorderList.prgBdrs = new DocxPrgBdr[lastElement - firstElement];
            int index = 0;
            if (firstElement < lastElement)
            {
                // The walk ends either when the siblings run out or when index reaches the range
                // length, whichever comes first.
                while (element != null)
                {
                    paragraphBorderList.prgBdrs[index] = new DocxPrgBdr();
                    bool isParagraph = element is Paragraph;
                    if (isParagraph)
                    {
                        bool found = false;
                        child = element.GetFirstChild<OpenXmlElement>();
                        if (child != null)
                        {
                            // found stops both nested scans once borders are known. Otherwise
                            // every child of the paragraph is visited, including any later
                            // ParagraphProperties.
                            while (!found)
                            {
                                if (child is ParagraphProperties)
                                {
                                    propertyChild = child.GetFirstChild<OpenXmlElement>();
                                    if (propertyChild != null)
                                    {
                                        while (!found)
                                        {
                                            if (propertyChild is ParagraphBorders)
                                            {
                                                // havePrgBorders is set to 1 when the paragraph
                                                // itself declares borders; LoadParagraphBorders then
                                                // fills the entry's bdr.
                                                paragraphBorderList.prgBdrs[index].havePrgBorders = 1;
                                                LoadParagraphBorders(docxInfo, propertyChild, paragraphBorderList.prgBdrs[index].bdr);
                                                // The first entry has no predecessor to pass to calculateParagraphBorderType.
                                                if (index > 0)
                                                {
                                                    Module1.calculateParagraphBorderType(paragraphBorderList.prgBdrs, index);
                                                }
                                                found = true;
                                            }
                                            else
                                            {
                                                if (propertyChild is ParagraphStyleId)
                                                {
                                                    // Fresh property objects seeded from the document
                                                    // defaults, so that the style is resolved on top of
                                                    // the defaults and not on top of another paragraph's
                                                    // settings.
                                                    stylePrgPr = new DocxPrgPr();
                                                    styleRunPr = new DocxRunPr();
                                                    DocxWindows.ExportDocument.CopyPrgPrs(stylePrgPr, docxInfo.docxPrgPrDefault);
                                                    DocxWindows.ExportDocument.CopyRunPrs(styleRunPr, docxInfo.docxRunPrDefault);
                                                    // A style id without a value leaves this entry with
                                                    // no borders, and the scan goes on.
                                                    if (((StringType)((ParagraphStyleId)propertyChild)).Val != null)
                                                    {
                                                        val = ((StringType)((ParagraphStyleId)propertyChild)).Val.Value;
                                                        stylePrgPr.pStyle = val;
                                                        Module1.aer(docxInfo, val, null, stylePrgPr, styleRunPr);
                                                        // The style's borders are copied into the entry, and
                                                        // havePrgBorders takes the style's getInBorder flag,
                                                        // so it is 1 only when the style supplied borders.
                                                        stylePrgPr.prgBorders.CopyTo(paragraphBorderList.prgBdrs[index].bdr);
                                                        paragraphBorderList.prgBdrs[index].havePrgBorders = stylePrgPr.prgBorders.getInBorder;
                                                        if (index > 0)
                                                        {
                                                            docxPrgBdr = paragraphBorderList.prgBdrs[index];
                                                            if (docxPrgBdr.havePrgBorders == 1)
                                                            {
                                                                // Border-type calculation runs only when the style
                                                                // produced borders and a previous entry exists to
                                                                // compare with.
                                                                Module1.calculateParagraphBorderType(paragraphBorderList.prgBdrs, index);
                                                            }
                                                        }
                                                    }
                                                    // When the style has no borders, found stays false,
                                                    // so a later ParagraphBorders sibling in the same
                                                    // properties can still set them.
                                                    if (stylePrgPr.prgBorders.getInBorder == 1)
                                                    {
                                                        found = true;
                                                    }
                                                }
                                            }
                                            propertyChild = propertyChild.NextSibling();
                                            if (propertyChild == null)
                                            {
                                                break;
                                            }
                                        }
                                    }
                                }
                                child = child.NextSibling();
                                if (child == null)
                                {
                                    break;
                                }
                            }
                        }
                    }
                    element = element.NextSibling();
                    index++;
                    // Stops after lastElement - firstElement entries. With firstElement 3 and
                    // lastElement 7, the loop breaks after index reaches 4.
                    if (index + firstElement >= lastElement)
                    {
                        break;
                    }
                }
            }
        }
        return 1;
    }

    /// <summary>
    /// Sets the width of the last positional tab on the last line to the distance from that tab's
    /// start to the line's current position. For example, curPos 120 and posStart 80 give
    /// contentWidth 40. An empty line list or a line with no tabs leaves everything unchanged.
    /// </summary>
    internal static void tn(DocxPrgLinePrLinkList docxPrgLinePr)
    {
        DocxPositionalTab lastTab;
        DocxPrgLinePr lastLine = docxPrgLinePr.last;
        if (lastLine != null)
        {
            lastTab = lastLine.positionalTabs.last;
            if (lastTab != null)
            {
                lastTab.contentWidth = lastLine.curPos - lastTab.posStart;
            }
        }
    }

    /// <summary>
    /// Returns the part of the paragraph's height that does not fit above the bottom of the page,
    /// that is, total line height minus the height of the lines that fit. A line counts as fitting
    /// when startPosY plus the running total is no more than pageLogicalHeight minus the reserved
    /// footnote height. Example: start 700, page 760, no footnotes, four lines of 20. The totals
    /// are 20, 40, 60 and 80, so the first three fit, fittingHeight is 60 and the result is 20.
    /// </summary>
    internal static double tp(DocxInfo docxInfo, double prevPosY, double spacingBeforePrg, double currSpacingAfterCalculation, int bNewColumn)
    {
        double totalHeight = 0;
        DocxPrgLinePr line;
        double fittingHeight = 0;
        int fittingLines = 0;
        double lastLineHeight = 0;
        int curCol;
        double lineHeight;
        int curPageNum;
        DocxPrgLinePr firstLine = docxInfo.docxPrgLinePr.first;
        // With no line records yet, one placeholder line of prgHeight stands in. fittingHeight
        // stays 0, so the whole prgHeight is returned.
        if (firstLine == null)
        {
            line = new DocxPrgLinePr();
            line.lineHeight = docxInfo.docxPrgLinePr.prgHeight;
            line.textHeight = docxInfo.docxPrgLinePr.prgHeight;
            line.lineDocxRunPr = new DocxRunPr();
            totalHeight = docxInfo.docxPrgLinePr.prgHeight;
        }
        else
        {
            line = firstLine;
            double footnoteHeight = 0;
            // bNewColumn 1 reserves the footnote height recorded for the current column on this
            // page; bNewColumn 0 uses the current page's entry. Any other value reserves nothing.
            if (bNewColumn == 1)
            {
                curCol = docxInfo.controls.columnControls.curCol;
                if (curCol > 0)
                {
                    // columnLastParent is indexed by section id and then by column. A current
                    // column of 0 reserves no footnote height.
                    footnoteHeight = docxInfo.docxPageElements[docxInfo.curPageNum - 1].columnLastParent[docxInfo.curSectPr.secId][curCol - 1].footnoteHeight;
                }
            }
            else if (bNewColumn == 0)
            {
                curPageNum = docxInfo.curPageNum;
                if (curPageNum > 0)
                {
                    DocxPageElements docxPageElement = docxInfo.docxPageElements[curPageNum - 1];
                    // The page's footnote height is reserved only when the page is flagged as
                    // having footnotes.
                    if (docxPageElement.pageHasFootnote != 0)
                    {
                        footnoteHeight = docxPageElement.footnoteHeight;
                    }
                }
            }
            // Lines start below the previous position plus this paragraph's spacing before and the
            // spacing-after amount still being applied.
            double startPosY = prevPosY + spacingBeforePrg + currSpacingAfterCalculation;
            do
            {
                lineHeight = line.lineHeight;
                lastLineHeight = lineHeight;
                if (docxInfo.docxPrgPr.frameProp.isFrame != 0)
                {
                    totalHeight = lineHeight + totalHeight;
                }
                else
                {
                    totalHeight = lastLineHeight + totalHeight;
                }
                // fittingHeight records the running total at the last line that passed this test.
                if (docxInfo.controls.pageLogicalHeight - footnoteHeight >= (startPosY + totalHeight))
                {
                    fittingLines++;
                    fittingHeight = totalHeight;
                }
                line = line.next;
            }
            while (line != null);
        }
        DocxPrgLinePrLinkList docxPrgLinePrLinkList = docxInfo.docxPrgLinePr;
        // With window control on, when every line but one fits and there are at least two lines,
        // the height of the paragraph's final line is taken off fittingHeight. In the example
        // above this gives 60 - 20 = 40, so 40 is returned and a line is pushed along with the
        // overflow.
        if (docxPrgLinePrLinkList.windowControl == 1)
        {
            int linesCount = docxPrgLinePrLinkList.linesCount;
            if (linesCount > 1 && fittingLines + 1 == linesCount)
            {
                fittingHeight = fittingHeight - lastLineHeight;
            }
        }
        return totalHeight - fittingHeight;
    }

    /// <summary>
    /// Measures the content of a structured document tag by walking element and its following
    /// siblings. Properties and end-character properties are loaded into docxInfo. Each
    /// SdtContentBlock gets a DocxSdtContentBlock record that LoadBodyElements fills with per-child
    /// heights. The block's contHeight is the sum of the non-null heights, and each block's total
    /// is added to sdtBlockHeight.sdtHeight. A -100 from any loader is returned immediately;
    /// otherwise the last loader's result, or 1 if none ran, is returned.
    /// </summary>
    internal static int tr(DocxInfo docxInfo, OpenXmlElement element, DocxSdtBlockHeight sdtBlockHeight, DocxPrgShapes docxPrgShapes, bool isParent, bool isParentfirst, int childFirst, int childLast, double logicalWidth)
    {
        OpenXmlElement firstContent;
        int contentIndex;
        int blockIndex;
        DocxSdtContentBlock docxSdtContentBlock;
        DocxSdtContHeight docxSdtContHeight;
        int result = 1;
        DocxFlags flags = docxInfo.flags;
        // Rendering is switched off so that loading the body elements only measures them. The
        // saved value is put back just before the normal return.
        int isRender = flags.isRender;
        flags.isRender = 0;
        sdtBlockHeight.countStdCont = 0;
        // The block array is sized by the number of children of the parent, which bounds how many
        // content blocks the sibling walk can meet.
        sdtBlockHeight.sdtConts = new DocxSdtContentBlock[element.Parent.ChildElements.Count];
        if (element != null)
        {
            while (true)
            {
                bool isSdtProperties = element is SdtProperties;
                if (isSdtProperties)
                {
                    OpenXmlElement propertiesChild = ((SdtProperties)element).GetFirstChild<OpenXmlElement>();
                    result = Module1.LoadSdtProperties(docxInfo, propertiesChild);
                    if (result == -100)
                    {
                        return -100;
                    }
                }
                else
                {
                    bool isSdtEndCharProperties = element is SdtEndCharProperties;
                    if (isSdtEndCharProperties)
                    {
                        OpenXmlElement endCharChild = ((SdtEndCharProperties)element).GetFirstChild<OpenXmlElement>();
                        result = Module1.LoadSdtEndCharProperties(docxInfo, endCharChild);
                        if (result == -100)
                        {
                            return -100;
                        }
                    }
                    else
                    {
                        bool isSdtContentBlock = element is SdtContentBlock;
                        if (isSdtContentBlock)
                        {
                            firstContent = ((SdtContentBlock)element).GetFirstChild<OpenXmlElement>();
                            // childLast of -1 means the whole block and is replaced by its child
                            // count. The replaced value then also applies to any later content
                            // block in this walk.
                            if (childLast == -1)
                            {
                                childLast = ((SdtContentBlock)element).ChildElements.Count;
                            }
                            sdtBlockHeight.sdtConts[sdtBlockHeight.countStdCont] = new DocxSdtContentBlock();
                            // One height slot is made per child of the block. Slots that
                            // LoadBodyElements leaves null are skipped when the heights are
                            // summed.
                            sdtBlockHeight.sdtConts[sdtBlockHeight.countStdCont].contents = new DocxSdtContHeight[((SdtContentBlock)element).ChildElements.Count];
                            result = Module1.LoadBodyElements(docxInfo, firstContent, sdtBlockHeight.sdtConts[sdtBlockHeight.countStdCont], docxPrgShapes, isParent, isParentfirst, childFirst, childLast, logicalWidth);
                            if (result == -100)
                            {
                                return -100;
                            }
                            contentIndex = 0;
                            if (contentIndex < sdtBlockHeight.sdtConts[sdtBlockHeight.countStdCont].contents.Length)
                            {
                                do
                                {
                                    docxSdtContentBlock = sdtBlockHeight.sdtConts[sdtBlockHeight.countStdCont];
                                    docxSdtContHeight = docxSdtContentBlock.contents[contentIndex];
                                    if (docxSdtContHeight != null)
                                    {
                                        docxSdtContentBlock.contHeight = docxSdtContHeight.height + docxSdtContentBlock.contHeight;
                                    }
                                    contentIndex++;
                                }
                                while (contentIndex < sdtBlockHeight.sdtConts[sdtBlockHeight.countStdCont].contents.Length);
                            }
                            // The block's height is added to the tag's running total before
                            // countStdCont advances, so the next block fills the next slot.
                            blockIndex = sdtBlockHeight.countStdCont;
                            sdtBlockHeight.sdtHeight = sdtBlockHeight.sdtConts[blockIndex].contHeight + sdtBlockHeight.sdtHeight;
                            sdtBlockHeight.countStdCont = blockIndex + 1;
                        }
                    }
                }
                element = element.NextSibling();
                if (element == null)
                {
                    break;
                }
            }
        }
        docxInfo.flags.isRender = isRender;
        return result;
    }

    /// <summary>
    /// Walks the font table and passes each non-null embedded-font handle (bold, bold italic,
    /// italic, regular) to RemoveFontMemResourceEx. Each field is nulled after release, so a second
    /// call finds nothing left to release. A null table or an empty list does nothing.
    /// </summary>
    internal static unsafe void tt(DocxInfo docxInfo)
    {
        void* hEmbedBoldFont;
        void* hEmbedBoldItalicFont;
        void* hEmbedItalicFont;
        void* hEmbedRegularFont;
        DocxFontTable fontTable = docxInfo.fontTable;
        if (fontTable != null)
        {
            DocxFont first = fontTable.first;
            if (first != null)
            {
                DocxFont docxFont = first;
                do
                {
                    hEmbedBoldFont = docxFont.hEmbedBoldFont;
                    if (hEmbedBoldFont != null)
                    {
                        Module1.RemoveFontMemResourceEx(hEmbedBoldFont);
                        docxFont.hEmbedBoldFont = null;
                    }
                    hEmbedBoldItalicFont = docxFont.hEmbedBoldItalicFont;
                    if (hEmbedBoldItalicFont != null)
                    {
                        Module1.RemoveFontMemResourceEx(hEmbedBoldItalicFont);
                        docxFont.hEmbedBoldItalicFont = null;
                    }
                    hEmbedItalicFont = docxFont.hEmbedItalicFont;
                    if (hEmbedItalicFont != null)
                    {
                        Module1.RemoveFontMemResourceEx(hEmbedItalicFont);
                        docxFont.hEmbedItalicFont = null;
                    }
                    hEmbedRegularFont = docxFont.hEmbedRegularFont;
                    if (hEmbedRegularFont != null)
                    {
                        Module1.RemoveFontMemResourceEx(hEmbedRegularFont);
                        docxFont.hEmbedRegularFont = null;
                    }
                    docxFont = docxFont.next;
                }
                while (docxFont != null);
            }
        }
    }

    /// <summary>
    /// Teardown order: embedded fonts first, then EndEngine, then destruction of the engine only
    /// when bDestroyengineDispatch is nonzero, and finally closing the Word document.
    /// </summary>
    internal static unsafe void tu(DocxInfo docxInfo)
    {
        Engine* engineDispatch;
        Module1.tt(docxInfo);
        Module1.EndEngine(docxInfo.engineDispatch);
        engineDispatch = docxInfo.engineDispatch;
        if (engineDispatch != null)
        {
            if (docxInfo.bDestroyengineDispatch != 0)
            {
                Module1.L_Drw_Destroy(engineDispatch);
            }
        }
        docxInfo.wordDoc.Close();
    }

    /// <summary>
    /// Appends a new line record to docxInfo.docxPrgLinePr, or starts a fresh list when isFirst is
    /// true, then sets up its character index, number and available width. For a following line,
    /// the previous line gets bLineBreak 0, its last child index and its closing tab width. The new
    /// line starts at nextIndex + charIndex. lineNum is the previous line's number plus one, so the
    /// first line is 1. linesCount goes up by one on each call, and curPos starts at 0.
    /// </summary>
    internal static unsafe void tv(DocxInfo docxInfo, bool isFirst, double textHeight, FontMetrics* textMetric, DocxRunPr docxRunPr, int charIndex)
    {
        DocxPrIndentation docxPrIndentation;
        int lineNum;
        if (!isFirst)
        {
            docxInfo.docxPrgLinePr.last.bLineBreak = 0;
            DocxPrgLinePrLinkList lineList = docxInfo.docxPrgLinePr;
            DocxPrgLinePr prevLine = lineList.last;
            lineNum = prevLine.lineNum;
            prevLine.lastLineChildIndex = lineList.currParagraphChildIndex;
            // This must run before last moves on, because tn closes the tab on the current last
            // line, which is the previous line here.
            Module1.tn(docxInfo.docxPrgLinePr);
            docxInfo.docxPrgLinePr.last.next = new DocxPrgLinePr();
            docxInfo.docxPrgLinePr.last = docxInfo.docxPrgLinePr.last.next;
            DocxPrgLinePrLinkList nextLineList = docxInfo.docxPrgLinePr;
            int nextIndex = nextLineList.nextIndex;
            nextLineList.last.firstCharIndex = nextIndex + charIndex;
        }
        else
        {
            DocxPrgLinePr newLine = new DocxPrgLinePr();
            // first and last both point at the new line, so any earlier chain is no longer
            // reachable from the list.
            docxInfo.docxPrgLinePr.last = newLine;
            docxInfo.docxPrgLinePr.first = newLine;
            docxInfo.docxPrgLinePr.last.firstCharIndex = 0;
            lineNum = 0;
        }
        DocxPrgLinePrLinkList currLineList = docxInfo.docxPrgLinePr;
        DocxPrgLinePr currLine = currLineList.last;
        // currCharIndex starts one before the first character, meaning nothing on the line has
        // been consumed yet.
        currLine.currCharIndex = currLine.firstCharIndex - 1;
        Module1.tf(docxInfo, docxInfo.docxPrgLinePr.last, textHeight, textMetric, docxRunPr);
        DocxPrgLinePrLinkList countList = docxInfo.docxPrgLinePr;
        int linesCount = countList.linesCount + 1;
        countList.linesCount = linesCount;
        docxInfo.docxPrgLinePr.last.lineNum = lineNum + 1;
        DocxPrgPr prgPr = docxInfo.docxPrgPr;
        DocxPrFrameProp docxPrFrameProp = prgPr.frameProp;
        if (docxPrFrameProp.isFrame != 0)
        {
            // Auto-width frames take the width of the section's last column; other frames use
            // their own fixed width.
            if (docxPrFrameProp.bAutoWidth == 1)
            {
                DocxSectCols docxSectCol = docxInfo.curSectPr.columns;
                docxInfo.docxPrgLinePr.last.lineWidth = docxSectCol.col[docxSectCol.count - 1].width;
            }
            else
            {
                docxInfo.docxPrgLinePr.last.lineWidth = docxPrFrameProp.width;
            }
        }
        else
        {
            DocxPrgLinePrLinkList widthList = docxInfo.docxPrgLinePr;
            DocxPrIndentation indentation = prgPr.indentation;
            // Width available to text is the paragraph width minus the left and right indents and
            // the accumulated div margins. Example: prgWidth 600, left 40, right 20 and no margins
            // give 540.
            widthList.last.lineWidth = widthList.prgWidth - (indentation.left + widthList.dTotalLeftDivMargin + indentation.right + widthList.dTotalRightDivMargin);
            if (isFirst)
            {
                docxPrIndentation = docxInfo.docxPrgPr.indentation;
                int indentType = docxPrIndentation.indentType;
                // On the first line only, indentType 2 (hanging) widens the line by the hanging
                // amount and indentType 1 narrows it by the first-line indent. With the 540 above
                // and an indent of 30, that gives 570 or 510.
                if (indentType == 2)
                {
                    DocxPrgLinePr hangingLine = docxInfo.docxPrgLinePr.last;
                    hangingLine.lineWidth = hangingLine.lineWidth + docxPrIndentation.hanging;
                }
                else if (indentType == 1)
                {
                    DocxPrgLinePr firstIndentLine = docxInfo.docxPrgLinePr.last;
                    firstIndentLine.lineWidth = firstIndentLine.lineWidth - docxPrIndentation.firstLine;
                }
            }
        }
        docxInfo.docxPrgLinePr.last.curPos = 0;
    }

    /// <summary>
    /// Multiplies before dividing, so 12, 1440 and 72 give 17280 / 72 = 240. A zero divisor gives
    /// infinity or NaN as double arithmetic does, not an exception.
    /// </summary>
    internal static double tx(double value, double multiplier, double divisor)
    {
        return value * multiplier / divisor;
    }

    /// <summary>
    /// Fills dst with new DocxAbstractNumbering objects built from src: ids, a new override list
    /// holding the same values, and new level objects carrying curNum and lvl. dst must be at least
    /// as long as src, and each src override list must be non-null. Sources with null or empty
    /// levels leave the new entry's levels as the constructor set them. An empty src does nothing.
    /// </summary>
    internal static void tz(DocxAbstractNumbering[] src, DocxAbstractNumbering[] dst)
    {
        if (0 < src.Length)
        {
            var index = 0;
            do
            {
                dst[index] = new DocxAbstractNumbering();
                dst[index].pOverrideNumIDUpdated = new List<int>();
                dst[index].abstractNumId = src[index].abstractNumId;
                dst[index].numId = src[index].numId;
                if (0 < src[index].pOverrideNumIDUpdated.Count)
                {
                    var overrideIndex = 0;
                    do
                    {
                        dst[index].pOverrideNumIDUpdated.Add(src[index].pOverrideNumIDUpdated[overrideIndex]);
                        overrideIndex = overrideIndex + 1;
                    }
                    while (overrideIndex < src[index].pOverrideNumIDUpdated.Count);
                }
                if (null != src[index].numStyleLink)
                {
                    string.Copy(src[index].numStyleLink);
                }
                DocxLevel[] levels = src[index].levels;
                if (null != levels)
                {
                    int length = levels.Length;
                    if (length > 0)
                    {
                        dst[index].levels = new DocxLevel[length];
                        if (0 < src[index].levels.Length)
                        {
                            var levelIndex = 0;
                            do
                            {
                                dst[index].levels[levelIndex] = new DocxLevel();
                                dst[index].levels[levelIndex].curNum = src[index].levels[levelIndex].curNum;
                                dst[index].levels[levelIndex].lvl = src[index].levels[levelIndex].lvl;
                                levelIndex = levelIndex + 1;
                            }
                            while (levelIndex < src[index].levels.Length);
                        }
                    }
                }
                index = index + 1;
            }
            while (index < src.Length);
        }
        return;
    }

    /// <summary>
    /// Copies only each level's curNum and lvl from src into level objects that already exist in
    /// dst. dst therefore needs entries and levels at the same positions, as tz creates them.
    /// Sources with null or empty levels are skipped, and an empty src does nothing.
    /// </summary>
    internal static void ua(DocxAbstractNumbering[] src, DocxAbstractNumbering[] dst)
    {
        if (0 < src.Length)
        {
            var index = 0;
            do
            {
                DocxLevel[] levels = src[index].levels;
                if (null != levels)
                {
                    int length = levels.Length;
                    if (length > 0)
                    {
                        int levelIndex = 0;
                        if (0 < length)
                        {
                            DocxLevel[] docxLevelArray = levels;
                            do
                            {
                                dst[index].levels[levelIndex].curNum = docxLevelArray[levelIndex].curNum;
                                dst[index].levels[levelIndex].lvl = src[index].levels[levelIndex].lvl;
                                levelIndex = levelIndex + 1;
                                docxLevelArray = src[index].levels;
                            }
                            while (levelIndex < docxLevelArray.Length);
                        }
                    }
                }
                index = index + 1;
            }
            while (index < src.Length);
        }
        return;
    }

    /// <summary>
    /// Copies size, position, anchoring, crop and picture-adjustment fields from src into dist.
    /// shapeElement is not copied, so callers such as uc set it themselves for shapes.
    /// </summary>
    internal static void ub(DocxDrawing dist, DocxDrawing src)
    {
        dist.height = src.height;
        dist.width = src.width;
        dist.picId = src.picId;
        dist.x = src.x;
        dist.y = src.y;
        dist.xSimple = src.xSimple;
        dist.ySimple = src.ySimple;
        dist.bodyType = src.bodyType;
        dist.useSimple = src.useSimple;
        dist.bShape = src.bShape;
        dist.shapeInTable = src.shapeInTable;
        dist.currSection = src.currSection;
        dist.cropped = src.cropped;
        dist.vPosType = src.vPosType;
        dist.hPosType = src.hPosType;
        dist.paragraphAnchor = src.paragraphAnchor;
        dist.srcRect.bottom = src.srcRect.bottom;
        dist.srcRect.top = src.srcRect.top;
        dist.srcRect.left = src.srcRect.left;
        dist.srcRect.right = src.srcRect.right;
        dist.contrast = src.contrast;
        dist.brightness = src.brightness;
        dist.VerticalAlignValue = src.VerticalAlignValue;
    }

    /// <summary>
    /// Builds the current page's behind-document image array. Header images fill slots 0 to
    /// headerCount-1, footer images follow them, and then come pending images taken from the front
    /// of docxInfo.imageBehindDoc whose anchor lies at or before the page's last element
    /// (lastPageParent and lastParagraphChildIndex). The page's nImageBehindDoc is set to the
    /// images actually placed, and the table-overlap flag is cleared. curPageNum must be at least
    /// 1.
    /// </summary>
    internal static void uc(DocxInfo docxInfo, int lastPageParent, int lastParagraphChildIndex)
    {
        int imageIndex;
        int headerCount;
        int footerCount;
        List<DocxDrawing> headerImages;
        List<DocxDrawing> footerImages;
        DocxSectPr curSectPr = docxInfo.curSectPr;
        int curPageNum = docxInfo.curPageNum;
        if (curPageNum > 0)
        {
            // A section stored on the page record takes precedence over docxInfo.curSectPr.
            DocxSectPr docxSectPr = docxInfo.docxPageElements[curPageNum - 1].sectPr;
            if (docxSectPr != null)
            {
                curSectPr = docxSectPr;
            }
        }
        int allocated = 0;
        bool titlePage = curSectPr.titlePage;
        // The first-page reference is used only when the section has a title page and this is page
        // 1. Even pages use the even reference only when even/odd headers are on. Every other page
        // uses the default reference. Footers are chosen by the same rule below.
        if ((!titlePage ? false : curPageNum == 1))
        {
            DocxHeaderFooterRef first = curSectPr.headerRef.first;
            headerCount = first.nImageBehindDoc;
            headerImages = first.imageBehindDoc;
        }
        else if ((!docxInfo.docxDocSettings.isEvenAndOddHeaders ? false : curPageNum % 2 == 0))
        {
            DocxHeaderFooterRef even = curSectPr.headerRef.even;
            headerCount = even.nImageBehindDoc;
            headerImages = even.imageBehindDoc;
        }
        else
        {
            DocxHeaderFooterRef @default = curSectPr.headerRef.@default;
            headerCount = @default.nImageBehindDoc;
            headerImages = @default.imageBehindDoc;
        }
        if ((!titlePage ? false : curPageNum == 1))
        {
            DocxHeaderFooterRef footerFirst = curSectPr.footerRef.first;
            footerCount = footerFirst.nImageBehindDoc;
            footerImages = footerFirst.imageBehindDoc;
        }
        else if ((!docxInfo.docxDocSettings.isEvenAndOddHeaders ? false : curPageNum % 2 == 0))
        {
            DocxHeaderFooterRef footerEven = curSectPr.footerRef.even;
            footerCount = footerEven.nImageBehindDoc;
            footerImages = footerEven.imageBehindDoc;
        }
        else
        {
            DocxHeaderFooterRef footerDefault = curSectPr.footerRef.@default;
            footerCount = footerDefault.nImageBehindDoc;
            footerImages = footerDefault.imageBehindDoc;
        }
        if ((headerCount <= 0 ? false : headerImages != null))
        {
            // When headers have images, the array is sized for headers, footers and every pending
            // document image. The later branches then only allocate if this one did not.
            docxInfo.docxPageElements[curPageNum - 1].imageBehindDoc = new DocxDrawing[docxInfo.nImageBehindDoc + footerCount + headerCount];
            allocated = 1;
            for (imageIndex = 0; imageIndex < headerCount; imageIndex++)
            {
                docxInfo.docxPageElements[docxInfo.curPageNum - 1].imageBehindDoc[imageIndex] = new DocxDrawing();
                Module1.ub(docxInfo.docxPageElements[docxInfo.curPageNum - 1].imageBehindDoc[imageIndex], headerImages[imageIndex]);
                if (headerImages[imageIndex].bShape == 1)
                {
                    docxInfo.docxPageElements[docxInfo.curPageNum - 1].imageBehindDoc[imageIndex].shapeElement = headerImages[imageIndex].shapeElement;
                }
                else
                {
                    docxInfo.docxPageElements[docxInfo.curPageNum - 1].imageBehindDoc[imageIndex].picId = headerImages[imageIndex].picId;
                }
            }
        }
        if ((footerCount <= 0 ? false : footerImages != null))
        {
            if (allocated == 0)
            {
                docxInfo.docxPageElements[curPageNum - 1].imageBehindDoc = new DocxDrawing[docxInfo.nImageBehindDoc + footerCount];
                allocated = 1;
            }
            // Footer images go after the header slots. offset maps each slot back to the footer
            // list: with 2 header and 3 footer images, slots 2 to 4 read footerImages[0] to [2].
            int footerIndex = headerCount;
            if (footerIndex < footerCount + headerCount)
            {
                int offset = -headerCount;
                do
                {
                    docxInfo.docxPageElements[docxInfo.curPageNum - 1].imageBehindDoc[footerIndex] = new DocxDrawing();
                    Module1.ub(docxInfo.docxPageElements[docxInfo.curPageNum - 1].imageBehindDoc[footerIndex], footerImages[offset + footerIndex]);
                    if (footerImages[offset + footerIndex].bShape == 1)
                    {
                        docxInfo.docxPageElements[docxInfo.curPageNum - 1].imageBehindDoc[footerIndex].shapeElement = footerImages[offset + footerIndex].shapeElement;
                    }
                    else
                    {
                        docxInfo.docxPageElements[docxInfo.curPageNum - 1].imageBehindDoc[footerIndex].picId = footerImages[offset + footerIndex].picId;
                    }
                    footerIndex = footerIndex + 1;
                }
                while (footerIndex < footerCount + headerCount);
            }
        }
        int movedCount = 0;
        if (null != docxInfo.imageBehindDoc)
        {
            int pendingCount = docxInfo.nImageBehindDoc;
            if (pendingCount > 0)
            {
                if (allocated == 0)
                {
                    docxInfo.docxPageElements[curPageNum - 1].imageBehindDoc = new DocxDrawing[pendingCount];
                }
                // slotEnd is fixed from the pending count before the loop, so decrementing
                // nImageBehindDoc inside the loop does not shorten it.
                int slot = footerCount + headerCount;
                int slotEnd = docxInfo.nImageBehindDoc + footerCount + headerCount;
                if (slot < slotEnd)
                {
                    do
                    {
                        // Only the head of the pending list is tested. Example: with
                        // lastPageParent 5 and lastParagraphChildIndex 3, an image at parent 4, or
                        // at parent 5 child 2, moves; one at parent 5 child 4 or at parent 6
                        // stays. Once the head stays, the test repeats with the same head, so no
                        // later image moves in this call. A lastPageParent of -1 moves all of
                        // them.
                        if ((docxInfo.imageBehindDoc[0].parentElementsCount <= lastPageParent && lastParagraphChildIndex == -1)
                            || lastPageParent == -1
                            || lastPageParent > docxInfo.imageBehindDoc[0].parentElementsCount
                            || (lastPageParent == docxInfo.imageBehindDoc[0].parentElementsCount && lastParagraphChildIndex >= docxInfo.imageBehindDoc[0].paragraphChildIndex))
                        {
                            docxInfo.docxPageElements[docxInfo.curPageNum - 1].imageBehindDoc[slot] = new DocxDrawing();
                            Module1.ub(docxInfo.docxPageElements[docxInfo.curPageNum - 1].imageBehindDoc[slot], docxInfo.imageBehindDoc[0]);
                            if (docxInfo.imageBehindDoc[0].bShape == 1)
                            {
                                docxInfo.docxPageElements[docxInfo.curPageNum - 1].imageBehindDoc[slot].shapeElement = docxInfo.imageBehindDoc[0].shapeElement;
                            }
                            else
                            {
                                docxInfo.docxPageElements[docxInfo.curPageNum - 1].imageBehindDoc[slot].picId = docxInfo.imageBehindDoc[0].picId;
                            }
                            docxInfo.nImageBehindDoc = docxInfo.nImageBehindDoc - 1;
                            movedCount = movedCount + 1;
                            // Removing the head lets the next pending image be tested in the next
                            // slot.
                            docxInfo.imageBehindDoc.RemoveAt(0);
                        }
                        slot = slot + 1;
                    }
                    while (slot < slotEnd);
                }
            }
        }
        DocxPageElements[] docxPageElements = docxInfo.docxPageElements;
        if (docxPageElements != null)
        {
            // The page's count covers header, footer and moved images, not the slots left
            // unfilled.
            docxPageElements[docxInfo.curPageNum - 1].nImageBehindDoc = movedCount + footerCount + headerCount;
        }
        docxInfo.tableOverLapped.bOverLapped = 0;
    }

    /// <summary>
    /// Creates one record per column, each with parent set to -1. A count of 0 gives an empty
    /// array.
    /// </summary>
    internal static DocxColumnLastParent[] ud(int nColumnsCount)
    {
        int index;
        DocxColumnLastParent[] docxColumnLastParent = new DocxColumnLastParent[nColumnsCount];
        for (index = 0; index < nColumnsCount; index++)
        {
            docxColumnLastParent[index] = new DocxColumnLastParent();
            docxColumnLastParent[index].parent = -1;
        }
        return docxColumnLastParent;
    }

    /// <summary>
    /// Builds one slot per section plus one, walking the section list in order. Sections with more
    /// than one column get a table from ud; single-column sections leave their slot null. When the
    /// list ends early, the last section is reused for the remaining slots. Slots are read by
    /// section id, as in tp.
    /// </summary>
    internal static DocxColumnLastParent[][] ue(DocxSectPrList sectPrList)
    {
        int index;
        DocxSectPr docxSectPr;
        DocxSectPr nextSectPr;
        int count;
        DocxColumnLastParent[][] docxColumnLastParent = new DocxColumnLastParent[sectPrList.sectCount + 1][];
        docxSectPr = sectPrList.first;
        for (index = 0; index < sectPrList.sectCount + 1; index++)
        {
            count = docxSectPr.columns.count;
            if (count > 1)
            {
                docxColumnLastParent[index] = Module1.ud(count);
            }
            nextSectPr = docxSectPr.next;
            if (nextSectPr != null)
            {
                docxSectPr = nextSectPr;
            }
        }
        return docxColumnLastParent;
    }

    internal static void moveWrapSquaresToPrevPage(DocxInfo docxInfo)
    {
        docxInfo.docxPageElements[docxInfo.curPageNum - 1].columnLastParent = Module1.ue(docxInfo.sectPrList);
        int index;
        int targetIndex;
        PageBreak pageBreak;
        int breakParent;
        int skipped;
        int wrapSquareCount = docxInfo.wrapSquareCount;
        skipped = 0;
        index = 0;
        if (0 < wrapSquareCount)
        {
            do
            {
                // The previous page's last element decides which areas belong to it.
                DocxPageElementsFL last = docxInfo.docxPageElements[docxInfo.curPageNum - 2].last;
                bool keepArea = false;
                if (docxInfo.wrapSquareArray[index].parentNumber <= last.parent)
                {
                    keepArea = true;
                    if (docxInfo.pageBreak.hasPageBreak == 1)
                    {
                        int parentNumber = docxInfo.wrapSquareArray[index].parentNumber;
                        pageBreak = docxInfo.pageBreak;
                        breakParent = pageBreak.parent;
                        if (breakParent == parentNumber && breakParent == pageBreak.nextParent && pageBreak.lineNum == 0 && docxInfo.docxPrgLinePr.linesCount > 0)
                        {
                            keepArea = false;
                        }
                    }
                }
                if (keepArea)
                {
                    docxInfo.docxPageElements[docxInfo.curPageNum - 2].wrapSquareArray.Add(new WrapSquareArea());
                    double height = docxInfo.wrapSquareArray[index].height;
                    // Kept areas are packed by subtracting the count skipped so far. Example:
                    // parents 3, 5, 9 and 4 with last parent 5 keep three areas at targets 0, 1
                    // and 2 (index 3 minus 1 skipped). Each area is written at the position just
                    // added when the previous page's list starts empty.
                    targetIndex = index - skipped;
                    docxInfo.docxPageElements[docxInfo.curPageNum - 2].wrapSquareArray[targetIndex].height = height;
                    double width = docxInfo.wrapSquareArray[index].width;
                    docxInfo.docxPageElements[docxInfo.curPageNum - 2].wrapSquareArray[targetIndex].width = width;
                    double xPos = docxInfo.wrapSquareArray[index].xPos;
                    docxInfo.docxPageElements[docxInfo.curPageNum - 2].wrapSquareArray[targetIndex].xPos = xPos;
                    double yPos = docxInfo.wrapSquareArray[index].yPos;
                    docxInfo.docxPageElements[docxInfo.curPageNum - 2].wrapSquareArray[targetIndex].yPos = yPos;
                }
                else
                {
                    skipped = skipped + 1;
                    // Each dropped area lowers the pending count, so the previous page ends up
                    // with exactly the number kept.
                    docxInfo.wrapSquareCount = docxInfo.wrapSquareCount - 1;
                }
                docxInfo.wrapSquareArray[index].height = 0;
                docxInfo.wrapSquareArray[index].width = 0;
                docxInfo.wrapSquareArray[index].xPos = 0;
                docxInfo.wrapSquareArray[index].yPos = 0;
                index = index + 1;
            }
            while (index < wrapSquareCount);
        }
        docxInfo.docxPageElements[docxInfo.curPageNum - 2].wrapSquareCount = docxInfo.wrapSquareCount;
        // The pending areas are cleared for the new page, and the list-continuation flag is reset.
        docxInfo.wrapSquareCount = 0;
        docxInfo.flags.prevListFlag = 0;
    }
}
