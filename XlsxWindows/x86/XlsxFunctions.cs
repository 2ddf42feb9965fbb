/*
 * Reads structural and formatting facts out of an Open XML spreadsheet wrapped by Xlsx. Table
 * definitions from each loaded sheet are gathered into xlsx.tablesInfo. Page numbers are mapped to
 * sheets through each sheet's nPageCount, and sheets are counted or found by position, with hidden
 * sheets skipped unless showHiddenSheets allows them. A1-style references are parsed into row and
 * column numbers and range bounds, which PopulateMergedCells stores per sheet and InMergedCells
 * then scans. Anchors of embedded objects and controls become cell positions, and the
 * byte-returning tests give 0 when a cell has content or its format draws a border or fill, and 1
 * otherwise.
 */
using System;
using OpenXmlSpreadsheet = DocumentFormat.OpenXml.Spreadsheet;
using OpenXmlPackaging = DocumentFormat.OpenXml.Packaging;
using System.Collections.Generic;
using System.Globalization;
using DocumentFormat.OpenXml;
using XlsxWindows;
using ChartsWindows;

#pragma warning disable 1591

static partial class XlsxFunctions
{
    /// <summary>
    /// Builds xlsx.tablesInfo with one TableInfo per table part across all loaded sheets, in sheet
    /// order, holding the sheet name, table name, range reference and column names. Returns 1 on
    /// success, including when no sheet has tables; in that case tablesInfo is left as it was.
    /// Returns -13 when xlsx is null and -284 when any step throws, and tablesInfo may then be
    /// partly filled.
    /// </summary>
    internal static int GetWorkbookTables(Xlsx xlsx)
    {
        int RetCode = 1;
        int nSheet, n;
        int icol = 0;
        int nTables = 0;
        OpenXmlSpreadsheet.TableParts xlTables = null;
        OpenXmlSpreadsheet.TablePart tabPart = null;
        OpenXmlSpreadsheet.TableColumns tableColumns = null;
        OpenXmlPackaging.TableDefinitionPart xltable = null;
        OpenXmlSpreadsheet.TableColumn tableColumn = null;
        if (xlsx == null) return -13;
        try
        {
            // This first pass only sizes the array by summing each TableParts count attribute. The
            // second pass relies on that attribute matching the TablePart children: more children
            // than counted raise an index error, which the catch turns into -284.
            for (nSheet = 0; nSheet < xlsx.mySheets.Length; nSheet++)
            {
                xlTables = xlsx.mySheets[nSheet].worksheet.GetFirstChild<OpenXmlSpreadsheet.TableParts>();
                if (xlTables != null) nTables += (int)xlTables.Count.Value;
            }
            if (nTables > 0)
            {
                int nTable = 0;
                // n is the column slot within the current table. It is shared across tables and
                // set back to 0 after each column list.
                n = 0;
                tabPart = null;
                xltable = null;
                xlsx.tablesInfo = new TableInfo[nTables];
                
                for (nSheet = 0; nSheet < xlsx.mySheets.Length; nSheet++)
                {
                    xlTables = xlsx.mySheets[nSheet].worksheet.GetFirstChild<OpenXmlSpreadsheet.TableParts>();
                    if (xlTables != null)
                    {
                        tabPart = xlTables.GetFirstChild<OpenXmlSpreadsheet.TablePart>();
                        while (tabPart != null)
                        {
                            // The TablePart element holds only a relationship id. The table
                            // definition itself lives in a separate part, reached through the
                            // sheet's WorksheetPart.
                            xltable = (OpenXmlPackaging.TableDefinitionPart)xlsx.mySheets[nSheet].worksheet.WorksheetPart.GetPartById(tabPart.Id);
                            xlsx.tablesInfo[nTable] = new TableInfo();
                            xlsx.tablesInfo[nTable].sheetName = xlsx.mySheets[nSheet].sheetName;
                            xlsx.tablesInfo[nTable].tableName = xltable.Table.Name;
                            xlsx.tablesInfo[nTable].cellRange = xltable.Table.Reference;
                            tableColumns = xltable.Table.TableColumns;
                            if (tableColumns != null)
                            {
                                // The column-name array is sized from the count attribute. A table
                                // without a TableColumns element, or with a count of 0, keeps
                                // columnNames unset.
                                icol = (int)tableColumns.Count.Value;
                                if (icol > 0)
                                {
                                    xlsx.tablesInfo[nTable].columnNames = new string[icol];
                                    tableColumn = tableColumns.GetFirstChild<OpenXmlSpreadsheet.TableColumn>();
                                    while (tableColumn != null)
                                    {
                                        xlsx.tablesInfo[nTable].columnNames[n] = tableColumn.Name;
                                        // Open XML escapes a line feed in names as _x000a_, and
                                        // this turns it back into '\n', so "Unit_x000a_Price"
                                        // becomes "Unit\nPrice".
                                        if (xlsx.tablesInfo[nTable].columnNames[n].Contains("_x000a_"))
                                        {
                                            xlsx.tablesInfo[nTable].columnNames[n] = xlsx.tablesInfo[nTable].columnNames[n].Replace("_x000a_", "\n");
                                        }
                                        n++;
                                        tableColumn = (OpenXmlSpreadsheet.TableColumn)tableColumn.NextSibling();
                                    }
                                    n = 0;
                                }
                            }
                            if (tabPart != null) tabPart = (OpenXmlSpreadsheet.TablePart)tabPart.NextSibling();
                            // nTable advances once per table part whether or not it has columns,
                            // which keeps the indices in step with the first-pass count.
                            nTable++;
                        }
                    }
                }
            }
        }
        catch (Exception)
        {
            return -284;
        }

        return RetCode;
    }

    /// <summary>
    /// Maps a requested page number to the page value used elsewhere. When Options.uFlags is 2,
    /// pages are counted across sheets using each sheet's nPageCount, and the 1-based number of the
    /// sheet holding nPageNumber is returned; otherwise nPageNumber is returned as is. Example with
    /// page counts 3, 2, 4: page 4 passes the running total 3, stops at 5 on the second sheet, and
    /// yields 2.
    /// </summary>
    internal static int GetRealPage(Xlsx xlsx, int nPageNumber)
    {
        int nRealPage, nSheet;
        int nSheetPageCount;
        int nCurrentPageCount = 0;
        nRealPage = 1;
        if (xlsx.Options.uFlags == 2u)
        {
            if (xlsx.mySheets != null)
            {
                // If nPageNumber exceeds the total, the loop runs out with nSheet equal to the
                // sheet count, so the result is one past the last sheet. With mySheets null the
                // result stays 1.
                for (nSheet = 0; nSheet < xlsx.mySheets.Length; nSheet++)
                {
                    nSheetPageCount = xlsx.mySheets[nSheet].nPageCount;
                    nCurrentPageCount += nSheetPageCount;
                    if (nPageNumber <= nCurrentPageCount) break;
                }
                nRealPage = nSheet + 1;
            }
        }
        else
        {
            nRealPage = nPageNumber;
        }
        return nRealPage;
    }

    /// <summary>
    /// Returns how many pages come before the 1-based sheet nSheetNo by summing nPageCount of the
    /// earlier sheets; sheet 1 or lower gives 0. With page counts 3, 2, 4, sheet 3 gives 5.
    /// nSheetNo - 1 must not exceed mySheets.Length.
    /// </summary>
    internal static int GetSheetPage(Xlsx xlsx, int nSheetNo)
    {
        int nSheet;
        int nSheetPageCount;
        int nCurrentPageCount = 0;
        if (nSheetNo > 1)
        {

            if (xlsx.mySheets != null)
            {
                for (nSheet = 0; nSheet < nSheetNo - 1; nSheet++)
                {
                    nSheetPageCount = xlsx.mySheets[nSheet].nPageCount;
                    nCurrentPageCount += nSheetPageCount;
                }
            }
        }
        return nCurrentPageCount;
    }

    /// <summary>
    /// Appends a placeholder MyXlsxObject for a cell: a new Cell element carrying only its
    /// reference, marked empty and with no differential format (dxfIndex -1). The object is added
    /// at the end of the list; MyCellCompare supplies the row-then-column order if the list needs
    /// sorting.
    /// </summary>
    internal static void MyAddCellToList(int rw, int col, string cellRef, List<MyXlsxObject> SortedCells)
    {
        MyXlsxObject newCellObj;
        OpenXmlSpreadsheet.Cell aCell = new OpenXmlSpreadsheet.Cell();
        string cellRefString = null;

        if (String.IsNullOrEmpty(cellRef))
        {
            // With no reference given, one is built from the column and the row. cellRef is passed
            // by ref, so the generated text also reaches newCellObj.cellRef below.
            CellRef.GenCellReference((uint)col, (uint)rw, ref cellRef);
            cellRefString = cellRef;
        }
        else
        {
            cellRefString = cellRef;
        }

        aCell.CellReference = String.Copy(cellRefString);
        newCellObj = new MyXlsxObject();
        newCellObj.Element = aCell;
        newCellObj.ShapeType = XLSXSHAPETYPE.Default;
        newCellObj.uRow = (uint)rw;
        // uCol is 16-bit, so the cast truncates columns above 65535.
        newCellObj.uCol = (ushort)col;
        newCellObj.dxfIndex = -1;
        newCellObj.empty = 1;
        newCellObj.cellRef = !String.IsNullOrEmpty(cellRef) ? String.Copy(cellRef) : null;
        SortedCells.Add(newCellObj);

    }

    /// <summary>
    /// Finds the Worksheet at a 1-based sheet position by walking the workbook's Sheet list. Sheets
    /// whose State is absent or Visible always count; hidden ones count only when showHiddenSheets
    /// is 1. With it at 0 and sheets Visible, Hidden, Visible, index 2 returns the third sheet.
    /// Returns null when no sheet matches the position.
    /// </summary>
    internal static OpenXmlSpreadsheet.Worksheet GetWorksheetByIndex(Xlsx xlsx, int sheetIndex)
    {
        OpenXmlSpreadsheet.Sheets theSheets = xlsx.XlsxDoc.WorkbookPart.Workbook.Sheets;
        OpenXmlSpreadsheet.Sheet theSheet;
        int nIndex = 1;
        theSheet = theSheets.GetFirstChild<OpenXmlSpreadsheet.Sheet>();
        if (theSheet != null)
        {
            do
            {
                if (sheetIndex == nIndex
                    && (theSheet.State == null || OpenXmlSpreadsheet.SheetStateValues.Visible == theSheet.State
                    || xlsx.showHiddenSheets != 0))
                    return ((OpenXmlPackaging.WorksheetPart)xlsx.XlsxDoc.WorkbookPart.GetPartById(theSheet.Id)).Worksheet;
                else
                {
                    // Only sheets that count advance nIndex, so a skipped sheet never uses up a
                    // position.
                    if (theSheet.State == null || OpenXmlSpreadsheet.SheetStateValues.Visible == theSheet.State || xlsx.showHiddenSheets == 1)
                        nIndex++;
                    theSheet = (OpenXmlSpreadsheet.Sheet)theSheet.NextSibling();
                }
            } while (theSheet != null);

        }

        return null;
    }

    /// <summary>
    /// Counts every child of the Sheets element when showHiddenSheets is non-zero. Otherwise it
    /// counts only sheets whose State is absent or Visible. A missing or empty Sheets list in that
    /// branch gives 0.
    /// </summary>
    internal static int GetWorkbookSheetsCount(Xlsx xlsx)
    {
        int nSheets = 0;
        OpenXmlSpreadsheet.Sheet sheet;
        if (xlsx.showHiddenSheets != 0)
        {
            nSheets = xlsx.XlsxDoc.WorkbookPart.Workbook.Sheets.ChildElements.Count;
        }
        else
        {
            OpenXmlSpreadsheet.Sheets theSheets = xlsx.XlsxDoc.WorkbookPart.Workbook.Sheets;
            if (theSheets != null)
            {
                sheet = theSheets.GetFirstChild<OpenXmlSpreadsheet.Sheet>();
                if (sheet != null)
                {
                    do
                    {
                        if ((sheet.State == null || OpenXmlSpreadsheet.SheetStateValues.Visible == sheet.State
                            || xlsx.showHiddenSheets == 1))
                            nSheets++;
                        sheet = (OpenXmlSpreadsheet.Sheet)sheet.NextSibling();
                    } while (sheet != null);
                }
            }
        }

        return nSheets;
    }

    /// <summary>
    /// Returns 1 when the object's row and column both fall inside any range in
    /// MySheet.mergedCells, bounds inclusive, and 0 otherwise. The list is filled by
    /// PopulateMergedCells and scanned in order. With a merged range B2:C3, a cell at row 3, column
    /// 2 gives 1 and one at row 4 gives 0. A null or empty list gives 0.
    /// </summary>
    internal static int InMergedCells(MyWorksheet MySheet, MyXlsxObject CellObject)
    {
        uint nCol;
        MyCellBounds cellBounds;
        List<MyMergedCell> mergedCells = MySheet.mergedCells;

        if (mergedCells != null)
        {
            int index = 0;
            if (0 < mergedCells.Count)
            {
                do {
                    cellBounds = MySheet.mergedCells[index].MergeCellsRef;
                    // nCol holds the row here and the column below; each is compared against the
                    // bounds parsed from the merge reference.
                    nCol = CellObject.uRow;
                    if (nCol >= cellBounds.RowFirst && nCol <= cellBounds.RowLast)
                    {
                        nCol = CellObject.uCol;
                        if (nCol >= cellBounds.ColFirst && nCol <= cellBounds.ColLast)
                            return 1;
                    }
                    index++;
                } while (index < MySheet.mergedCells.Count);
            }
        }
        return 0;
    }

    /// <summary>
    /// Fills an EmbeddedObject's relationship id and anchor cells from the Choice branch of an
    /// mc:AlternateContent block, reading an OleObject or a Control depending on type. Row and
    /// column fields start at 1, so an object without an anchor still has a position. When the
    /// expected element or its properties are missing, only those defaults are set. The Fallback
    /// branch is not read.
    /// </summary>
    internal static void _AddBasicEmbObjInfo(AlternateContent altContent, _AltContentType type, EmbeddedObject embObj)
    {
        if (altContent != null && embObj != null)
        {
            embObj.rwTo = 1;
            embObj.rwFrom = 1;
            embObj.colTo = 1;
            embObj.colFrom = 1;
            OpenXmlSpreadsheet.ObjectAnchor anchor = null;
            // The en-US culture keeps the numeric parsing below independent of the machine's
            // locale.
            var provider = new CultureInfo("en-US");
            OpenXmlSpreadsheet.OleObject xlsxOle;
            OpenXmlSpreadsheet.Control control;

            AlternateContentChoice choice = altContent.GetFirstChild<AlternateContentChoice>();
            if (choice != null)
            {
                if (type == _AltContentType.OleObject)
                {
                    xlsxOle = choice.GetFirstChild<OpenXmlSpreadsheet.OleObject>();
                    if (xlsxOle != null && xlsxOle.EmbeddedObjectProperties != null)
                    {
                        anchor = xlsxOle.EmbeddedObjectProperties.ObjectAnchor;
                        if (!String.IsNullOrEmpty(xlsxOle.EmbeddedObjectProperties.Id))
                            embObj.rId = String.Copy(xlsxOle.EmbeddedObjectProperties.Id);
                    }
                    else return;

                }
                else if (type == _AltContentType.Control)
                {
                    control = choice.GetFirstChild<OpenXmlSpreadsheet.Control>();
                    if (control != null && control.ControlProperties != null)
                    {
                        anchor = control.ControlProperties.ObjectAnchor;
                        if (!String.IsNullOrEmpty(control.ControlProperties.Id))
                            embObj.rId = String.Copy(control.ControlProperties.Id);
                    }
                    else return;
                }

                // Marker row and column ids are zero-based in the XML, so 1 is added: a from
                // marker with column "2" and row "5" gives colFrom 3 and rwFrom 6. Offsets are
                // copied unchanged and set only when present, so otherwise they keep whatever
                // embObj already held. Non-numeric or negative text makes Convert.ToUInt32 throw,
                // and nothing here catches it.
                if (anchor != null)
                {
                    if (anchor.FromMarker != null)
                    {
                        if ((anchor.FromMarker).ColumnId != null && !String.IsNullOrEmpty(anchor.FromMarker.ColumnId.Text))
                            embObj.colFrom = Convert.ToUInt32((anchor.FromMarker.ColumnId.Text), provider) + 1;
                        if (anchor.FromMarker.RowId != null && !String.IsNullOrEmpty(anchor.FromMarker.RowId.Text))
                            embObj.rwFrom = Convert.ToUInt32((anchor.FromMarker.RowId.Text), provider) + 1;
                        if ((anchor.FromMarker).ColumnOffset != null && !String.IsNullOrEmpty((anchor.FromMarker).ColumnOffset.Text))
                            embObj.colFromOffset = Convert.ToUInt32(anchor.FromMarker.ColumnOffset.Text, provider);
                        if ((anchor.FromMarker).RowOffset != null && !String.IsNullOrEmpty(anchor.FromMarker.RowOffset.Text))
                            embObj.rwFromOffset = Convert.ToUInt32((anchor.FromMarker).RowOffset.Text, provider);
                    }
                    if (anchor.ToMarker != null)
                    {
                        if ((anchor.ToMarker).ColumnId != null && !String.IsNullOrEmpty((anchor.ToMarker).ColumnId.Text))
                            embObj.colTo = Convert.ToUInt32(anchor.ToMarker.ColumnId.Text, provider) + 1;
                        if ((anchor.ToMarker).RowId != null && !String.IsNullOrEmpty(anchor.ToMarker.RowId.Text))
                            embObj.rwTo = Convert.ToUInt32(anchor.ToMarker.RowId.Text, provider) + 1;
                        if ((anchor.ToMarker).ColumnOffset != null && !String.IsNullOrEmpty((anchor.ToMarker).ColumnOffset.Text))
                            embObj.colToOffset = Convert.ToUInt32(anchor.ToMarker.ColumnOffset.Text, provider);
                        if ((anchor.ToMarker).RowOffset != null && !String.IsNullOrEmpty(anchor.ToMarker.RowOffset.Text))
                            embObj.rwToOffset = Convert.ToUInt32(anchor.ToMarker.RowOffset.Text, provider);
                    }
                }
            }
        }
    }


    /// <summary>
    /// Returns the row number of an A1-style reference by skipping to the first digit and parsing
    /// the rest, capped at 65535 to fit a ushort. "AB12" gives 12, "$B$7" gives 7 and "A70000"
    /// gives 65535; null or empty gives 0.
    /// </summary>
    internal static ushort GetIntegerFromCellRef(string CellReference)
    {
        if (String.IsNullOrEmpty(CellReference))
            return 0;
        uint uRef;
        char aChar;
        int nPos = 0;
        var provider = new CultureInfo("en-US");
        int outValue = 0;

        aChar = CellReference[0];
        if (!Int32.TryParse(aChar.ToString(provider), out outValue))
        {
            // A reference with no digit runs past its end and throws IndexOutOfRangeException.
            // Anything non-numeric after the first digit makes the conversion throw.
            do
            {
                nPos++;
                aChar = CellReference[nPos];
            } while (!Int32.TryParse(aChar.ToString(provider), out outValue));
        }
        uRef = Convert.ToUInt32(CellReference.Substring(nPos), provider);
        uRef = uRef <= 65535 ? uRef : 65535;
        return Convert.ToUInt16(uRef, provider);
    }

    /// <summary>
    /// Returns the column number of an A1-style reference in bijective base 26, with A=1 through
    /// Z=26 and case ignored. Letters are read from the right with weight 26^n2: "AB12" gives 2*1 +
    /// 1*26 = 28, and "XFD1" gives 4 + 6*26 + 24*676 = 16384. Null or empty gives 0.
    /// </summary>
    internal static ushort GetColFromCellRef(string CellReference)
    {
        if (String.IsNullOrEmpty(CellReference))
            return 0;

        sbyte aChar;
        var nPos = 0;
        int n2;
        ushort iNew = 0;
        ushort nTotal = 0;
        string colRef;

        // Every '$' of an absolute reference is removed first, so "$C$5" is read as "C5" and gives
        // 3.
        if (CellReference.Contains("$"))
        {
            while (true)
            {
                int nIndex = CellReference.IndexOf("$");
                CellReference = CellReference.Remove(nIndex, 1);
                if (!CellReference.Contains("$")) break;
            }
        }

        // As in GetIntegerFromCellRef, a reference with no digit throws IndexOutOfRangeException
        // when the scan runs past its end.
        nPos = 0;
        aChar = (sbyte)CellReference[0];
        if (!Char.IsDigit((char)aChar))
        {
            do
            {
                nPos++;
                aChar = (sbyte)CellReference[nPos];
            } while (!Char.IsDigit((char)aChar));
        }

        colRef = CellReference.Substring(0, nPos);
        
        nTotal = 0;

        n2 = 0;
        if(0 < colRef.Length) {
        do {
                aChar = (sbyte)colRef[colRef.Length - n2 - 1];

                if ( (aChar >= 97 && aChar <= 122) || ((aChar) >= 65 && (aChar) <= 90))
                {
                    iNew = (ushort)(aChar >= 97 ? (ushort)aChar - 96 : (ushort)aChar - 64);
                }
                // Each term is masked to 16 bits and nTotal is a ushort, so very long letter runs
                // wrap around instead of failing.
                nTotal += (ushort)((uint)(Math.Pow(26, n2) * iNew) & 0xFFFF);
                n2++;
            } while (n2 < colRef.Length);
        }
        
        return nTotal;
    }

    /// <summary>
    /// Parses "first:last" into MyCellBounds, splitting at the first ':'; "B2:D5" gives rows 2-5
    /// and columns 2-4. With no colon, secondRef stays null and both lookups return 0, so the last
    /// bounds fall back to the first: "C7" becomes the single cell at row 7, column 3. A last row
    /// or column smaller than the first is raised to the first, so "D5:B2" also collapses to the
    /// single cell D5.
    /// </summary>
    internal static MyCellBounds GetBoundsFromReferenceRange(string ReferenceRange)
    {
        string secondRef = null;
        var cellBounds = new MyCellBounds();

        if (ReferenceRange.Contains(":"))
        {
            int nIndex = ReferenceRange.IndexOf(":");
            var TempRef = ReferenceRange.Substring(0, nIndex);
            secondRef = ReferenceRange.Substring(nIndex + 1);
            ReferenceRange = TempRef;
        }

        cellBounds.RowFirst = GetIntegerFromCellRef(ReferenceRange);
        cellBounds.ColFirst = GetColFromCellRef(ReferenceRange);
        cellBounds.RowLast = GetIntegerFromCellRef(secondRef) > cellBounds.RowFirst ? GetIntegerFromCellRef(secondRef) : cellBounds.RowFirst;
        cellBounds.ColLast = GetColFromCellRef(secondRef) > cellBounds.ColFirst ? GetColFromCellRef(secondRef) : cellBounds.ColFirst;

        return cellBounds;
    }

    /// <summary>
    /// Orders objects by row and then by column, returning 1, -1 or 0. The signature fits
    /// Comparison&lt;MyXlsxObject&gt;, so it can be passed to List.Sort.
    /// </summary>
    internal static int MyCellCompare(MyXlsxObject Obj1, MyXlsxObject Obj2)
    {
        uint nRow2;
        uint nRow1 = Obj1.uRow;
        nRow2 = Obj2.uRow;
        if (nRow1 > nRow2) return 1;
        if (nRow1 == nRow2 && Obj1.uCol > Obj2.uCol) return 1;
        if (nRow1 < nRow2) return -1;
        if (nRow1 == nRow2 && Obj1.uCol < Obj2.uCol) return -1;
        return 0;
    }

    /// <summary>
    /// Appends one MyMergedCell per mergeCell element to MySheet.mergedCells, in document order;
    /// the list must already exist. It is not cleared first, so a second call on the same sheet
    /// adds duplicates.
    /// </summary>
    internal static void PopulateMergedCells(Xlsx Xlsx, MyWorksheet MySheet)
    {
        MyMergedCell aMergedCell;
        OpenXmlSpreadsheet.MergeCells MCells = MySheet.worksheet.GetFirstChild<OpenXmlSpreadsheet.MergeCells>();
        if (MCells != null)
        {
            OpenXmlSpreadsheet.MergeCell mCell = MCells.GetFirstChild<OpenXmlSpreadsheet.MergeCell>();
            if (mCell != null)
            {
                do
                {
                    aMergedCell = new MyMergedCell();
                    aMergedCell.MergeCellsRef = GetBoundsFromReferenceRange((string)mCell.Reference);
                    MySheet.mergedCells.Add(aMergedCell);
                    mCell = (OpenXmlSpreadsheet.MergeCell)mCell.NextSibling();
                } while (mCell != null);
            }
        }
    }

    /// <summary>
    /// Returns 0 when the cell has non-empty text in its cached value or its inline string, and 1
    /// otherwise. A styled cell with no value, or a formula cell without a cached result, therefore
    /// counts as empty.
    /// </summary>
    internal static byte CellIsEmpty(OpenXmlSpreadsheet.Cell cell)
    {
        if ((cell.CellValue != null && cell.CellValue.InnerText != null 
            && cell.CellValue.InnerText != String.Empty) ||
            (cell.InlineString != null && cell.InlineString.InnerText != null
            && cell.InlineString.InnerText != String.Empty))
            return 0;
        else
            return 1;
    }

    /// <summary>
    /// Takes a cellXfs index and returns 0 when that format draws something. That means a border
    /// with at least one of top, left, right or bottom set to a style other than None, or a fill
    /// that is a gradient, a pattern other than None, or a pattern carrying a colour. Border and
    /// fill are checked only when their apply flag is absent or true. Returns 1 when none of these
    /// applies or nStyle is negative.
    /// </summary>
    internal static byte HasBorders(Xlsx Xlsx, Int32 nStyle)
    {
        if (nStyle < 0) return 1;
        OpenXmlSpreadsheet.Border nBorder;
        OpenXmlSpreadsheet.CellFormat cellFormatC = (OpenXmlSpreadsheet.CellFormat)Xlsx.XlsxDoc.WorkbookPart.WorkbookStylesPart.Stylesheet.CellFormats.ChildElements[nStyle];
        if (cellFormatC == null)
            return 1;

        //Style Border
        if (cellFormatC.BorderId != null &&
            (cellFormatC.ApplyBorder == null || cellFormatC.ApplyBorder == true))
        {
            nBorder = (OpenXmlSpreadsheet.Border)Xlsx.XlsxDoc.WorkbookPart.WorkbookStylesPart.Stylesheet.Borders.ChildElements[(int)cellFormatC.BorderId.Value];

            // A side with no style attribute counts as no border, and diagonal borders are not
            // checked.
            if (nBorder.TopBorder != null && nBorder.TopBorder.Style != null && nBorder.TopBorder.Style != OpenXmlSpreadsheet.BorderStyleValues.None)
                return 0;
            if (nBorder.LeftBorder != null && nBorder.LeftBorder.Style != null && nBorder.LeftBorder.Style != OpenXmlSpreadsheet.BorderStyleValues.None)
                return 0;
            if (nBorder.RightBorder != null && nBorder.RightBorder.Style != null && nBorder.RightBorder.Style != OpenXmlSpreadsheet.BorderStyleValues.None)
                return 0;
            if (nBorder.BottomBorder != null && nBorder.BottomBorder.Style != null && nBorder.BottomBorder.Style != OpenXmlSpreadsheet.BorderStyleValues.None)
                return 0;
        }

        if (cellFormatC.FillId != null &&
            (cellFormatC.ApplyFill == null || cellFormatC.ApplyFill == true))
        {
            OpenXmlSpreadsheet.Fill bgFill = (OpenXmlSpreadsheet.Fill)Xlsx.XlsxDoc.WorkbookPart.WorkbookStylesPart.Stylesheet.Fills.ChildElements[(int)cellFormatC.FillId.Value];

            if (bgFill.GradientFill != null)
                return 0;
            if (bgFill.PatternFill != null)
            {
                if (bgFill.PatternFill.PatternType != null && bgFill.PatternFill.PatternType != OpenXmlSpreadsheet.PatternValues.None)
                    return 0;
                else
                {
                    // A pattern of type None, or with no type, still counts when it names a
                    // foreground or background colour.
                    if (bgFill.PatternFill.ForegroundColor != null || bgFill.PatternFill.BackgroundColor != null)
                        return 0;
                }
            }
        }
        return 1;
    }

    /// <summary>
    /// Returns 0 for any cell that has content. Otherwise it applies the same border and fill tests
    /// as HasBorders, but to the format GetStyle finds for the cell rather than to a raw cellXfs
    /// index. The result is 1 only for an empty cell whose format is missing or draws no border
    /// side and no fill.
    /// </summary>
    internal static byte HasShading(Xlsx xlsx, MyWorksheet worksheet, OpenXmlSpreadsheet.Cell cell)
    {
        if (CellIsEmpty(cell) == 0)
            return 0;

        OpenXmlSpreadsheet.Border nBorder;
        OpenXmlSpreadsheet.CellFormat cellFormatC = GetStyle(xlsx, worksheet, cell);
        if (cellFormatC == null)
            return 1;

        //Style Border
        if (cellFormatC.BorderId != null &&
            (cellFormatC.ApplyBorder == null || cellFormatC.ApplyBorder == true))
        {
            nBorder = (OpenXmlSpreadsheet.Border)xlsx.XlsxDoc.WorkbookPart.WorkbookStylesPart.Stylesheet.Borders.ChildElements[(int)cellFormatC.BorderId.Value];

            if (nBorder.TopBorder != null && nBorder.TopBorder.Style != null && nBorder.TopBorder.Style != OpenXmlSpreadsheet.BorderStyleValues.None)
                return 0;

            if (nBorder.LeftBorder != null && nBorder.LeftBorder.Style != null && nBorder.LeftBorder.Style != OpenXmlSpreadsheet.BorderStyleValues.None)
                return 0;

            if (nBorder.RightBorder != null && nBorder.RightBorder.Style != null && nBorder.RightBorder.Style != OpenXmlSpreadsheet.BorderStyleValues.None)
                return 0;

            if (nBorder.BottomBorder != null && nBorder.BottomBorder.Style != null && nBorder.BottomBorder.Style != OpenXmlSpreadsheet.BorderStyleValues.None)
                return 0;
        }

        if (cellFormatC.FillId != null &&
            (cellFormatC.ApplyFill == null || cellFormatC.ApplyFill == true))
        {
            OpenXmlSpreadsheet.Fill bgFill = (OpenXmlSpreadsheet.Fill)xlsx.XlsxDoc.WorkbookPart.WorkbookStylesPart.Stylesheet.Fills.ChildElements[(int)cellFormatC.FillId.Value];

            if (bgFill.GradientFill != null)
                return 0;
            if (bgFill.PatternFill != null)
            {
                if (bgFill.PatternFill.PatternType != null && bgFill.PatternFill.PatternType != OpenXmlSpreadsheet.PatternValues.None)
                    return 0;
                else
                {
                    if (bgFill.PatternFill.ForegroundColor != null || bgFill.PatternFill.BackgroundColor != null)
                        return 0;
                }
            }
        }

        return 1;
    }
}
