using DocumentFormat.OpenXml.Drawing;
using DocumentFormat.OpenXml.Wordprocessing;
using DocumentFormat.OpenXml;

namespace DocxWindows
{
    /// <summary>
    /// Contains the info of a row part when the row is split.
    /// </summary>
    class DocxRowSplit
    {
        /// <summary>
        /// One page-sized part of a row, starting at the child and line given.
        /// </summary>
        public int nChildNumber;
        public int LineNumber;
        public double ContentHeight;
        public double splittedRowStartPostion;
        public int widowEmptyCell;
        public int widowControlLine;
        /// <summary>
        /// In the info pass, the height of the notes that the part's lines reference, without the separator.
        /// </summary>
        public double notesHeight;
    }

    /// <summary>
    /// This structure contains all the table row properties
    /// </summary>
    class DocxRowHeight
    {
        /// <summary>
        /// Fifty split parts are preallocated, matching the per-cell limit in DocxCellHeight.
        /// </summary>
        public DocxRowHeight()
        {
            rowsSplit = new DocxRowSplit[50];
            int splitIndex = 0;
            do
            {
                rowsSplit[splitIndex] = new DocxRowSplit();
                splitIndex++;
            } while (splitIndex < 50);
        }
        /// <summary>
        /// Final laid-out height of the row.
        /// </summary>
        public double rowHeight;
        /// <summary>
        /// Row cells.
        /// </summary>
        public DocxCellHeight[] cells;
        /// <summary>
        /// number of cells
        /// </summary>
        public int cellsCount;
        /// <summary>
        /// Native row pointer, used only from unsafe code.
        /// </summary>
        unsafe public GraphicsRow* DrawRow;
        /// <summary>
        /// Grid Before properties
        /// </summary>
        public double gridBefore;
        public readonly RowFlags rowFlags = new RowFlags();
        public readonly DocxConditionalFormatStyle rowCnfStyle = new DocxConditionalFormatStyle();

        public DocxRowSplit[] rowsSplit;
        /// <summary>
        /// Number of used entries in rowsSplit.
        /// </summary>
        public int splitCount;
        public int splittedRow;

        /// <summary>
        /// Flag Indicate if the row with .
        /// ^Cant t Be Split = 1
        /// ^Can Be Split = 0
        /// Normal Value
        /// </summary>
        public int bCannotSplit;
        /// <summary>
        /// Flag Indicate if the Next row must be keeped with the the current row
        /// ^True = 1
        /// ^False = 0
        /// Normal Value
        /// </summary>
        public int bKeepNext;
        /// <summary>
        /// Flag Indicate if this row break is causing a new page to be want.
        /// ^a New Page Break is caused = 1
        /// ^no PageBreak caused = 0
        /// Normal Value
        /// </summary>
        public int bRowBreakToNextPage;

        /// <summary>
        /// Flag indicate if the Row should be split because a vertical Merged cell is causing it or not
        /// ^row not to be splitted = 0
        /// ^row to be splitted = 1
        /// Normal value
        /// </summary>
        public int bSplitVerticalMergeCell;

        /// <summary>
        /// the max height of the vertical cells that should not affect the row height if not splitted
        /// ^max height = max content height of not splitted vertical merge cells
        /// ^max height = splitted part height of some splitted vertical merge cells
        /// Normal value
        /// </summary>
        public double dMaxVerticalCellHeight;

        /// <summary>
        /// Flag Indicate if the Row vertical merge cells is last row of the table or not
        /// ^this Row last Vertical merge cells ,so it should not affect the row height only to stretch the 
        /// cell in the new page.
        /// Normal Value
        /// </summary>
        public int bHaveLastVerticalMergedCells;
        /// <summary>
        /// Extra border thickness added to the row height at its top and bottom.
        /// </summary>
        public double dAddedBottomBorderSizeValue;
        public double dAddedTopBorderSizeValue;
        public int bRowContainVMergeCellWithTextFlow;

        /// <summary>
        /// Start of recalculation state, used when the row must be laid out again after a split or
        /// a keep-next break.
        /// </summary>
        public double dRowStartYPos;
        public int bRecalculateRow;
        public int bRecalculatedSplittedRow;
        public int nRecalulatedRowIndex;
        public double dRecalculteExtraHeight;
        public int bApplyKeepNextBreak;

        /// <summary>
        /// Counter used while the row's cells are processed.
        /// </summary>
        public int nCurrentCounter;
        public OpenXmlElement rowElement;
        public double dMaxBottomCellMargin;
        public double dMaxTopCellMargin;
    }
}
