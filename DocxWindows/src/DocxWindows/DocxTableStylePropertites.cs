/*
 * Groups the table, paragraph and run properties of one table style.
 */
using DocumentFormat.OpenXml.Wordprocessing;

namespace DocxWindows
{
    class DocxTableStylePropertites
    {
        public readonly DocxTblPr tblPr = new DocxTblPr();
        public readonly DocxPrgPr pPr = new DocxPrgPr();
        public readonly DocxRunPr rPr = new DocxRunPr();
    }
}
