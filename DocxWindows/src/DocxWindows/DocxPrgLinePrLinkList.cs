using System;
using System.Collections.Generic;
using System.Linq;
using DocumentFormat.OpenXml;
using DocumentFormat.OpenXml.Drawing;
using DocumentFormat.OpenXml.Wordprocessing;

namespace DocxWindows
{
    /// <summary>
    /// Flags of the paragraph's lines.
    /// </summary>
    internal class DocxPrgLinePrFlags
    {
        /// <summary>
        /// Set when one of the paragraph's lines carries a page break.
        /// </summary>
        public bool havePageBreak;
        public bool inTable;
    }

    /// <summary>
    /// This Structure contains the paragraph's lines info
    /// it contains the info for the current line being loaded with pointer
    /// to previous and next one.
    /// </summary>
    internal class DocxPrgLinePrLinkList
    {
        /// <summary>
        /// Per-paragraph line state reused across paragraphs; first, last and curr walk the
        /// DocxPrgLinePr chain.
        /// </summary>
        public readonly DocxPrgLinePrFlags flags = new DocxPrgLinePrFlags();
        /// <summary>
        /// Number of the First line in the paragraph.
        /// </summary>
        public int firstPrgLineNum;
        /// <summary>
        /// Number of the Last line in the paragraph.
        /// </summary>
        public int lastPrgLineNum;
        /// <summary>
        /// Index of the first child for the paragraph.
        /// </summary>
        public int firstPrgLineChildIndex;
        /// <summary>
        /// Index of the last child for the paragraph.
        /// </summary>
        public int lastPrgLineChildIndex;
        /// <summary>
        /// Number of lines loaded into the chain from first to last.
        /// </summary>
        public int linesCount;
        public int nextIndex;
        /// <summary>
        /// Number of child of the paragraph.
        /// </summary>
        public int currPrgChildCount;
        public double prgHeight;
        public double prgWidth;
        public double currPrgSpacingBefore;
        public double currPrgSpacingAfter;
        public bool currPrgContextualSpacing;
        public double prevPrgSpacingAfter;
        public string prevPrgStyle;
        public string currPrgStyle;
        public bool prevPrgContextualSpacing;
        /// <summary>
        /// First Line in the paragraph
        /// </summary>
        public DocxPrgLinePr first;
        /// <summary>
        /// Last Line in the paragraph
        /// </summary>
        public DocxPrgLinePr last;
        /// <summary>
        /// Line currently being loaded; new lines are linked after it.
        /// </summary>
        public DocxPrgLinePr curr;
        /// <summary>
        /// Flag indicate if the paragraph's lines will be kept to the same page
        /// </summary>
        public int bKeepLines;
        /// <summary>
        /// Working copy of bKeepLines used during pagination, so the original flag survives a
        /// retry.
        /// </summary>
        public int bKeepLinesTemp;
        /// <summary>
        /// This field is used to check if the paragraph has breaked the page or not
        /// if it has breaked the page (first element in the page) and have keep lines together property
        /// then don't keep them together
        /// </summary>
        public int lastPageBreakLine;
        /// <summary>
        /// Widow and orphan control flag of the paragraph.
        /// </summary>
        public int windowControl;
        /// <summary>
        /// the last line line spacing.
        /// and it is used to be subtracted from the total height of the line
        /// </summary>
        public double lastLineLineSpacing;
        /// <summary>
        /// Flag indicate if the paragraph is Empty.
        /// </summary>
        public int bIsEmptyParg;
        /// <summary>
        /// Flag indicate if the paragraph has Page Break.
        /// </summary>
        public int paragraphBreakBefore;

        /// <summary>
        /// Struct contains the footnotes properties.
        /// </summary>
        public List<DocxFootnotePr> docxFootNotes;
        /// <summary>
        /// The number of footnote in the paragraph
        /// </summary>
        public int footNoteCount;
        /// <summary>
        /// Total Footnote height in the paragraph.
        /// </summary>
        public double totalFootnotesHeight;
        /// <summary>
        /// HeightFootNote serperator
        /// </summary>
        public double footnoteSeperatorHeight;
        /// <summary>
        /// Flag indicate if the Paragraph is a list paragraph
        /// </summary>
        public int isListParagraph;
        /// <summary>
        /// Flag indicate if load that paragraph or not
        /// </summary>
        public int bDontLoadPrg;
        /// <summary>
        /// the drop cap width
        /// </summary>
        public double dropCapWidth;

        /// <summary>
        /// Widest single word, used as a minimum width when columns are sized.
        /// </summary>
        public double maxWordWidth;
        public double totalTextWidth;
        public double decimalWidthToSub;
        /// <summary>
        /// Nonzero when a paragraph inside a table holds an image with wrapping.
        /// </summary>
        public int paragraphInTableHaveWrapImage;
        public int paragraphInTableHaveWrapTopBottomImage;
        public double WrapImageHeight;
        /// <summary>
        /// Div margins and borders summed across nested divs, applied as extra indent and spacing.
        /// </summary>
        public double dTotalLeftDivMargin;
    	public double dTotalTopDivMargin;
        public double dTotalRightDivMargin;
        public double dTotalBottomDivMargin;
        /// <summary>
        /// flag indicate if the paragraph is inside div.
        /// </summary>
        public int bInDiv;

        /// <summary>
        /// Flag with  = 1 indicate a Math paragraph.
        /// </summary>
        public int bIsMathParagraph;

        /// <summary>
        /// The height of the Math Paragraph (sum of all math lines).
        /// </summary>
        public double dMathParagraphHeight;

        /// <summary>
        /// If we have the different case is found than the previous paragraph should cut and add the case at top
        /// the current paragraph index will be changed.
        /// </summary>
        public int currParagraphChildIndex;

        /// <summary>
        /// Flag that indicate that a STD_TAG_DELETE element is found in the current paragraph run properities.
        /// </summary>
        public int deleteTagInRpr;

        /// <summary>
        /// Flag that indicate that abSTD_TAG_DELETE element is found in the previous paragraph run properities.
        /// </summary>
        public int prevDeleteTagInRpr;
        /// <summary>
        /// flag indicate that this paragraph is a wrapping paragraph.
        /// </summary>
        public int bWrappedParagraph;
        /// <summary>
        /// Nonzero when a wrapped object follows text in the paragraph.
        /// </summary>
        public int bHaveWrapAfterText;
        /// <summary>
        /// Flag indicate if we will load the paragraph lines and add then to paragraph.
        /// </summary>
        public int bDontAddInlineElements;
    }
}
