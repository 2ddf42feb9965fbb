/*
 * Pairs an integer format index with its format string in public, writable fields.
 */
using DocumentFormat.OpenXml;
using DocumentFormat.OpenXml.Spreadsheet;
using DocumentFormat.OpenXml.Office2013.PowerPoint.Roaming;
using DocumentFormat.OpenXml.Math;

namespace XlsxWindows
{
    class MyCellFormat
    {
        public int FormatIndex;
        public string FormatString;
        /// <summary>
        /// Stores both arguments as given, without checking them.
        /// </summary>
        public MyCellFormat(int FormatIndex, string FormatString)
        {
            this.FormatIndex = FormatIndex;
            this.FormatString = FormatString;
        }
    }
}
