/*
 * Holds table-level layout: the grid column widths, indent and width, band sizes, borders, look,
 * default cell margins, a template row and cell, floating-table placement and text-box context.
 * CopyTo carries only the layout part across, copying nested values into the destination's own
 * objects and sharing the style-part list by reference.
 */
using System;
using DocumentFormat.OpenXml.Wordprocessing;

namespace DocxWindows
{
	/// <summary>
	/// Cell margins on four sides; CopyTo copies all four by value.
	/// </summary>
	internal class DocxCellMargin
	{
		public double left;

		public double right;

		public double top;

		public double bottom;

		public void CopyTo(DocxCellMargin des)
		{
			des.top = this.top;
			des.left = this.left;
			des.right = this.right;
			des.bottom = this.bottom;
		}
	}

	internal class DocxRowHeightValue
	{
		public double value;

		public HeightRuleValues rule;

		/// <summary>
		/// Copies the height value and its rule by value.
		/// </summary>
		public void CopyTo(DocxRowHeightValue des)
		{
			des.value = this.value;
			des.rule = this.rule;
		}
	}

	internal class DocxTableRow
	{
		public bool isCantSplit;

		public double widthBefore;

		public double widthAfter;

		public double cellSpacing;

		public TableRowAlignmentValues align;

		public bool isHidden;

		public double gridBefore;

		public double gridAfter;

		public readonly DocxRowHeightValue height = new DocxRowHeightValue();

		public DocxConditionalFormatStyle cnfStyle;

		public int bTableHeader;

		/// <summary>
		/// Copies the scalar row fields and the height into des's own height object, then the
		/// conditional flags; des.cnfStyle must be non-null, which DocxTblPr's constructor ensures
		/// for its own row.
		/// </summary>
		public void CopyTo(DocxTableRow des)
		{
			des.isCantSplit = this.isCantSplit;
			this.height.CopyTo(des.height);
			des.widthBefore = this.widthBefore;
			des.widthAfter = this.widthAfter;
			des.cellSpacing = this.cellSpacing;
			des.align = this.align;
			des.isHidden = this.isHidden;
			des.gridBefore = this.gridBefore;
			des.gridAfter = this.gridAfter;
			this.cnfStyle.CopyTo(des.cnfStyle);
			des.bTableHeader = this.bTableHeader;
		}
	}

	internal class DocxTblPr
	{
		/// <summary>
		/// Fixed length of 150 set in the constructor; gridColumnCount is a separate count of the
		/// slots in use.
		/// </summary>
		public double[] gridColumn;

		public int gridColumnCount;

		public int cellCount;

		public double tableIndent;

		public double tableWidth;

		public int bPrefTableWidth;

		public int rowBandSize;

		public int colBandSize;

		public DocxTableStylePropertitesList tblStylePr;

		public readonly DocxTableRow row = new DocxTableRow();

		public readonly DocxTableCell cell = new DocxTableCell();

		public readonly DocxTableBorder tableBorder = new DocxTableBorder();

		public readonly DocxTableLook tableLook = new DocxTableLook();

		public readonly DocxCellMargin defCellMargin = new DocxCellMargin();

		public TableLayoutValues tableLayout;

		public string tblSyleID;

		public string tableJustification;

		public int bInTextBox;

		public double textboxWidth;

		public double textboxStartXPos;

		public int floatTable;

		public string verticalAnchor;

		public string horizontalAnchor;

		public double tblpX;

		public double tblpY;

		public string tblYAlighmnet;

		public string tblXAlighmnet;

		public double bottomFromText;

		public double leftFromText;

		public double rightFromText;

		public double topFromText;

		public int percentTableWidth;

		public int bBidivisual;

		/// <summary>
		/// Allocates the 150-slot grid and gives the template row and cell their conditional-flag
		/// objects, which their CopyTo methods need in both source and destination. The three
		/// string settings start as "none", "text" and "text" rather than null.
		/// </summary>
		public DocxTblPr()
		{
			this.gridColumn = new double[150];
			this.cell.cnfStyle = new DocxConditionalFormatStyle();
			this.row.cnfStyle = new DocxConditionalFormatStyle();
			this.tableJustification = "none";
			this.verticalAnchor = "text";
			this.horizontalAnchor = "text";
		}

		/// <summary>
		/// des must be non-null with a gridColumn array at least as long as this one; two instances
		/// built by the constructor both have 150 slots.
		/// </summary>
		public void CopyTo(DocxTblPr des)
		{
			int i = 0;
			// Copies every slot, not just gridColumnCount of them: with gridColumnCount 3 all 150
			// values still carry over, including those past index 2.
			while (i < this.gridColumn.Length)
			{
				des.gridColumn[i] = this.gridColumn[i];
				i++;
			}
			des.gridColumnCount = this.gridColumnCount;
			des.cellCount = this.cellCount;
			des.tableIndent = this.tableIndent;
			des.tableWidth = this.tableWidth;
			des.colBandSize = this.colBandSize;
			des.rowBandSize = this.rowBandSize;
			// The list is shared by reference, not copied, so both tables point at the same
			// style-part list.
			des.tblStylePr = this.tblStylePr;
			this.tableBorder.CopyTo(des.tableBorder);
			this.tableLook.CopyTo(des.tableLook);
			this.defCellMargin.CopyTo(des.defCellMargin);
			this.row.CopyTo(des.row);
			this.cell.CopyTo(des.cell);
			// Fields not set above (bPrefTableWidth, tblSyleID, tableJustification, the text-box,
			// floating, anchor and distance fields, percentTableWidth and bBidivisual) keep des's
			// own values.
			des.tableLayout = this.tableLayout;
		}
	}
}
