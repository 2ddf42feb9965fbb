using DocumentFormat.OpenXml;
using DocumentFormat.OpenXml.Drawing;
using DocumentFormat.OpenXml.Wordprocessing;
using DocumentFormat.OpenXml.Office.Drawing;
using DocumentFormat.OpenXml.Vml;


namespace DocxWindows
{
    /// <summary>
    /// Size and coordinate space of a VML group; child coordinates map through CoordX, CoordY,
    /// CoordWidth and CoordHeight.
    /// </summary>
    class VmlGroupPrp
    {
        /// <summary>
        /// Height of the rectangle.
        /// </summary>
        public double height;

        /// <summary>
        /// Width of the rectangle
        /// </summary>
        public double width;

        /// <summary>
        /// indicate if the group style has coordsize or not.
        /// </summary>
        public int bCoordSize;

        /// <summary>
        /// indicate if the group style has coordorigin or not.
        /// </summary>
        public int bCoordOrigin;

        /// <summary>
        /// CoordWidth value
        /// </summary>
        public double CoordWidth;

        /// <summary>
        /// CoordHeight value
        /// </summary>
        public double CoordHeight;

        /// <summary>
        /// CoordX value
        /// </summary>
        public int CoordX;

        /// <summary>
        /// CoordY value
        /// </summary>
        public int CoordY;

        /// <summary>
        /// Stacking order of the group.
        /// </summary>
        public long zIndex;
        /// <summary>
        /// Y position
        /// </summary>
        public double top;

        /// <summary>
        /// X Position
        /// </summary>
        public double left;

        /// <summary>
        /// Nonzero when the element lies inside a group.
        /// </summary>
        public int inGroup;

    }
}
