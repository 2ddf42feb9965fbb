using DocumentFormat.OpenXml;
using DocumentFormat.OpenXml.Drawing;
using DocumentFormat.OpenXml.Wordprocessing;

namespace DocxWindows
{
    /// <summary>
    /// This Structure contains a rectangl's dimensions
    /// X and Y position of left up corner
    /// with its width and Height
    /// </summary>
    class RectDimensions
    {
        /// <summary>
        /// Top-left corner of the rectangle, followed by its size.
        /// </summary>
        public double x;
        public double y;
        public double width;
        public double height;
    }
}
