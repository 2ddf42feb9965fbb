/*
 * Keeps the first and last text boxes of a list.
 */
namespace DocxWindows
{
    internal class DocxTextBoxLinklist
    {
        public DocxTextBox first;
        public DocxTextBox last;
    }
}
