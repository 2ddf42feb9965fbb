using System.Collections.Generic;

namespace DocxWindows
{
    /// <summary>
    /// Contains the endnotes of the document by section and by page.
    /// </summary>
    class DocxDocumentEndnotes
    {
        /// <summary>
        /// Endnotes gathered per section and per page; each count tracks its list.
        /// </summary>
        public List<DocxEndnotes> sectionEndnotes;
        public int nSectionEndnotesCount;
        public List<DocxEndnotes> pageEndnotes;
        public int nPageEndnotesCount;
    }
}
