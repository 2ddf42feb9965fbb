using DocumentFormat.OpenXml.Wordprocessing;

namespace DocxWindows
{
    unsafe partial class ExportDocument
    {
        /* Reads a length given in twentieths of a point (twips); 0 when the text isn't a number */
        static double NumberOfTwentiethOfAPoint(string value)
        {
            double twips;
            return double.TryParse(value, System.Globalization.NumberStyles.Float, System.Globalization.CultureInfo.InvariantCulture, out twips) ? twips : 0;
        }

        /* Converts a cell width in twips to pixels: dxa widths only; auto and nil give 0, a percentage is passed on as given */
        static double FunctionCellWidthTypeToNormalImperial(DocxInfo docxInfo, TableWidthUnitValues type, double twips)
        {
            switch (type)
            {
                case TableWidthUnitValues.Dxa:
                    return twips / 1440.0d * docxInfo.pageDPI;
                case TableWidthUnitValues.Pct:
                    return twips;
                default:
                    return 0;
            }
        }

        /* Converts a margin width in twips to pixels: dxa widths only, nil gives 0 */
        static double FunctionTableWidthTypeToNormalImperial(DocxInfo docxInfo, TableWidthValues type, double twips)
        {
            switch (type)
            {
                case TableWidthValues.Dxa:
                    return twips / 1440.0d * docxInfo.pageDPI;
                default:
                    return 0;
            }
        }
    }
}
