/*
 * Bundles the layout cursor for one pass over a page: current and starting positions, page logical
 * size, header, footer and footnote heights, table and cell anchors, and a nested column state.
 */
namespace DocxWindows
{
	internal class DocxControls
	{
		/// <summary>
		/// Created with the instance and readonly, so the column state is never swapped out, only
		/// changed field by field.
		/// </summary>
		public readonly DocxColumnControls columnControls = new DocxColumnControls();

		public int isFirstLine;

		public double xPos;

		public double yPos;

		public double xPrgPos;

		public double xFramePos;

		public double yFramePos;

		public double yStartPos;

		public double paragraphHeight;

		public double pageLogicalWidth;

		public double pageLogicalHeight;

		public DocxTextType TextType;

		public double tblXStartPos;

		public double tblYStartPos;

		public double tblInd;

		public int recalculation;

		public double headerHeight;

		public double footerHeight;

		public double headerStartingPos;

		public double footerStartingPos;

		public double curCellXPos;

		public double curCellYPos;

		public double curRowHeight;

		public double fullPageFootnoteHeight;
	}
}
