/*
 * Reads paragraph-level DOCX properties from Open XML elements into the program's own property
 * records for layout, and interprets field codes. Most loaders take the shared docxInfo state and
 * one property element, write converted values into a DocxPrgPr, border or style record, and
 * return 1. Tab stops are kept as a doubly linked list sorted by position. Indentation is split
 * between numbering-level and paragraph-level values according to docxInfo.numberingParagraphPrp.
 * In the info pass, a page break before a paragraph also closes the current page record and opens
 * the next one. Structured document tags are walked sibling by sibling: their run properties go to
 * docxInfo.docxRunPr and their content goes to LoadBodyElements.
 */
using System;

using System.Runtime.InteropServices;

using DocumentFormat.OpenXml;
using DocumentFormat.OpenXml.Wordprocessing;
using DocumentFormat.OpenXml.Packaging;

internal partial class Module1
{
    /**************************************************************
    * ??????? ???????? ??????? ????? DOCX-??????? (TabStops)
    ***************************************************************
    * ?????????:
    * -DocxInfo &docxInfo - ???????? ?? ???? ??????? ???????? Docx-???????
    * -OpenXmlElement element - ???????? ?? ??????? ?????????? ??????? ?????? Docx-???????
    * -DocxPrgPr &docxPrs - ???????? ?? ?????? ???????? ?????? Docx-???????
    * ?????????? ????????:
    * - int - true(1) - ????????? ???? ????????
    ***************************************************************/
	internal static int LoadTabs(DocxWindows.DocxInfo docxInfo, DocumentFormat.OpenXml.OpenXmlElement element, DocxWindows.DocxPrgPr docxPrs)
	{
		// Walks element and each following sibling, skipping anything that is not a TabStop. Each
		// TabStop is merged into docxPrs.tabs, a doubly linked list sorted by ascending tabPos
		// that has first, last and count. A Clear stop removes the stop at the same position. Any
		// other stop is inserted in order, or, at an equal position, overwrites the existing
		// stop's leader, type and numbering mark. A null element leaves the list unchanged, and
		// the method returns 1.
		if (element != null)
		{
			while (true)
			{
				if (element as TabStop != null)
				{
					// The tabType, tabPos and tabLeader read below are whatever the abl call
					// leaves on this new stop.
					DocxWindows.DocxTab docxTab = new DocxWindows.DocxTab();
					abl(docxInfo, element, docxTab);
					// Stops read while docxInfo.numberingParagraphPrp is 1 carry numberingTab = 1.
					// That mark is also copied onto an existing stop at the same position.
					if (docxInfo.numberingParagraphPrp == 1)
					{
						docxTab.numberingTab = 1;
					}
					DocxWindows.DocxPrTabs tabs = docxPrs.tabs;
					// When the list is empty, a Clear stop is not treated as a removal and falls
					// through to the insert branch like any other stop.
					if (object.Equals(docxTab.tabType, TabStopValues.Clear) && tabs.first != null)
					{
						DocxWindows.DocxTab firstTab = tabs.first;
						DocxWindows.DocxTab curTab = firstTab;
						double tabPos = docxTab.tabPos;
						// Head case. For the list 100, 200, 300, a Clear at 100 leaves 200, 300
						// with count 2.
						if (firstTab.tabPos == tabPos)
						{
							tabs.first = firstTab.next;
							tabs.count--;
						}
						else
						{
							DocxWindows.DocxTab lastTab = tabs.last;
							// Tail case. For 100, 200, 300, a Clear at 300 makes 200 the last stop
							// and cuts its next link.
							if (lastTab != null && lastTab.tabPos == tabPos)
							{
								tabs.last = lastTab.prev;
								docxPrs.tabs.last.next = null;
								tabs.count--;
							}
							else
							{
								// General case: scan forward for an exact position match. If none
								// is found, the list and count stay as they were.
								while (curTab != null && curTab.tabPos != tabPos)
								{
									curTab = curTab.next;
								}
								if (curTab != null)
								{
									// Joins the neighbours on either side of the removed stop to
									// each other.
									DocxWindows.DocxTab prev = curTab.prev;
									DocxWindows.DocxTab next = curTab.next;
									if (prev != null)
									{
										prev.next = next;
									}
									if (next != null)
									{
										next.prev = prev;
									}
									tabs.count--;
								}
							}
						}
					}
					else
					{
						// tabAdded stays true except when an existing stop at the same position is
						// updated, so count grows only when a node is actually linked in.
						bool tabAdded = true;
						DocxWindows.DocxTab firstTab = tabs.first;
						// The first stop in an empty list becomes both head and tail.
						if (firstTab == null)
						{
							tabs.first = docxTab;
							docxPrs.tabs.last = docxTab;
						}
						else
						{
							DocxWindows.DocxTab lastTab = tabs.last;
							double tabPos = docxTab.tabPos;
							// A position strictly beyond the tail is appended. For 100, 200, a
							// stop at 250 gives 100, 200, 250, with 250 as last and 200 as its
							// prev.
							if (tabPos > lastTab.tabPos)
							{
								lastTab.next = docxTab;
								DocxWindows.DocxTab oldLast = lastTab;
								tabs.last = lastTab.next;
								docxPrs.tabs.last.prev = oldLast;
							}
							else if (tabPos < firstTab.tabPos)
							{
								// A position strictly before the head is prepended, and the old
								// head is linked back to the new one.
								DocxWindows.DocxTab next = firstTab;
								tabs.first = docxTab;
								docxPrs.tabs.first.next = next;
								DocxWindows.DocxTab first = docxPrs.tabs.first;
								first.next.prev = first;
							}
							else
							{
								// The position lies between head and tail inclusive, so advance to
								// the first stop whose tabPos is not less than the new one. For
								// 100, 200, 300, a stop at 150 stops the scan at 200.
								DocxWindows.DocxTab curTab = firstTab;
								while (curTab.tabPos < tabPos)
								{
									curTab = curTab.next;
									if (curTab == null)
									{
										break;
									}
								}
								// An equal position keeps the existing node, which takes over the
								// new stop's leader, numbering mark and type; count is unchanged.
								// A right stop at 200 followed by a centre stop at 200 leaves one
								// stop at 200 with the centre type.
								if (curTab.tabPos == tabPos)
								{
									curTab.tabLeader = docxTab.tabLeader;
									curTab.numberingTab = docxTab.numberingTab;
									curTab.tabType = docxTab.tabType;
									tabAdded = false;
								}
								else
								{
									// The new stop is inserted before curTab. For 150 in 100, 200,
									// 300, it gets prev 100 and next 200, and both neighbours
									// point back to it.
									DocxWindows.DocxTab prevTab = null;
									if (curTab != null)
									{
										prevTab = curTab.prev;
									}
									docxTab.next = curTab;
									docxTab.prev = prevTab;
									if (prevTab != null)
									{
										prevTab.next = docxTab;
									}
									if (curTab != null)
									{
										curTab.prev = docxTab;
									}
								}
							}
						}
						if (tabAdded)
						{
							DocxWindows.DocxPrTabs countTabs = docxPrs.tabs;
							countTabs.count++;
						}
					}
				}
				// Siblings are processed in document order. A later stop at an existing position
				// therefore overrides an earlier one, and a Clear removes only stops merged before
				// it.
				element = element.NextSibling();
				if (element == null)
				{
					break;
				}
			}
		}
		return 1;
	}

    /**************************************************************
    * ??????? ???????? ??????? ????? DOCX-??????? (Indentation)
    ***************************************************************
    * ?????????:
    * -DocxInfo &docxInfo - ???????? ?? ???? ??????? ???????? Docx-???????
    * -OpenXmlElement element - ???????? ?? ??????? ?????????? ??????? ?????? Docx-???????
    * -DocxPrgPr &docxPrs - ???????? ?? ?????? ???????? ?????? Docx-???????
    * ?????????? ????????:
    * - int - true(1) - ????????? ???? ????????
    ***************************************************************/
    internal static int LoadIndentation(DocxWindows.DocxInfo docxInfo, DocumentFormat.OpenXml.OpenXmlElement element, DocxWindows.DocxPrgPr docxPrs)
    {
        // The cast requires element to be an Indentation. Each present attribute is converted by
        // NumberOnePoint4MillimetersOrADotOnTheScreen using docxInfo.pageDPI and docxInfo.culture.
        // Absent attributes leave earlier values in place.
        Indentation indentation = (Indentation)element;
        // While numbering properties are loaded, values go to docxPrs.NumberingIndentation and
        // each one sets its bXxx flag to 1. numberingIndentationSet then records that a numbering
        // indent exists for this docxPrs.
        if (docxInfo.numberingParagraphPrp == 1)
        {
            if (indentation.Hanging != null)
            {
                docxPrs.NumberingIndentation.hanging = DocxWindows.ExportDocument.NumberOnePoint4MillimetersOrADotOnTheScreen(indentation.Hanging.Value, docxInfo.pageDPI, docxInfo.culture);
                docxPrs.NumberingIndentation.indentType = 2;
                docxPrs.NumberingIndentation.bHanging = 1;
            }
            // FirstLine is checked after Hanging. When both are present, both values are stored
            // but indentType ends as 1.
            if(indentation.FirstLine != null)
            {
                docxPrs.NumberingIndentation.firstLine = DocxWindows.ExportDocument.NumberOnePoint4MillimetersOrADotOnTheScreen(indentation.FirstLine.Value, docxInfo.pageDPI, docxInfo.culture);
                docxPrs.NumberingIndentation.indentType = 1;
                docxPrs.NumberingIndentation.bFirstLine = 1;
            }

            if (indentation.Left != null)
            {
                docxPrs.NumberingIndentation.left = DocxWindows.ExportDocument.NumberOnePoint4MillimetersOrADotOnTheScreen(indentation.Left.Value, docxInfo.pageDPI, docxInfo.culture);
                docxPrs.NumberingIndentation.bLeft = 1;
            }

            if (indentation.Right != null)
            {
                docxPrs.NumberingIndentation.right = DocxWindows.ExportDocument.NumberOnePoint4MillimetersOrADotOnTheScreen(indentation.Right.Value, docxInfo.pageDPI, docxInfo.culture);
                docxPrs.NumberingIndentation.bRight = 1;
            }
            // Start is read after Left and writes the same left field, so Start wins when both
            // exist.
            if (indentation.Start != null)
            {
                docxPrs.NumberingIndentation.left = DocxWindows.ExportDocument.NumberOnePoint4MillimetersOrADotOnTheScreen(indentation.Start.Value, docxInfo.pageDPI, docxInfo.culture);
                docxPrs.NumberingIndentation.bLeft = 1;
            }
            docxPrs.numberingIndentationSet = 1;
        }
        else
        {
            // Paragraph branch: values go to docxPrs.indentation. If the numbering branch already
            // ran for this docxPrs, the matching bXxx flag on NumberingIndentation is reset to 0
            // for each side the paragraph sets, and the numbering indentType follows the
            // paragraph's type. If the paragraph indentation is read first, nothing is reset, and
            // a later numbering indentation sets its flags back to 1.
            if (indentation.Hanging != null)
            {
                docxPrs.indentation.hanging = DocxWindows.ExportDocument.NumberOnePoint4MillimetersOrADotOnTheScreen(indentation.Hanging.Value, docxInfo.pageDPI, docxInfo.culture);
                docxPrs.indentation.indentType = 2;

                if (docxPrs.numberingIndentationSet == 1)
                {
                    docxPrs.NumberingIndentation.bHanging = 0;
                    docxPrs.NumberingIndentation.indentType = 2;
                }
            }

            if (indentation.FirstLine != null)
            {
                docxPrs.indentation.firstLine = DocxWindows.ExportDocument.NumberOnePoint4MillimetersOrADotOnTheScreen(indentation.FirstLine.Value, docxInfo.pageDPI, docxInfo.culture);
                docxPrs.indentation.indentType = 1;
                if (docxPrs.numberingIndentationSet == 1)
                {
                    docxPrs.NumberingIndentation.bFirstLine = 0;
                    docxPrs.NumberingIndentation.indentType = 1;
                }
            }

            if (indentation.Left != null)
            {
                docxPrs.indentation.left = DocxWindows.ExportDocument.NumberOnePoint4MillimetersOrADotOnTheScreen(indentation.Left.Value, docxInfo.pageDPI, docxInfo.culture);
                if (docxPrs.numberingIndentationSet == 1)
                {
                    docxPrs.NumberingIndentation.bLeft = 0;
                }

            }

            if (indentation.Right != null)
            {
                docxPrs.indentation.right = DocxWindows.ExportDocument.NumberOnePoint4MillimetersOrADotOnTheScreen(indentation.Right.Value, docxInfo.pageDPI, docxInfo.culture);
                if (docxPrs.numberingIndentationSet == 1)
                {
                    docxPrs.NumberingIndentation.bRight = 0;
                }
            }
            // As in the numbering branch, Start overrides Left here.
            if (indentation.Start != null)
            {
                docxPrs.indentation.left = DocxWindows.ExportDocument.NumberOnePoint4MillimetersOrADotOnTheScreen(indentation.Start.Value, docxInfo.pageDPI, docxInfo.culture);
                if (docxPrs.numberingIndentationSet == 1)
                {
                    docxPrs.NumberingIndentation.bLeft = 0;
                }
            }
        }
        return 1;
    }

    /**************************************************************
    * ??????? ???????? ??????? ????? DOCX-??????? (ContextualSpacing)
    ***************************************************************
    * ?????????:
    * -DocxInfo &docxInfo - ???????? ?? ???? ??????? ???????? Docx-???????
    * -OpenXmlElement element - ???????? ?? ??????? ?????????? ??????? ?????? Docx-???????
    * -DocxPrgPr &docxPrs - ???????? ?? ?????? ???????? ?????? Docx-???????
    * ?????????? ????????:
    * - int - true(1) - ????????? ???? ????????
    ***************************************************************/
    internal static int LoadContextualSpacing(DocxWindows.DocxInfo docxInfo, DocumentFormat.OpenXml.OpenXmlElement element, DocxWindows.DocxPrgPr docxPrs)
    {
        // The cast requires a ContextualSpacing element. Following the Open XML on/off rule, a
        // bare element with no Val means true, while a Val of 0 or false gives false.
        ContextualSpacing docxElem = (ContextualSpacing)element;
        if (docxElem.Val != null)
        {
            docxPrs.contextualSpacing = OnOffValue.ToBoolean(docxElem.Val);
        }
        else
        {
            docxPrs.contextualSpacing = true;
        }
        return 1;
    }

    /**************************************************************
    * ??????? ???????? ??????? ????? DOCX-??????? (PageBreakBefore)
    ***************************************************************
    * ?????????:
    * -DocxInfo &docxInfo - ???????? ?? ???? ??????? ???????? Docx-???????
    * -OpenXmlElement element - ???????? ?? ??????? ?????????? ??????? ?????? Docx-???????
    * -DocxPrgPr &docxPrs - ???????? ?? ?????? ???????? ?????? Docx-???????
    * ?????????? ????????:
    * - int - true(1) - ????????? ???? ????????
    ***************************************************************/
    internal static int LoadPageBreakBefore(DocxWindows.DocxInfo docxInfo, DocumentFormat.OpenXml.OpenXmlElement element, DocxWindows.DocxPrgPr docxPrs)
    {
        // defaultCondition is compared with the parsed value once the guards below pass. A true
        // value there turns on the paragraph break flag.
        bool defaultCondition = true;
        bool pageBreakBefore;
        PageBreakBefore docxElem = (PageBreakBefore)element;
        // As for other on/off properties, a missing Val means the break is requested.
        if (docxElem.Val != null)
        {
            pageBreakBefore = OnOffValue.ToBoolean(docxElem.Val);
        }
        else
        {
            pageBreakBefore = true;
        }

        bool setBreakBefore = false;
        int parentElementsCount = docxInfo.parentElementsCount;
        // A parentElementsCount of 0 skips the page bookkeeping and goes straight to the fallback
        // cases below.
        if (parentElementsCount != 0)
        {
            int isInfo = docxInfo.flags.isInfo;
            // In the info pass the block is skipped when this parent element already opens the
            // current page and no recalculation from the beginning is running. Otherwise a second
            // page would be opened at the same element.
            if (isInfo != 1 || parentElementsCount != docxInfo.docxPageElements[docxInfo.curPageNum - 1].first.parent || docxInfo.flags.recalculatFromBeginning != 0)
            {
                // The first element of a load pass is also excluded here; the fallback below
                // handles it.
                if (docxInfo.flags.isLoad != 1 || docxInfo.flags.firstElement != 1)
                {
                    if (pageBreakBefore && docxInfo.flags.recalculatFromBeginning == 0)
                    {
                        // In the info pass the break closes the current page record and opens the
                        // next one. With parentElementsCount 5 on page 2, page 2's last.parent
                        // becomes 4, with child and prgLineNum -1. curPageNum then becomes 3, and
                        // page 3 starts at parent 5, child 0.
                        if (isInfo != 0)
                        {
                            docxInfo.docxPageElements[docxInfo.curPageNum - 1].last.parent = parentElementsCount - 1;

                            docxInfo.docxPageElements[docxInfo.curPageNum - 1].last.child = -1;
                            docxInfo.docxPageElements[docxInfo.curPageNum - 1].last.prgLineNum = -1;
                            // setPageFootnoteHeight and uc run before curPageNum is advanced, so
                            // both work on the page being closed. uc receives that page's last
                            // parent.
                            setPageFootnoteHeight(docxInfo);
                            uc(docxInfo, docxInfo.docxPageElements[docxInfo.curPageNum - 1].last.parent, -1);
                            docxInfo.curPageNum += 1;
                            int i;
                            // From here on, curPageNum - 1 indexes the new page.
                            // moveWrapSquaresToPrevPage runs after the increment, and the
                            // section's per-line heights and lineCount are reset to zero.
                            moveWrapSquaresToPrevPage(docxInfo);
                            for (i = 0; i < docxInfo.curSectPr.lineCount; i += 1)
                            {
                                docxInfo.curSectPr.lineHeight[i] = 0;
                            }
                            docxInfo.curSectPr.lineCount = 0;

                            // When abstract numbering definitions exist, the new page gets a fresh
                            // array of the same length, which tz fills from
                            // docxInfo.docxAbstractNumList. A null or empty list leaves the page's
                            // array as it was.
                            DocxWindows.DocxAbstractNumbering[] docxAbstractNumList;
                            docxAbstractNumList = docxInfo.docxAbstractNumList;
                            if (null != docxAbstractNumList)
                            {
                                int abstractNumLen;
                                abstractNumLen = docxAbstractNumList.Length;
                                if (abstractNumLen > 0)
                                {
                                    docxInfo.docxPageElements[docxInfo.curPageNum - 1].docxAbstractNumList = new DocxWindows.DocxAbstractNumbering[abstractNumLen];
                                    tz(docxInfo.docxAbstractNumList, docxInfo.docxPageElements[docxInfo.curPageNum - 1].docxAbstractNumList);
                                }
                            }
                            updateFootnoteHeight(docxInfo);
                            docxInfo.docxPageElements[docxInfo.curPageNum - 1].first.parent = docxInfo.parentElementsCount;
                            docxInfo.docxPageElements[docxInfo.curPageNum - 1].first.parentElement = docxInfo.parentElement;
                            docxInfo.docxPageElements[docxInfo.curPageNum - 1].first.child = 0;
                            docxInfo.docxPageElements[docxInfo.curPageNum - 1].last.prgLineNum = 0;
                            docxInfo.docxPageElements[docxInfo.curPageNum - 1].sectPr = docxInfo.curSectPr;
                            defIncreaseFileArrayElement(docxInfo, DocxWindows.DocxCurrentPosition.RUN_IN_PARAGRAPH_ELEMENT);
                        }
                        // Apart from the info-pass work, a rendering load pass or object
                        // collection also calls defIncreaseFileArrayElement once with the same
                        // argument.
                        if (docxInfo.flags.isLoad != 0 || docxInfo.flags.getDocxObjects != 0)
                        {
                            if (docxInfo.flags.isRender != 0)
                                defIncreaseFileArrayElement(docxInfo, DocxWindows.DocxCurrentPosition.RUN_IN_PARAGRAPH_ELEMENT);
                        }
                    }
                    // This point is reached whenever the outer guards pass, including during
                    // recalculation from the beginning. In that case no page is closed, but the
                    // break flag is still set.
                    if (pageBreakBefore == defaultCondition)
                        setBreakBefore = true;
                }
            }
        }
        if (!setBreakBefore)
        {
            // These cases cover paragraphs not handled above. The first body element, or the
            // first element of the page, in a load pass takes the value as written. In the info
            // pass a break is kept when the previous page ended on a page break.
            if ((docxInfo.parentElementsCount == 0 || docxInfo.flags.firstElement == 1) && docxInfo.flags.isLoad == 1)
            {
                setBreakBefore = pageBreakBefore;
            }
            else if (pageBreakBefore &&
                docxInfo.flags.isInfo == 1 &&
                docxInfo.docxPageElements[docxInfo.curPageNum - 1].lastElementPageBreak == 1)
            {
                setBreakBefore = true;
            }
        }
        // This method only ever sets paragraphBreakBefore to 1. When no break applies, whatever
        // value the flag already held is left as it is.
        if (setBreakBefore)
        {
            docxInfo.docxPrgLinePr.paragraphBreakBefore = 1;
        }
        return 1;
    }


	/**************************************************************
	* ??????? ???????? ??????? ????? DOCX-??????? (KeepLines)
	***************************************************************
	* ?????????:
	* -DocxInfo &docxInfo - ???????? ?? ???? ??????? ???????? Docx-???????
	* -OpenXmlElement element - ???????? ?? ??????? ?????????? ??????? ?????? Docx-???????
	* ?????????? ????????:
	* - int - true(1) - ????????? ???? ????????
	***************************************************************/
    internal static int LoadKeepLines(DocxWindows.DocxInfo docxInfo, DocumentFormat.OpenXml.OpenXmlElement element)
    {
        return 1;
    }

    /**************************************************************
    * ??????? ???????? ??????? ????? DOCX-??????? (ConditionalFormatStyle)
    ***************************************************************
    * ?????????:
    * -DocxInfo &docxInfo - ???????? ?? ???? ??????? ???????? Docx-???????
    * -OpenXmlElement element - ???????? ?? ??????? ?????????? ??????? ?????? Docx-???????
    * -DocxConditionalFormatStyle &docxCnfStyle - ???????? ?? ?????? ???????? ?????? Docx-??????? ? ??????? ??? ??????? ?? ??????????? ("1 0 ?" ), ?????????? ??????-??? ????? ????? # XML-?????
    * ?????????? ????????:
    * - int - true(1) - ????????? ???? ????????
    ***************************************************************/
    internal static int LoadConditionalFormatStyle(DocxWindows.DocxInfo docxInfo, DocumentFormat.OpenXml.OpenXmlElement element, DocxWindows.DocxConditionalFormatStyle docxCnfStyle)
    {
        // The cast requires a ConditionalFormatStyle. When the compact Val string is present, it
        // is read position by position as 12 flags, where any character other than '0' means on,
        // and the separate attributes are ignored. For example, 100000000001 sets firstRow and
        // swCell true and the other ten false. Without Val, each present attribute sets its flag
        // and absent ones keep their values.
        ConditionalFormatStyle docxElem = (ConditionalFormatStyle)element;
        if (docxElem.Val != null)
        {
            char[] w = docxElem.Val.Value.ToLower().ToCharArray();
            docxCnfStyle.firstRow = w[0] != '0';
            docxCnfStyle.lastRow = w[1] != '0';
            docxCnfStyle.firstCol = w[2] != '0';
            docxCnfStyle.lastCol = w[3] != '0';
            docxCnfStyle.band1Vert = w[4] != '0';
            docxCnfStyle.band2Vert = w[5] != '0';
            docxCnfStyle.band1Horz = w[6] != '0';
            docxCnfStyle.band2Horz = w[7] != '0';
            // Positions 8 to 11 feed neCell, nwCell, seCell and swCell in that order. In the
            // attribute branch below, FirstRowFirstColumn feeds nwCell and FirstRowLastColumn
            // feeds neCell.
            docxCnfStyle.neCell = w[8] != '0';
            docxCnfStyle.nwCell = w[9] != '0';
            docxCnfStyle.seCell = w[10] != '0';
            docxCnfStyle.swCell = w[11] != '0';
        }
        else
        {
            if (docxElem.FirstRow != null)
            {
                docxCnfStyle.firstRow = OnOffValue.ToBoolean(docxElem.FirstRow.Value);
            }
            if (docxElem.LastRow != null)
            {
                docxCnfStyle.lastRow = OnOffValue.ToBoolean(docxElem.LastRow.Value);
            }
            if (docxElem.FirstColumn != null)
            {
                docxCnfStyle.firstCol = OnOffValue.ToBoolean(docxElem.FirstColumn.Value);
            }
            if (docxElem.LastColumn != null)
            {
                docxCnfStyle.lastCol = OnOffValue.ToBoolean(docxElem.LastColumn.Value);
            }
            if (docxElem.OddVerticalBand != null)
            {
                docxCnfStyle.band1Vert = OnOffValue.ToBoolean(docxElem.OddVerticalBand.Value);
            }
            if (docxElem.EvenVerticalBand != null)
            {
                docxCnfStyle.band2Vert = OnOffValue.ToBoolean(docxElem.EvenVerticalBand.Value);
            }
            if (docxElem.OddHorizontalBand != null)
            {
                docxCnfStyle.band1Horz = OnOffValue.ToBoolean(docxElem.OddHorizontalBand.Value);
            }
            if (docxElem.EvenHorizontalBand != null)
            {
                docxCnfStyle.band2Horz = OnOffValue.ToBoolean(docxElem.EvenHorizontalBand.Value);
            }
            if (docxElem.FirstRowFirstColumn != null)
            {
                docxCnfStyle.nwCell = OnOffValue.ToBoolean(docxElem.FirstRowFirstColumn.Value);
            }
            if (docxElem.FirstRowLastColumn != null)
            {
                docxCnfStyle.neCell = OnOffValue.ToBoolean(docxElem.FirstRowLastColumn.Value);
            }
            if (docxElem.LastRowFirstColumn != null)
            {
                docxCnfStyle.swCell = OnOffValue.ToBoolean(docxElem.LastRowFirstColumn.Value);
            }
            if (docxElem.LastRowLastColumn != null)
            {
                docxCnfStyle.seCell = OnOffValue.ToBoolean(docxElem.LastRowLastColumn.Value);
            }
        }
        return 1;

    }
    /** ??????? ?????? ????? ??????? ******************************************
    * ???????? ??????? ? DOCX (Border)
    ******************************************************************************/
    internal static int LoadRunBorder(DocumentFormat.OpenXml.Wordprocessing.Border bdr, DocxWindows.DocxPrBorder RunBorder)
    {

        // haveBorder is set as soon as a Border is passed, even if it carries no attributes. Color
        // goes through HexToColor with 0XFF000000 as its second argument. Space and Size are cast
        // to int as written, without the DPI conversion used for indentation.
        RunBorder.haveBorder = 1;

        if (bdr.Color != null)
        {
            RunBorder.color = HexToColor(bdr.Color.Value, 0XFF000000);
        }

        if (bdr.Val != null)
        {
            RunBorder.type = bdr.Val;
        }

        if (bdr.Space != null)
        {
            RunBorder.space = (int)bdr.Space.Value;
        }

        if (bdr.Size != null)
        {
            RunBorder.width = (int)bdr.Size.Value;
        }

        return 1;
    }


    /** ??????? ?????? ????? ??????? ******************************************
    * ???????? ??????? ? DOCX (Border)
    ******************************************************************************/
    internal static int LoadBorderType(DocumentFormat.OpenXml.Wordprocessing.BorderType borderType, DocxWindows.DocxPrBorder PrBorder)
    {

        // Works the same way as LoadRunBorder and also reads the Frame and Shadow on/off
        // attributes. Absent attributes keep the record's earlier values.
        PrBorder.haveBorder = 1;

        if (borderType.Color != null)
        {
            PrBorder.color = HexToColor(borderType.Color.Value, 0XFF000000);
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
            PrBorder.space = (int)borderType.Space.Value;
        }

        if (borderType.Size != null)
        {
            PrBorder.width = (int)borderType.Size.Value;
        }

        return 1;
    }


    /** ??????? ?????? ????? ??????? *****************************************
    * ???????? ?????????? ?????? ? DOCX (ParagraphBorders)
    ******************************************************************************/
    internal static int LoadParagraphBorders(DocxWindows.DocxInfo docxInfo, DocumentFormat.OpenXml.OpenXmlElement element, DocxWindows.DocxPrBorders prgBorders)
    {

        // The cast requires a ParagraphBorders element. Only the top, left, right and bottom
        // children are read, each into the matching side record through LoadBorderType. A missing
        // side is left untouched, so its haveBorder keeps any earlier value.
        DocumentFormat.OpenXml.Wordprocessing.ParagraphBorders docxElem = (DocumentFormat.OpenXml.Wordprocessing.ParagraphBorders)element;

        if (docxElem.TopBorder != null)
        {
            LoadBorderType(docxElem.TopBorder, prgBorders.top);
        }
        if (docxElem.LeftBorder != null)
        {
            LoadBorderType(docxElem.LeftBorder, prgBorders.left);
        }
        if (docxElem.RightBorder != null)
        {
            LoadBorderType(docxElem.RightBorder, prgBorders.right);
        }
        if (docxElem.BottomBorder != null)
        {
            LoadBorderType(docxElem.BottomBorder, prgBorders.bottom);
        }


        return 1;
    }


    /** ??????? ?????? ????? ??????? ******************************************
    * ???????? ??????? ????????? ? DOCX (Shading)
    ******************************************************************************/
    internal static int LoadShading(DocxWindows.DocxInfo docxInfo, DocumentFormat.OpenXml.OpenXmlElement element, DocxWindows.DocxPrgPr docxPrs)
    {

        // haveShading becomes true even when no Fill is given. bAuto is true only for the exact
        // spellings auto and Auto. In both cases the Fill text is still passed to HexToColor with
        // 0XFFFFFFFF as its second argument.
        docxPrs.shading.haveShading = true;

        DocumentFormat.OpenXml.Wordprocessing.Shading docxElem = (DocumentFormat.OpenXml.Wordprocessing.Shading)element;
        if (docxElem.Fill != null)
        {
            if (docxElem.Fill.Value != null &&
                (docxElem.Fill.Value.Equals("auto") || docxElem.Fill.Value.Equals("Auto")))
            {
                docxPrs.shading.bAuto = true;
            }
            else
            {
                docxPrs.shading.bAuto = false;
            }
            docxPrs.shading.fill = HexToColor(docxElem.Fill.Value, 0XFFFFFFFF);
        }

        return 1;
    }



    /// <summary>
    /// Splits the code on spaces, drops empty pieces, and tests the first word case-sensitively.
    /// With fldType given, only an exact match counts and the keyword list is not consulted. With
    /// fldType null, the word must be a listed keyword, start with '=' or contain '=('. For
    /// example, PAGE \* roman returns true for fldType null or PAGE. Null or blank input returns
    /// false.
    /// </summary>
    internal static bool IsKnownField(string fldValue, string fldType)
    {
        string delimStr = " ";
        string[] TmpArrayOfStrings;
        if (fldValue != null)
        {
            TmpArrayOfStrings = fldValue.Split(delimStr.ToCharArray(), System.StringSplitOptions.RemoveEmptyEntries);
            if (TmpArrayOfStrings.Length == 0)
                return false;
            if (fldType != null)
            {
                if (TmpArrayOfStrings[0].Equals(fldType))
                    return true;
            }
            else if (TmpArrayOfStrings[0].Equals("TIME") ||
                TmpArrayOfStrings[0].Equals("DATE") ||
                TmpArrayOfStrings[0].Equals("PAGE") ||
                TmpArrayOfStrings[0].Equals("FORMCHECKBOX") ||
                TmpArrayOfStrings[0].Equals("NUMPAGES") ||
                TmpArrayOfStrings[0].Equals("FORMDROPDOWN") ||
                TmpArrayOfStrings[0].Equals("IF") ||
                TmpArrayOfStrings[0].Equals("COMPARE") ||
                TmpArrayOfStrings[0].StartsWith("=") ||
                TmpArrayOfStrings[0].Contains("=(")
                )
                return true;
        }
        return false;
    }



    /** ??????? ?????? ????? ??????? ******************************************
    * ??????? ???????? ?????????? ?????? ???? ?? ???????? ??????????
    ******************************************************************************/
    internal static DocumentFormat.OpenXml.Wordprocessing.NumberFormatValues GetFieldNumberFormat(string[] arrayOfStrings, DocumentFormat.OpenXml.Wordprocessing.NumberFormatValues defFormat)
    {
        // Each \* word toggles nexText, so only the words after an odd \* and before the next \*
        // are examined. roman selects LowerRoman and ROMAN selects UpperRoman; a later match wins
        // and any other word keeps the current value. For example, PAGE \* ROMAN gives UpperRoman,
        // while PAGE \* \* roman gives defFormat because the second \* switches the scan off.
        int i;
        int nexText = 0;
        DocumentFormat.OpenXml.Wordprocessing.NumberFormatValues formatCurr = defFormat;

        for (i = 0; i < arrayOfStrings.Length; i += 1)
        {
            if (arrayOfStrings[i].Equals("\\*"))
            {
                if (nexText == 0)
                {
                    nexText = 1;
                    continue;
                }
                else
                {
                    nexText = 0;
                    continue;
                }
            }
            else
            {
                if (nexText == 0)
                    continue;
            }
            if (arrayOfStrings[i].Equals("roman"))
            {
                formatCurr = NumberFormatValues.LowerRoman;
                continue;
            }
            if (arrayOfStrings[i].Equals("ROMAN"))
            {
                formatCurr = NumberFormatValues.UpperRoman;
                continue;
            }
        }
        return formatCurr;
    }


    /** ??????? ?????? ????? ??????? ******************************************
    * ??????????? ????? ?? ???????? (?? ???????? ?? ????? ???????? ???????? ?? ?????????
    * ? ????? ?????)
    ******************************************************************************/
    internal static int LoadSdtProperties(DocxWindows.DocxInfo docxInfo, DocumentFormat.OpenXml.OpenXmlElement element)
    {
        // Walks element and its siblings. For each RunProperties, its first child is passed to abu
        // together with docxInfo.docxRunPr. The return value is that of the last abu call, or 1
        // when element is null or no RunProperties is found.
        int result = 1;
        if (element != null)
        {
            while (true)
            {
                if (element as DocumentFormat.OpenXml.Wordprocessing.RunProperties != null)
                {
                    DocumentFormat.OpenXml.OpenXmlElement first = element.GetFirstChild<DocumentFormat.OpenXml.OpenXmlElement>();
                    result = abu(docxInfo, first, docxInfo.docxRunPr, 0, null);
                }
                element = element.NextSibling();
                if (element == null)
                {
                    break;
                }
            }
        }
        return result;
    }
    /** ??????? ?????? ????? ??????? ******************************************
    * ??????????? ????? ?? ????????? (?? ???????? ?? ????? ???????? ???????? ?? ?????????
    * ? ????? ?????)
    ******************************************************************************/
    internal static int LoadSdtEndCharProperties(DocxWindows.DocxInfo docxInfo, DocumentFormat.OpenXml.OpenXmlElement element)
    {
        // Performs the same walk as LoadSdtProperties and writes into the same docxInfo.docxRunPr.
        // The tag's properties and its end-character properties therefore feed one shared
        // run-property record.
        int result = 1;
        if (element != null)
        {
            while (true)
            {
                if (element as DocumentFormat.OpenXml.Wordprocessing.RunProperties != null)
                {
                    DocumentFormat.OpenXml.OpenXmlElement first = element.GetFirstChild<DocumentFormat.OpenXml.OpenXmlElement>();
                    result = abu(docxInfo, first, docxInfo.docxRunPr, 0, null);
                }
                element = element.NextSibling();
                if (element == null)
                {
                    break;
                }
            }
        }
        return result;
    }

    /** ??????? ?????? ????? ??????? ******************************************
    * ???????????? ????? ?? ?????? ???????
    ******************************************************************************/
    internal static int LoadSdtElement(DocxWindows.DocxInfo docxInfo, DocumentFormat.OpenXml.OpenXmlElement element, DocxWindows.DocxPrgShapes docxPrgShapes, [MarshalAs(UnmanagedType.U1)] bool isParent, [MarshalAs(UnmanagedType.U1)] bool isParentfirst, int sdtNum, int childFirst, int childLast, double logicalWidth)
    {
        // Walks the tag's children in sibling order and hands each content element to
        // LoadBodyElements with the caller's flags, range and logicalWidth. The result is that of
        // the last content or end-character step, or 1 if neither occurs.
        int result = 1;
        if (element != null)
        {
            for (; ; )
            {
                if (element as DocumentFormat.OpenXml.Wordprocessing.SdtProperties != null)
                {
                    // The result of the properties step is not kept; only the end-character and
                    // content steps assign result.
                    LoadSdtProperties(docxInfo, ((DocumentFormat.OpenXml.Wordprocessing.SdtProperties)element).GetFirstChild<DocumentFormat.OpenXml.OpenXmlElement>());
                }
                else if (element as DocumentFormat.OpenXml.Wordprocessing.SdtEndCharProperties != null)
                {
                    result = LoadSdtEndCharProperties(docxInfo, ((DocumentFormat.OpenXml.OpenXmlElement)element).GetFirstChild<DocumentFormat.OpenXml.OpenXmlElement>());
                }

                else if (element as DocumentFormat.OpenXml.Wordprocessing.SdtContentBlock != null)
                {
                    DocumentFormat.OpenXml.OpenXmlElement first = ((DocumentFormat.OpenXml.OpenXmlElement)element).GetFirstChild<DocumentFormat.OpenXml.OpenXmlElement>();
                    // A childLast of -1 stands for the whole content and is replaced by this
                    // element's child count; for example, a block with 4 children turns it into 4.
                    // The replaced value stays in force for any later content sibling.
                    if (childLast == -1)
                    {
                        childLast = ((DocumentFormat.OpenXml.OpenXmlElement)element).ChildElements.Count;
                    }
                    result = LoadBodyElements(docxInfo, first, null, docxPrgShapes, isParent, isParentfirst, childFirst, childLast, logicalWidth);

                    // In a load pass, the y position advances by docxInfo.sdtLastSpaceAfter after
                    // block content. Run content below gets no such adjustment.
                    if (docxInfo.flags.isLoad != 0)
                    {
                        docxInfo.controls.yPos += docxInfo.sdtLastSpaceAfter;
                    }

                }
                else if (element as DocumentFormat.OpenXml.Wordprocessing.SdtContentRun != null)
                {
                    DocumentFormat.OpenXml.OpenXmlElement first = ((DocumentFormat.OpenXml.OpenXmlElement)element).GetFirstChild<DocumentFormat.OpenXml.OpenXmlElement>();
                    if (childLast == -1)
                    {
                        childLast = ((DocumentFormat.OpenXml.OpenXmlElement)element).ChildElements.Count;
                    }
                    result = LoadBodyElements(docxInfo, first, null, docxPrgShapes, isParent, isParentfirst, childFirst, childLast, logicalWidth);
                }

                element = element.NextSibling();
                if (element == null)
                {
                    break;
                }
            }
        }
        return result;
    }


    /** ??????? ?????? ????? ??????? ******************************************
    * ?? ??????? ????????? ???? ??? ?????????
    ******************************************************************************/
    internal static unsafe int ProcessFieldCode(DocxWindows.DocxInfo docxInfo, string fldCode, ref string resultText, int* fldType)
    {
        // A null code returns 1 and leaves resultText and *fldType unchanged.
        if (fldCode == null)
            return 1;
        // For a known keyword, fldCodeBuf[0] exists because IsKnownField split the same string the
        // same way and found it non-empty. Check boxes, drop-downs and DATE or TIME only set
        // *fldType to 1, 2 or 3 and return without touching resultText.
        if (IsKnownField(fldCode, null))
        {

            string[] fldCodeBuf;
            string res;
            string delimStr = " ";
            fldCodeBuf = fldCode.Split(delimStr.ToCharArray(), System.StringSplitOptions.RemoveEmptyEntries);
            if (fldCodeBuf[0].Equals("FORMCHECKBOX"))
            {
                *fldType = 1;
                return 1;
            }
            else if (fldCodeBuf[0].Equals("FORMDROPDOWN"))
            {
                *fldType = 2;
                return 1;
            }
            else if (fldCodeBuf[0].Equals("DATE") || fldCodeBuf[0].Equals("TIME"))
            {
                *fldType = 3;
                return 1;
            }
            // Other known fields, such as NUMPAGES or a formula starting with '=', go to
            // EvaluateField. A null evaluation falls back to
            // docxInfo.docxComplexField.fldTempValue, the same text that unknown keywords receive
            // directly below.
            res = EvaluateField(docxInfo, fldCode);
            resultText = res;
            if (res == null)
            {
                resultText = docxInfo.docxComplexField.fldTempValue;
            }
            return 1;
        }
        else
        {
            resultText = docxInfo.docxComplexField.fldTempValue;
            return 1;
        }
    }
}
