namespace DocxWindows
{
    /// <summary>
    /// This class contains the theme color parameters.
    /// </summary>
    class themeClr
    {
        /// <summary>
        /// Name of the color.
        /// </summary>
        public string clrName;
        /// <summary>
        /// the value of the color.
        /// </summary>
        public string clrValue;
    }
}
