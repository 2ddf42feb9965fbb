/*
 * Measures and lays out a range of table rows, converts font sizes for the page DPI, maps color
 * names to packed color values, draws tab leaders, and compares two sets of run properties. The
 * layout method afw saves the vertical cursor and render flag, runs the helper measurement calls,
 * then gives every cell in the range an x and y position. It also tracks a shared overlap
 * rectangle on docxInfo so that one floating table can push later rows below it. It returns the
 * table height, or 0 with an error code written through the pointer.
 */
using System;
using System.Collections.Generic;
using System.Windows;
using System.IO.Packaging;
using Microsoft.Win32;
using System.Runtime.InteropServices;
using System.Windows.Interop;
using DocumentFormat.OpenXml;
using DocumentFormat.OpenXml.Packaging;
using DocumentFormat.OpenXml.Wordprocessing;
using DocumentFormat.OpenXml.Vml;
using System.Deployment.Internal;
using CompatibilityHelper.Docx;

internal partial class Module1
{
    /// <summary>
    /// Returns the height of rows rowFirst..rowlast, or 0 when an error is reported through
    /// nReturnError. prevPosY is where the first laid-out row starts. rowlast of -1 means through
    /// the last row. A rowFirst above 0 marks a continuation fragment, which gets the repeated
    /// header rows when the table has them. Error codes reach the caller only when nReturnError is
    /// not null; otherwise a -100 result is ignored and layout goes on.
    /// </summary>
    internal unsafe static double afw(DocxWindows.DocxInfo docxInfo, DocxWindows.DocxTableHeight docxTableHeight, DocxWindows.DocxTblPr docxTblPr, OpenXmlElement element, double prevPosY, bool isParent, int childFirst, int childLast, int rowFirst, int rowlast, int* nReturnError)
    {
        double tableHeight = 0;
        // The vertical cursor is saved here and put back near the end, so measuring the table
        // leaves controls.yPos where it was, apart from the wrapped-table offset added at that
        // point.
        double tmpOffsetY = docxInfo.controls.yPos;
        docxTableHeight.getTableHeight = true;
        DocxWindows.DocxFlags backupDocxFlags = docxInfo.flags;
        // The isRender value read here is written back to docxInfo.flags once the measurement
        // calls have finished.
        var tmp1 = backupDocxFlags.isRender;
        backupDocxFlags.isRender = 0;
        if (element != null)
        {
            // Counts the TableGrid elements under the element's parent. afu runs only when there
            // are none, and always before afs.
            var n = new List<TableGrid>(element.Parent.Descendants<TableGrid>()).Count;
            if (n == 0)
            {
                var nRet = Module1.afu(docxInfo, docxTblPr, docxTableHeight, element, isParent, childFirst, childLast, rowFirst, rowlast);
                // -100 from either helper aborts the layout with -100 in nReturnError and a return
                // value of 0.
                if (nRet == -100 && nReturnError != null)
                {
                    *nReturnError = -100;
                    return 0;
                }
            }
        }
        var n1 = Module1.afs(docxInfo, docxTableHeight, docxTblPr, element, isParent, childFirst, childLast, rowFirst, rowlast);
        if (n1 == -100 && nReturnError != null)
        {
            *nReturnError = -100;
            return 0;
        }

        docxInfo.flags.isRender = tmp1;

        // Normalizes the end index. With rowsCount 5, a rowlast of -1 or 5 both become 4, so later
        // loops can run while index < rowlast + 1.
        if (rowlast == -1 || rowlast == docxTableHeight.rowsCount)
        {
            rowlast = docxTableHeight.rowsCount - 1;
        }
        docxTableHeight.dTableIndentation = docxTblPr.tableIndent;

        // A continuation fragment (rowFirst > 0) of a table with header rows, while loading,
        // stacks header rows 0..tableHeaderLastIndex first. Their heights are added to both
        // tableHeight and prevPosY, so the body rows start below them.
        if ((docxTableHeight.hasTableHeader == (int)tagCBTRUE_Values.tagCBTRUE_Yes) && (docxInfo.flags.isLoad == 1 && rowFirst > 0))
        {
            for (int i = 0; i <= docxTableHeight.tableHeaderLastIndex; i++)
            {
                // Cells start at the total left margin plus the table indent; a floating table
                // starts at its own tblpX instead.
                double xTmpPos = docxTableHeight.dTotalLeftDivMargin + docxTblPr.tableIndent;
                if (docxTblPr.floatTable == 1)
                {
                    xTmpPos = docxTblPr.tblpX;
                }
                var row = docxTableHeight.rows[i];

                {
                    var rowHeight1 = row.rowHeight;
                    for (int j = 0; j < row.cellsCount; j++)
                    {
                        if (docxTableHeight.innerTable == 1)
                        {
                            // Inner tables offset each cell by its left cell margin but still
                            // advance by cellWidth alone. With a start of 50, widths 100 and 80
                            // and a margin of 5, the cells sit at 55 and 155; without the margin
                            // they sit at 50 and 150.
                            row.cells[j].xCellPos = row.cells[j].cellMargin.left + xTmpPos;
                        }
                        else
                        {
                            row.cells[j].xCellPos = xTmpPos;
                        }
                        docxTableHeight.rows[i].cells[j].yCellPos = prevPosY;
                        row = docxTableHeight.rows[i];
                        xTmpPos = row.cells[j].cellWidth + xTmpPos;
                    }
                    tableHeight = rowHeight1 + tableHeight;
                    prevPosY = rowHeight1 + prevPosY;
                }
            }
        }
        if (docxTblPr.floatTable == 1)
        {
            // A floating table ignores the incoming prevPosY and starts at its tblpY, plus the
            // repeated header height when a header block was stacked above.
            prevPosY = docxTblPr.tblpY;
            if ((docxTableHeight.hasTableHeader == (int)tagCBTRUE_Values.tagCBTRUE_Yes) && (docxInfo.flags.isLoad == 1 && rowFirst > 0))
            {
                prevPosY = tableHeight + prevPosY;
            }
        }
        if (docxTableHeight.bWrappedTable == 1)
        {
            // A wrapped table starts dWrappedValue lower.
            prevPosY = docxTableHeight.dWrappedValue + prevPosY;
        }
        var tableOverLapped = docxInfo.tableOverLapped;
        // An overlap rectangle whose bottom (yPos + height) is above the table's start position
        // cannot collide with these rows, so its flag is cleared.
        if (tableOverLapped.bOverLapped == 1 && prevPosY > (tableOverLapped.height + tableOverLapped.yPos))
        {
            tableOverLapped.bOverLapped = 0;
        }
        int overLappedRowIndex = -1;
        // yTmpPos keeps the table's starting y, so tmpTableHeight can later measure from the start
        // down to the first overlapping row.
        double yTmpPos = prevPosY;
        double tmpTableHeight = 0;
        int index = rowFirst;
        // The guard keeps the do-while from running once on an empty range.
        if (rowFirst < (rowlast + 1))
        {
            do
            {
                double xPos1 = docxTableHeight.dTotalLeftDivMargin + docxTblPr.tableIndent;
                if (docxTblPr.floatTable == 1)
                {
                    xPos1 = docxTblPr.tblpX;
                }
                var row = docxTableHeight.rows[index];
                var rowHeight = row.rowHeight;
                for (int j = 0; j < row.cellsCount; j++)
                {
                    if (docxTableHeight.innerTable == 1)
                    {
                        row.cells[j].xCellPos = row.cells[j].cellMargin.left + xPos1;
                    }
                    else
                    {
                        row.cells[j].xCellPos = xPos1;
                    }
                    docxTableHeight.rows[index].cells[j].yCellPos = prevPosY;
                    row = docxTableHeight.rows[index];
                    xPos1 = row.cells[j].cellWidth + xPos1;
                }

                DocxWindows.DocxFlags s = docxInfo.flags;
                bool rowHandled = false;
                // On an info pass, a row whose vertical merge was split counts as the content
                // height of its first split piece plus border allowances. Border sizes go from
                // eighths of a point to points (0.125), to inches (/72), to device units (* DPI).
                // The top border counts half. At 96 DPI a size of 8 gives 1.333 for the bottom
                // border and 0.667 for the top.
                if (s.isInfo == 1)
                {
                    row = docxTableHeight.rows[index];
                    if (row.bSplitVerticalMergeCell == 1)
                    {
                        var nPageDpi = docxInfo.pageDPI;
                        var nRet = row.rowsSplit[0].ContentHeight + (row.dAddedTopBorderSizeValue * 0.125 / 72 * nPageDpi * 0.5) + (row.dAddedBottomBorderSizeValue * 0.125 / 72 * nPageDpi);
                        tableHeight = nRet + tableHeight;
                        prevPosY = nRet + prevPosY;
                        rowHandled = true;
                    }
                }
                if (!rowHandled && s.isLoad == 1)
                {
                    row = docxTableHeight.rows[index];
                    // While loading, a split vertically merged row at the start of the fragment
                    // gets rowHeight 0.1 and adds nothing to tableHeight or prevPosY on this pass.
                    if (row.bSplitVerticalMergeCell == 1 && index == rowFirst)
                    {
                        row.rowHeight = 0.1;
                        rowHandled = true;
                    }
                }
                if (!rowHandled)
                {
                    tableHeight = rowHeight + tableHeight;
                    prevPosY = rowHeight + prevPosY;
                }
                tableOverLapped = docxInfo.tableOverLapped;
                // Finds the first row whose bottom reaches the overlap rectangle's top. A
                // non-floating table accepts any such row. A floating table accepts it only when
                // the horizontal spans intersect: the rectangle's right edge is past tblpX and its
                // left edge is before xPos1, the right end of the row just placed.
                if ((tableOverLapped.bOverLapped == 1) && ((overLappedRowIndex == -1) && (prevPosY >= tableOverLapped.yPos)))
                {
                    var nRet = docxTblPr.floatTable;
                    if (nRet == 0)
                    {
                        overLappedRowIndex = index;
                        // Height from the table start to the bottom of the overlapping row; the
                        // check after the loop reuses it.
                        tmpTableHeight = prevPosY - yTmpPos;
                    }
                    else if (nRet == 1)
                    {
                        var nRet2 = tableOverLapped.xPos;
                        if ((tableOverLapped.width + nRet2) > docxTblPr.tblpX && nRet2 < xPos1)
                        {
                            overLappedRowIndex = index;
                            tmpTableHeight = prevPosY - yTmpPos;
                        }
                    }
                }
                index = index + 1;
            } while (index < (rowlast + 1));
        }
        // Any result other than 1 is passed back through nReturnError, and the method returns 0
        // before any overlap shifting or alignment is done.
        var nError = Module1.qd(docxInfo.pDispatchExtra);
        if ((nError != 1) && (nReturnError != null))
        {
            *nReturnError = nError;
            return 0;
        }
        tableOverLapped = docxInfo.tableOverLapped;
        if ((tableOverLapped.bOverLapped == 1) && (overLappedRowIndex > -1))
        {
            // Starting at the overlapping row, every row through rowlast is restacked from the
            // rectangle's bottom (yPos + height). The rectangle's height is added to tableHeight,
            // so the returned height covers the gap the obstacle leaves.
            if ((docxTableHeight.rows[overLappedRowIndex].rowHeight + (tmpTableHeight + yTmpPos)) >= tableOverLapped.yPos)
            {
                yTmpPos = tableOverLapped.height + tableOverLapped.yPos;
                var index2 = overLappedRowIndex;
                if (overLappedRowIndex < (rowlast + 1))
                {
                    do
                    {
                        var row = docxTableHeight.rows[index2];
                        var rowHeight = row.rowHeight;
                        for (int j = 0; j < row.cellsCount; j++)
                        {
                            docxTableHeight.rows[index2].cells[j].yCellPos = yTmpPos;
                        }
                        yTmpPos = rowHeight + yTmpPos;
                        index2 = index2 + 1;
                    } while (index2 < (rowlast + 1));
                }
                tableOverLapped = docxInfo.tableOverLapped;
                tableHeight = tableOverLapped.height + tableHeight;
                tableOverLapped.bOverLapped = 0;
            }
        }

        // Vertical alignment of floating tables replaces the stacked y positions. Center puts the
        // table's middle at half the logical page height: a page height of 1000 and a table height
        // of 200 give a start of 400. The new start is also stored in tblpY.
        if (docxTblPr.floatTable == 1 && docxTblPr.tblYAlighmnet != null && (docxTblPr.tblYAlighmnet == "center"))
        {
            prevPosY = docxInfo.controls.pageLogicalHeight * 0.5 - tableHeight * 0.5;
            docxTblPr.tblpY = prevPosY;

            var index1 = rowFirst;
            if (rowFirst < (rowlast + 1))
            {
                do
                {
                    var row = docxTableHeight.rows[index1];
                    var rowHeight = row.rowHeight;
                    for (int j = 0; j < row.cellsCount; j++)
                    {
                        docxTableHeight.rows[index1].cells[j].yCellPos = prevPosY;
                    }
                    prevPosY = rowHeight + prevPosY;
                    index1 = index1 + 1;
                } while (index1 < (rowlast + 1));
            }
        }
        else if (docxTblPr.floatTable == 1 && docxTblPr.tblYAlighmnet != null && (docxTblPr.tblYAlighmnet == "top"))
        {
            // Top alignment starts at the negated yStartPos when anchored to the page, otherwise
            // at 0.
            if (docxTblPr.verticalAnchor == "page")
            {
                prevPosY = -docxInfo.controls.yStartPos;
            }
            else
            {
                prevPosY = 0;
            }
            docxTblPr.tblpY = prevPosY;

            var index1 = rowFirst;
            if (rowFirst < (rowlast + 1))
            {
                do
                {
                    var row = docxTableHeight.rows[index1];
                    var rowHeight = row.rowHeight;
                    for (int j = 0; j < row.cellsCount; j++)
                    {
                        docxTableHeight.rows[index1].cells[j].yCellPos = prevPosY;
                    }
                    prevPosY = rowHeight + prevPosY;
                    index1 = index1 + 1;
                } while (index1 < (rowlast + 1));
            }
        }
        else if (docxTblPr.floatTable == 1 && docxTblPr.tblYAlighmnet != null && (docxTblPr.tblYAlighmnet == "bottom"))
        {
            if (docxTblPr.verticalAnchor == "page")
            {
                // Bottom alignment puts the table's bottom at the page height (page anchor) or at
                // the footer start, less yStartPos. A page height of 1100, a table height of 200
                // and a yStartPos of 100 give a start of 800.
                prevPosY = (docxInfo.curSectPr.pageHeight - tableHeight) - docxInfo.controls.yStartPos;
            }
            else
            {
                var controls = docxInfo.controls;
                prevPosY = controls.footerStartingPos - tableHeight - controls.yStartPos;
            }
            docxTblPr.tblpY = prevPosY;
            var index1 = rowFirst;
            if (rowFirst < (rowlast + 1))
            {
                do
                {
                    var row = docxTableHeight.rows[index1];
                    var nRet = row.rowHeight;
                    for (int j = 0; j < row.cellsCount; j++)
                    {
                        docxTableHeight.rows[index1].cells[j].yCellPos = prevPosY;
                    }
                    prevPosY = nRet + prevPosY;
                    index1 = index1 + 1;
                } while (index1 < (rowlast + 1));
            }

        }

        // Horizontal centering sums the widths of row 0's cells, and tableWidth wins when it is
        // larger. A page width of 800 and a width of 600 give a tblpX of 100. Header rows and the
        // range rows are then repositioned from that tblpX.
        if ((docxTblPr.floatTable == 1) && (docxTblPr.tblXAlighmnet != null) && (docxTblPr.tblXAlighmnet == "center"))
        {
            double xTmpPos = 0;
            var rows = docxTableHeight.rows;
            if (rows != null)
            {
                var row = rows[0];
                var nCell = row.cellsCount;
                if (nCell > 0)
                {
                    for (int i = 0; i < nCell; i++)
                    {
                        xTmpPos = row.cells[i].cellWidth + xTmpPos;
                    }
                }
            }
            if (xTmpPos < docxTblPr.tableWidth)
            {
                xTmpPos = docxTblPr.tableWidth;
            }
            // set X position of all rows
            docxTblPr.tblpX = docxInfo.curSectPr.pageWidth * 0.5 - xTmpPos * 0.5;
            // Header rows are repositioned only in the same case where they were stacked earlier:
            // a continuation fragment during load.
            if ((docxTableHeight.hasTableHeader == 1) && (docxInfo.flags.isLoad == 1 && rowFirst > 0))
            {
                var headerIndex = 0;
                var tmpNSize = docxTableHeight.tableHeaderLastIndex;
                rows = docxTableHeight.rows;
                if (headerIndex <= tmpNSize)
                {
                    do                        
                    {
                        double xTmpPos2 = docxTblPr.tblpX;
                        var rows2 = rows[headerIndex].cells;
                        var nCell = rows[headerIndex].cellsCount;
                        if (nCell > 0)
                        {
                            var index2 = 0;
                            var nxTmpPos3 = xTmpPos2;
                            var nCell12 = nCell;
                            if (index2 < nCell)
                            {
                                do
                                {
                                    rows2[index2].xCellPos = nxTmpPos3;
                                    rows = docxTableHeight.rows;
                                    var row = rows[headerIndex];
                                    rows2 = row.cells;
                                    nxTmpPos3 = rows2[index2].cellWidth + nxTmpPos3;
                                    index2 = index2 + 1;
                                }
                                while (index2 < nCell12);
                            }
                        }
                        headerIndex = headerIndex + 1;
                    } while (headerIndex <= tmpNSize);
                }
            }
            var index1 = rowFirst;
            rows = docxTableHeight.rows;
            if (rowFirst < (rowlast + 1))
            {
                do
                {
                    double xTmpPos2 = docxTblPr.tblpX;
                    var rows2 = rows[index1].cells;
                    var nCell = rows[index1].cellsCount;
                    if (nCell > 0)
                    {
                        int index2 = 0;
                        double xTmpPos3 = xTmpPos2;
                        var row = rows[index1];
                        if (index2 < nCell)
                        {
                            do
                            {
                                rows2[index2].xCellPos = xTmpPos3;
                                rows = docxTableHeight.rows;
                                row = rows[index1];
                                rows2 = row.cells;
                                xTmpPos3 = rows2[index2].cellWidth + xTmpPos3;
                                index2 = index2 + 1;
                            }
                            while (index2 < row.cellsCount);
                        }
                    }
                    index1 = index1 + 1;
                } while (index1 < (rowlast + 1));
            }
        }
        docxTableHeight.tableWidth = docxTblPr.tableWidth;
        // A table width of 0 is replaced by the sum of the cell widths in the first row of the
        // range, and the result is written both to the height record and to the table properties.
        if (docxTblPr.tableWidth == 0)
        {
            var rows = docxTableHeight.rows;
            if (rows != null && rows.Length > 0)
            {
                {
                    var row = rows[rowFirst];
                    var nCell = row.cellsCount;

                    double width = 0;
                    if (nCell > 0)
                    {
                        for (int k = 0; k < nCell; k++)
                        {
                            width = row.cells[k].cellWidth + width;
                        }
                    }
                    docxTableHeight.tableWidth = width;
                    docxTblPr.tableWidth = width;
                }
            }
        }
        // Any floating table records its rectangle as the overlap area on docxInfo. Later calls
        // read it when they look for overlaps, and the rows of the next table are pushed below it.
        if (docxTblPr.floatTable != (int)tagCBTRUE_Values.tagCBTRUE_No)
        {
            docxInfo.tableOverLapped.bOverLapped = 1;
            docxInfo.tableOverLapped.xPos = docxTableHeight.dTotalLeftDivMargin + docxTblPr.tableIndent;
            docxInfo.tableOverLapped.yPos = docxTblPr.tblpY;
            docxInfo.tableOverLapped.height = tableHeight;
            docxInfo.tableOverLapped.width = docxTableHeight.tableWidth;
        }
        DocxWindows.DocxFlags docxFlags = docxInfo.flags;

        // While loading or collecting objects, rr and rp receive the current and default run and
        // paragraph properties. rx receives the table properties only when not loading.
        if ((docxFlags.isLoad != 0) || (docxFlags.getDocxObjects != 0))
        {
            Module1.rr(docxInfo.docxRunPr, docxInfo.docxRunPrDefault);
            Module1.rp(docxInfo.docxPrgPr, docxInfo.docxPrgPrDefault);
            if (docxInfo.flags.isLoad == 0)
            {
                Module1.rx(docxTblPr);
            }
        }

        // aft is called for every cell in the range with the table border set and that cell's own
        // borders.
        if (docxTableHeight.rows != null)
        {
            var rowf = rowFirst;
            if (rowf < (rowlast + 1))
            {
                do
                {
                    var rws = docxTableHeight.rows[rowf];
                    var cellCount = docxTableHeight.rows[rowf].cellsCount;

                    if (cellCount > 0)
                    {
                        var cellIndex = 0;
                        var tmpBorders = docxTblPr.tableBorder;
                        var row = cellCount;
                        if (cellIndex < row)
                        {
                            do
                            {
                                rws = docxTableHeight.rows[rowf];
                                var nCell1 = rws.cells[cellIndex];
                                Module1.aft(nCell1, tmpBorders, nCell1.borders);
                                cellIndex = cellIndex + 1;
                            }
                            while (cellIndex < cellCount);
                        }
                    }
                    rowf = rowf + 1;
                } while (rowf < (rowlast + 1));
            }
        }
        // A top-level floating table gets a wrap rectangle: the table plus its from-text distances
        // on each side. Its x is measured from the section's left margin. With a tblpX of 200, a
        // marginLeft of 72 and a leftFromText of 10, xPos is 118.
        if (docxTblPr.floatTable == 1 && docxTableHeight.innerTable == (int)tagCBTRUE_Values.tagCBTRUE_No)
        {
            docxInfo.wrapSquare.height = docxTblPr.bottomFromText + docxTblPr.topFromText + tableHeight;
            docxInfo.wrapSquare.width = docxTblPr.rightFromText + docxTblPr.leftFromText + docxTblPr.tableWidth;
            docxInfo.wrapSquare.xPos = docxTblPr.tblpX - docxInfo.curSectPr.marginLeft - docxTblPr.leftFromText;
            // Under compatibility mode 14 or lower, a nonzero left margin on the first cell moves
            // the rectangle further left by that margin; a margin of 5 turns 118 into 113.
            if ((docxTableHeight.rows != null) &&
             (docxTableHeight.rows[0].cells != null) &&
             (docxTableHeight.rows[0].cells[0].cellMargin.left != 0) && (docxInfo.docxDocSettings.compatibilityMode <= 14))
            {
                docxInfo.wrapSquare.xPos = docxInfo.wrapSquare.xPos - docxTableHeight.rows[0].cells[0].cellMargin.left;
            }
            docxInfo.wrapSquare.yPos = docxTblPr.tblpY - docxTblPr.topFromText;
            if (docxTblPr.verticalAnchor == "text")
            {
                var wrapSquare = docxInfo.wrapSquare;
                var nYPos = wrapSquare.yPos;

                // For a text-anchored table, a rectangle top within 0.2 below the current cursor
                // is moved 1 unit lower.
                if (nYPos >= docxInfo.controls.yPos && nYPos <= docxInfo.controls.yPos + 0.2)
                {
                    wrapSquare.yPos = nYPos + 1;
                }
            }
            var nPageBodyType = docxInfo.bodyType;
            if ((nPageBodyType != DocxWindows.DocxBodyType.DocxBodyTypeHeader) && (nPageBodyType != DocxWindows.DocxBodyType.DocxBodyTypeFooter))
            {
                docxFlags = docxInfo.flags;

                // In the body, the rectangle is handed to vc on an info pass, or on the first
                // element of a non-info pass. This happens only when layout is not a recalculation
                // from the start, or the parent count changed, or a wrap element is being added.
                // bSquareWrap is set in any of those cases.
                if (docxFlags.recalculatFromBeginning != 1 || docxInfo.lastParentCount != docxInfo.parentElementsCount || docxFlags.addWrapElement != 0)
                {
                    var docxFlags1 = docxFlags.isInfo;
                    if (docxFlags1 == (int)tagCBTRUE_Values.tagCBTRUE_Yes || ((docxFlags1 == (int)tagCBTRUE_Values.tagCBTRUE_No) && (docxFlags.firstElement == 1)))
                    {
                        var wrapSquare = docxInfo.wrapSquare;
                        Module1.vc(docxInfo, wrapSquare.xPos, wrapSquare.yPos, wrapSquare.height, wrapSquare.width, 0);
                    }

                    docxInfo.bSquareWrap = 1;
                    docxFlags = docxInfo.flags;

                    // A drawing above the current element during an info pass that is not a full
                    // recalculation clears the overlap flag set just above, so the wrap rectangle
                    // is used instead.
                    if ((docxFlags.drawingAboveCurrent == 1) && (docxFlags.recalculatFromBeginning == 0) && (docxFlags.isInfo == 1))
                    {
                        docxInfo.tableOverLapped.bOverLapped = 0;
                    }
                }
            }
            else if (nPageBodyType == DocxWindows.DocxBodyType.DocxBodyTypeHeader)
            {
                var wrapSquare = docxInfo.wrapSquare;
                var xPos = wrapSquare.xPos;
                // In a header, vd is called only on an info pass for a rectangle starting at x 10
                // or less that is wider than the logical page width.
                if (xPos <= 10)
                {
                    var width1 = wrapSquare.width;
                    if (width1 > docxInfo.controls.pageLogicalWidth && docxInfo.flags.isInfo == 1)
                    {
                        Module1.vd(docxInfo, xPos, wrapSquare.yPos, wrapSquare.height, width1);
                    }
                }
            }
        }
        // Restores the cursor saved at entry, and moves it down by the wrap offset when the table
        // is wrapped.
        docxInfo.controls.yPos = tmpOffsetY;
        if (docxTableHeight.bWrappedTable == 1)
        {
            var docxControls = docxInfo.controls;
            docxControls.yPos = docxControls.yPos + docxTableHeight.dWrappedValue;
        }
        docxInfo.docxPrgPr.prgStylesCount = 0;
        docxTableHeight.tableHeight = tableHeight;
        // Clears the flag that was set on entry, once the height has been stored.
        docxTableHeight.getTableHeight = false;
        var nRet1 = Module1.qd(docxInfo.pDispatchExtra);
        if ((nRet1 != 1) && (nReturnError != null))
        {
            *nReturnError = nRet1;
            return 0;
        }

        return tableHeight;
    }
    /// <summary>
    /// Converts a point size to device units at the given DPI. The exact value goes to pExactSize
    /// when it is given, and the return value is the rounded size, negated. For 11 pt at 96 DPI the
    /// exact size is 14.667, and the method returns -15.
    /// </summary>
    internal static unsafe int afx(double nFontSize, double nPageDPI, double* pExactSize)
    {
        var tmpSize = nFontSize * nPageDPI / 72;
        if (pExactSize != null)
        {
            *pExactSize = tmpSize;
        }

        return -(int)(tmpSize + 0.5);
    }
    /// <summary>
    /// Maps a color name to a packed 32-bit value. Only the all-lowercase and capitalized spellings
    /// match. "window" gives the same value as white, and any other name, including null, gives the
    /// same value as black.
    /// </summary>
    internal static uint afy(string colorValue)
    {
        switch (colorValue)
        {
            case "Black":
            case "black":
                return 0xFF000000;
            case "Silver":
            case "silver":
                return 0xFFc0c0c0;// silver
            case "Gray":
            case "gray":
                return 0xFF808080;// gray
            case "White":
            case "white":
                return 0xFFFFFFFF;// white
            case "Maroon":
            case "maroon":
                return 0xFF000080;// maroon
            case "Red":
            case "red":
                return 0xFF0000FF;
            case "Purple":
            case "purple":
                return 0xFF800080;
            case "Fuchsia":
            case "fuchsia":
                return 0xFFFF00FF;
            case "Green":
            case "green":
                return 0xFF008000;
            case "Lime":
            case "lime":
                return 0xFF00FF00;
            case "Olive":
            case "olive":
                return 0xFF008080;
            case "Yellow":
            case "yellow":
                return 0xFF00FFFF;
            case "Navy":
            case "navy":
                return 0xFF800000;
            case "Blue":
            case "blue":
                return 0xFFFF0000;
            case "Teal":
            case "teal":
                return 0xFF808000;
            case "Aqua":
            case "aqua":
                return 0xFFFFFF00;
            case "window":
            case "Window":
                return 0xffffffff;
            default:
                return 0xFF000000;
        }
    }
    /// <summary>
    /// Draws a tab leader at tabPosition using one repeated character through agx, after setting
    /// drawTabSpecialChar. With no leader, underscores are drawn only when the current run's
    /// underline is not None. Other leader kinds draw nothing, and the result is always 1.
    /// </summary>
    internal static int agk(DocxWindows.DocxInfo docxInfo, DocxWindows.DocxPrgShapes docxPrgShapes, double tabPosition, TabStopLeaderCharValues tabLeader)
    {

        switch (tabLeader)
        {
            case TabStopLeaderCharValues.Dot:
                docxInfo.flags.drawTabSpecialChar = 1;
                Module1.agx(docxInfo, docxPrgShapes, '.', tabPosition);
                break;
            case TabStopLeaderCharValues.Hyphen:
                docxInfo.flags.drawTabSpecialChar = 1;
                Module1.agx(docxInfo, docxPrgShapes, '-', tabPosition);
                break;
            case TabStopLeaderCharValues.Underscore:
                docxInfo.flags.drawTabSpecialChar = 1;
                Module1.agx(docxInfo, docxPrgShapes, '_', tabPosition);
                break;
            case TabStopLeaderCharValues.None:
                if (!object.Equals((object)docxInfo.docxRunPr.underline, (object)UnderlineValues.None))
                {
                    docxInfo.flags.drawTabSpecialChar = 1;
                    Module1.agx(docxInfo, docxPrgShapes, '_', tabPosition);
                }
                break;
        }
        return 1;
    }
    /// <summary>
    /// Returns 1 when every compared run property matches, otherwise 0. The same reference counts
    /// as equal without looking at the fields. String fields use Equals when both are non-null and
    /// == otherwise, so two nulls match and a single null does not. Every field is evaluated even
    /// after a mismatch.
    /// </summary>
    internal static int agn(DocxWindows.DocxRunPr docxRunPr1, DocxWindows.DocxRunPr docxRunPr2)
    {
        bool docxRunPrIsEqual;
        if (object.ReferenceEquals(docxRunPr1, docxRunPr2))
        {
            docxRunPrIsEqual = true;
        }
        else
        {
            docxRunPrIsEqual = (docxRunPr1.bold == docxRunPr2.bold);
            docxRunPrIsEqual = docxRunPrIsEqual && (docxRunPr1.italic == docxRunPr2.italic);
            docxRunPrIsEqual = docxRunPrIsEqual && (docxRunPr1.fontSize == docxRunPr2.fontSize);
            docxRunPrIsEqual = docxRunPrIsEqual && (docxRunPr1.underline == docxRunPr2.underline);

            // The accumulated result is the right-hand operand, so this Equals call runs even
            // after an earlier mismatch.
            docxRunPrIsEqual = (docxRunPr1.fontAscii != null) && (docxRunPr2.fontAscii != null) ? docxRunPr1.fontAscii.Equals(docxRunPr2.fontAscii) && docxRunPrIsEqual : docxRunPr1.fontAscii == docxRunPr2.fontAscii && docxRunPrIsEqual;
            docxRunPrIsEqual = (docxRunPr1.fontHighAnsi != null) && (docxRunPr2.fontHighAnsi != null) ? docxRunPr1.fontHighAnsi.Equals(docxRunPr2.fontHighAnsi) && docxRunPrIsEqual : docxRunPr1.fontHighAnsi == docxRunPr2.fontHighAnsi && docxRunPrIsEqual;
            docxRunPrIsEqual = (docxRunPr1.RightToLeft == docxRunPr2.RightToLeft) && docxRunPrIsEqual;
            docxRunPrIsEqual = (docxRunPr1.lang != null) && (docxRunPr2.lang != null) ? docxRunPr1.lang.Equals(docxRunPr2.lang) && docxRunPrIsEqual : docxRunPr1.lang == docxRunPr2.lang && docxRunPrIsEqual;
            docxRunPrIsEqual = (docxRunPr1.bidi != null) && (docxRunPr2.bidi != null) ? docxRunPr1.bidi.Equals(docxRunPr2.bidi) && docxRunPrIsEqual : docxRunPr1.bidi == docxRunPr2.bidi && docxRunPrIsEqual;

            docxRunPrIsEqual = (docxRunPr1.kern == docxRunPr2.kern) && docxRunPrIsEqual;
            docxRunPrIsEqual = (docxRunPr1.color == docxRunPr2.color) && docxRunPrIsEqual;
            docxRunPrIsEqual = (docxRunPr1.highlight == docxRunPr2.highlight) && docxRunPrIsEqual;
            docxRunPrIsEqual = (docxRunPr1.cs == docxRunPr2.cs) && docxRunPrIsEqual;
            docxRunPrIsEqual = (docxRunPr1.boldCs == docxRunPr2.boldCs) && docxRunPrIsEqual;
            docxRunPrIsEqual = (docxRunPr1.italicCs == docxRunPr2.italicCs) && docxRunPrIsEqual;
            docxRunPrIsEqual = (docxRunPr1.fontSizeCs == docxRunPr2.fontSizeCs) && docxRunPrIsEqual;

            docxRunPrIsEqual = (docxRunPr1.fontCs != null) && (docxRunPr2.fontCs != null) ? docxRunPr1.fontCs.Equals(docxRunPr2.fontCs) && docxRunPrIsEqual : docxRunPr1.fontCs == docxRunPr2.fontCs && docxRunPrIsEqual;

            docxRunPrIsEqual = (docxRunPr1.outline == docxRunPr2.outline) && docxRunPrIsEqual;
            docxRunPrIsEqual = (docxRunPr1.emboss == docxRunPr2.emboss) && docxRunPrIsEqual;
            docxRunPrIsEqual = (docxRunPr1.imprint == docxRunPr2.imprint) && docxRunPrIsEqual;
            docxRunPrIsEqual = (docxRunPr1.shadow == docxRunPr2.shadow) && docxRunPrIsEqual;
            docxRunPrIsEqual = (docxRunPr1.fontHint == docxRunPr2.fontHint) && docxRunPrIsEqual;
            docxRunPrIsEqual = (docxRunPr1.caps == docxRunPr2.caps) && docxRunPrIsEqual;
            docxRunPrIsEqual = (docxRunPr1.smallCaps == docxRunPr2.smallCaps) && docxRunPrIsEqual;
            docxRunPrIsEqual = (docxRunPr1.Doublestrike == docxRunPr2.Doublestrike) && docxRunPrIsEqual;
            docxRunPrIsEqual = (docxRunPr1.strike == docxRunPr2.strike) && docxRunPrIsEqual;
            docxRunPrIsEqual = (docxRunPr1.vanish == docxRunPr2.vanish) && docxRunPrIsEqual;
            docxRunPrIsEqual = (docxRunPr1.VerticalPosition == docxRunPr2.VerticalPosition) && docxRunPrIsEqual;

            docxRunPrIsEqual = (docxRunPr1.position == docxRunPr2.position) && docxRunPrIsEqual;
            docxRunPrIsEqual = (docxRunPr1.characterScale == docxRunPr2.characterScale) && docxRunPrIsEqual;
            docxRunPrIsEqual = (docxRunPr1.spacing == docxRunPr2.spacing) && docxRunPrIsEqual;
            docxRunPrIsEqual = (docxRunPr1.textHeight == docxRunPr2.textHeight) && docxRunPrIsEqual;
            // fit text

            docxRunPrIsEqual = (docxRunPr1.fitText.text != null) && (docxRunPr2.fitText.text != null) ? docxRunPr1.fitText.text.Equals(docxRunPr2.fitText.text) && docxRunPrIsEqual : docxRunPr1.fitText.text == docxRunPr2.fitText.text && docxRunPrIsEqual;

            {
                // Fit text and box borders are compared member by member rather than as whole
                // values.
                var docxFitText1 = docxRunPr1.fitText;
                var docxFitText2 = docxRunPr2.fitText;
                docxRunPrIsEqual = (docxFitText1.val == docxFitText2.val) && docxRunPrIsEqual;
                docxRunPrIsEqual = (docxFitText1.id == docxFitText2.id) && docxRunPrIsEqual;
            }
            docxRunPrIsEqual = (docxRunPr1.shade == docxRunPr2.shade) && docxRunPrIsEqual;
            docxRunPrIsEqual = (docxRunPr1.shadeColor == docxRunPr2.shadeColor) && docxRunPrIsEqual;
            {
                var prBorder1 = docxRunPr1.boxText;
                var prBorder2 = docxRunPr2.boxText;
                docxRunPrIsEqual = (prBorder1.haveBorder == prBorder2.haveBorder) && docxRunPrIsEqual;
                docxRunPrIsEqual = (prBorder1.color == prBorder2.color) && docxRunPrIsEqual;
                docxRunPrIsEqual = (prBorder1.type == prBorder2.type) && docxRunPrIsEqual;
                docxRunPrIsEqual = (prBorder1.width == prBorder2.width) && docxRunPrIsEqual;
                docxRunPrIsEqual = (prBorder1.space == prBorder2.space) && docxRunPrIsEqual;
                docxRunPrIsEqual = (prBorder1.isFrame == prBorder2.isFrame) && docxRunPrIsEqual;
                docxRunPrIsEqual = (prBorder1.isShadow == prBorder2.isShadow) && docxRunPrIsEqual;
            }
        }

        return docxRunPrIsEqual ? 1 : 0;
    }
}
