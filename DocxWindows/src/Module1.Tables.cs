using System.Collections.Generic;
using System.Linq;
using DocumentFormat.OpenXml;
using DocumentFormat.OpenXml.Wordprocessing;
using DocxWindows;

/// <summary>
/// Tables in the body walker: the measuring pass (CalculateTableGridHeight),
/// the table's x (CalculateXPos), and a table placed on its pages in the info pass or drawn, with
/// its rows or their parts, in the render pass.
/// </summary>
internal unsafe partial class Module1
{
    /// <summary>A table's rows, those in row content controls included.</summary>
    static List<TableRow> TableRows(OpenXmlElement table)
    {
        return table.ChildElements.SelectMany(e => e is SdtRow ? e.Descendants<TableRow>() : e is TableRow ? new[] { (TableRow)e } : Enumerable.Empty<TableRow>()).ToList();
    }

    /// <summary>A row's cells, those in cell content controls included.</summary>
    static List<TableCell> RowCells(TableRow row)
    {
        return row.ChildElements.SelectMany(e => e is SdtCell ? e.Descendants<TableCell>().Where(c => c.Parent is SdtContentCell) : e is TableCell ? new[] { (TableCell)e } : Enumerable.Empty<TableCell>()).ToList();
    }

    /// <summary>A cell's content elements: its paragraphs, tables and block content controls.</summary>
    static List<OpenXmlElement> CellContent(TableCell cell)
    {
        return cell.ChildElements.Where(e => e is Paragraph || e is Table || e is SdtBlock).ToList();
    }

    /// <summary>The current cell's properties back to those of a cell that gives none.</summary>
    static void ResetCellProperties(DocxTblPr docxTblPr)
    {
        DocxTableCell cell = docxTblPr.cell;
        cell.gridSpan = cell.gridSpanVal = 1;
        cell.width = 0;
        cell.align = TableVerticalAlignmentValues.Top;
        cell.bVerMerge = cell.bHorMerge = false;
        cell.verMergedCell = MergedCellValues.Continue;
        cell.haveShading = cell.haveShadingText = false;
        cell.noWrap = false;
        initDocxTableBorder(cell.borders);
    }

    /// <summary>Border sizes are eighths of a point: the size in pixels.</summary>
    static double BorderPixels(DocxInfo docxInfo, DocxTableBorderValues border)
    {
        return border.haveBorder ? border.size / 8.0 / 72 * docxInfo.pageDPI : 0;
    }

    /// <summary>
    /// For rows rowFirst..rowLast (-1: the last) of the table whose first child is element, reads
    /// the table's properties and grid, each row's properties (afj) and each cell's
    /// (ParseTableProperties), borders (agd, ApplyTableBordersToCell) and margins (aga), and
    /// measures the cell's content through the body walker at the cell's width with rendering off.
    /// Fills DocxTableHeight: rowsCount, rows[r] with their height by rule (exact, at least, or the
    /// tallest cell), cells, widths, margins and borders, the header rows; with getTableGrid, each
    /// column's longest word, longest line and preferred width, and maxCellCount. Where the table
    /// is placed on pages, a cell whose content runs past the page end splits through
    /// SplitCellAtPageBreak. -100 stops it.
    /// </summary>
    internal static int CalculateTableGridHeight(DocxInfo docxInfo, DocxTableHeight docxTableHeight, DocxTblPr docxTblPr, OpenXmlElement element, bool isParent, int childFirst, int childLast, int rowFirst, int rowLast)
    {
        DocxFlags flags = docxInfo.flags;
        DocxControls controls = docxInfo.controls;
        OpenXmlElement table = element.Parent;
        // The lists count on through the table where it is laid out for its page (in the info pass
        // a table in a cell, with the cell); measuring leaves their counters as it found them.
        DocxAbstractNumbering[] counters = SaveCounters(docxInfo);
        bool keepCounters = flags.isTable != 0 && flags.isLoad == 0 && !docxTableHeight.getTableGrid;
        bool paginate = (flags.isInfo != 0 || flags.isLoad != 0) && flags.isTable == 0 && flags.isTextBox == 0 && docxTableHeight.getTableHeight && !docxTableHeight.getTableGrid;
        if (ProcessTablePr(docxInfo, table.GetFirstChild<DocumentFormat.OpenXml.Wordprocessing.TableProperties>()?.FirstChild, docxTblPr, 0) == -100)
        {
            return -100;
        }
        TableGrid grid = table.GetFirstChild<TableGrid>();
        if (grid != null && !docxTableHeight.getTableGrid)
        {
            afb(docxInfo, grid, docxTblPr, docxTableHeight);
        }
        List<TableRow> rows = TableRows(table);
        int count = CountRows(element, childFirst, childLast);
        docxTableHeight.rowsCount = count;
        if (docxTableHeight.rows == null || docxTableHeight.rows.Length != count)
        {
            docxTableHeight.rows = new DocxRowHeight[count];
        }
        if (rowLast == -1 || rowLast >= count)
        {
            rowLast = count - 1;
        }
        double measureWidth = docxTableHeight.innerTable == 1 && docxTableHeight.outerTableCellWidth > 0 ? docxTableHeight.outerTableCellWidth : controls.pageLogicalWidth;
        // A width in percent is in fiftieths of a percent of the width the table fills.
        if (docxTblPr.percentTableWidth == 1)
        {
            docxTblPr.tableWidth = docxTblPr.tableWidth / 5000 * measureWidth;
        }
        double rowTop = controls.yPos;
        double savedYPos = controls.yPos;
        int isTable = flags.isTable;
        var defaults = new[] { new DocxPrgPr(), new DocxPrgPr() };
        var runDefaults = new[] { new DocxRunPr(), new DocxRunPr() };
        // Each measured cell's own borders (w:tcBorders).
        var ownBorders = new Dictionary<DocxCellHeight, DocxTableBorder>();
        // The vertical merges still open, by grid column: their first row and the cell that starts them.
        var merges = new Dictionary<int, (int row, DocxCellHeight cell)>();
        // Where the table is placed on pages, the notes that its cells reference keep their room at
        // the foot of the page that holds their row, with the page's notes so far (their band).
        DocxFootnote footnote = docxInfo.footnote;
        double pageNotes = docxTableHeight.notesHeight;
        for (int r = rowFirst; r <= rowLast; r++)
        {
            var mergesEnding = new Dictionary<int, DocxCellHeight>();
            TableRow rowElement = rows[r];
            // A row laid out again after agk sent the layout back keeps that it was (bRecalculatedSplittedRow).
            int recalculated = docxTableHeight.rows[r]?.bRecalculatedSplittedRow ?? 0;
            DocxRowHeight row = docxTableHeight.rows[r] = new DocxRowHeight { rowElement = rowElement, dRowStartYPos = rowTop, bRecalculatedSplittedRow = recalculated };
            DocxTableRow rowPr = docxTblPr.row;
            rowPr.height.value = 0;
            rowPr.height.rule = HeightRuleValues.Auto;
            rowPr.isCantSplit = false;
            rowPr.bTableHeader = 0;
            rowPr.gridBefore = rowPr.gridAfter = 0;
            afj(docxInfo, rowElement.TableRowProperties?.FirstChild, docxTblPr);
            row.bCannotSplit = rowPr.isCantSplit ? 1 : 0;
            row.gridBefore = rowPr.gridBefore;
            row.rowFlags.firstRow = r == 0;
            row.rowFlags.lastRow = r == count - 1;
            row.rowFlags.band1Hor = r % 2 == (docxTblPr.tableLook.firstRow ? 1 : 0);
            row.rowFlags.band2Hor = !row.rowFlags.band1Hor;
            if (rowPr.bTableHeader == 1 && (r == 0 || (docxTableHeight.hasTableHeader == 1 && docxTableHeight.tableHeaderLastIndex == r - 1)))
            {
                docxTableHeight.hasTableHeader = 1;
                docxTableHeight.tableHeaderLastIndex = r;
            }
            List<TableCell> cells = RowCells(rowElement);
            row.cellsCount = cells.Count;
            row.cells = new DocxCellHeight[cells.Count];
            // A row moved whole to the next page moves all its cells (RowSplitCell), those not yet measured too.
            for (int c = 0; c < cells.Count; c++)
            {
                row.cells[c] = new DocxCellHeight();
            }
            int gridIndex = (int)row.gridBefore;
            double rowContent = 0;
            for (int c = 0; c < cells.Count; c++)
            {
                DocxCellHeight cell = row.cells[c];
                ResetCellProperties(docxTblPr);
                int read = cells[c].TableCellProperties != null ? ParseTableProperties(docxInfo, cells[c].TableCellProperties.FirstChild, docxTblPr, 0) : 1;
                if (read != 1)
                {
                    return read;
                }
                int span = System.Math.Max(1, docxTblPr.cell.gridSpanVal);
                cell.cellGridSpan = span;
                if (docxTblPr.cell.bVerMerge)
                {
                    // A vertically merged cell starts its merge (1) when the cell below goes on
                    // with it (aft); it continues one (2), or ends it (3) when the one below does not.
                    VerticalMerge below = aft(cells[c], gridIndex)?.TableCellProperties?.VerticalMerge;
                    bool goesOn = below != null && (below.Val == null || below.Val.Value == MergedCellValues.Continue);
                    cell.nVMergeType = docxTblPr.cell.verMergedCell == MergedCellValues.Restart ? (goesOn ? 1 : 0) : merges.ContainsKey(gridIndex) ? (goesOn ? 2 : 3) : 0;
                    if (cell.nVMergeType == 1)
                    {
                        merges[gridIndex] = (r, cell);
                    }
                    else if (cell.nVMergeType == 3)
                    {
                        mergesEnding[gridIndex] = cell;
                    }
                }
                if (docxTableHeight.getTableGrid)
                {
                    cell.cellWidth = measureWidth;
                }
                else if (docxTblPr.gridColumnCount > 0)
                {
                    for (int g = gridIndex; g < gridIndex + span && g < docxTblPr.gridColumnCount; g++)
                    {
                        cell.cellWidth += docxTblPr.gridColumn[g];
                    }
                }
                else
                {
                    cell.cellWidth = docxTblPr.cell.width > 0 ? docxTblPr.cell.width : measureWidth / cells.Count;
                }
                cell.rowFlags.firstRow = row.rowFlags.firstRow;
                cell.rowFlags.lastRow = row.rowFlags.lastRow;
                cell.cellFlags.firstCol = c == 0;
                cell.cellFlags.lastCol = c == cells.Count - 1;
                cell.cellFlags.band1Ver = c % 2 == (docxTblPr.tableLook.firstColumn ? 1 : 0);
                cell.cellFlags.band2Ver = !cell.cellFlags.band1Ver;
                sl(cell.borders, docxTblPr.cell.borders);
                // agd clears the table's outer sides as it gives a cell an inside border; each cell
                // starts from the table's own borders.
                var tableBorder = new DocxTableBorder();
                docxTblPr.tableBorder.CopyTo(tableBorder);
                // Table-style formatting goes onto the defaults that the cell's paragraphs start from,
                // for this cell only.
                ExportDocument.CopyPrgPrs(defaults[0], docxInfo.docxPrgPrDefault);
                ExportDocument.CopyPrgPrs(defaults[1], docxInfo.docxPrgPrDefaultNoStyle);
                ExportDocument.CopyRunPrs(runDefaults[0], docxInfo.docxRunPrDefault);
                ExportDocument.CopyRunPrs(runDefaults[1], docxInfo.docxRunPrDefaultNoStyle);
                if (agd(docxInfo, docxTableHeight, docxTblPr, r, c) == -100)
                {
                    return -100;
                }
                ApplyTableBordersToCell(docxTableHeight, docxTblPr, r, c);
                // The cell's own borders win over the table's where it gives them, on the edges it
                // shares with the cell before it and the one above it too.
                sl(cell.borders, docxTblPr.cell.borders);
                tableBorder.CopyTo(docxTblPr.tableBorder);
                var own = new DocxTableBorder();
                docxTblPr.cell.borders.CopyTo(own);
                ownBorders[cell] = own;
                if (cell.nVMergeType > 1 && merges.ContainsKey(gridIndex))
                {
                    // A merge keeps the sides that the cell which starts it gives, all down its box.
                    DocxTableBorder startOwn = ownBorders[merges[gridIndex].cell];
                    if (HasLine(startOwn.left))
                    {
                        sk(own.left, startOwn.left);
                        sk(cell.borders.left, startOwn.left);
                    }
                    if (HasLine(startOwn.right))
                    {
                        sk(own.right, startOwn.right);
                        sk(cell.borders.right, startOwn.right);
                    }
                }
                DocxCellHeight previous = null;
                for (int g = gridIndex; r > rowFirst && g < gridIndex + span; g++)
                {
                    // Each cell above that shares part of the top edge.
                    DocxCellHeight upper = CellAtColumn(docxTableHeight.rows[r - 1], g);
                    if (upper != null && upper != previous)
                    {
                        ShareEdge(cell.borders.top, own.top, upper.borders.bottom, ownBorders[upper].bottom);
                    }
                    previous = upper;
                }
                if (c > 0)
                {
                    // The cell before is the one that starts its vertical merge; in a right-to-left
                    // table, its sides are swapped already (aga) and this cell's are not yet.
                    DocxCellHeight before = MergeStart(docxTableHeight, r, gridIndex - row.cells[c - 1].cellGridSpan, rowFirst);
                    DocxTableBorderValues beforeSide = docxTblPr.bBidivisual != 0 ? before.borders.left : before.borders.right;
                    ShareEdge(cell.borders.left, own.left, beforeSide, ownBorders[before].right);
                }
                controls.yPos = 0;
                aga(docxInfo, docxTblPr, docxTableHeight, r, c);
                double inner = cell.cellWidth - cell.cellMargin.left - cell.cellMargin.right;
                flags.isTable = 1;
                double cellTop = rowTop, maxWord = 0, longestLine = 0;
                List<OpenXmlElement> content = CellContent(cells[c]);
                for (int k = 1; k <= content.Count; k++)
                {
                    double before = controls.yPos;
                    if (LoadBodyElements(docxInfo, content[k - 1], null, new DocxPrgShapes(), false, false, 0, 1, inner) == -100)
                    {
                        return -100;
                    }
                    if (content[k - 1] is Paragraph paragraph)
                    {
                        maxWord = System.Math.Max(maxWord, docxInfo.docxPrgLinePr.maxWordWidth);
                        longestLine = System.Math.Max(longestLine, docxInfo.docxPrgLinePr.totalTextWidth);
                        double pageEnd = controls.pageLogicalHeight;
                        List<DocxFootnotePr> notes = docxInfo.docxPrgLinePr.docxFootNotes ?? new List<DocxFootnotePr>();
                        if (paginate)
                        {
                            // The paragraph's notes keep their room with those of the row's part
                            // that it starts in, and on the row's first page, the page's notes.
                            int current = System.Math.Max(cell.splitCount, row.bRowBreakToNextPage);
                            double pageBefore = current == 0 ? pageNotes : 0, room = row.rowsSplit[current].notesHeight;
                            foreach (DocxFootnotePr note in notes)
                            {
                                room += note.height;
                            }
                            if (pageBefore + room > 0)
                            {
                                controls.pageLogicalHeight -= pageBefore + room + (pageBefore == 0 ? footnote.footnoteSeperatorHeight : 0);
                            }
                        }
                        // A paragraph that runs over more than one page end splits again at each.
                        for (int splits = -1; paginate && cell.splitCount > splits && cell.splitCount < 49;)
                        {
                            splits = cell.splitCount;
                            SplitCellAtPageBreak(docxInfo, docxTableHeight, docxTblPr, r, c, ref cellTop, controls.yPos, controls.yPos - before, docxInfo.docxPrgLinePr.currPrgSpacingBefore, k, 0, null, paragraph);
                            if (cell.splitCount > splits && docxTableHeight.hasTableHeader == 1 && r > docxTableHeight.tableHeaderLastIndex)
                            {
                                cellTop += docxTableHeight.tableHeaderHeight;
                            }
                        }
                        controls.pageLogicalHeight = pageEnd;
                        for (int n = 0; paginate && n < notes.Count; n++)
                        {
                            // A note goes with the part that holds its reference's line.
                            int part = row.bRowBreakToNextPage;
                            for (int p = 1; p <= cell.splitCount; p++)
                            {
                                if (cell.cellSplit[p].childFirst < k || (cell.cellSplit[p].childFirst == k && cell.cellSplit[p].firstLineNumber <= notes[n].lineNum))
                                {
                                    part = p;
                                }
                            }
                            row.rowsSplit[part].notesHeight += notes[n].height;
                        }
                    }
                }
                cell.cellContentHeight = controls.yPos + cell.cellMargin.bottom + BorderPixels(docxInfo, cell.borders.bottom);
                flags.isTable = isTable;
                ExportDocument.CopyPrgPrs(docxInfo.docxPrgPrDefault, defaults[0]);
                ExportDocument.CopyPrgPrs(docxInfo.docxPrgPrDefaultNoStyle, defaults[1]);
                ExportDocument.CopyRunPrs(docxInfo.docxRunPrDefault, runDefaults[0]);
                ExportDocument.CopyRunPrs(docxInfo.docxRunPrDefaultNoStyle, runDefaults[1]);
                if (docxTableHeight.getTableGrid && gridIndex < 150)
                {
                    double margins = cell.cellMargin.left + cell.cellMargin.right;
                    docxTableHeight.columnsMaxWordWidth[gridIndex] = System.Math.Max(docxTableHeight.columnsMaxWordWidth[gridIndex], maxWord + margins);
                    docxTableHeight.columnsMaxTotalLineWidth[gridIndex] = System.Math.Max(docxTableHeight.columnsMaxTotalLineWidth[gridIndex], longestLine + margins);
                    docxTableHeight.columnsMaxPreferdWidth[gridIndex] = System.Math.Max(docxTableHeight.columnsMaxPreferdWidth[gridIndex], docxTblPr.cell.width);
                }
                gridIndex += span;
                // A merged cell's content is shared by the rows it spans.
                if (cell.nVMergeType == 0)
                {
                    rowContent = System.Math.Max(rowContent, cell.cellContentHeight);
                }
                cell.dVMergeContentHeight = cell.cellContentHeight;
            }
            docxTableHeight.maxCellCount = System.Math.Max(docxTableHeight.maxCellCount, gridIndex);
            HeightRuleValues rule = rowPr.height.rule;
            row.rowHeight = rule == HeightRuleValues.Exact ? rowPr.height.value : rule == HeightRuleValues.AtLeast ? System.Math.Max(rowPr.height.value, rowContent) : rowContent;
            foreach (KeyValuePair<int, DocxCellHeight> ending in mergesEnding)
            {
                // The last row of a merge grows to hold what the rows together do not; the merged
                // cell takes the bottom border of its last row's cell.
                (int first, DocxCellHeight start) = merges[ending.Key];
                merges.Remove(ending.Key);
                sk(start.borders.bottom, ending.Value.borders.bottom);
                double spanned = Enumerable.Range(first, r - first + 1).Sum(i => docxTableHeight.rows[i].rowHeight);
                if (rule != HeightRuleValues.Exact && start.dVMergeContentHeight > spanned)
                {
                    row.rowHeight += start.dVMergeContentHeight - spanned;
                    spanned = start.dVMergeContentHeight;
                }
                // Where a page end cuts the merge, its last box grows to hold the lines that the
                // boxes before it cannot.
                if (paginate && rule != HeightRuleValues.Exact)
                {
                    int last;
                    List<double> boxes = MergeBoxes(docxTableHeight, first, ending.Key, r, row.splitCount, out last);
                    double held;
                    double grow = last > 0 && FillMergeBoxes(docxInfo, docxTableHeight, first, start, boxes, last, out held) == last ? held + BorderPixels(docxInfo, start.borders.bottom) - boxes[last] : 0;
                    if (grow > 0)
                    {
                        row.rowHeight += grow;
                        spanned += grow;
                    }
                }
                start.dFullMergedCellHeight = spanned;
            }
            if (docxTableHeight.hasTableHeader == 1 && docxTableHeight.tableHeaderLastIndex == r)
            {
                docxTableHeight.tableHeaderHeight += row.rowHeight;
            }
            if (paginate)
            {
                double header = docxTableHeight.hasTableHeader == 1 && r > docxTableHeight.tableHeaderLastIndex ? docxTableHeight.tableHeaderHeight : 0;
                rowTop = row.splitCount > 0 ? RowPartHeight(row, row.splitCount) + header : rowTop + row.rowHeight;
                // The page after the row is that of its last part, with that part's notes.
                double partNotes = row.rowsSplit[row.splitCount].notesHeight;
                if (row.splitCount > 0)
                {
                    pageNotes = partNotes > 0 ? partNotes + footnote.footnoteSeperatorHeight : 0;
                }
                else if (partNotes > 0)
                {
                    pageNotes += partNotes + (pageNotes == 0 ? footnote.footnoteSeperatorHeight : 0);
                }
                // Where a vertical merge does not fit above the page end, agk sends the layout back to
                // the row it names, from where it starts again: the merge is split there, or moves
                // whole to the next page.
                int next = r;
                if (agk(docxTableHeight, &next) == 1)
                {
                    int again = next;
                    foreach (int column in merges.Keys.Where(column => merges[column].row >= again).ToList())
                    {
                        merges.Remove(column);
                    }
                    rowTop = docxTableHeight.currPosition;
                    r = next - 1;
                }
            }
            int result = qv(docxInfo.pDispatchExtra);
            if (result != 1)
            {
                return result;
            }
        }
        controls.yPos = savedYPos;
        if (!keepCounters)
        {
            RestoreCounters(docxInfo, counters);
        }
        return 1;
    }

    /// <summary>The cell of a measured row that spans grid column gridIndex, or null.</summary>
    static DocxCellHeight CellAtColumn(DocxRowHeight row, int gridIndex)
    {
        int column = (int)row.gridBefore;
        for (int c = 0; c < row.cellsCount && column <= gridIndex; c++)
        {
            if (gridIndex < column + row.cells[c].cellGridSpan)
            {
                return row.cells[c];
            }
            column += row.cells[c].cellGridSpan;
        }
        return null;
    }

    /// <summary>
    /// The cell at grid column gridIndex of row r, or, where it goes on with a vertical merge, the
    /// cell that starts the merge (looked for down to row rowFirst).
    /// </summary>
    static DocxCellHeight MergeStart(DocxTableHeight docxTableHeight, int r, int gridIndex, int rowFirst)
    {
        DocxCellHeight cell = CellAtColumn(docxTableHeight.rows[r], gridIndex);
        for (int k = r - 1; k >= rowFirst && cell.nVMergeType > 1; k--)
        {
            cell = CellAtColumn(docxTableHeight.rows[k], gridIndex) ?? cell;
        }
        return cell;
    }

    /// <summary>Whether a border draws a line.</summary>
    static bool HasLine(DocxTableBorderValues border)
    {
        return border.haveBorder && border.value != BorderValues.None;
    }

    /// <summary>Whether two borders draw the same line.</summary>
    static bool SameBorder(DocxTableBorderValues border, DocxTableBorderValues other)
    {
        return border.haveBorder == other.haveBorder && border.value == other.value && border.size == other.size && border.color == other.color && border.space == other.space;
    }

    /// <summary>
    /// Whether the bottoms of the cells of a row draw a line all along the grid columns from
    /// gridIndex (span of them), so that the row below draws no top there.
    /// </summary>
    static bool Covered(DocxRowHeight row, int gridIndex, int span)
    {
        for (int g = gridIndex; g < gridIndex + span; g++)
        {
            DocxCellHeight cell = CellAtColumn(row, g);
            if (cell == null || !HasLine(cell.borders.bottom))
            {
                return false;
            }
        }
        return true;
    }

    /// <summary>
    /// An edge that two cells share: where one of them gives its own border there, both take it,
    /// over the other's table border.
    /// </summary>
    static void ShareEdge(DocxTableBorderValues side, DocxTableBorderValues ownSide, DocxTableBorderValues otherSide, DocxTableBorderValues otherOwnSide)
    {
        if (HasLine(ownSide))
        {
            sk(otherSide, ownSide);
        }
        else if (HasLine(otherOwnSide))
        {
            sk(side, otherOwnSide);
        }
    }

    /// <summary>
    /// The height of part p of a row split across pages: the part the split recorded, or, for the
    /// last part, what is left of the row.
    /// </summary>
    static double RowPartHeight(DocxRowHeight row, int part)
    {
        if (part < row.splitCount)
        {
            return row.rowsSplit[part].ContentHeight;
        }
        double height = row.rowHeight;
        for (int p = 0; p < row.splitCount; p++)
        {
            height -= row.rowsSplit[p].ContentHeight;
        }
        return System.Math.Max(0, height);
    }

    /// <summary>
    /// The x where something width wide opens at the current paragraph: the paragraph's left and
    /// indent, moved by its justification within maxWidth, mirrored within the text area for
    /// right-to-left. The three ints are the frame flags of the caller's native table record.
    /// </summary>
    internal static double CalculateXPos(DocxInfo docxInfo, DocxPrgPr docxPrgPr, double width, double maxWidth, int a, int b, int c, int rtl)
    {
        double offset = getXPosWithIndents(docxInfo, docxPrgPr);
        JustificationValues justification = docxPrgPr.justification;
        if (justification == JustificationValues.Center)
        {
            offset += (maxWidth - width) / 2;
        }
        else if (justification == JustificationValues.Right || justification == JustificationValues.End)
        {
            offset += maxWidth - width;
        }
        if (rtl != 0)
        {
            offset = docxInfo.controls.pageLogicalWidth - offset - width;
        }
        return docxInfo.controls.xPrgPos + offset;
    }

    /// <summary>
    /// A table in the walker, measured through agp. Where its content is only measured, its height
    /// goes into yPos. In the info pass its rows are placed on the page, and where
    /// CalculateTableGridHeight split a row, or moved it to the next page, the page changes between
    /// its parts. When rendering, the page's rows (or parts of rows) are drawn, the header rows
    /// repeated above a page that starts inside the table.
    /// </summary>
    static int LoadTable(DocxInfo docxInfo, Table table, DocxPrgShapes docxPrgShapes, double logicalWidth, bool measuring)
    {
        DocxControls controls = docxInfo.controls;
        if (docxInfo.flags.isTable == 0 && docxInfo.flags.isTextBox == 0)
        {
            controls.xPrgPos = ColumnX(docxInfo);
        }
        var docxTblPr = new DocxTblPr();
        initDocxTblPr(docxTblPr);
        var docxTableHeight = new DocxTableHeight { innerTable = docxInfo.flags.isTable != 0 ? 1 : 0, outerTableCellWidth = logicalWidth, xTableStartPos = controls.xPrgPos };
        DocxPageElements page = docxInfo.docxPageElements[docxInfo.curPageNum - 1];
        bool first = !measuring && docxInfo.parentElementsCount == page.first.parent;
        bool last = !measuring && docxInfo.parentElementsCount == page.last.parent && page.last.child != -1;
        // The notes band at the table's start: the notes charged on the page so far, or drawn there
        // when rendering, or, on a page that starts inside the table, those of its first page.
        DocxFootnote footnote = docxInfo.footnote;
        docxTableHeight.notesHeight = footnote.hasFootnote == 1 || docxInfo.flags.isRender != 0 ? footnote.footnoteHeight : 0;
        if (first && docxInfo.flags.isRender != 0)
        {
            docxTableHeight.notesHeight = page.tableNotesHeight;
        }
        double start = controls.yPos;
        int error = 0;
        controls.yPos = first && docxInfo.flags.isRender != 0 ? page.first.dTableStartPosition : start;
        double tableHeight = agp(docxInfo, docxTableHeight, docxTblPr, table.FirstChild, controls.yPos, false, 0, table.ChildElements.Count, 0, -1, &error);
        double tableStart = controls.yPos;
        controls.yPos = start;
        if (error != 0)
        {
            return error;
        }
        if (measuring)
        {
            // A table in a cell or a text box being drawn is drawn whole where it stands; what
            // follows it starts where the text of its cell or box does.
            if (docxInfo.flags.isRender != 0)
            {
                DrawTable(docxInfo, docxTblPr, docxTableHeight, 0, 0, docxTableHeight.rowsCount - 1, int.MaxValue, docxPrgShapes);
            }
            controls.yPos = start + tableHeight;
            controls.xPrgPos = docxTableHeight.xTableStartPos;
        }
        else if (docxInfo.flags.isRender != 0)
        {
            DrawTable(docxInfo, docxTblPr, docxTableHeight, first ? page.first.rowNum : 0, first ? page.first.nCurSplitIndex : 0, last ? page.last.rowNum : docxTableHeight.rowsCount - 1, last ? page.last.nCurSplitIndex : int.MaxValue, docxPrgShapes);
        }
        else if (docxInfo.flags.isInfo != 0)
        {
            DocxAbstractNumbering[] headerCounters = SaveCounters(docxInfo);
            for (int r = 0; r < docxTableHeight.rowsCount; r++)
            {
                DocxRowHeight row = docxTableHeight.rows[r];
                for (int part = 0; part <= row.splitCount; part++)
                {
                    if (part > 0)
                    {
                        int parent = docxInfo.parentElementsCount;
                        StartNewPage(docxInfo, parent, false, 0, 0, parent, docxInfo.parentElement, 0, 0);
                        DocxPageElements previous = docxInfo.docxPageElements[docxInfo.curPageNum - 2], next = docxInfo.docxPageElements[docxInfo.curPageNum - 1];
                        previous.last.rowNum = r;
                        previous.last.nCurSplitIndex = part - 1;
                        next.first.rowNum = r;
                        next.first.nCurSplitIndex = part;
                        next.first.dTableStartPosition = tableStart;
                        next.first.hasTableHeader = docxTableHeight.hasTableHeader;
                        next.tableHeaderNumList = headerCounters;
                        next.tableNotesHeight = docxTableHeight.notesHeight;
                        if (docxTableHeight.hasTableHeader == 1 && r > docxTableHeight.tableHeaderLastIndex)
                        {
                            controls.yPos += docxTableHeight.tableHeaderHeight;
                        }
                    }
                    if (row.rowsSplit[part].notesHeight > 0)
                    {
                        ChargeNotes(docxInfo, row.rowsSplit[part].notesHeight);
                    }
                    CountRowPart(docxInfo, docxTableHeight, r, part, docxPrgShapes);
                    controls.yPos += RowPartHeight(row, part);
                }
            }
        }
        return 1;
    }

    /// <summary>
    /// Draws rows rowFirst (from part partFirst) to rowLast (to part partLast) of a measured
    /// table at yPos, from the x the table opens at (SimulateOpening): the header rows first when
    /// the slice starts below them; each cell's shading, content (the part of it the row part
    /// holds, aligned in the cell) and borders.
    /// </summary>
    static void DrawTable(DocxInfo docxInfo, DocxTblPr docxTblPr, DocxTableHeight docxTableHeight, int rowFirst, int partFirst, int rowLast, int partLast, DocxPrgShapes docxPrgShapes)
    {
        DocxControls controls = docxInfo.controls;
        TableProperties drawTblPr;
        SimulateOpening(docxInfo, &drawTblPr, docxTblPr, docxTableHeight);
        // A floating table stands at its position (its cells from tblpX, its rows from tblpY).
        bool floating = docxTblPr.floatTable == 1;
        double start = controls.yPos, top = floating ? docxTblPr.tblpY : start, y = top, x = floating ? 0 : docxInfo.curSectPr.marginLeft + drawTblPr.xPos;
        if (docxTableHeight.hasTableHeader == 1 && rowFirst > docxTableHeight.tableHeaderLastIndex)
        {
            // Where a cell of the page's first row gives its own top, the header's last row ends on
            // that border there.
            DocxRowHeight header = docxTableHeight.rows[docxTableHeight.tableHeaderLastIndex], body = docxTableHeight.rows[rowFirst];
            List<TableCell> cells = RowCells((TableRow)body.rowElement);
            int column = (int)body.gridBefore;
            for (int c = 0; c < body.cellsCount; c++)
            {
                ResetCellProperties(docxTblPr);
                if (cells[c].TableCellProperties != null)
                {
                    ParseTableProperties(docxInfo, cells[c].TableCellProperties.FirstChild, docxTblPr, 0);
                }
                DocxCellHeight above = CellAtColumn(header, column);
                if (above != null && HasLine(docxTblPr.cell.borders.top))
                {
                    sk(above.borders.bottom, body.cells[c].borders.top);
                }
                column += body.cells[c].cellGridSpan;
            }
            // The header rows drawn again show the labels they were first drawn with, and do not
            // count their lists again.
            DocxAbstractNumbering[] counters = SaveCounters(docxInfo);
            RestoreCounters(docxInfo, docxInfo.docxPageElements[docxInfo.curPageNum - 1].tableHeaderNumList ?? counters);
            for (int r = 0; r <= docxTableHeight.tableHeaderLastIndex; r++)
            {
                y += DrawRowPart(docxInfo, docxTblPr, docxTableHeight, r, 0, x, y, docxTableHeight.tableHeaderLastIndex, 0, false, docxPrgShapes);
            }
            RestoreCounters(docxInfo, counters);
        }
        for (int r = rowFirst; r <= rowLast; r++)
        {
            DocxRowHeight row = docxTableHeight.rows[r];
            for (int part = r == rowFirst ? partFirst : 0; part <= row.splitCount && (r < rowLast || part <= partLast); part++)
            {
                y += DrawRowPart(docxInfo, docxTblPr, docxTableHeight, r, part, x, y, rowLast, partLast, r == rowFirst && part == partFirst, docxPrgShapes);
            }
        }
        controls.yPos = start + y - top;
    }

    /// <summary>
    /// Draws part p of row r at y: each cell's shading, the content its part holds and its four
    /// borders. A vertically merged cell is drawn where it starts, and where the page starts inside
    /// it (first), down to its last row part that the page holds (rows to rowLast, to part
    /// partLast). Returns the part's height.
    /// </summary>
    static double DrawRowPart(DocxInfo docxInfo, DocxTblPr docxTblPr, DocxTableHeight docxTableHeight, int r, int part, double x, double y, int rowLast, int partLast, bool first, DocxPrgShapes docxPrgShapes)
    {
        DocxControls controls = docxInfo.controls;
        DocxRowHeight row = docxTableHeight.rows[r];
        double partHeight = RowPartHeight(row, part);
        double top = controls.headerHeight + y;
        List<TableCell> cells = RowCells((TableRow)row.rowElement);
        double rowStart = row.cells[0].xCellPos, rowEnd = row.cells[row.cellsCount - 1].xCellPos + row.cells[row.cellsCount - 1].cellWidth;
        // The row part drawn just above this one, whose cells' bottoms are this part's top: the
        // row before, or the repeated header's last row above the page's first part.
        int above = part > 0 ? -1 : r - 1;
        if (first)
        {
            above = docxTableHeight.hasTableHeader == 1 && r > docxTableHeight.tableHeaderLastIndex ? docxTableHeight.tableHeaderLastIndex : -1;
        }
        int column = (int)row.gridBefore;
        for (int c = 0; c < row.cellsCount; c++)
        {
            DocxCellHeight cell = row.cells[c];
            int gridIndex = column;
            column += cell.cellGridSpan;
            if (cell.nVMergeType > 1 && !first)
            {
                // Drawn with the cell that starts its vertical merge.
                continue;
            }
            double height = partHeight;
            // A vertical merge ends on the bottom of its last row's cell that the page holds.
            DocxCellHeight end = cell;
            if (cell.nVMergeType > 0)
            {
                height = MergedHeight(docxTableHeight, r, part, c, rowLast, partLast, out end);
            }
            // A right-to-left table has its cells in mirror order.
            double left = x + (docxTblPr.bBidivisual != 0 ? rowStart + rowEnd - cell.xCellPos - cell.cellWidth : cell.xCellPos);
            ResetCellProperties(docxTblPr);
            if (cells[c].TableCellProperties != null)
            {
                ParseTableProperties(docxInfo, cells[c].TableCellProperties.FirstChild, docxTblPr, 0);
            }
            if (docxTblPr.cell.haveShading)
            {
                ltdrw.Brush* brush = null;
                SetDrawBrush(docxInfo.engineDispatch, docxTblPr.cell.shadingBackgroundColor, 0, 0, &brush);
                AddDrawRectangle(docxInfo.engineDispatch, null, brush, left, top, cell.cellWidth, height);
                FreeDrawBrush(docxInfo.engineDispatch, brush, &brush);
            }
            bool cut = cell.nVMergeType > 0 && DrawMergedCell(docxInfo, docxTableHeight, r, part, gridIndex, left, y, docxPrgShapes);
            if (!cut && part <= CellParts(row, cell))
            {
                DrawCellPart(docxInfo, cells[c], cell, CellParts(row, cell), part, left, y, height, docxTblPr.cell.align, docxPrgShapes);
            }
            // An edge two cells share is drawn once: the top where the cells above draw their
            // bottoms all along it, the side the cell shares with the one before it (or the cell that
            // starts that one's merge) where that one draws the same line.
            DocxTableBorder borders = cell.borders;
            DocxTableBorderValues shared = null;
            if (c > 0)
            {
                DocxCellHeight before = first ? row.cells[c - 1] : MergeStart(docxTableHeight, r, gridIndex - row.cells[c - 1].cellGridSpan, 0);
                if (docxTblPr.bBidivisual != 0 && SameBorder(borders.right, before.borders.left))
                {
                    shared = borders.right;
                }
                else if (docxTblPr.bBidivisual == 0 && SameBorder(borders.left, before.borders.right))
                {
                    shared = borders.left;
                }
            }
            if (above < 0 || !Covered(docxTableHeight.rows[above], gridIndex, cell.cellGridSpan))
            {
                DrawCellBorder(docxInfo, borders.top, left, top, left + cell.cellWidth, top, BorderSide.Top);
            }
            DrawCellBorder(docxInfo, end.borders.bottom, left, top + height, left + cell.cellWidth, top + height, BorderSide.Bottom);
            if (borders.left != shared)
            {
                DrawCellBorder(docxInfo, borders.left, left, top, left, top + height, BorderSide.Left);
            }
            if (borders.right != shared)
            {
                DrawCellBorder(docxInfo, borders.right, left + cell.cellWidth, top, left + cell.cellWidth, top + height, BorderSide.Right);
            }
        }
        return partHeight;
    }

    /// <summary>
    /// Draws the content of a vertical merge that a page end cuts, from the cell that starts it (at
    /// grid column gridIndex, in row r or above): each page's box of the merge, from part p of row r,
    /// shows the lines it can hold after those that the boxes on the pages before showed, as the
    /// parts of a split cell do. False when no page end cuts the merge.
    /// </summary>
    static bool DrawMergedCell(DocxInfo docxInfo, DocxTableHeight docxTableHeight, int r, int part, int gridIndex, double left, double y, DocxPrgShapes docxPrgShapes)
    {
        DocxRowHeight[] rows = docxTableHeight.rows;
        int first = r;
        while (first > 0 && CellAtColumn(rows[first], gridIndex).nVMergeType > 1)
        {
            first--;
        }
        DocxCellHeight start = CellAtColumn(rows[first], gridIndex);
        int box;
        List<double> boxes = MergeBoxes(docxTableHeight, first, gridIndex, r, part, out box);
        if (boxes.Count == 1)
        {
            return false;
        }
        double held;
        int b = FillMergeBoxes(docxInfo, docxTableHeight, first, start, boxes, box, out held);
        if (b >= box)
        {
            DrawCellPart(docxInfo, RowCells((TableRow)rows[first].rowElement)[System.Array.IndexOf(rows[first].cells, start)], start, b, box, left, y, 0, TableVerticalAlignmentValues.Top, docxPrgShapes);
        }
        return true;
    }

    /// <summary>
    /// The heights of the boxes of the vertical merge that starts in row first at grid column
    /// gridIndex, one a page: a new page starts at each later part of a row. box is the one that
    /// holds part p of row r.
    /// </summary>
    static List<double> MergeBoxes(DocxTableHeight docxTableHeight, int first, int gridIndex, int r, int part, out int box)
    {
        DocxRowHeight[] rows = docxTableHeight.rows;
        var boxes = new List<double> { 0 };
        box = 0;
        for (int m = first; m < docxTableHeight.rowsCount; m++)
        {
            DocxCellHeight cell = CellAtColumn(rows[m], gridIndex);
            if (m > first && (cell == null || cell.nVMergeType < 2))
            {
                break;
            }
            for (int p = 0; p <= rows[m].splitCount; p++)
            {
                if (p > 0)
                {
                    boxes.Add(0);
                }
                if (m == r && p == part)
                {
                    box = boxes.Count - 1;
                }
                boxes[boxes.Count - 1] += RowPartHeight(rows[m], p);
            }
            if (cell.nVMergeType == 3)
            {
                break;
            }
        }
        return boxes;
    }

    /// <summary>
    /// Measures the content of the merge that cell start (in row first) starts into its boxes, up
    /// to box box: each box ends before the first line that it cannot hold below those it holds,
    /// and the next box starts there (start's cellSplit). Returns the last box reached; held is
    /// the height that box takes for its content, with the cell's top border and margins.
    /// </summary>
    static int FillMergeBoxes(DocxInfo docxInfo, DocxTableHeight docxTableHeight, int first, DocxCellHeight start, List<double> boxes, int box, out double held)
    {
        DocxRowHeight[] rows = docxTableHeight.rows;
        TableCell element = RowCells((TableRow)rows[first].rowElement)[System.Array.IndexOf(rows[first].cells, start)];
        List<OpenXmlElement> content = CellContent(element);
        double inset = start.cellMargin.top + BorderPixels(docxInfo, start.borders.top) + start.cellMargin.bottom;
        double inner = start.cellWidth - start.cellMargin.left - start.cellMargin.right;
        DocxAbstractNumbering[] counters = SaveCounters(docxInfo);
        int isRender = docxInfo.flags.isRender, isTable = docxInfo.flags.isTable;
        docxInfo.flags.isRender = 0;
        docxInfo.flags.isTable = 1;
        int b = 0;
        double boxTop = 0, offset = 0;
        start.cellSplit[0].childFirst = 1;
        for (int k = 1; k <= content.Count && b <= box; k++)
        {
            docxInfo.controls.yPos = 0;
            var lineHeights = new List<double>();
            double lineTop = offset;
            if (content[k - 1] is Paragraph paragraph)
            {
                LoadParagraph(docxInfo, paragraph, new DocxPrgShapes(), inner, true, 0, int.MaxValue);
                DocxPrgLinePrLinkList lines = docxInfo.docxPrgLinePr;
                lineTop += lines.currPrgSpacingBefore;
                for (DocxPrgLinePr line = lines.first; line != null && lineHeights.Count < lines.linesCount; line = line.next)
                {
                    lineHeights.Add(line.lineHeight);
                }
            }
            else
            {
                LoadBodyElements(docxInfo, content[k - 1], null, new DocxPrgShapes(), false, false, 0, 1, inner);
                lineHeights.Add(docxInfo.controls.yPos);
            }
            for (int n = 1; n <= lineHeights.Count && b <= box; n++)
            {
                if (b < boxes.Count - 1 && lineTop + lineHeights[n - 1] - boxTop > boxes[b] - inset)
                {
                    // Box b holds the children before this one, or the lines of this one before this line.
                    start.cellSplit[b].childLast = n == 1 ? k - 1 : k;
                    start.cellSplit[b].lastLineNumber = n == 1 ? -1 : n - 1;
                    b++;
                    start.cellSplit[b].childFirst = k;
                    start.cellSplit[b].firstLineNumber = n;
                    boxTop = n == 1 ? offset : lineTop;
                }
                lineTop += lineHeights[n - 1];
            }
            offset += docxInfo.controls.yPos;
        }
        docxInfo.flags.isRender = isRender;
        docxInfo.flags.isTable = isTable;
        RestoreCounters(docxInfo, counters);
        held = offset - boxTop + inset;
        return b;
    }

    /// <summary>
    /// In the info pass, lays out the content that part p of row r holds, cell by cell as
    /// DrawRowPart draws it, with nothing drawn or registered, so that its lists count on the page
    /// that holds it.
    /// </summary>
    static void CountRowPart(DocxInfo docxInfo, DocxTableHeight docxTableHeight, int r, int part, DocxPrgShapes docxPrgShapes)
    {
        DocxControls controls = docxInfo.controls;
        DocxRowHeight row = docxTableHeight.rows[r];
        List<TableCell> cells = RowCells((TableRow)row.rowElement);
        double yPos = controls.yPos, xPrgPos = controls.xPrgPos;
        docxInfo.flags.isInfo = 0;
        for (int c = 0; c < row.cellsCount; c++)
        {
            DocxCellHeight cell = row.cells[c];
            if (cell.nVMergeType <= 1 && part <= CellParts(row, cell))
            {
                DrawCellPart(docxInfo, cells[c], cell, CellParts(row, cell), part, 0, 0, 0, TableVerticalAlignmentValues.Top, docxPrgShapes);
            }
        }
        docxInfo.flags.isInfo = 1;
        controls.yPos = yPos;
        controls.xPrgPos = xPrgPos;
    }

    /// <summary>
    /// The height of the vertical merge that cell c holds, from part p of row r down to its last
    /// row, within the rows to rowLast (to part partLast) that the page holds; end is the cell of
    /// the last of those rows.
    /// </summary>
    static double MergedHeight(DocxTableHeight docxTableHeight, int r, int part, int c, int rowLast, int partLast, out DocxCellHeight end)
    {
        double height = 0;
        end = docxTableHeight.rows[r].cells[c];
        for (int merged = r; merged <= rowLast; merged++)
        {
            DocxRowHeight row = docxTableHeight.rows[merged];
            if (merged > r && (c >= row.cellsCount || row.cells[c].nVMergeType < 2))
            {
                break;
            }
            for (int p = merged == r ? part : 0; p <= row.splitCount && (merged < rowLast || p <= partLast); p++)
            {
                height += RowPartHeight(row, p);
            }
            end = row.cells[c];
            if (row.cells[c].nVMergeType == 3)
            {
                break;
            }
        }
        return height;
    }

    /// <summary>The parts a cell's content falls into: its splits, or two when its row moved whole to the next page.</summary>
    static int CellParts(DocxRowHeight row, DocxCellHeight cell)
    {
        return System.Math.Max(cell.splitCount, row.bRowBreakToNextPage);
    }

    static void DrawCellBorder(DocxInfo docxInfo, DocxTableBorderValues border, double x1, double y1, double x2, double y2, BorderSide side)
    {
        if (border.haveBorder)
        {
            DrawBorderLine(docxInfo.engineDispatch, new DocxPrBorder { haveBorder = 1, type = border.value, width = border.size, color = border.color, space = border.space }, x1, y1, x2, y2, docxInfo, side);
        }
    }

    /// <summary>
    /// Draws the content that part p of a cell holds, at the cell's margins: its children from the
    /// part's first (continuing that paragraph at the part's first line) to its last (that one up
    /// to the part's last line), aligned in the row when the row is not split.
    /// </summary>
    static void DrawCellPart(DocxInfo docxInfo, TableCell cellElement, DocxCellHeight cell, int parts, int part, double left, double y, double height, TableVerticalAlignmentValues align, DocxPrgShapes docxPrgShapes)
    {
        DocxControls controls = docxInfo.controls;
        DocxCellSplit split = cell.cellSplit[part];
        List<OpenXmlElement> content = CellContent(cellElement);
        int childFirst = part > 0 ? split.childFirst : 1;
        int childLast = part < parts ? split.childLast : content.Count;
        double contentHeight = cell.cellContentHeight - cell.cellMargin.top - cell.cellMargin.bottom;
        controls.xPrgPos = left - docxInfo.curSectPr.marginLeft + cell.cellMargin.left;
        controls.yPos = y + cell.cellMargin.top + BorderPixels(docxInfo, cell.borders.top) + (parts == 0 ? System.Math.Max(0, getRowVerticalAlignment(align, height, contentHeight, cell.cellMargin.top, cell.cellMargin.bottom)) : 0);
        int isTable = docxInfo.flags.isTable;
        docxInfo.flags.isTable = 1;
        double inner = cell.cellWidth - cell.cellMargin.left - cell.cellMargin.right;
        for (int k = childFirst; k <= childLast && k <= content.Count; k++)
        {
            int firstLine = k == childFirst && part > 0 ? split.firstLineNumber - 1 : 0;
            int lastLine = k == childLast && part < parts && split.lastLineNumber >= 0 ? split.lastLineNumber : int.MaxValue;
            if (content[k - 1] is Paragraph paragraph)
            {
                LoadParagraph(docxInfo, paragraph, docxPrgShapes, inner, true, firstLine, lastLine);
            }
            else
            {
                LoadBodyElements(docxInfo, content[k - 1], null, docxPrgShapes, false, false, 0, 1, inner);
            }
        }
        docxInfo.flags.isTable = isTable;
    }
}
