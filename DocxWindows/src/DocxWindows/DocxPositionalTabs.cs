using DocumentFormat.OpenXml.Wordprocessing;

namespace DocxWindows
{
    /// <summary>
    /// Contains a positional tab of the line.
    /// </summary>
    internal class DocxPositionalTab
    {
        /// <summary>
        /// Positional tab of one line; the tabs chain through next into the owning
        /// DocxPositionalTabs list.
        /// </summary>
        public bool enable;
        public AbsolutePositionTabAlignmentValues align;
        public AbsolutePositionTabLeaderCharValues leader;
        public AbsolutePositionTabPositioningBaseValues relativeTo;
        public double posStart;
        public double contentWidth;
        public double width;
        public DocxPositionalTab next;
    }

    /// <summary>
    /// Linked list of the positional tabs of the line.
    /// </summary>
    internal class DocxPositionalTabs
    {
        /// <summary>
        /// Cursor into the list, advanced while positional tabs are laid out.
        /// </summary>
        public DocxPositionalTab curr;
        public DocxPositionalTab first;
        public DocxPositionalTab last;
    }
}
