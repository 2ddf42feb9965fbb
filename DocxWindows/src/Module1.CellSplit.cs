/*
 * Decides how a table cell is divided when its content would pass the bottom of the page,
 * recording each piece as a cell split part with its height, its first and last child, and its
 * first and last paragraph line or inner-table row. SplitCellAtPageBreak reads the current
 * paragraph's line list from docxInfo.docxPrgLinePr and writes into the row and cell arrays of
 * DocxTableHeight. It raises each row part to its tallest cell part and moves the ref currYPos for
 * the next page, while rows that are not divided here are handed to RowSplitCell.
 * ApplyTableBordersToCell passes table edge borders to sk, and GetFollowingRow and GetNextTableRow
 * find the next row, looking inside content-control rows.
 */
using DocumentFormat.OpenXml;
using DocumentFormat.OpenXml.Wordprocessing;
using DocxWindows;

internal partial class Module1
{

    /// <summary>
    /// Handles one child of a cell, a paragraph or an inner table, found at position
    /// cellChildCount. Every path returns 1, so the real result lies in the split parts, the row
    /// flags and currYPos. Three cases are tried in order. First, the paragraph and its space after
    /// pass the page in a row that may split. Second, an inner table passes the page. Third, the
    /// row cannot split, or it has a fixed or minimum height that no longer fits.
    /// </summary>
    internal static int SplitCellAtPageBreak(DocxInfo docxInfo, DocxTableHeight docxTableHeight, DocxTblPr docxTblPr, int rowIndex, int cellIndex, ref double currYPos, double cellHeight, double prgHeight, double curSpacingBefore, int cellChildCount, int bInnerTable, DocxTableHeight innerTableHeight, OpenXmlElement paragraphElement)
    {
        // When table heights are not being gathered, nothing is recorded.
        if (!docxTableHeight.getTableHeight)
        {
            return 1;
        }

        // Parts are capped, so once the cell or the row has 49 or more parts, no further split is
        // made.
        if (docxTableHeight.rows[rowIndex].cells[cellIndex].splitCount >= 49 || docxTableHeight.rows[rowIndex].splitCount >= 49)
        {
            return 1;
        }

        DocxPrgLinePrLinkList prgLines = docxInfo.docxPrgLinePr;
        // Space after the current paragraph, with contextual spacing passed as 1 or 0. It is added
        // only under the paragraph's last line when the page bottom is checked.
        double spacingAfter = CalculateSpacing(paragraphElement, prgLines.currPrgSpacingAfter, prgLines.currPrgContextualSpacing ? 1 : 0, prgLines.currPrgStyle);
        double pageDPI = docxInfo.pageDPI;
        // Border sizes are in eighths of a point, so size * 0.125 / 72 * DPI gives device units,
        // and the top border counts half. For example, a size 8 border at 96 DPI is 1 pt, about
        // 1.33 units, or 0.67 units on top.
        double topBorder = docxTableHeight.topBorderSize * 0.125 / 72.0 * pageDPI * 0.5;
        double bottomBorderSize = docxTableHeight.bottomBorderSize;
        double bottomBorder = bottomBorderSize * 0.125 / 72.0 * pageDPI;
        DocxTableBorderValues tableBottomBorder = docxTblPr.tableBorder.bottom;
        // The larger of the row's bottom border and the table's bottom border sets the bottom
        // allowance.
        if (tableBottomBorder.haveBorder)
        {
            double tableBottomSize = tableBottomBorder.size;
            if (tableBottomSize > bottomBorderSize)
            {
                bottomBorder = tableBottomSize * 0.125 / 72.0 * pageDPI;
            }
        }

        // totalHeight is the cell's full height with both border allowances, and it is checked
        // against pageLogicalHeight starting from currYPos.
        double totalHeight = topBorder + cellHeight + bottomBorder;
        double linesHeight = 0.0;
        int fittingLines = 0;
        int bWidowParagraph = 0;
        DocxRowHeight row = docxTableHeight.rows[rowIndex];
        DocxCellHeight cell = row.cells[cellIndex];
        // For a row that has not been pushed to the next page, part 0 is marked as a last part and
        // the current part is taken to run through the current child. The branches below lower
        // childLast when the child moves on.
        if (row.bRowBreakToNextPage == 0)
        {
            cell.cellSplit[0].bLastPart = 1;
            cell.cellSplit[cell.splitCount].childLast = cellChildCount;
        }

        // The first cell of a vertical merge is never split here, so it returns after that
        // bookkeeping.
        if (docxTblPr.cell.bVerMerge && docxTblPr.cell.verMergedCell == MergedCellValues.Restart)
        {
            return 1;
        }

        // First case: the cell plus the paragraph's space after runs past the page.
        if (totalHeight + currYPos + spacingAfter > docxInfo.controls.pageLogicalHeight)
        {
            int bCannotSplit = row.bCannotSplit;
            // Goes on when the row may split and has not been moved. It also goes on when a row
            // that cannot split was moved to a new page and this cell already has an earlier part.
            if ((bCannotSplit == 0 && row.bRowBreakToNextPage == 0) || (bCannotSplit == 1 && row.bRowBreakToNextPage == 1 && cell.splitCount > 0))
            {
                // Exact-height rows and cells that contain inner tables skip this block and fall
                // to the later checks.
                if (!Equals(docxTblPr.row.height.rule, HeightRuleValues.Exact) && bInnerTable == 0)
                {
                    // In a moved, unsplittable row with an earlier part, the current part ends at
                    // the previous child.
                    if (row.bCannotSplit == 1 && row.bRowBreakToNextPage == 1 && cellChildCount > 0)
                    {
                        int splitCount = cell.splitCount;
                        if (splitCount > 0)
                        {
                            cell.cellSplit[splitCount].childLast = cellChildCount - 1;
                        }
                    }

                    // In the information pass, a continuing vertically merged cell that overflows
                    // is not split. Instead the table is marked dirty, and dirtyRowIndex keeps the
                    // lowest such row (for example, 5 followed by row 3 gives 3). A later split
                    // copies that index into nRecalulatedRowIndex.
                    if (docxInfo.flags.isInfo == 1 && docxTblPr.cell.bVerMerge && docxTblPr.cell.verMergedCell == MergedCellValues.Continue && row.bRecalculatedSplittedRow == 0)
                    {
                        if (docxTableHeight.bDirtyRow == 1)
                        {
                            int dirtyRowIndex = docxTableHeight.dirtyRowIndex;
                            docxTableHeight.dirtyRowIndex = (rowIndex < dirtyRowIndex) ? rowIndex : dirtyRowIndex;
                        }
                        else
                        {
                            docxTableHeight.dirtyRowIndex = rowIndex;
                        }

                        docxTableHeight.bDirtyRow = 1;
                        return 1;
                    }

                    // bSplitVerticalMergeCell stays set while a merged cell is split, and a later
                    // split of a non-merged cell in the same row reads it and clears it.
                    if (docxTblPr.cell.bVerMerge)
                    {
                        row.bSplitVerticalMergeCell = 1;
                    }

                    // A merged cell in a table that is itself an inner table is not divided line
                    // by line. The row goes to RowSplitCell and the flag is cleared.
                    if (docxTblPr.cell.bVerMerge && docxTableHeight.innerTable == 1)
                    {
                        RowSplitCell(docxInfo, docxTableHeight, ref currYPos, rowIndex, cellIndex, 1, 1);
                        row.bSplitVerticalMergeCell = 0;
                        return 1;
                    }

                    // Line-by-line splitting applies only to auto-height rows and to at-least rows
                    // whose minimum is below the content height.
                    if ((Equals(docxTblPr.row.height.rule, HeightRuleValues.AtLeast) && docxTblPr.row.height.value < totalHeight) || Equals(docxTblPr.row.height.rule, HeightRuleValues.Auto))
                    {
                        DocxPrgLinePrLinkList lineList = docxInfo.docxPrgLinePr;
                        DocxPrgLinePr firstLine = lineList.first;
                        if (firstLine != null)
                        {
                            bool bMoveParagraph = true;
                            // Space after applies to the first line only when that line is also
                            // the paragraph's last.
                            double firstLineSpacing = (firstLine.next == null) ? spacingAfter : 0.0;
                            // fixedHeight is the cell height without this paragraph but with its
                            // space before. For example, totalHeight 400, paragraph 120 and space
                            // before 10 give 290.
                            double fixedHeight = totalHeight - prgHeight + curSpacingBefore;
                            double startYPos = currYPos;
                            double pageHeight = docxInfo.controls.pageLogicalHeight;
                            // If not even the first line fits, bMoveParagraph stays true and the
                            // whole paragraph moves.
                            if (firstLine.lineHeight + fixedHeight + startYPos + firstLineSpacing < pageHeight)
                            {
                                int widowControlLine = 0;
                                double lastLineHeight = 0.0;
                                DocxPrgLinePr line = firstLine;
                                // Counts the lines that fit above the page bottom and stops at the
                                // first one that does not, using a strict comparison. For example,
                                // with page 1000, fixed 290, start 600 and lines of 30, totals of
                                // 920, 950 and 980 fit, then the fourth line reaches 1010, giving
                                // 3.
                                do
                                {
                                    DocxPrgLinePr nextLine = line.next;
                                    double lineSpacing = (nextLine == null) ? spacingAfter : 0.0;
                                    double lineHeight = line.lineHeight;
                                    if (!(pageHeight > fixedHeight + linesHeight + lineHeight + startYPos + lineSpacing))
                                    {
                                        break;
                                    }

                                    fittingLines++;
                                    lastLineHeight = lineHeight;
                                    linesHeight = lineHeight + linesHeight;
                                    line = nextLine;
                                }
                                while (line != null);

                                bMoveParagraph = false;
                                // Widow and orphan control applies when the paragraph asks for it
                                // and compatibilityMode is above 14. If all lines but one fit, one
                                // more line moves so that two go together. If that leaves one line
                                // of a paragraph longer than two, or none, the whole paragraph
                                // moves. For 3 lines with 2 fitting, the count drops to 1 and the
                                // paragraph moves. For 5 lines with 4 fitting, 3 stay and
                                // widowControlLine becomes 1.
                                if (lineList.windowControl == 1 && docxInfo.docxDocSettings.compatibilityMode > 14)
                                {
                                    int linesCount = lineList.linesCount;
                                    if (fittingLines + 1 == linesCount)
                                    {
                                        linesHeight -= lastLineHeight;
                                        fittingLines--;
                                        widowControlLine = 1;
                                    }

                                    if ((linesCount > 2 && fittingLines == 1) || fittingLines == 0)
                                    {
                                        bWidowParagraph = 1;
                                        fittingLines = 0;
                                        bMoveParagraph = true;
                                    }
                                }

                                if (!bMoveParagraph)
                                {
                                    // The part ends at line fittingLines of this paragraph. Its
                                    // height measured from the cell top is the content before the
                                    // paragraph plus the lines kept.
                                    cell.cellSplit[cell.splitCount].lastLineNumber = fittingLines;
                                    double splitHeight = cellHeight - prgHeight + linesHeight + curSpacingBefore;
                                    cell.cellSplit[cell.splitCount].ContentHeight = splitHeight;
                                    // Subtracting the earlier parts turns that height from the
                                    // cell top into this part's own height. For example, 500 with
                                    // one earlier part of 300 leaves 200.
                                    for (int splitIndex = 1; splitIndex <= cell.splitCount; splitIndex++)
                                    {
                                        cell.cellSplit[cell.splitCount].ContentHeight -= cell.cellSplit[splitIndex - 1].ContentHeight;
                                    }

                                    cell.splittedCell = 1;
                                    DocxRowSplit rowSplit = row.rowsSplit[cell.splitCount];
                                    double cellSplitHeight = cell.cellSplit[cell.splitCount].ContentHeight;
                                    // A row part is as tall as its tallest cell part, and
                                    // widowControlLine is recorded only by the cell that sets that
                                    // height.
                                    if (cellSplitHeight > rowSplit.ContentHeight)
                                    {
                                        rowSplit.ContentHeight = cellSplitHeight;
                                        rowSplit.widowControlLine = widowControlLine;
                                    }

                                    // Marks the next part as a first part, so cellSplit needs room
                                    // at splitCount + 1.
                                    cell.cellSplit[cell.splitCount + 1].bFirstPart = 1;
                                    // Applies when this non-merged cell follows a split merged
                                    // cell, the table is dirty and this cell's part is shorter
                                    // than the row part. The row is then reset for recalculation
                                    // instead. Its part height is cleared, the gap below this
                                    // cell's part less 2 is kept in dRecalculteExtraHeight,
                                    // currYPos returns to 0 and no new part is started.
                                    if (!docxTblPr.cell.bVerMerge && row.bSplitVerticalMergeCell == 1)
                                    {
                                        row.bSplitVerticalMergeCell = 0;
                                        if (docxTableHeight.bDirtyRow == 1 && cell.cellSplit[cell.splitCount].ContentHeight < row.rowsSplit[cell.splitCount].ContentHeight)
                                        {
                                            docxTableHeight.bDirtyRow = 0;
                                            row.bRecalculateRow = 1;
                                            row.splittedRow = 0;
                                            row.dRecalculteExtraHeight = 0.0;
                                            row.rowsSplit[cell.splitCount].ContentHeight = 0.0;
                                            if (pageHeight > row.rowsSplit[cell.splitCount].ContentHeight + currYPos)
                                            {
                                                row.dRecalculteExtraHeight = pageHeight - (cell.cellSplit[cell.splitCount].ContentHeight + currYPos) - 2.0;
                                            }

                                            row.nRecalulatedRowIndex = docxTableHeight.dirtyRowIndex;
                                            currYPos = 0.0;
                                            return 1;
                                        }
                                    }
                                }
                            }

                            // Moving the paragraph: the current part keeps only the cell content
                            // above it.
                            if (bMoveParagraph)
                            {
                                cell.splittedCell = 1;
                                // For example, a cell of 400 with a paragraph of 120 leaves 280.
                                double remainingHeight = cellHeight - prgHeight;
                                cell.cellSplit[cell.splitCount].ContentHeight = remainingHeight;
                                // When the paragraph is the cell's whole content, nothing is left
                                // behind and the row goes to RowSplitCell. The exception is cell 0
                                // of a vertical merge whose paragraph moved under widow control.
                                if (cellHeight == prgHeight && (cellIndex != 0 || bWidowParagraph != 1 || !docxTblPr.cell.bVerMerge))
                                {
                                    RowSplitCell(docxInfo, docxTableHeight, ref currYPos, rowIndex, cellIndex, 1, 1);
                                    return 1;
                                }

                                // The previous child is the last one in this part. A
                                // lastLineNumber of -1 means the part keeps none of this
                                // paragraph's lines.
                                if (cellChildCount > 0)
                                {
                                    cell.cellSplit[cell.splitCount].childLast = cellChildCount - 1;
                                    cell.cellSplit[cell.splitCount].lastLineNumber = -1;
                                }

                                // At-least rows raise this part to the minimum height. For a later
                                // part, the next step replaces that value with the remaining
                                // height minus the earlier parts, so the minimum only counts for
                                // part 0.
                                if (Equals(docxTblPr.row.height.rule, HeightRuleValues.AtLeast))
                                {
                                    DocxCellSplit currentSplit = cell.cellSplit[cell.splitCount];
                                    double minRowHeight = docxTblPr.row.height.value;
                                    if (minRowHeight > currentSplit.ContentHeight)
                                    {
                                        currentSplit.ContentHeight = minRowHeight;
                                    }
                                }

                                if (cell.splitCount > 0)
                                {
                                    cell.cellSplit[cell.splitCount].ContentHeight = remainingHeight;
                                    for (int splitIndex = 1; splitIndex <= cell.splitCount; splitIndex++)
                                    {
                                        cell.cellSplit[cell.splitCount].ContentHeight -= cell.cellSplit[splitIndex - 1].ContentHeight;
                                    }
                                }

                                DocxRowSplit moveRowSplit = row.rowsSplit[cell.splitCount];
                                double moveSplitHeight = cell.cellSplit[cell.splitCount].ContentHeight;
                                if (moveSplitHeight > moveRowSplit.ContentHeight)
                                {
                                    moveRowSplit.ContentHeight = moveSplitHeight;
                                }

                                // When widow control moved the whole paragraph, earlier cells in
                                // the row that were not split set a lower bound on the row part. A
                                // row part that is still empty is flagged as widowEmptyCell.
                                if (bWidowParagraph == 1)
                                {
                                    double maxCellHeight = 0.0;
                                    DocxCellHeight[] rowCells = row.cells;
                                    for (int prevCellIndex = 0; prevCellIndex < cellIndex; prevCellIndex++)
                                    {
                                        DocxCellHeight prevCell = rowCells[prevCellIndex];
                                        if (prevCell.splittedCell == 0)
                                        {
                                            double prevCellHeight = prevCell.cellContentHeight;
                                            if (prevCellHeight > maxCellHeight)
                                            {
                                                maxCellHeight = prevCellHeight;
                                            }
                                        }
                                    }

                                    DocxRowSplit widowRowSplit = row.rowsSplit[cell.splitCount];
                                    if (maxCellHeight > widowRowSplit.ContentHeight)
                                    {
                                        widowRowSplit.ContentHeight = maxCellHeight;
                                    }

                                    if (widowRowSplit.ContentHeight == 0.0)
                                    {
                                        widowRowSplit.widowEmptyCell = 1;
                                    }
                                }

                                cell.cellSplit[cell.splitCount + 1].bFirstPart = 1;
                            }
                        }
                        else
                        {
                            // With no line data for the paragraph, it moves as a whole, the same
                            // way as above but without the row-height and widow steps.
                            cell.splittedCell = 1;
                            double emptyHeight = cellHeight - prgHeight;
                            cell.cellSplit[cell.splitCount].ContentHeight = emptyHeight;
                            if (cellChildCount > 0)
                            {
                                cell.cellSplit[cell.splitCount].childLast = cellChildCount - 1;
                                cell.cellSplit[cell.splitCount].lastLineNumber = -1;
                            }

                            if (cell.splitCount > 0)
                            {
                                cell.cellSplit[cell.splitCount].ContentHeight = emptyHeight;
                                for (int splitIndex = 1; splitIndex <= cell.splitCount; splitIndex++)
                                {
                                    cell.cellSplit[cell.splitCount].ContentHeight -= cell.cellSplit[splitIndex - 1].ContentHeight;
                                }
                            }

                            DocxRowSplit lastRowSplit = row.rowsSplit[row.splitCount];
                            double emptySplitHeight = cell.cellSplit[cell.splitCount].ContentHeight;
                            if (emptySplitHeight > lastRowSplit.ContentHeight)
                            {
                                lastRowSplit.ContentHeight = emptySplitHeight;
                            }

                            cell.cellSplit[cell.splitCount + 1].bFirstPart = 1;
                        }

                        // In a dirty table the row is marked for recalculation instead of being
                        // split: the dirty flag is cleared, currYPos resets to 0 and no part is
                        // added. When fittingLines + 1 equals the line count, the space left below
                        // the row part, less 2, becomes dRecalculteExtraHeight.
                        if (docxTableHeight.bDirtyRow == 1)
                        {
                            docxTableHeight.bDirtyRow = 0;
                            row.bRecalculateRow = 1;
                            row.splittedRow = 0;
                            row.dRecalculteExtraHeight = 0.0;
                            if (fittingLines + 1 == docxInfo.docxPrgLinePr.linesCount)
                            {
                                double rowSplitHeight = row.rowsSplit[cell.splitCount].ContentHeight;
                                if (rowSplitHeight > 0.0)
                                {
                                    double rowBottom = rowSplitHeight + currYPos;
                                    double pageBottom = docxInfo.controls.pageLogicalHeight;
                                    if (pageBottom > rowBottom)
                                    {
                                        row.dRecalculteExtraHeight = pageBottom - rowBottom - 2.0;
                                    }
                                }
                            }

                            row.nRecalulatedRowIndex = docxTableHeight.dirtyRowIndex;
                            currYPos = 0.0;
                            return 1;
                        }

                        // currYPos becomes the negative sum of all parts so far. For example,
                        // parts of 300 and 120 give -420.
                        currYPos = 0.0;
                        for (int splitIndex = 0; splitIndex <= cell.splitCount; splitIndex++)
                        {
                            currYPos -= cell.cellSplit[splitIndex].ContentHeight;
                        }

                        row.splittedRow = 1;
                        cell.splitCount++;
                        if (cell.splitCount > row.splitCount)
                        {
                            row.splitCount = cell.splitCount;
                        }

                        cell.cellSplit[cell.splitCount].childFirst = cellChildCount;
                        cell.cellSplit[cell.splitCount].firstLineNumber = fittingLines + 1;
                        if (docxInfo.flags.isInfo != 0)
                        {
                            docxTableHeight.isFirstRow = 1;
                            docxTableHeight.isLastRow = 0;
                        }

                        return 1;
                    }

                    // Rows whose at-least minimum covers the content, or that use another height
                    // rule, go to RowSplitCell whole with flags 1 and 0.
                    RowSplitCell(docxInfo, docxTableHeight, ref currYPos, rowIndex, cellIndex, 1, 0);
                    row.bSplitVerticalMergeCell = 0;
                    return 1;
                }
            }
        }

        // Second case: an inner table in a row that may split, was not moved and is not exact
        // makes the cell, counted without space after, pass the page.
        if (totalHeight + currYPos > docxInfo.controls.pageLogicalHeight)
        {
            if (row.bCannotSplit == 0 && row.bRowBreakToNextPage == 0 && !Equals(docxTblPr.row.height.rule, HeightRuleValues.Exact) && bInnerTable == 1)
            {
                if ((Equals(docxTblPr.row.height.rule, HeightRuleValues.AtLeast) && docxTblPr.row.height.value < totalHeight) || Equals(docxTblPr.row.height.rule, HeightRuleValues.Auto))
                {
                    double innerTableTotal = innerTableHeight.tableHeight;
                    // usedHeight starts at the bottom of the content above the inner table, and
                    // each inner row is added until one would pass the page. For example, a cell
                    // of 500 holding a 300 inner table at currYPos 600 starts at 800. With rows of
                    // 100 and 150 on a 1000 page, the first reaches 900 and fits, while the second
                    // overflows, giving innerRowIndex 1 and innerRowsHeight 100.
                    double usedHeight = cellHeight + currYPos - innerTableTotal;
                    double innerRowsHeight = 0.0;
                    cell.cellSplit[cell.splitCount].spaceBeforeInnerTable = cellHeight - innerTableTotal;
                    int innerRowIndex = 0;
                    int innerRowsCount = innerTableHeight.rowsCount;
                    double innerPageHeight = docxInfo.controls.pageLogicalHeight;
                    DocxRowHeight[] innerRows = innerTableHeight.rows;
                    bool bRowOverflows = false;
                    while (innerRowIndex < innerRowsCount)
                    {
                        double innerRowHeight = innerRows[innerRowIndex].rowHeight;
                        if (innerRowHeight + usedHeight > innerPageHeight)
                        {
                            bRowOverflows = true;
                            break;
                        }

                        usedHeight = innerRowHeight + usedHeight;
                        innerRowsHeight = innerRowHeight + innerRowsHeight;
                        innerRowIndex++;
                    }

                    // If every inner row fits, nothing is split.
                    if (!bRowOverflows)
                    {
                        return 1;
                    }

                    // When the overflowing inner row was itself split, this part ends with that
                    // row's first piece. Each further piece of the row becomes its own cell part
                    // covering only that row, and it raises row.splitCount and the row part height
                    // when it goes past them.
                    if (innerRows[innerRowIndex].splittedRow == 1)
                    {
                        cell.splittedCell = 1;
                        cell.cellSplit[cell.splitCount].lastRowIndex = innerRowIndex;
                        cell.cellSplit[cell.splitCount].ContentHeight = innerTableHeight.rows[innerRowIndex].rowsSplit[0].ContentHeight + (cellHeight - innerTableHeight.tableHeight) + innerRowsHeight;
                        DocxRowSplit tableRowSplit = row.rowsSplit[row.splitCount];
                        double innerSplitHeight = cell.cellSplit[cell.splitCount].ContentHeight;
                        if (innerSplitHeight > tableRowSplit.ContentHeight)
                        {
                            tableRowSplit.ContentHeight = innerSplitHeight;
                        }
                        if (innerTableHeight.rows[innerRowIndex].splitCount > 1)
                        {
                            for (int innerSplitIndex = 1; innerSplitIndex < innerTableHeight.rows[innerRowIndex].splitCount; innerSplitIndex++)
                            {
                                cell.splitCount++;
                                cell.cellSplit[cell.splitCount].childFirst = cellChildCount;
                                cell.cellSplit[cell.splitCount].childLast = cellChildCount;
                                cell.cellSplit[cell.splitCount].firstRowIndex = innerRowIndex;
                                cell.cellSplit[cell.splitCount].spaceBeforeInnerTable = innerRowsHeight;
                                cell.cellSplit[cell.splitCount].lastRowIndex = innerRowIndex;
                                cell.cellSplit[cell.splitCount].ContentHeight = innerTableHeight.rows[innerRowIndex].rowsSplit[innerSplitIndex].ContentHeight;
                                if (cell.splitCount > row.splitCount)
                                {
                                    row.splitCount = cell.splitCount;
                                    row.rowsSplit[row.splitCount].ContentHeight = cell.cellSplit[cell.splitCount].ContentHeight;
                                }
                            }
                        }
                    }
                    else
                    {
                        // If the first inner row already overflows, the row is handed to
                        // RowSplitCell with flags 0 and 0. Otherwise the part ends at the row
                        // before the one that overflows.
                        if (innerRowIndex == 0)
                        {
                            RowSplitCell(docxInfo, docxTableHeight, ref currYPos, rowIndex, cellIndex, 0, 0);
                            return 1;
                        }

                        cell.splittedCell = 1;
                        cell.cellSplit[cell.splitCount].lastRowIndex = innerRowIndex - 1;
                        cell.cellSplit[cell.splitCount].ContentHeight = cellHeight - innerTableHeight.tableHeight + innerRowsHeight;
                        DocxRowSplit previousRowSplit = row.rowsSplit[row.splitCount];
                        double previousSplitHeight = cell.cellSplit[cell.splitCount].ContentHeight;
                        if (previousSplitHeight > previousRowSplit.ContentHeight)
                        {
                            previousRowSplit.ContentHeight = previousSplitHeight;
                        }
                    }

                    // As in the first case, the next part starts at this child and at the
                    // overflowing inner row, the rows kept are recorded as spaceBeforeInnerTable,
                    // and currYPos becomes the negative sum of the parts.
                    cell.cellSplit[cell.splitCount + 1].bFirstPart = 1;
                    currYPos = 0.0;
                    for (int splitIndex = 0; splitIndex <= cell.splitCount; splitIndex++)
                    {
                        currYPos -= cell.cellSplit[splitIndex].ContentHeight;
                    }

                    row.splittedRow = 1;
                    cell.splitCount++;
                    if (cell.splitCount > row.splitCount)
                    {
                        row.splitCount = cell.splitCount;
                    }

                    cell.cellSplit[cell.splitCount].childFirst = cellChildCount;
                    cell.cellSplit[cell.splitCount].firstRowIndex = innerRowIndex;
                    cell.cellSplit[cell.splitCount].spaceBeforeInnerTable = innerRowsHeight;
                    if (docxInfo.flags.isInfo != 0)
                    {
                        docxTableHeight.isFirstRow = 1;
                        docxTableHeight.isLastRow = 0;
                    }

                    return 1;
                }

                // Rows whose at-least minimum covers the content, or that use another height rule,
                // go to RowSplitCell whole.
                RowSplitCell(docxInfo, docxTableHeight, ref currYPos, rowIndex, cellIndex, 0, 0);
                return 1;
            }
        }

        double yPosition = currYPos;
        double pageLimit = docxInfo.controls.pageLogicalHeight;
        // Third case: overflowing rows that cannot split or were already moved go whole to
        // RowSplitCell.
        if (yPosition + totalHeight + spacingAfter > pageLimit && (row.bCannotSplit == 1 || row.bRowBreakToNextPage == 1))
        {
            RowSplitCell(docxInfo, docxTableHeight, ref currYPos, rowIndex, cellIndex, 1, 1);
            return 1;
        }

        DocxRowHeightValue rowHeightValue = docxTblPr.row.height;
        // Exact and at-least rows whose declared height plus borders passes the page also go to
        // RowSplitCell, even when their content fits.
        if (rowHeightValue.value + topBorder + bottomBorder + yPosition > pageLimit && (Equals(rowHeightValue.rule, HeightRuleValues.Exact) || Equals(docxTblPr.row.height.rule, HeightRuleValues.AtLeast)))
        {
            RowSplitCell(docxInfo, docxTableHeight, ref currYPos, rowIndex, cellIndex, 1, 1);
        }

        return 1;
    }

    /// <summary>
    /// Each outer table edge that has a border is passed to sk together with the matching border of
    /// a cell on that edge. That is the top for first-row cells, the bottom for last-row cells, the
    /// left for the first column and the right for the last column.
    /// </summary>
    internal static void ApplyTableBordersToCell(DocxTableHeight docxTableHeight, DocxTblPr docxTblPr, int rowIndex, int cellIndex)
    {
        if (docxTableHeight.rows[rowIndex].cells[cellIndex].rowFlags.firstRow && docxTblPr.tableBorder.top.haveBorder)
        {
            sk(docxTableHeight.rows[rowIndex].cells[cellIndex].borders.top, docxTblPr.tableBorder.top);
        }

        if (docxTableHeight.rows[rowIndex].cells[cellIndex].rowFlags.lastRow && docxTblPr.tableBorder.bottom.haveBorder)
        {
            sk(docxTableHeight.rows[rowIndex].cells[cellIndex].borders.bottom, docxTblPr.tableBorder.bottom);
        }

        if (docxTableHeight.rows[rowIndex].cells[cellIndex].cellFlags.firstCol && docxTblPr.tableBorder.left.haveBorder)
        {
            sk(docxTableHeight.rows[rowIndex].cells[cellIndex].borders.left, docxTblPr.tableBorder.left);
        }

        if (docxTableHeight.rows[rowIndex].cells[cellIndex].cellFlags.lastCol && docxTblPr.tableBorder.right.haveBorder)
        {
            sk(docxTableHeight.rows[rowIndex].cells[cellIndex].borders.right, docxTblPr.tableBorder.right);
        }
    }

    /// <summary>
    /// Scans the following siblings and skips anything that is neither a TableRow nor an SdtRow.
    /// Returns the first TableRow, or the first TableRow inside an SdtRow's content, or null when
    /// the siblings run out.
    /// </summary>
    internal static TableRow GetNextTableRow(OpenXmlElement CurRowElement)
    {
        OpenXmlElement openXmlElement = CurRowElement.NextSibling();
        while (openXmlElement != null)
        {
            if (openXmlElement is TableRow)
            {
                return (TableRow)openXmlElement;
            }

            if (openXmlElement is SdtRow)
            {
                OpenXmlElement sdtContent = openXmlElement.GetFirstChild<SdtContentRow>();
                if (sdtContent != null)
                {
                    return sdtContent.GetFirstChild<TableRow>();
                }
            }

            openXmlElement = openXmlElement.NextSibling();
        }

        return null;
    }

    /// <summary>
    /// Finds the row after CurRowElement whether it sits directly in a Table or inside a content
    /// control's SdtContentRow. In the second case the search continues from the enclosing SdtRow,
    /// and any other parent gives null.
    /// </summary>
    internal static TableRow GetFollowingRow(OpenXmlElement CurRowElement)
    {
        if (CurRowElement.Parent is Table)
        {
            return GetNextTableRow(CurRowElement);
        }

        if (CurRowElement.Parent is SdtContentRow)
        {
            OpenXmlElement openXmlElement = CurRowElement.Parent;
            // Climbs through the parents to the nearest SdtRow, ending with null if there is none.
            while (openXmlElement != null && !(openXmlElement is SdtRow))
            {
                openXmlElement = openXmlElement.Parent;
            }

            if (openXmlElement != null)
            {
                return GetNextTableRow(openXmlElement);
            }
        }

        return null;
    }
}
