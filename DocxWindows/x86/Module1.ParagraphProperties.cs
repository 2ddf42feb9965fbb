/*
 * Reads paragraph-level Open XML properties into the program's own paragraph, border and
 * conditional-format records. Tab stops from a run of sibling elements go into a doubly linked
 * list: a clear entry removes the stop at the same position, and an entry at an existing position
 * overwrites it. Indentation goes either to the numbering indentation record or to the paragraph's
 * own, and direct values clear the numbering flags. A page break before a paragraph may close the
 * current page record and open the next one while page info is gathered. The other helpers parse
 * borders, shading, field instruction words and structured document tags, handing nested content
 * to other Module1 routines.
 */
using System;
using System.Linq;
using System.IO.Packaging;
using System.Data.SqlTypes;
using DocumentFormat.OpenXml.Wordprocessing;
using DocumentFormat.OpenXml;
using DocumentFormat.OpenXml.Packaging;
using System.Windows;
using System.Windows.Media;
using System.Runtime.InteropServices;

partial class Module1
{
	/// <summary>
	/// Walks element and its following siblings and skips everything but TabStop elements. Each
	/// TabStop is filled into a new DocxTab through aat and then merged into docxPrs.tabs, whose
	/// count field tracks how many nodes are linked. New stops are placed by tabPos, so a list
	/// built only through this method runs in ascending position. Always returns 1.
	/// </summary>
	internal static int aau(DocxWindows.DocxInfo docxInfo, DocumentFormat.OpenXml.OpenXmlElement element, DocxWindows.DocxPrgPr docxPrs)
	{
		while (element != null)
		{
			// These three locals serve as cursors, first for the clear branch and then for the
			// insert branch.
			DocxWindows.DocxTab ownPrev;
			DocxWindows.DocxTab prev;
			DocxWindows.DocxTab temp;
			if (element is DocumentFormat.OpenXml.Wordprocessing.TabStop)
			{
				DocxWindows.DocxTab tab = new DocxWindows.DocxTab();
				Module1.aat(docxInfo, element, tab);
				// Stops read while numberingParagraphPrp is 1 get numberingTab set to 1; otherwise
				// the field keeps the value it had after aat.
				if (docxInfo.numberingParagraphPrp == 1)
				{
					tab.numberingTab = 1;
				}
				bool addTab = true;
				// A clear-type stop only removes a stop, and only when the list already has
				// entries. With an empty list addTab stays true, and the clear entry is inserted
				// like any other stop.
				if (object.Equals(tab.tabType, DocumentFormat.OpenXml.Wordprocessing.TabStopValues.Clear))
				{
					DocxWindows.DocxPrTabs tabs = docxPrs.tabs;
					DocxWindows.DocxTab first = tabs.first;
					if (first != null)
					{
						addTab = false;
						ownPrev = first;
						double pos = tab.tabPos;
						// The head is checked first, then the tail, then a scan from the head.
						// Positions are compared as exact doubles, so a clear at 36.0 matches only
						// a stop stored at exactly 36.0.
						if (first.tabPos == pos)
						{
							tabs.first = first.next;
							DocxWindows.DocxPrTabs tab2 = docxPrs.tabs;
							tab2.count -= 1;
						}
						else
						{
							prev = tabs.last;
							if (prev != null && prev.tabPos == pos)
							{
								// Removes the tail by moving last back to its predecessor and
								// cutting that node's next link.
								tabs.last = prev.prev;
								docxPrs.tabs.last.next = null;
								DocxWindows.DocxPrTabs tabs2 = docxPrs.tabs;
								tabs2.count -= 1;
							}
							else
							{
								// Walks forward until a position matches. Reaching the end leaves
								// ownPrev null, so nothing is unlinked and count is unchanged.
								while (ownPrev.tabPos != pos)
								{
									ownPrev = ownPrev.next;
									if (ownPrev == null)
									{
										break;
									}
								}
								if (ownPrev != null)
								{
									// Unlinks the found node by joining its previous and next
									// neighbours to each other.
									prev = ownPrev.prev;
									temp = ownPrev.next;
									if (prev != null)
									{
										prev.next = ownPrev.next;
									}
									if (temp != null)
									{
										temp.prev = prev;
									}
									DocxWindows.DocxPrTabs tabs3 = docxPrs.tabs;
									tabs3.count -= 1;
								}
							}
						}
					}
				}
				// There are four insert cases: empty list, after the tail, before the head, and
				// inside the list, where a stop at an equal position is updated instead of added.
				if (addTab)
				{
					bool countTab = true;
					DocxWindows.DocxPrTabs tabs4 = docxPrs.tabs;
					DocxWindows.DocxTab temp2 = tabs4.first;
					if (temp2 == null)
					{
						// In an empty list the new stop becomes both first and last.
						tabs4.first = tab;
						docxPrs.tabs.last = tab;
					}
					else
					{
						ownPrev = tabs4.last;
						double pos = tab.tabPos;
						// Example with stops at 36 and 72: a new stop at 108 goes after the tail,
						// 18 goes before the head, 54 goes between 36 and 72, and 72 updates the
						// existing node.
						if (pos > ownPrev.tabPos)
						{
							ownPrev.next = tab;
							tabs4 = docxPrs.tabs;
							ownPrev = tabs4.last;
							// The old tail is kept so the new last node's prev can point back to
							// it once last has moved on.
							DocxWindows.DocxTab tempLastPrev = ownPrev;
							tabs4.last = ownPrev.next;
							docxPrs.tabs.last.prev = tempLastPrev;
						}
						else
						{
							if (pos < temp2.tabPos)
							{
								DocxWindows.DocxTab ownNext = temp2;
								tabs4.first = tab;
								docxPrs.tabs.first.next = ownNext;
								DocxWindows.DocxPrTabs localTabs = docxPrs.tabs;
								DocxWindows.DocxTab localFirst = localTabs.first;
								// Points the old head's prev back at the new head, so the list is
								// linked both ways.
								localFirst.next.prev = localFirst;
							}
							else
							{
								DocxWindows.DocxTab handle = temp2;
								// The scan stops at the first stop whose position is not below
								// pos.
								while (handle.tabPos < pos)
								{
									handle = handle.next;
									if (handle == null)
									{
										break;
									}
								}
								// An equal position copies the leader, numbering mark and type
								// into the existing node. countTab goes false because no node is
								// added.
								if (handle.tabPos == pos)
								{
									handle.tabLeader = tab.tabLeader;
									handle.numberingTab = tab.numberingTab;
									handle.tabType = tab.tabType;
									countTab = false;
								}
								else
								{
									// Otherwise the new stop is linked in just before handle,
									// between handle.prev and handle.
									DocxWindows.DocxTab ownPtr = null;
									if (handle != null)
									{
										ownPtr = handle.prev;
									}
									tab.next = handle;
									tab.prev = ownPtr;
									if (ownPtr != null)
									{
										ownPtr.next = tab;
									}
									if (handle != null)
									{
										handle.prev = tab;
									}
								}
							}
						}
					}
					// count rises only when a new node was actually linked in.
					if (countTab)
					{
						DocxWindows.DocxPrTabs tabs5 = docxPrs.tabs;
						tabs5.count++;
					}
				}
			}
			element = element.NextSibling();
		}
		return 1;
	}

    /// <summary>
    /// Copies an Indentation element into one of two records, each value converted by ps with the
    /// document's pageDPI and culture. When numberingParagraphPrp is 1 the target is
    /// NumberingIndentation, and otherwise it is docxPrs.indentation. Attributes that are absent
    /// leave their earlier values in place. Always returns 1.
    /// </summary>
    internal static Int32 aav(DocxWindows.DocxInfo docxInfo, DocumentFormat.OpenXml.OpenXmlElement element, DocxWindows.DocxPrgPr docxPrs)
    {
        DocumentFormat.OpenXml.Wordprocessing.Indentation indentation = (DocumentFormat.OpenXml.Wordprocessing.Indentation)element;

        if (docxInfo.numberingParagraphPrp == 1)
        {
            // indentType becomes 2 for hanging and 1 for first line. FirstLine is handled after
            // Hanging, so when both are given indentType ends as 1. Each b-flag set to 1 records
            // that the value was given.
            if (indentation.Hanging != null)
            {
                docxPrs.NumberingIndentation.hanging = ps(indentation.Hanging.Value, docxInfo.pageDPI, docxInfo.culture);
                docxPrs.NumberingIndentation.indentType = 2;
                docxPrs.NumberingIndentation.bHanging = 1;
            }
            if (indentation.FirstLine != null)
            {
                docxPrs.NumberingIndentation.firstLine = ps(indentation.FirstLine.Value, docxInfo.pageDPI, docxInfo.culture);
                docxPrs.NumberingIndentation.indentType = 1;
                docxPrs.NumberingIndentation.bFirstLine = 1;
            }
            if (indentation.Left != null)
            {
                docxPrs.NumberingIndentation.left = ps(indentation.Left.Value, docxInfo.pageDPI, docxInfo.culture);
                docxPrs.NumberingIndentation.bLeft = 1;
            }
            if (indentation.Right != null)
            {
                docxPrs.NumberingIndentation.right = ps(indentation.Right.Value, docxInfo.pageDPI, docxInfo.culture);
                docxPrs.NumberingIndentation.bRight = 1;
            }
            // Start writes the same left field after Left, so when both are present Start's value
            // is kept.
            if (indentation.Start != null)
            {
                docxPrs.NumberingIndentation.left = ps(indentation.Start.Value, docxInfo.pageDPI, docxInfo.culture);
                docxPrs.NumberingIndentation.bLeft = 1;
            }
            // Marks that numbering indentation has been read. The direct-indentation branch below
            // checks this before clearing numbering flags.
            docxPrs.numberingIndentationSet = 1;

        }
        else
        {
            if (indentation.Hanging != null)
            {
                docxPrs.indentation.hanging = ps(indentation.Hanging.Value, docxInfo.pageDPI, docxInfo.culture);
                docxPrs.indentation.indentType = 2;

                //Once user set the indentation,the config by word will be effected。
                if (docxPrs.numberingIndentationSet == 1)
                {
                    // Only the flag is cleared and indentType changed; the hanging value already
                    // stored in NumberingIndentation stays as it was.
                    docxPrs.NumberingIndentation.bHanging = 0;
                    docxPrs.NumberingIndentation.indentType = 2;
                }
            }
            if (indentation.FirstLine != null)
            {
                docxPrs.indentation.firstLine = ps(indentation.FirstLine.Value, docxInfo.pageDPI, docxInfo.culture);
                docxPrs.indentation.indentType = 1;

                //Once user set the indentation,the config by word will be effected。
                if (docxPrs.numberingIndentationSet == 1)
                {
                    docxPrs.NumberingIndentation.bFirstLine = 0;
                    docxPrs.NumberingIndentation.indentType = 1;
                }

            }
            if (indentation.Left != null)
            {
                docxPrs.indentation.left = ps(indentation.Left.Value, docxInfo.pageDPI, docxInfo.culture);

                //Once user set the indentation,the config by word will be effected。
                if (docxPrs.numberingIndentationSet == 1)
                {
                    docxPrs.NumberingIndentation.bLeft = 0;
                }
            }

            if (indentation.Right != null)
            {
                docxPrs.indentation.right = ps(indentation.Right.Value, docxInfo.pageDPI, docxInfo.culture);

                //Once user set the indentation,the config by word will be effected。
                if (docxPrs.numberingIndentationSet == 1)
                {
                    docxPrs.NumberingIndentation.bRight = 0;
                }

            }
            //the explicit left indentation 
            if (indentation.Start != null)
            {
                // As in the numbering branch, Start overwrites left after Left, so Start wins when
                // both exist.
                docxPrs.indentation.left = ps(indentation.Start.Value, docxInfo.pageDPI, docxInfo.culture);
                //Once user set the indentation,the config by word will be effected。
                if (docxPrs.numberingIndentationSet == 1)
                {
                    docxPrs.NumberingIndentation.bLeft = 0;
                }
            }
        }
        return 1;
    }

    /// <summary>
    /// A ContextualSpacing element without a val attribute means on, so a bare element sets
    /// contextualSpacing to true. An explicit value goes through OnOffValue.ToBoolean. Always
    /// returns 1.
    /// </summary>
    internal static Int32 aax(DocxWindows.DocxInfo docxInfo, DocumentFormat.OpenXml.OpenXmlElement element, DocxWindows.DocxPrgPr docxPrs)
    {
        DocumentFormat.OpenXml.Wordprocessing.ContextualSpacing sp = (DocumentFormat.OpenXml.Wordprocessing.ContextualSpacing)element;
        if (sp.Val != null)
        {
            docxPrs.contextualSpacing = DocumentFormat.OpenXml.OnOffValue.ToBoolean(sp.Val);
        }
        else
        {
            docxPrs.contextualSpacing = true;
        }
        return 1;
    }

    /// <summary>
    /// Handles pageBreakBefore, which is true when it has no val. It opens a new page record only
    /// when isInfo is 1 and recalculatFromBeginning is 0. It also requires that the paragraph is
    /// neither the first on the current page nor the first element while loading. In that case it
    /// closes the current record, runs tq, tk and tn, and advances curPageNum. It then clears the
    /// section's line heights, copies the abstract numbering list, runs tr and starts the next
    /// record at the current parent element. Always returns 1.
    /// </summary>
    internal static Int32 aay(DocxWindows.DocxInfo docxInfo, DocumentFormat.OpenXml.OpenXmlElement element, DocxWindows.DocxPrgPr docxPrs)
    {
        DocxWindows.DocxFlags pFlags;

        DocumentFormat.OpenXml.Wordprocessing.PageBreakBefore pagebreakbefore = (DocumentFormat.OpenXml.Wordprocessing.PageBreakBefore)element;
        Boolean pagebreakbefore_value;

        if (pagebreakbefore.Val != null)
        {
            pagebreakbefore_value = DocumentFormat.OpenXml.OnOffValue.ToBoolean(pagebreakbefore.Val);
        }
        else
        {
            pagebreakbefore_value = true;
        }

        int i;
        // The closing page record later gets parentCount - 1, the element before this one, while
        // this element becomes the new page's first.parent.
        int parentCount = docxInfo.parentElementsCount;

        if (parentCount != 0)
        {
            pFlags = docxInfo.flags;
            int isInfo = pFlags.isInfo;

            // When this paragraph's parent index already equals the current page's first.parent,
            // the page already starts here and no new page is opened.
            bool firstOnPage = isInfo == 1
                && parentCount == docxInfo.docxPageElements[docxInfo.curPageNum - 1].first.parent
                && pFlags.recalculatFromBeginning == 0;
            // During load the first element is kept out of the page-closing path.
            bool firstLoaded = pFlags.isLoad == 1 && pFlags.firstElement == 1;

            if (!firstOnPage && !firstLoaded)
            {
                if (pagebreakbefore_value && pFlags.recalculatFromBeginning == 0)
                {
                    if (isInfo != 0)
                    {
                        // The closing record ends at the previous parent element as a whole, with
                        // child and line number both set to -1.
                        docxInfo.docxPageElements[docxInfo.curPageNum - 1].last.parent = parentCount - 1;
                        docxInfo.docxPageElements[docxInfo.curPageNum - 1].last.child = -1;
                        docxInfo.docxPageElements[docxInfo.curPageNum - 1].last.prgLineNum = -1;

                        Module1.tq(docxInfo);

                        Module1.tk(docxInfo, docxInfo.docxPageElements[docxInfo.curPageNum - 1].last.parent, -1);

                        // Page n's record lives at index n - 1, so every write after this
                        // increment goes to the new page's record.
                        docxInfo.curPageNum++;

                        Module1.tn(docxInfo);

                        // The section's line heights are zeroed and lineCount reset, so the new
                        // page starts with no lines recorded.
                        for (i = 0; i < (int)docxInfo.curSectPr.lineCount; i++)
                            docxInfo.curSectPr.lineHeight[i] = 0.000000;
                        docxInfo.curSectPr.lineCount = 0;

                        // Each page gets its own array as long as docxAbstractNumList, filled by
                        // th. A null or empty list leaves the page's array unset.
                        if ((docxInfo.docxAbstractNumList != null))
                        {
                            int count = docxInfo.docxAbstractNumList.Length;
                            if (count > 0)
                            {
                                docxInfo.docxPageElements[docxInfo.curPageNum - 1].docxAbstractNumList = new DocxWindows.DocxAbstractNumbering[count];
                                Module1.th(docxInfo.docxAbstractNumList, docxInfo.docxPageElements[docxInfo.curPageNum - 1].docxAbstractNumList);
                            }
                        }

                        Module1.tr(docxInfo);

                        // The new page starts at the current parent element with child 0, and it
                        // shares the current section properties.
                        docxInfo.docxPageElements[docxInfo.curPageNum - 1].first.parent = docxInfo.parentElementsCount;
                        docxInfo.docxPageElements[docxInfo.curPageNum - 1].first.parentElement = docxInfo.parentElement;
                        docxInfo.docxPageElements[docxInfo.curPageNum - 1].first.child = 0;
                        docxInfo.docxPageElements[docxInfo.curPageNum - 1].last.prgLineNum = 0;
                        docxInfo.docxPageElements[docxInfo.curPageNum - 1].sectPr = docxInfo.curSectPr;

                        Module1.sb(docxInfo, 0);
                    }

                    // Flags are read again after the calls above. sb(docxInfo, 0) runs again when
                    // loading or object gathering happens together with rendering.
                    pFlags = docxInfo.flags;
                    if ((pFlags.isLoad != 0 || pFlags.getDocxObjects != 0) && pFlags.isRender != 0)
                        Module1.sb(docxInfo, 0);
                }

                // Once past the first-on-page checks, a true value always sets
                // paragraphBreakBefore and returns early, skipping the checks below.
                if (pagebreakbefore_value)
                {
                    docxInfo.docxPrgLinePr.paragraphBreakBefore = 1;
                    return 1;
                }
            }
        }

        // This covers the remaining cases. The first element during load only records the flag,
        // and otherwise it is set only while gathering info when the current page's
        // lastElementPageBreak is 1.
        if (docxInfo.parentElementsCount == 0 && docxInfo.flags.isLoad == 1)
        {
            if (pagebreakbefore_value)
                docxInfo.docxPrgLinePr.paragraphBreakBefore = 1;
        }
        else if (pagebreakbefore_value && docxInfo.flags.isInfo == 1
            && docxInfo.docxPageElements[docxInfo.curPageNum - 1].lastElementPageBreak == 1)
        {
            docxInfo.docxPrgLinePr.paragraphBreakBefore = 1;
        }

        return 1;
    }

    /// <summary>
    /// Ignores both arguments and always returns 1.
    /// </summary>
    internal static Int32 aaz(DocxWindows.DocxInfo docxInfo, DocumentFormat.OpenXml.OpenXmlElement element)
    {
        return 1;
    }

    /// <summary>
    /// Fills docxCnfStyle from a ConditionalFormatStyle in one of two forms. With Val present,
    /// characters 0 to 11 map to firstRow, lastRow, firstCol, lastCol, band1Vert, band2Vert,
    /// band1Horz, band2Horz, neCell, nwCell, seCell and swCell, and any character other than '0'
    /// turns that flag on. For example, "100000000000" sets only firstRow. Without Val, each on/off
    /// attribute is read on its own, and absent ones leave their flags unchanged. Always returns 1.
    /// </summary>
    internal static Int32 aba(DocxWindows.DocxInfo docxInfo, DocumentFormat.OpenXml.OpenXmlElement element, DocxWindows.DocxConditionalFormatStyle docxCnfStyle)
    {
        DocumentFormat.OpenXml.Wordprocessing.ConditionalFormatStyle conditionalFormatStyle = (DocumentFormat.OpenXml.Wordprocessing.ConditionalFormatStyle)element;

        if (conditionalFormatStyle.Val != null)
        {
            // The string is read at indexes 0 through 11 only; characters beyond the twelfth are
            // ignored.
            Char[] cnfStyle = conditionalFormatStyle.Val.Value.ToLower().ToCharArray();

            docxCnfStyle.firstRow = cnfStyle[0] != '0';
            docxCnfStyle.lastRow = cnfStyle[1] != '0';
            docxCnfStyle.firstCol = cnfStyle[2] != '0';
            docxCnfStyle.lastCol = cnfStyle[3] != '0';
            docxCnfStyle.band1Vert = cnfStyle[4] != '0';
            docxCnfStyle.band2Vert = cnfStyle[5] != '0';
            docxCnfStyle.band1Horz = cnfStyle[6] != '0';
            docxCnfStyle.band2Horz = cnfStyle[7] != '0';
            docxCnfStyle.neCell = cnfStyle[8] != '0';
            docxCnfStyle.nwCell = cnfStyle[9] != '0';
            docxCnfStyle.seCell = cnfStyle[10] != '0';
            docxCnfStyle.swCell = cnfStyle[11] != '0';
        }
        else
        {
            if (conditionalFormatStyle.FirstRow != null)
            {
                docxCnfStyle.firstRow = OnOffValue.ToBoolean(conditionalFormatStyle.FirstRow.Value);
            }
            if (conditionalFormatStyle.LastRow != null)
            {
                docxCnfStyle.lastRow = OnOffValue.ToBoolean(conditionalFormatStyle.LastRow.Value);
            }
            if (conditionalFormatStyle.FirstColumn != null)
            {
                docxCnfStyle.firstCol = OnOffValue.ToBoolean(conditionalFormatStyle.FirstColumn.Value);
            }
            if (conditionalFormatStyle.LastColumn != null)
            {
                docxCnfStyle.lastCol = OnOffValue.ToBoolean(conditionalFormatStyle.LastColumn.Value);
            }
            if (conditionalFormatStyle.OddVerticalBand != null)
            {
                docxCnfStyle.band1Vert = OnOffValue.ToBoolean(conditionalFormatStyle.OddVerticalBand.Value);
            }
            if (conditionalFormatStyle.EvenVerticalBand != null)
            {
                docxCnfStyle.band2Vert = OnOffValue.ToBoolean(conditionalFormatStyle.EvenVerticalBand.Value);
            }
            if (conditionalFormatStyle.OddHorizontalBand != null)
            {
                docxCnfStyle.band1Horz = OnOffValue.ToBoolean(conditionalFormatStyle.OddHorizontalBand.Value);
            }
            if (conditionalFormatStyle.EvenHorizontalBand != null)
            {
                docxCnfStyle.band2Horz = OnOffValue.ToBoolean(conditionalFormatStyle.EvenHorizontalBand.Value);
            }
            // In the attribute form, the corner cells map first-row/first-column to nwCell,
            // first-row/last-column to neCell, last-row/first-column to swCell and
            // last-row/last-column to seCell.
            if (conditionalFormatStyle.FirstRowFirstColumn != null)
            {
                docxCnfStyle.nwCell = OnOffValue.ToBoolean(conditionalFormatStyle.FirstRowFirstColumn.Value);
            }
            if (conditionalFormatStyle.FirstRowLastColumn != null)
            {
                docxCnfStyle.neCell = OnOffValue.ToBoolean(conditionalFormatStyle.FirstRowLastColumn.Value);
            }
            if (conditionalFormatStyle.LastRowFirstColumn != null)
            {
                docxCnfStyle.swCell = OnOffValue.ToBoolean(conditionalFormatStyle.LastRowFirstColumn.Value);
            }
            if (conditionalFormatStyle.LastRowLastColumn != null)
            {
                docxCnfStyle.seCell = OnOffValue.ToBoolean(conditionalFormatStyle.LastRowLastColumn.Value);
            }
        }
        return 1;
    }
    /// <summary>
    /// Fills a DocxPrBorder from a run-level Border. haveBorder is always set to 1, even when no
    /// attribute is present. The color goes through pg with 0xff000000 as its second argument.
    /// Space and Size are unsigned in the element and are cast through uint to int. Absent
    /// attributes keep their earlier values. Always returns 1.
    /// </summary>
    internal static Int32 abb(DocumentFormat.OpenXml.Wordprocessing.Border bdr, DocxWindows.DocxPrBorder RunBorder)
    {
        RunBorder.haveBorder = 1;
        if (bdr.Color != null)
        {
            RunBorder.color = pg(bdr.Color.Value, 0xff000000);
        }
        if (bdr.Val != null)
        {
            RunBorder.type = (DocumentFormat.OpenXml.Wordprocessing.BorderValues)bdr.Val;
        }
        if (bdr.Space != null)
        {
            RunBorder.space = (int)(uint)bdr.Space;
        }
        if (bdr.Size != null)
        {
            RunBorder.width = (int)(uint)bdr.Size;
        }
        return 1;

    }

    /// <summary>
    /// Copies the top, left, right and bottom sides of ParagraphBorders into the matching
    /// DocxPrBorder through abd. Sides that are not present are left untouched, and no other border
    /// kinds are read. Always returns 1.
    /// </summary>
    internal static Int32 abe(DocxWindows.DocxInfo docxInfo, DocumentFormat.OpenXml.OpenXmlElement element, DocxWindows.DocxPrBorders prgBorders)
    {

        DocumentFormat.OpenXml.Wordprocessing.ParagraphBorders parBorder = (DocumentFormat.OpenXml.Wordprocessing.ParagraphBorders)element;
        if (parBorder.TopBorder != null)
        {
            abd(parBorder.TopBorder, prgBorders.top);
        }
        if (parBorder.LeftBorder != null)
        {
            abd(parBorder.LeftBorder, prgBorders.left);
        }
        if (parBorder.RightBorder != null)
        {
            abd(parBorder.RightBorder, prgBorders.right);
        }
        if (parBorder.BottomBorder != null)
        {
            abd(parBorder.BottomBorder, prgBorders.bottom);
        }
        return 1;
    }

    /// <summary>
    /// Same steps as abb but for any BorderType, and it also reads the Frame and Shadow on/off
    /// attributes into isFrame and isShadow. Always returns 1.
    /// </summary>
    internal static Int32 abd(DocumentFormat.OpenXml.Wordprocessing.BorderType borderType, DocxWindows.DocxPrBorder PrBorder)
    {
        PrBorder.haveBorder = 1;
        if (borderType.Color != null)
        {
            PrBorder.color = pg(borderType.Color.Value, 0xff000000);
        }
        if (borderType.Val != null)
        {
            PrBorder.type = borderType.Val;
        }
        if (borderType.Frame != null)
        {
            PrBorder.isFrame = OnOffValue.ToBoolean(borderType.Frame.Value);
        }
        if (borderType.Shadow != null)
        {
            PrBorder.isShadow = OnOffValue.ToBoolean(borderType.Shadow.Value);
        }
        if (borderType.Space != null)
        {
            PrBorder.space = (int)(uint)borderType.Space;
        }
        if (borderType.Size != null)
        {
            PrBorder.width = (int)(uint)borderType.Size;
        }
        return 1;
    }

    /// <summary>
    /// haveShading is set before anything is checked, so a Shading element without a fill still
    /// marks the paragraph as shaded. Only Fill is read. "auto" or "Auto" sets bAuto, and in both
    /// cases the fill text is still passed to pg with 0xffffffff. Always returns 1.
    /// </summary>
    internal static Int32 abf(DocxWindows.DocxInfo docxInfo, DocumentFormat.OpenXml.OpenXmlElement element, DocxWindows.DocxPrgPr docxPrs)
    {
        docxPrs.shading.haveShading = true;

        DocumentFormat.OpenXml.Wordprocessing.Shading shading = (DocumentFormat.OpenXml.Wordprocessing.Shading)element;
        if (shading.Fill != null)
        {
            if (shading.Fill.Value != null && (shading.Fill.Value.Equals("auto") || shading.Fill.Value.Equals("Auto")))
            {
                docxPrs.shading.bAuto = true;
            }
            else
                docxPrs.shading.bAuto = false;

            docxPrs.shading.fill = pg(shading.Fill.Value, 0xffffffff);
        }
        return 1;
    }

    /// <summary>
    /// Splits a field instruction on spaces and checks only the first word. With fldType given, it
    /// returns true only on an exact, case-sensitive match. With fldType null, it returns true for
    /// the listed keywords, a word starting with "=", or a word containing "=(". For example, "
    /// PAGE \* roman" gives PAGE first, so it matches both a null type and "PAGE". Null or blank
    /// text returns false. The U1 attribute marshals the result as one byte.
    /// </summary>
    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
    internal static Boolean abi(String fldValue, String fldType)
    {
        if (fldValue != null)
        {
            // Space is the only separator, and RemoveEmptyEntries drops the gaps left by repeated
            // spaces. Text split only by tabs stays a single word.
            char[] seps = ( " ").ToCharArray();

            String[] words = fldValue.Split(seps, StringSplitOptions.RemoveEmptyEntries);
            if (words.Length == 0)
                return false;

            if (fldType != null)
            {
                if (words[0].Equals(fldType))
                    return true;
            }
            else
            {
                if ((words[0].Equals("TIME") || words[0].Equals("DATE")) ||
                   (words[0].Equals("PAGE") || words[0].Equals("FORMCHECKBOX") ||
                   (words[0].Equals("NUMPAGES") || words[0].Equals("FORMDROPDOWN")) ||
                   (words[0].Equals("IF") || words[0].Equals("COMPARE") ||
                    (words[0].StartsWith("=") || words[0].Contains("=(")))))
                    return true;
            }
        }

        return false;
    }


    // Parse the format switch: after \* the words ROMAN and roman select upper or lower roman numbering.
    internal static DocumentFormat.OpenXml.Wordprocessing.NumberFormatValues abk(String[] arrayOfStrings, DocumentFormat.OpenXml.Wordprocessing.NumberFormatValues defFormat)
    {
        int x;
        // Each "\*" token toggles formatSwitch, and words are inspected only while it is 1. A
        // later roman or ROMAN overrides an earlier one, and other words keep defFormat. For
        // example, ["PAGE","\*","ROMAN"] gives UpperRoman, while ["\*","\*","roman"] returns
        // defFormat because the second "\*" switches reading off.
        int formatSwitch = 0;
        DocumentFormat.OpenXml.Wordprocessing.NumberFormatValues fmt = defFormat;

        for (x = 0; x < arrayOfStrings.Length; x++)
        {
            if (arrayOfStrings[x].Equals("\\*"))
            {
                if (formatSwitch == 0)
                    formatSwitch = 1;
                else
                    formatSwitch = 0;
            }
            else if (formatSwitch == 1)
            {
                if (arrayOfStrings[x].Equals("roman"))
                    fmt = DocumentFormat.OpenXml.Wordprocessing.NumberFormatValues.LowerRoman;
                else if (arrayOfStrings[x].Equals("ROMAN"))
                    fmt = DocumentFormat.OpenXml.Wordprocessing.NumberFormatValues.UpperRoman;
            }
        }

        return fmt;
    }

	/// <summary>
	/// Walks element and its siblings, and passes the first child of each RunProperties to abc with
	/// docxInfo.docxRunPr, 0 and null. Returns the result of the last abc call, or 1 when no
	/// RunProperties is found or element is null.
	/// </summary>
	internal static Int32 abt(DocxWindows.DocxInfo docxInfo, DocumentFormat.OpenXml.OpenXmlElement element)
	{
		Int32 ret = 1;

		if (element != null)
		{
			do
			{
				if (element is DocumentFormat.OpenXml.Wordprocessing.RunProperties)
				{
					DocumentFormat.OpenXml.OpenXmlElement firstChild = element.GetFirstChild<DocumentFormat.OpenXml.OpenXmlElement>();
					ret = Module1.abc(docxInfo, firstChild, docxInfo.docxRunPr, 0, null);
				}
				element = element.NextSibling();
			}
			while (element != null);
		}
		return ret;
	}

	/// <summary>
	/// Same steps as abt; abv calls it for the end-character properties of a structured document
	/// tag.
	/// </summary>
	internal static Int32 abu(DocxWindows.DocxInfo docxInfo, DocumentFormat.OpenXml.OpenXmlElement element)
	{
		Int32 ret = 1;

		if (element != null)
		{
			do
			{
				if (element is DocumentFormat.OpenXml.Wordprocessing.RunProperties)
				{
					DocumentFormat.OpenXml.OpenXmlElement firstChild = element.GetFirstChild<DocumentFormat.OpenXml.OpenXmlElement>();
					ret = Module1.abc(docxInfo, firstChild, docxInfo.docxRunPr, 0, null);
				}
				element = element.NextSibling();
			}
			while (element != null);
		}
		return ret;
	}

	/// <summary>
	/// Walks the children of a structured document tag. Properties go to abt, whose result is
	/// dropped. End-character properties go to abu, and block or run content goes to abs with the
	/// caller's range and layout arguments. Returns the last result stored in ret, or 1 if none.
	/// </summary>
	internal static Int32 abv(DocxWindows.DocxInfo docxInfo, DocumentFormat.OpenXml.OpenXmlElement element, DocxWindows.DocxPrgShapes docxPrgShapes, [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)] bool isParent, [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)] bool isParentfirst, Int32 sdtNum, Int32 childFirst, Int32 childLast, double logicalWidth)
	{
		int ret = 1;
		if (element != null)
		{
            do
			{
				if (element is DocumentFormat.OpenXml.Wordprocessing.SdtProperties)
				{
					DocumentFormat.OpenXml.OpenXmlElement firstChild = ((DocumentFormat.OpenXml.Wordprocessing.SdtProperties)element).GetFirstChild<DocumentFormat.OpenXml.OpenXmlElement>();
					Module1.abt(docxInfo, firstChild);
				}
                else if (element is DocumentFormat.OpenXml.Wordprocessing.SdtEndCharProperties)
				{
					DocumentFormat.OpenXml.OpenXmlElement firstChild3 = ((DocumentFormat.OpenXml.Wordprocessing.SdtEndCharProperties)element).GetFirstChild<DocumentFormat.OpenXml.OpenXmlElement>();
					ret = Module1.abu(docxInfo, firstChild3);
				}
                else if (element is DocumentFormat.OpenXml.Wordprocessing.SdtContentBlock)
				{
					DocumentFormat.OpenXml.OpenXmlElement firstChild2 = ((DocumentFormat.OpenXml.Wordprocessing.SdtContentBlock)element).GetFirstChild<DocumentFormat.OpenXml.OpenXmlElement>();
                    // A childLast of -1 means no upper bound and is replaced by the content's
                    // child count. Because the parameter itself is changed, that value carries
                    // over to any later content sibling in the same walk.
                    if (childLast == -1)
                        childLast = ((DocumentFormat.OpenXml.Wordprocessing.SdtContentBlock)(element)).ChildElements.Count;
                    ret = Module1.abs(docxInfo, firstChild2, null, docxPrgShapes, isParent, isParentfirst, childFirst, childLast, logicalWidth);
					// During load, after abs has laid out block content, yPos moves down by
					// sdtLastSpaceAfter.
					if (docxInfo.flags.isLoad != 0)
					{
						DocxWindows.DocxControls docxControls = docxInfo.controls;
						docxControls.yPos += docxInfo.sdtLastSpaceAfter;
					}
				}
                else if (element is DocumentFormat.OpenXml.Wordprocessing.SdtContentRun)
                {
                    DocumentFormat.OpenXml.OpenXmlElement firstChild5 = ((DocumentFormat.OpenXml.Wordprocessing.SdtContentRun)(element)).GetFirstChild<DocumentFormat.OpenXml.OpenXmlElement>();
                    if (childLast == -1)
                        childLast = ((DocumentFormat.OpenXml.Wordprocessing.SdtContentRun)(element)).ChildElements.Count;
                    ret = Module1.abs(docxInfo, firstChild5, null, docxPrgShapes, isParent, isParentfirst, childFirst, childLast, logicalWidth);
                }
                element = element.NextSibling();
			}
			while (element != null);
		}
		return ret;
	}
}
