/*
 * Holds the data types shared by the reading and drawing code: a wrapper that pairs a spreadsheet
 * element with its kind and cell bounds, per-worksheet state, and fixed-layout structs plus a flag
 * set that the style readers fill through pointers. MyWorksheet.sortedTables holds the
 * MyXlsxObject entries that table drawing and table-style lookup walk.
 */
using DocumentFormat.OpenXml.Spreadsheet;
using System;
using System.Collections.Generic;

namespace XlsxWindows
{

    /// <summary>
    /// Wraps any spreadsheet element as an object; users cast Element back, for example to Table,
    /// and read its cell range from CellBounds.
    /// </summary>
    internal class MyXlsxObject
    {
        private object element = null;
        private int type = 0;
        /// <summary>
        /// Starts with its own bounds instance, so CellBounds is non-null unless it is set to null.
        /// </summary>
        private MyCellBounds cellBounds = new MyCellBounds();

        public object Element
        {
            get
            {
                return this.element;
            }

            set
            {
                this.element = value;
            }
        }

        public int ElementType
        {
            get
            {
                return this.type;
            }

            set
            {
                this.type = value;
            }
        }

        public uint uRow;
        public uint uCol;
        public float fWidth;
        public float fHeight;
        public int merged;
        public int mergeIndex;
        public int empty;
        public int dxfIndex;
        public int ShapeType;
        public string cellRef;
        public MyMergedCell MyMergeCell;

        public MyCellBounds CellBounds
        {
            get
            {
                return this.cellBounds;
            }

            set
            {
                this.cellBounds = value;
            }
        }

    }

    internal class MyWorksheet
    {

        public int sheetIndex = 0;

        public uint runtimeId = 0;

        public string eId;

        public string rId;
        
        public string name;

        /// <summary>
        /// Starts at uint.MaxValue; the color resolvers return it as their last fallback.
        /// </summary>
        public uint clBackColor = uint.MaxValue;
    
        /// <summary>
        /// Read in list order by table drawing and by table-style lookup, which tolerates null
        /// entries.
        /// </summary>
        public List<MyXlsxObject> sortedTables;
        public List<MyXlsxObject> trendLines;
        public string sheetName;
        public int nPageCount;
        public MyRectD rcSheetSize;
        public CellFormat defaultCellXf;
        public XlsxGrid grid;
        public List<MyMergedCell> mergedCells;

        public Worksheet worksheet;
        public DocumentFormat.OpenXml.OpenXmlElement worksheetPart;
    
    }

    /// <summary>
    /// A fixed-layout alignment record; ReadAlignment writes only the first nine fields, leaving
    /// the rest to other code.
    /// </summary>
    internal struct MyAlignment
    {
        public int horizontal;
        public int vertical;
        public int readingOrder;
        public int justifyLastLine;
        public int shrinkToFit;
        public int wrapText;
        public int relativeIndent;
        public uint indent;
        public uint textRotation;
        public int HorizontalAlignment;
        public int VerticalAlignment;
        public int Rotation;
        public int WrapIndent;
        public int indentLevel;
        public int scale;
        public int __omfpadding;
        public int __omfpadding2;
    }

}

namespace XlsxWindows
{
    /// <summary>
    /// A block of differential formats that native code holds; FreeDxf releases it.
    /// </summary>
    internal struct Dxf { }

    /// <summary>
    /// Each bit marks one DxfFont field that ReadFont has filled; the bits are combined in
    /// puFlags[0].
    /// </summary>
    [Flags]
    enum DXF_OPTIONS
    {
        DX_COLOR = 0x0001,
        DX_FACENAME = 0x0002,
        DX_HEIGHT = 0x0004,
        DX_BOLD = 0x0008,
        DX_ITALIC = 0x0010,
        DX_STRIKE = 0x0020,
        DX_UNDERLINE = 0x0040,
        DX_CHARSET = 0x0080,
        DX_FAMILY = 0x0100
    };

    unsafe public struct DxfFont
    {
        /// <summary>
        /// These are one-element fixed buffers; the reader uses only element 0.
        /// </summary>
        public fixed uint puFlags[1];
        public fixed double pfHeight[1];
        public int pnHeight;
        public int width;
        public int escapement;
        public int orientation;
        public int pnWeight;
        public byte italic;
        public byte underlined;
        public byte strikethrough;
        public byte bCharSet;
        public byte outPrecision;
        public byte clipPrecision;
        public byte quality;
        public byte bFamily;
        /// <summary>
        /// Sized to 32 characters, matching the capacity that ReadFont passes when it copies the
        /// face name.
        /// </summary>
        public fixed char facename[32];
        public int reserved;
        public int colorref;
    }

}
