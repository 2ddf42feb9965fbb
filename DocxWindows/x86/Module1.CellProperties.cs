/*
 * Reads a table cell's property elements into the shared DocxTblPr state, maps a grid column to a
 * cell index within a measured row, marks rows and cells as split or pushed to the next page
 * during height layout, and works out a paragraph's spacing after when contextual spacing applies.
 * aes walks a sibling chain of property elements and writes each recognized setting onto
 * docxTblPr.cell, or onto docxTblPr.defCellMargin for style-level margins, and hands every other
 * element to aaz. aeu changes the DocxTableHeight row and cell arrays in place and resets the
 * caller's y position through a pointer. It uses aet to find the cell in an earlier row that sits
 * in the same grid column. aev scans the siblings after a paragraph to decide whether its spacing
 * after is kept or dropped.
 */
using System;
using DocumentFormat.OpenXml;
using DocumentFormat.OpenXml.Wordprocessing;
using DocxWindows;

internal partial class Module1
{
    /// <summary>
    /// Walks element and every sibling after it, so the caller passes the first child of a cell
    /// property container rather than the container itself. A field that no sibling mentions keeps
    /// whatever value docxTblPr.cell already holds. bStyleProps equal to 1 sends cell margins to
    /// the table's default margins instead of the current cell's. The return value is qd applied to
    /// docxInfo.pDispatchExtra and does not depend on what the loop found.
    /// </summary>
    internal static unsafe int aes(DocxInfo docxInfo, OpenXmlElement element, DocxTblPr docxTblPr, int bStyleProps)
    {
        OpenXmlElement firstChild;
        OpenXmlElement cellMarginElement;
        Shading shading;
        HideMark hideMark;
        TableCellFitText tableCellFitText;

        if (element != null)
        {
            do
            {
                if (element is GridSpan)
                {
                    if (((GridSpan)element).Val != null)
                    {
                        // A GridSpan without a value leaves the earlier gridSpan in place, and the
                        // copy and clamping below still run on that earlier value.
                        docxTblPr.cell.gridSpan = ((GridSpan)element).Val;
                    }

                    // gridSpanVal keeps the span as read, before clamping, so the limits below
                    // affect only gridSpan. Example: a span of 5 in a table with 3 grid columns
                    // gives gridSpanVal 5 and gridSpan 3.
                    docxTblPr.cell.gridSpanVal = docxTblPr.cell.gridSpan;
                    if (docxTblPr.cell.gridSpan > docxTblPr.gridColumnCount)
                    {
                        docxTblPr.cell.gridSpan = docxTblPr.gridColumnCount;
                    }

                    // A negative span, or a clamp against a negative column count, is raised to 0.
                    if (docxTblPr.cell.gridSpan < 0)
                    {
                        docxTblPr.cell.gridSpan = 0;
                    }
                }
                else if (element is HorizontalMerge)
                {
                    if (((HorizontalMerge)element).Val != null)
                    {
                        docxTblPr.cell.horMergedCell = ((HorizontalMerge)element).Val;
                    }

                    // The flag is set even when Val is absent, so the element's presence alone
                    // marks the cell as horizontally merged.
                    docxTblPr.cell.bHorMerge = true;
                }
                else if (element is NoWrap)
                {
                    NoWrap useWPH = (NoWrap)element;
                    // On/off rule: only an explicit Off clears the flag, and a missing Val counts
                    // as on.
                    if (useWPH.Val != null && useWPH.Val.Value == OnOffOnlyValues.Off)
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
                    firstChild = ((TableCellBorders)element).GetFirstChild<OpenXmlElement>();
                    // Only the first child of the borders element is passed to ael, together with
                    // the cell's own border object.
                    ael(docxInfo, firstChild, docxTblPr.cell.borders);
                }
                else if (element is TableCellFitText)
                {
                    tableCellFitText = (TableCellFitText)element;
                    // Same on/off rule as NoWrap: a missing Val counts as on.
                    if (tableCellFitText.Val != null && tableCellFitText.Val.Value == OnOffOnlyValues.Off)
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
                    cellMarginElement = ((TableCellMargin)element).GetFirstChild<OpenXmlElement>();
                    // Style-level properties fill the table's default cell margins, while direct
                    // cell properties fill this cell's margins. Both paths pass only the first
                    // margin child to aej.
                    if (bStyleProps == 1)
                    {
                        aej(docxInfo, cellMarginElement, docxTblPr.defCellMargin);
                    }
                    else
                    {
                        aej(docxInfo, cellMarginElement, docxTblPr.cell.cellMargin);
                    }
                }
                else if (element is ConditionalFormatStyle)
                {
                    // The conditional formatting element itself, not one of its children, is
                    // passed to aba.
                    aba(docxInfo, element, docxTblPr.cell.cnfStyle);
                }
                else if (element is TableCellVerticalAlignment)
                {
                    if (((TableCellVerticalAlignment)element).Val != null)
                    {
                        docxTblPr.cell.align = ((TableCellVerticalAlignment)element).Val;
                    }
                }
                else if (element is TableCellWidth)
                {
                    // A width is taken only when both the unit type and the value are present;
                    // otherwise the earlier width stays.
                    if (((TableCellWidth)element).Type != null && ((TableCellWidth)element).Width != null)
                    {
                        // With no grid columns but a known positive table width, a percentage
                        // width is resolved against the table width here. Every other case is
                        // converted by pt.
                        if (docxTblPr.gridColumnCount == 0 && docxTblPr.tableWidth > 0 && ((TableCellWidth)element).Type == TableWidthUnitValues.Pct)
                        {
                            // Percentage widths are in fiftieths of a percent, so 5000 means 100%.
                            // Example: Width 2500 on a table 400 wide gives a fraction of 0.5 and
                            // a cell width of 200.
                            double percentCellWidth = Convert.ToDouble(((TableCellWidth)element).Width.Value) / 5000;
                            docxTblPr.cell.width = docxTblPr.tableWidth * percentCellWidth;
                        }
                        else
                        {
                            docxTblPr.cell.width = pt(docxInfo, ((TableCellWidth)element).Type, ((TableCellWidth)element).Width.Value);
                        }
                    }
                }
                else if (element is TextDirection)
                {
                    if (((TextDirection)element).Val != null)
                    {
                        docxTblPr.cell.textDirection = ((TextDirection)element).Val;
                    }
                }
                else if (element is VerticalMerge)
                {
                    // The element's presence alone marks the cell as vertically merged;
                    // verMergedCell is overwritten only when Val is given.
                    docxTblPr.cell.bVerMerge = true;
                    if (((VerticalMerge)element).Val != null)
                    {
                        docxTblPr.cell.verMergedCell = ((VerticalMerge)element).Val;
                    }
                }
                else if (element is Shading)
                {
                    shading = (Shading)element;
                    if (shading.Fill != null)
                    {
                        // Fill and pattern color are both lowercase auto, so only the pattern type
                        // decides. Solid and every other pattern except clear and nil each call pg
                        // with a different second argument. Clear or nil leaves haveShading
                        // untouched.
                        if (shading.Fill.Value.Equals("auto") &&
                            shading.Color != null && shading.Color.Value.Equals("auto"))
                        {
                            if (shading.Val == ShadingPatternValues.Solid)
                            {
                                docxTblPr.cell.shadingBackgroundColor = pg(shading.Fill.Value, 4278190080);
                                docxTblPr.cell.haveShading = true;
                            }
                            else if (shading.Val != ShadingPatternValues.Clear &&
                                     shading.Val != ShadingPatternValues.Nil)
                            {
                                docxTblPr.cell.shadingBackgroundColor = pg(shading.Fill.Value, 4292993505);
                                docxTblPr.cell.haveShading = true;
                            }
                        }
                        else if (!shading.Fill.Value.Equals("auto") && !shading.Fill.Value.Equals("Auto"))
                        {
                            // A fill other than either spelling of auto sets the background
                            // whatever the pattern type.
                            docxTblPr.cell.shadingBackgroundColor = pg(shading.Fill.Value, 4294967295);
                            docxTblPr.cell.haveShading = true;
                        }
                    }

                    // An explicit pattern color is stored separately. For a solid pattern it also
                    // replaces the background, because a solid pattern covers the fill completely.
                    // This runs after the fill branch, so for solid it wins over a fill set above.
                    if (shading.Color != null && !shading.Color.Value.Equals("auto") && !shading.Color.Value.Equals("Auto"))
                    {
                        docxTblPr.cell.shadingPatternColor = pg(shading.Color.Value, 4294967295);
                        if (shading.Val.InnerText.Equals("solid"))
                        {
                            docxTblPr.cell.shadingBackgroundColor = docxTblPr.cell.shadingPatternColor;
                        }
                    }

                    // Only a theme fill named text2 sets a shading text color, taken from aer
                    // called with that theme name.
                    if (shading.ThemeFill != null && shading.ThemeFill.InnerText.Equals("text2"))
                    {
                        docxTblPr.cell.shadingTextColor = aer(docxInfo, shading.ThemeFill.InnerText);
                        docxTblPr.cell.haveShadingText = true;
                    }
                }
                else if (element is HideMark)
                {
                    hideMark = (HideMark)element;
                    if (hideMark.Val != null && hideMark.Val.Value == OnOffOnlyValues.Off)
                    {
                        docxTblPr.cell.bHideMark = 0;
                    }
                    else
                    {
                        // Same on/off rule, stored as the int 1 rather than a bool.
                        docxTblPr.cell.bHideMark = 1;
                    }
                }
                else
                {
                    // Any element not matched above goes to aaz, so an unrecognized property never
                    // stops the walk over its siblings.
                    aaz(docxInfo, element);
                }

                element = element.NextSibling();
            } while (element != null);
        }
        return qd(docxInfo.pDispatchExtra);
    }

    /*
     * Calculates the index of the cell in a row whose grid position matches the given
     * cell index and spin values.
     */
    internal static int aet(DocxRowHeight pRow, int nCurrentCellIndex, int nCurrentRowSpin)
    {
        // When pRow is null, or no cell starts exactly at the target grid column, the incoming
        // cell index is returned unchanged.
        int nCurrCellIndexCalc = nCurrentCellIndex;

        if (pRow != null)
        {
            int nIndex = 0;
            int nSpin = 0;
            int nCount = pRow.cellsCount;

            if (nIndex < nCount)
            {
                // The target grid column is the cell index plus the extra columns taken up by
                // spans earlier in the row. Example: spans 2,1,1 with cell index 1 and spin 1 give
                // target 2. Index 0 sits at column 0 and index 1 at column 2, so 1 is returned.
                int nTotalCellIndex = nCurrentRowSpin + nCurrentCellIndex;
                do
                {
                    if (nSpin == nTotalCellIndex)
                    {
                        nCurrCellIndexCalc = nIndex;
                        break;
                    }

                    // A span of 0 or less counts as one column, so nSpin always advances by at
                    // least one per cell.
                    int nDelta = pRow.cells[nIndex].cellGridSpan;
                    int nOffset = 0;
                    if (nDelta > 0)
                    {
                        nOffset = nDelta - 1;
                    }

                    nSpin = nOffset + nSpin + 1;
                    nIndex++;
                } while (nIndex < nCount);
            }
        }

        return nCurrCellIndexCalc;
    }

    /*
     * Performs row split when there is not enough space for the current row on the page.
     */
    internal static unsafe int aeu(DocxInfo docxInfo, DocxTableHeight docxTableHeight, double* currYPos, int rowIndex, int cellIndex, int childAndLineFirst, int bSetAllCells)
    {
        int nCurrSpin;
        double ajw;
        double ajx;

        // Splits the given cell. Its current part, at index splitCount, is closed with no last
        // child and zero content height, and a part at splitCount+1 is opened that starts at
        // childAndLineFirst. cellSplit therefore needs room for index splitCount+1.
        docxTableHeight.rows[rowIndex].cells[cellIndex].splittedCell = 1;
        DocxCellHeight cell = docxTableHeight.rows[rowIndex].cells[cellIndex];
        cell.cellSplit[cell.splitCount].childLast = 0;

        cell = docxTableHeight.rows[rowIndex].cells[cellIndex];
        cell.cellSplit[cell.splitCount].ContentHeight = 0;

        DocxRowHeight row = docxTableHeight.rows[rowIndex];
        // The row's split entry at the same part index is zeroed as well.
        row.rowsSplit[row.cells[cellIndex].splitCount].ContentHeight = 0;

        cell = docxTableHeight.rows[rowIndex].cells[cellIndex];
        // This is written before splitCount is incremented, so it flags the part that the
        // increment below makes current.
        cell.cellSplit[cell.splitCount + 1].bFirstPart = 1;
        docxTableHeight.rows[rowIndex].splittedRow = 1;

        cell = docxTableHeight.rows[rowIndex].cells[cellIndex];
        cell.splitCount += 1;

        row = docxTableHeight.rows[rowIndex];
        int cellSplitCount = row.cells[cellIndex].splitCount;
        // row.splitCount holds the largest split count among its cells.
        if (cellSplitCount > row.splitCount)
        {
            row.splitCount = cellSplitCount;
        }

        cell = docxTableHeight.rows[rowIndex].cells[cellIndex];
        // childAndLineFirst serves as both the first child and the first line number of the new
        // part.
        cell.cellSplit[cell.splitCount].childFirst = childAndLineFirst;

        cell = docxTableHeight.rows[rowIndex].cells[cellIndex];
        cell.cellSplit[cell.splitCount].firstLineNumber = childAndLineFirst;

        if (docxInfo.flags.isInfo != 0)
        {
            docxTableHeight.isFirstRow = 1;
            docxTableHeight.isLastRow = 0;
        }

        // With bSetAllCells not equal to 1, only the one cell is split. Otherwise every cell in
        // the row is split too, at most once per row, because bRowBreakToNextPage is checked first
        // and set at the end.
        if (bSetAllCells == 1)
        {
            DocxRowHeight[] pRows = docxTableHeight.rows;
            if (pRows[rowIndex].bRowBreakToNextPage == 0)
            {
                // A pending dirty row is cleared once it is reached. When this row lies after it,
                // the row is not split but marked for recalculation with the dirty row's index,
                // and the method returns at once.
                if (docxTableHeight.bDirtyRow == 1)
                {
                    int nDirtyRowIndex = docxTableHeight.dirtyRowIndex;
                    if (rowIndex == nDirtyRowIndex)
                    {
                        docxTableHeight.bDirtyRow = 0;
                    }
                    else if (rowIndex > nDirtyRowIndex)
                    {
                        docxTableHeight.bDirtyRow = 0;
                        pRows[rowIndex].bRecalculateRow = 1;
                        docxTableHeight.rows[rowIndex].splittedRow = 0;
                        // The extra height is the page space left minus 2. Example: page height
                        // 700 at y 650 gives 48; at y 699 it gives -1, which is clamped to 0
                        // below.
                        docxTableHeight.rows[rowIndex].dRecalculteExtraHeight = docxInfo.controls.pageLogicalHeight - *currYPos - 2;

                        row = docxTableHeight.rows[rowIndex];
                        if (row.dRecalculteExtraHeight < 0)
                        {
                            row.dRecalculteExtraHeight = 0;
                        }

                        docxTableHeight.rows[rowIndex].nRecalulatedRowIndex = docxTableHeight.dirtyRowIndex;
                        *currYPos = 0;
                        return 1;
                    }
                }

                // nSpin adds up the extra grid columns of spanned cells so aet can match each cell
                // with the cell in the same grid column of an earlier row.
                int nSpin = 0;
                int nIndex = 0;
                row = pRows[rowIndex];
                if (0 < row.cellsCount)
                {
                    do
                    {
                        nCurrSpin = nSpin;
                        // For a cell with merge type 3 or 2, the loop below walks upward while the
                        // matching cell in each earlier row has type 2. It stops at row 0, or at
                        // the first row whose matching cell is missing or has another type.
                        if (docxInfo.flags.isInfo == 1 && rowIndex > 0)
                        {
                            int nPrevCellMergeType = row.cells[nIndex].nVMergeType;
                            if (nPrevCellMergeType == 3 || nPrevCellMergeType == 2)
                            {
                                int prevRowIndex = rowIndex - 1;
                                DocxRowHeight prevRow = pRows[prevRowIndex];
                                if (nIndex < prevRow.cellsCount)
                                {
                                    int prevCurrentCellIndex = aet(prevRow, nIndex, nCurrSpin);
                                    if (prevRowIndex > 0)
                                    {
                                        do
                                        {
                                            pRows = docxTableHeight.rows;
                                            prevRow = pRows[prevRowIndex];
                                            if (prevCurrentCellIndex >= prevRow.cellsCount || prevRow.cells[prevCurrentCellIndex].nVMergeType != 2)
                                            {
                                                break;
                                            }

                                            prevRowIndex--;
                                            if (prevRowIndex >= 0)
                                            {
                                                prevCurrentCellIndex = aet(pRows[prevRowIndex], nIndex, nCurrSpin);
                                            }
                                        } while (prevRowIndex > 0);
                                    }

                                    if (prevRowIndex >= 0)
                                    {
                                        DocxRowHeight prevRowHeight = docxTableHeight.rows[prevRowIndex];
                                        if (prevCurrentCellIndex < prevRowHeight.cellsCount)
                                        {
                                            DocxCellHeight prevRowCell = prevRowHeight.cells[prevCurrentCellIndex];
                                            if (prevRowCell.nVMergeType == 1)
                                            {
                                                // ajw is the space left on the page; ajx adds the
                                                // merged content height of the type 1 cell found
                                                // above and that row's start y. Example: page 700 at
                                                // y 600 gives ajw 100; content 500 with start y 200
                                                // gives 800, which exceeds 700 and forces the break.
                                                ajw = docxInfo.controls.pageLogicalHeight - *currYPos;
                                                ajx = prevRowCell.dVMergeContentHeight + ajw + prevRowHeight.dRowStartYPos;
                                                // The forced break is skipped when exactly 2 units
                                                // remain.
                                                if (ajx > docxInfo.controls.pageLogicalHeight && ajw - 2 != 0)
                                                {
                                                    // Force next page
                                                    docxTableHeight.rows[rowIndex].bRecalculateRow = 1;
                                                    docxTableHeight.rows[rowIndex].splittedRow = 0;
                                                    docxTableHeight.rows[rowIndex].dRecalculteExtraHeight = docxInfo.controls.pageLogicalHeight - *currYPos - 2;

                                                    row = docxTableHeight.rows[rowIndex];
                                                    if (row.dRecalculteExtraHeight < 0)
                                                    {
                                                        row.dRecalculteExtraHeight = 0;
                                                    }

                                                    // The recorded index is the row holding the type 1
                                                    // cell, not the dirty row.
                                                    docxTableHeight.rows[rowIndex].nRecalulatedRowIndex = prevRowIndex;
                                                    *currYPos = 0;
                                                    return 1;
                                                }
                                            }
                                        }
                                    }
                                }
                            }
                        }

                        // Every cell uses the fixed part indices 0 and 1 here, not its own
                        // splitCount.
                        docxTableHeight.rows[rowIndex].cells[nIndex].splittedCell = 1;
                        docxTableHeight.rows[rowIndex].cells[nIndex].cellSplit[0].childLast = 0;
                        docxTableHeight.rows[rowIndex].cells[nIndex].cellSplit[0].ContentHeight = 0;
                        docxTableHeight.rows[rowIndex].cells[nIndex].cellSplit[1].bFirstPart = 1;
                        docxTableHeight.rows[rowIndex].cells[nIndex].cellSplit[1].childFirst = childAndLineFirst;
                        docxTableHeight.rows[rowIndex].cells[nIndex].cellSplit[1].firstLineNumber = childAndLineFirst;
                        pRows = docxTableHeight.rows;

                        row = pRows[rowIndex];
                        // A span of 0 adds nothing, and a span of n adds n-1 extra columns.
                        int currCellGridSpan = row.cells[nIndex].cellGridSpan;
                        if (currCellGridSpan != 0)
                        {
                            nSpin = currCellGridSpan + nSpin - 1;
                        }

                        nIndex++;
                    } while (nIndex < row.cellsCount);
                }

                // Marks the row as moved to the next page, so a later call with bSetAllCells set
                // does not split its cells again, and resets its start y to 0.
                docxTableHeight.rows[rowIndex].bRowBreakToNextPage = 1;
                docxTableHeight.rows[rowIndex].dRowStartYPos = 0;
            }
        }

        *currYPos = 0;
        // Every path returns 1 and leaves *currYPos at 0.
        return 1;
    }

    /*
     * Returns paragraph spacing after based on the next sibling.
     */
    internal static double aev(OpenXmlElement currentParagraph, double currentParagraphSpacingAfter, int bPrgContextualSpacing, string currParagraphStyle)
    {
        // Returns 0 for a null or non-paragraph element. When contextual spacing is off, the given
        // spacing is returned as it is.
        if (currentParagraph != null)
        {
            Paragraph paragraph;
            OpenXmlElement pStart;
            OpenXmlElement nextSibling;

            if (currentParagraph is Paragraph)
            {
                if (bPrgContextualSpacing == 1)
                {
                    paragraph = (Paragraph)currentParagraph;
                    // Siblings other than paragraphs, tables, SdtBlock and InsertedRun are
                    // skipped. The first sibling of those kinds decides the result.
                    nextSibling = paragraph.NextSibling();
                    if (nextSibling != null)
                    {
                        do
                        {
                            if (nextSibling is Paragraph)
                            {
                                pStart = nextSibling.GetFirstChild<ParagraphProperties>();
                                if (pStart == null)
                                {
                                    // A following paragraph without properties keeps the spacing,
                                    // even when the current style is null.
                                    return currentParagraphSpacingAfter;
                                }

                                ParagraphStyleId styleId = pStart.GetFirstChild<ParagraphStyleId>();
                                if (styleId != null)
                                {
                                    // A following paragraph with the same style id drops the
                                    // spacing after, as contextual spacing requires; a different
                                    // id keeps it.
                                    if (styleId.Val != null && (string)styleId.Val == currParagraphStyle)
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
                                    // A following paragraph with no style id counts as a match
                                    // only when the current style is also null.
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
                            else if (nextSibling is Table || nextSibling is SdtBlock || nextSibling is InsertedRun)
                            {
                                // A table, content control or inserted run before the next
                                // paragraph keeps the spacing.
                                return currentParagraphSpacingAfter;
                            }

                            nextSibling = nextSibling.NextSibling();
                        } while (nextSibling != null);
                    }

                    // When no deciding sibling is found, the spacing is kept.
                    return currentParagraphSpacingAfter;
                }
                else
                {
                    return currentParagraphSpacingAfter;
                }
            }
        }

        return 0;
    }
}
