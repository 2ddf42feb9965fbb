namespace DocxWindows
{
    /// <summary>
    /// This class contains the wrapping square properties.
    /// </summary>
    class WrapSquare
    {
        /// <summary>
        /// Area of a wrapped object; lineYPos is the line position where the wrap applies.
        /// </summary>
        public double yPos;
        public double xPos;
        public double height;
        public double width;
        public double lineYPos;
    }
}
