namespace DocxWindows
{
    /// <summary>
    /// Footnote state of the page being laid out.
    /// </summary>
    class DocxFootnote
    {
        /// <summary>
        /// haveFootnote Page Parameter
        /// </summary>
        public double footnoteHeight;

        /// <summary>
        /// Flag indicate if this page have a footnote or not
        /// </summary>
        public int hasFootnote;

        /// <summary>
        /// Flag to check if a footnote seperator is come before or not
        /// </summary>
        public int footnoteSeparatorDrawen;

        /// <summary>
        /// Id of the footnote reference currently being handled.
        /// </summary>
        public int currFootnoteRefId;

        /// <summary>
        /// Height of the footnote separator line.
        /// </summary>
        public double footnoteSeperatorHeight;
    }
}
