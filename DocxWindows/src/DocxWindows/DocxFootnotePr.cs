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
        /// Line number, in the paragraph that holds its reference, of the reference's line.
        /// </summary>
        public int lineNum;
    }
}
