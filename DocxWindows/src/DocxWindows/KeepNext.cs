using System.Linq;
using DocumentFormat.OpenXml.Wordprocessing;
using DocumentFormat.OpenXml;

namespace DocxWindows
{
    /// <summary>
    /// this struct is handling the KeepNext Property and
    /// to keep the keepNext elements in the same page.
    /// </summary>
    class KeepNext
    {
        /// <summary>
        /// this parameter is used to can track how many elements and thier lines to keep with the 
        /// following element
        /// </summary>
        public int nKeepNextCounter;

        /// <summary>
        /// used to save the element who had the keepNext property
        /// so that we can compare it with the recent element to continue keeping 
        /// elements with its parents lines together.
        /// </summary>
        public int nKeepNextParent;

        /// <summary>
        /// used to save the index of the previuos child of the keepNext parent.
        /// </summary>
        public int nKeepNextPrevChild;

        /// <summary>
        /// used to save the previous line num before loading the next prg.
        /// </summary>
        public int nKeepNextPrevLine;
 		/// <summary>
        /// Flag indicate if the previous paragraph has keepnext or not.
        /// Bool type.
        /// </summary>
        public int bKeepNextFlag;

        /// <summary>
        /// Nonzero when keep-next carries over from a table.
        /// </summary>
        public int bKeepNextTableFlag;

        /// <summary>
        /// Flag indicate if that paragraph with keep next is the last paragraph or not
        /// </summary>
        public int bTempFlag;

        /// <summary>
        /// Flag indicate if the attribute is checked before or not for the second time.
        /// </summary>
        public int bFirstTime;

        /// <summary>
        /// Flag indicate if the last paragraph has a different numbering from the current paragraph numbering.
        /// </summary>
        public int bLastParaNum;

        /// <summary>
        /// the TotalHeight of the paragraphs.
        /// </summary>
        public double dKeepNextPrgsHeight;


        /// <summary>
        /// Current Numbering attributes for both list and lvl.
        /// </summary>
        public int firstCurrNum;
        /// <summary>
        /// Numbering level paired with firstCurrNum.
        /// </summary>
        public int firstLvl;
        /// <summary>
        /// State for keep-next rows, and for a page whose first element is a row.
        /// </summary>
        public int bRowKeepNextFlag;
        public int bFirstElementIsRow;
        public int nKeepNextRowNum;

        /// <summary>
        /// the SpacingAfter of the KeepNext Paragraph
        /// </summary>
        public double dKeepNextPrevSpacingAfter;
    }
}
