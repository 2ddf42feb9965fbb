using DocumentFormat.OpenXml;

namespace DocxWindows
{
    /// <summary>
    /// This struct handlepage break functionality
    /// </summary>
    class PageBreak
    {
        /// <summary>
        /// This parameter told us if the previous element in the page2 is paragraph
        /// or not.
        /// flag 1--> Paragraph
        /// else other element flag
        /// </summary>
        public int parent;
        /// <summary>
        /// Element recorded as the parent of the page break.
        /// </summary>
        public OpenXmlElement parentElement;
        /// <summary>
        /// the child of the prg which has the page break.
        /// </summary>
        public int child;
        /// <summary>
        /// the line num which has the page break .
        /// </summary>
        public int lineNum;
        /// <summary>
        /// Place where layout resumes after the break, as parent, child and line.
        /// </summary>
        public int nextParent;
        /// <summary>
        /// Nonzero when the break leaves an empty page.
        /// </summary>
        public int bEmptyPageBreak;
        public OpenXmlElement nextParentElement;
        public int nextChild;
        public int nextLineNum;

        /// <summary>
        /// Flag indicate if the element has page break or not.
        /// </summary>
        public int hasPageBreak;

        /// <summary>
        /// Flag telling whether the child must be checked further before breaking.
        /// </summary>
        public int checkChildImportance;
        /// <summary>
        /// the current column number
        /// </summary>
        public int curColumn;
    }
}
