/*
 * Holds the properties of one table cell: borders, margins, merge state, shading, span, alignment,
 * width, text direction, measured content height and conditional-format flags. CopyTo moves them
 * into another cell field by field, reusing the destination's nested objects.
 */
using System;
using DocumentFormat.OpenXml.Wordprocessing;

namespace DocxWindows
{
	internal class DocxTableCell
	{
		public readonly DocxTableBorder borders = new DocxTableBorder();

		public readonly DocxCellMargin cellMargin = new DocxCellMargin();

		public MergedCellValues horMergedCell;

		public MergedCellValues verMergedCell;

		public bool haveShading;

		public uint shadingBackgroundColor;

		public uint shadingPatternColor;

		public bool haveShadingText;

		public uint shadingTextColor;

		public bool noWrap;

		public int gridSpan;

		public int gridSpanVal;

		public int gridSpanIndex;

		public bool isFitText;

		public TableVerticalAlignmentValues align;

		public double width;

		public TextDirectionValues textDirection;

		public double contentHeight;

		/// <summary>
		/// Not readonly and not created here, so it is null unless assigned; DocxTblPr's
		/// constructor assigns it for its own cell.
		/// </summary>
		public DocxConditionalFormatStyle cnfStyle;

		public int bHideMark;

		public bool bVerMerge;

		public bool bHorMerge;

		/// <summary>
		/// Copies the scalar fields, then borders, margins and conditional flags into des's own
		/// nested objects. Both this.cnfStyle and des.cnfStyle must be non-null, or the last call
		/// throws NullReferenceException. gridSpanVal is not among the copied fields, so des keeps
		/// its own value.
		/// </summary>
		public void CopyTo(DocxTableCell des)
		{
			des.horMergedCell = this.horMergedCell;
			des.verMergedCell = this.verMergedCell;
			des.haveShading = this.haveShading;
			des.shadingBackgroundColor = this.shadingBackgroundColor;
			des.shadingPatternColor = this.shadingPatternColor;
			des.haveShadingText = this.haveShadingText;
			des.shadingTextColor = this.shadingTextColor;
			des.noWrap = this.noWrap;
			des.gridSpan = this.gridSpan;
			des.gridSpanIndex = this.gridSpanIndex;
			des.isFitText = this.isFitText;
			des.align = this.align;
			des.width = this.width;
			des.textDirection = this.textDirection;
			des.contentHeight = this.contentHeight;
			des.bVerMerge = this.bVerMerge;
			des.bHideMark = this.bHideMark;
			des.bHorMerge = this.bHorMerge;
			this.borders.CopyTo(des.borders);
			this.cellMargin.CopyTo(des.cellMargin);
			this.cnfStyle.CopyTo(des.cnfStyle);
		}
	}
}
