/*
 * Supports page layout of a Word document by keeping the bookkeeping each page, paragraph and line
 * needs. It collects paragraph borders for a range of sibling elements, appends line records to
 * the paragraph line list in docxInfo.docxPrgLinePr and measures how much of a paragraph spills
 * past the page. It also sums heights of content-control blocks, copies numbering counters and
 * drawing fields, and gathers the images behind text for the current page. Per-page state lives in
 * docxInfo.docxPageElements, indexed by curPageNum - 1, and tc ends a session by releasing
 * embedded fonts, the drawing engine and the document.
 */
using System;
using System.Collections.Generic;
using System.Security;

using DocumentFormat.OpenXml;
using DocumentFormat.OpenXml.Validation;
using DocumentFormat.OpenXml.Wordprocessing;
using DocumentFormat.OpenXml.Packaging;

partial class Module1
{
    /// <summary>
    /// Builds one border entry for each sibling from element onward, covering positions
    /// firstElement to lastElement - 1, and always returns 1. For example, firstElement 3 and
    /// lastElement 7 allocate 4 entries, and the walk stops once index + 3 reaches 7. Entry k
    /// describes the k-th sibling counted from the passed element. If the siblings run out before
    /// the range ends, the trailing entries stay null.
    /// </summary>
    internal static int su(DocxWindows.DocxInfo docxInfo, OpenXmlElement element, int firstElement, int lastElement, DocxWindows.DocxParagraphBorderList paragraphBorderList)
    {
        int result = 1;
        // An empty or inverted range returns before allocating, so prgBdrs keeps whatever array it
        // held before.
        if (lastElement <= firstElement)
        {
            return result;
        }
        paragraphBorderList.prgBdrs = new DocxWindows.DocxPrgBdr[lastElement - firstElement];
        int index = 0;
        if (firstElement >= lastElement)
        {
            return result;
        }
        while (element != null)
        {
            // Every visited sibling gets an entry, so non-paragraph elements and paragraphs
            // without borders keep the defaults of a fresh DocxPrgBdr.
            paragraphBorderList.prgBdrs[index] = new DocxWindows.DocxPrgBdr();
            if (element as Paragraph != null)
            {
                bool found = false;
                OpenXmlElement openXmlElement = element.GetFirstChild<OpenXmlElement>();
                if (openXmlElement != null)
                {
                    while (true)
                    {
                        // Only ParagraphProperties children are scanned. Runs and other paragraph
                        // content are passed over.
                        if (openXmlElement as ParagraphProperties != null)
                        {
                            OpenXmlElement propertyElement = openXmlElement.GetFirstChild<OpenXmlElement>();
                            if (propertyElement != null)
                            {
                                while (true)
                                {
                                    if (propertyElement as ParagraphBorders != null)
                                    {
                                        // An explicit borders element marks the entry and has abe
                                        // fill its bdr. For entries after the first, st is then
                                        // given the whole array and the current index.
                                        paragraphBorderList.prgBdrs[index].havePrgBorders = 1;
                                        abe(docxInfo, propertyElement, paragraphBorderList.prgBdrs[index].bdr);
                                        if (index > 0)
                                        {
                                            st(paragraphBorderList.prgBdrs, index);
                                        }
                                        // Setting found ends both the property scan and the child
                                        // scan, so the first border source met in the properties
                                        // decides the entry.
                                        found = true;
                                        break;
                                    }
                                    if (propertyElement as ParagraphStyleId != null)
                                    {
                                        // The style is resolved on top of copies of the document
                                        // defaults, so ady starts from the defaults and not from
                                        // leftover values.
                                        DocxWindows.DocxPrgPr docxPrgPr = new DocxWindows.DocxPrgPr();
                                        rp(docxPrgPr, docxInfo.docxPrgPrDefault);
                                        DocxWindows.DocxRunPr docxRunPr = new DocxWindows.DocxRunPr();
                                        rr(docxRunPr, docxInfo.docxRunPrDefault);
                                        ParagraphStyleId paragraphStyleId = propertyElement as ParagraphStyleId;
                                        if (paragraphStyleId.Val != null)
                                        {
                                            string value = paragraphStyleId.Val.Value;
                                            docxPrgPr.pStyle = value;
                                            ady(docxInfo, value, null, docxPrgPr, docxRunPr);
                                            // Copies the borders resolved from the style into the
                                            // entry. havePrgBorders takes the style's getInBorder
                                            // flag, and st is called only when that flag is 1 and
                                            // this is not the first entry.
                                            docxPrgPr.prgBorders.CopyTo(paragraphBorderList.prgBdrs[index].bdr);
                                            paragraphBorderList.prgBdrs[index].havePrgBorders = docxPrgPr.prgBorders.getInBorder;
                                            if (index > 0)
                                            {
                                                DocxWindows.DocxPrgBdr[] prgBdrs = paragraphBorderList.prgBdrs;
                                                if (prgBdrs[index].havePrgBorders == 1)
                                                {
                                                    st(prgBdrs, index);
                                                }
                                            }
                                        }
                                        // When the style yields no borders, or Val is null so only
                                        // defaults were loaded, scanning continues. A pBdr element
                                        // placed after pStyle can then still set the borders.
                                        if (docxPrgPr.prgBorders.getInBorder == 1)
                                        {
                                            found = true;
                                            break;
                                        }
                                    }
                                    propertyElement = propertyElement.NextSibling();
                                    if (propertyElement == null)
                                    {
                                        break;
                                    }
                                }
                            }
                        }
                        if (found)
                        {
                            break;
                        }
                        openXmlElement = openXmlElement.NextSibling();
                        if (openXmlElement == null)
                        {
                            break;
                        }
                    }
                }
            }
            // Advances to the next sibling. The range check uses index + firstElement because
            // index counts from the start of the range.
            element = element.NextSibling();
            index++;
            if (index + firstElement >= lastElement)
            {
                break;
            }
        }
        return result;
    }

    /// <summary>
    /// Sets the width of the last positional tab on the list's last line to the distance from the
    /// tab's start to that line's current pen position. For example, curPos 300 and posStart 120
    /// give contentWidth 180. It does nothing if there is no line or no tab. td and te call it
    /// right after appending a line, so it acts on the newly appended last line.
    /// </summary>
    internal static void sv(DocxWindows.DocxPrgLinePrLinkList docxPrgLinePr)
    {
        DocxWindows.DocxPrgLinePr last = docxPrgLinePr.last;
        if (last != null)
        {
            DocxWindows.DocxPositionalTab lastTab = last.positionalTabs.last;
            if (lastTab != null)
            {
                lastTab.contentWidth = last.curPos - lastTab.posStart;
            }
        }
    }

    /// <summary>
    /// Returns the height of the paragraph's lines that do not fit between startPosY and the page's
    /// logical height, less any footnote reservation. For example, with pageLogicalHeight 1000, no
    /// footnotes, startPosY 900 and three lines of 40, the running totals 940 and 980 fit and 1020
    /// does not. That gives fittingHeight 80 and a result of 40.
    /// </summary>
    internal static double sx(DocxWindows.DocxInfo docxInfo, double prevPosY, double spacingBeforePrg, double currSpacingAfterCalculation, int bNewColumn)
    {
        double totalHeight = 0.0;
        double fittingHeight = 0.0;
        int fittingLines = 0;
        double lastLineHeight = 0.0;
        DocxWindows.DocxPrgLinePr first = docxInfo.docxPrgLinePr.first;
        if (first != null)
        {
            DocxWindows.DocxPrgLinePr docxPrgLinePr = first;
            double footnoteHeight = 0.0;
            // bNewColumn 1 reserves the footnote height recorded for the previous column on the
            // current page, and 0 reserves the previous page's footnote height. Any other value
            // reserves nothing.
            if (bNewColumn == 1)
            {
                int curCol = docxInfo.controls.columnControls.curCol;
                if (curCol > 1)
                {
                    // With curCol counted from 1, curCol - 2 is the zero-based index of the
                    // preceding column. The row is chosen by the current section's secId, matching
                    // the jagged array that tm builds.
                    footnoteHeight = docxInfo.docxPageElements[docxInfo.curPageNum - 1].columnLastParent[docxInfo.curSectPr.secId][curCol - 2].footnoteHeight;
                }
            }
            else if (bNewColumn == 0)
            {
                int curPageNum = docxInfo.curPageNum;
                if (curPageNum > 1)
                {
                    DocxWindows.DocxPageElements docxPageElements = docxInfo.docxPageElements[curPageNum - 2];
                    if (docxPageElements.pageHasFootnote != 0)
                    {
                        footnoteHeight = docxPageElements.footnoteHeight;
                    }
                }
            }
            double startPosY = prevPosY + spacingBeforePrg + currSpacingAfterCalculation;
            while (true)
            {
                double lineHeight = docxPrgLinePr.lineHeight;
                lastLineHeight = lineHeight;
                if (docxInfo.docxPrgPr.frameProp.isFrame != 0)
                {
                    totalHeight = lineHeight + totalHeight;
                }
                else
                {
                    totalHeight = lastLineHeight + totalHeight;
                }
                // Each line whose running total still ends inside the usable height is counted,
                // and fittingHeight records the total at that point.
                if (docxInfo.controls.pageLogicalHeight - footnoteHeight >= startPosY + totalHeight)
                {
                    fittingLines++;
                    fittingHeight = totalHeight;
                }
                docxPrgLinePr = docxPrgLinePr.next;
                if (docxPrgLinePr == null)
                {
                    break;
                }
            }
        }
        else
        {
            // With no line records, the whole stored paragraph height is returned as overflow,
            // because fittingHeight stays 0.
            totalHeight = docxInfo.docxPrgLinePr.prgHeight;
        }
        DocxWindows.DocxPrgLinePrLinkList prgLinePr = docxInfo.docxPrgLinePr;
        // Widow rule: if exactly one line of a multi-line paragraph would spill over, one more
        // line's height moves with it. In the example above, fittingLines 2 + 1 equals 3, so 40 is
        // removed from fittingHeight and the result becomes 80. The height taken is the list's
        // final line, not the last line that fits.
        if (prgLinePr.windowControl == 1)
        {
            int linesCount = prgLinePr.linesCount;
            if (linesCount > 1 && fittingLines + 1 == linesCount)
            {
                fittingHeight -= lastLineHeight;
            }
        }
        return totalHeight - fittingHeight;
    }

    /*\brief Подсчет суммарной высоты для блока контента*/
    internal static int sz(DocxWindows.DocxInfo docxInfo, OpenXmlElement element, DocxWindows.DocxSdtBlockHeight sdtBlockHeight, DocxWindows.DocxPrgShapes docxPrgShapes, bool isParent, bool isParentfirst, int childFirst, int childLast, double logicalWidth)
    {
        // Walks the children of a content control from element onward and returns the last result
        // from abt, abu or abs, or 1 if none ran. -100 from any of them is returned at once. The
        // render flag is saved and cleared during the walk and restored at the end.
        int result = 1;
        DocxWindows.DocxFlags flags = docxInfo.flags;
        int isRender = flags.isRender;
        flags.isRender = 0;
        // Only the block counter is reset here. sdtHeight is added to, so the caller's starting
        // value carries into the total.
        sdtBlockHeight.countStdCont = 0;
        // The array is sized by the number of children of element's parent, which is at least the
        // number of SdtContentBlock siblings that can be met.
        sdtBlockHeight.sdtConts = new DocxWindows.DocxSdtContentBlock[element.Parent.ChildElements.Count];
        if (element != null)
        {
            do
            {
                if (element as SdtProperties != null)
                {
                    OpenXmlElement firstChild = ((SdtProperties)element).GetFirstChild<OpenXmlElement>();
                    result = abt(docxInfo, firstChild);
                    if (result == -100)
                    {
                        return -100;
                    }
                }
                else if (element as SdtEndCharProperties != null)
                {
                    OpenXmlElement firstChild2 = ((SdtEndCharProperties)element).GetFirstChild<OpenXmlElement>();
                    result = abu(docxInfo, firstChild2);
                    if (result == -100)
                    {
                        return -100;
                    }
                }
                else if (element as SdtContentBlock != null)
                {
                    OpenXmlElement firstChild3 = ((SdtContentBlock)element).GetFirstChild<OpenXmlElement>();
                    // A childLast of -1 means the whole block, so it becomes the block's child
                    // count before abs is called.
                    if (childLast == -1)
                    {
                        childLast = ((SdtContentBlock)element).ChildElements.Count;
                    }
                    sdtBlockHeight.sdtConts[sdtBlockHeight.countStdCont] = new DocxWindows.DocxSdtContentBlock();
                    // Gives one height slot per child of the content block. abs receives the new
                    // block record to fill.
                    sdtBlockHeight.sdtConts[sdtBlockHeight.countStdCont].contents = new DocxWindows.DocxSdtContHeight[((SdtContentBlock)element).ChildElements.Count];
                    result = abs(docxInfo, firstChild3, sdtBlockHeight.sdtConts[sdtBlockHeight.countStdCont], docxPrgShapes, isParent, isParentfirst, childFirst, childLast, logicalWidth);
                    if (result == -100)
                    {
                        return -100;
                    }
                    // Adds the heights of the non-null slots into the block's contHeight, then
                    // adds that into sdtHeight before moving the counter to the next block.
                    for (int i = 0; i < sdtBlockHeight.sdtConts[sdtBlockHeight.countStdCont].contents.Length; i++)
                    {
                        DocxWindows.DocxSdtContentBlock docxSdtContentBlock = sdtBlockHeight.sdtConts[sdtBlockHeight.countStdCont];
                        DocxWindows.DocxSdtContHeight docxSdtContHeight = docxSdtContentBlock.contents[i];
                        if (docxSdtContHeight != null)
                        {
                            docxSdtContentBlock.contHeight = docxSdtContHeight.height + docxSdtContentBlock.contHeight;
                        }
                    }
                    int contIndex = sdtBlockHeight.countStdCont;
                    sdtBlockHeight.sdtHeight = sdtBlockHeight.sdtConts[contIndex].contHeight + sdtBlockHeight.sdtHeight;
                    sdtBlockHeight.countStdCont = contIndex + 1;
                }
                element = element.NextSibling();
            }
            while (element != null);
        }
        docxInfo.flags.isRender = isRender;
        return result;
    }

    /// <summary>
    /// Frees the four embedded font faces of every font in the table with RemoveFontMemResourceEx.
    /// Each handle is set to null after release, so a second call skips it.
    /// </summary>
    internal static void tb(DocxWindows.DocxInfo docxInfo)
    {
        DocxWindows.DocxFontTable fontTable = docxInfo.fontTable;
        if (fontTable != null)
        {
            DocxWindows.DocxFont first = fontTable.first;
            if (first != null)
            {
                DocxWindows.DocxFont docxFont = first;
                do
                {
                    unsafe
                    {
                        void* hEmbedBoldFont = docxFont.hEmbedBoldFont;
                        if (hEmbedBoldFont != null)
                        {
                            RemoveFontMemResourceEx(hEmbedBoldFont);
                            docxFont.hEmbedBoldFont = null;
                        }
                        void* hEmbedBoldItalicFont = docxFont.hEmbedBoldItalicFont;
                        if (hEmbedBoldItalicFont != null)
                        {
                            RemoveFontMemResourceEx(hEmbedBoldItalicFont);
                            docxFont.hEmbedBoldItalicFont = null;
                        }
                        void* hEmbedItalicFont = docxFont.hEmbedItalicFont;
                        if (hEmbedItalicFont != null)
                        {
                            RemoveFontMemResourceEx(hEmbedItalicFont);
                            docxFont.hEmbedItalicFont = null;
                        }
                        void* hEmbedRegularFont = docxFont.hEmbedRegularFont;
                        if (hEmbedRegularFont != null)
                        {
                            RemoveFontMemResourceEx(hEmbedRegularFont);
                            docxFont.hEmbedRegularFont = null;
                        }
                    }
                    docxFont = docxFont.next;
                }
                while (docxFont != null);
            }
        }
    }

    /// <summary>
    /// Tears down in order: fonts first, then EndEngine on the stored engine pointer, then
    /// destruction of the engine only when it is non-null and bDestroyengineDispatch is nonzero.
    /// Last, docxInfo.wordDoc is closed.
    /// </summary>
    internal static void tc(DocxWindows.DocxInfo docxInfo)
    {
        tb(docxInfo);
        unsafe
        {
            EndEngine(docxInfo.engineDispatch);
            ltdrw.Engine* engineDispatch = docxInfo.engineDispatch;
            if (engineDispatch != null && docxInfo.bDestroyengineDispatch != 0)
            {
                L_Drw_Destroy(engineDispatch);
            }
        }
        docxInfo.wordDoc.Close();
    }

    /// <summary>
    /// Appends a new line record to the paragraph line list and sets its starting character,
    /// number, width and pen position. With isFirst, the list is restarted with a single line at
    /// character 0. Otherwise the old last line is closed: bLineBreak is cleared and
    /// lastLineChildIndex takes the current child index. The new line then starts at nextIndex +
    /// charIndex.
    /// </summary>
    internal static unsafe void td(DocxWindows.DocxInfo docxInfo, bool isFirst, double textHeight, ltdrw.FontMetrics* textMetric, DocxWindows.DocxRunPr docxRunPr, int charIndex)
    {
        int prevLineNum;
        if (isFirst)
        {
            DocxWindows.DocxPrgLinePr docxPrgLinePr = new DocxWindows.DocxPrgLinePr();
            docxInfo.docxPrgLinePr.last = docxPrgLinePr;
            docxInfo.docxPrgLinePr.first = docxPrgLinePr;
            docxInfo.docxPrgLinePr.last.firstCharIndex = 0;
            prevLineNum = 0;
        }
        else
        {
            docxInfo.docxPrgLinePr.last.bLineBreak = 0;
            DocxWindows.DocxPrgLinePrLinkList lineList = docxInfo.docxPrgLinePr;
            DocxWindows.DocxPrgLinePr last = lineList.last;
            prevLineNum = last.lineNum;
            last.lastLineChildIndex = lineList.currParagraphChildIndex;
            docxInfo.docxPrgLinePr.last.next = new DocxWindows.DocxPrgLinePr();
            lineList = docxInfo.docxPrgLinePr;
            lineList.last = lineList.last.next;
            lineList = docxInfo.docxPrgLinePr;
            lineList.last.firstCharIndex = lineList.nextIndex + charIndex;
            sv(docxInfo.docxPrgLinePr);
        }
        DocxWindows.DocxPrgLinePr newLine = docxInfo.docxPrgLinePr.last;
        // currCharIndex starts one before the first character, so the first advance lands on
        // firstCharIndex.
        newLine.currCharIndex = newLine.firstCharIndex - 1;
        sn(docxInfo, docxInfo.docxPrgLinePr.last, textHeight, textMetric, docxRunPr);
        DocxWindows.DocxPrgLinePrLinkList lines = docxInfo.docxPrgLinePr;
        // linesCount is not reset when isFirst starts a new list, so it counts on from the value
        // the list already holds. lineNum is the previous line's number plus 1, which makes a
        // first line number 1.
        lines.linesCount++;
        docxInfo.docxPrgLinePr.last.lineNum = prevLineNum + 1;
        // Auto-width frames take the width of the section's last column, and fixed frames use the
        // frame width.
        if (docxInfo.docxPrgPr.frameProp.isFrame != 0)
        {
            if (docxInfo.docxPrgPr.frameProp.bAutoWidth == 1)
            {
                DocxWindows.DocxSectCols columns = docxInfo.curSectPr.columns;
                docxInfo.docxPrgLinePr.last.lineWidth = columns.col[columns.count - 1].width;
            }
            else
            {
                docxInfo.docxPrgLinePr.last.lineWidth = docxInfo.docxPrgPr.frameProp.width;
            }
        }
        else
        {
            DocxWindows.DocxPrgLinePrLinkList widthLines = docxInfo.docxPrgLinePr;
            DocxWindows.DocxPrIndentation indentation = docxInfo.docxPrgPr.indentation;
            // The body width is the paragraph width less both indents and both accumulated div
            // margins. For example, prgWidth 600 with left 50 and right 30 gives 520.
            widthLines.last.lineWidth = widthLines.prgWidth - (indentation.left + widthLines.dTotalLeftDivMargin + indentation.right + widthLines.dTotalRightDivMargin);
            // Only the first line gets the special indent. indentType 2 adds the hanging amount
            // (520 + 40 = 560), and indentType 1 subtracts the first-line amount (520 - 40 = 480).
            if (isFirst)
            {
                indentation = docxInfo.docxPrgPr.indentation;
                int indentType = indentation.indentType;
                if (indentType == 2)
                {
                    DocxWindows.DocxPrgLinePr hangingLine = docxInfo.docxPrgLinePr.last;
                    hangingLine.lineWidth = indentation.hanging + hangingLine.lineWidth;
                }
                else if (indentType == 1)
                {
                    DocxWindows.DocxPrgLinePr firstLine = docxInfo.docxPrgLinePr.last;
                    firstLine.lineWidth -= indentation.firstLine;
                }
            }
        }
        docxInfo.docxPrgLinePr.last.curPos = 0.0;
    }

    /// <summary>
    /// Works like td, but measures the line with so and also records vertical offsets from the
    /// run's position and the outline metrics. It copies the paragraph's widow-control flag into
    /// the list, which sx reads. prevLine is null only when isFirst is set, so the two branches
    /// below match td's.
    /// </summary>
    internal static unsafe void te(DocxWindows.DocxInfo docxInfo, bool isFirst, double textHeight, ltdrw.FontMetrics* outLineTextMetric, DocxWindows.DocxRunPr docxRunPr, int charIndex)
    {
        int prevLineNum = 0;
        DocxWindows.DocxPrgLinePr prevLine = null;
        if (!isFirst)
        {
            prevLine = docxInfo.docxPrgLinePr.last;
        }
        if (prevLine != null)
        {
            prevLine.bLineBreak = 0;
            DocxWindows.DocxPrgLinePrLinkList lineList = docxInfo.docxPrgLinePr;
            DocxWindows.DocxPrgLinePr last = lineList.last;
            prevLineNum = last.lineNum;
            last.lastLineChildIndex = lineList.currParagraphChildIndex;
            docxInfo.docxPrgLinePr.last.next = new DocxWindows.DocxPrgLinePr();
            lineList = docxInfo.docxPrgLinePr;
            lineList.last = lineList.last.next;
            lineList = docxInfo.docxPrgLinePr;
            lineList.last.firstCharIndex = lineList.nextIndex + charIndex;
            sv(docxInfo.docxPrgLinePr);
        }
        else
        {
            DocxWindows.DocxPrgLinePr docxPrgLinePr = new DocxWindows.DocxPrgLinePr();
            docxInfo.docxPrgLinePr.last = docxPrgLinePr;
            docxInfo.docxPrgLinePr.first = docxPrgLinePr;
            docxInfo.docxPrgLinePr.last.firstCharIndex = 0;
        }
        DocxWindows.DocxPrgLinePr newLine = docxInfo.docxPrgLinePr.last;
        newLine.currCharIndex = newLine.firstCharIndex - 1;
        so(docxInfo, docxInfo.docxPrgLinePr.last, textHeight, outLineTextMetric, docxRunPr);
        DocxWindows.DocxPrgLinePrLinkList lines = docxInfo.docxPrgLinePr;
        lines.linesCount++;
        docxInfo.docxPrgLinePr.last.lineNum = prevLineNum + 1;
        if (docxInfo.docxPrgPr.frameProp.isFrame != 0)
        {
            if (docxInfo.docxPrgPr.frameProp.bAutoWidth == 1)
            {
                DocxWindows.DocxSectCols columns = docxInfo.curSectPr.columns;
                docxInfo.docxPrgLinePr.last.lineWidth = columns.col[columns.count - 1].width;
            }
            else
            {
                docxInfo.docxPrgLinePr.last.lineWidth = docxInfo.docxPrgPr.frameProp.width;
            }
        }
        else
        {
            DocxWindows.DocxPrgLinePrLinkList widthLines = docxInfo.docxPrgLinePr;
            DocxWindows.DocxPrIndentation indentation = docxInfo.docxPrgPr.indentation;
            widthLines.last.lineWidth = widthLines.prgWidth - (indentation.left + widthLines.dTotalLeftDivMargin + indentation.right + widthLines.dTotalRightDivMargin);
            if (isFirst)
            {
                indentation = docxInfo.docxPrgPr.indentation;
                int indentType = indentation.indentType;
                if (indentType == 2)
                {
                    DocxWindows.DocxPrgLinePr hangingLine = docxInfo.docxPrgLinePr.last;
                    hangingLine.lineWidth = indentation.hanging + hangingLine.lineWidth;
                }
                else if (indentType == 1)
                {
                    DocxWindows.DocxPrgLinePr firstLine = docxInfo.docxPrgLinePr.last;
                    firstLine.lineWidth -= indentation.firstLine;
                }
            }
        }
        if (outLineTextMetric != null)
        {
            int position = docxRunPr.position;
            if (position != 0)
            {
                // Position is taken in half-points as in WordprocessingML: /2 gives points and /72
                // gives inches. The /2 is integer division, so an odd value such as 5 becomes 2
                // points.
                double positionInches = position / 2 / 72.0;
                double absPosition;
                if (positionInches < 0.0)
                {
                    absPosition = -positionInches;
                }
                else
                {
                    absPosition = positionInches;
                }
                // Converts to pixels at the page DPI. For example, position 6 at 96 DPI gives 3 /
                // 72 × 96 = 4 pixels.
                int positionPixels = (int)((double)docxInfo.pageDPI * absPosition);
                if (position > 0)
                {
                    // A raised run records the metrics' second int plus the offset. A lowered run
                    // records the absolute third int plus the offset, and also keeps that absolute
                    // value alone.
                    docxInfo.docxPrgLinePr.last.dMaxRaisePosition = ((int*)outLineTextMetric)[1] + positionPixels;
                }
                else
                {
                    int descent = ((int*)outLineTextMetric)[2];
                    int absDescent;
                    if (descent < 0)
                    {
                        absDescent = -descent;
                    }
                    else
                    {
                        absDescent = descent;
                    }
                    docxInfo.docxPrgLinePr.last.dMaxLowerPosition = absDescent + positionPixels;
                    descent = ((int*)outLineTextMetric)[2];
                    int absLowerDescent;
                    if (descent < 0)
                    {
                        absLowerDescent = -descent;
                    }
                    else
                    {
                        absLowerDescent = descent;
                    }
                    docxInfo.docxPrgLinePr.last.dMaxLowerPositionDescent = absLowerDescent;
                }
            }
            else
            {
                // With no position offset, the third int is stored unchanged, keeping its sign.
                docxInfo.docxPrgLinePr.last.dNonPositionDescent = ((int*)outLineTextMetric)[2];
            }
        }
        docxInfo.docxPrgLinePr.last.curPos = 0.0;
        docxInfo.docxPrgLinePr.windowControl = (docxInfo.docxPrgPr.windowControl ? 1 : 0);
    }

    /// <summary>
    /// Computes value × multiplier ÷ divisor, multiplying first. For example, tf(1440, 96, 1440) is
    /// 96. A zero divisor gives infinity or NaN rather than an exception, because all operands are
    /// double.
    /// </summary>
    internal static double tf(double value, double multiplier, double divisor)
    {
        return value * multiplier / divisor;
    }

    /// <summary>
    /// Fills dst with new numbering objects copied from src. It copies the ids, a new list of
    /// override ids, a copy of numStyleLink, and per level only curNum and lvl. dst must have at
    /// least src.Length slots. A source with null or empty levels leaves dst levels null.
    /// </summary>
    internal static void th(DocxWindows.DocxAbstractNumbering[] src, DocxWindows.DocxAbstractNumbering[] dst)
    {
        for (int i = 0; i < src.Length; i++)
        {
            dst[i] = new DocxWindows.DocxAbstractNumbering();
            dst[i].pOverrideNumIDUpdated = new List<int>();
            dst[i].abstractNumId = src[i].abstractNumId;
            dst[i].numId = src[i].numId;
            for (int j = 0; j < src[i].pOverrideNumIDUpdated.Count; j++)
            {
                dst[i].pOverrideNumIDUpdated.Add(src[i].pOverrideNumIDUpdated[j]);
            }
            if (null != src[i].numStyleLink)
            {
                dst[i].numStyleLink = string.Copy(src[i].numStyleLink);
            }
            DocxWindows.DocxLevel[] levels = src[i].levels;
            if (null == levels)
            {
                continue;
            }
            int levelCount = levels.Length;
            if (levelCount <= 0)
            {
                continue;
            }
            dst[i].levels = new DocxWindows.DocxLevel[levelCount];
            for (int j = 0; j < src[i].levels.Length; j++)
            {
                dst[i].levels[j] = new DocxWindows.DocxLevel();
                dst[i].levels[j].curNum = src[i].levels[j].curNum;
                dst[i].levels[j].lvl = src[i].levels[j].lvl;
            }
        }
    }

    /// <summary>
    /// Writes curNum and lvl from src back into the level objects already present in dst. It
    /// allocates nothing, so dst[i].levels must exist with at least as many entries as
    /// src[i].levels, such as arrays th created.
    /// </summary>
    internal static void ti(DocxWindows.DocxAbstractNumbering[] src, DocxWindows.DocxAbstractNumbering[] dst)
    {
        for (int i = 0; i < src.Length; i++)
        {
            DocxWindows.DocxLevel[] levels = src[i].levels;
            if (null == levels)
            {
                continue;
            }
            int levelCount = levels.Length;
            if (levelCount <= 0)
            {
                continue;
            }
            for (int j = 0; j < levelCount; j++)
            {
                DocxWindows.DocxLevel[] srcLevels = src[i].levels;
                dst[i].levels[j].curNum = srcLevels[j].curNum;
                dst[i].levels[j].lvl = src[i].levels[j].lvl;
            }
        }
    }

    /// <summary>
    /// Copies the drawing's size, position, placement and image-adjustment fields from src to dist.
    /// srcRect is copied member by member rather than by assigning the rect. shapeElement is not
    /// copied here, and tk assigns it separately.
    /// </summary>
    internal static void tj(DocxWindows.DocxDrawing dist, DocxWindows.DocxDrawing src)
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
    /// Fills the current page's imageBehindDoc array in three bands: header drawings first, footer
    /// drawings next, then pending body drawings taken from the front of docxInfo.imageBehindDoc.
    /// lastPageParent and lastParagraphChildIndex mark how far the page's content reached.
    /// </summary>
    internal static void tk(DocxWindows.DocxInfo docxInfo, int lastPageParent, int lastParagraphChildIndex)
    {
        int allocated = 0;
        DocxWindows.DocxSectPr curSectPr = docxInfo.curSectPr;
        int curPageNum = docxInfo.curPageNum;
        // Prefers the section recorded for the current page, falling back to the section being
        // laid out.
        if (curPageNum > 0)
        {
            DocxWindows.DocxSectPr sectPr = docxInfo.docxPageElements[curPageNum - 1].sectPr;
            if (sectPr != null)
            {
                curSectPr = sectPr;
            }
        }
        int nImageBehindDoc;
        List<DocxWindows.DocxDrawing> imageBehindDoc;
        // Chooses the header set the same way Word does. A title page's page 1 uses first, and
        // even pages use even when even/odd headers are on. All other pages use default. The
        // footer choice below follows the same rule.
        if (curSectPr.titlePage && curPageNum == 1)
        {
            DocxWindows.DocxHeaderFooterRef first = curSectPr.headerRef.first;
            nImageBehindDoc = first.nImageBehindDoc;
            imageBehindDoc = first.imageBehindDoc;
        }
        else if (docxInfo.docxDocSettings.isEvenAndOddHeaders && curPageNum % 2 == 0)
        {
            DocxWindows.DocxHeaderFooterRef even = curSectPr.headerRef.even;
            nImageBehindDoc = even.nImageBehindDoc;
            imageBehindDoc = even.imageBehindDoc;
        }
        else
        {
            DocxWindows.DocxHeaderFooterRef @default = curSectPr.headerRef.@default;
            nImageBehindDoc = @default.nImageBehindDoc;
            imageBehindDoc = @default.imageBehindDoc;
        }
        int nFooterImageBehindDoc;
        List<DocxWindows.DocxDrawing> footerImageBehindDoc;
        if (curSectPr.titlePage && curPageNum == 1)
        {
            DocxWindows.DocxHeaderFooterRef footerFirst = curSectPr.footerRef.first;
            nFooterImageBehindDoc = footerFirst.nImageBehindDoc;
            footerImageBehindDoc = footerFirst.imageBehindDoc;
        }
        else if (docxInfo.docxDocSettings.isEvenAndOddHeaders && curPageNum % 2 == 0)
        {
            DocxWindows.DocxHeaderFooterRef footerEven = curSectPr.footerRef.even;
            nFooterImageBehindDoc = footerEven.nImageBehindDoc;
            footerImageBehindDoc = footerEven.imageBehindDoc;
        }
        else
        {
            DocxWindows.DocxHeaderFooterRef footerDefault = curSectPr.footerRef.@default;
            nFooterImageBehindDoc = footerDefault.nImageBehindDoc;
            footerImageBehindDoc = footerDefault.imageBehindDoc;
        }
        if (nImageBehindDoc > 0 && imageBehindDoc != null)
        {
            // Sized for header, footer and all pending body drawings. Header drawings take slots 0
            // to nImageBehindDoc - 1.
            docxInfo.docxPageElements[curPageNum - 1].imageBehindDoc = new DocxWindows.DocxDrawing[docxInfo.nImageBehindDoc + nFooterImageBehindDoc + nImageBehindDoc];
            allocated = 1;
            for (int i = 0; i < nImageBehindDoc; i++)
            {
                docxInfo.docxPageElements[docxInfo.curPageNum - 1].imageBehindDoc[i] = new DocxWindows.DocxDrawing();
                tj(docxInfo.docxPageElements[docxInfo.curPageNum - 1].imageBehindDoc[i], imageBehindDoc[i]);
                if (imageBehindDoc[i].bShape == 1)
                {
                    DocumentFormat.OpenXml.OpenXmlElement shapeElement = imageBehindDoc[i].shapeElement;
                    docxInfo.docxPageElements[docxInfo.curPageNum - 1].imageBehindDoc[i].shapeElement = shapeElement;
                }
                else
                {
                    string picId = imageBehindDoc[i].picId;
                    docxInfo.docxPageElements[docxInfo.curPageNum - 1].imageBehindDoc[i].picId = picId;
                }
            }
        }
        if (nFooterImageBehindDoc > 0 && footerImageBehindDoc != null)
        {
            if (allocated == 0)
            {
                // Without header drawings, the array is sized for footer plus pending drawings.
                // Footer drawings still start at index nImageBehindDoc, which is 0 here only if
                // there were none.
                docxInfo.docxPageElements[docxInfo.curPageNum - 1].imageBehindDoc = new DocxWindows.DocxDrawing[docxInfo.nImageBehindDoc + nFooterImageBehindDoc];
                allocated = 1;
            }
            int index = nImageBehindDoc;
            if (nImageBehindDoc < nImageBehindDoc + nFooterImageBehindDoc)
            {
                int footerIndex = 0;
                do
                {
                    docxInfo.docxPageElements[docxInfo.curPageNum - 1].imageBehindDoc[index] = new DocxWindows.DocxDrawing();
                    tj(docxInfo.docxPageElements[docxInfo.curPageNum - 1].imageBehindDoc[index], footerImageBehindDoc[footerIndex]);
                    if (footerImageBehindDoc[footerIndex].bShape == 1)
                    {
                        DocumentFormat.OpenXml.OpenXmlElement shapeElement2 = footerImageBehindDoc[footerIndex].shapeElement;
                        docxInfo.docxPageElements[docxInfo.curPageNum - 1].imageBehindDoc[index].shapeElement = shapeElement2;
                    }
                    else
                    {
                        string picId2 = footerImageBehindDoc[footerIndex].picId;
                        docxInfo.docxPageElements[docxInfo.curPageNum - 1].imageBehindDoc[index].picId = picId2;
                    }
                    index++;
                    footerIndex++;
                }
                while (index < nImageBehindDoc + nFooterImageBehindDoc);
            }
        }
        int copiedCount = 0;
        if (docxInfo.imageBehindDoc != null)
        {
            int pendingCount = docxInfo.nImageBehindDoc;
            if (pendingCount > 0)
            {
                if (allocated == 0)
                {
                    docxInfo.docxPageElements[docxInfo.curPageNum - 1].imageBehindDoc = new DocxWindows.DocxDrawing[pendingCount];
                }
                int end = docxInfo.nImageBehindDoc + nFooterImageBehindDoc + nImageBehindDoc;
                // Body drawings go after the header and footer slots. Each pass looks at the head
                // of the pending list and removes it only once copied.
                for (int j = nImageBehindDoc + nFooterImageBehindDoc; j < end; j++)
                {
                    // A drawing is kept pending when lastPageParent is not -1 and either its
                    // parent index is past lastPageParent, or it sits in that same parent at a
                    // child index past lastParagraphChildIndex. A lastParagraphChildIndex of -1
                    // accepts the whole parent. For example, with 5 and 2, a drawing at parent 5
                    // child 1 is copied and one at child 3 stays.
                    if (docxInfo.imageBehindDoc[0].parentElementsCount > lastPageParent || lastParagraphChildIndex != -1)
                    {
                        if (lastPageParent != -1)
                        {
                            int parentElementsCount = docxInfo.imageBehindDoc[0].parentElementsCount;
                            if (lastPageParent <= parentElementsCount)
                            {
                                if (lastPageParent != parentElementsCount)
                                {
                                    continue;
                                }
                                int paragraphChildIndex = docxInfo.imageBehindDoc[0].paragraphChildIndex;
                                if (lastParagraphChildIndex < paragraphChildIndex)
                                {
                                    continue;
                                }
                            }
                        }
                    }
                    // A skipped head stays in front, so every later pass skips too. Copied
                    // drawings therefore sit in consecutive slots after the footer band, and the
                    // count below covers exactly those slots.
                    docxInfo.docxPageElements[docxInfo.curPageNum - 1].imageBehindDoc[j] = new DocxWindows.DocxDrawing();
                    tj(docxInfo.docxPageElements[docxInfo.curPageNum - 1].imageBehindDoc[j], docxInfo.imageBehindDoc[0]);
                    if (docxInfo.imageBehindDoc[0].bShape == 1)
                    {
                        DocumentFormat.OpenXml.OpenXmlElement shapeElement3 = docxInfo.imageBehindDoc[0].shapeElement;
                        docxInfo.docxPageElements[docxInfo.curPageNum - 1].imageBehindDoc[j].shapeElement = shapeElement3;
                    }
                    else
                    {
                        string picId3 = docxInfo.imageBehindDoc[0].picId;
                        docxInfo.docxPageElements[docxInfo.curPageNum - 1].imageBehindDoc[j].picId = picId3;
                    }
                    docxInfo.nImageBehindDoc--;
                    copiedCount++;
                    docxInfo.imageBehindDoc.RemoveAt(0);
                }
            }
        }
        DocxWindows.DocxPageElements[] docxPageElements = docxInfo.docxPageElements;
        if (docxPageElements != null)
        {
            // The page count covers header, footer and copied body drawings. Slots left after a
            // skip remain null and lie beyond this count.
            docxPageElements[docxInfo.curPageNum - 1].nImageBehindDoc = copiedCount + nFooterImageBehindDoc + nImageBehindDoc;
        }
        // Clears the table overlap flag once this page's behind-text images are recorded.
        docxInfo.tableOverLapped.bOverLapped = 0;
    }

    /// <summary>
    /// Allocates one last-parent record for each column, with parent set to -1. A count of 0 yields
    /// an empty array.
    /// </summary>
    internal static DocxWindows.DocxColumnLastParent[] tl(int nColumnsCount)
    {
        DocxWindows.DocxColumnLastParent[] array = new DocxWindows.DocxColumnLastParent[nColumnsCount];
        for (int i = 0; i < nColumnsCount; i++)
        {
            array[i] = new DocxWindows.DocxColumnLastParent();
            array[i].parent = -1;
        }
            return array;
    }

    /// <summary>
    /// Builds one row for each of sectCount + 1 sections. Only sections with more than one column
    /// get a row of records from tl, and single-column sections leave null.
    /// </summary>
    internal static DocxWindows.DocxColumnLastParent[][] tm(DocxWindows.DocxSectPrList sectPrList)
    {
        int sectCount = sectPrList.sectCount;
        DocxWindows.DocxColumnLastParent[][] array = new DocxWindows.DocxColumnLastParent[sectCount + 1][];
        DocxWindows.DocxSectPr docxSectPr = sectPrList.first;
        for (int i = 0; i < sectCount + 1; i++)
        {
            int count = docxSectPr.columns.count;
            if (count > 1)
            {
                array[i] = tl(count);
            }
            // When the list ends early, the walk stays on the final section, so any remaining rows
            // are built from its column count.
            DocxWindows.DocxSectPr next = docxSectPr.next;
            if (next != null)
            {
                docxSectPr = next;
            }
        }
            return array;
    }
}
