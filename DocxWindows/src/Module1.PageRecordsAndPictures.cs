/*
 * Page-layout helpers: they split wrap-square obstacles between a finished page and the next one,
 * record where a page begins, keep footnote heights per page or per column, and place anchored
 * pictures relative to the line, paragraph, page or margins. Wrap squares live in
 * docxInfo.wrapSquareArray, with docxInfo.wrapSquareCount as the live count; vu inserts entries in
 * xPos-then-yPos order, and moveWrapSquaresToPrevPage later divides them between pages. Page
 * records are indexed by curPageNum - 1 for the current page and curPageNum - 2 for the page
 * before, so curPageNum counts from 1. The remaining methods read DrawingML extents, colors, shape
 * guides, charts and graphics into drawing records and build the pen and brush used for shapes.
 */
extern alias Xlsx;
using ltdrw;
using System;
using System.Collections.Generic;
using DocumentFormat.OpenXml;
using DocumentFormat.OpenXml.Drawing;
using DocumentFormat.OpenXml.Drawing.Charts;
using DocumentFormat.OpenXml.Packaging;
using DocxWindows;

internal partial class Module1
{
    /// <summary>
    /// Runs once the previous page (index curPageNum - 2) is closed. It compares each live wrap
    /// square with that page's last element: squares anchored at or before it go to the previous
    /// page, squares in the unfinished part of a split paragraph stay in the front of
    /// wrapSquareArray, and the others only lower the count. Example: last.parent 5,
    /// lastLineChildIndex 3; squares with parent 4, parent 5 child 2, parent 5 child 4, and parent
    /// 6 end up as two on the previous page, one kept, one dropped. The flag pointer may be null.
    /// </summary>
    internal static unsafe void moveWrapSquaresToPrevPage(DocxInfo docxInfo, int nextParent, int* bFirstElementContainWrapShape)
    {
        // The current page's columnLastParent is set before the loop, from ue applied to the
        // section list.
        docxInfo.docxPageElements[docxInfo.curPageNum - 1].columnLastParent = ue(docxInfo.sectPrList);
        List<DocxWindows.WrapSquareArea> list = new List<DocxWindows.WrapSquareArea>();
        int removedCount = 0;
        // The count is taken once because wrapSquareCount is decremented inside the loop;
        // afterwards it holds the number of squares kept for the previous page.
        int count = docxInfo.wrapSquareCount;
        for (int i = 0; i < count; i++)
        {
            DocxPageElementsFL last = docxInfo.docxPageElements[docxInfo.curPageNum - 2].last;
            // A square is carried over only when the previous page ended partway through a
            // paragraph (lastLineChildIndex above zero), the square belongs to that same
            // paragraph, and its child index lies past the last line placed on that page.
            bool carriedOver = last.lastLineChildIndex > 0 && docxInfo.wrapSquareArray[i].parentNumber == last.parent && docxInfo.wrapSquareArray[i].childIndex > last.lastLineChildIndex;
            if (docxInfo.wrapSquareArray[i].parentNumber <= last.parent && !carriedOver)
            {
                DocxPageElements prevPage = docxInfo.docxPageElements[docxInfo.curPageNum - 2];
                prevPage.wrapSquareArray.Add(new DocxWindows.WrapSquareArea());
                // i - removedCount counts the squares kept so far, so it addresses the entry just
                // added provided the previous page's list was empty when the method started. Only
                // the geometry is copied here; parentNumber and childIndex are not.
                int index = i - removedCount;
                prevPage.wrapSquareArray[index].height = docxInfo.wrapSquareArray[i].height;
                prevPage.wrapSquareArray[index].width = docxInfo.wrapSquareArray[i].width;
                prevPage.wrapSquareArray[index].xPos = docxInfo.wrapSquareArray[i].xPos;
                prevPage.wrapSquareArray[index].yPos = docxInfo.wrapSquareArray[i].yPos;
            }
            else
            {
                // Raises the caller's flag when the dropped square belongs to the element directly
                // after the previous page's last parent, that is, when the next page's first
                // element carries a wrap shape.
                if (nextParent == last.parent + 1 && docxInfo.wrapSquareArray[i].parentNumber == nextParent && bFirstElementContainWrapShape != null)
                {
                    *bFirstElementContainWrapShape = 1;
                }
                removedCount++;
                docxInfo.wrapSquareCount--;
                if (carriedOver)
                {
                    // The carried square is copied into a new object together with its
                    // parentNumber and childIndex, because the steps below zero the original entry
                    // and then overwrite the front of the array.
                    DocxWindows.WrapSquareArea wrapSquareArea = new DocxWindows.WrapSquareArea();
                    list.Add(wrapSquareArea);
                    wrapSquareArea.height = docxInfo.wrapSquareArray[i].height;
                    wrapSquareArea.width = docxInfo.wrapSquareArray[i].width;
                    wrapSquareArea.xPos = docxInfo.wrapSquareArray[i].xPos;
                    wrapSquareArea.yPos = docxInfo.wrapSquareArray[i].yPos;
                    wrapSquareArea.parentNumber = docxInfo.wrapSquareArray[i].parentNumber;
                    wrapSquareArea.childIndex = docxInfo.wrapSquareArray[i].childIndex;
                }
            }
            // Each visited entry has its geometry cleared, whatever its outcome; parentNumber and
            // childIndex keep their old values until the carried squares are written back.
            docxInfo.wrapSquareArray[i].height = 0.0;
            docxInfo.wrapSquareArray[i].width = 0.0;
            docxInfo.wrapSquareArray[i].xPos = 0.0;
            docxInfo.wrapSquareArray[i].yPos = 0.0;
        }
        // At this point wrapSquareCount holds only the squares kept for the previous page, and
        // that count is stored on the page record.
        docxInfo.docxPageElements[docxInfo.curPageNum - 2].wrapSquareCount = docxInfo.wrapSquareCount;
        docxInfo.wrapSquareCount = list.Count;
        // The carried squares are written back from index 0, so the current page starts with
        // exactly list.Count live entries, in their original order.
        for (int i2 = 0; i2 < list.Count; i2++)
        {
            docxInfo.wrapSquareArray[i2].height = list[i2].height;
            docxInfo.wrapSquareArray[i2].width = list[i2].width;
            docxInfo.wrapSquareArray[i2].xPos = list[i2].xPos;
            docxInfo.wrapSquareArray[i2].yPos = list[i2].yPos;
            docxInfo.wrapSquareArray[i2].parentNumber = list[i2].parentNumber;
            docxInfo.wrapSquareArray[i2].childIndex = list[i2].childIndex;
        }
        docxInfo.flags.prevListFlag = 0;
    }

    /// <summary>
    /// Copies the paragraph line state field by field. From flags only havePageBreak and inTable
    /// are copied; the other dest.flags values stay as they were.
    /// </summary>
    internal static void copyPrgLinePr(DocxPrgLinePrLinkList dest, DocxPrgLinePrLinkList src)
    {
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
    }

    /// <summary>
    /// Records where the current page starts: the first element and its element count, whether that
    /// element is a paragraph, the line and character index inside it, and the section active at
    /// that moment.
    /// </summary>
    internal static void setPageBeginningInfo(DocxInfo docxInfo, int bIsParagraph, int nLineNum, int nCharIndex, OpenXmlElement element, int elementCount)
    {
        docxInfo.pageBeginningInfo.elementCount = elementCount;
        docxInfo.pageBeginningInfo.pageFirstElement = element;
        docxInfo.pageBeginningInfo.firstElementParagraph = bIsParagraph;
        docxInfo.pageBeginningInfo.firstLineNum = nLineNum;
        docxInfo.pageBeginningInfo.firstCharindex = nCharIndex;
        docxInfo.pageBeginningInfo.pageFirstSectPr = docxInfo.curSectPr;
    }

    /// <summary>
    /// The index -1 + 1 + curPageNum - 1 reduces to curPageNum - 1, the current page. Footnote
    /// heights go on the page record, but in a multi-column section whose current column (1-based
    /// curCol) is in range and whose columnLastParent exists, the page-level values are cleared and
    /// the height is stored on that column's entry instead. The separator height is not stored per
    /// column.
    /// </summary>
    internal static void setPageFootnoteHeight(DocxInfo docxInfo)
    {
        DocxFootnote footnote = docxInfo.footnote;
        checked
        {
            if (footnote.hasFootnote == 1)
            {
                docxInfo.docxPageElements[-1 + 1 + docxInfo.curPageNum - 1].footnoteHeight = footnote.footnoteHeight;
                docxInfo.docxPageElements[-1 + 1 + docxInfo.curPageNum - 1].footnoteSepHeight = docxInfo.footnote.footnoteSeperatorHeight;
                docxInfo.docxPageElements[-1 + 1 + docxInfo.curPageNum - 1].pageHasFootnote = 1;
                int count = docxInfo.curSectPr.columns.count;
                if (count > 1 && docxInfo.controls.columnControls.curCol - 1 < count)
                {
                    DocxPageElements docxPageElements = docxInfo.docxPageElements[-1 + 1 + docxInfo.curPageNum - 1];
                    if (docxPageElements.columnLastParent != null)
                    {
                        docxPageElements.pageHasFootnote = 0;
                        docxInfo.docxPageElements[-1 + 1 + docxInfo.curPageNum - 1].footnoteHeight = 0.0;
                        docxInfo.docxPageElements[-1 + 1 + docxInfo.curPageNum - 1].footnoteSepHeight = 0.0;
                        docxInfo.docxPageElements[-1 + 1 + docxInfo.curPageNum - 1].columnLastParent[docxInfo.curSectPr.secId][-1 + 1 + docxInfo.controls.columnControls.curCol - 1].footnoteHeight = docxInfo.footnote.footnoteHeight;
                    }
                }
            }
        }
    }

    /// <summary>
    /// Stores only the part of totalFootnotesHeight that exceeds the footnote height already
    /// counted. Example: total 120 and footnoteHeight 40 give 80 on the page and a new footnote
    /// height of 80. In a single column this goes on the page record; with several columns it goes
    /// on column 0's entry and the page-level values are zeroed. When the total does not exceed the
    /// counted height, the footnote height is read back from the page record.
    /// </summary>
    internal static void updateFootnoteHeight(DocxInfo docxInfo)
    {
        DocxFootnote footnote = docxInfo.footnote;
        int hasFootnote = footnote.hasFootnote;
        if (hasFootnote == 1 && docxInfo.curSectPr.columns.count == 1 && docxInfo.docxPrgLinePr.totalFootnotesHeight > footnote.footnoteHeight)
        {
            double totalFootnotesHeight = docxInfo.docxPrgLinePr.totalFootnotesHeight;
            double num = footnote.footnoteHeight;
            docxInfo.docxPageElements[-1 + 1 + docxInfo.curPageNum - 1].footnoteHeight = totalFootnotesHeight - num;
            docxInfo.docxPageElements[-1 + 1 + docxInfo.curPageNum - 1].footnoteSepHeight = docxInfo.footnote.footnoteSeperatorHeight;
            docxInfo.docxPageElements[-1 + 1 + docxInfo.curPageNum - 1].pageHasFootnote = 1;
            docxInfo.footnote.footnoteHeight = docxInfo.docxPageElements[-1 + 1 + docxInfo.curPageNum - 1].footnoteHeight;
        }
        else if (hasFootnote == 1 && docxInfo.curSectPr.columns.count > 1 && docxInfo.docxPrgLinePr.totalFootnotesHeight > footnote.footnoteHeight)
        {
            docxInfo.docxPageElements[-1 + 1 + docxInfo.curPageNum - 1].pageHasFootnote = 0;
            docxInfo.docxPageElements[-1 + 1 + docxInfo.curPageNum - 1].footnoteHeight = 0.0;
            docxInfo.docxPageElements[-1 + 1 + docxInfo.curPageNum - 1].footnoteSepHeight = 0.0;
            docxInfo.docxPageElements[-1 + 1 + docxInfo.curPageNum - 1].columnLastParent[docxInfo.curSectPr.secId][0].footnoteHeight = docxInfo.docxPrgLinePr.totalFootnotesHeight - docxInfo.footnote.footnoteHeight;
            DocxWindows.DocxFootnote docxFootnote = (footnote = docxInfo.footnote);
            docxFootnote.footnoteHeight = docxInfo.docxPrgLinePr.totalFootnotesHeight - footnote.footnoteHeight;
        }
        else
        {
            footnote.footnoteHeight = docxInfo.docxPageElements[-1 + 1 + docxInfo.curPageNum - 1].footnoteHeight;
        }
        DocxWindows.DocxFootnote footnote2 = docxInfo.footnote;
        // A zero or negative result is clamped to 0 and clears hasFootnote, so later steps treat
        // the page as having no footnotes.
        if (footnote2.footnoteHeight <= 0.0)
        {
            footnote2.footnoteHeight = 0.0;
            docxInfo.footnote.hasFootnote = 0;
        }
    }

    /// <summary>
    /// When the shape is not stroked, SetDrawPen receives fixed default color and style values with
    /// weight 0. Otherwise the shape's own stroke color, style and weight are used. The custom dash
    /// data is passed in both cases.
    /// </summary>
    internal static unsafe Pen* setShapePen(Engine* engineDispatch, DocxShapeProp shapeProp, Pen** pDrawPen)
    {
        double weight = 0.0;
        uint strokStyle = 5u;
        uint strokColor = 4278190080u;
        if (shapeProp.stroked)
        {
            strokColor = shapeProp.strokColor;
            strokStyle = shapeProp.strokStyle;
            weight = shapeProp.weight;
        }
        return SetDrawPen(engineDispatch, strokColor, strokStyle, weight, pDrawPen, (ba*)shapeProp.customDashInfo);
    }

    /// <summary>
    /// An unfilled shape gets fill style 1 with color uint.MaxValue. A filled shape gets style 0
    /// with its own fill color.
    /// </summary>
    internal static unsafe Brush* setShapeBrush(Engine* engineDispatch, DocxShapeProp shapeProp, Brush** pDrawBrush)
    {
        uint fillStyle = 1u;
        uint fillColor = uint.MaxValue;
        if (shapeProp.filled)
        {
            fillColor = shapeProp.fillColor;
            fillStyle = 0u;
        }
        return SetDrawBrush(engineDispatch, fillColor, fillStyle, 0uL, pDrawBrush);
    }

    /// <summary>
    /// Returns the top y of an anchored picture. The outer case picks the edge rule and positionVer
    /// picks the reference: none or line means controls.yPos offset by yStartPos. LineVertical
    /// places the bottom edge on the reference, TopParagraph places the top edge on it, and
    /// BottomParagraph centers the picture on it. Any other positionVerRel value returns 0.
    /// </summary>
    internal static double getPictureYPos(DocxInfo docxInfo, DocxPictureStyle pictStyle)
    {
        double num = 0.0;
        MsoPositionVertical positionVerRel = pictStyle.positionVerRel;
        if (positionVerRel == MsoPositionVertical.LineVertical)
        {
            MsoPositionRelative positionVer = pictStyle.positionVer;
            if (positionVer == MsoPositionRelative.None || positionVer == MsoPositionRelative.Line)
            {
                DocxControls controls = docxInfo.controls;
                num = checked(controls.yPos - pictStyle.height + controls.yStartPos);
            }
            else if (positionVer == MsoPositionRelative.Page)
            {
                DocxSectPr curSectPr = docxInfo.curSectPr;
                // The bottom edge sits on the page bottom. Example: pageHeight 1100 and height 100
                // give 1000.
                num = curSectPr.pageHeight - pictStyle.height;
            }
            else
            {
                num = docxInfo.controls.footerStartingPos - pictStyle.height;
            }
        }
        else if (positionVerRel == MsoPositionVertical.TopParagraph)
        {
            MsoPositionRelative positionVer2 = pictStyle.positionVer;
            if (positionVer2 == MsoPositionRelative.None || positionVer2 == MsoPositionRelative.Line)
            {
                DocxControls controls2 = docxInfo.controls;
                num = checked(controls2.yStartPos + controls2.yPos);
            }
            else
            {
                // Relative to the page the top is 0; any other reference uses yStartPos.
                num = ((positionVer2 != MsoPositionRelative.Page) ? docxInfo.controls.yStartPos : 0.0);
            }
        }
        else if (positionVerRel == MsoPositionVertical.BottomParagraph)
        {
            MsoPositionRelative positionVer3 = pictStyle.positionVer;
            if (positionVer3 == MsoPositionRelative.None || positionVer3 == MsoPositionRelative.Line)
            {
                DocxControls controls3 = docxInfo.controls;
                num = checked(controls3.yPos - pictStyle.height * 0.5 + controls3.yStartPos);
            }
            else if (positionVer3 == MsoPositionRelative.Page)
            {
                DocxControls controls4 = docxInfo.controls;
                checked
                {
                    double num2 = pictStyle.height * 0.5;
                    num = controls4.pageLogicalHeight * 0.5 - num2 + controls4.yStartPos;
                    // In a footer the center is measured on the physical page height, with no
                    // yStartPos offset.
                    if (docxInfo.bodyType == DocxBodyType.DocxBodyTypeFooter)
                    {
                        DocxSectPr curSectPr2 = docxInfo.curSectPr;
                        num = curSectPr2.pageHeight * 0.5 - num2;
                    }
                }
            }
            else
            {
                DocxBodyType bodyType2 = docxInfo.bodyType;
                // Inside a header or footer the center is offset by headerHeight rather than
                // yStartPos.
                if (bodyType2 == DocxBodyType.DocxBodyTypeFooter || bodyType2 == DocxBodyType.DocxBodyTypeHeader)
                {
                    DocxControls controls5 = docxInfo.controls;
                    num = checked(controls5.pageLogicalHeight * 0.5 - pictStyle.height * 0.5 + controls5.headerHeight);
                }
                else
                {
                    DocxControls controls6 = docxInfo.controls;
                    num = checked(controls6.pageLogicalHeight * 0.5 - pictStyle.height * 0.5 + controls6.yStartPos);
                }
            }
        }
        return num;
    }

    /// <summary>
    /// Returns the left x of an anchored picture. positionHorRel picks the reference: none or line
    /// means the paragraph x plus the left margin. LineHorizontal places the right edge on the
    /// reference (on the right margin when the reference is neither line nor page). PositionCenter
    /// centers the picture on it, and LineRight places the left edge on it. Any other positionHor
    /// value returns 0. Example: centered on the page with pageWidth 800 and width 200 gives 300.
    /// </summary>
    internal static double getPictureXPos(DocxInfo docxInfo, DocxPictureStyle pictStyle)
    {
        double num = 0.0;
        MsoPositionHorizontal positionHor = pictStyle.positionHor;
        if (positionHor == MsoPositionHorizontal.LineHorizontal)
        {
            MsoPositionRelative positionHorRel = pictStyle.positionHorRel;
            if (positionHorRel == MsoPositionRelative.None || positionHorRel == MsoPositionRelative.Line)
            {
                num = checked(docxInfo.controls.xPrgPos - pictStyle.width + docxInfo.curSectPr.marginLeft);
            }
            else if (positionHorRel == MsoPositionRelative.Page)
            {
                DocxSectPr curSectPr = docxInfo.curSectPr;
                num = curSectPr.pageWidth - pictStyle.width;
            }
            else
            {
                DocxSectPr curSectPr2 = docxInfo.curSectPr;
                num = curSectPr2.pageWidth - (docxInfo.curSectPr.marginRight + pictStyle.width);
            }
        }
        else if (positionHor == MsoPositionHorizontal.PositionCenter)
        {
            MsoPositionRelative positionHorRel2 = pictStyle.positionHorRel;
            if (positionHorRel2 == MsoPositionRelative.None || positionHorRel2 == MsoPositionRelative.Line)
            {
                num = checked(docxInfo.controls.xPrgPos - pictStyle.width * 0.5 + docxInfo.curSectPr.marginLeft);
            }
            else if (positionHorRel2 == MsoPositionRelative.Page)
            {
                DocxSectPr curSectPr3 = docxInfo.curSectPr;
                num = curSectPr3.pageWidth * 0.5 - pictStyle.width * 0.5;
            }
            else
            {
                DocxBodyType bodyType = docxInfo.bodyType;
                if (bodyType == DocxBodyType.DocxBodyTypeHeader || bodyType == DocxBodyType.DocxBodyTypeFooter)
                {
                    DocxSectPr curSectPr4 = docxInfo.curSectPr;
                    num = curSectPr4.pageWidth * 0.5 - pictStyle.width * 0.5;
                }
                else
                {
                    DocxControls controls = docxInfo.controls;
                    // In the body, centering uses the logical (text area) width shifted by the
                    // left margin, so the picture is centered between the margins.
                    num = checked(controls.pageLogicalWidth * 0.5 - pictStyle.width * 0.5 + docxInfo.curSectPr.marginLeft);
                }
            }
        }
        else if (positionHor == MsoPositionHorizontal.LineRight)
        {
            MsoPositionRelative positionHorRel3 = pictStyle.positionHorRel;
            if (positionHorRel3 == MsoPositionRelative.None || positionHorRel3 == MsoPositionRelative.Line)
            {
                num = docxInfo.curSectPr.marginLeft + docxInfo.controls.xPrgPos;
            }
            else if (positionHorRel3 == MsoPositionRelative.Page)
            {
                num = 0.0;
                // Relative to the page, the left edge is 0, except inside a table, where the left
                // margin is used.
                if (docxInfo.flags.isTable == 1)
                {
                    num = docxInfo.curSectPr.marginLeft;
                }
            }
            else
            {
                num = docxInfo.curSectPr.marginLeft;
            }
        }
        return num;
    }

    /// <summary>
    /// Maps an angle on a circle to the matching parametric angle on an ellipse using atan(tan(a) *
    /// xRadius / yRadius), in degrees. Whole turns are removed first and added back at the end.
    /// Angles within 0.0001 of 0, 90, 180 or 270 return dAngle unchanged. Example: 45 degrees with
    /// radii 2 and 1 gives atan(2), about 63.43. When the two radii are equal, every angle comes
    /// back unchanged.
    /// </summary>
    internal static double getEllipseAngle(double xRadius, double yRadius, double dAngle)
    {
        double num = dAngle;
        double num2 = 0.0;
        if (0.0 > num)
        {
            // Normalizes into [0, 360) and keeps the removed turns in num2. Example: -30 becomes
            // 330 with num2 = -360.
            do
            {
                num += 360.0;
                checked
                {
                    num2 -= 360.0;
                }
            }
            while (0.0 > num);
        }
        if (num >= 360.0)
        {
            do
            {
                checked
                {
                    num -= 360.0;
                    num2 += 360.0;
                }
            }
            while (num >= 360.0);
        }
        if (Math.Abs(num) > 0.0001 && Math.Abs(checked(num - 90.0)) > 0.0001 && Math.Abs(checked(num - 180.0)) > 0.0001 && Math.Abs(checked(num - 270.0)) > 0.0001)
        {
            double num3 = num;
            // 0.0174532925 converts degrees to radians. Math.Atan returns a value in (-90, 90)
            // degrees, which loses the quadrant; the steps below restore it.
            num = Math.Atan(Math.Tan(num * 0.0174532925) * (xRadius / yRadius)) / 0.0174532925;
            if (0.0 > num)
            {
                checked
                {
                    // A negative arctangent comes from the second or fourth quadrant; adding 90
                    // gives the angle's offset within that quadrant. Example: 135 degrees on a
                    // circle gives -45, then 45, then 135 after the quadrant base is added.
                    num += 90.0;
                }
            }
            // The quadrant base is chosen from the normalized input angle kept in num3, not from
            // the arctangent result.
            if (num3 > 270.0)
            {
                checked
                {
                    num += 270.0;
                }
            }
            else if (num3 > 180.0)
            {
                checked
                {
                    num += 180.0;
                }
            }
            else if (num3 > 90.0)
            {
                num = checked(num + 90.0);
            }
            num = checked(num2 + num);
        }
        else
        {
            num = dAngle;
        }
        return num;
    }

    /// <summary>
    /// The element must be a wordprocessing Extent, or the cast throws. Cx and Cy are EMU values
    /// converted to pixels at pageDPI. A missing attribute leaves the drawing's width or height
    /// unchanged.
    /// </summary>
    internal static void readExtent(DocxInfo docxInfo, OpenXmlElement element, DocxDrawing docxDrawing)
    {
        DocumentFormat.OpenXml.Drawing.Wordprocessing.Extent extent = (DocumentFormat.OpenXml.Drawing.Wordprocessing.Extent)element;
        checked
        {
            if (extent.Cx != null)
            {
                docxDrawing.width = EmuToPixels(docxInfo.pageDPI, extent.Cx.Value);
            }
            if (extent.Cy != null)
            {
                docxDrawing.height = EmuToPixels(docxInfo.pageDPI, extent.Cy.Value);
            }
        }
    }

    /// <summary>
    /// Only the first 12 themeColor entries are searched, so that collection must hold at least 12.
    /// A theme match wins over the fixed fallbacks for black, bg1 and tx1. An unknown name returns
    /// a single space, not null or empty, so callers need to test for that value.
    /// </summary>
    internal static string getThemeColor(DocxInfo docxInfo, string sColor)
    {
        string result = " ";
        for (int num = 0; num < 12; num++)
        {
            if (docxInfo.themeColor[num].clrName == sColor)
            {
                return docxInfo.themeColor[num].clrValue;
            }
        }
        if (sColor == "black")
        {
            return "000000";
        }
        if (sColor == "bg1")
        {
            return "FFFFFF";
        }
        if (sColor == "tx1")
        {
            return "000000";
        }
        return result;
    }

    /// <summary>
    /// The color sources are tried in a fixed order: hex RGB, scheme color, percentage RGB, system
    /// color. baseColor must be a boxed uint, since unboxing any other boxed type throws
    /// InvalidCastException. The system-color branch writes the run color from LastColor and then
    /// still returns baseColor.
    /// </summary>
    internal static uint getSolidFillColor(DocxInfo docxInfo, SolidFill solidFill, ValueType baseColor)
    {
        if (solidFill.RgbColorModelHex != null)
        {
            return vb(solidFill.RgbColorModelHex, (uint)baseColor);
        }
        if (solidFill.SchemeColor != null)
        {
            SchemeColor schemeColor = solidFill.SchemeColor;
            return vc(docxInfo, schemeColor, (uint)baseColor);
        }
        if (solidFill.RgbColorModelPercentage != null)
        {
            return Xlsx::Module1.GetPercentageColor(solidFill.RgbColorModelPercentage);
        }
        if (solidFill.SystemColor != null)
        {
            SystemColor systemColor = solidFill.SystemColor;
            docxInfo.docxRunPr.color = HexToColor((string)systemColor.LastColor, 0u);
        }
        return (uint)baseColor;
    }

    internal static void readShapeGuides(OpenXmlElement element, DocxDrawing shapeDraw)
    {
        OpenXmlElement openXmlElement = element;
        if (openXmlElement != null)
        {
            do
            {
                int num2;
                if (openXmlElement as DocumentFormat.OpenXml.Drawing.ShapeGuide == null)
                {
                    num2 = 0;
                }
                else
                {
                    num2 = 1;
                }
                if (num2 != 0)
                {
                    DocumentFormat.OpenXml.Drawing.ShapeGuide shapeGuide = (DocumentFormat.OpenXml.Drawing.ShapeGuide)openXmlElement;
                    if (shapeGuide.Name.Value == "adj")
                    {
                        string[] array = SplitNonEmpty(shapeGuide.Formula.Value, " ");
                        if (array[0] == "val")
                        {
                            shapeDraw.adjustValue = Convert.ToDouble(array[1]);
                        }
                    }
                }
                openXmlElement = openXmlElement.NextSibling();
            }
            while (openXmlElement != null);
        }
    }

    /// <summary>
    /// Copies the character, paragraph and table layers of the bold and italic toggles, including
    /// their complex-script variants, so each layer can be resolved later on its own.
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
    /// Checks only the first Chart element and its first PlotArea. Returns 1 when that plot area
    /// has a RadarChart child and 0 in all other cases, including a missing chart or plot area.
    /// </summary>
    internal static int isRadarChart(ChartPart chartpart)
    {
        DocumentFormat.OpenXml.Drawing.Charts.Chart firstChild = chartpart.ChartSpace.GetFirstChild<DocumentFormat.OpenXml.Drawing.Charts.Chart>();
        if (firstChild != null)
        {
            PlotArea firstChild2 = firstChild.GetFirstChild<PlotArea>();
            if (firstChild2 != null && firstChild2.GetFirstChild<RadarChart>() != null)
            {
                return 1;
            }
        }
        return 0;
    }

    /// <summary>
    /// The element must be an a:graphic, or the cast throws. Without GraphicData the result is 1.
    /// Otherwise the first child of GraphicData goes to vk, and any result from vk other than 1 is
    /// passed back unchanged.
    /// </summary>
    internal static int readGraphic(DocxInfo docxInfo, OpenXmlElement element, DocxDrawing docxDrawing)
    {
        DocumentFormat.OpenXml.Drawing.Graphic graphic = (DocumentFormat.OpenXml.Drawing.Graphic)element;
        if (graphic.GraphicData != null)
        {
            OpenXmlElement firstChild = graphic.GraphicData.GetFirstChild<OpenXmlElement>();
            int num = vk(docxInfo, firstChild, docxDrawing);
            if (num != 1)
            {
                return num;
            }
        }
        return 1;
    }

    /// <summary>
    /// Records a drawing only while flags.isInfo is set, and returns 1 either way. nImageBehindDoc
    /// must equal the list's current length so that the new entry is the one addressed. The list is
    /// created on the first entry through the ref parameter. The method does not advance
    /// nImageBehindDoc, so the caller supplies the next index. A shape keeps its element; a picture
    /// keeps its picId.
    /// </summary>
    internal static int vs(DocxInfo docxInfo, ref List<DocxDrawing> imageBehindDoc, int nImageBehindDoc, DocxDrawing docxDrawing)
    {
        checked
        {
            if (docxInfo.flags.isInfo != 0)
            {
                if (nImageBehindDoc == 0)
                {
                    imageBehindDoc = new List<DocxDrawing>();
                }
                imageBehindDoc.Add(new DocxDrawing());
                ub(imageBehindDoc[nImageBehindDoc], docxDrawing);
                imageBehindDoc[nImageBehindDoc].bodyType = docxInfo.bodyType;
                imageBehindDoc[nImageBehindDoc].shapeInTable = docxInfo.flags.isTable;
                imageBehindDoc[nImageBehindDoc].currSection = docxInfo.curSectPr.secId;
                imageBehindDoc[nImageBehindDoc].parentElementsCount = docxInfo.elementCount;
                imageBehindDoc[nImageBehindDoc].paragraphChildIndex = docxInfo.docxPrgLinePr.currParagraphChildIndex;
                if (docxDrawing.bShape == 1)
                {
                    imageBehindDoc[nImageBehindDoc].shapeElement = docxDrawing.shapeElement;
                }
                else
                {
                    imageBehindDoc[nImageBehindDoc].picId = docxDrawing.picId;
                }
            }
            return 1;
        }
    }

    internal static int vu(DocxInfo docxInfo, double xPos, double yPos, double height, double width, int paragraphAnchor)
    {
        // A placeholder is appended first, so index wrapSquareCount exists for the append path
        // below; this assumes the list length equalled wrapSquareCount on entry.
        docxInfo.wrapSquareArray.Add(new DocxWindows.WrapSquareArea());
        int bAboveCurrent = 0;
        // A square is marked as above the current position only in a single-column section, when
        // its top is above controls.yPos, the current element comes after the page's first
        // element, and this is an info pass that is not recalculating from the beginning.
        if (yPos < docxInfo.controls.yPos && docxInfo.elementCount > docxInfo.pageBeginningInfo.elementCount && docxInfo.curSectPr.columns.count == 1)
        {
            DocxFlags flags = docxInfo.flags;
            if (flags.isInfo == 1 && flags.recalculatFromBeginning == 0)
            {
                bAboveCurrent = 1;
                flags.drawingAboveCurrent = 1;
            }
        }
        int i = 0;
        while (i < docxInfo.wrapSquareCount)
        {
            // Keeps the live squares ordered by xPos, then yPos. Example: with squares at xPos 10
            // and 50, a new one at 30 is inserted at index 1, while one at 60 reaches the append
            // path at index 2.
            if (docxInfo.wrapSquareArray[i].xPos > xPos || (docxInfo.wrapSquareArray[i].xPos == xPos && docxInfo.wrapSquareArray[i].yPos > yPos))
            {
                DocxWindows.WrapSquareArea item = new DocxWindows.WrapSquareArea
                {
                    xPos = xPos,
                    yPos = yPos,
                    height = height,
                    width = width,
                    parentNumber = docxInfo.elementCount,
                    bAboveCurrent = bAboveCurrent,
                    paragraphAnchor = paragraphAnchor,
                    childIndex = docxInfo.childElementsCount
                };
                docxInfo.wrapSquareArray.Insert(i, item);
                break;
            }
            i++;
        }
        // The append path fills the placeholder added above. Its geometry is read from
        // docxInfo.wrapSquare rather than from the parameters, and its context comes from the
        // current element and child counts.
        if (i == docxInfo.wrapSquareCount)
        {
            int wrapSquareCount2 = docxInfo.wrapSquareCount;
            DocxWindows.WrapSquare wrapSquare = docxInfo.wrapSquare;
            DocxWindows.WrapSquareArea wrapSquareArea = docxInfo.wrapSquareArray[wrapSquareCount2];
            wrapSquareArea.height = wrapSquare.height;
            DocxWindows.WrapSquare wrapSquare2 = docxInfo.wrapSquare;
            wrapSquareArea = docxInfo.wrapSquareArray[docxInfo.wrapSquareCount];
            wrapSquareArea.width = wrapSquare2.width;
            DocxWindows.WrapSquare wrapSquare3 = docxInfo.wrapSquare;
            wrapSquareArea = docxInfo.wrapSquareArray[docxInfo.wrapSquareCount];
            wrapSquareArea.xPos = wrapSquare3.xPos;
            DocxWindows.WrapSquare wrapSquare4 = docxInfo.wrapSquare;
            wrapSquareArea = docxInfo.wrapSquareArray[docxInfo.wrapSquareCount];
            wrapSquareArea.yPos = wrapSquare4.yPos;
            docxInfo.wrapSquareArray[docxInfo.wrapSquareCount].parentNumber = docxInfo.elementCount;
            docxInfo.wrapSquareArray[docxInfo.wrapSquareCount].bAboveCurrent = bAboveCurrent;
            docxInfo.wrapSquareArray[docxInfo.wrapSquareCount].paragraphAnchor = paragraphAnchor;
            docxInfo.wrapSquareArray[docxInfo.wrapSquareCount].childIndex = docxInfo.childElementsCount;
        }
        docxInfo.wrapSquareCount++;
        return 1;
    }

    /// <summary>
    /// Header squares go in a separate list that is created on first use. They are appended
    /// unordered and keep only geometry, with no parent, child or anchor data. Always returns 1.
    /// </summary>
    internal static int vv(DocxInfo docxInfo, double xPos, double yPos, double height, double width)
    {
        if (docxInfo.headerWrapSquareArray == null)
        {
            docxInfo.headerWrapSquareArray = new List<DocxWindows.WrapSquareArea>();
        }
        DocxWindows.WrapSquareArea item = new DocxWindows.WrapSquareArea
        {
            xPos = xPos,
            yPos = yPos,
            height = height,
            width = width
        };
        docxInfo.headerWrapSquareArray.Add(item);
        return 1;
    }
}
