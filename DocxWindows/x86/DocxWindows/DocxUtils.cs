/*
 * Paragraph layout helpers that read the shared DocxInfo state: the vertical space before a
 * paragraph, the largest line-space value over a sequence of runs, and the position of the next
 * tab stop. GetNextTabPos also rewrites the tab alignment flags in docxInfo.flags and can return a
 * leader and a default-tab marker through pointers, so callers read those results after the call.
 * Positions are doubles in the units of docxInfo's layout values, and tab positions are measured
 * from the same origin as startPos + curPos.
 */
using System;
using System.Drawing.Imaging;
using DocumentFormat.OpenXml;
using A = DocumentFormat.OpenXml.Drawing;
using Ap = DocumentFormat.OpenXml.ExtendedProperties;
using O = DocumentFormat.OpenXml.Vml.Office;
using V = DocumentFormat.OpenXml.Vml;
using M = DocumentFormat.OpenXml.Math;
using Op = DocumentFormat.OpenXml.CustomProperties;
using Pc = DocumentFormat.OpenXml.Packaging;
using Pic = DocumentFormat.OpenXml.Drawing.Pictures;
using P = DocumentFormat.OpenXml.Presentation;
using Thm15 = DocumentFormat.OpenXml.Office2013.Theme;
using W14 = DocumentFormat.OpenXml.Office2010.Word;
using W = DocumentFormat.OpenXml.Wordprocessing;
using Wp = DocumentFormat.OpenXml.Drawing.Wordprocessing;
using Wp14 = DocumentFormat.OpenXml.Office2010.Word.Drawing;

using ltd;
using ltdrw;

namespace DocxWindows
{
    partial class DocxUtils
    { 
        /// <summary>
        /// Returns the space to add above the current paragraph, or 0; it depends on the
        /// paragraph's before value, contextual spacing, the current y position and the document's
        /// auto-spacing setting.
        /// </summary>
        public static double GetSpacingBefore(DocxInfo docxInfo)
        {
            double spacingBefore = 0;
            // The before value is scaled by 0.5 / 72 * pageDPI; for example, 240 at 96 DPI gives
            // 240 * 0.5 / 72 * 96 = 160.
            double FSPC = docxInfo.docxPrgPr.spacing.before * 0.5 / 72 * docxInfo.pageDPI;

            // With contextual spacing on, a paragraph with the same style as the previous one gets
            // no space before.
            int contextSpacingType = 1;
            if (docxInfo.docxPrgLinePr.currPrgContextualSpacing == 1)
            {
                contextSpacingType = (docxInfo.docxPrgLinePr.currPrgStyle == docxInfo.docxPrgLinePr.prevPrgStyle) ? 0 : 1;
            }
            if (docxInfo.docxDocSettings.bDoNotUseHTMLParagraphAutoSpacing == 1)
            {
                if (contextSpacingType != 0)
                {
                    double curYPos = docxInfo.controls.yPos;
                    // At the top (yPos 0) the space is dropped unless the paragraph has a break
                    // before, a page break, the section's first page equals the current page, or
                    // bAddExtraSpaceBefore is set.
                    if ((curYPos != 0) ||
                        ((curYPos == 0) && (docxInfo.docxPrgLinePr.paragraphBreakBefore == 1)) ||
                        ((curYPos == 0) && (docxInfo.docxPrgLinePr.flags.havePageBreak == 1)) ||
                        ((curYPos == 0) && (docxInfo.curSectPr.secFirstPage == docxInfo.curPageNum)) ||
                        ((curYPos == 0) && (docxInfo.bAddExtraSpaceBefore == 1)))
                    {
                        spacingBefore = FSPC;
                    }
                }
            }
            else
            {
                if (contextSpacingType != 0)
                {
                    double curYPos = docxInfo.controls.yPos;
                    if ((curYPos != 0) ||
                        ((curYPos == 0) && (docxInfo.docxPrgLinePr.paragraphBreakBefore == 1)) ||
                        ((curYPos == 0) && (docxInfo.docxPrgLinePr.flags.havePageBreak == 1)) ||
                        ((curYPos == 0) && (docxInfo.curSectPr.secFirstPage == docxInfo.curPageNum)) ||
                        ((curYPos == 0) && (docxInfo.bAddExtraSpaceBefore == 1)))
                    {
                        // Here the space before overlaps the previous paragraph's space after, and
                        // only the excess is added: 160 before after 100 gives 60, while 100
                        // before after 160 gives 0.
                        double prevPrgSpacingAfter = docxInfo.docxPrgLinePr.prevPrgSpacingAfter;
                        if (FSPC > prevPrgSpacingAfter)
                        {
                            spacingBefore = FSPC - prevPrgSpacingAfter;
                        }
                    }
                }
            }
            return spacingBefore;
        }
        /// <summary>
        /// Walks element and all of its following siblings and takes the largest GetRunPrLineSpace
        /// result over the runs, starting from each run's first child; siblings that are not runs
        /// are skipped, and a null start returns 1.
        /// </summary>
        public static int GetLineSpace(DocxInfo docxInfo, OpenXmlElement element, DocxPrgShapes docxPrgShapes)
        {
            int maxLineSpace = 1;
            while (element != null)
            {
                if (element is W.Run)
                {
                    W.Run run = element as W.Run;
                    OpenXmlElement childElement = run.GetFirstChild<OpenXmlElement>();
                    maxLineSpace = Math.Max(maxLineSpace, DocxUtils.GetRunPrLineSpace(docxInfo, childElement, docxPrgShapes, docxInfo.docxRunPr, 0));
                }
                element = element.NextSibling();
            }
            return maxLineSpace;
        }
        /// <summary>
        /// Ignores both arguments and always returns 1.
        /// </summary>
        public static int GetElementLineSpace(DocxInfo docxInfo, OpenXmlElement element)
        {
            int lineSpace = 1;
            return lineSpace;
        }
        /// <summary>
        /// Returns the absolute position of the next tab after startPos + curPos, taken from the
        /// paragraph's own tab stops if one lies beyond that point, or else from the default tab
        /// interval.
        /// </summary>
        public static unsafe double GetNextTabPos(DocxInfo docxInfo, double startPos, double curPos, DocxPrgPr docxPrgPr, W.TabStopLeaderCharValues* tabLeader, int* bDefaultTab)
        {
            double pos = startPos + curPos;
            DocxPrTabs prTabs = docxPrgPr.tabs;
            DocxTab tab = null;
            if (prTabs.count > 0)
            {
                tab = prTabs.first;
                // Takes the first tab in list order past pos; tabs marked as numbering tabs are
                // skipped unless numbering is active.
                while (tab != null)
                {
                    if ((tab.tabPos > pos) && ((tab.numberingTab != 1) || (docxInfo.flags.isNum != 0)))
                    {
                        break;
                    }
                    tab = tab.next;
                }
            }
            if (tab != null)
            {
                double tabPos = tab.tabPos;
                // Unless noTabHangIndent is set, a hanging indent that lies before the found tab
                // wins over it, and failing that a first-line indent between pos and the tab does,
                // except in numbering.
                if (docxInfo.docxDocSettings.noTabHangIndent == 0)
                {
                    DocxPrIndentation indentation = docxPrgPr.indentation;
                    double hangingPos = indentation.hanging + startPos;
                    if ((indentation.indentType == 2) && (hangingPos < tabPos) && (indentation.hanging > curPos))
                    {
                        tabPos = hangingPos;
                    }
                    else if ((indentation.firstLine != 0) && (indentation.firstLine < tabPos) && (indentation.firstLine > pos) && (docxInfo.flags.isNum == 0))
                    {
                        tabPos = indentation.firstLine + startPos;
                    }
                }
                if ((tab.tabType == W.TabStopValues.Right) || (tab.tabType == W.TabStopValues.End))
                {
                    docxInfo.flags.isRightTab = 1;
                    docxInfo.flags.isCenterTab = 0;
                    docxInfo.flags.isDecimalTab = 0;
                    docxInfo.flags.lastCharIsDecimal = 0;
                }
                else if (tab.tabType == W.TabStopValues.Center)
                {
                    docxInfo.flags.isCenterTab = 1;
                    docxInfo.flags.isRightTab = 0;
                    docxInfo.flags.isDecimalTab = 0;
                    docxInfo.flags.lastCharIsDecimal = 0;
                }
                else if (tab.tabType == W.TabStopValues.Decimal)
                {
                    docxInfo.flags.isCenterTab = 0;
                    // A decimal tab is aligned as a right tab and additionally flagged as decimal.
                    docxInfo.flags.isRightTab = 1;
                    docxInfo.flags.isDecimalTab = 1;
                    docxInfo.flags.lastCharIsDecimal = 0;
                }
                else
                {
                    docxInfo.flags.isRightTab = 0;
                    docxInfo.flags.isCenterTab = 0;
                    docxInfo.flags.isDecimalTab = 0;
                    docxInfo.flags.lastCharIsDecimal = 0;
                }
                if (tabLeader != null)
                {
                    *tabLeader = tab.tabLeader;
                }
                return tabPos;
            }

            // Without a matching custom tab, every alignment flag is cleared and the caller is
            // told a default tab was used.
            docxInfo.flags.isRightTab = 0;
            docxInfo.flags.isCenterTab = 0;
            docxInfo.flags.isDecimalTab = 0;
            docxInfo.flags.lastCharIsDecimal = 0;
            if (bDefaultTab != null)
            {
                *bDefaultTab = 1;
            }
            DocsDocSettings docSettings = docxInfo.docxDocSettings;
            double defaultTabStop = docSettings.defaultTabStop;
            double nextPos;
            if (defaultTabStop > 0)
            {
                if (pos < 0)
                {
                    nextPos = pos / defaultTabStop * defaultTabStop;
                    if ((docxInfo.flags.isNum == 1) && (Math.Abs(pos) < defaultTabStop))
                    {
                        nextPos = 0;
                    }
                }
                else
                {
                    // The +1 pushes a position within one unit of a stop to the next one: with a
                    // stop of 48, pos 46 gives 48.1, while pos 47.5 and pos 48 both give 96.1.
                    nextPos = Math.Ceiling((pos + 1) / defaultTabStop) * defaultTabStop;
                    if (nextPos > 0)
                    {
                        nextPos = nextPos + 0.1;
                    }
                    else
                    {
                        nextPos = defaultTabStop;
                    }
                }
            }
            else
            {
                nextPos = pos;
            }
            // A hanging indent between curPos and the computed stop, or any hanging indent still
            // ahead of pos, replaces the default stop.
            if (docSettings.noTabHangIndent == 0)
            {
                DocxPrIndentation indentation = docxPrgPr.indentation;
                double hanging = indentation.hanging;
                if ((hanging < nextPos) && (hanging > curPos))
                {
                    nextPos = hanging + startPos;
                }
                else if ((indentation.indentType == 2) && (pos < hanging))
                {
                    nextPos = hanging + startPos;
                }
            }
            return nextPos;
        }
    }
}
