using DocumentFormat.OpenXml.Drawing;

namespace DocxWindows
{
    /// <summary>
    /// This class contains The information of HyperLink
    /// </summary>
    class DocxHyperlink
    {
        /// <summary>
        /// The Hyperlink target.
        /// </summary>
        public string target;
        /// <summary>
        /// The HyperLink anchor.
        /// </summary>
        public string anchor;
    }
}
