namespace DocxWindows
{
    /// <summary>
    /// This class contains the footnote properties.
    /// </summary>
    class DocxFootnotePr
    {
        /// <summary>
        /// Id of the footnote.
        /// </summary>
        public int Id;
        /// <summary>
        /// Height of the paragraphs belong to the footnote.
        /// </summary>
        public double height;
        /// <summary>
        /// Line number of the last paragraph of the footnote.
        /// </summary>
        public int lineNum;
    }
}
