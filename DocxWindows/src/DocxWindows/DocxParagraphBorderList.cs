using System;
using DocumentFormat.OpenXml.Vml;
using DocumentFormat.OpenXml.Wordprocessing;
using DocumentFormat.OpenXml;

namespace DocxWindows
{
    /// <summary>
    /// PDfObject contains the object shape properties
    /// </summary>
    class PdfObject
    {
        /// <summary>
        /// character code
        /// </summary>
        public char Code;
        /// <summary>
        /// font height
        /// </summary>
        public int FontHeight;
        /// <summary>
        ///  character width
        /// </summary>
        public int CharWidth;
        /// <summary>
        /// Font face name
        /// </summary>
        public string FontFaceName;
        /// <summary>
        /// Color value of the object
        /// </summary>
        public UInt32 Color;
        /// <summary>
        /// Character position.
        /// </summary>
        public UInt32 uPosition;
        /// <summary>
        /// Font Style
        /// </summary>
        public UInt32 uFontSyle;
        /// <summary>
        /// Pdf Object Type.
        /// </summary>
        public PDFTOOLS_OBJECT_TYPE ObjectType;

        /// <summary>
        /// Object Bounds
        /// </summary>
        public readonly Rect Bounds = new Rect();
    }
    
    /// <summary>
    /// Paragraph border entry: its border kind, position and border properties.
    /// </summary>
    class DocxPrgBdr
    {
        public int havePrgBorders;
        public DocxParagraphBorderType type;
        public double xPos;
        public double yPos;
        public readonly DocxPrBorders bdr = new DocxPrBorders();
    }

    /// <summary>
    /// Array of paragraph borders; currElement is the cursor into prgBdrs.
    /// </summary>
    internal class DocxParagraphBorderList
    {
        public DocxPrgBdr[] prgBdrs;
        public int currElement;
    }
}
