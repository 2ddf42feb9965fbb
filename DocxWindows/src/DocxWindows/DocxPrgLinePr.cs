using System;
using DocumentFormat.OpenXml;
using DocumentFormat.OpenXml.Drawing;
using DocumentFormat.OpenXml.Wordprocessing;

namespace DocxWindows
{
        /// <summary>
    /// Contains the paragraph's line info
    /// </summary>
    internal class DocxPrgLinePr
    {
        /// <summary>
        /// The tab and word arrays are fixed at 64 entries, so a line with more tabs or words than
        /// that overflows them.
        /// </summary>
        public DocxPrgLinePr()
        {
            posBeforeTab = new double[64];
            tabCurrPos = new double[64];
            tabLeader = new TabStopLeaderCharValues[64];
            wordWidth = new double[64];
            tabCount = 0;
            loadTabCount = 0;
            hasMultiSpaces = 0;
            bordersHeight = 0;
            // -1 means no word separator has been seen on the line yet.
            lastWordSepratorIndex = -1;
        }

        /// <summary>
        /// first character index of the line.
        /// </summary>
        public int firstCharIndex;
        /// <summary>
        /// last character index of the line.
        /// </summary>
        public int lastCharIndex;
        /// <summary>
        /// current character index during loading.
        /// </summary>
        public int currCharIndex;
        /// <summary>
        /// current position during loading.
        /// </summary>
        public double curPos;
        public double lineWidth;
        public double textHeight;
        public double lineHeight;
        public double lineAscent;
        public double lineDescent;
        public double lineSpacing;
        public int lineNum;
        public DocxRunPr lineDocxRunPr;
        public double lineRim;
        public int lineTotalSpaces;
        /// <summary>
        /// Index of the line in paragraph array lines.
        /// </summary>
        public int lineIndex;
        /// <summary>
        /// Position reached before each tab, indexed in step with tabCurrPos and tabLeader.
        /// </summary>
        public double[] posBeforeTab;
        /// <summary>
        /// Count of used entries in the tab arrays; it must stay below 64.
        /// </summary>
        public int tabCount;
        public int loadTabCount;
        public double[] tabCurrPos;
        public TabStopLeaderCharValues[] tabLeader;
        /// <summary>
        /// Created with the line and never replaced, so callers may hold a reference to it.
        /// </summary>
        public readonly DocxPositionalTabs positionalTabs = new DocxPositionalTabs();

        public double[] wordWidth;
        /// <summary>
        /// Next line of the same paragraph in DocxPrgLinePrLinkList, or null for the last line.
        /// </summary>
        public DocxPrgLinePr next;
        public int lastNonSpaceindex;

        public double lastSpacesWidth;
        public int hasMultiSpaces;
        public double bordersHeight;
        public double inlineMathMaxDescent;
        public int isWrappedLine;

        public int inlineImageExceedsPage;
		public double dLineHeightBeforeBorders;
        public int bHasExtraBorderHeight;
        public int bLineBreak;
        public int bContWrapping;
        public int lastLineChildIndex;
        public int bEndWithCarriageReturn;
        public int lastWordSepratorIndex;
        public double lastWordWidth;
        /// <summary>
        /// Max Lower Position in the line.(Vertical Align)
        /// </summary>
        public double dMaxLowerPosition;
        /// <summary>
        /// Max Lower Position Descent in the line.(Vertical Align)
        /// </summary>
        public double dMaxLowerPositionDescent;
        /// <summary>
        /// Max raised Position in the line.(Vertical Align)
        /// </summary>
        public double dMaxRaisePosition;
        /// <summary>
        /// Descent of the text doesn't have Vertical Align
        /// </summary>
        public double dNonPositionDescent;
        public int bClearLineBreak;
        public double dClearLineBreak;

        public int colBreak;
        public int bLineStartWithTabStop;

        /// <summary>
        /// Flag indicate if the line contains an Inline Object (Image or math equation ....).
        /// </summary>
        public int bContainInlineObject;
    }
}
