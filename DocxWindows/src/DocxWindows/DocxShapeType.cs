/*
 * Shape type nodes are chained through next into a singly linked list, and DocxShapeTypeLinklist
 * keeps its ends in first and last.
 */
using DocumentFormat.OpenXml.Drawing;
using DocumentFormat.OpenXml.Wordprocessing;
namespace DocxWindows
{
    internal class DocxShapeType
    {
        public string id;
        public string path;
        public bool formulas;
        public readonly DocxShapeCoordSize coordsize = new DocxShapeCoordSize();
        public DocxTextPath textPath;
        public DocxShapeType next;
        public bool optionShapeNumber;
        public int optionNumber;
        public int adjust1;
        public int adjust2;
        public DocxFormulas[] formulasStruct;
        public int formulasCount;
        public double[] adjustArray;
        public char[] textBoxRect;

        /// <summary>
        /// Only adjustArray is allocated, with eight slots; formulasStruct and textBoxRect stay
        /// null until assigned.
        /// </summary>
        public DocxShapeType()
        {
            adjustArray = new double[8];
        }
    }

    internal class DocxShapeTypeLinklist
    {
        public DocxShapeType first;
        public DocxShapeType last;
    }
}
