using DocumentFormat.OpenXml.Drawing;
using DocumentFormat.OpenXml.Wordprocessing;

namespace DocxWindows
{
    /// <summary>
    /// Conditional formatting flags of a table row.
    /// </summary>
    class RowFlags
    {
        /// <summary>
        /// Row band and edge flags, taken from the table's conditional formatting.
        /// </summary>
        public bool band1Hor;
        public bool band2Hor;
        public bool firstRow;
        public bool lastRow;
    }

    /// <summary>
    /// Conditional formatting flags of a table cell.
    /// </summary>
    class CellFlags
    {
        /// <summary>
        /// Column band, edge and corner flags, taken from the table's conditional formatting.
        /// </summary>
        public bool band1Ver;
        public bool band2Ver;
        public bool firstCol;
        public bool lastCol;
        public bool neCell;
        public bool nwCell;
        public bool seCell;
        public bool swCell;
    }

    /// <summary>
    /// Contains the info of a cell part when the cell is split.
    /// </summary>
    class DocxCellSplit
    {
        /// <summary>
        /// One page-sized part of a cell, giving its child and line range.
        /// </summary>
        public int nChildNumber;
        public int childFirst;
        public int childLast;
        public int firstLineNumber;
        public int lastLineNumber;
        public int firstRowIndex;
        public int lastRowIndex;
        public double ContentHeight;
        public int bFirstPart;
        public int bLastPart;
        public double spaceBeforeInnerTable;
    }

    /// <summary>
    /// This struct contains the cell properties
    /// </summary>
    class DocxCellHeight
    {
        /// <summary>
        /// Fifty split parts are preallocated, so a cell spread over more than 50 pages overflows
        /// the array.
        /// </summary>
        public DocxCellHeight()
        {
            int splitIndex = 0;
            cellSplit = new DocxCellSplit[50];
            do
            {
                cellSplit[splitIndex] = new DocxCellSplit();
                splitIndex++;
            } while (splitIndex < 50);            
        }
        /// <summary>
        /// Cell Content Height.
        /// </summary>
        public double cellContentHeight;
        /// <summary>
        /// Cell X start position.
        /// </summary>
        public double xCellPos;
        /// <summary>
        /// Cell Y start position.
        /// </summary>
        public double yCellPos;
        /// <summary>
        /// Cell Width.
        /// </summary>
        public double cellWidth;
        /// <summary>
        /// Cell Max Width of cell's content.
        /// </summary>
        public double cellMaxContentWidth;
        public readonly CellFlags cellFlags = new CellFlags();
        public readonly RowFlags rowFlags = new RowFlags();
        public readonly DocxConditionalFormatStyle cellCnfStyle = new DocxConditionalFormatStyle();
        unsafe public GraphicsCell* DrawCell;
        public readonly DocxTableBorder borders = new DocxTableBorder();
        public readonly DocxTableBorder drawBorders = new DocxTableBorder();
        public readonly DocxCellMargin cellMargin = new DocxCellMargin();

        public DocxCellSplit[] cellSplit;
        /// <summary>
        /// Number of used entries in cellSplit.
        /// </summary>
        public int splitCount;
        public int splittedCell;

        /// <summary>
        /// Vertical merge kind of the cell; dVMergeContentHeight and dFullMergedCellHeight only
        /// matter for merged cells.
        /// </summary>
        public int nVMergeType;
        public double dVMergeContentHeight;
        public double dFullMergedCellHeight;
        public int bCellHaveVerticalTextFlow;
        public int cellGridSpan;
    }
}
