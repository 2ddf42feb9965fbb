/*
 * Static layout helpers for a DOCX rendering engine built on the Open XML SDK. They copy and reset
 * table border and cell records, set defaults for table, drawing and paragraph-line state, and
 * compute positions, rectangles and line heights in pixels scaled by docxInfo.pageDPI.
 * calculateParagraphBorderType sorts runs of matching paragraph borders into TOP, MIDDLE and
 * BOTTOM entries. getRectDimension then waits for a BOTTOM entry and stretches its rectangle back
 * to the group's TOP through getPrevParagraphBorderIndex. drawDivBorders walks nested divs outward
 * through handleDivBorders and marks each one used, so later calls skip its top and bottom edges.
 * getStartingElement and skipUnwantedElements skip a count of elements while tracking section
 * breaks, and getParagraphHeight and getParagraphLineSpacing turn the spacing rule into a line
 * height.
 */
using System;
using DocumentFormat.OpenXml;
using DocumentFormat.OpenXml.Packaging;
using w = DocumentFormat.OpenXml.Wordprocessing;
using m = DocumentFormat.OpenXml.Math;
using wp = DocumentFormat.OpenXml.Drawing.Wordprocessing;
using a = DocumentFormat.OpenXml.Drawing;
using pic = DocumentFormat.OpenXml.Drawing.Pictures;
using DocumentFormat.OpenXml.Office2010.Word.DrawingCanvas;
using wpc = DocumentFormat.OpenXml.Office2010.Word.DrawingCanvas;
using wpg = DocumentFormat.OpenXml.Office2010.Word.DrawingGroup;
using wp14 = DocumentFormat.OpenXml.Office2010.Word.Drawing;
using wpg14 = DocumentFormat.OpenXml.Office2010.Word.DrawingGroup;
using System.Xml.Serialization;
using System.Windows.Documents;
using System.Windows.Media;
using System.Windows;


using DocxWindows;

    internal unsafe partial class Module1
    {
        /// <summary>
        /// Copies all five fields of one border side, including the haveBorder flag, from source to
        /// destination; sl calls it only for sides that carry a visible border.
        /// </summary>
        internal static void sk(DocxTableBorderValues docxTblBrdValDst, DocxTableBorderValues docxTblBrdValSrc)
        {
            docxTblBrdValDst.color = docxTblBrdValSrc.color;
            docxTblBrdValDst.size = docxTblBrdValSrc.size;
            docxTblBrdValDst.space = docxTblBrdValSrc.space;
            docxTblBrdValDst.value = docxTblBrdValSrc.value;
            docxTblBrdValDst.haveBorder = docxTblBrdValSrc.haveBorder;
        }
        /// <summary>
        /// Merges a source border set into a destination. haveBorders is copied as is, but each of
        /// the six sides is copied only when the source side has haveBorder true and a value other
        /// than None, so an unset source side leaves the destination side as it was. For example, a
        /// source with an unset top and a Single left changes only dst.left.
        /// </summary>
        internal static void sl(DocxTableBorder docxTblBrdDst, DocxTableBorder docxTblBrdSrc)
        {
            bool flag = true;
            docxTblBrdDst.haveBorders = docxTblBrdSrc.haveBorders;
            DocxTableBorderValues top = docxTblBrdSrc.top;
            if ((top.haveBorder == flag && top.value != w.BorderValues.None)) sk(docxTblBrdDst.top, top);

            DocxTableBorderValues left = docxTblBrdSrc.left;
            if ((left.haveBorder == flag && left.value != w.BorderValues.None)) sk(docxTblBrdDst.left, left);

            DocxTableBorderValues right = docxTblBrdSrc.right;
            if ((right.haveBorder == flag && right.value != w.BorderValues.None)) sk(docxTblBrdDst.right, right);

            DocxTableBorderValues bottom = docxTblBrdSrc.bottom;
            if ((bottom.haveBorder == flag && bottom.value != w.BorderValues.None)) sk(docxTblBrdDst.bottom, bottom);

            DocxTableBorderValues insideHor = docxTblBrdSrc.insideHor;
            if ((insideHor.haveBorder == flag && insideHor.value != w.BorderValues.None)) sk(docxTblBrdDst.insideHor, insideHor);

            DocxTableBorderValues insideVer = docxTblBrdSrc.insideVer;
            if ((insideVer.haveBorder == flag && insideVer.value != w.BorderValues.None)) sk(docxTblBrdDst.insideVer, insideVer);
        }
        /// <summary>
        /// Resets one side to the no-border state: flag false, numeric fields zero and value Nil.
        /// Because haveBorder is then false, sl never copies a side reset this way.
        /// </summary>
        internal static void sm(DocxTableBorderValues docxTblBrdVal)
        {
            docxTblBrdVal.haveBorder = false;
            docxTblBrdVal.color = 0;
            docxTblBrdVal.size = 0;
            docxTblBrdVal.space = 0;
            docxTblBrdVal.value = w.BorderValues.Nil;
        }
        /// <summary>
        /// Clears the whole border set, the haveBorders flag and all six sides, through sm.
        /// </summary>
        internal static void initDocxTableBorder(DocxTableBorder docxTblBrd)
        {
            docxTblBrd.haveBorders = false;
            sm(docxTblBrd.top);
            sm(docxTblBrd.left);
            sm(docxTblBrd.right);
            sm(docxTblBrd.bottom);
            sm(docxTblBrd.insideHor);
            sm(docxTblBrd.insideVer);
        }
        /// <summary>
        /// Sets the per-table defaults: the style id "noStyle", Autofit layout, a grid column array
        /// with room for 150 widths, and new conditional format objects for cell and row.
        /// resetDocxTblPr leaves all of these in place.
        /// </summary>
        internal static void initDocxTblPr(DocxTblPr docxTblPr)
        {
            docxTblPr.tblSyleID = "noStyle";
            docxTblPr.tableLayout = w.TableLayoutValues.Autofit;
            docxTblPr.gridColumn = new Double[150];
            docxTblPr.cell.cnfStyle = new DocxConditionalFormatStyle();
            docxTblPr.row.cnfStyle = new DocxConditionalFormatStyle();
        }
        /// <summary>
        /// Clears the counters and the current cell and row state: borders, left row alignment, top
        /// cell alignment, zero width and zero grid span. The gridColumn array's contents are not
        /// cleared; only gridColumnCount is set to zero.
        /// </summary>
        internal static void resetDocxTblPr(DocxTblPr docxTblPr)
        {
            docxTblPr.gridColumnCount = 0;
            docxTblPr.cellCount = 0;
            initDocxTableBorder(docxTblPr.cell.borders);
            docxTblPr.row.align = w.TableRowAlignmentValues.Left;
            docxTblPr.cell.align = w.TableVerticalAlignmentValues.Top;
            docxTblPr.cell.width = 0.0;
            docxTblPr.cell.gridSpan = 0;
            docxTblPr.cell.gridSpanIndex = 0;
        }
        /// <summary>
        /// Puts a drawing record into its default state. Text wraps on both sides, every distance,
        /// size and offset is zero, positions are relative to the margin, there is no picture id,
        /// and the crop rectangle is empty with cropped false.
        /// </summary>
        internal static void initDocxDrawing(DocxDrawing docxDrawing)
        {
            docxDrawing.anchorWrapText = wp.WrapTextValues.BothSides;
            docxDrawing.distBottom = 0.0;
            docxDrawing.distLeft = 0.0;
            docxDrawing.distRight = 0.0;
            docxDrawing.distTop = 0.0;
            docxDrawing.height = 0.0;
            docxDrawing.width = 0.0;
            docxDrawing.hPosType = wp.HorizontalRelativePositionValues.Margin;
            docxDrawing.vPosType = wp.VerticalRelativePositionValues.Margin;
            docxDrawing.picId = null;
            docxDrawing.x = 0.0;
            docxDrawing.xSimple = 0.0;
            docxDrawing.y = 0.0;
            docxDrawing.ySimple = 0.0;
            docxDrawing.cropped = false;
            docxDrawing.srcRect.bottom = 0;
            docxDrawing.srcRect.right = 0;
            docxDrawing.srcRect.left = 0;
            docxDrawing.srcRect.top = 0;
        }
        /// <summary>
        /// Copies the four cell margins from source to destination.
        /// </summary>
        internal static void sr(DocxCellMargin docxcellMarginDes, DocxCellMargin docxcellMarginSrc)
        {
            docxcellMarginDes.top = docxcellMarginSrc.top;
            docxcellMarginDes.left = docxcellMarginSrc.left;
            docxcellMarginDes.right = docxcellMarginSrc.right;
            docxcellMarginDes.bottom = docxcellMarginSrc.bottom;
        }
        /// <summary>
        /// Advances controls.xPos after an item is painted. For a numbered paragraph whose current
        /// numbering level is right-adjusted and Roman, the step is docxCurNum.firstWidth and the
        /// width argument is ignored. In every other case, including no current numbering, the step
        /// is width. For example, width 30 with firstWidth 40 moves xPos by 40 in the Roman case
        /// and by 30 otherwise.
        /// </summary>
        internal static void updatePaintInfoX(DocxInfo docxInfo, double width)
        {
            DocxControls controls;
            DocxNum docxCurNum = docxInfo.docxCurNum;
            if (docxCurNum != null)
            {
                if ((docxInfo.flags.isNum == 1) && (docxCurNum.bLvlAdjRight == 1) && (docxCurNum.isRoman == 1))
                {
                    controls = docxInfo.controls;
                    controls.xPos = docxCurNum.firstWidth + controls.xPos;
                }
                else
                {
                    controls = docxInfo.controls;
                    controls.xPos += width;
                }
            }
            else
            {
                controls = docxInfo.controls;
                controls.xPos += width;
            }
        }
        /// <summary>
        /// Returns the x where a line's text starts: the total left div margin plus the left
        /// indent. On the first line, indentType 1 adds firstLine and 2 subtracts hanging; other
        /// types and later lines get no change. Example: margin 10, left 50 and hanging 20 give 40
        /// on the first line and 60 after it.
        /// </summary>
        internal static double getXPosWithIndents(DocxInfo docxInfo, DocxPrgPr docxPrgPr)
        {
            double num;
            DocxPrIndentation indentation = docxPrgPr.indentation;
            num = docxInfo.docxPrgLinePr.dTotalLeftDivMargin + indentation.left;
            if (docxInfo.controls.isFirstLine != 0)
            {
                switch (indentation.indentType)
                {
                    case 1:
                        num += indentation.firstLine;
                        break;

                    case 2:
                        num -= indentation.hanging;
                        break;
                }
            }
            return num;
        }
        /// <summary>
        /// Walks back from currEle to the nearest TOP entry, which opens the group a BOTTOM entry
        /// closes. The walk stops at index 0 without testing that entry's type, and a currEle of 0
        /// or below comes back unchanged. Example: with TOP at 1, MIDDLE at 2 and BOTTOM at 3, a
        /// call with 3 returns 1.
        /// </summary>
        internal static int getPrevParagraphBorderIndex(DocxParagraphBorderList paragraphBorderList, int currEle)
        {
            int index = currEle;
            if (currEle > 0)
            {
                while (paragraphBorderList.prgBdrs[index].type != DocxParagraphBorderType.TOP)
                {
                    index--;
                    if (index < 1)
                    {
                        break;
                    }
                }
            }
            return index;
        }
        /// <summary>
        /// Fills rectDim with the rectangle a paragraph's borders are drawn around and returns 1.
        /// It returns 0 and leaves rectDim untouched while the current border entry has not yet
        /// reached the end of its group.
        /// </summary>
        internal static int getRectDimension(DocxInfo docxInfo, DocxPrgPr docxPrgPr, double xPos, double yPos, DocxParagraphBorderList paragraphBorderList, RectDimensions rectDim, int bDrawBorders)
        {
            bool flag = true;
            DocxPrIndentation indentation = docxPrgPr.indentation;
            double left = indentation.left;
            DocxPrgLinePrLinkList docxPrgLinePr = docxInfo.docxPrgLinePr;
            double dTotalLeftDivMargin = docxPrgLinePr.dTotalLeftDivMargin;
            // Start x is the left indent plus xPos plus the left div margin. Width is the
            // paragraph width less both div margins and both indents; for example, prgWidth 600,
            // div margins 10 and 10 and indents 40 and 20 give 520.
            double rectxPos = ((left + xPos) + dTotalLeftDivMargin);
            double num6 = yPos;
            double right = indentation.right;
            double prgWidth = docxPrgLinePr.prgWidth;
            double rectWidth = prgWidth - ((docxPrgLinePr.dTotalRightDivMargin) + ((dTotalLeftDivMargin + left) + right));
            // A hanging indent pulls the rectangle left by the hanging amount and widens it by the
            // same amount, so its right edge stays put.
            if (indentation.indentType == 2)
            {
                double hanging = indentation.hanging;
                rectxPos -= hanging;
                rectWidth += hanging;
            }
            // When textDirection is true, x is measured from xPos plus the right indent; the width
            // is not changed.
            if (docxPrgPr.textDirection == flag)
            {
                rectxPos = xPos + right;
            }
            DocxFlags flags = docxInfo.flags;
            // Inside a table the rectangle takes the full paragraph width and starts at
            // controls.xPrgPos plus xPos.
            if (flags.isTable == 1)
            {
                rectWidth = prgWidth;
                rectxPos = docxInfo.controls.xPrgPos + xPos;
            }
            // A text box sets x once more to controls.xPrgPos without xPos, overriding the table
            // case as well.
            if (flags.isTextBox == 1)
            {

                rectxPos = docxInfo.controls.xPrgPos;
            }
            double num8 = docxPrgLinePr.prgHeight;
            // For any rule other than Auto, the height is one line's height from getParagraphHeight: the current
            // line if set, otherwise the first line. With neither, prgHeight stays.
            if (!object.Equals(docxPrgPr.spacing.lineRule, w.LineSpacingRuleValues.Auto))
            {
                docxPrgLinePr = docxInfo.docxPrgLinePr;
                DocxPrgLinePr curr = docxPrgLinePr.curr;
                if (curr != null)
                {
                    num8 = getParagraphHeight(docxInfo, docxPrgPr, curr);
                }
                else
                {
                    DocxPrgLinePr first = docxPrgLinePr.first;
                    if (first != null)
                    {
                        num8 = getParagraphHeight(docxInfo, docxPrgPr, first);
                    }
                }
            }
            if (paragraphBorderList != null)
            {
                int currElement = paragraphBorderList.currElement;
                DocxPrgBdr[] prgBdrs = paragraphBorderList.prgBdrs;
                if (((prgBdrs[currElement].type != DocxParagraphBorderType.NONE) && (bDrawBorders == 1)))
                {
                    // The position is stored before any return, because a later BOTTOM entry reads
                    // it back from its TOP entry through getPrevParagraphBorderIndex.
                    int index = currElement;
                    prgBdrs[index].xPos = rectxPos;
                    paragraphBorderList.prgBdrs[index].yPos = yPos;
                    // A BOTTOM entry closes a group, so the rectangle starts at the x and y stored
                    // by its TOP entry. Its height runs from that y to this one, plus this line's
                    // height. Example: TOP at y 100, BOTTOM at y 160 and a line height of 20 give
                    // y 100 and height 80.
                    if (paragraphBorderList.prgBdrs[index].type == DocxParagraphBorderType.BOTTOM)
                    {
                        int num11 = getPrevParagraphBorderIndex(paragraphBorderList, index);
                        prgBdrs = paragraphBorderList.prgBdrs;
                        DocxPrgBdr bdr = prgBdrs[num11];
                        rectxPos = bdr.xPos;
                        double yPos2 = bdr.yPos;
                        num6 = yPos2;
                        num8 = (prgBdrs[index].yPos - yPos2) + num8;
                    }
                    else
                    {
                        // TOP and MIDDLE entries produce no rectangle yet; 0 tells the caller that
                        // rectDim was not filled.
                        return 0;
                    }
                }
            }
            DocxPrBorders prgBorders = docxPrgPr.prgBorders;
            DocxPrBorder left2 = prgBorders.left;
            // Border space is converted from points to pixels as space times pageDPI over 72, so 3
            // points at 96 DPI is 4 pixels. The left space moves x left without widening the
            // rectangle; the right space widens it.
            if (left2.haveBorder != 0)
            {
                rectxPos -= (left2.space * docxInfo.pageDPI) / 72;
            }
            DocxPrBorder right2 = prgBorders.right;
            if (right2.haveBorder != 0)
            {
                rectWidth += (right2.space * docxInfo.pageDPI) / 72;
            }
            rectDim.x = rectxPos;
            rectDim.y = num6;
            rectDim.width = rectWidth;
            rectDim.height = num8;
            return 1;
        }
        /// <summary>
        /// Draws one div's four borders. It returns -100 as soon as DrawBorderLine does, otherwise 1.
        /// </summary>
        internal static int handleDivBorders(DocxInfo docxInfo, DivProps divProp, double x1, double x2, double y1, double y2, double dLastSpacing)
        {
            double bdrSpace;
            double space;
            double y;
            double x;
            double pos;
            // The top edge is drawn only for a div that is neither used before nor first on the
            // page. It spans from x1 less the left border space to x2 plus the right border space,
            // at y1 minus divHeight plus dTopMarginAdded.
            DocxPrBorder topBdr = divProp.topBdr;
            if (((topBdr.haveBorder != 0) && divProp.bUsedBefore == 0 && divProp.bFirstElementInPage == 0))
            {
                bdrSpace = docxInfo.pageDPI;
                double num6 = x1 - (divProp.leftBdr.space * bdrSpace) / 72;
                y = (y1 - divProp.divHeight) + divProp.dTopMarginAdded;
                double num5 = ((divProp.rightBdr.space * bdrSpace) / 72 + x2);
                if (DrawBorderLine(docxInfo.engineDispatch, topBdr, num6, y, num5, y, docxInfo, BorderSide.Top) == -100)
                    return -100;

            }
            DocxPrBorder leftBdr = divProp.leftBdr;
            // The side line runs from the div top down to y2 plus the bottom border space less
            // dLastSpacing. For a div used before, the top margin is taken back out and
            // dLastSpacing is added back, so the line runs from the raw div top to y2 plus the
            // bottom space.
            if ((leftBdr.haveBorder != 0))
            {
                bdrSpace = docxInfo.pageDPI;
                x = x1 - (leftBdr.space * bdrSpace) / 72;
                space = divProp.dTopMarginAdded;
                pos = (y1 - divProp.divHeight) +  space;
                double num4 = (divProp.bottomBdr.space * bdrSpace) / 72 + y2 - dLastSpacing;
                if (divProp.bUsedBefore == 1)
                {
                    pos -= space;
                    num4 += dLastSpacing;
                }
                if (DrawBorderLine(docxInfo.engineDispatch, leftBdr, x, pos, x, num4, docxInfo, BorderSide.Left) == -100)
                    return -100;
            }
            DocxPrBorder rightBdr = divProp.rightBdr;
            // The right line mirrors the left one at x2 plus the right border space, with the same
            // used-before adjustment.
            if ((rightBdr.haveBorder != 0))
            {
                bdrSpace = docxInfo.pageDPI;
                double num3 = (rightBdr.space * bdrSpace) / 72 + x2;
                space = divProp.dTopMarginAdded;
                double num1 = (y1 - divProp.divHeight) + space;
                double num2 = (divProp.bottomBdr.space * bdrSpace) / 72 + y2 - dLastSpacing;
                if (divProp.bUsedBefore == 1)
                {
                    num1 -= space;
                    num2 += dLastSpacing;
                }
                if (DrawBorderLine(docxInfo.engineDispatch, rightBdr, num3, num1, num3, num2, docxInfo, BorderSide.Right) == -100)
                    return -100;
            }
            DocxPrBorder bottomBdr = divProp.bottomBdr;
            // The bottom edge needs an unused div and a bLastElement of 0 on docxInfo.curDivProps,
            // the shared current state, not on this divProp. It spans the same width as the top
            // edge, at y2 plus the bottom space less dLastSpacing.
            if (((bottomBdr.haveBorder != 0) && ((divProp.bUsedBefore == 0) && (docxInfo.curDivProps.bLastElement == 0))))
            {
                bdrSpace = docxInfo.pageDPI;
                double num8 = x1 - (divProp.leftBdr.space * bdrSpace) / 72;
                double num6 = (bottomBdr.space * bdrSpace) / 72 + y2 - dLastSpacing;
                double num7 = (divProp.rightBdr.space * bdrSpace) / 72 + x2;
                if (DrawBorderLine(docxInfo.engineDispatch, bottomBdr, num8, num6, num7, num6, docxInfo, BorderSide.Bottom) == -100)
                    return -100;
            }
            return 1;
        }
        /// <summary>
        /// Draws the borders of the current nested divs around a paragraph or table. It first finds
        /// the left x (num2) and the right edge (rightMargin) of the innermost box, then draws
        /// according to nextDivType. It returns -100 as soon as handleDivBorders does, otherwise 1.
        /// </summary>
        internal static int drawDivBorders(DocxInfo docxInfo, double dXPos, double dYPos, double dLastSpacing, DocxTableHeight docxTableHeight)
        {
            int i;
            double rightMargin;
            double num7 = dYPos;
            double num2;
            DocxFlags flags = docxInfo.flags;
            CurDivProps curDivProps;
            DocxSectCols columns;
            CurDivProps props2;
            // For a table, the margins come from docxTableHeight; otherwise they come from the
            // paragraph line state. When the table is wider than the column (bHasTableExceedWidth
            // 1), both branches set the right edge to dXPos plus dTableExtraWidth.
            if ((flags.isTable == 1) && (docxTableHeight != null))
            {
                double dTotalLeftDivMargin = docxTableHeight.dTotalLeftDivMargin;
                double num5 = dTotalLeftDivMargin + dXPos;
                num2 = num5;
                curDivProps = docxInfo.curDivProps;
                if (curDivProps.bHasTableExceedWidth == 1)
                {
                    rightMargin = curDivProps.dTableExtraWidth + dXPos;
                }
                else
                {
                    // The right edge is the larger of two values: the table's own right edge
                    // (width plus left x plus indentation), or the last section column's width
                    // less both div margins, counted from the left x. Example: left x 50, table
                    // width 700, indentation 0 and column room 600 give 750 against 650, so the
                    // border follows the table.
                    double num3 = ((docxTableHeight.tableWidth + num5) + docxTableHeight.dTableIndentation);
                    columns = docxInfo.curSectPr.columns;
                    double num4 = columns.col[columns.count - 1].width - (docxTableHeight.dTotalRightDivMargin + dTotalLeftDivMargin);
                    if (num3 > num4 + num2)
                    {
                        rightMargin = num3;
                    }
                    else
                    {
                        rightMargin = num4 + num2;
                    }
                }
            }
            else
            {
                DocxPrgLinePrLinkList docxPrgLinePr = docxInfo.docxPrgLinePr;
                double dTotalLeftDivMargin = docxPrgLinePr.dTotalLeftDivMargin;
                num2 = dTotalLeftDivMargin + dXPos;
                curDivProps = docxInfo.curDivProps;
                if (curDivProps.bHasTableExceedWidth == 1)
                {
                    rightMargin = curDivProps.dTableExtraWidth + dXPos;
                }
                else
                {
                    columns = docxInfo.curSectPr.columns;
                    // Outside a table the right edge is the last column's width less both div
                    // margins, counted from the left x. Both branches read col[count - 1], so
                    // columns.count must be at least 1.
                    rightMargin = (columns.col[columns.count - 1].width - (docxPrgLinePr.dTotalRightDivMargin + dTotalLeftDivMargin)) + num2;
                }
            }
            int nextDivType = curDivProps.nextDivType;
            // Type 0 draws every div in the list, from the last entry, drawn with the smallest
            // box, back to the first. The top y stays dYPos on each pass, while the left x, right
            // edge and bottom y move outward for the next entry.
            if (nextDivType == 0)
            {
                for (i = curDivProps.divProps.Count - 1; i >= 0; i--)
                {
                    if (handleDivBorders(docxInfo, docxInfo.curDivProps.divProps[i], num2, rightMargin, dYPos, num7, dLastSpacing) == -100)
                    {
                        return -100;
                    }
                    // The next entry's box is widened by this div's left and right margins. The
                    // right edge stays fixed when the table is wider than the column.
                    num2 -= docxInfo.curDivProps.divProps[i].leftMargin;
                    props2 = docxInfo.curDivProps;
                    if (props2.bHasTableExceedWidth == 0)
                    {
                        rightMargin += docxInfo.curDivProps.divProps[i].rightMargin;
                    }
                    // The bottom y for the next entry grows by this div's bottomBdr.space value.
                    num7 =  docxInfo.curDivProps.divProps[i].bottomBdr.space + num7;
                    // Marking the div as used makes later calls to handleDivBorders skip its top and bottom
                    // borders and start its side lines at the div top without the added top
                    // margin.
                    docxInfo.curDivProps.divProps[i].bUsedBefore = 1;
                }
            }
            // Type 3 draws only the last div in the list, passing dYPos as y2 as well, and then
            // marks it used. Any nextDivType other than 0 or 3 draws nothing and returns 1.
            if (nextDivType == 3)
            {
                if (handleDivBorders(docxInfo, docxInfo.curDivProps.divProps[curDivProps.divProps.Count - 1], num2, rightMargin, dYPos, dYPos, dLastSpacing) == -100)
                    return -100;

                docxInfo.curDivProps.divProps[docxInfo.curDivProps.divProps.Count - 1].bUsedBefore = 1;
            }
            return 1;
        }
        /// <summary>
        /// Returns the offset of cell content from the row top. Bottom alignment gives the row
        /// height less the content and both margins; center gives half the free space less the top
        /// margin; top and every other value give 0. Example: row 100, content 40 and margins 5 and
        /// 5 give 50 for bottom and 25 for center.
        /// </summary>
        internal static double getRowVerticalAlignment(w.TableVerticalAlignmentValues align, double rowHeight, double cellContentHeight, double dTopMargin, double dBottomMargin)
        {
            double num;
            switch (align)
            {
                case w.TableVerticalAlignmentValues.Bottom:
                    num = (rowHeight - cellContentHeight) - (dTopMargin + dBottomMargin);
                    break;

                case w.TableVerticalAlignmentValues.Center:
                    num = ((rowHeight - cellContentHeight) * 0.5) - dTopMargin;
                    break;

                default:
                    num = 0.0;
                    break;
            }
            return num;
        }
        /// <summary>
        /// Finds the body element where layout starts and sets docxInfo.curSectPr to its section. A
        /// resume element passed together with its section is used as is. Otherwise the first
        /// firstElement body children are skipped, and the section advances once for each sectPr
        /// found along the way.
        /// </summary>
        internal static OpenXmlElement getStartingElement(DocxInfo docxInfo, int firstElement, OpenXmlElement firstElementToStart, DocxSectPr curSection)
        {
            if (firstElementToStart != null && curSection != null)
            {
                docxInfo.curSectPr = curSection;
                return firstElementToStart;
            }
            w.Body body = docxInfo.doc.Body;
            // Counting restarts from the first body child and the first section in the list.
            OpenXmlElement element = body.GetFirstChild<OpenXmlElement>();
            docxInfo.curSectPr = docxInfo.sectPrList.first;
            // Returns null if the body runs out during the skip, and also when the body has
            // exactly firstElement children. A firstElement of 0 or less returns the first child.
            for (int i = 0; i < firstElement; i++)
            {
                if (element == null)
                {
                    return null;
                }
                // Only the properties of a direct body paragraph and, below, of paragraphs in a
                // block content control are searched. A sectPr anywhere else in a skipped child,
                // such as inside a table, does not move the section.
                if (element is w.Paragraph)
                {
                    OpenXmlElement element2 = element.GetFirstChild<OpenXmlElement>();
                    while (element2 != null)
                    {
                        if (element2 is w.ParagraphProperties)
                        {
                            OpenXmlElement element3 = element2.GetFirstChild<OpenXmlElement>();
                            while (element3 != null)
                            {
                                if (element3 is w.SectionProperties)
                                {
                                    // Each sectPr moves to the next section; once the list ends,
                                    // curSectPr stays on the last one.
                                    DocxSectPr next = docxInfo.curSectPr.next;
                                    if (next != null)
                                    {
                                        docxInfo.curSectPr = next;
                                    }
                                }
                                element3 = element3.NextSibling();
                            }
                        }
                        element2 = element2.NextSibling();
                    }
                }
                else if (element is w.SdtBlock)
                {
                    // Inside a block content control, only paragraphs sitting directly in its
                    // content block are searched, under the same rule.
                    OpenXmlElement element4 = element.GetFirstChild<OpenXmlElement>();
                    if (element4 != null)
                    {
                        do
                        {
                            if (element4 is w.SdtContentBlock)
                            {
                                OpenXmlElement element5 = element4.GetFirstChild<OpenXmlElement>();
                                if (element5 != null)
                                {
                                    do
                                    {
                                        if (element5 is w.Paragraph)
                                        {
                                            OpenXmlElement element6 = element5.GetFirstChild<OpenXmlElement>();
                                            if (element6 != null)
                                            {
                                                do
                                                {
                                                    if (element6 is w.ParagraphProperties)
                                                    {
                                                        OpenXmlElement element7 = element6.GetFirstChild<OpenXmlElement>();
                                                        if (element7 != null)
                                                        {
                                                            do
                                                            {
                                                                if (element7 is w.SectionProperties)
                                                                {
                                                                    DocxSectPr docxSectPr = docxInfo.curSectPr.next;
                                                                    if (docxSectPr != null)
                                                                    {
                                                                        docxInfo.curSectPr = docxSectPr;
                                                                    }
                                                                }
                                                                element7 = element7.NextSibling();
                                                            }
                                                            while (element7 != null);
                                                        }
                                                    }
                                                    element6 = element6.NextSibling();
                                                }
                                                while (element6 != null);
                                            }
                                        }
                                        element5 = element5.NextSibling();
                                    }
                                    while (element5 != null);
                                }
                            }
                            element4 = element4.NextSibling();
                        }
                        while (element4 != null);
                    }
                }
                element = element.NextSibling();
            }
            return element;
        }
        /// <summary>
        /// Moves forward firstElement siblings from element and returns where it stops, or null if
        /// the siblings run out. It does not change curSectPr. When a skipped element is paragraph
        /// properties holding a sectPr, it sets flags.getNextSectPr to 1. The flag is set, not
        /// counted, so two such elements still leave 1.
        /// </summary>
        internal static OpenXmlElement skipUnwantedElements(DocxInfo docxInfo, OpenXmlElement element, int firstElement)
        {
            for (int i = 0; i < firstElement; i++)
            {
                if (element == null)
                {
                    return null;
                }
                if (element.Parent is w.Paragraph && element is w.ParagraphProperties)
                {
                    OpenXmlElement element2 = element.GetFirstChild<OpenXmlElement>();
                    while (element2 != null)
                    {
                        if (element2 is w.SectionProperties)
                        {
                            docxInfo.flags.getNextSectPr = 1;
                        }
                        element2 = element2.NextSibling();
                    }
                }
                element = element.NextSibling();
            }
            return element;
        }
        /// <summary>
        /// Prepares the line state for a new paragraph. The source's current style, spacing after
        /// and contextual spacing become the previous-paragraph values, or are cleared when the
        /// source is null. Everything else restarts empty, with prgWidth set to logicalWidth.
        /// </summary>
        internal static void initDocxPrgLinePr(DocxPrgLinePrLinkList docxPrgLinePrDes, DocxPrgLinePrLinkList docxPrgLinePrSrc, double logicalWidth)
        {
            if (docxPrgLinePrSrc != null)
            {
                // These values are read before the curr fields are reset below, so the same list
                // can be passed as both destination and source.
                docxPrgLinePrDes.prevPrgStyle = docxPrgLinePrSrc.currPrgStyle;
                docxPrgLinePrDes.prevPrgSpacingAfter = docxPrgLinePrSrc.currPrgSpacingAfter;
                docxPrgLinePrDes.prevPrgContextualSpacing = docxPrgLinePrSrc.currPrgContextualSpacing;
            }
            else
            {
                docxPrgLinePrDes.prevPrgStyle = null;
                docxPrgLinePrDes.prevPrgSpacingAfter = 0.0;
                docxPrgLinePrDes.prevPrgContextualSpacing = false;
            }
            // currPrgStyle is not among the fields reset here.
            docxPrgLinePrDes.prgWidth = logicalWidth;
            docxPrgLinePrDes.first = null;
            docxPrgLinePrDes.last = null;
            docxPrgLinePrDes.nextIndex = 0;
            docxPrgLinePrDes.linesCount = 0;
            docxPrgLinePrDes.prgHeight = 0.0;
            docxPrgLinePrDes.currPrgSpacingAfter = 0.0;
            docxPrgLinePrDes.currPrgSpacingBefore = 0.0;
            docxPrgLinePrDes.currPrgContextualSpacing = false;
            docxPrgLinePrDes.currPrgChildCount = 0;
            docxPrgLinePrDes.paragraphBreakBefore = 0;
            docxPrgLinePrDes.footNoteCount = 0;
            docxPrgLinePrDes.docxFootNotes = null;
            docxPrgLinePrDes.totalFootnotesHeight = 0.0;
            docxPrgLinePrDes.isListParagraph = 0;
            docxPrgLinePrDes.bDontLoadPrg = 0;
            docxPrgLinePrDes.maxWordWidth = 0.0;
            docxPrgLinePrDes.WrapImageHeight = 0.0;
            docxPrgLinePrDes.paragraphInTableHaveWrapImage = 0;
            docxPrgLinePrDes.paragraphInTableHaveWrapTopBottomImage = 0;
            docxPrgLinePrDes.decimalWidthToSub = 0.0;
            docxPrgLinePrDes.dTotalTopDivMargin = 0.0;
            docxPrgLinePrDes.dTotalBottomDivMargin = 0.0;
            docxPrgLinePrDes.dTotalLeftDivMargin = 0.0;
            docxPrgLinePrDes.dTotalRightDivMargin = 0.0;
            docxPrgLinePrDes.bInDiv = 0;
            docxPrgLinePrDes.bIsMathParagraph = 0;
            docxPrgLinePrDes.dMathParagraphHeight = 0.0;
            docxPrgLinePrDes.currParagraphChildIndex = 0;
            docxPrgLinePrDes.deleteTagInRpr = 0;
            docxPrgLinePrDes.totalTextWidth = 0.0;
            docxPrgLinePrDes.bWrappedParagraph = 0;
            docxPrgLinePrDes.bHaveWrapAfterText = 0;
            docxPrgLinePrDes.bDontAddInlineElements = 0;
            docxPrgLinePrDes.firstPrgLineChildIndex = 0;
            docxPrgLinePrDes.lastPrgLineChildIndex = 0;
        }
        /// <summary>
        /// Same rules as getParagraphHeight without the raised and lowered text adjustment. It returns only the
        /// added height and changes nothing on the line.
        /// </summary>
        internal static double getParagraphLineSpacing(DocxInfo docxInfo, DocxPrgPr docxPrgPr, DocxPrgLinePr docxPrgLinePr)
        {
            double lineHeight = docxPrgLinePr.lineHeight;
            double num;
            // Under Auto, line counts in 240ths of a line, so the added height is textHeight times
            // line/240 minus textHeight; 360 with textHeight 20 adds 10. A negative line is used
            // as its absolute value, and 0 adds nothing.
            if (object.Equals(docxPrgPr.spacing.lineRule, w.LineSpacingRuleValues.Auto))
            {
                int num3 = docxPrgPr.spacing.line;
                if (num3 != 0)
                {
                    if (num3 < 0)
                    {
                        num3 = -num3;
                    }
                    double textHeight = docxPrgLinePr.textHeight;
                    lineHeight = ((((num3 / 240d) * textHeight) - textHeight) + lineHeight);
                }
            }
            else
            {
                // For the other rules, line is in twentieths of a point: line/10*0.5 gives points
                // and /72*pageDPI gives pixels, so 240 at 96 DPI is 16.
                DocxPrSpacing spacing = docxPrgPr.spacing;
                num = spacing.line / 10d * 0.5 / 72d * docxInfo.pageDPI;
                // Exact replaces the height with that value even when it is smaller; any other
                // non-Auto rule acts as a minimum.
                if (object.Equals(spacing.lineRule, w.LineSpacingRuleValues.Exact))
                {
                    lineHeight = num;
                }
                else if (docxPrgLinePr.bHasExtraBorderHeight == 1)
                {
                    // When the line has extra border height, the minimum is compared with the
                    // height before borders, and only the shortfall is added to the full height.
                    // Example: 12 before borders, 4 of border and a minimum of 16 give 20.
                    double dLineHeightBeforeBorders = docxPrgLinePr.dLineHeightBeforeBorders;
                    if (dLineHeightBeforeBorders < num)
                    {
                        lineHeight = docxPrgLinePr.lineHeight + (num - dLineHeightBeforeBorders);
                    }
                }
                else if (lineHeight < num)
                {
                    lineHeight = num;
                }
            }
            // The result is a difference. A minimum of 16 against a line height of 12 returns 4,
            // and an Exact value below the line height returns a negative number.
            return (lineHeight - docxPrgLinePr.lineHeight);
        }
        /// <summary>
        /// Returns the full height of one line under the paragraph spacing rule. Under Auto it also
        /// makes room for raised and lowered runs and stores the added height in lineSpacing; the
        /// other rules leave lineSpacing untouched.
        /// </summary>
        internal static double getParagraphHeight(DocxInfo docxInfo, DocxPrgPr docxPrgPr, DocxPrgLinePr docxPrgLinePr)
        {
            double lineHeight = docxPrgLinePr.lineHeight;
            double num;
            if (object.Equals(docxPrgPr.spacing.lineRule, w.LineSpacingRuleValues.Auto))
            {
                double num2 = 0.0;
                double dMaxRaisePosition = docxPrgLinePr.dMaxRaisePosition;
                double lineAscent = docxPrgLinePr.lineAscent;
                // Raised text that goes above the line ascent adds the excess, unless the line
                // holds an inline object that already made it taller than its text. Example:
                // ascent 15 and a raise of 18 add 3.
                if (dMaxRaisePosition > lineAscent)
                {
                    if ((docxPrgLinePr.bContainInlineObject != 1) || (docxPrgLinePr.lineHeight <= docxPrgLinePr.textHeight))
                    {
                        num2 = dMaxRaisePosition - lineAscent;
                    }
                }
                double dMaxLowerPosition = docxPrgLinePr.dMaxLowerPosition;
                double lineDescent = docxPrgLinePr.lineDescent;
                double dMaxLowerPositionDescent;
                // Lowered text below the line descent adds the excess only in two cases: the
                // lowered run's own descent is smaller than the line descent, or it equals the
                // line descent and the descent of unpositioned text.
                if (dMaxLowerPosition > lineDescent)
                {
                    dMaxLowerPositionDescent = docxPrgLinePr.dMaxLowerPositionDescent;
                    if ((dMaxLowerPositionDescent < lineDescent) || ((dMaxLowerPositionDescent == lineDescent) && (docxPrgLinePr.dNonPositionDescent == dMaxLowerPositionDescent)))
                    {
                        num2 = dMaxLowerPosition - lineDescent + num2;
                    }
                }
                int num6 = docxPrgPr.spacing.line;
                if (num6 != 0)
                {
                    if (num6 < 0)
                    {
                        num6 = -num6;
                    }
                    dMaxLowerPositionDescent = docxPrgLinePr.textHeight;
                    // This applies the same 240ths scaling as getParagraphLineSpacing, before the
                    // raise and lower extra is added.
                    lineHeight = ((((num6 / 240d) * dMaxLowerPositionDescent) - dMaxLowerPositionDescent) + lineHeight);
                }
                lineHeight = num2 + lineHeight;
                // lineSpacing holds the spacing change plus the raise and lower extra, measured as
                // the difference from the stored lineHeight.
                docxPrgLinePr.lineSpacing = lineHeight - docxPrgLinePr.lineHeight;
            }
            else
            {
                // The non-Auto rules follow getParagraphLineSpacing, but this returns the height
                // itself rather than the difference.
                DocxPrSpacing spacing = docxPrgPr.spacing;
                num = spacing.line / 10d * 0.5 / 72d * docxInfo.pageDPI;
                if (object.Equals(spacing.lineRule, w.LineSpacingRuleValues.Exact))
                {
                    lineHeight = num;
                }
                else if (docxPrgLinePr.bHasExtraBorderHeight == 1)
                {
                    double dLineHeightBeforeBorders = docxPrgLinePr.dLineHeightBeforeBorders;
                    if (dLineHeightBeforeBorders < num)
                    {
                        lineHeight = docxPrgLinePr.lineHeight + (num - dLineHeightBeforeBorders);
                    }
                }
                else if (lineHeight < num)
                {
                    lineHeight = num;
                }
            }
            return lineHeight;
        }
        /// <summary>
        /// Two border sides match when their color, width and type match; the space value is not
        /// compared.
        /// </summary>
        internal static int isBorderEqual(DocxPrBorder boder1, DocxPrBorder boder2)
        {
            if (boder1.color == boder2.color && boder1.width == boder2.width && boder1.type == boder2.type)
                return 1;

            return 0;
        }
        /// <summary>
        /// Links entry count with the entry before it when all four sides match. A previous NONE
        /// becomes TOP, any other previous type becomes MIDDLE, and the new entry becomes BOTTOM.
        /// Starting from NONE entries, three matching paragraphs become TOP, BOTTOM after count 1,
        /// then TOP, MIDDLE, BOTTOM after count 2. If any side differs, neither entry changes.
        /// count must be at least 1, and the method returns 1 in every case.
        /// </summary>
        internal static int calculateParagraphBorderType(DocxPrgBdr[] prgBdrs, int count)
        {
            int index = (count - 1);
            if ((((isBorderEqual(prgBdrs[index].bdr.bottom, prgBdrs[count].bdr.bottom) != 0) && (isBorderEqual(prgBdrs[index].bdr.right, prgBdrs[count].bdr.right) != 0)) && (isBorderEqual(prgBdrs[index].bdr.left, prgBdrs[count].bdr.left) != 0)) && (isBorderEqual(prgBdrs[index].bdr.top, prgBdrs[count].bdr.top) != 0))
            {
                DocxPrgBdr bdr = prgBdrs[index];
                if (bdr.type == DocxParagraphBorderType.NONE)
                {
                    bdr.type = DocxParagraphBorderType.TOP;
                    prgBdrs[count].type = DocxParagraphBorderType.BOTTOM;
                }
                else
                {
                    bdr.type = DocxParagraphBorderType.MIDDLE;
                    prgBdrs[count].type = DocxParagraphBorderType.BOTTOM;
                }
            }
            return 1;
        }
    }
