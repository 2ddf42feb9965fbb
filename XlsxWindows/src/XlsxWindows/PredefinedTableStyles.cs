/*
 * Holds one static, process-wide array of Open XML spreadsheet stylesheets.
 */
using DocumentFormat.OpenXml;
using DocumentFormat.OpenXml.Packaging;
using DocumentFormat.OpenXml.Spreadsheet;

namespace XlsxWindows
{
    partial class PredefinedTableStyles
    {
        /// <summary>
        /// Has no initializer, so it stays null until assigned.
        /// </summary>
        public static Stylesheet[] predefinedStylesheet;
    }
}
