/*
 * Sizes Wordprocessing tables for layout: finds a cell a given number of rows back, counts rows
 * including those wrapped in content controls, and turns measurements from
 * CalculateTableGridHeight into column widths in docxTblPr.gridColumn. GetTableHeightAndGrid
 * measures into fresh temporary objects, sizes columns by one rule for autofit tables and another
 * for other layouts, sets gridColumnCount, and may then run the extra-height dispatcher.
 * GetRowHeights tells the row loop whether to jump back to an earlier row by rewriting
 * currPosition and the row index through a pointer. UpdateBorswithCell merges table and cell
 * borders for one cell.
 */
using DocumentFormat.OpenXml;
using System;

internal partial class Module1
{

/// <summary>
/// Returns the cellIndex-th cell of the row that lies rowIndex - currRowIndex TableRow siblings
/// before rowElement, or null if that row or cell does not exist; e.g. rowIndex 5 and currRowIndex
/// 3 step back two rows, while a distance of zero or less stays on rowElement.
/// </summary>
internal static OpenXmlElement MoveToRow(OpenXmlElement rowElement, int rowIndex, int currRowIndex, int cellIndex)
{
	OpenXmlElement currelement;
	int count;
	OpenXmlElement element;
	OpenXmlElement innerElement;
	OpenXmlElement result;
	int rowDist;
	OpenXmlElement temprow;

	rowDist = rowIndex - currRowIndex;
	temprow = rowElement;
	result = null;
	if (rowElement != null)
	{
		while (rowDist > 0 && temprow != null)
		{
			temprow = temprow.PreviousSibling<DocumentFormat.OpenXml.Wordprocessing.TableRow>();
			rowDist = rowDist - 1;
		}

		// CountCells on the row's first child must report more than cellIndex cells, so a short
		// row yields null.
		if (temprow != null && cellIndex < CountCells(temprow.FirstChild))
		{
			currelement = temprow.FirstChild;
			count = 0;
			if (currelement != null)
			{
				// Children that are neither TableCell nor SdtCell, such as row properties, are
				// passed over without advancing count.
				while (count <= cellIndex)
				{
					if (currelement is DocumentFormat.OpenXml.Wordprocessing.TableCell)
					{
						if (count == cellIndex)
						{
							result = currelement;
						}
						count += 1;
					}
					else if (currelement is DocumentFormat.OpenXml.Wordprocessing.SdtCell)
					{
						innerElement = currelement.FirstChild;
						if (innerElement != null)
						{
							do
							{
								if (innerElement is DocumentFormat.OpenXml.Wordprocessing.SdtContentCell)
								{
									element = innerElement.FirstChild;
									if (element != null)
									{
										do
										{
											if (element is DocumentFormat.OpenXml.Wordprocessing.TableCell && count == cellIndex)
											{
												result = element;
											}
											element = element.NextSibling();
										} while (element != null);
									}
								}
								innerElement = innerElement.NextSibling();
							} while (innerElement != null);
						}
						count += 1;
					}
					currelement = currelement.NextSibling();
					if (currelement == null)
					{
						break;
					}
				}
			}
		}
	}
	return result;
}

/// <summary>
/// Counts rows among element and its following siblings, looking at no more than childLast -
/// childFirst of them (childFirst 2 and childLast 5 look at three); returns 0 when childFirst is
/// not below childLast.
/// </summary>
internal static int CountRows(OpenXmlElement element, int childFirst, int childLast)
{
	int i;
	DocumentFormat.OpenXml.Wordprocessing.SdtContentRow sdtContentRow;
	DocumentFormat.OpenXml.Wordprocessing.SdtRow sdtRow;
	OpenXmlElement sdtParent;

	i = childFirst;
	int count = 0;
	if (childFirst < childLast)
	{
		while (element != null)
		{
			if (element is DocumentFormat.OpenXml.Wordprocessing.TableRow)
			{
				count += 1;
			}
			else if (element is DocumentFormat.OpenXml.Wordprocessing.SdtRow)
			{
				sdtParent = element.GetFirstChild<DocumentFormat.OpenXml.Wordprocessing.SdtContentRow>();
				if (sdtParent != null)
				{
					// An SdtRow whose content holds a TableRow directly adds one, however many
					// rows it holds.
					if (sdtParent.GetFirstChild<DocumentFormat.OpenXml.Wordprocessing.TableRow>() != null)
					{
						count += 1;
					}
					else if (sdtParent.GetFirstChild<DocumentFormat.OpenXml.Wordprocessing.SdtRow>() != null)
					{
						sdtRow = sdtParent.GetFirstChild<DocumentFormat.OpenXml.Wordprocessing.SdtRow>();
						if (sdtRow != null)
						{
							do
							{
								sdtContentRow = sdtRow.GetFirstChild<DocumentFormat.OpenXml.Wordprocessing.SdtContentRow>();
								if (sdtContentRow != null && sdtContentRow.GetFirstChild<DocumentFormat.OpenXml.Wordprocessing.TableRow>() != null)
								{
									count += 1;
								}
								sdtRow = sdtRow.NextSibling<DocumentFormat.OpenXml.Wordprocessing.SdtRow>();
							} while (sdtRow != null);
						}
					}
				}
			}
			element = element.NextSibling();
			i = i + 1;
			if (i >= childLast)
			{
				break;
			}
		}
	}
	return count;
}

/// <summary>
/// Returns -100 unchanged if measurement fails, before any grid column is written; otherwise
/// returns the measurement result, or the dispatcher's result when that was 1.
/// </summary>
internal static unsafe int GetTableHeightAndGrid(DocxWindows.DocxInfo docxInfo, DocxWindows.DocxTblPr docxTblPr, DocxWindows.DocxTableHeight docxTableHeight, OpenXmlElement element, bool isParent, int childFirst, int childLast, int rowFirst, int rowlast)
{
	double cellMaxWw2;
	double docWidth1;
	double gridWidth;
	int i;
	int ii;
	int rv;
	int index;
	int cellCount;
	double lineWidth;
	double newCellWidth;
	double lineWidth1;
	double totLineWidth;
	double remWidth;
	double prefWidth;
	double[] gridColumnTemp;
	double[] gridColumnTemp1;
	int dis;
	DocxWindows.DocxTableHeight docxTableHeightWidthWithGrid;
	double halfWidth;
	double totWidth;
	DocxWindows.DocxTblPr docxTblPrTemp;
	double agrWw;
	int prefWw;
	double gridSegment;
	double[] Arrgrid;
	double docWidth;

	docxTblPrTemp = new DocxWindows.DocxTblPr();
	docxTableHeightWidthWithGrid = new DocxWindows.DocxTableHeight();
	UpdateTblFlags(docxTblPrTemp);
	docxTableHeightWidthWithGrid.getTableHeight = true;
	docxTableHeightWidthWithGrid.getTableGrid = true;
	rv = CalculateTableGridHeight(docxInfo, docxTableHeightWidthWithGrid, docxTblPrTemp, element, isParent, childFirst, childLast, rowFirst, rowlast);
	if (rv == -100)
	{
		return -100;
	}
	// Autofit: the available width is the table width, or, when that is 0, the page logical width,
	// replaced by the outer cell width for an inner table when that width is positive.
	if (docxTblPrTemp.tableLayout == DocumentFormat.OpenXml.Wordprocessing.TableLayoutValues.Autofit)
	{
		totWidth = 0;
		prefWw = 0;
		docWidth = docxTblPrTemp.tableWidth;
		if (docWidth == 0)
		{
			docWidth1 = docxInfo.controls.pageLogicalWidth;
			if (docxTableHeight.innerTable == 1)
			{
				cellMaxWw2 = docxTableHeight.outerTableCellWidth;
				if (cellMaxWw2 > 0)
				{
					docWidth1 = cellMaxWw2;
				}
			}
		}
		else
		{
			docWidth1 = docWidth;
		}
		i = 0;
		if (0 < docxTableHeightWidthWithGrid.maxCellCount)
		{
			// Every loop over columns stops at maxCellCount or at 150, whichever comes first.
			while (i < 150)
			{
				cellMaxWw2 = docxTableHeightWidthWithGrid.columnsMaxWordWidth[i];
				prefWidth = docxTableHeightWidthWithGrid.columnsMaxPreferdWidth[i];
				if (cellMaxWw2 > prefWidth)
				{
					newCellWidth = cellMaxWw2;
				}
				else
				{
					newCellWidth = prefWidth;
				}
				docxTblPr.gridColumn[i] = newCellWidth;
				cellMaxWw2 = docxTblPr.gridColumn[i];
				prefWidth = docxTableHeightWidthWithGrid.columnsMaxPreferdWidth[i];
				// prefWw counts columns whose preferred width is strictly greater than their
				// widest word, so that only those later give up width when the table is too wide.
				if (cellMaxWw2 == prefWidth)
				{
					if (docxTableHeightWidthWithGrid.columnsMaxWordWidth[i] != prefWidth)
					{
						prefWw = prefWw + 1;
					}
				}
				totWidth = totWidth + docxTblPr.gridColumn[i];
				i = i + 1;
				if (i >= docxTableHeightWidthWithGrid.maxCellCount)
				{
					break;
				}
			}
		}
		// Narrower than available: recompute the total from max(total line width, preferred width)
		// per column and hand out the leftover in proportion to each column's share.
		if (totWidth < docWidth1)
		{
			agrWw = totWidth;
			totWidth = 0;
			index = 0;
			cellCount = docxTableHeightWidthWithGrid.maxCellCount;
			if (0 < cellCount)
			{
				while (index < 150)
				{
					lineWidth = docxTableHeightWidthWithGrid.columnsMaxTotalLineWidth[index];
					prefWidth = docxTableHeightWidthWithGrid.columnsMaxPreferdWidth[index];
					if (lineWidth > prefWidth)
					{
						lineWidth1 = lineWidth;
					}
					else
					{
						lineWidth1 = prefWidth;
					}
					totWidth = lineWidth1 + totWidth;
					index = index + 1;
					if (index >= cellCount)
					{
						break;
					}
				}
			}
			// Skipped only for an inner table whose line-width total equals the first total.
			if (docxTableHeight.innerTable != 1 || totWidth != agrWw)
			{
				remWidth = docWidth1 - totWidth;
				i = 0;
				if (0 < cellCount)
				{
					while (i < 150)
					{
						lineWidth = docxTableHeightWidthWithGrid.columnsMaxTotalLineWidth[i];
						prefWidth = docxTableHeightWidthWithGrid.columnsMaxPreferdWidth[i];
						if (lineWidth > prefWidth)
						{
							lineWidth1 = lineWidth;
						}
						else
						{
							lineWidth1 = prefWidth;
						}
						newCellWidth = lineWidth1 / totWidth * remWidth;
						// A column is left at max(word, preferred) when its preferred width does
						// not exceed its line width and that line width equals its widest word;
						// e.g. available 1000, line widths 300 and 200, word widths 100 and 200,
						// preferences 0: the first becomes 300 + 300 = 600 and the second stays
						// 200.
						if (lineWidth1 != lineWidth || lineWidth != docxTableHeightWidthWithGrid.columnsMaxWordWidth[i])
						{
							docxTblPr.gridColumn[i] = newCellWidth + lineWidth1;
						}
						i = i + 1;
						if (i >= docxTableHeightWidthWithGrid.maxCellCount)
						{
							break;
						}
					}
				}
			}
		}
		else if (totWidth != docWidth1)
		{
			dis = 0;
			ii = 0;
			totLineWidth = totWidth - docWidth1;
			halfWidth = 0;
			if (prefWw > 0)
			{
				halfWidth = totLineWidth / prefWw;
			}
			if (totLineWidth > 0)
			{
				while (prefWw > 0 && halfWidth > 0 && ii < 150)
				{
					Arrgrid = docxTblPr.gridColumn;
					gridSegment = Arrgrid[ii];
					newCellWidth = gridSegment - halfWidth;
					gridWidth = docxTableHeightWidthWithGrid.columnsMaxWordWidth[ii];
					// Excess 90 with prefWw 2 gives 45 a column, so a column of 300 with widest
					// word 100 becomes 255.
					if (newCellWidth >= gridWidth)
					{
						Arrgrid[ii] = newCellWidth;
						totLineWidth = totLineWidth - halfWidth;
					}
					else if (gridSegment != gridWidth)
					{
						prefWw = prefWw - 1;
						halfWidth = gridSegment - gridWidth;
						Arrgrid[ii] = gridSegment - halfWidth;
						totLineWidth = totLineWidth - halfWidth;
						if (prefWw > 0)
						{
							halfWidth = totLineWidth / prefWw;
						}
						else
						{
							halfWidth = 0;
						}
					}
					ii = ii + 1;
					if (ii == docxTableHeightWidthWithGrid.maxCellCount)
					{
						ii = 0;
					}
					dis = dis + 1;
					// The 1000-step cap ends the cycle even if excess remains.
					if (dis > 1000 || !(totLineWidth > 0))
					{
						break;
					}
				}
			}
			// If excess remains with no preferred column left and the table is no wider than the
			// page, every column shrinks in proportion: 600 and 400 with excess 100 become 540 and
			// 360.
			if (prefWw == 0 && totLineWidth > 0 && docxTblPrTemp.tableWidth <= docxInfo.controls.pageLogicalWidth)
			{
				totWidth = 0;
				index = 0;
				cellCount = docxTableHeightWidthWithGrid.maxCellCount;
				if (0 < cellCount)
				{
					while (index < 150)
					{
						totWidth = docxTblPr.gridColumn[index] + totWidth;
						index = index + 1;
						if (index >= cellCount)
						{
							break;
						}
					}
				}
				i = 0;
				if (0 < cellCount)
				{
					while (i < 150)
					{
						gridColumnTemp1 = docxTblPr.gridColumn;
						cellMaxWw2 = gridColumnTemp1[i];
						gridColumnTemp1[i] = cellMaxWw2 - cellMaxWw2 / totWidth * totLineWidth;
						i = i + 1;
						if (i >= docxTableHeightWidthWithGrid.maxCellCount)
						{
							break;
						}
					}
				}
			}
		}
	}
	else
	{
		docWidth = docxTblPrTemp.tableWidth;
		if (docWidth == 0)
		{
			ii = 0;
			if (0 < docxTableHeightWidthWithGrid.maxCellCount)
			{
				while (ii < 150)
				{
					docxTblPr.gridColumn[ii] = docxTableHeightWidthWithGrid.columnsMaxPreferdWidth[ii];
					ii = ii + 1;
					if (ii >= docxTableHeightWidthWithGrid.maxCellCount)
					{
						break;
					}
				}
			}
		}
		else
		{
			totWidth = 0;
			docWidth1 = docWidth;
			ii = 0;
			if (0 < docxTableHeightWidthWithGrid.maxCellCount)
			{
				while (ii < 150)
				{
					docxTblPr.gridColumn[ii] = docxTableHeightWidthWithGrid.columnsMaxPreferdWidth[ii];
					totWidth = docxTableHeightWidthWithGrid.columnsMaxPreferdWidth[ii] + totWidth;
					ii = ii + 1;
					if (ii >= docxTableHeightWidthWithGrid.maxCellCount)
					{
						break;
					}
				}
			}
			// Each column gains its share of the difference: table 1000 with preferences 300 and
			// 200 gives 600 and 400; a difference below zero shrinks the columns instead.
			if (docWidth1 != totWidth)
			{
				remWidth = docWidth1 - totWidth;
				ii = 0;
				if (0 < docxTableHeightWidthWithGrid.maxCellCount)
				{
					while (ii < 150)
					{
						gridColumnTemp = docxTblPr.gridColumn;
						newCellWidth = gridColumnTemp[ii];
						gridColumnTemp[ii] = newCellWidth / totWidth * remWidth + newCellWidth;
						ii = ii + 1;
						if (ii >= docxTableHeightWidthWithGrid.maxCellCount)
						{
							break;
						}
					}
				}
			}
		}
	}
	// Reached by every path that did not return -100, so the column count always matches the
	// measured maximum.
	docxTblPr.gridColumnCount = docxTableHeightWidthWithGrid.maxCellCount;
	UpdateDocxRunPrFromStyle(docxInfo.docxRunPr, docxInfo.docxRunPrDefault);
	UpdateDocxPrgPr(docxInfo.docxPrgPr, docxInfo.docxPrgPrDefault);
	if (rv == 1)
	{
		rv = DispatchExtraHeightInserter(docxInfo.pDispatchExtra);
	}
	return rv;
}

/// <summary>
/// Reads a number from the DivId in the first row's properties and converts it with
/// Convert.ToInt32; any missing table, row, properties or DivId yields 0.
/// </summary>
internal static int CountDocxTblCells(OpenXmlElement tableElement)
{
	DocumentFormat.OpenXml.Wordprocessing.DivId div;
	DocumentFormat.OpenXml.Wordprocessing.TableRow tableRow;
	DocumentFormat.OpenXml.Wordprocessing.TableRowProperties tableProps;

	if (tableElement != null)
	{
		tableRow = tableElement.GetFirstChild<DocumentFormat.OpenXml.Wordprocessing.TableRow>();
		if (tableRow != null)
		{
			tableProps = tableRow.GetFirstChild<DocumentFormat.OpenXml.Wordprocessing.TableRowProperties>();
			if (tableProps != null)
			{
				div = tableProps.GetFirstChild<DocumentFormat.OpenXml.Wordprocessing.DivId>();
				if (div != null)
				{
					return Convert.ToInt32(div.Val.Value);
				}
				return 0;
			}
			return 0;
		}
		return 0;
	}
	return 0;
}

/// <summary>
/// Returns 1 after moving *nCurrentRowCount back to a row that must be laid out again, or 2 to go
/// on normally.
/// </summary>
internal static unsafe int GetRowHeights(DocxWindows.DocxTableHeight docxTableHeight, int* nCurrentRowCount)
{
	DocxWindows.DocxRowHeight currRow;
	int index;
	int j;
	int startRow;

	startRow = *nCurrentRowCount;
	currRow = docxTableHeight.rows[startRow];
	// A row flagged for recalculation resumes at the start of its recorded row plus its extra
	// height; the extra height is zeroed so a later pass does not add it again.
	if (currRow.bRecalculateRow == 1)
	{
		currRow.bRecalculateRow = 0;
		docxTableHeight.currPosition = docxTableHeight.rows[docxTableHeight.rows[*nCurrentRowCount].nRecalulatedRowIndex].dRowStartYPos + docxTableHeight.rows[*nCurrentRowCount].dRecalculteExtraHeight;
		docxTableHeight.rows[*nCurrentRowCount].dRecalculteExtraHeight = 0;
		index = docxTableHeight.rows[*nCurrentRowCount].nRecalulatedRowIndex;
		*nCurrentRowCount = index;
		docxTableHeight.rows[index].bRecalculatedSplittedRow = 1;
		return 1;
	}
	// A dirty row is replayed only when the current row is the last one (startRow + 1 ==
	// rowsCount), and the flag is cleared first so this happens once per marking.
	if (docxTableHeight.bDirtyRow == 1 && startRow + 1 == docxTableHeight.rowsCount)
	{
		docxTableHeight.bDirtyRow = 0;
		j = docxTableHeight.dirtyRowIndex;
		docxTableHeight.currPosition = docxTableHeight.rows[j].dRowStartYPos;
		*nCurrentRowCount = j;
		docxTableHeight.rows[j].bRecalculatedSplittedRow = 1;
		return 1;
	}
	return 2;
}

/// <summary>
/// Builds the cell's borders from scratch: inside table borders for all four sides, then outer
/// table edges for first and last rows and columns, then any side the cell defines itself, applied
/// in that order.
/// </summary>
internal static void UpdateBorswithCell(DocxWindows.DocxCellHeight cell, DocxWindows.DocxTableBorder tableBorder, DocxWindows.DocxTableBorder cellBorder)
{
	DocxWindows.DocxTableBorder finalBorder;
	DocxWindows.DocxTableBorderValues bottom;
	DocxWindows.DocxTableBorderValues left;
	DocxWindows.DocxTableBorderValues right;
	DocxWindows.DocxTableBorderValues top;

	finalBorder = new DocxWindows.DocxTableBorder();
	if (tableBorder.haveBorders)
	{
		UpdateBorder(finalBorder.top, tableBorder.insideHor);
		UpdateBorder(finalBorder.left, tableBorder.insideVer);
		UpdateBorder(finalBorder.right, tableBorder.insideVer);
		UpdateBorder(finalBorder.bottom, tableBorder.insideHor);
		if (cell.rowFlags.firstRow)
		{
			UpdateBorder(finalBorder.top, tableBorder.top);
		}
		if (cell.rowFlags.lastRow)
		{
			UpdateBorder(finalBorder.bottom, tableBorder.bottom);
		}
		if (cell.cellFlags.firstCol)
		{
			UpdateBorder(finalBorder.left, tableBorder.left);
		}
		if (cell.cellFlags.lastCol)
		{
			UpdateBorder(finalBorder.right, tableBorder.right);
		}
	}
	top = cellBorder.top;
	if (top.haveBorder)
	{
		UpdateBorder(finalBorder.top, top);
	}
	left = cellBorder.left;
	if (left.haveBorder)
	{
		UpdateBorder(finalBorder.left, left);
	}
	right = cellBorder.right;
	if (right.haveBorder)
	{
		UpdateBorder(finalBorder.right, right);
	}
	bottom = cellBorder.bottom;
	if (bottom.haveBorder)
	{
		UpdateBorder(finalBorder.bottom, bottom);
	}
	// The merged result and cellBorder are passed together to CopyTableBorder.
	CopyTableBorder(cellBorder, finalBorder);
}


}
