/*
 * Reads WordprocessingML cell properties into a DocxTblPr, lays out table rows split across pages,
 * and works out the spacing between two paragraphs. ParseTableProperties walks a chain of sibling
 * property elements and writes each one into docxTblPr.cell, or into the table's default margin
 * for style properties. RowSplitCell changes the split records in docxTableHeight.rows in place.
 * It uses UpdateYPosition to turn a cell's grid column into a cell index in an earlier row when it
 * follows a vertical merge upward. CalculateSpacing looks only at the XML siblings of a paragraph
 * and keeps no state.
 */
using System;
using DocumentFormat.OpenXml;
using DocumentFormat.OpenXml.Packaging;
using DocumentFormat.OpenXml.Validation;
using DocumentFormat.OpenXml.Wordprocessing;
using DocxWindows;

internal unsafe partial class Module1
{

    // Reads the cell properties of a table and stores them in docxTblPr
    internal static int ParseTableProperties(DocxInfo docxInfo, OpenXmlElement element, DocxTblPr docxTblPr, int bStyleProps)
    {
        // The loop starts at element and visits it and every later sibling. A null start parses
        // nothing, but the method still returns qv of pDispatchExtra.
        if (!(element == null))
            do
            {
                if (element is GridSpan)
                {
                    if (((GridSpan)element).Val != null)
                    {
                        docxTblPr.cell.gridSpan = ((GridSpan)element).Val.Value;
                    }
                    // gridSpanVal keeps the unclamped span and gridSpan is held to
                    // 0..gridColumnCount. Val 5 with 3 grid columns gives gridSpanVal 5 and
                    // gridSpan 3. When gridColumnCount is 0, any positive span becomes 0. With no
                    // Val, gridSpanVal takes whatever gridSpan already held.
                    docxTblPr.cell.gridSpanVal = docxTblPr.cell.gridSpan;
                    if (docxTblPr.cell.gridSpan > docxTblPr.gridColumnCount)
                    {
                        docxTblPr.cell.gridSpan = docxTblPr.gridColumnCount;
                    }
                    if (docxTblPr.cell.gridSpan < 0)
                    {
                        docxTblPr.cell.gridSpan = 0;
                    }
                }
                else if (element is HorizontalMerge)
                {
                    if (((HorizontalMerge)element).Val != null)
                    {
                        docxTblPr.cell.horMergedCell = ((HorizontalMerge)element).Val.Value;
                    }
                    // The merge flag is set even when Val is absent, and horMergedCell then keeps
                    // its earlier value.
                    docxTblPr.cell.bHorMerge = true;
                }
                else if (element is NoWrap)
                {
                    // Only an explicit Off turns wrapping off; a missing Val counts as on.
                    if (((NoWrap)element).Val != null && ((NoWrap)element).Val.Value == OnOffOnlyValues.Off)
                    {
                        docxTblPr.cell.noWrap = false;
                    }
                    else
                    {
                        docxTblPr.cell.noWrap = true;
                    }
                }
                else if (element is TableCellBorders)
                {
                    // Only the first child is passed on, as the start of the border list. An empty
                    // borders element passes null.
                    OpenXmlElement firstElement = ((TableCellBorders)element).GetFirstChild<OpenXmlElement>();
                    ProcessTableBorders(docxInfo, firstElement, docxTblPr.cell.borders);
                }
                else if (element is TableCellFitText)
                {
                    //TableCellFitText is a OnOffOnlyType
                    if (((TableCellFitText)element).Val != null && ((TableCellFitText)element).Val.Value == OnOffOnlyValues.Off)
                    {
                        docxTblPr.cell.isFitText = false;
                    }
                    else
                    {
                        docxTblPr.cell.isFitText = true;
                    }
                }
                else if (element is TableCellMargin)
                {
                    OpenXmlElement firstElement = element.GetFirstChild<OpenXmlElement>();
                    // A bStyleProps of 1 means the margins come from a style, so they become the
                    // table's default cell margin instead of this cell's own margin.
                    if (bStyleProps == 1)
                    {
                        ProcessTableCellMargin(docxInfo, firstElement, docxTblPr.defCellMargin);
                    }
                    else
                    {
                        ProcessTableCellMargin(docxInfo, firstElement, docxTblPr.cell.cellMargin);
                    }
                }
                else if (element is ConditionalFormatStyle)
                {
                    LoadConditionalFormatStyle(docxInfo, element, docxTblPr.cell.cnfStyle);
                }
                else if (element is TableCellVerticalAlignment)
                {
                    if (((TableCellVerticalAlignment)element).Val != null)
                    {
                        docxTblPr.cell.align = ((TableCellVerticalAlignment)element).Val.Value;
                    }
                }
                else if (element is TableCellWidth)
                {
                    if (((TableCellWidth)element).Type != null && ((TableCellWidth)element).Width != null)
                    {
                        // A percentage width is scaled against the table width only when there are
                        // no grid columns and the table width is known. Example: width 2500 and
                        // tableWidth 8000 give 8000 * 0.5 = 4000.
                        if (docxTblPr.gridColumnCount == 0 && docxTblPr.tableWidth > 0 && ((TableCellWidth)element).Type.Value == TableWidthUnitValues.Pct)
                        {
                            // In pct units 5000 is the whole table width, so dividing by 5000
                            // gives the fraction.
                            var temp = Convert.ToDouble(((TableCellWidth)element).Width.Value) / 5000;
                            docxTblPr.cell.width = docxTblPr.tableWidth * temp;
                        }
                        else
                        {
                            // Any other unit, or a pct width when grid columns exist, is converted
                            // by the export helper from the unit type and raw width.
                            docxTblPr.cell.width = DocxWindows.ExportDocument.FunctionCellWidthTypeToNormal(docxInfo, ((TableCellWidth)element).Type.Value, ((TableCellWidth)element).Width.Value);
                        }
                    }
                }
                else if (element is TextDirection)
                {
                    if (((TextDirection)element).Val != null)
                    {
                        docxTblPr.cell.textDirection = ((TextDirection)element).Val.Value;
                    }
                }
                else if (element is VerticalMerge)
                {
                    // bVerMerge is set before Val is checked. A vMerge with no val still marks the
                    // cell as merged and leaves verMergedCell unchanged.
                    docxTblPr.cell.bVerMerge = true;

                    if (((VerticalMerge)element).Val != null)
                    {
                        docxTblPr.cell.verMergedCell = ((VerticalMerge)element).Val.Value;
                    }
                }
                else if (element is Shading)
                {
                    var shd = (Shading)element;
                    if (shd.Fill != null)
                    {
                        // When both fill and color are "auto", the pattern decides. A solid
                        // pattern and any pattern other than clear or nil each set the background,
                        // each with its own fallback color for HexToColor. Clear and nil set
                        // nothing.
                        if (shd.Fill.Value.Equals("auto") && shd.Color != null && shd.Color.Value.Equals("auto"))
                        {
                            if (shd.Val.Value == ShadingPatternValues.Solid)
                            {
                                docxTblPr.cell.shadingBackgroundColor = HexToColor(shd.Fill.Value, 4278190080U);
                                docxTblPr.cell.haveShading = true;
                            }
                            else if (shd.Val.Value != ShadingPatternValues.Clear && shd.Val.Value != ShadingPatternValues.Nil)
                            {
                                docxTblPr.cell.shadingBackgroundColor = HexToColor(shd.Fill.Value, 4292993505U);
                                docxTblPr.cell.haveShading = true;
                            }
                        }
                        else if (!shd.Fill.Value.Equals("auto") && !shd.Fill.Value.Equals("Auto"))
                        {
                            docxTblPr.cell.shadingBackgroundColor = HexToColor(shd.Fill.Value, uint.MaxValue);
                            docxTblPr.cell.haveShading = true;
                        }
                    }
                    // A non-auto pattern color is always stored. For a solid pattern it also
                    // replaces the background, because a solid pattern hides the fill.
                    if (shd.Color != null && !shd.Color.Value.Equals("auto") && !shd.Color.Value.Equals("Auto"))
                    {
                        docxTblPr.cell.shadingPatternColor = HexToColor(shd.Color.Value, uint.MaxValue);
                        if (shd.Val.InnerText.Equals("solid"))
                        {
                            docxTblPr.cell.shadingBackgroundColor = docxTblPr.cell.shadingPatternColor;
                        }
                    }
                    // Only the theme fill name "text2" is turned into a shading text color; other
                    // theme fills are ignored.
                    if (shd.ThemeFill != null && shd.ThemeFill.InnerText.Equals("text2"))
                    {
                        docxTblPr.cell.shadingTextColor = GetColorFromTheme(docxInfo, shd.ThemeFill.InnerText);
                        docxTblPr.cell.haveShadingText = true;
                    }
                }
                else if (element is HideMark)
                {
                    // Like NoWrap, only an explicit Off clears the flag; otherwise bHideMark is 1.
                    if (((HideMark)element).Val != null && ((HideMark)element).Val.Value == OnOffOnlyValues.Off)
                    {
                        docxTblPr.cell.bHideMark = 0;
                    }
                    else
                    {
                        docxTblPr.cell.bHideMark = 1;
                    }
                }
                else
                {
                    // Elements that are not cell properties go to LoadKeepLines, which reads
                    // nothing from them.
                    LoadKeepLines(docxInfo, element);
                }
                // The next sibling is read after the element is handled, so every branch,
                // including the fallback, moves forward one element.
                element = element.NextSibling();
            } while (!(element == null));
        return qv(docxInfo.pDispatchExtra);
    }

    // Returns the index of the cell that starts at the given grid column, or nCurrentCellIndex if none does
    internal static int UpdateYPosition(DocxRowHeight pRow, int nCurrentCellIndex, int nCurrentRowSpin)
    {
        int UpdateYPosition = nCurrentCellIndex;
        if (pRow != null)
        {
            int gridIndex = 0;
            // The target is a grid column: the caller passes a cell position plus the extra
            // columns spanned before it.
            int targetIndex = nCurrentCellIndex + nCurrentRowSpin;
            for (int cellIx = 0; cellIx < pRow.cellsCount; cellIx++)
            {
                // Each cell is tested before its span is added, so the match is the cell that
                // starts at the target column. A target that falls inside a wider cell never
                // matches.
                if (gridIndex == targetIndex)
                {
                    UpdateYPosition = cellIx;
                    break;
                }
                int span = pRow.cells[cellIx].cellGridSpan;
                // A span of 0 or less counts as one column. Spans 2,1,1 with target 3 give start
                // columns 0, 2 and 3, so the result is index 2.
                gridIndex += span > 0 ? span : 1;
            }
        }
        // A null row or no matching start returns nCurrentCellIndex unchanged.
        return UpdateYPosition;
    }

    // Launches the Splitting of cells
    internal static int RowSplitCell(DocxInfo docxInfo, DocxTableHeight docxTableHeight, ref double currYPos, int rowIndex, int cellIndex, int childAndLineFirst, int bSetAllCells)
    {
        DocxRowHeight[] oRows;
        DocxRowHeight oRow;
        DocxRowHeight oRowprev;
        DocxCellHeight oCell;
        int colIx, c, i, gridOffset;
        double availableSpace, maxContentHeight;
        bool recalculateRow;
        // The cell's current split part is closed with childLast and ContentHeight zeroed, and the
        // row's part at the same index is reset. The following part is marked as a first part, and
        // the counter then moves to that part.
        docxTableHeight.rows[rowIndex].cells[cellIndex].splittedCell = 1;
        docxTableHeight.rows[rowIndex].cells[cellIndex].cellSplit[docxTableHeight.rows[rowIndex].cells[cellIndex].splitCount].childLast = 0; /*This is the end of the first part*/
        docxTableHeight.rows[rowIndex].cells[cellIndex].cellSplit[docxTableHeight.rows[rowIndex].cells[cellIndex].splitCount].ContentHeight = 0;
        docxTableHeight.rows[rowIndex].rowsSplit[docxTableHeight.rows[rowIndex].cells[cellIndex].splitCount].ContentHeight = 0;
        docxTableHeight.rows[rowIndex].cells[cellIndex].cellSplit[docxTableHeight.rows[rowIndex].cells[cellIndex].splitCount + 1].bFirstPart = 1;
        docxTableHeight.rows[rowIndex].splittedRow = 1;
        docxTableHeight.rows[rowIndex].cells[cellIndex].splitCount += 1;
        oRow = docxTableHeight.rows[rowIndex];
        // The row's splitCount tracks the largest splitCount of any of its cells.
        if (oRow.cells[cellIndex].splitCount > oRow.splitCount) oRow.splitCount = oRow.cells[cellIndex].splitCount;
        // The new part starts at childAndLineFirst, which serves as both the first child and the
        // first line number.
        docxTableHeight.rows[rowIndex].cells[cellIndex].cellSplit[docxTableHeight.rows[rowIndex].cells[cellIndex].splitCount].childFirst = childAndLineFirst;
        docxTableHeight.rows[rowIndex].cells[cellIndex].cellSplit[docxTableHeight.rows[rowIndex].cells[cellIndex].splitCount].firstLineNumber = childAndLineFirst;

        // In this mode the continued row is treated as the first row of the new page and not the
        // last.
        if (docxInfo.flags.isInfo != 0)
        {
            docxTableHeight.isFirstRow = 1;
            docxTableHeight.isLastRow = 0;
        }

        // The rest runs only when all cells must be split and the row has not already been moved
        // to the next page.
        if (bSetAllCells == 1)
        {
            oRows = docxTableHeight.rows;
            if (oRows[rowIndex].bRowBreakToNextPage == 0)
            {
                // A dirty row at this index is cleared and splitting goes on. For a later row, the
                // flag is cleared and this row is marked for recalculation instead of being split.
                // For an earlier row, the flag stays set.
                if (docxTableHeight.bDirtyRow == 1)
                {
                    if (rowIndex == docxTableHeight.dirtyRowIndex)
                    {
                        docxTableHeight.bDirtyRow = 0;
                    }
                    else if (rowIndex > docxTableHeight.dirtyRowIndex)
                    {
                        docxTableHeight.bDirtyRow = 0;
                        oRows[rowIndex].bRecalculateRow = 1;
                        docxTableHeight.rows[rowIndex].splittedRow = 0;
                        // The extra height is the page space left minus 2, floored at 0. Page 1000
                        // and currYPos 700 give 298; currYPos 999 gives 0.
                        docxTableHeight.rows[rowIndex].dRecalculteExtraHeight = docxInfo.controls.pageLogicalHeight - currYPos - 2;
                        oRow = docxTableHeight.rows[rowIndex];
                        if (oRow.dRecalculteExtraHeight < 0) oRow.dRecalculteExtraHeight = 0;
                        docxTableHeight.rows[rowIndex].nRecalulatedRowIndex = docxTableHeight.dirtyRowIndex;
                        currYPos = 0;
                        return 1;
                    }
                }

                // gridOffset adds up the extra columns spanned by the cells already visited. c
                // plus gridOffset is therefore the grid column where cell c starts.
                gridOffset = 0;
                colIx = 0;
                c = 0;
                i = 0;
                recalculateRow = false;
                oRow = oRows[rowIndex];
                while (c < oRow.cellsCount)
                {
                    // Merge checks need a previous row and run only when isInfo is exactly 1.
                    // Cells with nVMergeType 2 or 3 are traced up through the earlier rows.
                    if (docxInfo.flags.isInfo == 1 && rowIndex > 0)
                    {
                        switch (oRow.cells[c].nVMergeType)
                        {
                            case 3:
                            case 2:
                                i = rowIndex - 1;
                                oRowprev = oRows[i];
                                if (c < oRowprev.cellsCount)
                                {
                                    // The previous row's cell at the same grid column is found,
                                    // because cell indices can differ between rows with different
                                    // spans.
                                    colIx = UpdateYPosition(oRowprev, c, gridOffset);
                                    // find the row where the vertical merge starts
                                    while (i > 0)
                                    {
                                        oRows = docxTableHeight.rows;
                                        oRowprev = oRows[i];
                                        // The walk moves up while the cell above has type 2 and
                                        // stops at row 0 at the latest. i then names the highest
                                        // row reached, with colIx re-found at each step.
                                        if (colIx >= oRowprev.cellsCount || oRowprev.cells[colIx].nVMergeType != 2) break;
                                        i -= 1;
                                        if (i >= 0) colIx = UpdateYPosition(oRows[i], c, gridOffset);
                                    }

                                    if (i >= 0)
                                    {
                                        oRowprev = docxTableHeight.rows[i];
                                        if (colIx < oRowprev.cellsCount)
                                        {
                                            oCell = oRowprev.cells[colIx];
                                            if (oCell.nVMergeType == 1)
                                            {
                                                maxContentHeight = docxInfo.controls.pageLogicalHeight;
                                                availableSpace = maxContentHeight - currYPos;
                                                // The test reduces to dVMergeContentHeight +
                                                // dRowStartYPos > currYPos, and it is skipped when
                                                // exactly 2 units remain. Page 1000, currYPos 700,
                                                // merge content 500 and a start position of 300 give
                                                // 1100 > 1000, so the row is recalculated.
                                                if ((oCell.dVMergeContentHeight + availableSpace + oRowprev.dRowStartYPos > maxContentHeight) && (availableSpace - 2) != 0)
                                                    recalculateRow = true;
                                            }
                                        }
                                    }
                                }
                                break;
                            default:
                                break;
                        }
                        // The loop stops at the first cell that needs recalculation, so that cell
                        // and those after it get no split marks.
                        if (recalculateRow) break;
                    }
                    // All cells use parts 0 and 1 here, not the cell's splitCount, so the second
                    // part of every cell starts at childAndLineFirst.
                    docxTableHeight.rows[rowIndex].cells[c].splittedCell = 1;
                    docxTableHeight.rows[rowIndex].cells[c].cellSplit[0].childLast = 0; /*This is the end of the first part*/
                    docxTableHeight.rows[rowIndex].cells[c].cellSplit[0].ContentHeight = 0;
                    docxTableHeight.rows[rowIndex].cells[c].cellSplit[1].bFirstPart = 1;
                    docxTableHeight.rows[rowIndex].cells[c].cellSplit[1].childFirst = childAndLineFirst;
                    docxTableHeight.rows[rowIndex].cells[c].cellSplit[1].firstLineNumber = childAndLineFirst;
                    oRows = docxTableHeight.rows;
                    oRow = oRows[rowIndex];
                    // A span of 0 adds nothing to gridOffset, and a span of 3 adds 2.
                    if (oRow.cells[c].cellGridSpan != 0)
                    {
                        gridOffset = gridOffset + (oRow.cells[c].cellGridSpan - 1);
                    }
                    c = c + 1;
                }
                if (recalculateRow)
                {
                    docxTableHeight.rows[rowIndex].bRecalculateRow = 1;
                    docxTableHeight.rows[rowIndex].splittedRow = 0;
                    docxTableHeight.rows[rowIndex].dRecalculteExtraHeight = docxInfo.controls.pageLogicalHeight - currYPos - 2;
                    oRow = docxTableHeight.rows[rowIndex];
                    if (oRow.dRecalculteExtraHeight < 0) oRow.dRecalculteExtraHeight = 0;
                    // nRecalulatedRowIndex records the row where the vertical merge was traced to,
                    // not the current row.
                    docxTableHeight.rows[rowIndex].nRecalulatedRowIndex = i;
                    currYPos = 0;
                    return 1;
                }
                // When no recalculation is needed, the row is marked as continuing on the next
                // page and its start position on that page is 0.
                docxTableHeight.rows[rowIndex].bRowBreakToNextPage = 1;
                docxTableHeight.rows[rowIndex].dRowStartYPos = 0;
            }
        }
        // Every path resets currYPos to 0 and returns 1.
        currYPos = 0;
        return 1;
    }

    // Calculates spacing between current and next paragraph
    // Returns the space inserted between the paragraphs
    internal static double CalculateSpacing(OpenXmlElement currentParagraph, double currentParagraphSpacingAfter, int bPrgContextualSpacing, string currParagraphStyle)
    {
        OpenXmlElement elm;
        OpenXmlElement prPrgProp;
        ParagraphStyleId prPrgStyle;
        // A null or non-paragraph element gives 0 spacing.
        if (!(currentParagraph == null))
        {
            if (currentParagraph is Paragraph)
            {
                // Without contextual spacing, the spacing after is always returned in full.
                if (bPrgContextualSpacing == 1)
                {
                    // Elements between paragraphs that are not tables, content controls or
                    // inserted runs are skipped while looking for the next paragraph.
                    elm = currentParagraph.NextSibling();
                    while (!(elm == null))
                    {
                        if (elm is Paragraph)
                        {
                            break;
                        }
                        // A table, content control or inserted run before the next paragraph means
                        // the two paragraphs are not adjacent, so full spacing applies.
                        if (elm is Table || elm is SdtBlock || elm is InsertedRun)
                        {
                            return currentParagraphSpacingAfter;
                        }
                        elm = elm.NextSibling();
                    }
                    // When no later paragraph exists, control falls through and the full spacing
                    // after is returned.
                    if (!(elm == null))
                    {
                        prPrgProp = elm.GetFirstChild<ParagraphProperties>();
                        if (prPrgProp != null)
                        {
                            prPrgStyle = prPrgProp.GetFirstChild<ParagraphStyleId>();
                            if (prPrgStyle != null)
                            {
                                // Spacing is dropped only when the next paragraph's style id
                                // equals the current style. A style id with no Val counts as
                                // different.
                                if (prPrgStyle.Val != null && prPrgStyle.Val.Value == currParagraphStyle)
                                {
                                    return 0;
                                }
                                else
                                {
                                    return currentParagraphSpacingAfter;
                                }
                            }
                            else
                            {
                                // A next paragraph with properties but no style id matches only
                                // when the current paragraph also has no style, passed as null.
                                if (currParagraphStyle == null)
                                {
                                    return 0;
                                }
                                else
                                {
                                    return currentParagraphSpacingAfter;
                                }
                            }
                        }
                        else
                        {
                            // A next paragraph with no properties element keeps full spacing, even
                            // when the current style is null.
                            return currentParagraphSpacingAfter;
                        }
                    }
                }
                return currentParagraphSpacingAfter;
            }
        }
        return 0;
    }

}
