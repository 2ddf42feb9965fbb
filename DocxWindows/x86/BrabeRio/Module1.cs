/*
 * Helpers for laying out a Word document page by page, all working on the shared DocxInfo state.
 * When a page ends, the two moveWrapSquaresToPrevPage overloads split the text-wrap rectangles
 * recorded in docxInfo.wrapSquareArray between the finished page and the one that follows. The
 * footnote helpers move footnote heights between page entries and column entries of
 * docxPageElements. Other methods compute anchored picture positions, build pens and brushes for
 * shapes, convert ellipse angles, resolve theme and fill colours, and read drawing parts. Page
 * entries are addressed as curPageNum - 1 for the current page and curPageNum - 2 for the previous
 * one, so the move helpers need curPageNum to be at least 2.
 */
using System;
using System.Collections.Generic;

using DocumentFormat.OpenXml;
using DocumentFormat.OpenXml.Packaging;
using DC = DocumentFormat.OpenXml.Drawing.Charts;
using DR = DocumentFormat.OpenXml.Drawing;
using WPD = DocumentFormat.OpenXml.Drawing.Wordprocessing;
using ltdrw;

using DocxWindows;

namespace BrabeRio
{
    static partial class Module1
    {
        /// <summary>
        /// Hands the wrap squares recorded so far to the previous page. Kept squares are appended
        /// to that page's list and dropped ones are discarded, not carried to the current page.
        /// This overload decides with the page-break record in docxInfo.pageBreak, and the other
        /// overload decides with the child index of the last line.
        /// </summary>
        internal static void moveWrapSquaresToPrevPage(DocxInfo docxInfo)
        {
            // Number of squares dropped so far. It is used to turn a source index into a slot in
            // the previous page's list.
            int removedCount = 0;
            // curPageNum is 1-based, so with curPageNum 3 the current page is entry 2 and the
            // previous page is entry 1.
            int curPageIndex = docxInfo.curPageNum - 1;
            int prevPageIndex = docxInfo.curPageNum - 2;
            DocxPageElementsFL docxElem;
            PageBreak docxPageBreak;

            // Column bookkeeping for the current page is refreshed before any squares are moved.
            docxInfo.docxPageElements[curPageIndex].columnLastParent = getElementLastParent(docxInfo.sectPrList);
            // The bound is fixed before the loop while wrapSquareCount shrinks inside it, so every
            // square recorded on entry is visited once. A count of 0 gives -1 and the loop is
            // skipped.
            int lastIndex = docxInfo.wrapSquareCount - 1;
            int index = 0;
            if (0 <= lastIndex)
            {
                do
                {
                    docxElem = docxInfo.docxPageElements[prevPageIndex].last;
                    // A square stays on the previous page only if its paragraph ended there. It is
                    // dropped when it belongs to the paragraph that the page break splits at line
                    // 0 while lines remain, because it moves on with that paragraph.
                    if (docxInfo.wrapSquareArray[index].parentNumber <= docxElem.parent && (docxInfo.pageBreak.hasPageBreak != 1 || (docxInfo.wrapSquareArray[index].parentNumber != (docxPageBreak = docxInfo.pageBreak).parent || docxPageBreak.parent != docxPageBreak.nextParent || docxPageBreak.lineNum != 0 || docxInfo.docxPrgLinePr.linesCount <= 0)))
                    {
                        // Writing to index - removedCount targets the new slot only while the
                        // previous page's list is empty on entry. Only the size and position are
                        // copied; parentNumber and childIndex are not.
                        docxInfo.docxPageElements[prevPageIndex].wrapSquareArray.Add(new WrapSquareArea());
                        // index - removedCount is the slot just added, since every dropped square
                        // shifts the later ones down by one.
                        docxInfo.docxPageElements[prevPageIndex].wrapSquareArray[index - removedCount].height = docxInfo.wrapSquareArray[index].height;
                        docxInfo.docxPageElements[prevPageIndex].wrapSquareArray[index - removedCount].width = docxInfo.wrapSquareArray[index].width;
                        docxInfo.docxPageElements[prevPageIndex].wrapSquareArray[index - removedCount].xPos = docxInfo.wrapSquareArray[index].xPos;
                        docxInfo.docxPageElements[prevPageIndex].wrapSquareArray[index - removedCount].yPos = docxInfo.wrapSquareArray[index].yPos;
                    }
                    else
                    {
                        // Each drop lowers the shared count, so after the loop it equals the
                        // number of kept squares.
                        removedCount = removedCount + 1;
                        docxInfo.wrapSquareCount = docxInfo.wrapSquareCount - 1;
                    }

                    // The source slot is cleared whether the square was kept or dropped, so the
                    // current page starts with no areas.
                    docxInfo.wrapSquareArray[index].height = 0;
                    docxInfo.wrapSquareArray[index].width = 0;
                    docxInfo.wrapSquareArray[index].xPos = 0;
                    docxInfo.wrapSquareArray[index].yPos = 0;

                    index = index + 1;
                } while (index <= lastIndex);
            }

            // After the drops, wrapSquareCount equals the number of squares added to the previous
            // page.
            docxInfo.docxPageElements[prevPageIndex].wrapSquareCount = docxInfo.wrapSquareCount;
            // The current page starts with no wrap areas. The source slots were already zeroed in
            // the loop.
            docxInfo.wrapSquareCount = 0;
            docxInfo.flags.prevListFlag = 0;

        }//moveWrapSquaresToPrevPage

        /// <summary>
        /// Does the same split as the overload above, but decides by the child index of the last
        /// placed line. Squares of the split paragraph that fall past that line are carried forward
        /// into the front of wrapSquareArray for the current page, not discarded. The pointer may
        /// be null. When it is not null it is set to 1 if a dropped square belongs to the paragraph
        /// right after the previous page's last one, and it is left untouched otherwise.
        /// </summary>
        internal static unsafe void moveWrapSquaresToPrevPage(DocxInfo docxInfo, int nextParent, int* bFirstElementContainWrapShape)
        {
            // Counts every dropped square, including the ones carried forward, so index -
            // removedCount stays aligned with the previous page's list.
            int removedCount = 0;
            int curPageIndex = docxInfo.curPageNum - 1;
            int prevPageIndex = docxInfo.curPageNum - 2;
            DocxPageElementsFL docxElem;
            int index;
            List<WrapSquareArea> wrapSquareArea;
            // Temporary holding list for carried squares. It keeps parentNumber and childIndex so
            // the squares can be tested again at the next page break.
            wrapSquareArea = new List<WrapSquareArea>();
            docxInfo.docxPageElements[curPageIndex].columnLastParent = getElementLastParent(docxInfo.sectPrList);
            // Fixed before the loop, as in the other overload, so the shrinking wrapSquareCount
            // does not cut the scan short.
            int lastIndex = docxInfo.wrapSquareCount - 1;

            index = 0;
            if (0 <= lastIndex)
            {
                do
                {
                    // Example: last.parent is 5 and lastLineChildIndex is 3. A square (parent 5,
                    // child 2) is kept, and (parent 5, child 7) is dropped and carried forward. A
                    // square of paragraph 6 is dropped without being carried, and if nextParent is
                    // 6 the output flag is set.
                    docxElem = docxInfo.docxPageElements[prevPageIndex].last;
                    // A square in the paragraph that straddles the break stays only if its child
                    // index lies within the last line placed on the previous page
                    // (lastLineChildIndex). When lastLineChildIndex <= 0 the whole paragraph
                    // counts as kept.
                    if (docxInfo.wrapSquareArray[index].parentNumber <= docxElem.parent &&
                            (docxInfo.docxPageElements[prevPageIndex].last.lastLineChildIndex <= 0 || docxInfo.wrapSquareArray[index].parentNumber != (docxElem = docxInfo.docxPageElements[prevPageIndex].last).parent ||
                                docxInfo.wrapSquareArray[index].childIndex <= (docxElem = docxInfo.docxPageElements[prevPageIndex].last).lastLineChildIndex))
                    {
                        // As in the other overload, this slot arithmetic assumes the previous
                        // page's list is empty on entry. Only the geometry is copied.
                        docxInfo.docxPageElements[prevPageIndex].wrapSquareArray.Add(new WrapSquareArea());
                        docxInfo.docxPageElements[prevPageIndex].wrapSquareArray[index - removedCount].height = docxInfo.wrapSquareArray[index].height;
                        docxInfo.docxPageElements[prevPageIndex].wrapSquareArray[index - removedCount].width = docxInfo.wrapSquareArray[index].width;
                        docxInfo.docxPageElements[prevPageIndex].wrapSquareArray[index - removedCount].xPos = docxInfo.wrapSquareArray[index].xPos;
                        docxInfo.docxPageElements[prevPageIndex].wrapSquareArray[index - removedCount].yPos = docxInfo.wrapSquareArray[index].yPos;
                    }
                    else
                    {
                        // This flags that the first paragraph of the new page carries a wrap
                        // shape. The flag is set only when the caller passed a pointer to receive
                        // it.
                        if (nextParent == (docxInfo.docxPageElements[prevPageIndex].last.parent + 1) && docxInfo.wrapSquareArray[index].parentNumber == nextParent && (bFirstElementContainWrapShape != null))
                        {
                            *bFirstElementContainWrapShape = 1;
                        }

                        // A carried square is also counted as removed, so it does not add to the
                        // previous page's count.
                        removedCount = removedCount + 1;
                        docxInfo.wrapSquareCount = docxInfo.wrapSquareCount - 1;

                        // Squares from the split paragraph that fall beyond the last placed child
                        // are kept for the current page rather than discarded.
                        if (docxInfo.docxPageElements[prevPageIndex].last.lastLineChildIndex > 0 && docxInfo.wrapSquareArray[index].parentNumber == (docxElem = docxInfo.docxPageElements[prevPageIndex].last).parent
                                && docxInfo.wrapSquareArray[index].childIndex > (docxElem = docxInfo.docxPageElements[prevPageIndex].last).lastLineChildIndex)
                        {
                            // Reached only for squares of the split paragraph whose childIndex
                            // exceeds lastLineChildIndex, when lastLineChildIndex is positive.
                            wrapSquareArea.Add(new WrapSquareArea());
                            wrapSquareArea[wrapSquareArea.Count - 1].height = docxInfo.wrapSquareArray[index].height;
                            wrapSquareArea[wrapSquareArea.Count - 1].width = docxInfo.wrapSquareArray[index].width;
                            wrapSquareArea[wrapSquareArea.Count - 1].xPos = docxInfo.wrapSquareArray[index].xPos;
                            wrapSquareArea[wrapSquareArea.Count - 1].yPos = docxInfo.wrapSquareArray[index].yPos;
                            wrapSquareArea[wrapSquareArea.Count - 1].parentNumber = docxInfo.wrapSquareArray[index].parentNumber;
                            wrapSquareArea[wrapSquareArea.Count - 1].childIndex = docxInfo.wrapSquareArray[index].childIndex;
                        }
                    }

                    // Zeroing happens before the repack below, so the carried squares overwrite
                    // the zeroed front slots. The slots after them stay zero.
                    docxInfo.wrapSquareArray[index].height = 0;
                    docxInfo.wrapSquareArray[index].width = 0;
                    docxInfo.wrapSquareArray[index].xPos = 0;
                    docxInfo.wrapSquareArray[index].yPos = 0;

                    index = index + 1;
                } while (index <= lastIndex);
            }

            // At this point wrapSquareCount is the original count minus all drops, which is the
            // number of squares appended to the previous page.
            docxInfo.docxPageElements[prevPageIndex].wrapSquareCount = docxInfo.wrapSquareCount;
            // Carried-over squares are packed back into the front of the source array. All other
            // slots were already zeroed above.
            docxInfo.wrapSquareCount = wrapSquareArea.Count;
            // The number carried is never more than the number of squares visited, so every index
            // n written here is a slot that the loop above visited. Reading from the separate list
            // keeps the overwrites from disturbing the values being copied.
            int n;
            n = 0;
            if (0 <= wrapSquareArea.Count - 1)
            {
                do
                {
                    // Example: if the squares at source slots 2 and 4 were carried, they now sit
                    // at slots 0 and 1, and wrapSquareCount is 2.
                    docxInfo.wrapSquareArray[n].height = wrapSquareArea[n].height;
                    docxInfo.wrapSquareArray[n].width = wrapSquareArea[n].width;
                    docxInfo.wrapSquareArray[n].xPos = wrapSquareArea[n].xPos;
                    docxInfo.wrapSquareArray[n].yPos = wrapSquareArea[n].yPos;
                    docxInfo.wrapSquareArray[n].parentNumber = wrapSquareArea[n].parentNumber;
                    docxInfo.wrapSquareArray[n].childIndex = wrapSquareArea[n].childIndex;
                    n = n + 1;
                } while (n <= wrapSquareArea.Count - 1);
            }
            // Both overloads finish by clearing prevListFlag, like the other page-change step.
            docxInfo.flags.prevListFlag = 0;

        }//moveWrapSquaresToPrevPage




        /// <summary>
        /// Copies by field. docxFootNotes and the link pointers first, curr and last are shared
        /// with the source, not duplicated.
        /// </summary>
        internal static void copyPrgLinePr(DocxPrgLinePrLinkList dest, DocxPrgLinePrLinkList src)
        {
            // Any field of DocxPrgLinePrLinkList that is not assigned below keeps dest's earlier
            // value.
            dest.bKeepLines = src.bKeepLines;
            dest.bKeepLinesTemp = src.bKeepLinesTemp;
            dest.curr = src.curr;
            dest.currPrgChildCount = src.currPrgChildCount;
            dest.currPrgContextualSpacing = src.currPrgContextualSpacing;
            dest.currPrgSpacingAfter = src.currPrgSpacingAfter;
            dest.currPrgSpacingBefore = src.currPrgSpacingBefore;
            dest.currPrgStyle = src.currPrgStyle;
            dest.first = src.first;
            dest.firstPrgLineNum = src.firstPrgLineNum;
            // The flags are copied member by member, so only these two flag values are taken from
            // src.
            dest.flags.havePageBreak = src.flags.havePageBreak;
            dest.flags.inTable = src.flags.inTable;
            dest.last = src.last;
            dest.lastLineLineSpacing = src.lastLineLineSpacing;
            dest.lastPageBreakLine = src.lastPageBreakLine;
            dest.lastPrgLineNum = src.lastPrgLineNum;
            dest.linesCount = src.linesCount;
            dest.nextIndex = src.nextIndex;
            dest.prevPrgContextualSpacing = src.prevPrgContextualSpacing;
            dest.prevPrgSpacingAfter = src.prevPrgSpacingAfter;
            dest.prevPrgStyle = src.prevPrgStyle;
            dest.prgHeight = src.prgHeight;
            dest.prgWidth = src.prgWidth;
            dest.windowControl = src.windowControl;
            dest.footNoteCount = src.footNoteCount;
            dest.docxFootNotes = src.docxFootNotes;
            dest.totalFootnotesHeight = src.totalFootnotesHeight;
            dest.isListParagraph = src.isListParagraph;
            dest.paragraphInTableHaveWrapImage = src.paragraphInTableHaveWrapImage;
            dest.paragraphInTableHaveWrapTopBottomImage = src.paragraphInTableHaveWrapTopBottomImage;
            dest.WrapImageHeight = src.WrapImageHeight;
            dest.maxWordWidth = src.maxWordWidth;
            dest.decimalWidthToSub = src.decimalWidthToSub;
            dest.dTotalLeftDivMargin = src.dTotalLeftDivMargin;
            dest.dTotalRightDivMargin = src.dTotalRightDivMargin;
            dest.dTotalTopDivMargin = src.dTotalTopDivMargin;
            dest.dTotalBottomDivMargin = src.dTotalBottomDivMargin;
            dest.bInDiv = src.bInDiv;
            dest.bIsMathParagraph = src.bIsMathParagraph;
            dest.dMathParagraphHeight = src.dMathParagraphHeight;
            dest.currParagraphChildIndex = src.currParagraphChildIndex;
            dest.deleteTagInRpr = src.deleteTagInRpr;
            dest.prevDeleteTagInRpr = src.prevDeleteTagInRpr;
            dest.totalTextWidth = src.totalTextWidth;
            dest.firstPrgLineChildIndex = src.firstPrgLineChildIndex;
            dest.lastPrgLineChildIndex = src.lastPrgLineChildIndex;
            dest.bWrappedParagraph = src.bWrappedParagraph;
            dest.bHaveWrapAfterText = src.bHaveWrapAfterText;
            dest.bDontAddInlineElements = src.bDontAddInlineElements;

        }//copyPrgLinePr

        /// <summary>
        /// Records where the new page begins, overwriting the previous record. The section is taken
        /// from docxInfo.curSectPr at call time, not from a parameter, so it must already be the
        /// section of element when this is called.
        /// </summary>
        internal static void setPageBeginningInfo(DocxInfo docxInfo, int bIsParagraph, int nLineNum,
                        int nCharIndex, OpenXmlElement element, int elementCount)
        {

            docxInfo.pageBeginningInfo.elementCount = elementCount;
            docxInfo.pageBeginningInfo.pageFirstElement = element;
            docxInfo.pageBeginningInfo.firstElementParagraph = bIsParagraph;
            docxInfo.pageBeginningInfo.firstLineNum = nLineNum;
            docxInfo.pageBeginningInfo.firstCharindex = nCharIndex;
            // pageFirstSectPr is whatever section is current when this runs.
            docxInfo.pageBeginningInfo.pageFirstSectPr = docxInfo.curSectPr;

        }//setPageBeginningInfo

        /// <summary>
        /// Stores the current footnote height on the current page's entry. When the current section
        /// has more than one column, and the page has column bookkeeping, the height goes to the
        /// current column instead.
        /// </summary>
        internal static void setPageFootnoteHeight(DocxInfo docxInfo)
        {
            DocxPageElements docxTemp;

            DocxFootnote footnote = docxInfo.footnote;
            // When hasFootnote is not 1, the page entry is left unchanged.
            if (footnote.hasFootnote == 1)
            {
                // Single-column layout keeps footnote height per page. Multi-column layout moves
                // it to the current column entry below and zeroes the page-level values.
                docxInfo.docxPageElements[docxInfo.curPageNum - 1].footnoteHeight = footnote.footnoteHeight;
                docxInfo.docxPageElements[docxInfo.curPageNum - 1].footnoteSepHeight = docxInfo.footnote.footnoteSeperatorHeight;
                docxInfo.docxPageElements[docxInfo.curPageNum - 1].pageHasFootnote = 1;
                // The column branch below runs only for more than one column and a curCol within
                // the column count.
                int columnCount = docxInfo.curSectPr.columns.count;
                if (columnCount > 1 && docxInfo.controls.columnControls.curCol <= columnCount)
                {
                    docxTemp = docxInfo.docxPageElements[docxInfo.curPageNum - 1];
                    // Without column bookkeeping for this page, the page-level values written
                    // above stay in place even in multi-column layout.
                    if (docxTemp.columnLastParent != null)
                    {
                        docxTemp.pageHasFootnote = 0;
                        docxInfo.docxPageElements[docxInfo.curPageNum - 1].footnoteHeight = 0;
                        docxInfo.docxPageElements[docxInfo.curPageNum - 1].footnoteSepHeight = 0;
                        // curCol is 1-based here, which explains the - 1.
                        docxInfo.docxPageElements[docxInfo.curPageNum - 1].columnLastParent[docxInfo.curSectPr.secId][docxInfo.controls.columnControls.curCol - 1].footnoteHeight = docxInfo.footnote.footnoteHeight;
                    }
                }
            }

        }//setPageFootnoteHeight

        /// <summary>
        /// Moves the part of the footnote height that did not fit on the previous page onto the
        /// current page, in single-column or multi-column layout. It updates docxInfo.footnote so
        /// that the next comparison uses what is left, and it clears the footnote state once
        /// nothing remains.
        /// </summary>
        internal static void updateFootnoteHeight(DocxInfo docxInfo)
        {
            int hasFootnote;
            DocxFootnote the_footnote;

            // DocxFootnote is handled by reference here, so writes through footnote, curFootnote
            // and the_footnote all reach docxInfo.footnote.
            DocxFootnote footnote = docxInfo.footnote;
            hasFootnote = footnote.hasFootnote;
            // The previous page's share has already been placed, so the remainder moves to this
            // page. For example, a total of 30 with 12 placed leaves 18.
            if (hasFootnote == 1 && docxInfo.curSectPr.columns.count == 1 && docxInfo.docxPrgLinePr.totalFootnotesHeight >
                footnote.footnoteHeight)
            {
                double remainingHeight = docxInfo.docxPrgLinePr.totalFootnotesHeight - footnote.footnoteHeight;
                docxInfo.docxPageElements[docxInfo.curPageNum - 1].footnoteHeight = remainingHeight;
                docxInfo.docxPageElements[docxInfo.curPageNum - 1].footnoteSepHeight = docxInfo.footnote.footnoteSeperatorHeight;
                docxInfo.docxPageElements[docxInfo.curPageNum - 1].pageHasFootnote = 1;
                // After this, the stored height is the remainder. Later calls compare
                // totalFootnotesHeight against that value.
                docxInfo.footnote.footnoteHeight = docxInfo.docxPageElements[docxInfo.curPageNum - 1].footnoteHeight;
            }
            else if (hasFootnote == 1 && docxInfo.curSectPr.columns.count > 1 &&
                docxInfo.docxPrgLinePr.totalFootnotesHeight > footnote.footnoteHeight)
            {
                docxInfo.docxPageElements[docxInfo.curPageNum - 1].pageHasFootnote = 0;
                docxInfo.docxPageElements[docxInfo.curPageNum - 1].footnoteHeight = 0;
                docxInfo.docxPageElements[docxInfo.curPageNum - 1].footnoteSepHeight = 0;
                // The whole remainder goes to column 0, the first column of the new page. Unlike
                // setPageFootnoteHeight, this branch does not check for null, so the current page
                // needs column bookkeeping for this section.
                docxInfo.docxPageElements[docxInfo.curPageNum - 1].columnLastParent[docxInfo.curSectPr.secId][0].footnoteHeight = docxInfo.docxPrgLinePr.totalFootnotesHeight - docxInfo.footnote.footnoteHeight;

                DocxFootnote curFootnote = docxInfo.footnote;
                // curFootnote refers to the same object as docxInfo.footnote, so this overwrites
                // the stored height with the remainder.
                curFootnote.footnoteHeight = docxInfo.docxPrgLinePr.totalFootnotesHeight - curFootnote.footnoteHeight;
            }
            else
            {
                // Without overflow, the stored height is taken from the current page instead.
                footnote.footnoteHeight = docxInfo.docxPageElements[docxInfo.curPageNum - 1].footnoteHeight;
            }
            // If the else branch copied a page height of 0, this check clears hasFootnote.
            the_footnote = docxInfo.footnote;

            // A height that is zero or negative means nothing remains, so the footnote state is
            // cleared.
            if (the_footnote.footnoteHeight <= 0)
            {
                the_footnote.footnoteHeight = 0;
                docxInfo.footnote.hasFootnote = 0;
            }

        }//updateFootnoteHeight


        /// <summary>
        /// Returns the pen made by SetDrawPen and passes pDrawPen through unchanged. customDashInfo
        /// is passed even when the shape is not stroked.
        /// </summary>
        internal static unsafe Pen* setShapePen(Engine* engineDispatch, DocxShapeProp shapeProp, Pen** pDrawPen)
        {
            Pen* result;

            // The defaults apply when the shape is not stroked: opaque black, style 5, weight 0.
            uint strokeColor = 0xFF000000;
            uint strokeStyle = 5;
            double strokeWeight = 0;
            if (shapeProp.stroked)
            {
                strokeColor = shapeProp.strokColor;
                strokeStyle = shapeProp.strokStyle;
                strokeWeight = shapeProp.weight;
            }

            // The colour, style and weight passed are either the shape's stroke values or the
            // defaults set above.
            result = SetDrawPen(engineDispatch, strokeColor, strokeStyle, strokeWeight, pDrawPen, shapeProp.customDashInfo);

            return result;

        }//setShapePen

        /// <summary>
        /// Builds the shape's brush with SetDrawBrush and returns it. A filled shape gets its fill
        /// colour with hatch style 0, and the last numeric argument is always 0.
        /// </summary>
        internal static unsafe Brush* setShapeBrush(Engine* engineDispatch, DocxShapeProp shapeProp, Brush** pDrawBrush)
        {
            // When not filled, the brush gets white with hatch style 1 instead of a solid fill.
            uint fillColor = 0xffffffff;
            uint hatchStype = 1;

            if (shapeProp.filled)
            {
                fillColor = shapeProp.fillColor;
                hatchStype = 0;
            }

            return SetDrawBrush(engineDispatch, fillColor, hatchStype, 0, pDrawBrush);

        }//setShapeBrush

        /// <summary>
        /// Computes a picture's top edge. Here positionVerRel holds the alignment (bottom, top or
        /// center) and positionVer holds the reference frame, which is the opposite naming from the
        /// horizontal fields. An alignment other than these three returns 0.
        /// </summary>
        internal static double getPictureYPos(DocxInfo docxInfo, DocxPictureStyle pictStyle)
        {
            double result = 0;
            DocxControls controls;

            switch (pictStyle.positionVerRel)
            {
                case MsoPositionVertical.bottom:

                    // Frames other than paragraph, character and page fall to the default case,
                    // which measures from the body area: footerStartingPos for bottom and
                    // yStartPos for top.
                    switch (pictStyle.positionVer)
                    {
                        case MsoPositionRelative.position_relative:
                        case MsoPositionRelative.character:
                            controls = docxInfo.controls;
                            // Bottom alignment places the picture's lower edge at the anchor, so
                            // the height is subtracted.
                            result = controls.yPos - pictStyle.height + controls.yStartPos;
                            break;
                        case MsoPositionRelative.page:
                            // Example: a page height of 1000 and a picture height of 200 give 800.
                            result = docxInfo.curSectPr.pageHeight - pictStyle.height;
                            break;
                        default:
                            controls = docxInfo.controls;
                            result = (controls.footerStartingPos - pictStyle.height);
                            break;
                    }//switch

                    break;

                case MsoPositionVertical.top:

                    switch (pictStyle.positionVer)
                    {
                        case MsoPositionRelative.position_relative:
                        case MsoPositionRelative.character:
                            controls = docxInfo.controls;
                            result = controls.yStartPos + controls.yPos;
                            break;
                        case MsoPositionRelative.page:
                            result = 0;
                            break;
                        default:
                            controls = docxInfo.controls;
                            result = (controls.yStartPos);
                            break;
                    }//switch

                    break;

                case MsoPositionVertical.center:

                    switch (pictStyle.positionVer)
                    {
                        case MsoPositionRelative.position_relative:
                        case MsoPositionRelative.character:
                            controls = docxInfo.controls;
                            result = controls.yPos - pictStyle.height * 0.5 + controls.yStartPos;
                            break;
                        case MsoPositionRelative.page:
                            controls = docxInfo.controls;
                            // Example: pageLogicalHeight 1000, height 200 and yStartPos 50 give
                            // 500 - 100 + 50 = 450. In a header with pageHeight 1100, the result
                            // is 550 - 100 = 450.
                            double mod_heightCopy = pictStyle.height * 0.5;
                            double dPageHeight = controls.pageLogicalHeight * 0.5 - mod_heightCopy;
                            result = dPageHeight + controls.yStartPos;
                            // In a header, page centring uses the full page height with no body
                            // offset.
                            if (docxInfo.bodyType == DocxBodyType.header)
                                result = docxInfo.curSectPr.pageHeight * 0.5 - mod_heightCopy;
                            break;
                        default:

                            switch (docxInfo.bodyType)
                            {
                                case DocxBodyType.footer:
                                case DocxBodyType.header:

                                    controls = docxInfo.controls;
                                    result = controls.pageLogicalHeight * 0.5 - (pictStyle.height * 0.5) + controls.headerHeight;
                                    break;
                                default:

                                    controls = docxInfo.controls;
                                    result = (controls.pageLogicalHeight * 0.5 - ((double)pictStyle.height * 0.5) + controls.yStartPos);
                                    break;
                            }//switch

                            break;
                    }//switch

                    break;
            }//switch


            return result;
        }//getPictureYPos

        /// <summary>
        /// Computes a picture's left edge from positionHor (the alignment) and positionHorRel (the
        /// frame). An alignment other than right, center or left returns 0.
        /// </summary>
        internal static double getPictureXPos(DocxInfo docxInfo, DocxPictureStyle pictStyle)
        {
            double result = 0;

            switch (pictStyle.positionHor)
            {
                case MsoPositionHorizontal.right:

                    switch (pictStyle.positionHorRel)
                    {
                        case MsoPositionRelative.position_relative:
                        case MsoPositionRelative.character:
                            // Paragraph and character frames are measured from the left margin
                            // plus the paragraph's current x position xPrgPos.
                            result = docxInfo.controls.xPrgPos - pictStyle.width + docxInfo.curSectPr.marginLeft;
                            break;
                        case MsoPositionRelative.page:
                            result = docxInfo.curSectPr.pageWidth - pictStyle.width;
                            break;
                        default:
                            // Example for the margin frame: pageWidth 800, marginRight 60 and
                            // width 100 give 640.
                            result = docxInfo.curSectPr.pageWidth
                                - (docxInfo.curSectPr.marginRight + pictStyle.width);
                            break;
                    }//switch

                    break;

                case MsoPositionHorizontal.center:

                    switch (pictStyle.positionHorRel)
                    {
                        case MsoPositionRelative.position_relative:
                        case MsoPositionRelative.character:
                            result = docxInfo.controls.xPrgPos - pictStyle.width * 0.5 + docxInfo.curSectPr.marginLeft;
                            break;
                        case MsoPositionRelative.page:
                            // Example: pageWidth 800 and width 100 give 350.
                            result = docxInfo.curSectPr.pageWidth * 0.5 - pictStyle.width * 0.5;
                            break;
                        default:

                            switch (docxInfo.bodyType)
                            {
                                case DocxBodyType.footer:
                                case DocxBodyType.header:
                                    result = docxInfo.curSectPr.pageWidth * 0.5 - pictStyle.width * 0.5;
                                    break;
                                default:
                                    result = (docxInfo.controls.pageLogicalWidth * 0.5 - pictStyle.width * 0.5
                                        + docxInfo.curSectPr.marginLeft);
                                    break;
                            }

                            break;
                    }//switch

                    break;

                case MsoPositionHorizontal.left:

                    switch (pictStyle.positionHorRel)
                    {
                        case MsoPositionRelative.character:
                        case MsoPositionRelative.position_relative:
                            result = docxInfo.curSectPr.marginLeft + docxInfo.controls.xPrgPos;
                            break;
                        case MsoPositionRelative.page:
                            result = 0;
                            // Inside a table, a page-relative left position is taken from the left
                            // margin instead of 0.
                            if (docxInfo.flags.isTable == 1)
                                result = docxInfo.curSectPr.marginLeft;
                            break;
                        default:
                            result = docxInfo.curSectPr.marginLeft;
                            break;
                    }//switch

                    break;
            }//switch

            return result;

        }//getPictureXPos


        /// <summary>
        /// Converts an angle in degrees using the radii, which is used for ellipse arcs. The input
        /// is first normalised into [0, 360), and the whole turns removed are kept in offset so
        /// they can be added back at the end.
        /// </summary>
        internal static double getEllipseAngle(double xRadius, double yRadius, double dAngle)
        {
            double result;
            double offset;
            double normalizedAngle;

            result = dAngle;
            offset = 0;
            // Example: -30 becomes 330 with offset -360. -400 needs two passes and becomes 320
            // with offset -720.
            if (dAngle < 0)
            {
                do
                {
                    result = result + 360;
                    offset = offset - 360;

                } while (result < 0);

            }

            // Example: 725 becomes 5 with offset 720.
            if (result >= 360)
            {

                do
                {
                    result = result - 360;
                    offset = offset + 360;
                } while (result >= 360);

            }
            // At multiples of 90 degrees, tan is zero or undefined and the mapping would break.
            // Those angles return the input unchanged, because the visual and parametric angles
            // already agree there.
            if (Math.Abs(result) > 0.0001
             && Math.Abs(result - 90) > 0.0001
             && Math.Abs(result - 180) > 0.0001
             && Math.Abs(result - 270) > 0.0001)
            {
                // The normalised angle is kept so the quadrant can be restored after atan.
                normalizedAngle = result;
                // This turns the visual angle into the parametric one: atan(tan(a) * xRadius /
                // yRadius). Atan yields -90 to 90 only, so the steps below move the result back
                // into the original quadrant.
                result = Math.Atan(Math.Tan(result * 0.0174532925) * (xRadius / yRadius)) / 0.0174532925;

                // atan gives (-90, 90), so a negative value is moved into (0, 90) before the
                // quadrant base is added.
                if (result < 0)
                {
                    result = result + 90;
                }

                // Example with xRadius 2 and yRadius 1: 135 gives tan -1, times 2 is -2, and atan
                // gives -63.43. Adding 90 gives 26.57, and the second-quadrant base of 90 makes
                // 116.57. For 45 the result is atan(2), about 63.43, with nothing added.
                if (normalizedAngle > 270)
                {
                    result = result + 270;
                }
                else if (normalizedAngle > 180)
                {
                    result = result + 180;
                }
                else if (normalizedAngle > 90)
                {
                    result = result + 90;
                }

                // Adds back the whole turns removed during normalisation. For example, -30 becomes
                // 330 with offset -360, and the result lands near -30 again.
                result = offset + result;
            }
            else
                result = dAngle;

            return result;

        }//getEllipseAngle

        /// <summary>
        /// Sets the drawing's width and height from an extent element.
        /// </summary>
        internal static void readExtent(DocxInfo docxInfo, OpenXmlElement element, DocxDrawing docxDrawing)
        {
            // Cx and Cy are read in EMUs and scaled to the page DPI. A missing value leaves the
            // existing size unchanged.
            WPD.Extent extent = (WPD.Extent)element;

            if (extent.Cx != null)
                docxDrawing.width = getLinearScale(docxInfo.pageDPI, (extent.Cx).Value);
            if (extent.Cy != null)
                docxDrawing.height = getLinearScale(docxInfo.pageDPI, (extent.Cy).Value);


        }//readExtent


        /// <summary>
        /// Relies on themeColor holding at least 12 entries, which ReadThemeColors creates. It
        /// matches by name, which is correct because that method stores colours in compacted order.
        /// </summary>
        internal static string getThemeColor(DocxInfo docxInfo, string sColor)
        {

            // Only the first 12 entries of themeColor are searched. Names not found fall back to a
            // few fixed values, and anything else returns a single space.
            for (int i = 0; i < 12; i++)
            {
                if (docxInfo.themeColor[i].clrName == sColor)
                    return docxInfo.themeColor[i].clrValue;
            }
            // The fallback values are six-digit hex strings with no prefix, in the same form as
            // the stored theme values.
            if (sColor == "black") return "000000";
            else if (sColor == "bg1") return "FFFFFF";
            else if (sColor == "tx1") return "000000";
            else
                return " ";

        }//getThemeColor


        /// <summary>
        /// Resolves a solid fill to a colour. It tries sRGB hex, then scheme colour, then RGB
        /// percentage, then system colour, and the first present child wins. baseColor is unboxed
        /// with a uint cast, so it must hold a boxed uint or the cast throws.
        /// </summary>
        internal static uint getSolidFillColor(DocxInfo docxInfo, DR.SolidFill solidFill, ValueType baseColor)
        {
            DR.SchemeColor schemeColor;
            DR.SystemColor systemColor;

            // The hex and scheme paths receive baseColor, which they can use when deriving their
            // result.
            if (solidFill.RgbColorModelHex != null)
            {

                return getRgbHexColor(solidFill.RgbColorModelHex, (uint)baseColor);

            }
            else if (solidFill.SchemeColor != null)
            {

                schemeColor = solidFill.SchemeColor;
                return getSchemeColor(docxInfo, schemeColor, (uint)baseColor);

            }
            else if (solidFill.RgbColorModelPercentage != null)
            {

                return getRgbPercentageColor(solidFill.RgbColorModelPercentage);

            }
            else if (solidFill.SystemColor != null)
            {

                systemColor = solidFill.SystemColor;
                // A system colour sets the run colour and returns baseColor unchanged, not a
                // colour derived from the fill.
                docxInfo.docxRunPr.color = strToHex((string)systemColor.LastColor, 0u);

            }

            // A fill with none of the four colour children, or with a system colour, returns
            // baseColor.
            return (uint)baseColor;
        }//getSolidFillColor



        /// <summary>
        /// Walks element and all its following siblings. Each "adj" guide with a "val" formula
        /// overwrites adjustValue, so the last one wins.
        /// </summary>
        internal static void readShapeGuides(OpenXmlElement element, DocxDrawing shapeDraw)
        {
            StringValue s;
            string[] wordArray;

            if (element != null)
            {
                do
                {
                    if (element is DR.ShapeGuide)
                    {
                        DR.ShapeGuide shapeGuide = (DR.ShapeGuide)element;
                        s = shapeGuide.Name;

                        // Only the guide named "adj" is read, and only when its formula starts
                        // with "val". The second word is parsed as a number.
                        if (s.Value == "adj")
                        {
                            // Example: the formula "val 50000" splits into "val" and "50000",
                            // which sets adjustValue to 50000. The formula needs a second word for
                            // the index below.
                            wordArray = SplitString(shapeGuide.Formula.Value, " ");
                            if (wordArray[0] == "val")
                            {
                                shapeDraw.adjustValue = Convert.ToDouble(wordArray[1]);
                            }
                        }
                    }
                    element = element.NextSibling();

                } while (element != null);
            }
        }//readShapeGuides

        /// <summary>
        /// Copies the character, paragraph and table levels of bold, boldCs, italic and italicCs.
        /// Only these fields are written into the existing toggle objects, which are not replaced.
        /// </summary>
        internal static void copyToggle(DocxToggle des, DocxToggle src)
        {
            des.bold.character = src.bold.character;
            des.boldCs.character = src.boldCs.character;
            des.italic.character = src.italic.character;
            des.italicCs.character = src.italicCs.character;

            des.bold.paragraph = src.bold.paragraph;
            des.boldCs.paragraph = src.boldCs.paragraph;
            des.italic.paragraph = src.italic.paragraph;
            des.italicCs.paragraph = src.italicCs.paragraph;

            des.bold.table = src.bold.table;
            des.boldCs.table = src.boldCs.table;
            des.italic.table = src.italic.table;
            des.italicCs.table = src.italicCs.table;
        }

        /// <summary>
        /// Returns 1 when the chart's first plot area holds a radar chart and 0 otherwise.
        /// ChartSpace must not be null.
        /// </summary>
        internal static int isRadarChart(ChartPart chartpart)
        {
            DC.Chart chart;
            if ((chart = chartpart.ChartSpace.GetFirstChild<DC.Chart>()) != null)
            {
                DC.PlotArea plotArea;
                if ((plotArea = chart.GetFirstChild<DC.PlotArea>()) != null)
                {
                    // Only the first plot area is checked, and it counts only when it has a radar
                    // chart child.
                    if (plotArea.GetFirstChild<DC.RadarChart>() != null)
                    {
                        return 1;
                    }
                }
            }
            return 0;
        }

        /// <summary>
        /// Reads a graphic's content by passing the first child of its graphicData to
        /// readGraphicData.
        /// </summary>
        internal static int readGraphic(DocxInfo docxInfo, OpenXmlElement element, DocxDrawing docxDrawing)
        {
            int result;

            DR.Graphic graphic = (DR.Graphic)element;

            if (graphic.GraphicData != null)
            {
                OpenXmlElement next = graphic.GraphicData.GetFirstChild<OpenXmlElement>();

                // Only the first child is passed, and readGraphicData decides what to do with it
                // and its siblings.
                result = readGraphicData(docxInfo, next, docxDrawing);

                // A result other than 1 from reading the graphic data is passed back. Without
                // graphic data the method returns 1.
                if (result != 1)
                    return result;

            }

            return 1;
        }
    }//class
}
