using DocumentFormat.OpenXml;
using DocumentFormat.OpenXml.Wordprocessing;

namespace DocxWindows
{
    /// <summary>
    /// Where the current page starts, saved so layout can restart from it.
    /// </summary>
    class DocxPageInfo
    {
        /// <summary>
        /// First element placed on the page.
        /// </summary>
        public OpenXmlElement pageFirstElement;
        /// <summary>
        /// this parameter is used to can track how many elements
        /// and thier lines that are in the page
        /// </summary>
        public int elementCount;
        /// <summary>
        /// save the position of the Y of the page first element
        /// </summary>
        public double yPos;
 		/// <summary>
        /// save the firstline number of first element in page
        /// </summary>
        public int firstLineNum;
        /// <summary>
        /// save the firstline number of first element in page
        /// </summary>
        public int firstCharindex;
        /// <summary>
        /// Save the DocxSectPr of the old sections at the beginning of new page
        /// to start the new page with the new DocxSectPr.
        /// </summary>
        public DocxSectPr pageFirstSectPr;
        /// <summary>
        /// Flag indicate if the first element in the page is a paragraph.
        /// </summary>
        public int firstElementParagraph;
    }
}
