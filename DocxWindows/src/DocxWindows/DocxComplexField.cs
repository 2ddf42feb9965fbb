using System;
using DocumentFormat.OpenXml.Wordprocessing;
using DocumentFormat.OpenXml;


namespace DocxWindows
{
    /// <summary>
    /// Begin and separate markers for one level of nested complex fields.
    /// </summary>
    class DocxFldFlags
    {
        /// <summary>
        /// Nonzero after a field begin marker at this level.
        /// </summary>
        public int fldBegin;
        public int fldSeparate;
    }

    class DocxComplexField
    {
        /// <summary>
        /// Nesting depth is capped at 100 levels by this array.
        /// </summary>
        public DocxComplexField()
        {
            fldBeginIndexArray = new int[100];
        }
        /// <summary>
        /// String containg the complex field code like PAGE, MERGEFIELD,PAGEREF
        /// or any other field
        /// </summary>
        public string fldString;
        /// <summary>
        /// length of the complex field code string
        /// </summary>
        public int fldLength;
        /// <summary>
        /// Array containing all the different levels of fldBegin
        /// </summary>
        public int[] fldBeginIndexArray;
        /// <summary>
        /// string containing the actual field result after the function 
        /// GetFieldActualValue  has been called
        /// </summary>
        public string fldTempValue;
        /// <summary>
        /// Count how many field begin occurred to determine if the field 
        /// end belongs to current field
        /// </summary>
        public int fldCount;
        /// <summary>
        /// Save the DocxrunPr before getting complex field so that after finishing we can update it again 
        /// because when we get enter the complex field code ,contains also the font attributes for it beside the complex field codes.
        /// </summary>
        public DocxRunPr docxTempRunPr;
    }
}
