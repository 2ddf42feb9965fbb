/*
 * Holds the resolved properties of one paragraph: alignment, spacing, indentation, frame, tabs,
 * borders, shading, numbering indentation and the chain of style ids behind it.
 */
using DocumentFormat.OpenXml.Wordprocessing;

namespace DocxWindows
{
	internal class DocxPrgPr
	{
		public JustificationValues justification;

		public VerticalTextAlignmentValues textAlignment;

		public bool textDirection;

		public bool contextualSpacing;

		public int prgStylesCount;

		public int prgStyleMax;

		/// <summary>
		/// Not allocated here, so it is null until assigned; prgStylesCount and prgStyleMax are
		/// plain ints beside it that no code shown keeps in step with its length.
		/// </summary>
		public string[] prgStylesId;

		public string pStyle;

		public DocxConditionalFormatStyle cnfStyle;

		public bool windowControl;

		public JustificationValues defaultJustification;

		public bool hasSpacingAfter;

		public int hasAutoSpacingAfter;

		public int hasAutoSpacingBefore;

		public int numberingIndentationSet;

		public int nStyleILvl;

		public int nStyleNumID;

		public int bParseNumbering;

		public int divID;

		/// <summary>
		/// The seven readonly sub-objects are created with the instance, so a paragraph record
		/// never has a null indentation, spacing, frame, tabs, borders, shading or numbering
		/// indentation.
		/// </summary>
		public readonly DocxPrIndentation indentation = new DocxPrIndentation();

		public readonly DocxPrSpacing spacing = new DocxPrSpacing();

		public readonly DocxPrFrameProp frameProp = new DocxPrFrameProp();

		public readonly DocxPrTabs tabs = new DocxPrTabs();

		public readonly DocxPrBorders prgBorders = new DocxPrBorders();

		public readonly DocxShading shading = new DocxShading();

		public readonly DocxNumberingPrIndentation NumberingIndentation = new DocxNumberingPrIndentation();
	}
}
