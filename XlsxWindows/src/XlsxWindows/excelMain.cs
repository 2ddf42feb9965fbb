/*
 * Reads spreadsheet parts from Open XML elements into plain holder classes used to lay out and
 * render a sheet. XlsxGridInfo carries the sheet's Columns element, first Row, resolutions and
 * defaults into XlsxGrid. The XlsxGrid constructor widens the sheet bounds to fit the data,
 * writing them back into that shared info, then gives every column and row a pixel size and a
 * running offset; the query methods answer from those lists and use default sizes past the bounds.
 * Scaling multiplies every size and offset in place and is undone by dividing by the same factor,
 * so SetScaleFactor must come before ScaleGrid. MyLogFont turns a spreadsheet Font into weight,
 * italic and similar font fields, and CfRule turns one conditional formatting rule into enum
 * codes, attributes and up to two formula strings.
 */
using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;
using DocumentFormat.OpenXml;
using DocumentFormat.OpenXml.Spreadsheet;

namespace XlsxWindows
{
	/// <summary>
	/// Page size, page number, resolutions, flags, size mode and margins for one render; the class
	/// only holds the values and does no checking.
	/// </summary>
	class XlsxOptions
	{
		public double dPageWidth;
		public double dPageHeight;
		public uint uPageNumber;
		public uint  uXResolution;
		public uint  uYResolution;
		public uint uFlags;
		public RASTERIZEDOC_SIZEMODE uSizeMode;
		public double dTopMargin;
		public double dBottomMargin;
		public double dLeftMargin;
		public double dRightMargin;
	};

	/// <summary>
	/// A block of rows and columns given by first and last index; XlsxGrid treats RowLast and
	/// ColLast as the highest 1-based index it lays out.
	/// </summary>
	class MyCellBounds
	{
		public UInt32 RowFirst;
		public UInt32 RowLast;
		public UInt32 ColFirst;
		public UInt32 ColLast;

		/// <summary>
		/// Copies the four bounds from rhs into this object and returns this so calls can chain;
		/// assigning an object to itself returns at once without copying.
		/// </summary>
		public MyCellBounds op_Assign(MyCellBounds rhs)
		{
			if (this == rhs)
			{
				return this;
			}
			System.Diagnostics.Debug.WriteLine("Using the assignment operator in class MyCellBounds");
			RowFirst = rhs.RowFirst;
			RowLast = rhs.RowLast;
			ColFirst = rhs.ColFirst;
			ColLast = rhs.ColLast;

			return this;
		} 
	};

	class XlsxSheetBounds
	{
		public MyCellBounds CellsBounds;
		public MyCellBounds TotalSheetBounds;
		/// <summary>
		/// Two separate MyCellBounds objects are created, so the cell bounds and the total bounds
		/// never share one instance.
		/// </summary>
		public XlsxSheetBounds() 
		{ 
			CellsBounds = new MyCellBounds(); 
			TotalSheetBounds = new MyCellBounds(); 
		}
	};

	class MyMergedCell
	{

		public MyCellBounds MergeCellsRef;
		public byte bAllEmpty; 
		public int nRightStyleIndex ;
		public int nBottomStyleIndex;
      /// <summary>
      /// Starts as all empty, with both style indexes at -1, the same value XlsxGrid stores when a
      /// column or row names no style.
      /// </summary>
      public MyMergedCell()
		{
			bAllEmpty = 1;
			nRightStyleIndex = -1;
			nBottomStyleIndex = -1;
		}
			 
	};

	class MyCellText
	{
		public List<string> Strings ;
		public List<DocumentFormat.OpenXml.Spreadsheet.Font> Fonts ;
		/// <summary>
		/// Both lists start empty rather than null, so callers can add to them at once.
		/// </summary>
		public MyCellText() {Strings = new List<string>();  Fonts = new List<Font> ();}
	};

	class MyLogFont
    {
		/// <summary>
		/// Font size as read from the sheet, before any conversion to device units; SetMyLogFont
		/// sets 11 when the font gives none.
		/// </summary>
		public double lfUnconvertedFontSize;
		public Int32 lfWidth;
		public Int32 lfEscapement;
		public Int32 lfOrientation;
		public Int32 lfWeight;
		public byte lfItalic;      //unsigned char 
		public byte lfUnderline;
		public byte lfStrikeOut;
		public byte lfCharSet;
		public byte lfOutPrecision;
		public byte lfClipPrecision;
		public byte lfQuality;
		public byte lfPitchAndFamily;    //unsigned char
		public string lfFaceName;
       
		/// <summary>
		/// Copies all fourteen fields from right; the face name string is shared, which does no
		/// harm because strings are immutable. The method never reassigns right, so passing by ref
		/// only saves a copy of the reference.
		/// </summary>
		public void MemberwiseCopy(ref MyLogFont right)
		{	
			lfWidth =           right.lfWidth;
			lfEscapement =      right.lfEscapement;
			lfOrientation =     right.lfOrientation;
			lfWeight =          right.lfWeight;
			lfItalic =          right.lfItalic;
			lfUnderline =       right.lfUnderline;
			lfStrikeOut =       right.lfStrikeOut;
			lfCharSet =         right.lfCharSet;
			lfOutPrecision =    right.lfOutPrecision;
			lfClipPrecision =   right.lfClipPrecision;
			lfQuality =         right.lfQuality;
			lfPitchAndFamily =  right.lfPitchAndFamily;
			lfUnconvertedFontSize =            right.lfUnconvertedFontSize;
			lfFaceName =        right.lfFaceName;
		}

		/// <summary>
		/// Skips self-assignment, then copies through MemberwiseCopy; the local is needed because
		/// MemberwiseCopy takes its argument by ref.
		/// </summary>
		public MyLogFont op_Assign(MyLogFont rhs)
		{

			if (this == rhs)
			{
				return this;
			}  
			System.Diagnostics.Debug.WriteLine("Using the assignment operator in class MyLogFont");
			MyLogFont right = rhs;
			MemberwiseCopy(ref right);

			return this; 
		}

		/// <summary>
		/// Fills the fields from a spreadsheet Font, using a default for every attribute whose
		/// element or value is missing. Escapement, orientation, output precision, clip precision
		/// and quality are never set here, so they keep whatever they held before the call.
		/// </summary>
		public void SetMyLogFont(DocumentFormat.OpenXml.Spreadsheet.Font TempFont)
		{
			bool valueTrue = true;
			Int32 checkItalic;
			Int32 checkStrike;
			Int32 checkBold;

			System.Diagnostics.Debug.WriteLine("Reading font attributes");	

			// A size is taken only when the sz element and its value are both present; otherwise
			// 11 is used.
			if (TempFont.FontSize is not null && TempFont.FontSize.Val is not null && TempFont.FontSize.Val.HasValue == true)
				{
					lfUnconvertedFontSize = TempFont.FontSize.Val;
				} 
			else  //Set default
				{
					lfUnconvertedFontSize = 11;
				}
			lfWidth = 0;

			// A boolean element with no val counts as true, so a b element without val makes the
			// font bold; 700 and 400 are the bold and normal weights.
			if (TempFont.Bold is not null && (TempFont.Bold.Val is null || (TempFont.Bold.Val.HasValue == true  && TempFont.Bold.Val == valueTrue)))
				{
					checkBold = 700;
				}
			else
				{
					checkBold = 400 ;
				}
			lfWeight = checkBold;
				
			// The charset number is cast straight to a byte; 1 is used when none is given.
			if (TempFont.FontCharSet is not null && TempFont.FontCharSet.Val is not null  && TempFont.FontCharSet.Val.HasValue == true )
				{
					lfCharSet = (byte)TempFont.FontCharSet.Val;
				}
			else //Default value
				{
					lfCharSet = 1;
				}

			// Italic follows the same rule as bold: a present element with no val, or with val
			// true, gives 1.
			if (TempFont.Italic is not null && (TempFont.Italic.Val is null || (TempFont.Italic.Val.HasValue == true && TempFont.Italic.Val == valueTrue)))
			{
				checkItalic = 1;
			}
			else
			{
				checkItalic = 0;	
			}
			lfItalic = (byte)checkItalic;

		
			if (TempFont.Strike is not null && (TempFont.Strike.Val is null || (TempFont.Strike.Val.HasValue == true && TempFont.Strike.Val == valueTrue)))
			{
				checkStrike = 1;
			}
			else
			{
				checkStrike = 0;	
			}
			lfStrikeOut = (byte)checkStrike;

			
			// Any underline style other than None, and a u element with no val, sets underline to
			// 1; the particular style is not kept.
			if (TempFont.Underline is not null && (TempFont.Underline.Val is null || (TempFont.Underline.Val.HasValue == true && TempFont.Underline.Val != UnderlineValues.None)))
			{
				lfUnderline = 1;
			}
			else
			{
				lfUnderline = 0;
			}

			// The family number is stored unchanged, and 0 is used when it is missing.
			if (TempFont.FontFamilyNumbering is not null && TempFont.FontFamilyNumbering.Val is not null && TempFont.FontFamilyNumbering.Val.HasValue == true )
				{
					lfPitchAndFamily = (byte)TempFont.FontFamilyNumbering.Val;
				}
			else
				{
					lfPitchAndFamily = 0;
				}  

			// The face name is copied as written, with Calibri when none is given.
			if (TempFont.FontName is not null && TempFont.FontName.Val is not null && TempFont.FontName.Val.HasValue == true )
				{
					lfFaceName = (string)TempFont.FontName.Val.Value;
				}
			else
				{
					lfFaceName = "Calibri";
				}     
		}
	};

	/// <summary>
	/// Inputs for XlsxGrid; the grid keeps a reference to this object and writes back the widened
	/// sheetBounds and, when it is zero or less, the default row height.
	/// </summary>
	class XlsxGridInfo
	{
		/// <summary>
		/// A raw pointer copied as it stands by MemberwiseCopy, so a copy points to the same
		/// engine.
		/// </summary>
		public unsafe ltdrw.Engine* utilEngine;

		/// <summary>
		/// Readonly so the object itself is never replaced; MemberwiseCopy copies values into it
		/// instead.
		/// </summary>
		public readonly MyCellBounds sheetBounds = new MyCellBounds();
		public UInt32 uXResolution;
		public UInt32 uYResolution;
		public double defColWidth;
		public double dDefRowHeight;
		/// <summary>
		/// Nonzero when normalFont holds values; MemberwiseCopy copies the font only in that case.
		/// </summary>
		public int bNormalFontExists;
		public readonly MyLogFont normalFont = new MyLogFont();
		public int bRenderEmptySpace;
		public int bRenderHiddenCells;
		/// <summary>
		/// The sheet's Columns element, which XlsxGrid walks child by child; copies share this
		/// element rather than duplicating it.
		/// </summary>
		public Columns cols;
		/// <summary>
		/// The first Row of the sheet data; XlsxGrid reaches every other row through NextSibling
		/// from here.
		/// </summary>
		public Row firstRow;
		public unsafe _DISPATCHEXTRA* pDispatchExtra;
		
		/// <summary>
		/// Builds a copy through MemberwiseCopy, so the copy gets its own bounds and font objects
		/// but shares the pointers and elements.
		/// </summary>
		public XlsxGridInfo(ref XlsxGridInfo info)
		{
			this.MemberwiseCopy(ref info);
		}
		public XlsxGridInfo() 
		{
		}
		
        /// <summary>
        /// Scalars, pointers and element references are copied directly, so both objects share the
        /// engine, the Columns element and the rows; bounds and font are copied field by field into
        /// this object's own instances. When right has no normal font, the flag becomes zero but
        /// this object's font keeps its old values.
        /// </summary>
        public unsafe void MemberwiseCopy(ref XlsxGridInfo right)
		{
			utilEngine = right.utilEngine;
			sheetBounds.op_Assign(right.sheetBounds);
			uXResolution = right.uXResolution;
			uYResolution = right.uYResolution;
			defColWidth = right.defColWidth;
			dDefRowHeight = right.dDefRowHeight;
			bNormalFontExists = right.bNormalFontExists;
		      bRenderEmptySpace = right.bRenderEmptySpace;
			bRenderHiddenCells = right.bRenderHiddenCells;
			cols = right.cols;
			firstRow = right.firstRow;
			pDispatchExtra = right.pDispatchExtra;
			if	(bNormalFontExists != 0)  //copy only if exists
			{
				MyLogFont left = normalFont;
				
				MyLogFont right1 = right.normalFont; //to convert readonly to non-readonly
				
				// Copying is skipped when both locals refer to the same font object.
				if (left != right1)
				{ 
				  MyLogFont ut = right1;
				  left.MemberwiseCopy(ref ut);
				}
			}

			System.Diagnostics.Debug.WriteLine("in MemberwiseCopy() of class XlsxGridInfo");
		}

		/// <summary>
		/// Skips self-assignment, copies through MemberwiseCopy and returns this.
		/// </summary>
		public XlsxGridInfo op_Assign(XlsxGridInfo rhs)
		{
			if (this == rhs)
			{
				return this;
			} 
			System.Diagnostics.Debug.WriteLine("Using the assignment operator in class XlsxGridInfo");
			XlsxGridInfo right = rhs;
			this.MemberwiseCopy(ref right);

			return this;
		}
	};

	class XlsxGrid
	{
		/// <summary>
		/// One column or row: its size and its offset from the grid's left or top edge in pixels,
		/// plus 0/1 flags and a style index that is -1 when none is given.
		/// </summary>
		class GridData
		{
			public double dOffset;
			public double dDimension;
			public int bHidden;
			public int bAdjustHeight;
			public int bUseFormat;
			public int styleIndex;

			public GridData()
			{
				dOffset = 0;
				dDimension = 0;
				bUseFormat = 0;
				bAdjustHeight = 0;
				bHidden = 0;
				styleIndex = 0;
			}
		};

		/// <summary>
		/// Shared with the caller; the constructor writes the widened bounds into it, and later
		/// range checks read those bounds.
		/// </summary>
		XlsxGridInfo m_info ;   

		/// <summary>
		/// Width of one default character in pixels at 96 dpi; the constructor scales it to the
		/// device resolution. Static, so every grid uses the same base value.
		/// </summary>
		static int m_nDefaultCharWidth = 6;

		/// <summary>
		/// Entry i holds column i + 1, for columns 1 to ColLast; m_rows does the same for rows.
		/// </summary>
		List<GridData> m_cols;
		List<GridData> m_rows;

		int m_bRenderEmptySpace;
		int m_bMarginsAdded;
		int m_bInitialized;
		int m_bScaled;
		int m_bRenderHiddenCells;
		double m_dCharWidth;
		double m_dDefaultColWidth;
		double m_dDefaultRowHeight;
		double m_dTotalGridWidth;
		double m_dTotalGridHeight;
		double m_dEmptySpaceWidth;
		double m_dEmptySpaceHeight;
		/// <summary>
		/// Factor that ScaleGrid applies and UnscaleGrid divides out; m_bScaled records whether it
		/// is currently applied.
		/// </summary>
		double m_dScale;
		double m_currDpi;
		int m_nColStartIndex;
		int m_nRowStartIndex;
		int m_nTotalRowCount;
		int m_nTotalColCount;
		/// <summary>
		/// Private, so a grid can only be built from an XlsxGridInfo.
		/// </summary>
		private XlsxGrid()
		{
		}

		/// <summary>
		/// Lays out the sheet: one entry per column and row up to the sheet bounds (widened to
		/// cover every column and row the sheet defines), each with its pixel size and offset.
		/// Column widths are in characters of the default character width, row heights in points;
		/// where the sheet gives none, the defaults in info apply (8.43 characters, 15 points).
		/// Hidden columns and rows take no room unless hidden cells are rendered.
		/// </summary>
		public XlsxGrid(XlsxGridInfo info)
		{
			// m_info must be set before CalculateDefaultRowHeight, which reads it, and
			// m_dCharWidth before ColumnPixels, which divides by it.
			m_info = info;
			m_dScale = 1;
			m_currDpi = info.uXResolution;
			m_bRenderHiddenCells = info.bRenderHiddenCells;
			m_bRenderEmptySpace = info.bRenderEmptySpace;
			// Example: at 96 dpi 6 * 96 / 96 gives 6 pixels; at 144 dpi it gives 9. Truncation
			// keeps a whole pixel.
			m_dCharWidth = Math.Truncate(m_nDefaultCharWidth * info.uXResolution / 96.0);
			// The default of 15 points is written back into info, so later readers of info see it
			// too.
			if (info.dDefRowHeight <= 0)
				info.dDefRowHeight = 15;
			CalculateDefaultRowHeight();
			// Example: with a character width of 6, the default 8.43 characters comes out as 51
			// pixels.
			m_dDefaultColWidth = ColumnPixels(info.defColWidth > 0 ? info.defColWidth : 8.43);

			// The bounds grow to the highest column any Column element or cell reference names and
			// to the highest row index, so every index read below falls inside the lists.
			for (Column column = info.cols?.GetFirstChild<Column>(); column != null; column = column.NextSibling<Column>())
				info.sheetBounds.ColLast = Math.Max(info.sheetBounds.ColLast, column.Max.Value);
			for (Row row = info.firstRow; row != null; row = row.NextSibling<Row>())
			{
				info.sheetBounds.RowLast = Math.Max(info.sheetBounds.RowLast, row.RowIndex.Value);
				foreach (Cell cell in row.Elements<Cell>())
					info.sheetBounds.ColLast = Math.Max(info.sheetBounds.ColLast, Module1.GetColFromCellRef(cell.CellReference));
			}

			m_cols = new List<GridData>();
			// For each column, the first Column element whose Min..Max range holds it sets width,
			// hidden flag and style; a column no element covers keeps the default width and style
			// -1.
			for (UInt32 c = 1; c <= info.sheetBounds.ColLast; c++)
			{
				var col = new GridData { dDimension = m_dDefaultColWidth, styleIndex = -1 };
				for (Column column = info.cols?.GetFirstChild<Column>(); column != null; column = column.NextSibling<Column>())
				{
					if (c < column.Min.Value || c > column.Max.Value)
						continue;
					if (column.Width != null)
						col.dDimension = ColumnPixels(column.Width.Value);
					col.bHidden = column.Hidden != null && column.Hidden.Value ? 1 : 0;
					col.styleIndex = column.Style != null ? (int)column.Style.Value : -1;
					break;
				}
				m_cols.Add(col);
			}

			m_rows = new List<GridData>();
			for (UInt32 r = 1; r <= info.sheetBounds.RowLast; r++)
				m_rows.Add(new GridData { dDimension = m_dDefaultRowHeight, styleIndex = -1, bAdjustHeight = 1 });
			for (Row row = info.firstRow; row != null; row = row.NextSibling<Row>())
			{
				// The index is in range because RowLast was widened above to every RowIndex.
				GridData data = m_rows[(int)row.RowIndex.Value - 1];
				if (row.Height != null)
					data.dDimension = info.uYResolution * row.Height.Value / 72.0;
				// A row with a custom height is marked so that its height is not adjusted.
				data.bAdjustHeight = row.CustomHeight != null && row.CustomHeight.Value ? 0 : 1;
				data.bHidden = row.Hidden != null && row.Hidden.Value ? 1 : 0;
				data.bUseFormat = row.CustomFormat != null && row.CustomFormat.Value ? 1 : 0;
				data.styleIndex = row.StyleIndex != null ? (int)row.StyleIndex.Value : -1;
			}

			// Offsets are laid only after every size is known; the counts are cached for the
			// scaling loops.
			m_dTotalGridWidth = Lay(m_cols);
			m_dTotalGridHeight = Lay(m_rows);
			m_nTotalColCount = m_cols.Count;
			m_nTotalRowCount = m_rows.Count;
			m_bInitialized = 1;
		}

		/// <summary>
		/// The pixel width of a column of the given number of characters.
		/// </summary>
		private double ColumnPixels(double characters)
		{
			// Rounds characters to whole pixels, adding truncate(128 / width) in 1/256-character
			// units before scaling. Example with width 6 and 8.43 characters: 128 / 6 gives 21,
			// (2158.08 + 21) / 256 * 6 = 51.07, truncated to 51. With width 9 the same column
			// gives 76.
			return Math.Truncate((256 * characters + Math.Truncate(128 / m_dCharWidth)) / 256 * m_dCharWidth);
		}

		/// <summary>
		/// Gives each entry its offset, hidden ones no room, and returns the total.
		/// </summary>
		private double Lay(List<GridData> entries)
		{
			// Hidden entries get size 0 unless hidden cells are rendered, then offsets add up in
			// order. Example: sizes 51, hidden, 64 give offsets 0, 51, 51 and a total of 115.
			double offset = 0;
			foreach (GridData entry in entries)
			{
				if (entry.bHidden != 0 && m_bRenderHiddenCells == 0)
					entry.dDimension = 0;
				entry.dOffset = offset;
				offset += entry.dDimension;
			}
			return offset;
		}

		private int CalculateDefaultRowHeight()
		{
			XlsxGridInfo info = m_info;
			// Converts the default height from points to pixels: 15 points at 96 dpi gives 20
			// pixels.
			m_dDefaultRowHeight = (info.uYResolution * info.dDefRowHeight) / 72.0;
			return 1;
		}

		/// <summary>
		/// Column 0 and columns past ColLast are reported as hidden (1).
		/// </summary>
		public int IsColumnHidden(UInt32 nColIndex)
		{
			if (nColIndex > 0 && nColIndex <= m_info.sheetBounds.ColLast)
			{
				return m_cols[(int)nColIndex - 1].bHidden;
			}
			return 1;
		}

		/// <summary>
		/// Reads the XML instead of the laid-out list, so it works without a grid: returns 1 when
		/// any Column range containing the index has Hidden true, and 0 otherwise, including when
		/// there is no Columns element.
		/// </summary>
		static public Int32 IsColumnHidden(MyWorksheet mySheet, UInt32 uColIndex)
		{
			bool bSingleton = true;
			Columns columns;
			Column column;

			columns = mySheet.worksheet.GetFirstChild<Columns>();
			column = null;
			if (columns is not null)
			{
				column = columns.GetFirstChild<Column>();
			}
			if (column is null)
				return 0;
			do
			{
				if ((uColIndex >= column.Min && uColIndex <= column.Max) && (column.Hidden is not null && column.Hidden == bSingleton))
					return 1;//Hidden
				     
				column = (Column)column.NextSibling();
			} while (column is not null);

			return 0;
		}

	    public int AdjustRowHeight(UInt32 row)
		{
			// The subtraction is unsigned, so row 0 wraps to UInt32.MaxValue and fails the test;
			// row 0 and rows past RowLast both return 0.
			if (row - 1 >= m_info.sheetBounds.RowLast)
			{
				return 0;
			}
			return m_rows[(int)row - 1].bAdjustHeight;
		}

		public int GetRowStyleIndex(UInt32 row)
		{
			// Same unsigned check; -1 means no style, both out of range and when the row names
			// none.
			if (row - 1 >= m_info.sheetBounds.RowLast)
			{
				return -1;
			}
			return m_rows[(int)row - 1].styleIndex;
		}

		public int UseRowFormat(UInt32 row)
		{
			if (row - 1 >= m_info.sheetBounds.RowLast)
			{
				return 0;
			}
			return m_rows[(int)row - 1].bUseFormat;
		}

		public double GetColWidth(UInt32 nColIndex)
		{
			if (nColIndex < 1)
			{
				return 0.0;
			}
			UInt32 uTemp = m_info.sheetBounds.ColLast;
			if (nColIndex <= uTemp)
			{
				return m_cols[(int)nColIndex - 1].dDimension;
			}
			return m_dDefaultColWidth;
		}

		/// <summary>
		/// Height of rows start to end inclusive, found as end's offset minus start's offset plus
		/// end's height. Example: start offset 20, end offset 40, end height 30 gives 50. Returns 0
		/// when start is after end or end is past RowLast.
		/// </summary>
		public double GetHeightFromTo(UInt32 nStartRowIndex, UInt32 nEndRowIndex)
		{
			if (nStartRowIndex > nEndRowIndex || nEndRowIndex > m_info.sheetBounds.RowLast)
			{
				return 0.0;
			}
			if (nStartRowIndex == nEndRowIndex)
			{
				return m_rows[(int)nStartRowIndex - 1].dDimension;
			} 
			UInt32 rows = nEndRowIndex - 1;
			double dOffset = m_rows[(int)rows].dOffset - m_rows[(int)nStartRowIndex - 1].dOffset;
			return m_rows[(int)rows].dDimension + dOffset ;
		}

		public double GetRowHeight(UInt32 nRowIndex)
		{
			if (nRowIndex < 1)
			{
				return 0.0;
			}
			if (nRowIndex <= m_info.sheetBounds.RowLast)
			{
				return m_rows[(int)nRowIndex - 1].dDimension;
			}
			return m_dDefaultRowHeight;
		}

		public void GetSheetDimensions(ref double dSheetHeight, ref double dSheetWidth)
		{
			dSheetHeight = m_dTotalGridHeight;
			dSheetWidth = m_dTotalGridWidth;
		}

		/// <summary>
		/// Width of columns start to end inclusive from offsets. When end is past ColLast it
		/// returns the total width minus start's offset, adding nothing for the extra columns;
		/// example: total 150, start offset 51 gives 99.
		/// </summary>
		public double GetWidthFromTo(UInt32 nStartColIndex, UInt32 nEndColIndex)
		{
			if (nStartColIndex > nEndColIndex)
			{
				return 0.0;
			}
			UInt32 uTemp2 = m_info.sheetBounds.ColLast;
			if (nStartColIndex > uTemp2)
			{
				return 0.0;
			}
			if (nStartColIndex == nEndColIndex)
			{
				return m_cols[(int)nStartColIndex - 1].dDimension;
			}
			if (nEndColIndex > uTemp2)
			{
				double rows = m_cols[(int)nStartColIndex - 1].dOffset;
				return m_dTotalGridWidth - rows;
			}
			uTemp2 = nEndColIndex - 1;
			double cols = m_cols[(int)uTemp2].dOffset - m_cols[(int)nStartColIndex - 1].dOffset;
			return m_cols[(int)uTemp2].dDimension + cols;
		}

		public double GetXOffset(UInt32 nColIndex)
		{
			if (nColIndex < 1)
			{
				return 0.0;
			}
			UInt32 uTemp = m_info.sheetBounds.ColLast;
			if (nColIndex <= uTemp)
			{
				return m_cols[(int)nColIndex - 1].dOffset;
			}
			// Past the bounds, columns go on at the default width: with ColLast 3, total 150 and
			// default 51, column 4 starts at 150 and column 5 at 201.
			return (double)(m_dDefaultColWidth * (nColIndex - uTemp - 1)) + m_dTotalGridWidth;
		}

		public double GetYOffset(UInt32 nRowIndex)
		{
			if (nRowIndex < 1)
			{
				return 0.0;
			}
			UInt32 uTemp = m_info.sheetBounds.RowLast;
			if (nRowIndex <= uTemp)
			{
				return m_rows[(int)nRowIndex - 1].dOffset;
			}
			// Rows past RowLast go on at the default height in the same way as columns.
			return (double)(m_dDefaultRowHeight * (nRowIndex - uTemp - 1)) + m_dTotalGridHeight;
		}

		/// <summary>
		/// The caller must pass two writable doubles; both pointers are written without a check.
		/// </summary>
		public unsafe void GetXYOffsets(UInt32 nRowIndex, UInt32 nColIndex, double* dXOffset, double* dYOffset)
		{
			*dXOffset = GetXOffset(nColIndex);
			*dYOffset = GetYOffset(nRowIndex);
		}

		public int IsInitialized()
		{
			return m_bInitialized;
		}

		public int IsRowHidden(UInt32 nRowIndex)
		{
			if (nRowIndex > 0 && nRowIndex <= m_info.sheetBounds.RowLast)
			{
				return m_rows[(int)nRowIndex - 1].bHidden;
			}
			return 1;
		}

		/// <summary>
		/// Multiplies every size, offset and total by m_dScale once; a second call does nothing. A
		/// factor within 0.00001 of 1 is skipped without setting m_bScaled, so UnscaleGrid then
		/// does nothing either. Example: scale 1.5 turns a 51-pixel column into 76.5.
		/// </summary>
		public void ScaleGrid()
		{
			if (m_bScaled != 0)
			{
				return;
			}
			double dScale = m_dScale;
			if (dScale == 1 || Math.Abs(dScale - 1) < 0.00001)
			{
				return;
			}
			for (int i = 0; i < m_nTotalColCount; i++)
			{
				ref double colDioDmension = ref m_cols[i].dDimension;
				colDioDmension = m_dScale * colDioDmension;
				ref double colDioOffset = ref m_cols[i].dOffset;
				colDioOffset = m_dScale * colDioOffset;
			}
			for (int j = 0; j < m_nTotalRowCount; j++)
			{
				ref double rowDioDimension = ref m_rows[j].dDimension;
				rowDioDimension = m_dScale * rowDioDimension;
				ref double rowDioOffset = ref m_rows[j].dOffset;
				rowDioOffset = m_dScale * rowDioOffset;
			}
			double dScale1 = m_dScale;
			m_dTotalGridHeight *= dScale1;
			m_dTotalGridWidth *= dScale1;
			m_bScaled = 1;
			return;
		}

		/// <summary>
		/// Unscales with the old factor first, because UnscaleGrid divides by m_dScale; setting the
		/// new factor first would divide by the wrong number. The new factor is not applied until
		/// ScaleGrid is called.
		/// </summary>
		public void SetScaleFactor(double dScale)
		{
			UnscaleGrid();
			m_dScale = dScale;
		}

		/// <summary>
		/// Reverses ScaleGrid by dividing by the same m_dScale; it does nothing when no scaling is
		/// applied.
		/// </summary>
		public void UnscaleGrid()
		{
			if (m_bScaled == 0)
			{
				return;
			}
			for (int i = 0; i < m_nTotalColCount; i++)
			{
				ref double colDioDmension = ref m_cols[i].dDimension;
				colDioDmension = colDioDmension / m_dScale;
				ref double colDioOffset = ref m_cols[i].dOffset;
				colDioOffset = colDioOffset / m_dScale;
			}
			for (int j = 0; j < m_nTotalRowCount; j++)
			{
				ref double rowDioDimension = ref m_rows[j].dDimension;
				rowDioDimension = rowDioDimension / m_dScale;
				ref double rowDioOffset = ref m_rows[j].dOffset;
				rowDioOffset = rowDioOffset / m_dScale;
			}
			double dScale = m_dScale;
			m_dTotalGridHeight /= dScale;
			m_dTotalGridWidth /= dScale;
			m_bScaled = 0;
		}

		/// <summary>
		/// Sets one row's height and shifts every later row and the total by the difference.
		/// Example: row 3 going from 20 to 35 moves rows 4 onward down by 15. Row 0 and rows past
		/// RowLast are ignored through the unsigned check.
		/// </summary>
		public void UpdateRows(UInt32 rowIndex, double newHeight)
		{
			if (rowIndex - 1 >= m_info.sheetBounds.RowLast)
			{
				return;
			}
			UInt32 row = rowIndex - 1;
			double dDifference = newHeight - m_rows[(int)row].dDimension;
			m_rows[(int)row].dDimension = newHeight;
			for (row = row + 1; row < m_info.sheetBounds.RowLast; row = row + 1)
			{
				ref double dOffset = ref m_rows[(int)row].dOffset;
				dOffset = dOffset + dDifference;
			}
			m_dTotalGridHeight = m_dTotalGridHeight + dDifference;
		}

		/// <summary>
		/// Only grows the totals to cover the given right and bottom edges, and never shrinks them.
		/// </summary>
		public void UpdateSheetDimensions(double dRight, double dBottom)
		{
			if (m_dTotalGridWidth < dRight)
			{
				m_dTotalGridWidth = dRight;
			}
			if (m_dTotalGridHeight < dBottom)
			{
				m_dTotalGridHeight = dBottom;
			}
		}

		public int GetColCount()
		{
			return m_nTotalColCount;
		}

		public int GetRowCount()
		{
			return m_nTotalRowCount;
		}

		public double GetDefaultRowHeight()
		{
			return m_dDefaultRowHeight;
		}

		public double GetDefaultColWidth()
		{
			return m_dDefaultColWidth;
		}

		public double GetGridWidth()
		{
			return m_dTotalGridWidth;
		}
	}

	class TableInfo
	{ 
		public String tableName;
		public String sheetName;
		public String[] columnNames;
		public String cellRange;
	};

	class MyRectD
	{
		public double x;
		public double y;
		public double width;
		public double height;
	}

	/// <summary>
	/// One conditional formatting rule reduced to enum codes, flags and formula strings by Parse.
	/// </summary>
	class CfRule
	{
		public int m_priority;
		public int m_stopIfTrue;
		public int m_dxfId;
		public _CfRuleType m_type;
		public string m_text;
		public _CfOperator m_operator;
		public _CfTimePeriod m_timePeriod;
		public int m_stdDev;
		public int m_isAboveAverage;
		public int m_isEqualAverage;
		public UInt32 m_rank;
		public int m_isBottom;
		public int m_isPercent;
		public String m_formula;
		public String m_formula2; //used only for operator values "between" and "notBetween"
		
		public CfRule()	
		{
			// The largest int, the same value Parse uses when the rule has no priority.
			m_priority = int.MaxValue;
			m_dxfId = -1;
			m_stopIfTrue = 0;
            m_type = _CfRuleType.CF_RULE_NONE;
			m_text = null;
            m_operator = _CfOperator.CF_OPERATOR_NONE;
            m_timePeriod = _CfTimePeriod.CF_TIME_PERIOD_NONE;
			m_stdDev = 0;
			m_isEqualAverage = 0;
			m_isAboveAverage = 0;
			// UInt32.MaxValue marks a missing rank, here and in Parse.
			m_rank = UInt32.MaxValue;
			m_isPercent = 0;
			m_isBottom = 0;
			m_formula = null;
			m_formula2 = null;	
		}

		/// <summary>
		/// Returns 1 on success, -13 for a null rule and -284 when an exception is caught, keeping
		/// any fields already set. Type, operator, time period, text and formulas are only written
		/// when present, so a CfRule reused for a second rule keeps earlier values; a fresh one
		/// keeps the constructor's defaults.
		/// </summary>
		public int Parse(ConditionalFormattingRule cfRule)
		{    

			bool bCheckAttr = true;	 
			
			if (cfRule is null)
				return -13;

			try
			{
				if (cfRule.Priority is not null && cfRule.Priority.HasValue == bCheckAttr)
				{
					m_priority = (Int32)cfRule.Priority;
				}
				else m_priority = Int32.MaxValue;

	            System.Diagnostics.Debug.WriteLine("");
				System.Diagnostics.Debug.WriteLine("In CfRule.Parse");
				System.Diagnostics.Debug.WriteLine("m_priority:" + m_priority);

				if (cfRule.StopIfTrue is not null && cfRule.StopIfTrue.HasValue == bCheckAttr)
				{
					if (cfRule.StopIfTrue== bCheckAttr)
						m_stopIfTrue = 1;
					else 
						m_stopIfTrue = 0;
				}
				else m_stopIfTrue = 0;
				System.Diagnostics.Debug.WriteLine("m_stopIfTrue:" + m_stopIfTrue);
				
				if (cfRule.FormatId is not null && cfRule.FormatId.HasValue == bCheckAttr)
				{
					m_dxfId = (Int32)cfRule.FormatId.Value;
				}
				else m_dxfId = -1;
                System.Diagnostics.Debug.WriteLine("m_dxfId:" + m_dxfId);

				// Maps the type string to its enum; an unknown string leaves m_type unchanged, and
				// then the switch below reads no extra attributes.
				if (cfRule.Type is not null && cfRule.Type.HasValue == bCheckAttr && !(String.IsNullOrEmpty(cfRule.Type.InnerText)))
					{
						String str1 = cfRule.Type.InnerText;
						if (str1 == "aboveAverage")
						{
							m_type = _CfRuleType.CF_RULE_ABOVE_AVERAGE;
						}
						else if (str1 == "beginsWith")
						{
							m_type = _CfRuleType.CF_RULE_BEGINS_WITH;
						}
						else if (str1 == "cellIs")
						{
							m_type = _CfRuleType.CF_RULE_CELL_IS;
						}
						else if (str1 == "colorScale")
						{
							m_type = _CfRuleType.CF_RULE_COLOR_SCALE;
						}
						else if (str1 == "containsBlanks")
						{
							m_type =_CfRuleType.CF_RULE_CONTAINS_BLANKS;
						}
						else if (str1 == "containsErrors")
						{
							m_type = _CfRuleType.CF_RULE_CONTAINS_ERRORS;
						}
						else if (str1 == "containsText")
						{
							m_type = _CfRuleType.CF_RULE_CONTAINS_TEXT;
						}
						else if (str1 == "dataBar")
						{
							m_type = _CfRuleType.CF_RULE_DATA_BAR;
						}
						else if (str1 == "duplicateValues")
						{
							m_type = _CfRuleType.CF_RULE_DUPLICATED_VALUES;
						}
						else if (str1 == "endsWith")
						{
							m_type = _CfRuleType.CF_RULE_ENDS_WITH;
						}
						else if (str1 == "expression")
						{
							m_type = _CfRuleType.CF_RULE_EXPRESSION;
						}
						else if (str1 == "iconSet")
						{
							m_type = _CfRuleType.CF_RULE_ICON_SET;
						}
						else if (str1 == "notContainsBlanks")
						{
							m_type = _CfRuleType.CF_RULE_NOT_CONTAINS_BLANKS;
						}
						else if (str1 == "notContainsErrors")
						{
							m_type = _CfRuleType.CF_RULE_NOT_CONTAINS_ERRORS;
						}
						else if (str1 == "notContainsText")
						{
							m_type = _CfRuleType.CF_RULE_NOT_CONTAINS_TEXT;
						}
						else if (str1 == "timePeriod")
						{
							m_type = _CfRuleType.CF_RULE_TIME_PERIOD;
						}
						else if (str1 == "top10")
						{
							m_type = _CfRuleType.CF_RULE_TOP10;
						}
						else if (str1 == "uniqueValues")
						{
							m_type = _CfRuleType.CF_RULE_UNIQUE_VALUES;
						}
					}
				System.Diagnostics.Debug.WriteLine("m_type:" + m_type);

				//read additional attributes depending on type
				switch (m_type)
				{ 
					case _CfRuleType.CF_RULE_ABOVE_AVERAGE:
						if (cfRule.StdDev is not null && cfRule.StdDev.HasValue == bCheckAttr)
						{
							m_stdDev = (Int32)cfRule.StdDev;
						}
						else m_stdDev = 0;

						if (cfRule.AboveAverage is not null && cfRule.AboveAverage.HasValue == bCheckAttr)
						{
							if (cfRule.AboveAverage== bCheckAttr)
							    m_isAboveAverage = 1;
							else 
								m_isAboveAverage = 0;
						}
						else m_isAboveAverage = 0;
		
						if (cfRule.EqualAverage is not null && cfRule.EqualAverage.HasValue == bCheckAttr)
						{
							if (cfRule.EqualAverage== bCheckAttr)
							    m_isEqualAverage = 1;
							else 
								m_isEqualAverage = 0;
						}
						else m_isEqualAverage = 0;
						break;
					case _CfRuleType.CF_RULE_BEGINS_WITH:
						break;
					case _CfRuleType.CF_RULE_CELL_IS:
						// Maps the operator string; an unknown or missing operator leaves
						// m_operator as it was.
						if (cfRule.Operator is not null  && cfRule.Operator.HasValue == bCheckAttr && !(String.IsNullOrEmpty(cfRule.Operator.InnerText)))
							{
								String str1 = cfRule.Operator.InnerText;
								if (str1 == "beginsWith")
								{
								m_operator =  _CfOperator.CF_OPERATOR_BEGINS_WITH;
								}
								else if (str1 == "between")
								{
				                  m_operator =  _CfOperator.CF_OPERATOR_BETWEEN ;
								}
								else if (str1 == "containsText")
								{
								 	m_operator =  _CfOperator.CF_OPERATOR_CONTAINS_TEXT ;
								
								}
								else if (str1 == "endsWith")
								{  
					               m_operator =  _CfOperator.CF_OPERATOR_ENDS_WITH ;
								}
								else if (str1 == "equal")
				                {
						          m_operator =  _CfOperator.CF_OPERATOR_EQUAL ;
								}
								else if (str1 == "greaterThan")
								{
								m_operator = _CfOperator.CF_OPERATOR_GREATER_THAN ;
								}
								else if (str1 == "greaterThanOrEqual")
								{
								m_operator = _CfOperator.CF_OPERATOR_GREATER_THAN_OR_EQUAL;
								}	
 								else if (str1 == "lessThan")
							    {
								m_operator = _CfOperator.CF_OPERATOR_LESS_THAN;
								}
								else if (str1 == "lessThanOrEqual")
								{
								m_operator = _CfOperator.CF_OPERATOR_LESS_THAN_OR_EQUAL;
								}
								else if (str1 == "notBetween")
								{
								m_operator = _CfOperator.CF_OPERATOR_NOT_BETWEEN;
								}
								else if (str1 == "notContains")
								{
								m_operator =_CfOperator.CF_OPERATOR_NOT_CONTAINS;
								}
								else if (str1 == "notEqual")
								{
								m_operator = _CfOperator.CF_OPERATOR_NOT_EQUAL;
								}
								else //should not happen; nothing to do 
								{
								}
							}
						break;
					case _CfRuleType.CF_RULE_COLOR_SCALE:
						break;
					case _CfRuleType.CF_RULE_CONTAINS_BLANKS:
						break;
					case _CfRuleType.CF_RULE_CONTAINS_ERRORS:
						break;
					case _CfRuleType.CF_RULE_CONTAINS_TEXT:
					case _CfRuleType.CF_RULE_NOT_CONTAINS_TEXT :
						// String.Clone returns the same instance, so this stores the attribute's
						// text itself.
						if (cfRule.Text is not null && cfRule.Text.HasValue == bCheckAttr && !(String.IsNullOrEmpty(cfRule.Text.InnerText)))
						{
							m_text = (String)cfRule.Text.InnerText.Clone();
						}
						else //should not happen; nothing to do
						{
						}
						break;
					case _CfRuleType.CF_RULE_DATA_BAR:
						break;
					case _CfRuleType.CF_RULE_DUPLICATED_VALUES:
						break;
					case _CfRuleType.CF_RULE_ENDS_WITH:
						break;
					case _CfRuleType.CF_RULE_EXPRESSION:
						break;
					case _CfRuleType.CF_RULE_ICON_SET:
						break;
					case _CfRuleType.CF_RULE_NOT_CONTAINS_BLANKS :
						break;
					case _CfRuleType.CF_RULE_NOT_CONTAINS_ERRORS:
						break;
					case _CfRuleType.CF_RULE_TIME_PERIOD:
						// Maps the period name to its enum; an unknown name leaves m_timePeriod as
						// it was.
						if (cfRule.TimePeriod is not null  && cfRule.TimePeriod.HasValue == bCheckAttr && !(String.IsNullOrEmpty(cfRule.TimePeriod.InnerText)))
						{
							String str1 = cfRule.TimePeriod.InnerText;
							if (str1 == "last7Days")
							{
								m_timePeriod = _CfTimePeriod.CF_TIME_PERIOD_LAST7DAYS;
							}
							else if (str1 == "lastMonth")
							{
								m_timePeriod = _CfTimePeriod.CF_TIME_PERIOD_LASTMONTH;
							}
							else if (str1 == "lastWeek")
							{
								m_timePeriod = _CfTimePeriod.CF_TIME_PERIOD_LASTWEEK;
							}
							else if (str1 == "nextMonth")
							{
								m_timePeriod = _CfTimePeriod.CF_TIME_PERIOD_NEXTMONTH;
							}
							else if (str1 == "nextWeek")
							{
								m_timePeriod = _CfTimePeriod.CF_TIME_PERIOD_NEXTWEEK;
							}
							else if (str1 == "thisMonth")
							{
								m_timePeriod =_CfTimePeriod.CF_TIME_PERIOD_THISMONTH ;
							}
							else if (str1 == "thisWeek")
							{
								m_timePeriod = _CfTimePeriod.CF_TIME_PERIOD_THISWEEK;
							}
							else if (str1 == "today")
							{
								m_timePeriod =  _CfTimePeriod.CF_TIME_PERIOD_TODAY;
							}
							else if (str1 == "tomorrow")
							{
								m_timePeriod = _CfTimePeriod.CF_TIME_PERIOD_TOMORROW;
							}
							else if (str1 == "yesterday")
							{
								m_timePeriod = _CfTimePeriod.CF_TIME_PERIOD_YESTERDAY;
							}
							else //should not happen
							{
							}
						}
						break;
					case _CfRuleType.CF_RULE_TOP10:
						// A missing rank falls back to UInt32.MaxValue; bottom and percent default
						// to 0.
						if (cfRule.Rank is not null && cfRule.Rank.HasValue == bCheckAttr)
						{
							m_rank = (UInt32)cfRule.Rank;
						}
						else m_rank = UInt32.MaxValue;
						if (cfRule.Bottom is not null && cfRule.Bottom.HasValue == bCheckAttr)
						{
							if (cfRule.Bottom== bCheckAttr)
							    m_isBottom = 1;
							else 
								m_isBottom = 0;
						}
						else m_isBottom = 0;
						
						if (cfRule.Percent is not null && cfRule.Percent.HasValue == bCheckAttr)
						{
							if (cfRule.Percent== bCheckAttr)
							    m_isPercent = 1;
							else 
								m_isPercent = 0;
						}
						else m_isPercent = 0;
						break;
					case _CfRuleType.CF_RULE_UNIQUE_VALUES:
						break;
				}

				//read formulae, may be up to two depending on type
				Formula formula;

				// Only the first Formula child is read here; an empty formula is treated as absent
				// and leaves m_formula as it was.
				formula = cfRule.GetFirstChild<Formula>();
				if (formula is not null && !(String.IsNullOrEmpty(formula.Text)))
				{
					m_formula = (String)formula.Text.Clone();
				}
				// '""' denotes an empty string
				if(m_formula == "\"\""){ m_formula = ""; }

				if (formula is not null)
				{
					// A second formula is read only for cellIs rules with between or notBetween;
					// for every other rule a second Formula element is ignored.
					if (m_type == _CfRuleType.CF_RULE_CELL_IS)
					{
						switch (m_operator)
						{
							case _CfOperator.CF_OPERATOR_BETWEEN:
							case _CfOperator.CF_OPERATOR_NOT_BETWEEN:
								formula = formula.NextSibling<Formula>(); //there should be two formulae
								if (formula is not null && !(String.IsNullOrEmpty(formula.Text)))
								{
									m_formula2 = (String)formula.Text.Clone();
								}
								// '""' denotes an empty string
								if(m_formula2 == "\"\""){ m_formula2 = ""; }

								break;
							default:
								break;
						}
					}
				}

				System.Diagnostics.Debug.WriteLine("m_formula:" + m_formula);
				System.Diagnostics.Debug.WriteLine("m_formula2:" + m_formula2);
			}    //try 

	       catch (Exception e)
	         {
		      // The message is logged and Parse returns -284 instead of passing the exception to
		      // the caller.
		      System.Diagnostics.Debug.WriteLine("Error 2001; parse error: exception caught;  code: " + (-284));
		          System.Diagnostics.Debug.WriteLine(e.Message);	
		        return -284;
		      }

            System.Diagnostics.Debug.WriteLine("Done CfRule.Parse");

			return 1;
		}
	}	   
    
	
	
}
