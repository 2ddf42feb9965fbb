using System;
using DocumentFormat.OpenXml;
using DocumentFormat.OpenXml.Drawing;
using DocumentFormat.OpenXml.Wordprocessing;

namespace DocxWindows
{
    /// <summary>
    /// This class contains all the shapes of the paragraph.
    /// </summary>
    class DocxPrgShapes
    {
        /// <summary>
        /// All flags start false; haveCellBackClr must be set before cellBackClr is used.
        /// </summary>
        public DocxPrgShapes()
        {
            getPrgShapes = false;
            drawShapes = false;
            updateDrawHW = false;
            haveCellBackClr = false;
        }

        public bool getPrgShapes;
        public bool drawShapes;
        public bool updateDrawHW;
        /// <summary>
        /// Cursor into docxShapes; it should stay below shapesCount.
        /// </summary>
        public uint curIndex;
        /// <summary>
        /// Number of shapes in the paragraph.
        /// </summary>
        public uint shapesCount;
        /// <summary>
        /// Array of all shape on the paragraph.
        /// </summary>
        public DocxShape[] docxShapes;
        public bool useDrawCell;
        public bool useHyperlink;
        public bool haveShadingText;
        public UInt32 ShadingTextColor;
        public UInt32 cellBackClr;

        public bool haveCellBackClr;
		/// <summary>
		/// Native cell pointer, used only from unsafe code; it is not owned by this object.
		/// </summary>
		unsafe public GraphicsCell* DrawCell;
        /// <summary>
        /// Paragraph Hyperlink
        /// </summary>
        public readonly DocxHyperlink hyperlink = new DocxHyperlink();
    }
}
