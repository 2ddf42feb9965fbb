/*
 * Computes table row geometry and provides a few small helpers for run formatting. agp measures a
 * table through agn and CalculateTableGridHeight, then walks rows rowFirst..rowlast once to place
 * each cell. Later passes move those cells for an earlier overlap region, for vertical and
 * horizontal alignment, and for the wrap square. State shared with the rest of the layout lives in
 * docxInfo: flags, controls.yPos, tableOverLapped and wrapSquare. The helpers convert a point size
 * to a negated pixel height, map a color name to a packed uint, draw tab leaders, and compare two
 * run property sets field by field.
 */
using System;
using System.Runtime.InteropServices;
using DocxWindows;
using System.Collections.Generic;
using System.Linq;
using DocumentFormat.OpenXml.Wordprocessing;
using DocumentFormat.OpenXml;

internal partial class Module1
{
    /// <summary>
    /// Lays out rows rowFirst..rowlast and returns their total height in pixels. Cells are
    /// positioned first. Rows are then moved below an earlier floating table they run into. For
    /// floating tables the rows are realigned, and the table is registered as both the new overlap
    /// region and the text-wrap area. Rendering is switched off while agn and
    /// CalculateTableGridHeight measure the table. Any failure returns 0 with the code in
    /// nReturnError. When nReturnError is null, errors from agn and CalculateTableGridHeight are
    /// ignored and layout continues.
    /// </summary>
    internal static unsafe double agp(DocxInfo docxInfo, DocxTableHeight docxTableHeight, DocxTblPr docxTblPr, OpenXmlElement element, double prevPosY, [MarshalAs(UnmanagedType.U1)] bool isParent, int childFirst, int childLast, int rowFirst, int rowlast, int* nReturnError)
    {
        int result;
        double tableHeight = 0.0;
        // controls.yPos is restored from this value near the end, so measuring a table does not
        // move the caller's running vertical position.
        double savedYPos = docxInfo.controls.yPos;
        // Stays true while the measuring calls run and is set back to false only on the successful
        // return path.
        docxTableHeight.getTableHeight = true;
        DocxFlags docxFlag = docxInfo.flags;
        int isRender = docxFlag.isRender;
        docxFlag.isRender = 0;
        // agn runs only when the element's parent has no TableGrid descendant at all;
        // CalculateTableGridHeight below runs in every case.
        if (element != null)
        {
            List<DocumentFormat.OpenXml.Wordprocessing.TableGrid> list = element.Parent.Descendants<DocumentFormat.OpenXml.Wordprocessing.TableGrid>().ToList<DocumentFormat.OpenXml.Wordprocessing.TableGrid>();
            if (list.Count == 0)
            {
                result = Module1.agn(docxInfo, docxTblPr, docxTableHeight, element, isParent, childFirst, childLast, rowFirst, rowlast);
                if (result == -100 && nReturnError != null)
                {
                    *nReturnError = -100;
                    return 0;
                }
            }
        }
        result = Module1.CalculateTableGridHeight(docxInfo, docxTableHeight, docxTblPr, element, isParent, childFirst, childLast, rowFirst, rowlast);
        if (result == -100 && nReturnError != null)
        {
            *nReturnError = -100;
            return 0;
        }
        docxInfo.flags.isRender = isRender;
        // Both -1 and rowsCount mean "through the last row": with rowsCount 5, rowlast becomes 4,
        // and every later loop runs up to rowlast inclusive.
        if (rowlast == -1 || rowlast == docxTableHeight.rowsCount)
        {
            rowlast = docxTableHeight.rowsCount - 1;
        }
        docxTableHeight.dTableIndentation = docxTblPr.tableIndent;
        // When a later slice of a table is laid out during load (rowFirst > 0) and the table has
        // header rows, rows 0..tableHeaderLastIndex are placed first at prevPosY. Their heights
        // count toward tableHeight, so the repeated header occupies space above the slice.
        if (docxTableHeight.hasTableHeader == 1 && docxInfo.flags.isLoad == 1 && rowFirst > 0)
        {
            for (int headerIndex = 0; headerIndex <= docxTableHeight.tableHeaderLastIndex; headerIndex++)
            {
                // Cells start at the div margin plus table indent, or at tblpX for a floating
                // table, and advance by each cell's width. Inner tables shift each cell by its own
                // left margin but still advance by width alone.
                double cellPosX = docxTableHeight.dTotalLeftDivMargin + docxTblPr.tableIndent;
                if (docxTblPr.floatTable == 1)
                {
                    cellPosX = docxTblPr.tblpX;
                }
                DocxRowHeight headerRow = docxTableHeight.rows[headerIndex];
                double rowHeight = headerRow.rowHeight;
                for (int cellIndex = 0; cellIndex < headerRow.cellsCount; cellIndex++)
                {
                    if (docxTableHeight.innerTable == 1)
                    {
                        headerRow.cells[cellIndex].xCellPos = headerRow.cells[cellIndex].cellMargin.left + cellPosX;
                    }
                    else
                    {
                        headerRow.cells[cellIndex].xCellPos = cellPosX;
                    }
                    headerRow.cells[cellIndex].yCellPos = prevPosY;
                    cellPosX = headerRow.cells[cellIndex].cellWidth + cellPosX;
                }
                tableHeight = rowHeight + tableHeight;
                prevPosY = rowHeight + prevPosY;
            }
        }
        // A floating table ignores the caller's prevPosY and starts at tblpY, pushed down by the
        // header height already accumulated in tableHeight when headers are repeated.
        if (docxTblPr.floatTable == 1)
        {
            prevPosY = docxTblPr.tblpY;
            if (docxTableHeight.hasTableHeader == 1 && docxInfo.flags.isLoad == 1 && rowFirst > 0)
            {
                prevPosY = tableHeight + prevPosY;
            }
        }
        if (docxTableHeight.bWrappedTable == 1)
        {
            prevPosY = docxTableHeight.dWrappedValue + prevPosY;
        }
        OverLappedTable overLappedTable = docxInfo.tableOverLapped;
        // An overlap region whose bottom (yPos + height) is already above the start position
        // cannot collide with these rows, so its bOverLapped flag is cleared.
        if (overLappedTable.bOverLapped == 1 && prevPosY > overLappedTable.height + overLappedTable.yPos)
        {
            overLappedTable.bOverLapped = 0;
        }
        // overlapRow stays -1 until the first row whose bottom reaches the overlap's top.
        // overlapOffset records how far below overlapStartY that row's bottom lies.
        int overlapRow = -1;
        double overlapStartY = prevPosY;
        double overlapOffset = 0.0;
        for (int rowIndex = rowFirst; rowIndex < rowlast + 1; rowIndex++)
        {
            double cellPosX = docxTableHeight.dTotalLeftDivMargin + docxTblPr.tableIndent;
            if (docxTblPr.floatTable == 1)
            {
                cellPosX = docxTblPr.tblpX;
            }
            DocxRowHeight row = docxTableHeight.rows[rowIndex];
            double rowHeight = row.rowHeight;
            for (int cellIndex = 0; cellIndex < row.cellsCount; cellIndex++)
            {
                if (docxTableHeight.innerTable == 1)
                {
                    row.cells[cellIndex].xCellPos = row.cells[cellIndex].cellMargin.left + cellPosX;
                }
                else
                {
                    row.cells[cellIndex].xCellPos = cellPosX;
                }
                row.cells[cellIndex].yCellPos = prevPosY;
                cellPosX = row.cells[cellIndex].cellWidth + cellPosX;
            }
            DocxFlags rowFlags = docxInfo.flags;
            // In info mode, a row flagged as a split vertical merge contributes the first split's
            // content height plus half the top border and all of the bottom border. The factor
            // 0.125 / 72 * pageDPI turns a value of 8 into 1.333 px at 96 DPI, so top 8 and bottom
            // 8 add 0.667 + 1.333 px.
            if (rowFlags.isInfo == 1 && row.bSplitVerticalMergeCell == 1)
            {
                double pageDPI = docxInfo.pageDPI;
                double splitHeight = row.rowsSplit[0].ContentHeight + row.dAddedTopBorderSizeValue * 0.125 / 72 * pageDPI * 0.5 + row.dAddedBottomBorderSizeValue * 0.125 / 72 * pageDPI;
                tableHeight = splitHeight + tableHeight;
                prevPosY = splitHeight + prevPosY;
            }
            else if (rowFlags.isLoad == 1 && row.bSplitVerticalMergeCell == 1 && rowIndex == rowFirst)
            {
                row.rowHeight = 0.1;
            }
            else
            {
                tableHeight = rowHeight + tableHeight;
                prevPosY = rowHeight + prevPosY;
            }
            overLappedTable = docxInfo.tableOverLapped;
            // Only the first row that reaches the overlap top is recorded. A non-floating table
            // always qualifies. A floating one qualifies only if it overlaps horizontally: the
            // overlap's right edge lies past tblpX and its left edge lies before cellPosX, which
            // at this point is the row's right edge.
            if (overLappedTable.bOverLapped == 1 && overlapRow == -1 && prevPosY >= overLappedTable.yPos)
            {
                int floatTable = docxTblPr.floatTable;
                double overlapX = overLappedTable.xPos;
                if (floatTable == 0 || (floatTable == 1 && overLappedTable.width + overlapX > docxTblPr.tblpX && overlapX < cellPosX))
                {
                    overlapRow = rowIndex;
                    overlapOffset = prevPosY - overlapStartY;
                }
            }
        }
        // qv reports success as 1; any other value aborts with that code when nReturnError is
        // given, and is ignored otherwise.
        result = Module1.qv(docxInfo.pDispatchExtra);
        if (result != 1 && nReturnError != null)
        {
            *nReturnError = result;
            return 0;
        }
        overLappedTable = docxInfo.tableOverLapped;
        if (overLappedTable.bOverLapped == 1 && overlapRow > -1)
        {
            double overlapY = overLappedTable.yPos;
            // If the recorded row still reaches the overlap top, that row and every row after it
            // are restacked from the overlap's bottom. With yPos 200 and height 50, they start at
            // 250 and follow each other by rowHeight. Rows before overlapRow keep their positions.
            if (docxTableHeight.rows[overlapRow].rowHeight + (overlapOffset + overlapStartY) >= overlapY)
            {
                overlapStartY = overLappedTable.height + overlapY;
                for (int rowIndex = overlapRow; rowIndex < rowlast + 1; rowIndex++)
                {
                    DocxRowHeight row = docxTableHeight.rows[rowIndex];
                    double rowHeight = row.rowHeight;
                    for (int cellIndex = 0; cellIndex < row.cellsCount; cellIndex++)
                    {
                        row.cells[cellIndex].yCellPos = overlapStartY;
                    }
                    overlapStartY = rowHeight + overlapStartY;
                }
                overLappedTable = docxInfo.tableOverLapped;
                // The overlap's height is added to tableHeight because the restacked rows now sit
                // below the overlap region.
                tableHeight = overLappedTable.height + tableHeight;
                overLappedTable.bOverLapped = 0;
            }
        }
        // Vertical alignment of a floating table overrides the y values set above for rows
        // rowFirst..rowlast and rewrites tblpY, which later feeds the overlap region and wrap
        // square. Centering with pageLogicalHeight 1000 and tableHeight 200 gives a top of 400.
        if (docxTblPr.floatTable == 1 && docxTblPr.tblYAlighmnet != null && docxTblPr.tblYAlighmnet == "center")
        {
            prevPosY = docxInfo.controls.pageLogicalHeight * 0.5 - tableHeight * 0.5;
            docxTblPr.tblpY = prevPosY;
            for (int rowIndex = rowFirst; rowIndex < rowlast + 1; rowIndex++)
            {
                DocxRowHeight row = docxTableHeight.rows[rowIndex];
                double rowHeight = row.rowHeight;
                for (int cellIndex = 0; cellIndex < row.cellsCount; cellIndex++)
                {
                    row.cells[cellIndex].yCellPos = prevPosY;
                }
                prevPosY = rowHeight + prevPosY;
            }
        }
        else if (docxTblPr.floatTable == 1 && docxTblPr.tblYAlighmnet != null && docxTblPr.tblYAlighmnet == "top")
        {
            // A top-aligned table anchored to the page starts at -yStartPos; any other anchor
            // starts at 0.
            if (docxTblPr.verticalAnchor == "page")
            {
                prevPosY = -docxInfo.controls.yStartPos;
            }
            else
            {
                prevPosY = 0;
            }
            docxTblPr.tblpY = prevPosY;
            for (int rowIndex = rowFirst; rowIndex < rowlast + 1; rowIndex++)
            {
                DocxRowHeight row = docxTableHeight.rows[rowIndex];
                double rowHeight = row.rowHeight;
                for (int cellIndex = 0; cellIndex < row.cellsCount; cellIndex++)
                {
                    row.cells[cellIndex].yCellPos = prevPosY;
                }
                prevPosY = rowHeight + prevPosY;
            }
        }
        else if (docxTblPr.floatTable == 1 && docxTblPr.tblYAlighmnet != null && docxTblPr.tblYAlighmnet == "bottom")
        {
            // Bottom alignment puts the table's bottom edge at the page height when anchored to
            // the page, or at footerStartingPos otherwise. Both are shifted by yStartPos:
            // pageHeight 1056, tableHeight 100 and yStartPos 96 give 860.
            if (docxTblPr.verticalAnchor == "page")
            {
                prevPosY = docxInfo.curSectPr.pageHeight - tableHeight - docxInfo.controls.yStartPos;
            }
            else
            {
                DocxControls controls = docxInfo.controls;
                prevPosY = controls.footerStartingPos - tableHeight - controls.yStartPos;
            }
            docxTblPr.tblpY = prevPosY;
            for (int rowIndex = rowFirst; rowIndex < rowlast + 1; rowIndex++)
            {
                DocxRowHeight row = docxTableHeight.rows[rowIndex];
                double rowHeight = row.rowHeight;
                for (int cellIndex = 0; cellIndex < row.cellsCount; cellIndex++)
                {
                    row.cells[cellIndex].yCellPos = prevPosY;
                }
                prevPosY = rowHeight + prevPosY;
            }
        }
        // The width used for centering is the sum of rows[0]'s cell widths, raised to tableWidth
        // when that is larger. pageWidth 816 and width 600 give tblpX 108. Repeated header rows
        // and rows rowFirst..rowlast are then re-placed edge to edge from the new tblpX.
        if (docxTblPr.floatTable == 1 && docxTblPr.tblXAlighmnet != null && docxTblPr.tblXAlighmnet == "center")
        {
            double rowWidth = 0;
            DocxRowHeight[] rows = docxTableHeight.rows;
            if (rows != null)
            {
                DocxRowHeight firstRow = rows[0];
                int firstRowCellsCount = firstRow.cellsCount;
                for (int cellIndex = 0; cellIndex < firstRowCellsCount; cellIndex++)
                {
                    rowWidth = firstRow.cells[cellIndex].cellWidth + rowWidth;
                }
            }
            double tableWidth = docxTblPr.tableWidth;
            if (rowWidth < tableWidth)
            {
                rowWidth = tableWidth;
            }
            docxTblPr.tblpX = docxInfo.curSectPr.pageWidth * 0.5 - rowWidth * 0.5;
            if (docxTableHeight.hasTableHeader == 1 && docxInfo.flags.isLoad == 1 && rowFirst > 0)
            {
                for (int headerIndex = 0; headerIndex <= docxTableHeight.tableHeaderLastIndex; headerIndex++)
                {
                    double cellPosX = docxTblPr.tblpX;
                    DocxRowHeight headerRow = docxTableHeight.rows[headerIndex];
                    for (int cellIndex = 0; cellIndex < headerRow.cellsCount; cellIndex++)
                    {
                        headerRow.cells[cellIndex].xCellPos = cellPosX;
                        cellPosX = headerRow.cells[cellIndex].cellWidth + cellPosX;
                    }
                }
            }
            for (int rowIndex = rowFirst; rowIndex < rowlast + 1; rowIndex++)
            {
                double cellPosX = docxTblPr.tblpX;
                DocxRowHeight row = docxTableHeight.rows[rowIndex];
                for (int cellIndex = 0; cellIndex < row.cellsCount; cellIndex++)
                {
                    row.cells[cellIndex].xCellPos = cellPosX;
                    cellPosX = row.cells[cellIndex].cellWidth + cellPosX;
                }
            }
        }
        docxTableHeight.tableWidth = docxTblPr.tableWidth;
        // A table width of 0 is replaced by the sum of rowFirst's cell widths. That sum is written
        // both to the layout record and back into docxTblPr, so later uses see the computed width.
        if (docxTblPr.tableWidth == 0)
        {
            DocxRowHeight[] rows = docxTableHeight.rows;
            if (rows != null && rows.Length > 0)
            {
                double rowWidth = 0;
                DocxRowHeight row = rows[rowFirst];
                int cellsCount = row.cellsCount;
                for (int cellIndex = 0; cellIndex < cellsCount; cellIndex++)
                {
                    rowWidth = row.cells[cellIndex].cellWidth + rowWidth;
                }
                docxTableHeight.tableWidth = rowWidth;
                docxTblPr.tableWidth = rowWidth;
            }
        }
        // Any floating table becomes the overlap region for the tables laid out after it. It is
        // registered at the div margin plus indent horizontally, and at tblpY with this call's
        // total height vertically.
        if (docxTblPr.floatTable != 0)
        {
            docxInfo.tableOverLapped.bOverLapped = 1;
            docxInfo.tableOverLapped.xPos = docxTableHeight.dTotalLeftDivMargin + docxTblPr.tableIndent;
            docxInfo.tableOverLapped.yPos = docxTblPr.tblpY;
            docxInfo.tableOverLapped.height = tableHeight;
            docxInfo.tableOverLapped.width = docxTableHeight.tableWidth;
        }
        DocxFlags flags = docxInfo.flags;
        // While loading or collecting objects, the current run and paragraph properties are set
        // back to their defaults. Table properties are reset only when not loading.
        if (flags.isLoad != 0 || flags.getDocxObjects != 0)
        {
            DocxWindows.ExportDocument.CopyRunPrs(docxInfo.docxRunPr, docxInfo.docxRunPrDefault);
            DocxWindows.ExportDocument.CopyPrgPrs(docxInfo.docxPrgPr, docxInfo.docxPrgPrDefault);
            if (docxInfo.flags.isLoad == 0)
            {
                Module1.resetDocxTblPr(docxTblPr);
            }
        }
        if (docxTableHeight.rows != null)
        {
            // Each cell's borders are combined with the table's border settings through
            // UpdateBordersWithCell, for the rows laid out here only.
            for (int rowIndex = rowFirst; rowIndex < rowlast + 1; rowIndex++)
            {
                for (int cellIndex = 0; cellIndex < docxTableHeight.rows[rowIndex].cellsCount; cellIndex++)
                {
                    DocxCellHeight cell = docxTableHeight.rows[rowIndex].cells[cellIndex];
                    Module1.UpdateBordersWithCell(cell, docxTblPr.tableBorder, cell.borders);
                }
            }
        }
        // For a top-level floating table, the wrap square is the table box grown by the four
        // from-text distances, with x made relative to the left page margin. tblpX 200, marginLeft
        // 96 and leftFromText 10 give xPos 94.
        if (docxTblPr.floatTable == 1 && docxTableHeight.innerTable == 0)
        {
            docxInfo.wrapSquare.height = docxTblPr.bottomFromText + docxTblPr.topFromText + tableHeight;
            docxInfo.wrapSquare.width = docxTblPr.rightFromText + docxTblPr.leftFromText + docxTblPr.tableWidth;
            docxInfo.wrapSquare.xPos = docxTblPr.tblpX - docxInfo.curSectPr.marginLeft - docxTblPr.leftFromText;
            WrapSquare wrapSquare;
            DocxRowHeight[] rows = docxTableHeight.rows;
            if (rows != null)
            {
                DocxCellHeight[] cells = rows[0].cells;
                if (cells != null)
                {
                    double left = cells[0].cellMargin.left;
                    // When compatibilityMode is 14 or lower, the first cell's left margin is also
                    // subtracted: a margin of 7 moves xPos from 94 to 87.
                    if (left != 0 && docxInfo.docxDocSettings.compatibilityMode <= 14)
                    {
                        wrapSquare = docxInfo.wrapSquare;
                        wrapSquare.xPos = wrapSquare.xPos - left;
                    }
                }
            }
            docxInfo.wrapSquare.yPos = docxTblPr.tblpY - docxTblPr.topFromText;
            // For a text-anchored table, a wrap top that falls within 0.2 px below the current
            // yPos is pushed down by 1 px; values outside that band are left alone.
            if (docxTblPr.verticalAnchor == "text")
            {
                wrapSquare = docxInfo.wrapSquare;
                double wrapYPos = wrapSquare.yPos;
                double yPos = docxInfo.controls.yPos;
                if (wrapYPos >= yPos && wrapYPos <= yPos + 0.2)
                {
                    wrapSquare.yPos = wrapYPos + 1;
                }
            }
            DocxBodyType bodyType = docxInfo.bodyType;
            // In body text, the wrap square is registered through vu only in info mode or on the
            // first element outside info mode. bSquareWrap is set whenever the outer recalculation
            // test passes, whether or not vu ran.
            if (bodyType != DocxBodyType.DocxBodyTypeHeader && bodyType != DocxBodyType.DocxBodyTypeFooter)
            {
                flags = docxInfo.flags;
                if (flags.recalculatFromBeginning != 1 || docxInfo.lastParentCount != docxInfo.parentElementsCount || flags.addWrapElement != 0)
                {
                    int isInfo = flags.isInfo;
                    if (isInfo == 1 || isInfo == 0 && flags.firstElement == 1)
                    {
                        wrapSquare = docxInfo.wrapSquare;
                        Module1.vu(docxInfo, wrapSquare.xPos, wrapSquare.yPos, wrapSquare.height, wrapSquare.width, 0);
                    }
                    docxInfo.bSquareWrap = 1;
                    flags = docxInfo.flags;
                    // Right after registering, the overlap region set above is cleared again when
                    // a drawing is above the current position, no recalculation from the beginning
                    // is running, and info mode is on.
                    if (flags.drawingAboveCurrent == 1 && flags.recalculatFromBeginning == 0 && flags.isInfo == 1)
                    {
                        docxInfo.tableOverLapped.bOverLapped = 0;
                    }
                }
            }
            else if (bodyType == DocxBodyType.DocxBodyTypeHeader)
            {
                // In a header, vv is called only for a wrap square starting within 10 px of the
                // margin that is wider than the logical page width, and only in info mode. Footers
                // register nothing.
                wrapSquare = docxInfo.wrapSquare;
                double wrapXPos = wrapSquare.xPos;
                if (wrapXPos <= 10)
                {
                    double width = wrapSquare.width;
                    if (width > docxInfo.controls.pageLogicalWidth && docxInfo.flags.isInfo == 1)
                    {
                        Module1.vv(docxInfo, wrapXPos, wrapSquare.yPos, wrapSquare.height, width);
                    }
                }
            }
        }
        // The caller's y position returns to its entry value, advanced by dWrappedValue for a
        // wrapped table, so following content starts below the wrap offset.
        docxInfo.controls.yPos = savedYPos;
        if (docxTableHeight.bWrappedTable == 1)
        {
            DocxControls controls = docxInfo.controls;
            controls.yPos = controls.yPos + docxTableHeight.dWrappedValue;
        }
        docxInfo.docxPrgPr.prgStylesCount = 0;
        // The final height is stored on the layout record as well as returned. On the early error
        // paths it is not stored.
        docxTableHeight.tableHeight = tableHeight;
        docxTableHeight.getTableHeight = false;
        result = Module1.qv(docxInfo.pDispatchExtra);
        if (result != 1 && nReturnError != null)
        {
            *nReturnError = result;
            return 0;
        }
        return tableHeight;
    }

    internal static unsafe int agq(double nFontSize, double nPageDPI, double* pExactSize)
    {
        // Converts points to pixels at the given DPI and returns the result rounded half up and
        // negated. 12 pt at 96 DPI gives 16.0, returned as -16. 11 pt gives 14.67, rounded to 15
        // and returned as -15. The unrounded value goes to pExactSize when it is non-null.
        double exactSize = nFontSize * nPageDPI / 72;
        if (pExactSize != null)
        {
            *pExactSize = exactSize;
        }
        return -((int)(exactSize + 0.5));
    }

    internal static uint agr(string colorValue)
    {
        // Matching is an exact ordinal comparison against two spellings of each name, so a value
        // such as "BLACK" matches nothing and falls through to the default. A null colorValue
        // throws on the first Equals call.
        if (colorValue.Equals("Black") || colorValue.Equals("black"))
        {
            return 4278190080;
        }
        if (colorValue.Equals("Silver") || colorValue.Equals("silver"))
        {
            return 4290822336;
        }
        if (colorValue.Equals("Gray") || colorValue.Equals("gray"))
        {
            return 4286611584;
        }
        if (colorValue.Equals("White") || colorValue.Equals("white"))
        {
            return 4294967295;
        }
        if (colorValue.Equals("Maroon") || colorValue.Equals("maroon"))
        {
            return 4278190208;
        }
        if (colorValue.Equals("Red") || colorValue.Equals("red"))
        {
            return 4278190335;
        }
        if (colorValue.Equals("Purple") || colorValue.Equals("purple"))
        {
            return 4286578816;
        }
        if (colorValue.Equals("Fuchsia") || colorValue.Equals("fuchsia"))
        {
            return 4294902015;
        }
        if (colorValue.Equals("Green") || colorValue.Equals("green"))
        {
            return 4278222848;
        }
        if (colorValue.Equals("Lime") || colorValue.Equals("lime"))
        {
            return 4278255360;
        }
        if (colorValue.Equals("Olive") || colorValue.Equals("olive"))
        {
            return 4278222976;
        }
        if (colorValue.Equals("Yellow") || colorValue.Equals("yellow"))
        {
            return 4278255615;
        }
        if (colorValue.Equals("Navy") || colorValue.Equals("navy"))
        {
            return 4286578688;
        }
        if (colorValue.Equals("Blue") || colorValue.Equals("blue"))
        {
            return 4294901760;
        }
        if (colorValue.Equals("Teal") || colorValue.Equals("teal"))
        {
            return 4286611456;
        }
        if (colorValue.Equals("Aqua") || colorValue.Equals("aqua"))
        {
            return 4294967040;
        }
        // "window" maps to the same value as White.
        if (colorValue.Equals("window") || colorValue.Equals("Window"))
        {
            return 4294967295;
        }
        // Any unmatched name yields the same value as Black.
        return 4278190080;
    }

    internal static int ahd(DocxInfo docxInfo, DocxPrgShapes docxPrgShapes, double tabPosition, TabStopLeaderCharValues tabLeader)
    {
        // Dot, hyphen and underscore leaders are drawn by ahr with the matching character,
        // starting from tabPosition. Other leader values draw nothing. The method returns 1 in
        // every case.
        if (tabLeader == TabStopLeaderCharValues.Dot)
        {
            docxInfo.flags.drawTabSpecialChar = 1;
            Module1.ahr(docxInfo, docxPrgShapes, '.', tabPosition);
        }
        else if (tabLeader == TabStopLeaderCharValues.Hyphen)
        {
            docxInfo.flags.drawTabSpecialChar = 1;
            Module1.ahr(docxInfo, docxPrgShapes, '-', tabPosition);
        }
        else if (tabLeader == TabStopLeaderCharValues.Underscore)
        {
            docxInfo.flags.drawTabSpecialChar = 1;
            Module1.ahr(docxInfo, docxPrgShapes, '_', tabPosition);
        }
        else if (tabLeader == TabStopLeaderCharValues.None && !docxInfo.docxRunPr.underline.Equals(UnderlineValues.None))
        {
            docxInfo.flags.drawTabSpecialChar = 1;
            Module1.ahr(docxInfo, docxPrgShapes, '_', tabPosition);
        }
        return 1;
    }

    internal static int ahh(DocxRunPr docxRunPr1, DocxRunPr docxRunPr2)
    {
        bool flag;
        // The same reference, including both arguments being null, counts as equal without
        // inspecting any field. If only one argument is null, the field reads below throw.
        if ((object)docxRunPr1 == (object)docxRunPr2)
        {
            flag = true;
            return flag ? 1 : 0;
        }
        // Every comparison is evaluated and ANDed into flag, so a mismatch in an early field does
        // not skip the later ones. The result is 1 only when all listed fields match.
        flag = docxRunPr1.bold == docxRunPr2.bold;
        flag = docxRunPr1.italic == docxRunPr2.italic && flag;
        flag = docxRunPr1.fontSize == docxRunPr2.fontSize && flag;
        flag = docxRunPr1.underline == docxRunPr2.underline && flag;
        // String fields use Equals when both sides are set. Otherwise they fall back to reference
        // equality, so two nulls match but null against any string does not.
        if (docxRunPr1.fontAscii != null && docxRunPr2.fontAscii != null)
        {
            flag = docxRunPr1.fontAscii.Equals(docxRunPr2.fontAscii) && flag;
        }
        else
        {
            flag = docxRunPr1.fontAscii == docxRunPr2.fontAscii && flag;
        }
        if (docxRunPr1.fontHighAnsi != null && docxRunPr2.fontHighAnsi != null)
        {
            flag = docxRunPr1.fontHighAnsi.Equals(docxRunPr2.fontHighAnsi) && flag;
        }
        else
        {
            flag = docxRunPr1.fontHighAnsi == docxRunPr2.fontHighAnsi && flag;
        }
        flag = docxRunPr1.RightToLeft == docxRunPr2.RightToLeft && flag;
        if (docxRunPr1.lang != null && docxRunPr2.lang != null)
        {
            flag = docxRunPr1.lang.Equals(docxRunPr2.lang) && flag;
        }
        else
        {
            flag = docxRunPr1.lang == docxRunPr2.lang && flag;
        }
        if (docxRunPr1.bidi != null && docxRunPr2.bidi != null)
        {
            flag = docxRunPr1.bidi.Equals(docxRunPr2.bidi) && flag;
        }
        else
        {
            flag = docxRunPr1.bidi == docxRunPr2.bidi && flag;
        }
        flag = docxRunPr1.kern == docxRunPr2.kern && flag;
        flag = docxRunPr1.color == docxRunPr2.color && flag;
        flag = docxRunPr1.highlight == docxRunPr2.highlight && flag;
        flag = docxRunPr1.cs == docxRunPr2.cs && flag;
        flag = docxRunPr1.boldCs == docxRunPr2.boldCs && flag;
        flag = docxRunPr1.italicCs == docxRunPr2.italicCs && flag;
        flag = docxRunPr1.fontSizeCs == docxRunPr2.fontSizeCs && flag;
        if (docxRunPr1.fontCs != null && docxRunPr2.fontCs != null)
        {
            flag = docxRunPr1.fontCs.Equals(docxRunPr2.fontCs) && flag;
        }
        else
        {
            flag = docxRunPr1.fontCs == docxRunPr2.fontCs && flag;
        }
        flag = docxRunPr1.outline == docxRunPr2.outline && flag;
        flag = docxRunPr1.emboss == docxRunPr2.emboss && flag;
        flag = docxRunPr1.imprint == docxRunPr2.imprint && flag;
        flag = docxRunPr1.shadow == docxRunPr2.shadow && flag;
        flag = docxRunPr1.fontHint == docxRunPr2.fontHint && flag;
        flag = docxRunPr1.caps == docxRunPr2.caps && flag;
        flag = docxRunPr1.smallCaps == docxRunPr2.smallCaps && flag;
        flag = docxRunPr1.Doublestrike == docxRunPr2.Doublestrike && flag;
        flag = docxRunPr1.strike == docxRunPr2.strike && flag;
        flag = docxRunPr1.vanish == docxRunPr2.vanish && flag;
        flag = docxRunPr1.VerticalPosition == docxRunPr2.VerticalPosition && flag;
        flag = docxRunPr1.position == docxRunPr2.position && flag;
        flag = docxRunPr1.characterScale == docxRunPr2.characterScale && flag;
        flag = docxRunPr1.spacing == docxRunPr2.spacing && flag;
        flag = docxRunPr1.textHeight == docxRunPr2.textHeight && flag;
        if (docxRunPr1.fitText.text != null && docxRunPr2.fitText.text != null)
        {
            flag = docxRunPr1.fitText.text.Equals(docxRunPr2.fitText.text) && flag;
        }
        else
        {
            flag = docxRunPr1.fitText.text == docxRunPr2.fitText.text && flag;
        }
        // The fitText value and id, and every boxText border attribute, are compared in addition
        // to the fitText text.
        DocxFitText fitText = docxRunPr1.fitText;
        DocxFitText docxFitText = docxRunPr2.fitText;
        flag = fitText.val == docxFitText.val && flag;
        flag = fitText.id == docxFitText.id && flag;
        flag = docxRunPr1.shade == docxRunPr2.shade && flag;
        flag = docxRunPr1.shadeColor == docxRunPr2.shadeColor && flag;
        DocxPrBorder docxPrBorder = docxRunPr1.boxText;
        DocxPrBorder docxPrBorder1 = docxRunPr2.boxText;
        flag = docxPrBorder.haveBorder == docxPrBorder1.haveBorder && flag;
        flag = docxPrBorder.color == docxPrBorder1.color && flag;
        flag = docxPrBorder.type == docxPrBorder1.type && flag;
        flag = docxPrBorder.width == docxPrBorder1.width && flag;
        flag = docxPrBorder.space == docxPrBorder1.space && flag;
        flag = docxPrBorder.isFrame == docxPrBorder1.isFrame && flag;
        flag = docxPrBorder.isShadow == docxPrBorder1.isShadow && flag;
        return flag ? 1 : 0;
    }
}
