/*
 * Measures one table cell against the page height and, when the cell does not fit, records where
 * it splits across pages: by whole paragraphs, by paragraph lines, or by rows of a nested table.
 * All of this is written into the per-row and per-cell split arrays of DocxTableHeight, and
 * currYPos is reset for the next page. In some cases the work is handed to aeu, or the row is
 * flagged for a later recalculation pass. The split records and currYPos are shared with the
 * callers, so calls for one cell must follow in order, one split at a time. Smaller helpers apply
 * table-level outer borders to edge cells and find the table row that follows a given row,
 * including rows inside row-level content controls.
 */
using System;
using Diag = System.Diagnostics;
using DocxWindows;
using DocumentFormat.OpenXml;
using DocumentFormat.OpenXml.Packaging;
using DocumentFormat.OpenXml.Wordprocessing;
using DocumentFormat.OpenXml.Drawing.Wordprocessing;
using Dwp = DocumentFormat.OpenXml.Drawing.Wordprocessing;
using A = DocumentFormat.OpenXml.Drawing;
using Pic = DocumentFormat.OpenXml.Drawing.Pictures;
using PPT_A = DocumentFormat.OpenXml.Presentation;

internal partial class Module1
{
    /// <summary>
    /// Returns 1 on every path, so callers learn the outcome only from the mutated DocxTableHeight
    /// fields and *currYPos. The tests run in order: an overflow that counts the paragraph's
    /// spacing after, for a row that may split; an overflow of an inner table; a row that cannot
    /// split; and finally an explicit row height that would cross the page bottom. Only the first
    /// three can return early.
    /// </summary>
    internal static unsafe int aew(DocxInfo docxInfo, DocxTableHeight docxTableHeight, DocxTblPr docxTblPr, int rowIndex, int cellIndex, double* currYPos, double cellHeight, double prgHeight, double curSpacingBefore, int cellChildCount, int bInnerTable, DocxTableHeight innerTableHeight, OpenXmlElement paragraphElement)
    {
        // Nothing is recorded unless height collection is switched on for this table.
        if (docxTableHeight.getTableHeight)
        {
            DocxRowHeight docxRowHeight = docxTableHeight.rows[rowIndex];
            // Once either the cell or its row has 49 or more split parts, no further parts are
            // added and the method returns at once.
            if (docxRowHeight.cells[cellIndex].splitCount < 49 && docxRowHeight.splitCount < 49)
            {
                DocxPrgLinePrLinkList docxPrgLinePr = docxInfo.docxPrgLinePr;
                // The value from aev is used below as the space after the current paragraph. It
                // counts in the first overflow test and on the paragraph's last line, but not in
                // the inner-table test.
                double spacingAfter = Module1.aev(paragraphElement, docxPrgLinePr.currPrgSpacingAfter, docxPrgLinePr.currPrgContextualSpacing ? 1 : 0, docxPrgLinePr.currPrgStyle);
                double pageDPI = (double)docxInfo.pageDPI;
                // Border sizes are in eighths of a point, as in WordprocessingML, and are
                // converted to page units with pageDPI. Only half of the top border is counted.
                // For example, size 8 at 96 DPI gives 8 × 0.125 / 72 × 96 ≈ 1.33, and the top
                // contributes about 0.67.
                double topBorderHeight = (double)docxTableHeight.topBorderSize * 0.125 / 72.0 * pageDPI * 0.5;
                double tableBorderSize = 0.0;
                double bottomBorderSize = (double)docxTableHeight.bottomBorderSize;
                double bottomBorderHeight = bottomBorderSize * 0.125 / 72.0 * pageDPI;
                DocxTableBorderValues bottom = docxTblPr.tableBorder.bottom;
                // The larger of the cell's bottom border and the table's bottom border sets the
                // bottom height, and the table value is used only when its haveBorder flag is set.
                if (bottom.haveBorder)
                {
                    tableBorderSize = bottom.size;
                    if (tableBorderSize > bottomBorderSize)
                    {
                        bottomBorderHeight = tableBorderSize * 0.125 / 72.0 * pageDPI;
                    }
                }
                double totalCellHeight = topBorderHeight + cellHeight + bottomBorderHeight;
                double linesHeight = 0.0;
                int linesFit = 0;
                int widowMoved = 0;
                DocxCellHeight docxCellHeight;
                DocxRowSplit docxRowSplit;
                DocxCellSplit docxCellSplit;
                DocxCellSplit[] cellSplits;
                int splitIndex;
                double contentHeight;
                docxRowHeight = docxTableHeight.rows[rowIndex];
                // For a row not pushed to the next page, part 0 is provisionally marked as the
                // last part, and the current part is taken to run through child cellChildCount.
                // The split code below may lower that end.
                if (docxRowHeight.bRowBreakToNextPage == 0)
                {
                    docxRowHeight.cells[cellIndex].cellSplit[0].bLastPart = 1;
                    docxCellHeight = docxTableHeight.rows[rowIndex].cells[cellIndex];
                    docxCellHeight.cellSplit[docxCellHeight.splitCount].childLast = cellChildCount;
                }
                DocxTableCell cell = docxTblPr.cell;
                // A cell that continues a vertical merge adds no height of its own, so it is
                // skipped before any overflow test.
                if (cell.bVerMerge && cell.verMergedCell == MergedCellValues.Continue)
                {
                    return 1;
                }
                double pageHeight = docxInfo.controls.pageLogicalHeight;
                // First case: the cell plus its borders and the paragraph's spacing after would
                // pass the page bottom.
                if (totalCellHeight + *currYPos + spacingAfter > pageHeight)
                {
                    docxRowHeight = docxTableHeight.rows[rowIndex];
                    int cannotSplit = docxRowHeight.bCannotSplit;
                    // The row may split here if it is neither marked cannot-split nor forced to
                    // the next page. It may also split if both flags are set and this cell has
                    // already been split at least once.
                    if ((cannotSplit == 0 && docxRowHeight.bRowBreakToNextPage == 0) || (cannotSplit == 1 && docxRowHeight.bRowBreakToNextPage == 1 && docxRowHeight.cells[cellIndex].splitCount > 0))
                    {
                        // Exact-height rows and inner tables skip this branch and fall through to
                        // the later tests.
                        if (!object.Equals(docxTblPr.row.height.rule, HeightRuleValues.Exact) && bInnerTable == 0)
                        {
                            docxRowHeight = docxTableHeight.rows[rowIndex];
                            // When both row flags are set, an already split cell ends its current
                            // part one child earlier, so the current child moves on.
                            if (docxRowHeight.bCannotSplit == 1 && docxRowHeight.bRowBreakToNextPage == 1 && cellChildCount > 0)
                            {
                                docxCellHeight = docxRowHeight.cells[cellIndex];
                                cannotSplit = docxCellHeight.splitCount;
                                if (cannotSplit > 0)
                                {
                                    docxCellHeight.cellSplit[cannotSplit].childLast = cellChildCount - 1;
                                }
                            }
                            // In the info pass, the first cell of a vertical merge in a row not
                            // yet recalculated does not split now. It only marks the table dirty
                            // and returns.
                            if (docxInfo.flags.isInfo == 1)
                            {
                                cell = docxTblPr.cell;
                                if (cell.bVerMerge && cell.verMergedCell == MergedCellValues.Restart && docxTableHeight.rows[rowIndex].bRecalculatedSplittedRow == 0)
                                {
                                    // dirtyRowIndex keeps the lowest dirty row seen. For example,
                                    // if it is 7 and this call has rowIndex 4, it becomes 4. If
                                    // rowIndex is 9, it stays 7.
                                    if (docxTableHeight.bDirtyRow == 1)
                                    {
                                        int dirtyRowIndex = docxTableHeight.dirtyRowIndex;
                                        int minRowIndex;
                                        if (rowIndex >= dirtyRowIndex)
                                        {
                                            minRowIndex = dirtyRowIndex;
                                        }
                                        else
                                        {
                                            minRowIndex = rowIndex;
                                        }
                                        docxTableHeight.dirtyRowIndex = minRowIndex;
                                    }
                                    else
                                    {
                                        docxTableHeight.dirtyRowIndex = rowIndex;
                                    }
                                    docxTableHeight.bDirtyRow = 1;
                                    return 1;
                                }
                            }
                            // The row remembers that a vertically merged cell asked to split. A
                            // later non-merged cell in the same row uses and clears this flag.
                            if (docxTblPr.cell.bVerMerge)
                            {
                                docxTableHeight.rows[rowIndex].bSplitVerticalMergeCell = 1;
                            }
                            // A vertically merged cell inside an inner table is not split by
                            // lines. It goes to aeu, and the row flag set just above is cleared
                            // again.
                            if (docxTblPr.cell.bVerMerge && docxTableHeight.innerTable == 1)
                            {
                                Module1.aeu(docxInfo, docxTableHeight, currYPos, rowIndex, cellIndex, 1, 1);
                                docxTableHeight.rows[rowIndex].bSplitVerticalMergeCell = 0;
                                return 1;
                            }
                            // Line-level splitting is tried only for Auto rows, or for AtLeast
                            // rows whose minimum is below the measured cell height. Any other row
                            // goes to aeu at the end of this branch.
                            if ((object.Equals(docxTblPr.row.height.rule, HeightRuleValues.AtLeast) && docxTblPr.row.height.value < totalCellHeight) || object.Equals(docxTblPr.row.height.rule, HeightRuleValues.Auto))
                            {
                                DocxPrgLinePrLinkList lineList = docxInfo.docxPrgLinePr;
                                DocxPrgLinePr line = lineList.first;
                                if (line != null)
                                {
                                    double lastSpacing = 0.0;
                                    // The paragraph's spacing after counts on the first line only
                                    // when that line is also the last one.
                                    if (line.next == null)
                                    {
                                        lastSpacing = spacingAfter;
                                    }
                                    // otherHeight is the cell's height without the current
                                    // paragraph, with its spacing before added back. The
                                    // paragraph's lines are added one at a time on top of it.
                                    double otherHeight = totalCellHeight - prgHeight + curSpacingBefore;
                                    double startYPos = *currYPos;
                                    bool splitByLines = false;
                                    int widowControlLine = 0;
                                    // Lines are counted only if at least the first line fits.
                                    // Otherwise splitByLines stays false and the whole paragraph
                                    // moves to the next part.
                                    if (line.lineHeight + otherHeight + startYPos + lastSpacing < pageHeight)
                                    {
                                        splitByLines = true;
                                        double lastLineHeight = 0.0;
                                        DocxPrgLinePr current = line;
                                        do
                                        {
                                            DocxPrgLinePr next = current.next;
                                            double trailingSpacing = 0.0;
                                            if (next == null)
                                            {
                                                trailingSpacing = spacingAfter;
                                            }
                                            double lineHeight = current.lineHeight;
                                            // A line fits only while the bottom stays strictly
                                            // above pageHeight. The first line that reaches or
                                            // passes it ends the count, and linesHeight keeps the
                                            // sum of the lines that fit.
                                            if (!(pageHeight > otherHeight + linesHeight + lineHeight + startYPos + trailingSpacing))
                                            {
                                                break;
                                            }
                                            linesFit++;
                                            lastLineHeight = lineHeight;
                                            linesHeight += lineHeight;
                                            current = next;
                                        }
                                        while (current != null);
                                        // Widow and orphan control applies only when the paragraph
                                        // list enables it and compatibilityMode is above 14.
                                        if (lineList.windowControl == 1 && docxInfo.docxDocSettings.compatibilityMode > 14)
                                        {
                                            int linesCount = lineList.linesCount;
                                            // If all lines but one fit, one more line is pulled
                                            // back so that the next page does not start with a
                                            // single line. For example, with 5 lines of which 4
                                            // fit, 3 stay and widowControlLine becomes 1.
                                            if (linesFit + 1 == linesCount)
                                            {
                                                linesHeight -= lastLineHeight;
                                                linesFit--;
                                                widowControlLine = 1;
                                            }
                                            // If that leaves one line of a paragraph with more
                                            // than two lines, or no line at all, the whole
                                            // paragraph moves. For example, with 5 lines of which
                                            // 1 fits, linesFit becomes 0 and widowMoved becomes 1.
                                            if ((linesCount > 2 && linesFit == 1) || linesFit == 0)
                                            {
                                                widowMoved = 1;
                                                linesFit = 0;
                                                splitByLines = false;
                                            }
                                        }
                                    }
                                    if (splitByLines)
                                    {
                                        docxCellHeight = docxTableHeight.rows[rowIndex].cells[cellIndex];
                                        docxCellHeight.cellSplit[docxCellHeight.splitCount].lastLineNumber = linesFit;
                                        // The part holds the content before this paragraph, its
                                        // spacing before, and the lines that fit. For example,
                                        // with cellHeight 500, prgHeight 120, curSpacingBefore 10
                                        // and two lines of 15 each, the part height is 500 − 120 +
                                        // 30 + 10 = 420.
                                        double splitContentHeight = cellHeight - prgHeight + linesHeight + curSpacingBefore;
                                        docxCellHeight = docxTableHeight.rows[rowIndex].cells[cellIndex];
                                        docxCellHeight.cellSplit[docxCellHeight.splitCount].ContentHeight = splitContentHeight;
                                        docxCellHeight = docxTableHeight.rows[rowIndex].cells[cellIndex];
                                        splitIndex = docxCellHeight.splitCount;
                                        // For a later part, the height computed above runs from
                                        // the start of the cell. Subtracting parts 0 to
                                        // splitCount−1 leaves this part's own share. For example,
                                        // a running height of 700 with part 0 at 420 leaves 280.
                                        if (splitIndex > 0)
                                        {
                                            docxCellHeight.cellSplit[splitIndex].ContentHeight = splitContentHeight;
                                            splitIndex = 1;
                                            if (splitIndex <= docxTableHeight.rows[rowIndex].cells[cellIndex].splitCount)
                                            {
                                                do
                                                {
                                                    docxCellHeight = docxTableHeight.rows[rowIndex].cells[cellIndex];
                                                    cellSplits = docxCellHeight.cellSplit;
                                                    docxCellSplit = cellSplits[docxCellHeight.splitCount];
                                                    docxCellSplit.ContentHeight -= cellSplits[splitIndex - 1].ContentHeight;
                                                    splitIndex++;
                                                }
                                                while (splitIndex <= docxTableHeight.rows[rowIndex].cells[cellIndex].splitCount);
                                            }
                                        }
                                        docxTableHeight.rows[rowIndex].cells[cellIndex].splittedCell = 1;
                                        docxRowHeight = docxTableHeight.rows[rowIndex];
                                        docxCellHeight = docxRowHeight.cells[cellIndex];
                                        splitIndex = docxCellHeight.splitCount;
                                        docxRowSplit = docxRowHeight.rowsSplit[splitIndex];
                                        contentHeight = docxCellHeight.cellSplit[splitIndex].ContentHeight;
                                        // The row part takes the tallest of its cells' parts.
                                        // widowControlLine is recorded only when this cell sets
                                        // that maximum.
                                        if (contentHeight > docxRowSplit.ContentHeight)
                                        {
                                            docxRowSplit.ContentHeight = contentHeight;
                                            docxRowHeight = docxTableHeight.rows[rowIndex];
                                            docxRowHeight.rowsSplit[docxRowHeight.cells[cellIndex].splitCount].widowControlLine = widowControlLine;
                                        }
                                        docxCellHeight = docxTableHeight.rows[rowIndex].cells[cellIndex];
                                        // The next part index is marked as a first part ahead of
                                        // time. The cellSplit array must therefore have a slot at
                                        // splitCount + 1.
                                        docxCellHeight.cellSplit[docxCellHeight.splitCount + 1].bFirstPart = 1;
                                        if (!docxTblPr.cell.bVerMerge)
                                        {
                                            docxRowHeight = docxTableHeight.rows[rowIndex];
                                            // A non-merged cell that splits after a vertically
                                            // merged cell in the same row has asked to split may
                                            // force the row to be recalculated.
                                            if (docxRowHeight.bSplitVerticalMergeCell == 1)
                                            {
                                                docxRowHeight.bSplitVerticalMergeCell = 0;
                                                if (docxTableHeight.bDirtyRow == 1)
                                                {
                                                    DocxRowHeight[] rows = docxTableHeight.rows;
                                                    docxRowHeight = rows[rowIndex];
                                                    docxCellHeight = docxRowHeight.cells[cellIndex];
                                                    splitIndex = docxCellHeight.splitCount;
                                                    // Recalculation is requested only when the table is
                                                    // dirty and this cell's part is shorter than the
                                                    // row's part.
                                                    if (docxCellHeight.cellSplit[splitIndex].ContentHeight < docxRowHeight.rowsSplit[splitIndex].ContentHeight)
                                                    {
                                                        docxTableHeight.bDirtyRow = 0;
                                                        rows[rowIndex].bRecalculateRow = 1;
                                                        docxTableHeight.rows[rowIndex].splittedRow = 0;
                                                        docxTableHeight.rows[rowIndex].dRecalculteExtraHeight = 0.0;
                                                        docxRowHeight = docxTableHeight.rows[rowIndex];
                                                        // The row part's height is zeroed before the extra
                                                        // height is derived, so the test below compares only
                                                        // *currYPos with the page.
                                                        docxRowHeight.rowsSplit[docxRowHeight.cells[cellIndex].splitCount].ContentHeight = 0.0;
                                                        docxRowHeight = docxTableHeight.rows[rowIndex];
                                                        docxCellHeight = docxRowHeight.cells[cellIndex];
                                                        splitIndex = docxCellHeight.splitCount;
                                                        double yPos = *currYPos;
                                                        if (pageHeight > docxRowHeight.rowsSplit[splitIndex].ContentHeight + yPos)
                                                        {
                                                            // The extra height is the space left below this
                                                            // cell's part on the page, less 2. For example, with
                                                            // pageHeight 1000, part 400 and yPos 300, it is 298.
                                                            docxRowHeight.dRecalculteExtraHeight = pageHeight - (docxCellHeight.cellSplit[splitIndex].ContentHeight + yPos) - 2.0;
                                                        }
                                                        docxTableHeight.rows[rowIndex].nRecalulatedRowIndex = docxTableHeight.dirtyRowIndex;
                                                        *currYPos = 0.0;
                                                        // The row is left for a recalculation pass, so the
                                                        // page position restarts at 0 and no new split part
                                                        // is opened.
                                                        return 1;
                                                    }
                                                }
                                            }
                                        }
                                    }
                                    else
                                    {
                                        // The whole current paragraph moves to the next part, so
                                        // this part holds only the cell content above it.
                                        docxTableHeight.rows[rowIndex].cells[cellIndex].splittedCell = 1;
                                        double remainingHeight = cellHeight - prgHeight;
                                        docxCellHeight = docxTableHeight.rows[rowIndex].cells[cellIndex];
                                        docxCellHeight.cellSplit[docxCellHeight.splitCount].ContentHeight = remainingHeight;
                                        // If the paragraph is the cell's only content, nothing
                                        // stays on this page and aeu handles the cell. The
                                        // exception is the first cell of a vertical merge whose
                                        // paragraph moved for widow control, which keeps an empty
                                        // part instead.
                                        if (cellHeight == prgHeight)
                                        {
                                            if (cellIndex != 0 || widowMoved != 1 || !docxTblPr.cell.bVerMerge)
                                            {
                                                Module1.aeu(docxInfo, docxTableHeight, currYPos, rowIndex, cellIndex, 1, 1);
                                                return 1;
                                            }
                                        }
                                        docxCellHeight = docxTableHeight.rows[rowIndex].cells[cellIndex];
                                        // The current child is excluded from this part and
                                        // lastLineNumber is -1 because none of its lines stay.
                                        if (cellChildCount > 0)
                                        {
                                            docxCellHeight.cellSplit[docxCellHeight.splitCount].childLast = cellChildCount - 1;
                                            docxCellHeight = docxTableHeight.rows[rowIndex].cells[cellIndex];
                                            docxCellHeight.cellSplit[docxCellHeight.splitCount].lastLineNumber = -1;
                                        }
                                        // For an AtLeast row, the part is raised to at least the
                                        // row's minimum height.
                                        if (object.Equals(docxTblPr.row.height.rule, HeightRuleValues.AtLeast))
                                        {
                                            docxCellHeight = docxTableHeight.rows[rowIndex].cells[cellIndex];
                                            docxCellSplit = docxCellHeight.cellSplit[docxCellHeight.splitCount];
                                            double minHeight = docxTblPr.row.height.value;
                                            if (minHeight > docxCellSplit.ContentHeight)
                                            {
                                                docxCellSplit.ContentHeight = minHeight;
                                            }
                                        }
                                        docxCellHeight = docxTableHeight.rows[rowIndex].cells[cellIndex];
                                        splitIndex = docxCellHeight.splitCount;
                                        // This is the same running-height to own-share conversion
                                        // as in the line-split path.
                                        if (splitIndex > 0)
                                        {
                                            docxCellHeight.cellSplit[splitIndex].ContentHeight = remainingHeight;
                                            splitIndex = 1;
                                            if (splitIndex <= docxTableHeight.rows[rowIndex].cells[cellIndex].splitCount)
                                            {
                                                do
                                                {
                                                    docxCellHeight = docxTableHeight.rows[rowIndex].cells[cellIndex];
                                                    cellSplits = docxCellHeight.cellSplit;
                                                    docxCellSplit = cellSplits[docxCellHeight.splitCount];
                                                    docxCellSplit.ContentHeight -= cellSplits[splitIndex - 1].ContentHeight;
                                                    splitIndex++;
                                                }
                                                while (splitIndex <= docxTableHeight.rows[rowIndex].cells[cellIndex].splitCount);
                                            }
                                        }
                                        docxRowHeight = docxTableHeight.rows[rowIndex];
                                        docxCellHeight = docxRowHeight.cells[cellIndex];
                                        splitIndex = docxCellHeight.splitCount;
                                        docxRowSplit = docxRowHeight.rowsSplit[splitIndex];
                                        contentHeight = docxCellHeight.cellSplit[splitIndex].ContentHeight;
                                        // The row part takes the tallest of its cells' parts,
                                        // indexed by this cell's split count.
                                        if (contentHeight > docxRowSplit.ContentHeight)
                                        {
                                            docxRowSplit.ContentHeight = contentHeight;
                                        }
                                        // When a widow-control move leaves this cell's part short,
                                        // the row part is raised to the tallest content of earlier
                                        // cells in the row that were not split.
                                        if (widowMoved == 1)
                                        {
                                            double maxCellHeight = 0.0;
                                            int otherCellIndex = 0;
                                            if (0 < cellIndex)
                                            {
                                                DocxCellHeight[] cells = docxTableHeight.rows[rowIndex].cells;
                                                do
                                                {
                                                    docxCellHeight = cells[otherCellIndex];
                                                    if (docxCellHeight.splittedCell == 0)
                                                    {
                                                        double otherContentHeight = docxCellHeight.cellContentHeight;
                                                        if (otherContentHeight > maxCellHeight)
                                                        {
                                                            maxCellHeight = otherContentHeight;
                                                        }
                                                    }
                                                    otherCellIndex++;
                                                }
                                                while (otherCellIndex < cellIndex);
                                            }
                                            docxRowHeight = docxTableHeight.rows[rowIndex];
                                            docxRowSplit = docxRowHeight.rowsSplit[docxRowHeight.cells[cellIndex].splitCount];
                                            if (maxCellHeight > docxRowSplit.ContentHeight)
                                            {
                                                docxRowSplit.ContentHeight = maxCellHeight;
                                            }
                                            docxRowHeight = docxTableHeight.rows[rowIndex];
                                            docxRowSplit = docxRowHeight.rowsSplit[docxRowHeight.cells[cellIndex].splitCount];
                                            // If even after that the row part has no height, the
                                            // row part is flagged as an empty widow part.
                                            if (docxRowSplit.ContentHeight == 0.0)
                                            {
                                                docxRowSplit.widowEmptyCell = 1;
                                            }
                                        }
                                        docxCellHeight = docxTableHeight.rows[rowIndex].cells[cellIndex];
                                        docxCellHeight.cellSplit[docxCellHeight.splitCount + 1].bFirstPart = 1;
                                    }
                                }
                                else
                                {
                                    // If the paragraph has no line list, the whole paragraph
                                    // moves, as it does when no line fits.
                                    docxTableHeight.rows[rowIndex].cells[cellIndex].splittedCell = 1;
                                    double remainingHeight = cellHeight - prgHeight;
                                    docxCellHeight = docxTableHeight.rows[rowIndex].cells[cellIndex];
                                    docxCellHeight.cellSplit[docxCellHeight.splitCount].ContentHeight = remainingHeight;
                                    if (cellChildCount > 0)
                                    {
                                        docxCellHeight = docxTableHeight.rows[rowIndex].cells[cellIndex];
                                        docxCellHeight.cellSplit[docxCellHeight.splitCount].childLast = cellChildCount - 1;
                                        docxCellHeight = docxTableHeight.rows[rowIndex].cells[cellIndex];
                                        docxCellHeight.cellSplit[docxCellHeight.splitCount].lastLineNumber = -1;
                                    }
                                    docxCellHeight = docxTableHeight.rows[rowIndex].cells[cellIndex];
                                    splitIndex = docxCellHeight.splitCount;
                                    // This is the same running-height to own-share conversion as
                                    // above.
                                    if (splitIndex > 0)
                                    {
                                        docxCellHeight.cellSplit[splitIndex].ContentHeight = remainingHeight;
                                        splitIndex = 1;
                                        if (splitIndex <= docxTableHeight.rows[rowIndex].cells[cellIndex].splitCount)
                                        {
                                            do
                                            {
                                                docxCellHeight = docxTableHeight.rows[rowIndex].cells[cellIndex];
                                                cellSplits = docxCellHeight.cellSplit;
                                                docxCellSplit = cellSplits[docxCellHeight.splitCount];
                                                docxCellSplit.ContentHeight -= cellSplits[splitIndex - 1].ContentHeight;
                                                splitIndex++;
                                            }
                                            while (splitIndex <= docxTableHeight.rows[rowIndex].cells[cellIndex].splitCount);
                                        }
                                    }
                                    docxRowHeight = docxTableHeight.rows[rowIndex];
                                    docxCellHeight = docxRowHeight.cells[cellIndex];
                                    // Here the row part is indexed by the row's split count, not
                                    // by this cell's split count as in the other paths.
                                    docxRowSplit = docxRowHeight.rowsSplit[docxRowHeight.splitCount];
                                    contentHeight = docxCellHeight.cellSplit[docxCellHeight.splitCount].ContentHeight;
                                    if (contentHeight > docxRowSplit.ContentHeight)
                                    {
                                        docxRowSplit.ContentHeight = contentHeight;
                                    }
                                    docxCellHeight = docxTableHeight.rows[rowIndex].cells[cellIndex];
                                    docxCellHeight.cellSplit[docxCellHeight.splitCount + 1].bFirstPart = 1;
                                }
                                // If the table is dirty, the split just recorded is not turned
                                // into a new part. The dirty flag is cleared, and the row is
                                // queued for recalculation from dirtyRowIndex.
                                if (docxTableHeight.bDirtyRow == 1)
                                {
                                    docxTableHeight.bDirtyRow = 0;
                                    docxTableHeight.rows[rowIndex].bRecalculateRow = 1;
                                    docxTableHeight.rows[rowIndex].splittedRow = 0;
                                    docxTableHeight.rows[rowIndex].dRecalculteExtraHeight = 0.0;
                                    // An extra height is recorded only when all lines but one fit
                                    // (the widow-control case) and the row part has height and
                                    // ends above the page bottom. It is the space below the part,
                                    // less 2.
                                    if (linesFit + 1 == docxInfo.docxPrgLinePr.linesCount)
                                    {
                                        docxRowHeight = docxTableHeight.rows[rowIndex];
                                        contentHeight = docxRowHeight.rowsSplit[docxRowHeight.cells[cellIndex].splitCount].ContentHeight;
                                        if (contentHeight > 0.0)
                                        {
                                            double bottomYPos = contentHeight + *currYPos;
                                            if (pageHeight > bottomYPos)
                                            {
                                                docxRowHeight.dRecalculteExtraHeight = pageHeight - bottomYPos - 2.0;
                                            }
                                        }
                                    }
                                    docxTableHeight.rows[rowIndex].nRecalulatedRowIndex = docxTableHeight.dirtyRowIndex;
                                    *currYPos = 0.0;
                                    return 1;
                                }
                                *currYPos = 0.0;
                                splitIndex = 0;
                                // The new page position starts at minus the sum of all parts
                                // placed so far. A later cellHeight + *currYPos then counts only
                                // the height beyond them. For example, parts of 420 and 280 give
                                // −700.
                                if (0 <= docxTableHeight.rows[rowIndex].cells[cellIndex].splitCount)
                                {
                                    do
                                    {
                                        *currYPos -= docxTableHeight.rows[rowIndex].cells[cellIndex].cellSplit[splitIndex].ContentHeight;
                                        splitIndex++;
                                    }
                                    while (splitIndex <= docxTableHeight.rows[rowIndex].cells[cellIndex].splitCount);
                                }
                                docxTableHeight.rows[rowIndex].splittedRow = 1;
                                docxCellHeight = docxTableHeight.rows[rowIndex].cells[cellIndex];
                                // A new part is opened. If this cell now has more parts than its
                                // row, the row's split count rises with it.
                                docxCellHeight.splitCount++;
                                docxRowHeight = docxTableHeight.rows[rowIndex];
                                splitIndex = docxRowHeight.cells[cellIndex].splitCount;
                                if (splitIndex > docxRowHeight.splitCount)
                                {
                                    docxRowHeight.splitCount = splitIndex;
                                }
                                docxCellHeight = docxTableHeight.rows[rowIndex].cells[cellIndex];
                                docxCellHeight.cellSplit[docxCellHeight.splitCount].childFirst = cellChildCount;
                                docxCellHeight = docxTableHeight.rows[rowIndex].cells[cellIndex];
                                docxCellHeight.cellSplit[docxCellHeight.splitCount].firstLineNumber = linesFit + 1;
                                // In the info pass, the table is told that it continues on the
                                // next page from a row that is neither first nor last.
                                if (docxInfo.flags.isInfo != 0)
                                {
                                    docxTableHeight.isFirstRow = 1;
                                    docxTableHeight.isLastRow = 0;
                                }
                                return 1;
                            }
                            // A splittable row that does not qualify for line splitting, for
                            // example an AtLeast row whose minimum covers the cell, goes to aeu
                            // without any split part being written.
                            Module1.aeu(docxInfo, docxTableHeight, currYPos, rowIndex, cellIndex, 1, 0);
                            docxTableHeight.rows[rowIndex].bSplitVerticalMergeCell = 0;
                            return 1;
                        }
                    }
                }
                // Second case: the cell overflows without counting spacing after, and the current
                // child is an inner table in a splittable row.
                if (totalCellHeight + *currYPos > pageHeight)
                {
                    docxRowHeight = docxTableHeight.rows[rowIndex];
                    if (docxRowHeight.bCannotSplit == 0 && docxRowHeight.bRowBreakToNextPage == 0 && !object.Equals(docxTblPr.row.height.rule, HeightRuleValues.Exact) && bInnerTable == 1)
                    {
                        // As in the line-split path, only Auto rows, or AtLeast rows below their
                        // measured height, split by inner rows. Any other row goes to aeu with
                        // both extra arguments 0.
                        if ((object.Equals(docxTblPr.row.height.rule, HeightRuleValues.AtLeast) && docxTblPr.row.height.value < totalCellHeight) || object.Equals(docxTblPr.row.height.rule, HeightRuleValues.Auto))
                        {
                            double innerHeight = innerTableHeight.tableHeight;
                            // innerYPos is where the inner table starts on the page. For example,
                            // with cellHeight 600, *currYPos 300 and an inner table 400 high, it
                            // is 500, and the content before it is 200.
                            double innerYPos = cellHeight + *currYPos - innerHeight;
                            double fittedRowsHeight = 0.0;
                            docxCellHeight = docxTableHeight.rows[rowIndex].cells[cellIndex];
                            docxCellHeight.cellSplit[docxCellHeight.splitCount].spaceBeforeInnerTable = cellHeight - innerHeight;
                            int innerRowIndex = 0;
                            int innerRowsCount = innerTableHeight.rowsCount;
                            // An inner table without rows leaves the cell unsplit.
                            if (0 >= innerRowsCount)
                            {
                                return 1;
                            }
                            DocxRowHeight[] innerRows = innerTableHeight.rows;
                            bool rowOverflows = false;
                            // The loop adds inner rows while each ends at or above pageHeight. It
                            // stops at the first row that crosses the bottom, and innerRowIndex
                            // then points at that row.
                            do
                            {
                                double innerRowHeight = innerRows[innerRowIndex].rowHeight;
                                double nextYPos = innerRowHeight + innerYPos;
                                if (nextYPos > pageHeight)
                                {
                                    rowOverflows = true;
                                    break;
                                }
                                innerYPos = nextYPos;
                                fittedRowsHeight += innerRowHeight;
                                innerRowIndex++;
                            }
                            while (innerRowIndex < innerRowsCount);
                            // If every inner row fits, nothing is split.
                            if (!rowOverflows)
                            {
                                return 1;
                            }
                            // If the overflowing inner row was itself split, its first part stays
                            // on this page with the rows above it.
                            if (innerRows[innerRowIndex].splittedRow == 1)
                            {
                                docxTableHeight.rows[rowIndex].cells[cellIndex].splittedCell = 1;
                                docxCellHeight = docxTableHeight.rows[rowIndex].cells[cellIndex];
                                docxCellHeight.cellSplit[docxCellHeight.splitCount].lastRowIndex = innerRowIndex;
                                docxCellHeight = docxTableHeight.rows[rowIndex].cells[cellIndex];
                                // For example, with 200 before the table, fitted rows of 150, and
                                // an inner row whose part 0 is 90, this part is 90 + 200 + 150 =
                                // 440.
                                docxCellHeight.cellSplit[docxCellHeight.splitCount].ContentHeight = innerTableHeight.rows[innerRowIndex].rowsSplit[0].ContentHeight + (cellHeight - innerTableHeight.tableHeight) + fittedRowsHeight;
                                docxRowHeight = docxTableHeight.rows[rowIndex];
                                docxCellHeight = docxRowHeight.cells[cellIndex];
                                docxRowSplit = docxRowHeight.rowsSplit[docxRowHeight.splitCount];
                                contentHeight = docxCellHeight.cellSplit[docxCellHeight.splitCount].ContentHeight;
                                if (contentHeight > docxRowSplit.ContentHeight)
                                {
                                    docxRowSplit.ContentHeight = contentHeight;
                                    // When this cell sets the row height, each further part of the
                                    // split inner row becomes its own cell part. These parts cover
                                    // the same child and inner row, and the row's split count and
                                    // part height follow them when they run beyond the row's
                                    // parts.
                                    int innerSplitCount = innerTableHeight.rows[innerRowIndex].splitCount;
                                    if (innerSplitCount > 1)
                                    {
                                        int innerSplitIndex = 1;
                                        do
                                        {
                                            docxCellHeight = docxTableHeight.rows[rowIndex].cells[cellIndex];
                                            docxCellHeight.splitCount++;
                                            docxCellHeight.cellSplit[docxCellHeight.splitCount].childFirst = cellChildCount;
                                            docxCellHeight.cellSplit[docxCellHeight.splitCount].childLast = cellChildCount;
                                            docxCellHeight.cellSplit[docxCellHeight.splitCount].firstRowIndex = innerRowIndex;
                                            docxCellHeight.cellSplit[docxCellHeight.splitCount].spaceBeforeInnerTable = fittedRowsHeight;
                                            docxCellHeight.cellSplit[docxCellHeight.splitCount].lastRowIndex = innerRowIndex;
                                            docxCellHeight.cellSplit[docxCellHeight.splitCount].ContentHeight = innerTableHeight.rows[innerRowIndex].rowsSplit[innerSplitIndex].ContentHeight;
                                            docxRowHeight = docxTableHeight.rows[rowIndex];
                                            splitIndex = docxRowHeight.cells[cellIndex].splitCount;
                                            if (splitIndex > docxRowHeight.splitCount)
                                            {
                                                docxRowHeight.splitCount = splitIndex;
                                                docxRowHeight = docxTableHeight.rows[rowIndex];
                                                docxCellHeight = docxRowHeight.cells[cellIndex];
                                                docxRowHeight.rowsSplit[docxRowHeight.splitCount].ContentHeight = docxCellHeight.cellSplit[docxCellHeight.splitCount].ContentHeight;
                                            }
                                            innerSplitIndex++;
                                        }
                                        while (innerSplitIndex < innerTableHeight.rows[innerRowIndex].splitCount);
                                    }
                                }
                            }
                            else
                            {
                                // If even the first inner row does not fit, the cell is not split
                                // here. It goes to aeu with both extra arguments 0.
                                if (innerRowIndex == 0)
                                {
                                    Module1.aeu(docxInfo, docxTableHeight, currYPos, rowIndex, cellIndex, 0, 0);
                                    return 1;
                                }
                                docxTableHeight.rows[rowIndex].cells[cellIndex].splittedCell = 1;
                                docxCellHeight = docxTableHeight.rows[rowIndex].cells[cellIndex];
                                // The part ends at the last inner row that fit. Its height is the
                                // content above the inner table plus the fitted rows.
                                docxCellHeight.cellSplit[docxCellHeight.splitCount].lastRowIndex = innerRowIndex - 1;
                                docxCellHeight = docxTableHeight.rows[rowIndex].cells[cellIndex];
                                docxCellHeight.cellSplit[docxCellHeight.splitCount].ContentHeight = cellHeight - innerTableHeight.tableHeight + fittedRowsHeight;
                                docxRowHeight = docxTableHeight.rows[rowIndex];
                                docxCellHeight = docxRowHeight.cells[cellIndex];
                                docxRowSplit = docxRowHeight.rowsSplit[docxRowHeight.splitCount];
                                contentHeight = docxCellHeight.cellSplit[docxCellHeight.splitCount].ContentHeight;
                                if (contentHeight > docxRowSplit.ContentHeight)
                                {
                                    docxRowSplit.ContentHeight = contentHeight;
                                }
                            }
                            docxCellHeight = docxTableHeight.rows[rowIndex].cells[cellIndex];
                            docxCellHeight.cellSplit[docxCellHeight.splitCount + 1].bFirstPart = 1;
                            *currYPos = 0.0;
                            splitIndex = 0;
                            // The page position is reset to minus the sum of parts placed, as in
                            // the paragraph path.
                            if (0 <= docxTableHeight.rows[rowIndex].cells[cellIndex].splitCount)
                            {
                                do
                                {
                                    *currYPos -= docxTableHeight.rows[rowIndex].cells[cellIndex].cellSplit[splitIndex].ContentHeight;
                                    splitIndex++;
                                }
                                while (splitIndex <= docxTableHeight.rows[rowIndex].cells[cellIndex].splitCount);
                            }
                            // A new part is opened for the cell, with the row's split count raised
                            // if needed. The inner table resumes at the overflowing inner row.
                            docxTableHeight.rows[rowIndex].splittedRow = 1;
                            docxCellHeight = docxTableHeight.rows[rowIndex].cells[cellIndex];
                            docxCellHeight.splitCount++;
                            docxRowHeight = docxTableHeight.rows[rowIndex];
                            splitIndex = docxRowHeight.cells[cellIndex].splitCount;
                            if (splitIndex > docxRowHeight.splitCount)
                            {
                                docxRowHeight.splitCount = splitIndex;
                            }
                            docxCellHeight = docxTableHeight.rows[rowIndex].cells[cellIndex];
                            docxCellHeight.cellSplit[docxCellHeight.splitCount].childFirst = cellChildCount;
                            docxCellHeight = docxTableHeight.rows[rowIndex].cells[cellIndex];
                            docxCellHeight.cellSplit[docxCellHeight.splitCount].firstRowIndex = innerRowIndex;
                            docxCellHeight = docxTableHeight.rows[rowIndex].cells[cellIndex];
                            // spaceBeforeInnerTable of the new part receives the height of the
                            // inner rows already placed.
                            docxCellHeight.cellSplit[docxCellHeight.splitCount].spaceBeforeInnerTable = fittedRowsHeight;
                            if (docxInfo.flags.isInfo != 0)
                            {
                                docxTableHeight.isFirstRow = 1;
                                docxTableHeight.isLastRow = 0;
                            }
                            return 1;
                        }
                        Module1.aeu(docxInfo, docxTableHeight, currYPos, rowIndex, cellIndex, 0, 0);
                        return 1;
                    }
                }
                double currentYPos = *currYPos;
                // Third case: a row that cannot split or is forced to the next page, whose cell
                // overflows with spacing after, goes entirely to aeu.
                if (currentYPos + totalCellHeight + spacingAfter > pageHeight)
                {
                    docxRowHeight = docxTableHeight.rows[rowIndex];
                    if (docxRowHeight.bCannotSplit == 1 || docxRowHeight.bRowBreakToNextPage == 1)
                    {
                        Module1.aeu(docxInfo, docxTableHeight, currYPos, rowIndex, cellIndex, 1, 1);
                        return 1;
                    }
                }
                DocxRowHeightValue rowHeightValue = docxTblPr.row.height;
                // Last case: for Exact or AtLeast rows, the declared row height plus both border
                // heights is checked against the page bottom, using the position read before the
                // third test.
                if (rowHeightValue.value + topBorderHeight + bottomBorderHeight + currentYPos > pageHeight)
                {
                    if (object.Equals(rowHeightValue.rule, HeightRuleValues.Exact) || object.Equals(docxTblPr.row.height.rule, HeightRuleValues.AtLeast))
                    {
                        Module1.aeu(docxInfo, docxTableHeight, currYPos, rowIndex, cellIndex, 1, 1);
                    }
                }
            }
        }
        return 1;
    }

    /// <summary>
    /// For a cell on the table's outer edge, the matching table border is passed to rs together
    /// with the cell's own border on that side. This happens only when the table border's
    /// haveBorder flag is set, and a corner cell can pass through two of the four checks.
    /// </summary>
    internal static void aex(DocxTableHeight docxTableHeight, DocxTblPr docxTblPr, int rowIndex, int cellIndex)
    {
        DocxCellHeight docxCellHeight = docxTableHeight.rows[rowIndex].cells[cellIndex];
        if (docxCellHeight.rowFlags.firstRow)
        {
            DocxTableBorderValues top = docxTblPr.tableBorder.top;
            if (top.haveBorder)
            {
                Module1.rs(docxCellHeight.borders.top, top);
            }
        }
        if (docxCellHeight.rowFlags.lastRow)
        {
            DocxTableBorderValues bottom = docxTblPr.tableBorder.bottom;
            if (bottom.haveBorder)
            {
                Module1.rs(docxCellHeight.borders.bottom, bottom);
            }
        }
        if (docxCellHeight.cellFlags.firstCol)
        {
            DocxTableBorderValues left = docxTblPr.tableBorder.left;
            if (left.haveBorder)
            {
                Module1.rs(docxCellHeight.borders.left, left);
            }
        }
        if (docxCellHeight.cellFlags.lastCol)
        {
            DocxTableBorderValues right = docxTblPr.tableBorder.right;
            if (right.haveBorder)
            {
                Module1.rs(docxCellHeight.borders.right, right);
            }
        }
    }

    /// <summary>
    /// Returns the first TableRow after the given element among its siblings, or null if none
    /// follows. A row-level content control counts as the next row through the first TableRow in
    /// its content.
    /// </summary>
    internal static TableRow aey(OpenXmlElement CurRowElement)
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
                // If an SdtRow has an SdtContentRow, the method returns that content's first
                // TableRow even when it is null, so it does not go on to later siblings. An SdtRow
                // without SdtContentRow is skipped.
                OpenXmlElement openXmlElement2 = openXmlElement.GetFirstChild<SdtContentRow>();
                if (openXmlElement2 != null)
                {
                    return openXmlElement2.GetFirstChild<TableRow>();
                }
            }
            openXmlElement = openXmlElement.NextSibling();
        }
        return null;
    }

    /// <summary>
    /// Finds the row after the given row, whether the row sits directly in a Table or inside a
    /// row-level content control. Any other parent, or no parent, gives null.
    /// </summary>
    internal static TableRow aez(OpenXmlElement CurRowElement)
    {
        if (CurRowElement.Parent != null && CurRowElement.Parent is Table)
        {
            return Module1.aey(CurRowElement);
        }
        if (CurRowElement.Parent != null && CurRowElement.Parent is SdtContentRow)
        {
            OpenXmlElement openXmlElement = CurRowElement.Parent;
            // The method climbs to the enclosing SdtRow and searches from there, so rows that
            // follow within the same SdtContentRow are not returned.
            while (openXmlElement != null && !(openXmlElement is SdtRow))
            {
                openXmlElement = openXmlElement.Parent;
            }
            if (openXmlElement != null)
            {
                return Module1.aey(openXmlElement);
            }
        }
        return null;
    }
}
