/*
 * Helpers that turn spreadsheet cell styling into values for layout and for native callers. They
 * work out whether a cell is in a merged range and how big the range is, how far a
 * centre-across-selection cell spreads, and which cell format, indent, wrap flag and font apply,
 * including table-style font overrides. They also test for banded tables, step a date back one
 * month, copy managed strings into native buffers, and write a border into a raw MyBorder block by
 * byte offset. The cell-format lookups (sm) feed the font and span helpers, and several of them
 * read the sheet's sortedTables and mergedCells lists.
 */
using System;
using DocumentFormat.OpenXml;
using DocumentFormat.OpenXml.Packaging;
using DocumentFormat.OpenXml.Spreadsheet;
using System.Runtime.InteropServices;
using XlsxWindows;


#pragma warning disable 1591

internal partial class Module1
{
    /// <summary>
    /// Finds the first merge in mySheet.mergedCells whose bounds hold the cell and records the
    /// cell's link to it. Cells in the merge's last column or last row store their style index on
    /// the merge. While the merge is still marked all-empty, its top-left cell gets the height and
    /// width of the whole range. The result depends on cells being passed in an order where the
    /// top-left cell comes before any non-empty cell clears bAllEmpty; once the flag is 0, no cell
    /// gets the range size.
    /// </summary>
    internal static void sh (	
					    MyWorksheet mySheet,
					    MyXlsxObject cellObject)
    {
	    for (var mergeIndex = 0; mergeIndex < mySheet.mergedCells.Count; mergeIndex++)
	    {
		    var Merge = mySheet.mergedCells[mergeIndex];
		    var mergeBounds = Merge.MergeCellsRef;
		    // The bounds are inclusive on all four sides, so a cell on an edge row or column
		    // counts as inside.
		    if (cellObject.uRow < mergeBounds.RowFirst || cellObject.uRow > mergeBounds.RowLast
			    || cellObject.uCol < mergeBounds.ColFirst || cellObject.uCol > mergeBounds.ColLast)
		    {
			    continue;
		    }

		    // A cell can be both in the last column and in the last row, as the bottom-right
		    // corner is, and then both style indexes are written.
		    if (cellObject.uCol == Merge.MergeCellsRef.ColLast) 
		    {
			    int rightStyleIndex;
			    if (((Cell)cellObject.Element).StyleIndex != null) 
			    {
				    rightStyleIndex = (int)((Cell)cellObject.Element).StyleIndex.Value;
			    }
			    else 
			    {
				    // -1 stands for no StyleIndex; the int overload of sm turns it into the sheet
				    // default format.
				    rightStyleIndex = -1;
			    }
			    Merge.nRightStyleIndex = rightStyleIndex;
		    }
		    if (cellObject.uRow == Merge.MergeCellsRef.RowLast) 
		    {
			    int bottomStyleIndex;
			    if (((Cell)cellObject.Element).StyleIndex != null) 
			    {
				    bottomStyleIndex = (int)((Cell)cellObject.Element).StyleIndex.Value;
			    }
			    else 
			    {
				    bottomStyleIndex = -1;
			    }
			    Merge.nBottomStyleIndex = bottomStyleIndex;
		    }
		    // bAllEmpty == 1 means no non-empty cell of this merge has been seen yet.
		    if (Merge.bAllEmpty == 1) 
		    {
			    var firstCellBounds = Merge.MergeCellsRef; uint firstRow = firstCellBounds.RowFirst;
			    if (cellObject.uRow == firstRow && cellObject.uCol == firstCellBounds.ColFirst) 
			    {
				    // Only the top-left cell carries the range size. For example, rows 2 to 4 and
				    // columns 1 to 3 give it the summed grid height of rows 2–4 and width of
				    // columns 1–3.
				    cellObject.fHeight = (float) mySheet.grid.GetHeightFromTo (firstRow, firstCellBounds.RowLast);
				    firstCellBounds = Merge.MergeCellsRef;
				    cellObject.fWidth = (float) mySheet.grid.GetWidthFromTo (firstCellBounds.ColFirst, firstCellBounds.ColLast);
			    }
			    // The size is set before this check, so a non-empty top-left cell still gets the
			    // full range size and only later cells see the cleared flag.
			    if (cellObject.empty == 0) 
			    {
				    Merge.bAllEmpty = 0;
			    }
			    cellObject.mergeIndex = mergeIndex;
			    cellObject.merged = 1;
			    cellObject.MyMergeCell = Merge;

		    }
		    else 
		    {
			    cellObject.mergeIndex = mergeIndex;
			    cellObject.merged = 1;
			    cellObject.MyMergeCell = Merge;
		    }
		    // Stops at the first containing merge, so any later overlapping merge is ignored.
		    return;
	    }

	    // Reached only when no merge holds the cell.
	    cellObject.mergeIndex = -1;
	    cellObject.merged = 0;
    }

    /// <summary>
    /// Widens a cell across the sibling cells that follow it in the same row element, for
    /// centre-across-selection layout. It walks forward and adds each next cell's column width to
    /// cellObject.fWidth. It stops at the first cell for which CellIsEmpty returns 0, or whose
    /// format lacks a CenterContinuous horizontal alignment. For example, a start width of 10
    /// followed by two qualifying cells in columns 8 and 12 wide gives 30. Only cells present in
    /// the XML are visited, so a missing cell in between is skipped over rather than counted.
    /// </summary>
    internal static void si (	
					    Xlsx xlsx,
					    MyWorksheet mySheet, 
					    MyXlsxObject cellObject)
    {
	    var nextCell = ((Cell)cellObject.Element).NextSibling<Cell> ( );
	    while (nextCell != null)
	    {
		    CellFormat cf = sm (xlsx, mySheet, nextCell);
		    // Short-circuit order matters here: the Alignment and Horizontal null checks must come
		    // before reading Horizontal.Value.
		    if (CellIsEmpty (nextCell) == 0 || cf.Alignment == null || cf.Alignment.Horizontal == null || cf.Alignment.Horizontal.Value != HorizontalAlignmentValues.CenterContinuous) 
		    {
			    break;
		    }
		    // The column comes from the next cell's own reference, not from a counter, so the
		    // width always matches that cell's column.
		    double nNextWidth = (float) mySheet.grid.GetColWidth (GetColFromCellRef ((string)nextCell.CellReference));
		    cellObject.fWidth = (float) (cellObject.fWidth + nNextWidth);
		    nextCell = nextCell.NextSibling<Cell> ( );
	    }
    }

    /// <summary>
    /// Returns the cell's entry in the stylesheet's cellXfs list, using StyleIndex directly as a
    /// child position, or the sheet's default format when the cell has no StyleIndex.
    /// </summary>
    internal static CellFormat sm (
					    Xlsx Xlsx, 
					    MyWorksheet MySheet, 
					    Cell TempCell) 
    {
	    var XlsxStylesheet = Xlsx.XlsxDoc.WorkbookPart.WorkbookStylesPart.Stylesheet;
	    if (TempCell.StyleIndex != null) 
	    {
		    return (CellFormat)(XlsxStylesheet.CellFormats.ChildElements[(int)TempCell.StyleIndex.Value]);
	    }
	    return MySheet.defaultCellXf;
    }

    /// <summary>
    /// Index form of the lookup: any index outside 0 to Count-1, including the -1 stored by sh for
    /// unstyled cells, yields sheet.defaultCellXf.
    /// </summary>
    internal static CellFormat sm (
					    Xlsx xlsx, 
					    MyWorksheet sheet, 
					    int styleIndex)
    {
	    var styleSheet = xlsx.XlsxDoc.WorkbookPart.WorkbookStylesPart.Stylesheet;
	    if (styleIndex > -1 && styleIndex < (int)styleSheet.CellFormats.Count.Value) 
	    {
		    return (CellFormat)(styleSheet.CellFormats.ChildElements[styleIndex]);
	    }
	    return sheet.defaultCellXf;
    }

    /// <summary>
    /// Returns the alignment indent only when the format's applyAlignment attribute is present and
    /// true. Otherwise it returns 0, even if an Alignment with an indent exists.
    /// </summary>
    internal static uint sn (
					    Xlsx Xlsx, 
					    CellFormat CellXf)
    {
	    bool TRUE = true;
	    if (CellXf.ApplyAlignment != null && CellXf.ApplyAlignment.Value == TRUE) 
	    {
		    uint indent;
		    if (CellXf.Alignment != null && CellXf.Alignment.Indent != null) 
		    {
			    indent = CellXf.Alignment.Indent.Value;
		    }
		    else 
		    {
			    indent = 0u;
		    }
		    return indent;
	    }
	    return 0u;
    }

    /// <summary>
    /// U1 marshals the bool as a single byte for native callers.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    internal static bool so (
					    Xlsx Xlsx, 
					    CellFormat CellXf)
    {
	    bool TRUE = true;
	    // Like sn, the alignment is consulted only when applyAlignment is explicitly true. The
	    // result is true when the Alignment has a WrapText attribute present.
	    if (CellXf.ApplyAlignment != null && CellXf.ApplyAlignment.Value == TRUE) 
	    {
		    int wrap;
		    if (CellXf.Alignment != null && CellXf.Alignment.WrapText != null) 
		    {
			    wrap = 1;
		    }
		    else 
		    {
			    wrap = 0;
		    }
		    return (byte)wrap != 0;
	    }
	    return false;
    }

    /// <summary>
    /// Returns 1 when the cell lies inside any table on the sheet whose style info turns on column
    /// stripes or row stripes, and 0 otherwise. This includes when no table has TableStyleInfo. Row
    /// and column are parsed from the cell reference, not taken from a MyXlsxObject.
    /// </summary>
    internal static int sq(
					    Xlsx Xlsx, 
					    MyWorksheet MySheet, 
					    Cell currentCell)
    {
	    var row = GetIntegerFromCellRef ((string)currentCell.CellReference);
	    var col = GetColFromCellRef ((string)currentCell.CellReference);
	    for (var i = 0; i < MySheet.sortedTables.Count; i++)
	    {
		    var tempTable = MySheet.sortedTables[i];
		    var table = (Table)(tempTable.Element);
		    if (table.TableStyleInfo != null) 
		    {
			    if ((bool)table.TableStyleInfo.ShowColumnStripes || (bool)table.TableStyleInfo.ShowRowStripes) 
			    {
				    var tempTableBounds = tempTable.CellBounds;
				    if (row >= tempTableBounds.RowFirst && row <= tempTableBounds.RowLast
					    && col >= tempTableBounds.ColFirst && col <= tempTableBounds.ColLast) 
				    {
					    return 1;
				    }
			    }
		    }
	    }

	    return 0;
    }

    /// <summary>
    /// Borrows one month for date subtraction. It adds the length of the month before *nMonth to
    /// *nDay, then steps the month back, wrapping January to December of the previous year. For
    /// example, month 1 with day -3 becomes day 28 in month 12 of year-1. For month 3, February
    /// counts 29 days in years divisible by 4 and 28 otherwise.
    /// </summary>
    internal static unsafe void ss (int* nYear, int* nMonth, int* nDay)
    {
	    var month = *nMonth; switch(month) 
	    {
	    // These are the months whose preceding month has 31 days; for case 1, that preceding month
	    // is December.
	    case 1:
	    case 2:
	    case 4:
	    case 6:
	    case 8:
	    case 9:
	    case 11:
	    {
		    *nDay = *nDay + 31;
		    break;
	    }
	    case 3:
	    {
		    if (*nYear % 4 == 0) 
		    {
			    *nDay = *nDay + 29;
		    }
		    else
		    {
			    *nDay = *nDay + 28;
		    }
		    break;
	    }
	    // Months 5, 7, 10 and 12, whose preceding month has 30 days, land here, as does any other
	    // value.
	    default: 
	    {
		    *nDay = *nDay + 30;
		    break;
	    }
	    }

	    var month2 = *nMonth; 
	    if (month2 == 1) 
	    {
		    *nYear = *nYear - 1;
		    *nMonth = 12; 
	    }
	    else 
	    {
		    *nMonth = month2 - 1;
	    }
    }

    /// <summary>
    /// Builds the font a cell is drawn with, as a detached copy, so nothing in the stylesheet is
    /// changed. With a FontId, that font is cloned and a missing size or name is filled from font
    /// 0. Only when FontId is 0 do table styles apply: color, bold, italic, strike and underline
    /// come from the containing table's style font. Without a FontId, the first font is used and
    /// only the table color is applied. Only the first table in sortedTables that holds the cell is
    /// considered.
    /// </summary>
    internal static Font sw(
					    Xlsx Xlsx, 
					    MyWorksheet MySheet, 
					    MyXlsxObject CellObject)
    {
	    var stylesheet = Xlsx.XlsxDoc.WorkbookPart.WorkbookStylesPart.Stylesheet;
	    Table ownerTable;
	    DifferentialFormat diffFormat = null;
	    Font ownerFont = null;
	    CellFormat cellXf = sm (Xlsx, MySheet, (Cell)CellObject.Element);
	    Font fontToReturn;
	    if (cellXf.FontId != null) 
	    {
		    fontToReturn = (Font)(((Font)(stylesheet.Fonts.ChildElements[(int)cellXf.FontId.Value])).CloneNode (true));

		    if (fontToReturn.FontSize == null) 
		    {
			    // Font 0 is the workbook's base font, so it supplies defaults for attributes the
			    // chosen font leaves out.
			    var fontSize = (Font)(((Font)(stylesheet.Fonts.ChildElements[0])).CloneNode (true));
			    if (fontSize.FontSize != null) 
			    {
				    fontToReturn.FontSize = (FontSize)(fontSize.FontSize.CloneNode (true));
			    }
		    }

		    if (fontToReturn.FontName == null) 
		    {
			    var fontName = (Font)(((Font)(stylesheet.Fonts.ChildElements[0])).CloneNode (true));
			    if (fontName.FontName != null) 
			    {
				    fontToReturn.FontName = (FontName)(fontName.FontName.CloneNode (true));
			    }
		    }

		    // Table styling overrides only the default font; a cell with an explicit non-default
		    // font keeps its own look.
		    if (cellXf.FontId.Value == 0u) 
		    {
			    for (var i = 0; i < MySheet.sortedTables.Count; i++)
			    {
				    var tempTable = MySheet.sortedTables[i];
				    var tempTableBounds = tempTable.CellBounds;
				    if (CellObject.uCol < tempTableBounds.ColFirst || CellObject.uCol > tempTableBounds.ColLast
					    || CellObject.uRow < tempTableBounds.RowFirst || CellObject.uRow > tempTableBounds.RowLast)
				    {
					    continue;
				    }

				    ownerTable = (Table)(tempTable.Element);
				    // The first row of the table is treated as its header row and tries the
				    // HeaderRow style element first.
				    if (CellObject.uRow == tempTable.CellBounds.RowFirst) 
				    {
					    diffFormat = vy (Xlsx, ownerTable, TableStyleValues.HeaderRow);
					    if (diffFormat != null) 
					    {
						    ownerFont = diffFormat.GetFirstChild<Font> ( );
					    }
				    }

				    // Falls back to the WholeTable element when the cell is not in the first row,
				    // or when the header lookup found no format or no font in it.
				    if (diffFormat == null || ownerFont == null) 
				    {
					    diffFormat = vy (Xlsx, ownerTable, TableStyleValues.WholeTable);
					    ownerFont = diffFormat != null ? diffFormat.GetFirstChild<Font> ( ) : null;
				    }

				    if (ownerFont != null)
				    {
					    if (ownerFont.Color != null) 
					    {
						    fontToReturn.Color = (Color)(ownerFont.Color.CloneNode (true));
					    }
					    if (ownerFont.Bold != null) 
					    {
						    fontToReturn.Bold = (Bold)(ownerFont.Bold.CloneNode (true));
					    }
					    if (ownerFont.Italic != null) 
					    {
						    fontToReturn.Italic = (Italic)(ownerFont.Italic.CloneNode (true));
					    }
					    if (ownerFont.Strike != null) 
					    {
						    fontToReturn.Strike = (Strike)(ownerFont.Strike.CloneNode (true));
					    }
					    if (ownerFont.Underline != null) 
					    {
						    fontToReturn.Underline = (Underline)(ownerFont.Underline.CloneNode (true));
					    }
				    }
				    // The break ends the search after the first containing table, whether or not
				    // it supplied a font.
				    break;
			    }
		    }
	    }else
        {
		    fontToReturn = (Font)(((Font)(stylesheet.Fonts.FirstChild)).CloneNode (true));

		    for (var i = 0; i < MySheet.sortedTables.Count; i++)
		    {
			    var tempTable = MySheet.sortedTables[i];
			    var tempTableBounds = tempTable.CellBounds;
			    if (CellObject.uCol < tempTableBounds.ColFirst || CellObject.uCol > tempTableBounds.ColLast
				    || CellObject.uRow < tempTableBounds.RowFirst || CellObject.uRow > tempTableBounds.RowLast)
			    {
				    continue;
			    }

			    ownerTable = (Table)(tempTable.Element);
			    if (CellObject.uRow == tempTable.CellBounds.RowFirst) 
			    {
				    diffFormat = vy (Xlsx, ownerTable, TableStyleValues.HeaderRow);
				    if (diffFormat != null) 
				    {
					    ownerFont = diffFormat.GetFirstChild<Font> ( );
				    }
			    }

			    if (diffFormat == null || ownerFont == null) 
			    {
				    diffFormat = vy (Xlsx, ownerTable, TableStyleValues.WholeTable);
				    ownerFont = diffFormat != null ? diffFormat.GetFirstChild<Font> ( ) : null;
			    }

			    // In this branch only the color is taken from the table style.
			    if (ownerFont != null && ownerFont.Color != null) 
			    {
				    fontToReturn.Color = (Color)(ownerFont.Color.CloneNode (true));
			    }
			    break;
		    }
	    }
	    // Cloned once more, so the caller owns a node with no parent and can attach or change it
	    // freely.
	    return (Font)fontToReturn.CloneNode (true);
    }

    /// <summary>
    /// Copies StrSource into the caller's wide-char buffer through a temporary unmanaged UTF-16
    /// copy, which is freed right after CopyString. A null or empty source leaves the destination
    /// untouched. sz below does the same.
    /// </summary>
    internal static unsafe void sy (char* pwszDest, int nDstLen, string StrSource)
    {
	    if (!string.IsNullOrEmpty (StrSource)) 
	    {
		    var s = System.Runtime.InteropServices.Marshal.StringToHGlobalUni (StrSource);
		    var ptr = (char*)s.ToPointer ( );
		    CopyString (pwszDest, (uint)nDstLen, ptr);
		    System.Runtime.InteropServices.Marshal.FreeHGlobal (new System.IntPtr ((void*)ptr)); 
	    }
    }

    internal static unsafe void sz (char* pszDest, int nDstLen, string StrSource)
    {
	    if (!string.IsNullOrEmpty (StrSource)) 
	    {
		    var s = System.Runtime.InteropServices.Marshal.StringToHGlobalUni (StrSource);
		    var ptr = (char*)s.ToPointer ( );
		    CopyString (pszDest, (uint)nDstLen, ptr);
		    System.Runtime.InteropServices.Marshal.FreeHGlobal (new System.IntPtr ((void*)ptr)); 
	    }
    }

    /// <summary>
    /// Fills a native MyBorder block by byte offset from an Open XML border. The layout is: 0
    /// diagonal-down, 4 diagonal-up and 8 outline as 0 or 1; 12 an all-sides-none flag; then a
    /// format/color int pair for each side at 16/20 left, 24/28 right, 32/36 top, 40/44 bottom,
    /// 48/52 diagonal, 56/60 horizontal and 64/68 vertical. It returns 1 on success or when border
    /// is null, and -284 if any step throws. Absent attributes leave their slots as the caller set
    /// them.
    /// </summary>
    internal static unsafe int tc (
					    MyBorder* a, 
					    Xlsx xlsx, 
					    Border border)
    {
	    bool TRUE = true;
	    int nReturn = 1;
	    if (border == null) 
	    {
		    return nReturn;
	    }
	    try
	    {
		    if (border.DiagonalDown != null && border.DiagonalDown.HasValue) 
		    {
			    *(int*)a = (border.DiagonalDown.Value ? 1 : 0);
		    }
		    if (border.DiagonalUp != null && border.DiagonalUp.HasValue) 
		    {
			    *(int*)((byte*)a + 4) = (border.DiagonalUp.Value ? 1 : 0);
		    }
		    if (border.Outline != null && border.Outline.HasValue) 
		    {
			    *(int*)((byte*)a + 8) = (border.Outline.Value ? 1 : 0);
		    }
		    // Format codes are 0 solid (thin, medium, thick, double), 1 dashed, 2 dotted, 3
		    // dash-dot, 4 hair or dash-dot-dot, and 5 for None or any other style. The same
		    // mapping repeats for each side below.
		    if (border.LeftBorder != null && border.LeftBorder.Style != null && border.LeftBorder.Style.HasValue == TRUE) 
		    {
			    var borderStyle = (BorderStyleValues)border.LeftBorder.Style;
			    int* leftFormat = (int*)((byte*)a + 16);

			    switch(borderStyle) 
			    {
			    case BorderStyleValues.Thin:
			    case BorderStyleValues.Medium:
			    case BorderStyleValues.Thick:
			    case BorderStyleValues.Double:
				    *leftFormat = 0;
				    break;
			    case BorderStyleValues.Dashed:
			    case BorderStyleValues.MediumDashed:
				    *leftFormat = 1;
				    break;
			    case BorderStyleValues.Dotted:
				    *leftFormat = 2;
				    break;
			    case BorderStyleValues.Hair:
			    case BorderStyleValues.DashDotDot:
			    case BorderStyleValues.MediumDashDotDot:
				    *leftFormat = 4;
				    break;
			    case BorderStyleValues.DashDot:
			    case BorderStyleValues.MediumDashDot:
			    case BorderStyleValues.SlantDashDot:
				    *leftFormat = 3;
				    break;
			    default:
				    *leftFormat = 5;
				    break;
			    }

			    *(int*)((byte*)a + 20) = (int)(GetCellColor (xlsx, border.LeftBorder.Color));
		    }
		    if (border.RightBorder != null && border.RightBorder.Style != null && border.RightBorder.Style.HasValue == TRUE) 
		    {
			    var borderStyle = (BorderStyleValues)border.RightBorder.Style;
			    int* rightFormat = (int*)((byte*)a + 24);

			    switch(borderStyle) 
			    {
			    case BorderStyleValues.Thin:
			    case BorderStyleValues.Medium:
			    case BorderStyleValues.Thick:
			    case BorderStyleValues.Double:
				    *rightFormat = 0;
				    break;
			    case BorderStyleValues.Dashed:
			    case BorderStyleValues.MediumDashed:
				    *rightFormat = 1;
				    break;
			    case BorderStyleValues.Dotted:
				    *rightFormat = 2;
				    break;
			    case BorderStyleValues.Hair:
			    case BorderStyleValues.DashDotDot:
			    case BorderStyleValues.MediumDashDotDot:
				    *rightFormat = 4;
				    break;
			    case BorderStyleValues.DashDot:
			    case BorderStyleValues.MediumDashDot:
			    case BorderStyleValues.SlantDashDot:
				    *rightFormat = 3;
				    break;
			    default:
				    *rightFormat = 5;
				    break;
			    }

			    *(int*)((byte*)a + 28) = (int)(GetCellColor (xlsx, border.RightBorder.Color));
		    }
		    if (border.TopBorder != null && border.TopBorder.Style != null && border.TopBorder.Style.HasValue == TRUE) 
		    {
			    var borderStyle = (BorderStyleValues)border.TopBorder.Style;
			    int* topFormat = (int*)((byte*)a + 32);

			    switch(borderStyle) 
			    {
			    case BorderStyleValues.Thin:
			    case BorderStyleValues.Medium:
			    case BorderStyleValues.Thick:
			    case BorderStyleValues.Double:
				    *topFormat = 0;
				    break;
			    case BorderStyleValues.Dashed:
			    case BorderStyleValues.MediumDashed:
				    *topFormat = 1;
				    break;
			    case BorderStyleValues.Dotted:
				    *topFormat = 2;
				    break;
			    case BorderStyleValues.Hair:
			    case BorderStyleValues.DashDotDot:
			    case BorderStyleValues.MediumDashDotDot:
				    *topFormat = 4;
				    break;
			    case BorderStyleValues.DashDot:
			    case BorderStyleValues.MediumDashDot:
			    case BorderStyleValues.SlantDashDot:
				    *topFormat = 3;
				    break;
			    default:
				    *topFormat = 5;
				    break;
			    }

			    *(int*)((byte*)a + 36) = (int)(GetCellColor (xlsx, border.TopBorder.Color));
		    }
		    if (border.BottomBorder != null && border.BottomBorder.Style != null && border.BottomBorder.Style.HasValue == TRUE) 
		    {
			    var borderStyle = (BorderStyleValues)border.BottomBorder.Style;
			    int* bottomFormat = (int*)((byte*)a + 40);

			    switch(borderStyle) 
			    {
			    case BorderStyleValues.Thin:
			    case BorderStyleValues.Medium:
			    case BorderStyleValues.Thick:
			    case BorderStyleValues.Double:
				    *bottomFormat = 0;
				    break;
			    case BorderStyleValues.Dashed:
			    case BorderStyleValues.MediumDashed:
				    *bottomFormat = 1;
				    break;
			    case BorderStyleValues.Dotted:
				    *bottomFormat = 2;
				    break;
			    case BorderStyleValues.Hair:
			    case BorderStyleValues.DashDotDot:
			    case BorderStyleValues.MediumDashDotDot:
				    *bottomFormat = 4;
				    break;
			    case BorderStyleValues.DashDot:
			    case BorderStyleValues.MediumDashDot:
			    case BorderStyleValues.SlantDashDot:
				    *bottomFormat = 3;
				    break;
			    default:
				    *bottomFormat = 5;
				    break;
			    }

			    *(int*)((byte*)a + 44) = (int)(GetCellColor (xlsx, border.BottomBorder.Color));
		    }
		    if (border.DiagonalBorder != null && border.DiagonalBorder.Style != null && border.DiagonalBorder.Style.HasValue == TRUE) 
		    {
			    var borderStyle = (BorderStyleValues)border.DiagonalBorder.Style;
			    int* diagonalFormat = (int*)((byte*)a + 48);

			    switch(borderStyle) 
			    {
			    case BorderStyleValues.Thin:
			    case BorderStyleValues.Medium:
			    case BorderStyleValues.Thick:
			    case BorderStyleValues.Double:
				    *diagonalFormat = 0;
				    break;
			    case BorderStyleValues.Dashed:
			    case BorderStyleValues.MediumDashed:
				    *diagonalFormat = 1;
				    break;
			    case BorderStyleValues.Dotted:
				    *diagonalFormat = 2;
				    break;
			    case BorderStyleValues.Hair:
			    case BorderStyleValues.DashDotDot:
			    case BorderStyleValues.MediumDashDotDot:
				    *diagonalFormat = 4;
				    break;
			    case BorderStyleValues.DashDot:
			    case BorderStyleValues.MediumDashDot:
			    case BorderStyleValues.SlantDashDot:
				    *diagonalFormat = 3;
				    break;
			    default:
				    *diagonalFormat = 5;
				    break;
			    }

			    *(int*)((byte*)a + 52) = (int)(GetCellColor (xlsx, border.DiagonalBorder.Color));
		    }
		    if (border.HorizontalBorder != null && border.HorizontalBorder.Style != null && border.HorizontalBorder.Style.HasValue == TRUE) 
		    {
			    var borderStyle = (BorderStyleValues)border.HorizontalBorder.Style;
			    int* horizontalFormat = (int*)((byte*)a + 56);

			    switch(borderStyle) 
			    {
			    case BorderStyleValues.Thin:
			    case BorderStyleValues.Medium:
			    case BorderStyleValues.Thick:
			    case BorderStyleValues.Double:
				    *horizontalFormat = 0;
				    break;
			    case BorderStyleValues.Dashed:
			    case BorderStyleValues.MediumDashed:
				    *horizontalFormat = 1;
				    break;
			    case BorderStyleValues.Dotted:
				    *horizontalFormat = 2;
				    break;
			    case BorderStyleValues.Hair:
			    case BorderStyleValues.DashDotDot:
			    case BorderStyleValues.MediumDashDotDot:
				    *horizontalFormat = 4;
				    break;
			    case BorderStyleValues.DashDot:
			    case BorderStyleValues.MediumDashDot:
			    case BorderStyleValues.SlantDashDot:
				    *horizontalFormat = 3;
				    break;
			    default:
				    *horizontalFormat = 5;
				    break;
			    }

			    *(int*)((byte*)a + 60) = (int)(GetCellColor (xlsx, border.HorizontalBorder.Color));
		    }
		    if (border.VerticalBorder != null && border.VerticalBorder.Style != null && border.VerticalBorder.Style.HasValue == TRUE) 
		    {
			    var borderStyle = (BorderStyleValues)border.VerticalBorder.Style;
			    int* verticalFormat = (int*)((byte*)a + 64);

			    switch(borderStyle) 
			    {
			    case BorderStyleValues.Thin:
			    case BorderStyleValues.Medium:
			    case BorderStyleValues.Thick:
			    case BorderStyleValues.Double:
				    *verticalFormat = 0;
				    break;
			    case BorderStyleValues.Dashed:
			    case BorderStyleValues.MediumDashed:
				    *verticalFormat = 1;
				    break;
			    case BorderStyleValues.Dotted:
				    *verticalFormat = 2;
				    break;
			    case BorderStyleValues.Hair:
			    case BorderStyleValues.DashDotDot:
			    case BorderStyleValues.MediumDashDotDot:
				    *verticalFormat = 4;
				    break;
			    case BorderStyleValues.DashDot:
			    case BorderStyleValues.MediumDashDot:
			    case BorderStyleValues.SlantDashDot:
				    *verticalFormat = 3;
				    break;
			    default:
				    *verticalFormat = 5;
				    break;
			    }

			    *(int*)((byte*)a + 68) = (int)(GetCellColor (xlsx, border.VerticalBorder.Color));
		    }
		    // Offset 12 is set to 1 only when all seven format slots hold 5. It is never cleared
		    // here, and unstyled sides are judged by whatever value the caller put in their slots
		    // beforehand.
		    if (*(int*)((byte*)a + 40) == 5 && *(int*)((byte*)a + 48) == 5 && *(int*)((byte*)a + 24) == 5 && *(int*)((byte*)a + 56) == 5 && *(int*)((byte*)a + 16) == 5 && *(int*)((byte*)a + 32) == 5 && *(int*)((byte*)a + 64) == 5) 
		    {
			    *(int*)((byte*)a + 12) = 1;
		    }
	    }
	    catch(Exception) 
	    {
		    // Values already written before the exception stay in the block.
		    nReturn = -284;
	    }

	    return nReturn;
    }
}
