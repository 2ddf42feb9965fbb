namespace DocxWindows
{
    /// <summary>
    /// Contains OverLapped Table Values.
    /// </summary>
    class OverLappedTable
    {
        /// <summary>
        /// Nonzero when the table overlaps; the rest gives its area.
        /// </summary>
        public int bOverLapped;
        public double yPos;
        public double xPos;
        public double height;
        public double width;
    }
}
