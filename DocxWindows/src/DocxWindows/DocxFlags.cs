/*
 * Gathers the int switches for a pass over the document: mode (info, load, render), tab kinds,
 * table and text-box context, section lookahead, header and footer measuring, and recalculation
 * and wrapping requests.
 */
namespace DocxWindows
{
	/// <summary>
	/// Every member is an int, so a new instance starts with all switches at 0.
	/// </summary>
	internal class DocxFlags
	{
		public int isInfo;

		public int isLoad;

		public int isRender;

		public int getDocxObjects;

		public int isNum;

		public int isRightTab;

		public int isCenterTab;

		public int isDecimalTab;

		public int lastCharIsDecimal;

		public int getPrgLinePr;

		public int getNextSectPr;

		public int getNextSectPrLoad;

		public int isObjAfter;

		public int isTable;

		public int isTextBox;

		public int prevEmptyPrg;

		public int drawTabSpecialChar;

		public int isSdtBlock;

		public int isEmptyNewSectionPrg;

		public int prevListFlag;

		public int getHdrFtrHeight;

		public int firstPrgBorder;

		public int firstElement;

		public int splittedFirstParagaraph;

		public int drawingAboveCurrent;

		public int recalculatFromBeginning;

		public int bAddYStartPosToCurLocation;

		public int bFirstCellAndFirstParagraph;

		public int splittedParagraphReCalculate;

		public int pageEndedWithEmptyPageBreak;

		public int useDocBuilder;

		public int pauseDocBuilder;

		public int recalculatePargraphWithWrapping;

		public int addWrapElement;
	}
}
