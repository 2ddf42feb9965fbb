/*
 * Helpers for laying out Word tables read through the Open XML SDK: finding a cell by row and
 * column offset, counting rows in a range of siblings, rewinding a row-height pass, combining
 * table and cell borders, computing grid column widths, and reading a row's div id. agn measures
 * the table with CalculateTableGridHeight into scratch property and height objects, then writes
 * the final column widths into the caller's docxTblPr.gridColumn. agk works on the caller's
 * DocxTableHeight row array and moves the caller's current row index through a pointer, so the
 * caller resumes from whatever row it leaves there.
 */
using System;

using System.Runtime.InteropServices;

using DocumentFormat.OpenXml;
using DocumentFormat.OpenXml.Wordprocessing;

internal static partial class Module1
{
	/// <summary>
	/// Walks back rowIndex - currRowIndex TableRow siblings from rowElement, then returns the cell
	/// at position cellIndex in that row, or null. A zero or negative difference leaves the start
	/// row in place, and running out of earlier rows returns null at once.
	/// </summary>
	internal static OpenXmlElement MoveToRow(OpenXmlElement rowElement, int rowIndex, int currRowIndex, int cellIndex)
	{
		int currCellIndex = 0;
		OpenXmlElement element = default;
		OpenXmlElement gridCell = default;
		OpenXmlElement element_2 = default;

		int subRow = rowIndex - currRowIndex;
		OpenXmlElement element_4 = rowElement;
		OpenXmlElement OpenXmlElementFindCell2 = null;
		if (!ReferenceEquals(rowElement, null))
		{
			while (subRow > 0)
			{
				element_4 = element_4.PreviousSibling<TableRow>();
				subRow--;
				if (ReferenceEquals(element_4, null))
				{
					return OpenXmlElementFindCell2;
				}
			}
			// The cell search runs only when cellIndex is below the value agc gives for the row's
			// first child.
			if (!ReferenceEquals(element_4, null) && cellIndex < agc(element_4.FirstChild))
			{
				element = element_4.FirstChild;
				currCellIndex = 0;
				if (!ReferenceEquals(element, null))
				{
					// Only TableCell and SdtCell children advance currCellIndex, so row properties
					// and other non-cell children are skipped without using up a column position.
					while (currCellIndex <= cellIndex)
					{
						if (element is TableCell)
						{
							if (currCellIndex == cellIndex)
							{
								OpenXmlElementFindCell2 = element;
							}
							currCellIndex++;
						}
						else if (element is SdtCell)
						{
							element_2 = element.FirstChild;
							// These copies do not change inside the inner loops, so when this
							// SdtCell sits at the wanted position every TableCell in its content
							// matches and the last one found is kept; each SdtCell still counts as
							// one column.
							long child_first = currCellIndex;
							long child_last = cellIndex;
							if (!ReferenceEquals(element_2, null))
							{
								do
								{
									if (element_2 is SdtContentCell)
									{
										gridCell = element_2.FirstChild;
										if (!ReferenceEquals(gridCell, null))
										{
											do
											{
												if (gridCell is TableCell && child_first == child_last)
												{
													OpenXmlElementFindCell2 = gridCell;
												}
												gridCell = gridCell.NextSibling();
											}
											while (!ReferenceEquals(gridCell, null));
										}
									}
									element_2 = element_2.NextSibling();
								}
								while (!ReferenceEquals(element_2, null));
							}
							currCellIndex++;
						}
						element = element.NextSibling();
						if (ReferenceEquals(element, null))
						{
							break;
						}
					}
				}
			}
		}
		return OpenXmlElementFindCell2;
	}
	/// <summary>
	/// Counts table rows among at most childLast - childFirst siblings starting at element; for
	/// example, childFirst 2 and childLast 5 visits at most three siblings, and childFirst &gt;=
	/// childLast returns 0.
	/// </summary>
	internal static int CountRows(OpenXmlElement element, int childFirst, int childLast)
	{
		OpenXmlElement element_2 = null;
		int functionReturnValue = 0;
		int index = childFirst;
		functionReturnValue = 0;
		if (childFirst < childLast)
		{
			while (!ReferenceEquals(element, null))
			{
				if (element is TableRow)
				{
					functionReturnValue++;
				}
				else if (element is SdtRow)
				{
					element_2 = element.GetFirstChild<SdtContentRow>();
					if (!ReferenceEquals(element_2, null))
					{
						// A content-controlled row counts once when its content starts with a
						// TableRow, not once per row inside it.
						if (!ReferenceEquals(element_2.GetFirstChild<TableRow>(), null))
						{
							functionReturnValue++;
						}
						else if (!ReferenceEquals(element_2.GetFirstChild<SdtRow>(), null))
						{
							OpenXmlElement element_3 = element_2.GetFirstChild<SdtRow>();
							if (!ReferenceEquals(element_3, null))
							{
								do
								{
									element_2 = element_3.GetFirstChild<SdtContentRow>();
									if (!ReferenceEquals(element_2, null) && !ReferenceEquals(element_2.GetFirstChild<TableRow>(), null))
									{
										functionReturnValue++;
									}
									element_3 = element_3.NextSibling<SdtRow>();
								}
								while (!ReferenceEquals(element_3, null));
							}
						}
					}
				}
				element = element.NextSibling();
				index++;
				if (index >= childLast)
				{
					break;
				}
			}
		}
		return functionReturnValue;
	}

	/// <summary>
	/// Decides whether row layout must go back to an earlier row: returns 1 after moving
	/// *nCurrentRowCount and currPosition back, and 2 when the index is left unchanged.
	/// </summary>
	internal static unsafe int agk(DocxWindows.DocxTableHeight docxTableHeight, int* nCurrentRowCount)
	{
		DocxWindows.DocxRowHeight[] _rows = null;
		DocxWindows.DocxRowHeight docxRowHeight = default;
		int index = default;
		index = *nCurrentRowCount;
		_rows = docxTableHeight.rows;
		docxRowHeight = _rows[index];
		// A row flagged for recalculation sends layout back to its nRecalulatedRowIndex, starting
		// at that row's Y position plus the stored extra height; the extra height is zeroed so it
		// is added only once.
		if (docxRowHeight.bRecalculateRow == 1)
		{
			docxRowHeight.bRecalculateRow = 0;
			_rows = docxTableHeight.rows;
			docxTableHeight.currPosition = _rows[_rows[*nCurrentRowCount].nRecalulatedRowIndex].dRowStartYPos + _rows[*nCurrentRowCount].dRecalculteExtraHeight;
			_rows[*nCurrentRowCount].dRecalculteExtraHeight = 0d;
			index = docxTableHeight.rows[*nCurrentRowCount].nRecalulatedRowIndex;
			*nCurrentRowCount = index;
			// The target row is marked as recalculated so a later pass can tell it is being laid
			// out again.
			docxTableHeight.rows[index].bRecalculatedSplittedRow = 1;
			return 1;
		}
		if (docxTableHeight.bDirtyRow == 1)
		{
			// A dirty table rewinds only once the last row is reached, to dirtyRowIndex at its own
			// start position, and the flag is cleared so it happens once.
			if (index + 1 == docxTableHeight.rowsCount)
			{
				docxTableHeight.bDirtyRow = 0;
				index = docxTableHeight.dirtyRowIndex;
				docxTableHeight.currPosition = _rows[index].dRowStartYPos;
				*nCurrentRowCount = index;
				docxTableHeight.rows[index].bRecalculatedSplittedRow = 1;
				return 1;
			}
		}
		return 2;
	}
	/// <summary>
	/// Combines the table's borders with one cell's borders into a new border set and hands it to
	/// sl with cellBorder.
	/// </summary>
	internal static void UpdateBordersWithCell(DocxWindows.DocxCellHeight cell, DocxWindows.DocxTableBorder tableBorder, DocxWindows.DocxTableBorder cellBorder)
	{
		DocxWindows.DocxTableBorder docxTableBorder = new DocxWindows.DocxTableBorder();
		DocxWindows.DocxTableBorderValues docxTableBorderValues = default;
		DocxWindows.DocxTableBorderValues docxTableBorderValues2 = default;
		DocxWindows.DocxTableBorderValues docxTableBorderValues3 = default;
		DocxWindows.DocxTableBorderValues docxTableBorderValues4 = default;

		// Sides are handed to sk in the order inside border, outer table edge for first or last
		// row and column, then the cell's own side; for a first-row cell the top goes insideHor,
		// then tableBorder.top, then cellBorder.top when it has a border.
		if (tableBorder.haveBorders)
		{
			sk(docxTableBorder.top, tableBorder.insideHor);
			sk(docxTableBorder.left, tableBorder.insideVer);
			sk(docxTableBorder.right, tableBorder.insideVer);
			sk(docxTableBorder.bottom, tableBorder.insideHor);
			if (cell.rowFlags.firstRow)
			{
				sk(docxTableBorder.top, tableBorder.top);
			}
			if (cell.rowFlags.lastRow)
			{
				sk(docxTableBorder.bottom, tableBorder.bottom);
			}
			if (cell.cellFlags.firstCol)
			{
				sk(docxTableBorder.left, tableBorder.left);
			}
			if (cell.cellFlags.lastCol)
			{
				sk(docxTableBorder.right, tableBorder.right);
			}
		}
		// Cell sides are used even when the table has no borders, but only those whose haveBorder
		// is set.
		docxTableBorderValues = cellBorder.top;
		if (docxTableBorderValues.haveBorder)
		{
			sk(docxTableBorder.top, docxTableBorderValues);
		}
		docxTableBorderValues2 = cellBorder.left;
		if (docxTableBorderValues2.haveBorder)
		{
			sk(docxTableBorder.left, docxTableBorderValues2);
		}
		docxTableBorderValues3 = cellBorder.right;
		if (docxTableBorderValues3.haveBorder)
		{
			sk(docxTableBorder.right, docxTableBorderValues3);
		}
		docxTableBorderValues4 = cellBorder.bottom;
		if (docxTableBorderValues4.haveBorder)
		{
			sk(docxTableBorder.bottom, docxTableBorderValues4);
		}
		sl(cellBorder, docxTableBorder);
	}

	/// <summary>
	/// Computes the table's grid column widths into docxTblPr.gridColumn, from the content and
	/// preferred widths that CalculateTableGridHeight measures into scratch objects, so the
	/// caller's docxTableHeight is only read for the inner-table settings.
	/// </summary>
	internal static unsafe int agn(DocxWindows.DocxInfo docxInfo, DocxWindows.DocxTblPr docxTblPr, DocxWindows.DocxTableHeight docxTableHeight, OpenXmlElement element, [MarshalAs(UnmanagedType.U1)] bool isParent, int childFirst, int childLast, int rowFirst, int rowlast)
	{
		DocxWindows.DocxTableHeight docxTableHeight2 = default;
		int value = default;
		double num2 = default;
		double num3 = default;
		int index = default;
		double num4 = default;
		double num5 = default;
		int num6 = default;
		int num7 = default;
		double num8 = default;
		double num9 = default;
		double num10 = default;
		double value_2 = default;
		int num11 = default;
		int num12 = default;
		double num13 = default;
		double num14 = default;
		int num17 = default;
		int num21 = default;
		double num23 = default;
		double value_3 = default;
		double foundGridWidth = default;
		double[] array = default;
		int num29 = default;
		double num32 = default;
		double targetTotalWidthForFixedLayout = default;
		double[] array2 = default;
		double[] array3 = default;
		int num33 = default;
		int num37 = 0;
		double maxWordWidth = default;
		DocxWindows.DocxTblPr docxTblPr2 = default;
		
		docxTblPr2 = new DocxWindows.DocxTblPr();

		initDocxTblPr(docxTblPr2);

		docxTableHeight2 = new DocxWindows.DocxTableHeight();
		docxTableHeight2.getTableHeight = true;
		docxTableHeight2.getTableGrid = true;
		// A nested table's widths are shares of the width its cell gives its content.
		docxTableHeight2.innerTable = docxTableHeight.innerTable;
		docxTableHeight2.outerTableCellWidth = docxTableHeight.outerTableCellWidth;
		
		value = CalculateTableGridHeight(docxInfo, docxTableHeight2, docxTblPr2, element, isParent, childFirst, childLast, rowFirst, rowlast);
		// A -100 from measuring is passed straight back and no widths are written.
		if (value == -100)
		{
			return -100;
		}
		num2 = 0d;

		// Autofit target width is the table width, or when that is zero the page logical width, or
		// for an inner table the outer cell width if positive.
		if (docxTblPr2.tableLayout == TableLayoutValues.Autofit)
		{
			num3 = docxTblPr2.tableWidth;
			if (num3 == 0d)
			{
				targetTotalWidthForFixedLayout = docxInfo.controls.pageLogicalWidth;
				if (docxTableHeight.innerTable == 1 && docxTableHeight.outerTableCellWidth > 0d)
				{
					targetTotalWidthForFixedLayout = docxTableHeight.outerTableCellWidth;
				}
			}
			else
			{
				targetTotalWidthForFixedLayout = num3;
			}

			// Time to distribute the calculated widths

			index = 0;
			if (0 < docxTableHeight2.maxCellCount)
			{
				// Loops over columns stop at 150 even when maxCellCount is larger.
				while (index < 150)
				{
					maxWordWidth = docxTableHeight2.columnsMaxWordWidth[index];
					var colMaxPrefWidth = docxTableHeight2.columnsMaxPreferdWidth[index];

					// Each column first gets the larger of its longest word and its preferred
					// width.
					if (maxWordWidth > colMaxPrefWidth)
					{
						foundGridWidth = maxWordWidth;
					}
					else
					{
						foundGridWidth = colMaxPrefWidth;
					}

					docxTblPr.gridColumn[index] = foundGridWidth;

					// num21 counts columns set by a preferred width that differs from the word
					// width; these are the columns the shrink step below may narrow.
					if (docxTblPr.gridColumn[index] == docxTableHeight2.columnsMaxPreferdWidth[index] && docxTableHeight2.columnsMaxWordWidth[index] != docxTableHeight2.columnsMaxPreferdWidth[index])
					{
						num21 = num21 + 1;
					}
					num2 = docxTblPr.gridColumn[index] + num2;
					index++;
					if (index >= docxTableHeight2.maxCellCount)
					{
						break;
					}
				}
			}

			if (num2 < targetTotalWidthForFixedLayout)
			{
				// When the first total is under the target, the total is recomputed from the
				// larger of each column's full line width and preferred width.
				double paddingNeeded_2 = num2;
				num2 = 0d;
				num12 = 0;
				num37 = docxTableHeight2.maxCellCount;
				if (0 < num37)
				{
					while (num12 < 150)
					{
						num13 = docxTableHeight2.columnsMaxTotalLineWidth[num12];
						value_2 = docxTableHeight2.columnsMaxPreferdWidth[num12];
						if (num13 > value_2)
						{
							num10 = num13;
						}
						else
						{
							num10 = value_2;
						}

						num2 = num10 + num2;

						num12 = num12 + 1;
						if (num12 >= num37)
						{
							break;
						}
					}
				}
				// An inner table whose recomputed total equals the first total keeps the
				// first-pass widths.
				if (docxTableHeight.innerTable != 1 || num2 != paddingNeeded_2)
				{
					double totalPaddingNeeded = targetTotalWidthForFixedLayout - num2;
					num11 = 0;
					if (0 < num37)
					{
						do
						{
							if (num11 >= 150)
							{
								break;
							}

							num14 = docxTableHeight2.columnsMaxTotalLineWidth[num11];
							value_3 = docxTableHeight2.columnsMaxPreferdWidth[num11];
							if (num14 > value_3)
							{
								num9 = num14;
							}
							else
							{
								num9 = value_3;
							}

							// Spare width is shared in proportion to each column's width: target
							// 600 and columns of 100 and 300 leave 200 spare, shared as 50 and
							// 150, giving 150 and 450.
							num8 = (num9 / num2) * totalPaddingNeeded;
							// A column whose width equals both its line width and its word width
							// keeps its first-pass value.
							if (num9 != num14 || num14 != docxTableHeight2.columnsMaxWordWidth[num11])
							{
								docxTblPr.gridColumn[num11] = num8 + num9;
							}
							num11 = num11 + 1;
						}
						while (num11 < docxTableHeight2.maxCellCount);
					}
				}
			}
			else if (num2 != targetTotalWidthForFixedLayout)
			{
				// Now We Get bad width, tableGird exceeds cell with.
				// Total is too much and we need to bring as many rows as necessary to a point where we are not over the total table width
				index = 0;
				num17 = 0;
				// num32 is the excess over the target, split evenly across the shrinkable columns:
				// excess 60 over two columns takes 30 from each, so a 200 column with word width
				// 150 becomes 170.
				num32 = num2 - targetTotalWidthForFixedLayout;
				num8 = 0d;
				if (num21 > 0)
				{
					num8 = num32 / num21;
				}
				if (num32 > 0d)
				{
					// The walk wraps from the last column back to column 0 and stops after 150
					// steps or when no excess remains.
					while (num21 > 0 && num8 > 0d && num17 < 150)
					{
						array = docxTblPr.gridColumn;
						num5 = array[index];
						num4 = num5 - num8;
						num23 = docxTableHeight2.columnsMaxWordWidth[index];
						// A column that would go below its longest word is cut to exactly that
						// width, drops out of num21, and the remaining excess is re-split among
						// the others.
						if (num4 >= num23)
						{
							array[index] = num4;
							num32 = num32 - num8;
						}
						else if (num5 != num23)
						{
							num21 = num21 + -1;
							num8 = num5 - num23;
							array[index] = num5 - num8;
							num32 = num32 - num8;
							if (num21 > 0)
							{
								num8 = num32 / num21;
							}
							else
							{
								num8 = 0d;
							}
						}

						index = index + 1;
						if (index == docxTableHeight2.maxCellCount)
						{
							num33 = 0;
						}
						else
						{
							num33 = index;
						}
						index = num33;

						num17 = num17 + 1;
						if (num17 > 1000 || !(num32 > 0d))
						{
							break;
						}
					}
				}
				// We have no more columns we can reduce in width but we still need to remove some total table width
				if (num21 == 0 && num32 > 0d && docxTblPr2.tableWidth <= docxInfo.controls.pageLogicalWidth)
				{
					value_3 = 0d;
					num6 = 0;
					num29 = docxTableHeight2.maxCellCount;
					if (0 < num29)
					{
						while (num6 < 150)
						{
							value_3 = docxTblPr.gridColumn[num6] + value_3;
							num6 = num6 + 1;
							if (num6 >= num29)
							{
								break;
							}
						}
					}
					num7 = 0;
					if (0 < num29)
					{
						do
						{
							if (num7 >= 150)
							{
								break;
							}
							array2 = docxTblPr.gridColumn;
							num5 = array2[num7];
							array2[num7] = num5 - (num5 / value_3) * num32;
							num7 = num7 + 1;
						}
						while (num7 < docxTableHeight2.maxCellCount);
					}
				}
			}
		}
		else
		{
			num3 = docxTblPr2.tableWidth;


			// In the fixed layout with no table width, columns take their preferred widths as they
			// are.
			if (num3 == 0d)
			{
				index = 0;
				if (0 < docxTableHeight2.maxCellCount)
				{
					do
					{
						if (index >= 150)
						{
							break;
						}
						ref var autoGridRef = ref docxTblPr.gridColumn[index];
						autoGridRef = docxTableHeight2.columnsMaxPreferdWidth[index];
						index = index + 1;
					}
					while (index < docxTableHeight2.maxCellCount);
				}
			}
			else
			{
				foundGridWidth = 0.0;
				num2 = num3;
				index = 0;
				if (0 < docxTableHeight2.maxCellCount)
				{
					while (index < 150)
					{
						ref var autoGridRef = ref docxTblPr.gridColumn[index];
						autoGridRef = docxTableHeight2.columnsMaxPreferdWidth[index];
						foundGridWidth = docxTableHeight2.columnsMaxPreferdWidth[index] + foundGridWidth;
						index = index + 1;
						if (index >= docxTableHeight2.maxCellCount)
						{
							break;
						}
					}
				}
				// Otherwise the difference from the table width is shared in proportion to
				// preferred widths: table 600 with widths 200 and 100 gives 400 and 200; when the
				// preferred total is zero, the table width is split evenly.
				if (num2 != foundGridWidth)
				{
					num23 = num2 - foundGridWidth;
					index = 0;
					if (0 < docxTableHeight2.maxCellCount)
					{
						while (index < 150)
						{
							array3 = docxTblPr.gridColumn;
							num5 = array3[index];
							array3[index] = foundGridWidth != 0d ? num5 / foundGridWidth * num23 + num5 : num23 / docxTableHeight2.maxCellCount;
							index = index + 1;
							if (index >= docxTableHeight2.maxCellCount)
							{
								break;
							}
						}
					}
				}
			}
		}

		// gridColumnCount is set in both layouts, whichever branch filled the widths.
		docxTblPr.gridColumnCount = docxTableHeight2.maxCellCount;
		// The current and default run and paragraph property sets in docxInfo are passed to
		// CopyRunPrs and CopyPrgPrs once measuring is finished.
		DocxWindows.ExportDocument.CopyRunPrs(docxInfo.docxRunPr, docxInfo.docxRunPrDefault);
		DocxWindows.ExportDocument.CopyPrgPrs(docxInfo.docxPrgPr, docxInfo.docxPrgPrDefault);
		// A result of 1 is replaced by what qv returns.
		if (value == 1)
		{
			value = qv(docxInfo.pDispatchExtra);
		}
		return value;
	}

	/// <summary>
	/// Returns the div id in the first row's row properties, converted with Convert.ToInt32, and 0
	/// when the table, the first row, its properties or the div id is missing.
	/// </summary>
	internal static int ago(OpenXmlElement tableElement)
	{
		int functionReturnValue = 0;
		DocumentFormat.OpenXml.Wordprocessing.TableRowProperties TRWidProp = default;
		DocumentFormat.OpenXml.Wordprocessing.TableRow row = null;
		DocumentFormat.OpenXml.Wordprocessing.DivId TRDivId = default;
		if (!ReferenceEquals(tableElement, null))
		{
			row = tableElement.GetFirstChild<DocumentFormat.OpenXml.Wordprocessing.TableRow>();
			if (!ReferenceEquals(row, null))
			{
				TRWidProp = row.GetFirstChild<DocumentFormat.OpenXml.Wordprocessing.TableRowProperties>();
				if (!ReferenceEquals(TRWidProp, null))
				{
					TRDivId = TRWidProp.GetFirstChild<DocumentFormat.OpenXml.Wordprocessing.DivId>();
					if (!ReferenceEquals(TRDivId, null))
					{
						return Convert.ToInt32(TRDivId.Val.Value);
					}
					return functionReturnValue;
				}
				else
				{
					return functionReturnValue;
				}
			}
			else
			{
				return functionReturnValue;
			}
		}
		else
		{
			return functionReturnValue;
		}
	}
}
