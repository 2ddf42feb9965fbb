using System;
using DocumentFormat.OpenXml.Drawing;

namespace DocxWindows
{
    /// <summary>
    /// Diagram data struct
    /// </summary>
    class DiagramData
    {
        /// <summary>
        /// X position
        /// </summary>
        public double x;
        /// <summary>
        /// Y position
        /// </summary>
        public double y;
        /// <summary>
        /// Width of the Diagram
        /// </summary>
        public double width;
        /// <summary>
        /// Height of the Diagram
        /// </summary>
        public double height;
        /// <summary>
        /// Color of the Diagram
        /// </summary>
        public UInt32 fontReferanceColor;
    }
}
