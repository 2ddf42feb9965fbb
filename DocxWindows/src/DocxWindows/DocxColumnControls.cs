/*
 * Holds the running state of multi-column layout: current column, pen position, column start,
 * break markers and tallest column height.
 */
using DocumentFormat.OpenXml;

namespace DocxWindows
{
	internal class DocxColumnControls
	{
		public int curCol;

		public double curPosX;

		public double curPosY;

		public double colStartPos;

		public int colBreak;

		public int colBreakExist;

		public int colBreakInsideParagraph;

		public OpenXmlElement firstColumnChild;

		public int firstColumnChildCount;

		public double dMaxColumnHeight;
	}
}
