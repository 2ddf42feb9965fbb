using System.Collections.Generic;
using DocumentFormat.OpenXml;

namespace DocxWindows
{
	internal class WrapSquareArea
	{
		public double yPos;

		public double xPos;

		public double height;

		public double width;

		public int parentNumber;

		public int bAboveCurrent;

		public int paragraphAnchor;

		public int childIndex;
	}

	internal class DocxPageElementsFL
	{
		public int parent;

		public OpenXmlElement parentElement;

		public int child;

		public int prgLineNum;

		public int rowNum;

		public int stdNum;

		public double dTableStartPosition;

		public int nCurSplitIndex;

		public int splitedTable;

		public int firstTableHeaderIndex;

		public int lastTableHeaderIndex;

		public int hasTableHeader;

		public int charFirstIndex;

		public int lastLineChildIndex;

		public int bSetLastRowPosition;

		public double lastRowStartPostion;
	}

	internal class DocxColumnLastParent
	{
		public int parent;

		public int child;

		public int line;

		public double remainigHeight;

		public double maxColumnHeight;

		public double footnoteHeight;
	}

	/// <summary>
	/// Layout state for one page; first and last mark where page content starts and ends.
	/// </summary>
	internal class DocxPageElements
	{
		public DocxSectPr sectPr;

		public DocxAbstractNumbering[] docxAbstractNumList;

		/// <summary>
		/// The counters the header rows of the table that the page starts inside were first drawn
		/// with, for their labels where they are drawn again.
		/// </summary>
		public DocxAbstractNumbering[] tableHeaderNumList;

		/// <summary>
		/// The notes band of the page that the table which this page starts inside started on, at
		/// the table's start.
		/// </summary>
		public double tableNotesHeight;

		public readonly DocxPageElementsFL first = new DocxPageElementsFL();

		public readonly DocxPageElementsFL last = new DocxPageElementsFL();

		public DocxDrawing[] imageBehindDoc;

		public int nImageBehindDoc;

		public double footnoteHeight;

		public double footnoteSepHeight;

		public int pageHasFootnote;

		public double previousSpacingAfter;

		/// <summary>
		/// Created in the constructor, so it is never null, while the other arrays here start null.
		/// </summary>
		public List<WrapSquareArea> wrapSquareArray;

		/// <summary>
		/// Count is kept apart from the list and must be updated along with it.
		/// </summary>
		public int wrapSquareCount;

		public int lastElementPageBreak;

		/// <summary>
		/// A jagged array, left null until the layout allocates it.
		/// </summary>
		public DocxColumnLastParent[][] columnLastParent;

		public int bChangePageHeight;

		public int nPageHeight;

		public int inTOC;

		public int pageEndedWithEmptyPageBreak;

		public DocxPageElements()
		{
			this.wrapSquareArray = new List<WrapSquareArea>();
		}
	}
}
