/*
 * Helpers for a DOCX layout engine that reset table, drawing and paragraph-line records, compute
 * line heights and line spacing, and work out the rectangles and line segments for paragraph
 * borders and nested div borders. Div and border segments go to _engineJob; a -100 result from it
 * is passed straight back up as the return value. They share state through DocxInfo:
 * controls.xPos, docxPrgLinePr margins and heights, curSectPr and curDivProps. Paragraph-border
 * entries get their Begin/BeginMiddle/End types in calculateParagraphBorderType, and
 * getRectDimension and getPrevParagraphBorderIndex read those types to merge adjacent bordered
 * paragraphs into one box. getStartingElement and skipUnwantedElements move to the body element
 * where rendering starts and keep section tracking in step.
 */
using DocumentFormat.OpenXml;
using DocumentFormat.OpenXml.Drawing.Wordprocessing;
using DocumentFormat.OpenXml.Wordprocessing;
using DocxWindows;
internal static partial class Module1
{
    /// <summary>
    /// Clears haveBorders and resets all six sides (four outer plus inside horizontal and vertical)
    /// through initDocxBorder, so a table reused for the next layout starts with no borders.
    /// </summary>
    internal static void initDocxTableBorder(DocxTableBorder docxTblBrd)
    {
        docxTblBrd.haveBorders = false;
        initDocxBorder(docxTblBrd.top);
        initDocxBorder(docxTblBrd.left);
        initDocxBorder(docxTblBrd.right);
        initDocxBorder(docxTblBrd.bottom);
        initDocxBorder(docxTblBrd.insideHor);
        initDocxBorder(docxTblBrd.insideVer);
        return;
    }
    /// <summary>
    /// Sets the defaults for a table description and allocates its per-table storage: a fresh
    /// 150-slot gridColumn array and new conditional-format objects for the cell and the row.
    /// resetDocxTblPr, by contrast, only zeroes counters and keeps these allocations.
    /// </summary>
    internal static void initDocxTblPr(DocxTblPr docxTblPr)
    {
        docxTblPr.tblSyleID = "noStyle";
        docxTblPr.tableLayout = TableLayoutValues.Autofit;
        // The capacity is fixed at 150. resetDocxTblPr does not clear the slots; it only sets
        // gridColumnCount back to 0.
        docxTblPr.gridColumn = new double[150];
        docxTblPr.cell.cnfStyle = new DocxConditionalFormatStyle();
        docxTblPr.row.cnfStyle = new DocxConditionalFormatStyle();
        return;
    }
    /// <summary>
    /// Resets the per-table counters and the cell and row formatting: no grid columns or cells,
    /// default borders, left row alignment, top cell alignment, and zero width and span. It does
    /// not reallocate gridColumn or cnfStyle, so the objects made by initDocxTblPr stay in place.
    /// </summary>
    internal static void resetDocxTblPr(DocxTblPr docxTblPr)
    {
        docxTblPr.gridColumnCount = 0;
        docxTblPr.cellCount = 0;
        initDocxTableBorder(docxTblPr.cell.borders);
        docxTblPr.row.align = TableRowAlignmentValues.Left;
        docxTblPr.cell.align = TableVerticalAlignmentValues.Top;
        docxTblPr.cell.width = 0;
        docxTblPr.cell.gridSpan = 0;
        docxTblPr.cell.gridSpanIndex = 0;
        return;
    }
    /// <summary>
    /// Resets a drawing's placement: wrapping on both sides, horizontal and vertical positions
    /// relative to the margin, zero offsets, distances and size, no picture id, and cropping off
    /// with a zero source rectangle.
    /// </summary>
    internal static void initDocxDrawing(DocxDrawing docxDrawing)
    {
        docxDrawing.anchorWrapText = WrapTextValues.BothSides;
        docxDrawing.distBottom = 0;
        docxDrawing.distLeft = 0;
        docxDrawing.distRight = 0;
        docxDrawing.distTop = 0;
        docxDrawing.height = 0;
        docxDrawing.width = 0;
        docxDrawing.hPosType = HorizontalRelativePositionValues.Margin;
        docxDrawing.vPosType = VerticalRelativePositionValues.Margin;
        docxDrawing.picId = null;
        docxDrawing.x = 0;
        docxDrawing.xSimple = 0;
        docxDrawing.y = 0;
        docxDrawing.ySimple = 0;
        docxDrawing.cropped = false;
        docxDrawing.srcRect.bottom = 0;
        docxDrawing.srcRect.right = 0;
        docxDrawing.srcRect.left = 0;
        docxDrawing.srcRect.top = 0;
        return;
    }
    /// <summary>
    /// Copies the four side values from the source into a destination that already exists. Later
    /// writes to the destination's fields do not touch the source's fields.
    /// </summary>
    internal static void memcpy(DocxCellMargin docxcellMarginDes, DocxCellMargin docxcellMarginSrc)
    {
        docxcellMarginDes.top = docxcellMarginSrc.top;
        docxcellMarginDes.left = docxcellMarginSrc.left;
        docxcellMarginDes.right = docxcellMarginSrc.right;
        docxcellMarginDes.bottom = docxcellMarginSrc.bottom;
        return;
    }
    /// <summary>
    /// Moves the current horizontal pen position in docxInfo.controls forward after a piece has
    /// been placed.
    /// </summary>
    internal static void updatePaintInfoX(DocxInfo docxInfo, double width)
    {
        DocxNum docxNum = null;
        DocxControls _controls;

        docxNum = docxInfo.docxCurNum;
        if (docxNum != null)
        {
            // For a numbering paragraph whose current list level is right-adjusted and Roman, the
            // step is the level's firstWidth instead of the given width. Example: xPos 100,
            // firstWidth 30, width 12 gives 130 instead of 112.
            if (docxInfo.flags.isNum == 1 && docxNum.bLvlAdjRight == 1 && docxNum.isRoman == 1)
            {
                _controls = docxInfo.controls;
                _controls.xPos = docxNum.firstWidth + _controls.xPos;
            }
            else
            {
                _controls = docxInfo.controls;
                _controls.xPos += width;
            }
        }
        else
        {
            _controls = docxInfo.controls;
            _controls.xPos += width;
        }

        return;
    }
    /// <summary>
    /// Counts how often charToCount occurs in the first len characters at pszText, and returns 0
    /// when len is 0 or negative. The char and the sbyte are compared as ints, so a negative
    /// charToCount never matches. The caller must make sure len characters can be read.
    /// </summary>
    internal static unsafe int countFirstLetter(char* pszText, int len, sbyte charToCount)
    {
        int counter;
        int count = 0;
        counter = 0;
        if (0 < len)
        {
            do
            {
                if (pszText[counter] == charToCount)
                {
                    count += 1;
                }

                counter += 1;
            } while (counter < len);
        }

        return count;
    }
    /// <summary>
    /// Gives the line's starting x: the total left div margin plus the left indent. On the first
    /// line, indentType 1 adds firstLine and indentType 2 subtracts hanging; any other type adds
    /// nothing. Example: div margin 20, left 50, hanging 15 gives 55 on the first line and 70 on
    /// the later lines.
    /// </summary>
    internal static double getXPosWithIndents(DocxInfo docxInfo, DocxPrgPr docxPrgPr)
    {
        double xPos;
        DocxPrIndentation docxIndentation = docxPrgPr.indentation;
        xPos = docxInfo.docxPrgLinePr.dTotalLeftDivMargin + docxIndentation.left;
        if (docxInfo.controls.isFirstLine != 0)
        {
            switch (docxIndentation.indentType)
            {
                case 1:
                    {
                        xPos += docxIndentation.firstLine;
                        break;
                    }

                case 2:
                    {
                        xPos -= docxIndentation.hanging;
                        break;
                    }
            }
        }

        return xPos;
    }
    /// <summary>
    /// Walks backwards from currEle until it finds an entry of type Begin or reaches index 0, and
    /// returns that index. The entry at currEle is tested first, so a Begin at currEle returns
    /// itself. Example: types Begin, BeginMiddle, End with currEle 2 returns 0.
    /// </summary>
    internal static int getPrevParagraphBorderIndex(DocxParagraphBorderList paragraphBorderList, int currEle)
    {
        int prevIndex = currEle;
        if (currEle > 0)
        {
            while (paragraphBorderList.prgBdrs[prevIndex].type != DocxParagraphBorderType.Begin)
            {
                prevIndex -= 1;
                if (prevIndex <= 0)
                {
                    break;
                }
            }
        }

        return prevIndex;
    }
    /// <summary>
    /// Fills rectDim with the border box of a paragraph: x is its left edge, y its top, width the
    /// space available to it, and height its height. Returns 0, leaving rectDim untouched, when the
    /// current border entry only opens or continues a merged group. Otherwise it returns 1.
    /// </summary>
    internal static int getRectDimension(DocxInfo docxInfo, DocxPrgPr docxPrgPr, double xPos, double yPos, DocxParagraphBorderList paragraphBorderList, RectDimensions rectDim, int bDrawBorders)
    {
        int getRectDimension = 1;
        int index;
        double width, x, newXPos, newYPos, height, spacing, right;
        DocxPrIndentation docxIndentation = docxPrgPr.indentation;
        DocxPrgLinePrLinkList docxPrgLinePrList = docxInfo.docxPrgLinePr;

        // Left edge = left indent + xPos + left div margin.
        width = docxIndentation.left + xPos + docxPrgLinePrList.dTotalLeftDivMargin;
        newYPos = yPos;
        right = docxIndentation.right;
        x = docxPrgLinePrList.prgWidth;

        // Available width = prgWidth minus both div margins and both indents. Example: prgWidth
        // 600, div margins 10 and 10, indents 40 and 20 give 520.
        newXPos = x - (docxPrgLinePrList.dTotalRightDivMargin + (docxPrgLinePrList.dTotalLeftDivMargin + docxIndentation.left + right));
        // With a hanging indent the first line starts further left, so the box moves left by the
        // hanging amount and widens by the same amount to keep its right side in place.
        if (docxIndentation.indentType == 2)
        {
            spacing = docxIndentation.hanging;

            width -= spacing;
            newXPos += spacing;
        }

        // When textDirection is set, the left edge is taken from the right indent instead, which
        // replaces the value worked out above.
        if (docxPrgPr.textDirection)
        {
            width = right + xPos;
        }

        // Inside a table the box takes the full prgWidth and starts at the paragraph's x in
        // controls. The text-box test comes next, so its left edge wins when both flags are set.
        if (docxInfo.flags.isTable == 1)
        {
            newXPos = x;

            width = docxInfo.controls.xPrgPos + xPos;
        }

        if (docxInfo.flags.isTextBox == 1)
        {
            width = docxInfo.controls.xPrgPos;
        }

        height = docxPrgLinePrList.prgHeight;
        // With any line rule other than Auto, the height is recomputed from the current line, or
        // else the first line, through getParagraphHeight. If neither line exists, prgHeight is
        // kept.
        if (!Equals(docxPrgPr.spacing.lineRule, LineSpacingRuleValues.Auto))
        {
            // line spacing is not set to auto
            docxPrgLinePrList = docxInfo.docxPrgLinePr;
            DocxPrgLinePr curr = docxPrgLinePrList.curr;
            if (curr != null)
            {
                height = getParagraphHeight(docxInfo, docxPrgPr, curr);
            }
            else
            {
                DocxPrgLinePr firstPrgLine = docxPrgLinePrList.first;
                if (firstPrgLine != null)
                {
                    height = getParagraphHeight(docxInfo, docxPrgPr, firstPrgLine);
                }
            }
        }

        if (paragraphBorderList != null)
        {
            index = paragraphBorderList.currElement;
            DocxPrgBdr[] prgBdrs = paragraphBorderList.prgBdrs;
            // Only entries that belong to a border group are handled, and only when drawing is
            // asked for. The paragraph's left x and top y are recorded in its entry so that the
            // End entry of the group can find the top later.
            if (prgBdrs[index].type != DocxParagraphBorderType.invalid && bDrawBorders == 1)
            {
                int currIndex = index;
                prgBdrs[currIndex].xPos = width;
                paragraphBorderList.prgBdrs[currIndex].yPos = yPos;
                // At the End of a group the box reaches back to the top of the matching Begin: it
                // takes that entry's x and y, and its height is the y distance plus this
                // paragraph's height. Example: Begin y 100, End y 160, height 20 give y 100 and
                // height 80.
                if (paragraphBorderList.prgBdrs[currIndex].type == DocxParagraphBorderType.End)
                {
                    int prevBeginIndex = getPrevParagraphBorderIndex(paragraphBorderList, currIndex);
                    DocxPrgBdr[] prgBdrsT = paragraphBorderList.prgBdrs;
                    DocxPrgBdr prevPrgBdr = prgBdrsT[prevBeginIndex];
                    width = prevPrgBdr.xPos;
                    double topYPos = prevPrgBdr.yPos;
                    newYPos = topYPos;
                    height = prgBdrsT[currIndex].yPos - topYPos + height;
                }
                else
                {
                    // A Begin or BeginMiddle entry only stores its position; the caller gets 0 and
                    // draws nothing yet.
                    getRectDimension = 0;
                    return getRectDimension;
                }
            }
        }

        DocxPrBorders prgBorders = docxPrgPr.prgBorders;
        DocxPrBorder leftBdr = prgBorders.left;
        if (leftBdr.haveBorder != 0)
        {
            // Border space is stored in points and converted to device units as space * DPI / 72.
            // For example, 4 pt at 96 DPI is about 5.33. The left space moves the left edge
            // outwards.
            width -= leftBdr.space * docxInfo.pageDPI / 72d;
        }

        DocxPrBorder rightBdr = prgBorders.right;
        if (rightBdr.haveBorder != 0)
        {
            // The right space is added to the width.
            newXPos += rightBdr.space * docxInfo.pageDPI / 72d;
        }

        rectDim.x = width;
        rectDim.y = newYPos;
        rectDim.width = newXPos;
        rectDim.height = height;
        return getRectDimension;
    }
    /// <summary>
    /// Draws the sides of one div as line segments through _engineJob, in the order top, left,
    /// right, bottom, and returns -100 as soon as any call returns -100; otherwise it returns 1.
    /// Each side is pushed outwards by the neighbouring borders' space, converted from points with
    /// DPI / 72.
    /// </summary>
    internal static unsafe int handleDivBorders(DocxInfo docxInfo, DivProps divProp, double x1, double x2, double y1, double y2, double dLastSpacing)
    {
        int handleDivBorders = 1;
        double dSpace, dPageDPI, X1, Y1, X2, Y2;
        DocxPrBorder divBorder;

        /*top border*/

        divBorder = divProp.topBdr;
        // The top side is drawn only for a div not drawn before (bUsedBefore 0) that is not the
        // first element on the page. It sits at y1 - divHeight + dTopMarginAdded and spans the
        // width plus the left and right spaces.
        if (divBorder.haveBorder != 0 && divProp.bUsedBefore == 0 && divProp.bFirstElementInPage == 0)
        {
            dPageDPI = docxInfo.pageDPI;
            X1 = x1 - divProp.leftBdr.space * dPageDPI / 72;
            Y1 = y1 - divProp.divHeight + divProp.dTopMarginAdded;
            X2 = divProp.rightBdr.space * dPageDPI / 72 + x2;
            Y2 = Y1;
            if (_engineJob(docxInfo.engineDispatch, divBorder, X1, Y1, X2, Y2, docxInfo, BorderSide.Top) == -100)
            {
                return -100;
            }
        }

        /*left border*/

        divBorder = divProp.leftBdr;
        if (divBorder.haveBorder != 0)
        {
            dPageDPI = docxInfo.pageDPI;
            X1 = x1 - divBorder.space * dPageDPI / 72;
            dSpace = divProp.dTopMarginAdded;
            Y1 = y1 - divProp.divHeight + dSpace;
            // The side runs down to y2 plus the bottom border space, less the spacing after the
            // last element.
            Y2 = divProp.bottomBdr.space * dPageDPI / 72 + y2 - dLastSpacing;
            // For a div drawn before, the side is lengthened: up by the added top margin and down
            // by dLastSpacing, which gives Y1 = y1 - divHeight and Y2 = y2 + bottom space.
            if (divProp.bUsedBefore == 1)
            {
                Y1 -= dSpace;
                Y2 += dLastSpacing;
            }

            if (_engineJob(docxInfo.engineDispatch, divBorder, X1, Y1, X1, Y2, docxInfo, BorderSide.Left) == -100)
            {
                return -100;
            }
        }

        /*right border*/

        divBorder = divProp.rightBdr;
        if (divBorder.haveBorder != 0)
        {
            dPageDPI = docxInfo.pageDPI;
            X2 = divBorder.space * dPageDPI / 72 + x2;
            dSpace = divProp.dTopMarginAdded;
            Y1 = y1 - divProp.divHeight + dSpace;
            // The same vertical extent as the left side, at x2 moved right by the right border
            // space.
            Y2 = divProp.bottomBdr.space * dPageDPI / 72 + y2 - dLastSpacing;
            if (divProp.bUsedBefore == 1)
            {
                Y1 -= dSpace;
                Y2 += dLastSpacing;
            }

            if (_engineJob(docxInfo.engineDispatch, divBorder, X2, Y1, X2, Y2, docxInfo, BorderSide.Right) == -100)
            {
                return -100;
            }
        }

        /*bottom border*/

        divBorder = divProp.bottomBdr;
        // The bottom side is skipped for a div drawn before, and also while curDivProps marks the
        // last element. That flag is read from docxInfo, not from divProp.
        if (divBorder.haveBorder != 0 && divProp.bUsedBefore == 0 && docxInfo.curDivProps.bLastElement == 0)
        {
            dPageDPI = docxInfo.pageDPI;
            X1 = x1 - divProp.leftBdr.space * dPageDPI / 72;
            Y2 = divBorder.space * dPageDPI / 72 + y2 - dLastSpacing;
            X2 = divProp.rightBdr.space * dPageDPI / 72 + x2;
            if (_engineJob(docxInfo.engineDispatch, divBorder, X1, Y2, X2, Y2, docxInfo, BorderSide.Bottom) == -100)
            {
                return -100;
            }
        }

        return handleDivBorders;
    }
    /// <summary>
    /// Works out the horizontal extent X1..X2 of the innermost div around the current table or
    /// paragraph, then draws the div borders according to curDivProps.nextDivType. Returns -100 if
    /// a border call returned -100, otherwise 1.
    /// </summary>
    internal static int drawDivBorders(DocxInfo docxInfo, double dXPos, double dYPos, double dLastSpacing, DocxTableHeight docxTableHeight)
    {
        int drawDivBorders = 1;
        int i;
        double X1, X2;
        double Y1 = dYPos;
        DocxSectCols curSectCol;
        // Table path: the extent comes from the table's own div margins, width and indentation.
        if (docxInfo.flags.isTable == 1 && docxTableHeight != null)
        {
            double dTableWidth, newX2;
            double dTableLeftDivMargin = docxTableHeight.dTotalLeftDivMargin;
            newX2 = dTableLeftDivMargin + dXPos;
            X1 = newX2;
            // When a table is wider than the column, the right edge is set from the stored
            // dTableExtraWidth.
            if (docxInfo.curDivProps.bHasTableExceedWidth == 1)
            {
                X2 = docxInfo.curDivProps.dTableExtraWidth + dXPos;
            }
            else
            {
                // Otherwise the right edge is the larger of the table's right edge and the last
                // section column's width less both div margins, measured from X1. Example: column
                // 500, margins 10 and 10, X1 30 give 510; a table ending at 550 gives X2 550.
                dTableWidth = docxTableHeight.tableWidth + newX2 + docxTableHeight.dTableIndentation;
                curSectCol = docxInfo.curSectPr.columns;
                // Uses the last entry of the section's columns, so count must be at least 1.
                double sectColWidth = curSectCol.col[curSectCol.count - 1].width - (docxTableHeight.dTotalRightDivMargin + dTableLeftDivMargin);
                if (dTableWidth > sectColWidth + X1)
                {
                    X2 = dTableWidth;
                }
                else
                {
                    X2 = sectColWidth + X1;
                }
            }
        }
        else
        {
            // Paragraph path: the same right-edge rule, using the paragraph line list's div
            // margins.
            DocxPrgLinePrLinkList docxPrgLinePrList = docxInfo.docxPrgLinePr;
            double dTotalLeftDivMargin = docxPrgLinePrList.dTotalLeftDivMargin;
            X1 = dTotalLeftDivMargin + dXPos;
            if (docxInfo.curDivProps.bHasTableExceedWidth == 1)
            {
                X2 = docxInfo.curDivProps.dTableExtraWidth + dXPos;
            }
            else
            {
                curSectCol = docxInfo.curSectPr.columns;
                X2 = curSectCol.col[curSectCol.count - 1].width - (docxPrgLinePrList.dTotalRightDivMargin + dTotalLeftDivMargin) + X1;
            }
        }

        // nextDivType 0 draws every div, 1 and 2 draw nothing, and 3 draws only the last list
        // entry.
        switch (docxInfo.curDivProps.nextDivType)
        {
            case 0:
                {
                    // Goes from the last list entry to the first. After each div, X1 moves left by
                    // its left margin, X2 moves right by its right margin unless a table is
                    // over-wide, and the bottom y moves down by its bottom border space, so each
                    // earlier entry gets a wider box. Setting bUsedBefore makes later calls skip
                    // top and bottom and lengthen the sides.
                    for (i = docxInfo.curDivProps.divProps.Count - 1; i >= 0; i -= 1)
                    {
                        if (handleDivBorders(docxInfo, docxInfo.curDivProps.divProps[i], X1, X2, dYPos, Y1, dLastSpacing) == -100)
                        {
                            return -100;
                        }

                        X1 -= docxInfo.curDivProps.divProps[i].leftMargin;
                        if (docxInfo.curDivProps.bHasTableExceedWidth == 0)
                        {
                            X2 += docxInfo.curDivProps.divProps[i].rightMargin;
                        }

                        Y1 += docxInfo.curDivProps.divProps[i].bottomBdr.space;
                        docxInfo.curDivProps.divProps[i].bUsedBefore = 1;
                    }

                    break;
                }

            case 1:
                {
                    break;
                }

            case 2:
                {
                    break;
                }

            case 3:
                {
                    // Both y values are dYPos here, and the div is marked as drawn afterwards.
                    if (handleDivBorders(docxInfo, docxInfo.curDivProps.divProps[docxInfo.curDivProps.divProps.Count - 1], X1, X2, dYPos, dYPos, dLastSpacing) == -100)
                    {
                        return -100;
                    }

                    docxInfo.curDivProps.divProps[docxInfo.curDivProps.divProps.Count - 1].bUsedBefore = 1;
                    break;
                }

            default:
                {
                    break;
                }
        }

        return drawDivBorders;
    }
    /// <summary>
    /// Returns the top offset of cell content inside its row. Center: half the free height less the
    /// top margin. Bottom: the free height less both margins. Top and any other value: 0. Example:
    /// row 100, content 40, margins 5 and 5 give 25 for Center and 50 for Bottom. The offset is
    /// negative when the content is taller than the row.
    /// </summary>
    internal static double getRowVerticalAlignment(TableVerticalAlignmentValues align, double rowHeight, double cellContentHeight, double dTopMargin, double dBottomMargin)
    {
        switch (align)
        {
            case TableVerticalAlignmentValues.Center:
                {
                    double TopGap = (rowHeight - cellContentHeight) / 2 - dTopMargin;
                    return TopGap;
                }

            case TableVerticalAlignmentValues.Bottom:
                {
                    double TopGap = (rowHeight - cellContentHeight - (dTopMargin + dBottomMargin));
                    return TopGap;
                }

            default:
                {
                    return 0;
                }
        }
    }
    /// <summary>
    /// Returns the body element at which rendering starts and sets docxInfo.curSectPr to the
    /// section that applies there. When both a resume element and a section are given, they are
    /// used as they are.
    /// </summary>
    internal static OpenXmlElement getStartingElement(DocxInfo docxInfo, int firstElement, OpenXmlElement firstElementToStart, DocxSectPr curSection)
    {
        int currElementIndex;
        OpenXmlElement element, currElement, sdtContentBlockElement, sdtBlockElement, paragraphElement;
        OpenXmlElement getStartingElement;
        Paragraph currParagraph;
        SdtBlock sdtBlock;
        SdtContentBlock sdtContentBlock;
        DocxSectPr curSectPr;
        if (firstElementToStart != null && curSection != null)
        {
            docxInfo.curSectPr = curSection;
            getStartingElement = firstElementToStart;
            return getStartingElement;
        }

        // Otherwise it walks firstElement top-level siblings from the first body child, starting
        // at the head of the section list. Each sectPr found in the properties of a skipped
        // paragraph, either in the body or inside block content controls, moves to the next
        // section. Other kinds of elements are stepped over without being checked.
        element = docxInfo.doc.Body.GetFirstChild<OpenXmlElement>();
        docxInfo.curSectPr = docxInfo.sectPrList.first;
        for (currElementIndex = 0; currElementIndex < firstElement; currElementIndex += 1)
        {
            if (element != null)
            {
                currParagraph = element as Paragraph;
                if (currParagraph != null)
                {
                    // paragraph
                    paragraphElement = currParagraph.GetFirstChild<OpenXmlElement>();
                    while (paragraphElement != null)
                    {
                        if (paragraphElement as ParagraphProperties != null)
                        {
                            // paragraph properties
                            currElement = paragraphElement.GetFirstChild<OpenXmlElement>();
                            while (currElement != null)
                            {
                                if (currElement as SectionProperties != null)
                                {
                                    curSectPr = docxInfo.curSectPr.next;
                                    // When the list has no next section, the current one is kept.
                                    if (curSectPr != null)
                                    {
                                        docxInfo.curSectPr = curSectPr;
                                    }
                                }

                                currElement = currElement.NextSibling();
                            }
                        }

                        paragraphElement = paragraphElement.NextSibling();
                    }
                }
                else if (element as SdtBlock != null)
                {
                    // sdt
                    sdtBlock = (SdtBlock)element;
                    sdtBlockElement = sdtBlock.GetFirstChild<OpenXmlElement>();
                    while (sdtBlockElement != null)
                    {
                        if (sdtBlockElement as SdtContentBlock != null)
                        {
                            // sdtContentBlock
                            sdtContentBlock = (SdtContentBlock)sdtBlockElement;
                            sdtContentBlockElement = sdtContentBlock.GetFirstChild<OpenXmlElement>();
                            while (sdtContentBlockElement != null)
                            {
                                if (sdtContentBlockElement as Paragraph != null)
                                {
                                    // paragraph
                                    currParagraph = (Paragraph)sdtContentBlockElement;
                                    paragraphElement = currParagraph.GetFirstChild<OpenXmlElement>();
                                    while (paragraphElement != null)
                                    {
                                        if (paragraphElement as ParagraphProperties != null)
                                        {
                                            // paragraph properties
                                            currElement = paragraphElement.GetFirstChild<OpenXmlElement>();
                                            while (currElement != null)
                                            {
                                                if (currElement as SectionProperties != null)
                                                {
                                                    curSectPr = docxInfo.curSectPr.next;
                                                    if (curSectPr != null)
                                                    {
                                                        docxInfo.curSectPr = curSectPr;
                                                    }
                                                }

                                                currElement = currElement.NextSibling();
                                            }
                                        }

                                        paragraphElement = paragraphElement.NextSibling();
                                    }
                                }

                                sdtContentBlockElement = sdtContentBlockElement.NextSibling();
                            }
                        }

                        sdtBlockElement = sdtBlockElement.NextSibling();
                    }
                }

                element = element.NextSibling();
            }
            else
            {
                // Returns null when the body has fewer than firstElement children.
                return null;
            }
        }

        return element;
    }
    /// <summary>
    /// Steps over firstElement siblings starting at element and returns the element reached, or
    /// null if the siblings run out first. Paragraph properties that hold a sectPr only set
    /// flags.getNextSectPr to 1; they do not change curSectPr, and the flag is never cleared here.
    /// </summary>
    internal static OpenXmlElement skipUnwantedElements(DocxInfo docxInfo, OpenXmlElement element, int firstElement)
    {
        int element_reset_loop = 0;
        OpenXmlElement element_loop0;
        for (element_reset_loop = 0; element_reset_loop < firstElement; element_reset_loop += 1)
        {
            if (element != null)
            {
                if (element.Parent as Paragraph != null)
                {
                    if (element as ParagraphProperties != null)
                    {
                        element_loop0 = element.GetFirstChild<OpenXmlElement>();
                        while (element_loop0 != null)
                        {
                            if (element_loop0 as SectionProperties != null)
                            {
                                docxInfo.flags.getNextSectPr = 1;
                            }

                            element_loop0 = element_loop0.NextSibling();
                        }
                    }
                }

                element = element.NextSibling();
            }
            else
            {
                return null;
            }
        }

        return element;
    }
    /// <summary>
    /// Starts a new paragraph's line list. The previous paragraph's style, spacing after and
    /// contextual spacing are taken from the src list's curr fields, or set to none when src is
    /// null. Every line, footnote, div-margin and wrap counter is then reset, and prgWidth is set
    /// to logicalWidth.
    /// </summary>
    internal static void initDocxPrgLinePr(DocxPrgLinePrLinkList docxPrgLinePrDes, DocxPrgLinePrLinkList docxPrgLinePrSrc, double logicalWidth)
    {
        if (docxPrgLinePrSrc != null)
        {
            // The prev fields are copied before the curr fields are zeroed below, so passing the
            // same list as both src and des keeps the old values.
            docxPrgLinePrDes.prevPrgStyle = docxPrgLinePrSrc.currPrgStyle;
            docxPrgLinePrDes.prevPrgSpacingAfter = docxPrgLinePrSrc.currPrgSpacingAfter;
            docxPrgLinePrDes.prevPrgContextualSpacing = docxPrgLinePrSrc.currPrgContextualSpacing;
        }
        else
        {
            docxPrgLinePrDes.prevPrgStyle = null;
            docxPrgLinePrDes.prevPrgSpacingAfter = 0;
            docxPrgLinePrDes.prevPrgContextualSpacing = false;
        }

        docxPrgLinePrDes.prgWidth = logicalWidth;
        docxPrgLinePrDes.first = null;
        docxPrgLinePrDes.last = null;
        docxPrgLinePrDes.nextIndex = 0;
        docxPrgLinePrDes.linesCount = 0;
        docxPrgLinePrDes.prgHeight = 0;
        docxPrgLinePrDes.currPrgSpacingAfter = 0;
        docxPrgLinePrDes.currPrgSpacingBefore = 0;
        docxPrgLinePrDes.currPrgContextualSpacing = false;
        docxPrgLinePrDes.currPrgChildCount = 0;
        docxPrgLinePrDes.paragraphBreakBefore = 0;
        docxPrgLinePrDes.footNoteCount = 0;
        docxPrgLinePrDes.docxFootNotes = null;
        docxPrgLinePrDes.totalFootnotesHeight = 0;
        docxPrgLinePrDes.isListParagraph = 0;
        docxPrgLinePrDes.bDontLoadPrg = 0;
        docxPrgLinePrDes.maxWordWidth = 0;
        docxPrgLinePrDes.WrapImageHeight = 0;
        docxPrgLinePrDes.paragraphInTableHaveWrapImage = 0;
        docxPrgLinePrDes.paragraphInTableHaveWrapTopBottomImage = 0;
        docxPrgLinePrDes.decimalWidthToSub = 0;
        docxPrgLinePrDes.dTotalTopDivMargin = 0;
        docxPrgLinePrDes.dTotalBottomDivMargin = 0;
        docxPrgLinePrDes.dTotalLeftDivMargin = 0;
        docxPrgLinePrDes.dTotalRightDivMargin = 0;
        docxPrgLinePrDes.bInDiv = 0;
        docxPrgLinePrDes.bIsMathParagraph = 0;
        docxPrgLinePrDes.dMathParagraphHeight = 0;
        docxPrgLinePrDes.currParagraphChildIndex = 0;
        docxPrgLinePrDes.deleteTagInRpr = 0;
        docxPrgLinePrDes.totalTextWidth = 0;
        docxPrgLinePrDes.bWrappedParagraph = 0;
        docxPrgLinePrDes.bHaveWrapAfterText = 0;
        docxPrgLinePrDes.bDontAddInlineElements = 0;
        docxPrgLinePrDes.firstPrgLineChildIndex = 0;
        docxPrgLinePrDes.lastPrgLineChildIndex = 0;
        return;
    }
    /// <summary>
    /// Returns only the extra height that line spacing adds to the line's lineHeight; it can be
    /// negative under Exact. Unlike getParagraphHeight, it makes no baseline adjustment for raised
    /// or lowered text and stores nothing.
    /// </summary>
    internal static double getParagraphLineSpacing(DocxInfo docxInfo, DocxPrgPr docxPrgPr, DocxPrgLinePr docxPrgLinePr)
    {
        double paragraphHeight = docxPrgLinePr.lineHeight;
        double lineSpacing;
        int lineSpacingP;
        if (Equals(docxPrgPr.spacing.lineRule, LineSpacingRuleValues.Auto))
        {
            lineSpacingP = docxPrgPr.spacing.line;
            if (lineSpacingP != 0)
            {
                int lineSpacingPos;
                if (lineSpacingP < 0)
                {
                    lineSpacingPos = -lineSpacingP;
                }
                else
                {
                    lineSpacingPos = lineSpacingP;
                }

                double textHeight = docxPrgLinePr.textHeight;
                paragraphHeight += lineSpacingPos / 240d * textHeight - textHeight;
            }
        }
        else
        {
            DocxPrSpacing docxSpacing= docxPrgPr.spacing;
            // Otherwise line is in twentieths of a point: line / 10 * 0.5 equals line / 20 pt,
            // which is then converted with DPI / 72. Example: 480 at 96 DPI is 24 pt, or 32 units.
            lineSpacing = docxSpacing.line / 10d * 0.5 / 72 * docxInfo.pageDPI;
            if (Equals(docxSpacing.lineRule, LineSpacingRuleValues.Exact))
            {
                paragraphHeight = lineSpacing;
            }
            else if (docxPrgLinePr.bHasExtraBorderHeight == 1)
            {
                double dLineHeightBeforeBorders = docxPrgLinePr.dLineHeightBeforeBorders;
                if (dLineHeightBeforeBorders < lineSpacing)
                {
                    paragraphHeight = docxPrgLinePr.lineHeight + (lineSpacing - dLineHeightBeforeBorders);
                }
            }
            else if (paragraphHeight < lineSpacing)
            {
                paragraphHeight = lineSpacing;
            }
        }

        return paragraphHeight - docxPrgLinePr.lineHeight;
    }
    /// <summary>
    /// Returns the full height of one line under the paragraph's line rule. Under Auto it also
    /// stores the resulting extra amount in docxPrgLinePr.lineSpacing as a side effect.
    /// </summary>
    internal static double getParagraphHeight(DocxInfo docxInfo, DocxPrgPr docxPrgPr, DocxPrgLinePr docxPrgLinePr)
    {
        double paragraphHeight = docxPrgLinePr.lineHeight;
        double lineSpacing;
        int lineSpacingP;
		double extraBaseline, lineDescent, maxLowerPosition, maxLowerPositionDescent, maxRaisePosition;
        double lineAscent;
		double textHeight;

        DocxPrSpacing docxSpacing;
        if (Equals(docxPrgPr.spacing.lineRule, LineSpacingRuleValues.Auto))
        {
            extraBaseline = 0;
            maxRaisePosition = docxPrgLinePr.dMaxRaisePosition;
            lineAscent = docxPrgLinePr.lineAscent;
            // Raised text that goes above the line ascent adds the overshoot, unless the line
            // holds an inline object and lineHeight already exceeds textHeight. Example: ascent 15
            // and raise 18 add 3.
            if (maxRaisePosition > lineAscent)
            {
                if ((docxPrgLinePr.bContainInlineObject != 1 || !(docxPrgLinePr.lineHeight > docxPrgLinePr.textHeight)))
                {
                    extraBaseline = maxRaisePosition - lineAscent;
                }
            }

            maxLowerPosition = docxPrgLinePr.dMaxLowerPosition;
            lineDescent = docxPrgLinePr.lineDescent;
            // Lowered text that goes below the line descent adds its overshoot only when the
            // lowered run's own descent is smaller than the line descent, or equal to it and to
            // dNonPositionDescent.
            if (maxLowerPosition > lineDescent)
            {
                maxLowerPositionDescent = docxPrgLinePr.dMaxLowerPositionDescent;
                if ((maxLowerPositionDescent < lineDescent || (maxLowerPositionDescent == lineDescent && docxPrgLinePr.dNonPositionDescent == maxLowerPositionDescent)))
                {
                    extraBaseline = maxLowerPosition - lineDescent + extraBaseline;
                }
            }

            lineSpacingP = docxPrgPr.spacing.line;
            if (lineSpacingP != 0)
            {
                int lineSpacingPos;
                if (lineSpacingP < 0)
                {
                    lineSpacingPos = -lineSpacingP;
                }
                else
                {
                    lineSpacingPos = lineSpacingP;
                }

                textHeight = docxPrgLinePr.textHeight;
                // The same Auto scaling as in getParagraphLineSpacing, applied after the line
                // height and before the baseline extra is added.
                paragraphHeight += lineSpacingPos / 240d * textHeight - textHeight;
            }

            paragraphHeight = extraBaseline + paragraphHeight;
            docxPrgLinePr.lineSpacing = paragraphHeight - docxPrgLinePr.lineHeight;
        }
        else
        {
            docxSpacing = docxPrgPr.spacing;
            // Non-Auto rules follow the same rules and units as getParagraphLineSpacing, but
            // return the whole height instead of the difference.
            lineSpacing = docxSpacing.line / 10d * 0.5 / 72 * docxInfo.pageDPI;
            if (Equals(docxSpacing.lineRule, LineSpacingRuleValues.Exact))
            {
                paragraphHeight = lineSpacing;
            }
            else if (docxPrgLinePr.bHasExtraBorderHeight == 1)
            {
                double dLineHeightBeforeBorders = docxPrgLinePr.dLineHeightBeforeBorders;
                if (dLineHeightBeforeBorders < lineSpacing)
                {
                    paragraphHeight = docxPrgLinePr.lineHeight + (lineSpacing - dLineHeightBeforeBorders);
                }
            }
            else if (paragraphHeight < lineSpacing)
            {
                paragraphHeight = lineSpacing;
            }
        }

        return paragraphHeight;
    }
    /// <summary>
    /// Returns 1 when color, width and type are all equal, otherwise 0. The border space is not
    /// compared.
    /// </summary>
    internal static int isBoderEqual(DocxPrBorder boder1, DocxPrBorder boder2)
    {
        if (boder1.color == boder2.color && boder1.width == boder2.width && boder1.type == boder2.type)
        {
            return 1;
        }
        else
        {
            return 0;
        }
    }
    /// <summary>
    /// Compares entry count with the entry before it on all four sides; count must be at least 1.
    /// When they match, prevPrgBdr's type is set to Begin if it was invalid and to BeginMiddle
    /// otherwise, and the current entry becomes End. When they differ, no type is changed. Always
    /// returns 1.
    /// </summary>
    internal static int calculateParagraphBorderType(DocxPrgBdr[] prgBdrs, int count)
    {
        int prevIndex = count - 1;
        if (isBoderEqual(prgBdrs[prevIndex].bdr.bottom, prgBdrs[count].bdr.bottom) != 0 && isBoderEqual(prgBdrs[prevIndex].bdr.right, prgBdrs[count].bdr.right) != 0 && isBoderEqual(prgBdrs[prevIndex].bdr.left, prgBdrs[count].bdr.left) != 0 && isBoderEqual(prgBdrs[prevIndex].bdr.top, prgBdrs[count].bdr.top) != 0)
        {
            DocxPrgBdr prevPrgBdr = prgBdrs[prevIndex];
            if (prevPrgBdr.type == DocxParagraphBorderType.invalid)
            {
                prevPrgBdr.type = DocxParagraphBorderType.Begin;
                prgBdrs[count].type = DocxParagraphBorderType.End;
            }
            else
            {
                prevPrgBdr.type = DocxParagraphBorderType.BeginMiddle;
                prgBdrs[count].type = DocxParagraphBorderType.End;
            }
        }

        return 1;
    }
}
