using System;
using System.Linq;
using DocumentFormat.OpenXml.Drawing;
using DocumentFormat.OpenXml;
using DocumentFormat.OpenXml.Office.Drawing;

namespace DocxWindows
{
    /// <summary>
    /// This strcuture is responsable for calculating table height,
    /// it contains all the table info with pointer to all
    /// the row info.
    /// </summary>
    class DocxTableHeight
    {
        /// <summary>
        /// Column arrays are fixed at 150 entries, so tables wider than 150 grid columns overflow
        /// them.
        /// </summary>
        public DocxTableHeight()
        {
            columnsMaxWordWidth = new double[150];
            columnsMaxPreferdWidth = new double[150];
            columnsMaxTotalLineWidth = new double[150];
        }
        /// <summary>
        /// Mode flags; they choose between measuring the height and building the grid.
        /// </summary>
        public bool getTableHeight;
        public bool getTableGrid;
        public double xTableStartPos;
        public double yTableStartPos;
        /// <summary>
        /// Row Y pos pointer.
        /// </summary>
        public double rowCurYPos;
        /// <summary>
        /// cell X pos pointer.
        /// </summary>
        public double cellCurXPos;
        /// <summary>
        /// Total table height.
        /// </summary>
        public double tableHeight;
        /// <summary>
        /// Total Table Width.
        /// </summary>
        public double tableWidth;

        /// <summary>
        /// Total number of rows.
        /// </summary>
        public int rowsCount;
        /// <summary>
        /// Text direction flag of the table.
        /// </summary>
        public bool tableTextDirection;
        /// <summary>
        /// Pointer to an array of all rows in the table.
        /// </summary>
        public DocxRowHeight[] rows;
        /// <summary>
        /// Native table pointer, used only from unsafe code.
        /// </summary>
        unsafe public GraphicsTable* DrawTable;
        /// <summary>
        /// Outer border presence and thickness, counted into the table height.
        /// </summary>
        public int haveTopBorder;
        public int haveBottomBorder;
        public double topBorderSize;
        public double bottomBorderSize;
        public double prevRowBottomBorderSize;
        /// <summary>
        /// the acmulative value of the row heights
        /// </summary>
        public double currPosition;

        /// <summary>
        /// Index of the split part currently being laid out.
        /// </summary>
        public int nCurSplitIndex;

        /// <summary>
        /// Flags of the row being processed; innerTable marks a nested table.
        /// </summary>
        public int isFirstRow;
        public int isLastRow;
        public int innerTable;
        public double outerTableCellWidth;

        /// <summary>
        /// Where the table is placed on pages, the notes band (notes and separator) of its first
        /// page when it starts.
        /// </summary>
        public double notesHeight;

        /// <summary>
        /// Header rows run from tableHeaderFirstIndex to tableHeaderLastIndex and are repeated on
        /// each page, which adds tableHeaderHeight.
        /// </summary>
        public int hasTableHeader;
        public int tableHeaderFirstIndex;
        public int tableHeaderLastIndex;
        public double tableHeaderHeight;

        public double lastHeaderBottomBorderSize;

        /// <summary>
        /// Flag indicate if the row will be wrapped or not.
        /// ^Wrapped  = 1
        /// ^ non Wrapped = 0
        /// </summary>
        public int bWrappedTable;
        /// <summary>
        /// Offset applied when the table is wrapped.
        /// </summary>
        public double dWrappedValue;

        /// <summary>
        /// Array of max word width for the whole table.
        /// </summary>
        public double[] columnsMaxWordWidth;
        /// <summary>
        /// Array of max preferd width for the whole table.
        /// </summary>
        public double[] columnsMaxPreferdWidth;
        /// <summary>
        /// Array of max total line width for the whole table.
        /// </summary>
        public double[] columnsMaxTotalLineWidth;
        /// <summary>
        /// Max cell count of an row in the table.
        /// </summary>
        public int maxCellCount;
        /// <summary>
        /// Bookkeeping for cells that span several grid columns.
        /// </summary>
        public int gridSpanValIndex;
        public int rowSpinCellCount;

        /// <summary>
        /// Flag indicate if the table is inside div.
        /// </summary>
        public int bInDiv;
        /// <summary>
        /// the left margin + left border width
        /// </summary>
        public double dTotalLeftDivMargin;
        /// <summary>
        /// the right margin + right border width
        /// </summary>
        public double dTotalRightDivMargin;

        /// <summary>
        /// the table indentation value from the tblPr.
        /// </summary>
        public double dTableIndentation;
        /// <summary>
        /// Flag indicate if the table can be rendered inside another table.
        /// </summary>
        public int bRenderInnerTable;

        /// <summary>
        /// Flag indicate if keep next is active or not to keep the paragraph with the table
        /// </summary>
        public int bActiveKeepNext;

        /// <summary>
        /// Flag indicate if the last row position will be set or not.
        /// </summary>
        public int bSetLastRowPosition;
        /// <summary>
        /// the row start position which is set in IsActiveKeepNext function
        /// </summary>
        public double lastRowStartPostion;
        /// <summary>
        /// Flag indicate if this table is dirty or not, not to calculate 
        /// nested table more than once.
        /// </summary>
        public int bDirtyRow;
        /// <summary>
        /// the dirty row index to check the rows and not take the dirty row again.
        /// </summary>
        public int dirtyRowIndex;
    }
}
