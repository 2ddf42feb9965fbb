using System.Linq;
using DocumentFormat.OpenXml.Vml;
using DocumentFormat.OpenXml.Wordprocessing;
using DocumentFormat.OpenXml;
using DocumentFormat.OpenXml.Drawing;

namespace DocxWindows
{
    /// <summary>
    /// This class contains the paragraph's shape information.
    /// </summary>
    class DocxShape
    {
        /// <summary>
        /// z-index value
        /// </summary>
        public long zIndex;
        /// <summary>
        /// child index of the element containing shape.
        /// </summary>
        public int elementChildIndex;
        /// <summary>
        /// Element that carries the shape, found at elementChildIndex in its parent.
        /// </summary>
        public OpenXmlElement element;
        /// <summary>
        /// Adjust value 1 from the shape.
        /// </summary>
        public int adjust1;
        /// <summary>
        /// Adjust value 2 from the shape.
        /// </summary>
        public int adjust2;
    }
}
