/*
 * Turns WordprocessingML elements into the layout state held in DocxInfo, and draws paragraph
 * borders. ReadSectionColumns, ReadPageBorders, ReadBorder and ReadParagraphSectionProperties fill
 * DocxSectPr and DocxPrBorders objects from the document tree. ComputePageLayout and
 * ComputePageLayoutForSection then turn a section's margins, header and footer heights and column
 * widths into the page geometry in docxInfo.controls. The div helpers add up nested div margins
 * and classify the next block's div against the current one. Most methods return 1 on success, and
 * -100 coming back from a drawing callee is passed straight up so the caller can stop.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using DocumentFormat.OpenXml;
using DocumentFormat.OpenXml.Packaging;
using DocumentFormat.OpenXml.Wordprocessing;
using DocxWindows;

internal partial class Module1
{
	/// <summary>
	/// Always returns 1. A recognised form or date field only sets *fldType (1 checkbox, 2
	/// dropdown, 3 DATE/TIME) and leaves resultText alone. Any other field, or any code abi
	/// rejects, writes text into resultText.
	/// </summary>
	internal unsafe static int ProcessFieldCode(DocxInfo docxInfo, string fldCode, ref string resultText, int* fldType)
	{
		if (fldCode == null)
		{
			return 1;
		}
		if (abi(fldCode, null))
		{
			char[] array = " ".ToCharArray();
			// The first space-separated token is the field keyword, so "DATE \@ yyyy" gives
			// fldType 3.
			string[] array2 = fldCode.Split(array, StringSplitOptions.RemoveEmptyEntries);
			if (array2[0].Equals("FORMCHECKBOX"))
			{
				*(int*)fldType = 1;
			}
			else if (array2[0].Equals("FORMDROPDOWN"))
			{
				*(int*)fldType = 2;
			}
			else if (array2[0].Equals("DATE") || array2[0].Equals("TIME"))
			{
				*(int*)fldType = 3;
			}
			else
			{
				string text = abq(docxInfo, fldCode);
				resultText = text;
				// When abq yields nothing, the text already cached for the complex field is used
				// instead, so resultText is never left holding null.
				if (text == null)
				{
					resultText = docxInfo.docxComplexField.fldTempValue;
				}
			}
		}
		else
		{
			resultText = docxInfo.docxComplexField.fldTempValue;
		}
		return 1;
	}

	/// <summary>
	/// Walks element and every following sibling, not only element itself. Inside each
	/// AlternateContentFallback it hands every Picture child to xe. Returns -100 as soon as xe
	/// does, and 1 otherwise.
	/// </summary>
	internal static int ProcessFallbackPictures(DocxInfo docxInfo, OpenXmlElement element, DocxPrgShapes docxPrgShapes)
	{
		if (element != null)
		{
			do
			{
				if (element is AlternateContentFallback)
				{
					OpenXmlElement firstChild = ((OpenXmlElement)element).GetFirstChild<OpenXmlElement>();
					if (firstChild != null)
					{
						do
						{
							if (firstChild is Picture)
							{
								Picture picture = (Picture)firstChild;
								OpenXmlElement firstChild2 = ((OpenXmlElement)picture).GetFirstChild<OpenXmlElement>();
								// xe gets the picture's first child plus the picture's total child
								// count, so it can step through the picture's content from that
								// start.
								if (xe(docxInfo, firstChild2, docxPrgShapes, false, 0, ((OpenXmlElement)picture).ChildElements.Count, 0, null, null) == -100)
								{
									return -100;
								}
							}
							firstChild = firstChild.NextSibling();
						}
						while (firstChild != null);
					}
				}
				element = element.NextSibling();
			}
			while (element != null);
		}
		return 1;
	}

	/// <summary>
	/// Draws up to four border lines around the rectangle that sh computes. A paragraph with no
	/// laid-out lines draws nothing and returns 1.
	/// </summary>
	internal static int DrawParagraphBorders(DocxInfo docxInfo, DocxPrgPr docxPrgPr, double xPos, double yPos, DocxParagraphBorderList paragraphBorderList)
	{
		if (docxInfo.docxPrgLinePr.first == null)
		{
			return 1;
		}
		RectDimensions rd = new RectDimensions();
		// Any result from sh other than 1 is returned unchanged, before any line is drawn.
		int num = sh(docxInfo, docxPrgPr, xPos, yPos, paragraphBorderList, rd, 1);
		if (1 != num)
		{
			return num;
		}
		// The corners come from rd. With x=10, width=100, y=20, height=50, num2=10, num3=110,
		// num4=20 and num5=70. Top runs (10,20)-(110,20), left (10,20)-(10,70), right
		// (110,20)-(110,70), bottom (10,70)-(110,70).
		double x = rd.x;
		double num2 = x;
		double num3 = rd.width + x;
		double y = rd.y;
		double num4 = y;
		double num5 = rd.height + y;
		DocxPrBorder top = docxPrgPr.prgBorders.top;
		// Sides are drawn in the order top, left, right, bottom. Only -100 from aci stops the
		// method; any other value from aci is ignored.
		if (top.haveBorder != 0)
		{
			num = aci(docxInfo.engineDispatch, top, num2, num4, num3, num4, docxInfo, BorderSide.Top);
			if (num == -100)
			{
				return -100;
			}
		}
		DocxPrBorder left = docxPrgPr.prgBorders.left;
		if (left.haveBorder != 0)
		{
			num = aci(docxInfo.engineDispatch, left, num2, num4, num2, num5, docxInfo, BorderSide.Left);
			if (num == -100)
			{
				return -100;
			}
		}
		DocxPrBorder right = docxPrgPr.prgBorders.right;
		if (right.haveBorder != 0)
		{
			num = aci(docxInfo.engineDispatch, right, num3, num4, num3, num5, docxInfo, BorderSide.Right);
			if (num == -100)
			{
				return -100;
			}
		}
		DocxPrBorder bottom = docxPrgPr.prgBorders.bottom;
		if (bottom.haveBorder != 0)
		{
			num = aci(docxInfo.engineDispatch, bottom, num2, num5, num3, num5, docxInfo, BorderSide.Bottom);
			if (num == -100)
			{
				return -100;
			}
		}
		return 1;
	}

	/// <summary>
	/// Returns 1 only when the next sibling is a paragraph with explicit borders and ss reports all
	/// four sides as matching docxInfo.lastBdr. Returns 0 when element is null, when the next
	/// sibling is not a paragraph, or when it has no ParagraphBorders.
	/// </summary>
	internal static int IsNextParagraphBorderSame(DocxInfo docxInfo, OpenXmlElement element)
	{
		if (element == null)
		{
			return 0;
		}
		OpenXmlElement openXmlElement = element.NextSibling();
		if (openXmlElement != null && openXmlElement is Paragraph)
		{
			OpenXmlElement openXmlElement2 = openXmlElement.GetFirstChild<OpenXmlElement>();
			while (openXmlElement2 != null)
			{
				if (openXmlElement2 is ParagraphProperties)
				{
					OpenXmlElement openXmlElement3 = openXmlElement2.GetFirstChild<OpenXmlElement>();
					while (openXmlElement3 != null)
					{
						if (openXmlElement3 is ParagraphBorders)
						{
							DocxPrBorders docxPrBorders = new DocxPrBorders();
							abe(docxInfo, openXmlElement3, docxPrBorders);
							// Whether or not the borders match, the parsed borders are copied into
							// lastBdr. The next call therefore compares against this paragraph.
							// When no ParagraphBorders is found, lastBdr is left unchanged.
							if (ss(docxPrBorders.bottom, docxInfo.lastBdr.bottom) == 0 || ss(docxPrBorders.right, docxInfo.lastBdr.right) == 0 || ss(docxPrBorders.left, docxInfo.lastBdr.left) == 0 || ss(docxPrBorders.top, docxInfo.lastBdr.top) == 0)
							{
								docxPrBorders.CopyTo(docxInfo.lastBdr);
								return 0;
							}
							docxPrBorders.CopyTo(docxInfo.lastBdr);
							return 1;
						}
						else
						{
							openXmlElement3 = openXmlElement3.NextSibling();
						}
					}
				}
				openXmlElement2 = openXmlElement2.NextSibling();
			}
		}
		return 0;
	}

	/// <summary>
	/// Adds a div's margins, and those of all its ancestors, onto dLeftMargin and dRightMargin, and
	/// records the DivProps used. Returns 0 without changing anything when divID is not in divMap.
	/// </summary>
	internal static int ApplyDivMargins(DocxInfo docxInfo, CurDivProps curDivProp, int divID, ref double dLeftMargin, ref double dRightMargin, int bFirstElementInPage)
	{
		DivProps divProps = null;
		if (docxInfo.divMap.TryGetValue(divID, out divProps))
		{
			// The parent chain is handled first, so ancestor margins are added and ancestor
			// DivProps are listed before the child's. The recursive call records into
			// docxInfo.curDivProps, not into curDivProp. Its 0 result for an unknown parent is
			// ignored.
			if (divProps.bIsDivChild == 1)
			{
				ApplyDivMargins(docxInfo, docxInfo.curDivProps, divProps.parentID, ref dLeftMargin, ref dRightMargin, bFirstElementInPage);
			}
			if (docxInfo.curDivProps.bFirstElementInDiv == 1)
			{
				divProps.bFirstElementInPage = bFirstElementInPage;
			}
			curDivProp.divProps.Add(divProps);
			curDivProp.curDivID = divID;
			// The margins add up along the chain. With a parent left margin of 20, a child left
			// margin of 10 and a starting value of 0, dLeftMargin ends at 30.
			dLeftMargin = divProps.leftMargin + dLeftMargin;
			dRightMargin = divProps.rightMargin + dRightMargin;
			return 1;
		}
		return 0;
	}

	/// <summary>
	/// Returns 1 when nextDivID is a known div whose direct parent is curDivID. Only one level is
	/// checked; grandchildren give 0.
	/// </summary>
	internal static int IsChildDiv(DocxInfo docxInfo, int curDivID, int nextDivID)
	{
		DivProps divProps = null;
		if (docxInfo.divMap.TryGetValue(nextDivID, out divProps) && curDivID == divProps.parentID)
		{
			return 1;
		}
		return 0;
	}

	/// <summary>
	/// The mirror of IsChildDiv. Returns 1 when curDivID is known and its direct parent is
	/// nextDivID.
	/// </summary>
	internal static int IsParentDiv(DocxInfo docxInfo, int curDivID, int nextDivID)
	{
		DivProps divProps = null;
		if (docxInfo.divMap.TryGetValue(curDivID, out divProps) && nextDivID == divProps.parentID)
		{
			return 1;
		}
		return 0;
	}

	/// <summary>
	/// Classifies the block after mainElement against divID. For a paragraph: 1 same div, 2 child
	/// div, 3 parent div. For a table: 4 same div, 5 child div. Anything else gives 0, including a
	/// paragraph without a DivId.
	/// </summary>
	internal static int GetNextElementDivRelation(DocxInfo docxInfo, OpenXmlElement mainElement, int divID)
	{
		OpenXmlElement openXmlElement = mainElement.NextSibling();
		if (openXmlElement != null)
		{
			if (openXmlElement is Paragraph)
			{
				ParagraphProperties paragraphProperties = openXmlElement.GetFirstChild<ParagraphProperties>();
				if (paragraphProperties != null && paragraphProperties.DivId != null)
				{
					int num = Convert.ToInt32(paragraphProperties.DivId.Val.Value);
					if (divID == num)
					{
						return 1;
					}
					if (IsChildDiv(docxInfo, divID, num) != 0)
					{
						return 2;
					}
					if (IsParentDiv(docxInfo, divID, num) != 0)
					{
						return 3;
					}
					return 0;
				}
			}
			else if (openXmlElement is Table)
			{
				// Only the first row's properties are read for a table, and a parent relation is
				// not tested for tables.
				TableRow tableRow = openXmlElement.GetFirstChild<TableRow>();
				if (tableRow != null)
				{
					TableRowProperties tableRowProperties = ((OpenXmlElement)tableRow).GetFirstChild<TableRowProperties>();
					if (tableRowProperties != null)
					{
						DivId divId = ((OpenXmlElement)tableRowProperties).GetFirstChild<DivId>();
						if (divId != null)
						{
							int num2 = Convert.ToInt32(divId.Val.Value);
							if (divID == num2)
							{
								return 4;
							}
							if (IsChildDiv(docxInfo, divID, num2) != 0)
							{
								return 5;
							}
							return 0;
						}
					}
				}
			}
		}
		return 0;
	}

	/// <summary>
	/// Snaps the shape's top and bottom (offsets 4 and 12 of the RECT) to line boundaries. It walks
	/// the paragraph's lines downward from yStartPos, adding each lineHeight.
	/// </summary>
	internal unsafe static void AdjustShapeRectToLines(DocxInfo docxInfo, tagRECT* shapeRect, double yStartPos)
	{
		double num = yStartPos;
		DocxPrgLinePrLinkList docxPrgLinePr = docxInfo.docxPrgLinePr;
		DocxPrgLinePr first = docxPrgLinePr.first;
		for (int i = 0; i < docxPrgLinePr.linesCount; i++)
		{
			if (first != null)
			{
				double num2 = first.lineHeight + num;
				double num3 = *(int*)((byte*)shapeRect + 4);
				// A line straddles the top when it starts above it and ends below it; the top then
				// moves up to the line's start. With yStartPos 100, lines of 20 and top 125, the
				// second line spans 120-140, so top becomes 120. A top exactly on a boundary is
				// unchanged.
				if (num2 > num3 && num < num3)
				{
					*(int*)((byte*)shapeRect + 4) = (int)num;
				}
				else
				{
					double num4 = *(int*)((byte*)shapeRect + 12);
					// Once a line straddles the bottom, the bottom is pushed down to that line's
					// end and the walk stops. With bottom 150, the third line spans 140-160, so
					// bottom becomes 160.
					if (num2 > num4 && num < num4)
					{
						*(int*)((byte*)shapeRect + 12) = (int)(first.lineHeight + num);
						break;
					}
				}
				num = first.lineHeight + num;
				first = first.next;
			}
			else
			{
				// The walk also stops early if the list holds fewer nodes than linesCount.
				break;
			}
		}
	}

	/// <summary>
	/// Stores pBitmap at offset 4 and a status int at offset 0, then returns the same pointer so
	/// the call can be used inline. The status is the result of L_IntAccessBitmap, or -814 when
	/// pBitmap is null.
	/// </summary>
	internal unsafe static CAutoAccessBitmap* InitAutoAccessBitmap(CAutoAccessBitmap* a, _BITMAPHANDLE* pBitmap)
	{
		*(_BITMAPHANDLE**)((byte*)a + 4) = pBitmap;
		if (pBitmap != null)
		{
			*(int*)a = L_IntAccessBitmap(pBitmap, null);
		}
		else
		{
			*(int*)a = -814;
		}
		return a;
	}

	/// <summary>
	/// Fills docxSectPr.columns from a Columns element, which may be null. A null element gives one
	/// column that spans the text width. The column count defaults to 1, and only a positive
	/// ColumnCount replaces it.
	/// </summary>
	internal static int ReadSectionColumns(DocxInfo docxInfo, OpenXmlElement element, DocxSectPr docxSectPr)
	{
		bool flag2 = true;
		docxSectPr.columns.count = 1;
		Columns columns = (Columns)element;
		if (element != null)
		{
			if (columns.ColumnCount != null)
			{
				int value = columns.ColumnCount.Value;
				if (value > 0)
				{
					docxSectPr.columns.count = value;
				}
			}
			if (columns.Separator != null)
			{
				docxSectPr.columns.separator = columns.Separator.Value;
			}
			if (columns.EqualWidth != null)
			{
				flag2 = columns.EqualWidth.Value;
			}
		}
		DocxSectCols docxSectCols = docxSectPr.columns;
		// The col array is reallocated only when it is too short. It never shrinks, so entries
		// past count can hold values from an earlier section.
		if (docxSectCols.col == null || docxSectCols.col.Length < docxSectCols.count)
		{
			docxSectCols.col = new DocxSectCol[docxSectCols.count];
		}
		double num = 0.0;
		if (element != null && columns.Space != null)
		{
			// The gap is converted by ps and truncated to an int. It is the spacing for equal
			// columns and the default spacing for each explicit Column.
			num = (int)ps(columns.Space.Value, docxInfo.pageDPI, docxInfo.culture);
		}
		if (flag2)
		{
			docxSectCols = docxSectPr.columns;
			int count = docxSectCols.count;
			// The text width, less the gaps, is split evenly. A page of 816 with margins of 96
			// each, 2 columns and a gap of 48 gives (816-192-48)/2 = 288.
			double width = (docxSectPr.pageWidth - docxSectPr.marginLeft - docxSectPr.marginRight - (count - 1) * num) / count;
			for (int i = 0; i < count; i++)
			{
				if (docxSectCols.col[i] == null)
				{
					docxSectPr.columns.col[i] = new DocxSectCol();
				}
				docxSectPr.columns.col[i].width = width;
				docxSectPr.columns.col[i].space = num;
				docxSectCols = docxSectPr.columns;
			}
		}
		else
		{
			// In this branch, Column children fill slots in document order. Each slot's width
			// defaults to 0 and its space to the section gap. Columns beyond count are ignored,
			// and slots with no Column child are left as they were, which for a new array is null.
			int num2 = 0;
			OpenXmlElement openXmlElement = null;
			if (element != null)
			{
				openXmlElement = ((OpenXmlElement)columns).GetFirstChild<OpenXmlElement>();
			}
			while (openXmlElement != null)
			{
				if (openXmlElement is Column)
				{
					docxSectCols = docxSectPr.columns;
					if (num2 < docxSectCols.count)
					{
						Column column = (Column)openXmlElement;
						if (docxSectCols.col[num2] == null)
						{
							docxSectPr.columns.col[num2] = new DocxSectCol();
						}
						docxSectPr.columns.col[num2].width = 0.0;
						docxSectPr.columns.col[num2].space = num;
						if (column.Width != null)
						{
							docxSectPr.columns.col[num2].width = ps(column.Width.Value, docxInfo.pageDPI, docxInfo.culture);
						}
						if (column.Space != null)
						{
							docxSectPr.columns.col[num2].space = ps(column.Space.Value, docxInfo.pageDPI, docxInfo.culture);
						}
						num2++;
					}
				}
				openXmlElement = openXmlElement.NextSibling();
			}
		}
		return 1;
	}

	/// <summary>
	/// pageSpace is 0 when OffsetFrom is missing or "text", and 1 for any other value. Each side
	/// present in the element is read through abd; absent sides keep their earlier contents. Always
	/// returns 1.
	/// </summary>
	internal static int ReadPageBorders(DocxInfo docxInfo, OpenXmlElement element, DocxPrBorders pgBorders)
	{
		PageBorders pageBorders = (PageBorders)element;
		if (pageBorders.OffsetFrom != null)
		{
			if (pageBorders.OffsetFrom.InnerText.Equals("text"))
			{
				pgBorders.pageSpace = 0;
			}
			else
			{
				pgBorders.pageSpace = 1;
			}
		}
		else
		{
			pgBorders.pageSpace = 0;
		}
		if (pageBorders.TopBorder != null)
		{
			abd(pageBorders.TopBorder, pgBorders.top);
		}
		if (pageBorders.LeftBorder != null)
		{
			abd(pageBorders.LeftBorder, pgBorders.left);
		}
		if (pageBorders.RightBorder != null)
		{
			abd(pageBorders.RightBorder, pgBorders.right);
		}
		if (pageBorders.BottomBorder != null)
		{
			abd(pageBorders.BottomBorder, pgBorders.bottom);
		}
		return 1;
	}

	/// <summary>
	/// Sets docxInfo.controls to the header and footer extents, the footer start and the usable
	/// page size for curPageNum in the current section. It also sets bAddExtraSpaceBefore from the
	/// chosen header.
	/// </summary>
	internal static int ComputePageLayout(DocxInfo docxInfo, int curPageNum)
	{
		bool flag = true;
		double num = 0.0;
		docxInfo.bAddExtraSpaceBefore = 0;
		docxInfo.controls.headerHeight = docxInfo.curSectPr.marginHeader;
		docxInfo.controls.footerHeight = docxInfo.curSectPr.marginFooter;
		DocxSectPr curSectPr = docxInfo.curSectPr;
		if (curSectPr.haveHeaderFooter)
		{
			// The first-page variant applies on page 1 or the section's first page when titlePage
			// is set. The even variant applies to even page numbers only when the document has
			// separate even and odd headers. Otherwise the default variant is used.
			if (curSectPr.titlePage && (curPageNum == 1 || curSectPr.secFirstPage == curPageNum || docxInfo.secFirstPageNum == curPageNum))
			{
				DocxControls controls = docxInfo.controls;
				// Each height begins at the header or footer margin, and the chosen header's or
				// footer's content height is added to it. num keeps the footer's content height
				// for the footer position below.
				controls.headerHeight = curSectPr.headerRef.first.height + controls.headerHeight;
				docxInfo.bAddExtraSpaceBefore = docxInfo.curSectPr.headerRef.first.bIncrementedHeaderHeight;
				DocxControls controls2 = docxInfo.controls;
				controls2.footerHeight = docxInfo.curSectPr.footerRef.first.height + controls2.footerHeight;
				curSectPr = docxInfo.curSectPr;
				num = curSectPr.footerRef.first.height;
			}
			else if (docxInfo.docxDocSettings.isEvenAndOddHeaders && curPageNum % 2 == 0)
			{
				DocxControls controls3 = docxInfo.controls;
				controls3.headerHeight = curSectPr.headerRef.even.height + controls3.headerHeight;
				docxInfo.bAddExtraSpaceBefore = docxInfo.curSectPr.headerRef.even.bIncrementedHeaderHeight;
				DocxControls controls4 = docxInfo.controls;
				controls4.footerHeight = docxInfo.curSectPr.footerRef.even.height + controls4.footerHeight;
				curSectPr = docxInfo.curSectPr;
				num = curSectPr.footerRef.even.height;
			}
			else
			{
				DocxControls controls5 = docxInfo.controls;
				controls5.headerHeight = curSectPr.headerRef.@default.height + controls5.headerHeight;
				docxInfo.bAddExtraSpaceBefore = docxInfo.curSectPr.headerRef.@default.bIncrementedHeaderHeight;
				DocxControls controls6 = docxInfo.controls;
				controls6.footerHeight = docxInfo.curSectPr.footerRef.@default.height + controls6.footerHeight;
				curSectPr = docxInfo.curSectPr;
				num = curSectPr.footerRef.@default.height;
			}
		}
		if (curSectPr.haveHeaderFooter == flag)
		{
			DocxControls controls7 = docxInfo.controls;
			double marginTop = curSectPr.marginTop;
			// The header area is never shorter than the top margin, and it is forced to the top
			// margin when bNegativeTopMargin is 1. The footer area is likewise raised to at least
			// the bottom margin.
			if (controls7.headerHeight < marginTop || curSectPr.bNegativeTopMargin == 1)
			{
				controls7.headerHeight = marginTop;
			}
			DocxControls controls8 = docxInfo.controls;
			double marginBottom = docxInfo.curSectPr.marginBottom;
			if (controls8.footerHeight < marginBottom)
			{
				controls8.footerHeight = marginBottom;
			}
			docxInfo.controls.headerStartingPos = docxInfo.curSectPr.marginHeader;
			DocxControls controls9 = docxInfo.controls;
			DocxSectPr curSectPr2 = docxInfo.curSectPr;
			double num2 = curSectPr2.marginFooter + num;
			double footerHeight = controls9.footerHeight;
			// The footer starts at the page height minus the smaller of the full footer area and
			// margin plus content. With pageHeight 1056, marginFooter 48, footer content 30 and
			// marginBottom 96, footerHeight becomes 96 and num2 is 78, so footerStartingPos is
			// 1056-78 = 978.
			if (footerHeight > num2)
			{
				controls9.footerStartingPos = curSectPr2.pageHeight - num2;
			}
			else
			{
				controls9.footerStartingPos = curSectPr2.pageHeight - footerHeight;
			}
			curSectPr2 = docxInfo.curSectPr;
			// When a side has no header or footer of its own, its extent falls back to the plain
			// page margin, which overrides the sums above.
			if (!curSectPr2.haveHeader)
			{
				docxInfo.controls.headerHeight = curSectPr2.marginTop;
				docxInfo.controls.headerStartingPos = docxInfo.curSectPr.marginHeader;
			}
			curSectPr2 = docxInfo.curSectPr;
			if (!curSectPr2.haveFooter)
			{
				docxInfo.controls.footerHeight = curSectPr2.marginBottom;
				docxInfo.controls.footerStartingPos = docxInfo.curSectPr.pageHeight - docxInfo.controls.footerHeight;
			}
			DocxSectCols columns = docxInfo.curSectPr.columns;
			// The logical width is taken from the last column's width, so columns.col must already
			// be filled by ReadSectionColumns.
			docxInfo.controls.pageLogicalWidth = columns.col[columns.count - 1].width;
			DocxControls controls10 = docxInfo.controls;
			controls10.pageLogicalHeight = docxInfo.curSectPr.pageHeight - (controls10.footerHeight + controls10.headerHeight);
		}
		else
		{
			// Without headers and footers, the plain top and bottom margins bound the body.
			docxInfo.controls.headerHeight = curSectPr.marginTop;
			docxInfo.controls.footerHeight = docxInfo.curSectPr.marginBottom;
			docxInfo.controls.headerStartingPos = docxInfo.curSectPr.marginHeader;
			DocxSectPr curSectPr3 = docxInfo.curSectPr;
			docxInfo.controls.footerStartingPos = curSectPr3.pageHeight - curSectPr3.marginBottom;
			DocxSectCols columns2 = docxInfo.curSectPr.columns;
			docxInfo.controls.pageLogicalWidth = columns2.col[columns2.count - 1].width;
			curSectPr3 = docxInfo.curSectPr;
			docxInfo.controls.pageLogicalHeight = curSectPr3.pageHeight - (curSectPr3.marginBottom + curSectPr3.marginTop);
		}
		return 1;
	}

	/// <summary>
	/// Makes the same calculation as ComputePageLayout, but reads every section value from sectPr
	/// rather than docxInfo.curSectPr. The results still go into docxInfo.controls and
	/// docxInfo.bAddExtraSpaceBefore, and the first-page test still uses docxInfo.secFirstPageNum.
	/// </summary>
	internal static int ComputePageLayoutForSection(DocxInfo docxInfo, int curPageNum, DocxSectPr sectPr)
	{
		bool flag = true;
		double num = 0.0;
		docxInfo.bAddExtraSpaceBefore = 0;
		docxInfo.controls.headerHeight = sectPr.marginHeader;
		docxInfo.controls.footerHeight = sectPr.marginFooter;
		if (sectPr.haveHeaderFooter)
		{
			if (sectPr.titlePage && (curPageNum == 1 || sectPr.secFirstPage == curPageNum || docxInfo.secFirstPageNum == curPageNum))
			{
				DocxControls controls = docxInfo.controls;
				controls.headerHeight = sectPr.headerRef.first.height + controls.headerHeight;
				docxInfo.bAddExtraSpaceBefore = sectPr.headerRef.first.bIncrementedHeaderHeight;
				DocxControls controls2 = docxInfo.controls;
				controls2.footerHeight = sectPr.footerRef.first.height + controls2.footerHeight;
				num = sectPr.footerRef.first.height;
			}
			else if (docxInfo.docxDocSettings.isEvenAndOddHeaders && curPageNum % 2 == 0)
			{
				DocxControls controls3 = docxInfo.controls;
				controls3.headerHeight = sectPr.headerRef.even.height + controls3.headerHeight;
				docxInfo.bAddExtraSpaceBefore = sectPr.headerRef.even.bIncrementedHeaderHeight;
				DocxControls controls4 = docxInfo.controls;
				controls4.footerHeight = sectPr.footerRef.even.height + controls4.footerHeight;
				num = sectPr.footerRef.even.height;
			}
			else
			{
				DocxControls controls5 = docxInfo.controls;
				controls5.headerHeight = sectPr.headerRef.@default.height + controls5.headerHeight;
				docxInfo.bAddExtraSpaceBefore = sectPr.headerRef.@default.bIncrementedHeaderHeight;
				DocxControls controls6 = docxInfo.controls;
				controls6.footerHeight = sectPr.footerRef.@default.height + controls6.footerHeight;
				num = sectPr.footerRef.@default.height;
			}
		}
		if (sectPr.haveHeaderFooter == flag)
		{
			DocxControls controls7 = docxInfo.controls;
			double marginTop = sectPr.marginTop;
			if (controls7.headerHeight < marginTop || sectPr.bNegativeTopMargin == 1)
			{
				controls7.headerHeight = marginTop;
			}
			DocxControls controls8 = docxInfo.controls;
			double marginBottom = sectPr.marginBottom;
			if (controls8.footerHeight < marginBottom)
			{
				controls8.footerHeight = marginBottom;
			}
			docxInfo.controls.headerStartingPos = sectPr.marginHeader;
			DocxControls controls9 = docxInfo.controls;
			double num2 = sectPr.marginFooter + num;
			double footerHeight = controls9.footerHeight;
			if (footerHeight > num2)
			{
				controls9.footerStartingPos = sectPr.pageHeight - num2;
			}
			else
			{
				controls9.footerStartingPos = sectPr.pageHeight - footerHeight;
			}
			if (!sectPr.haveHeader)
			{
				docxInfo.controls.headerHeight = sectPr.marginTop;
				docxInfo.controls.headerStartingPos = sectPr.marginHeader;
			}
			if (!sectPr.haveFooter)
			{
				docxInfo.controls.footerHeight = sectPr.marginBottom;
				docxInfo.controls.footerStartingPos = sectPr.pageHeight - docxInfo.controls.footerHeight;
			}
			DocxSectCols columns = sectPr.columns;
			docxInfo.controls.pageLogicalWidth = columns.col[columns.count - 1].width;
			DocxControls controls10 = docxInfo.controls;
			controls10.pageLogicalHeight = sectPr.pageHeight - (controls10.footerHeight + controls10.headerHeight);
		}
		else
		{
			docxInfo.controls.headerHeight = sectPr.marginTop;
			docxInfo.controls.footerHeight = sectPr.marginBottom;
			docxInfo.controls.headerStartingPos = sectPr.marginHeader;
			docxInfo.controls.footerStartingPos = sectPr.pageHeight - sectPr.marginBottom;
			DocxSectCols columns2 = sectPr.columns;
			docxInfo.controls.pageLogicalWidth = columns2.col[columns2.count - 1].width;
			docxInfo.controls.pageLogicalHeight = sectPr.pageHeight - (sectPr.marginBottom + sectPr.marginTop);
		}
		return 1;
	}

	/// <summary>
	/// For each SectionProperties inside the ParagraphProperties of element, appends a new
	/// DocxSectPr to docxInfo.sectPrList and fills it through ada. Sets *bHaveSection to 1 and
	/// increments sectCount. Returns the first result of qd that is not 1, and 1 otherwise.
	/// </summary>
	internal unsafe static int ReadParagraphSectionProperties(DocxInfo docxInfo, _PAGEINFO* pPageInfo, OpenXmlElement element, DocxHeaderFooter tempHeaderRef, DocxHeaderFooter tempFooterRef, int* bHaveSection, int* sectionHdrFtrFlag)
	{
		OpenXmlElement openXmlElement = element.GetFirstChild<OpenXmlElement>();
		if (openXmlElement != null)
		{
			while (true)
			{
				if (openXmlElement is ParagraphProperties)
				{
					OpenXmlElement openXmlElement2 = openXmlElement.GetFirstChild<OpenXmlElement>();
					if (openXmlElement2 != null)
					{
						do
						{
							if (openXmlElement2 is SectionProperties)
							{
								DocxSectPr docxSectPr = null;
								bool haveHeaderFooter = false;
								bool haveHeader = false;
								bool haveFooter = false;
								DocxSectPrList sectPrList = docxInfo.sectPrList;
								// The first section starts the list and inherits nothing. In that
								// case *sectionHdrFtrFlag keeps the caller's value, and the
								// caller's temp refs are applied only if it is already 1.
								if (sectPrList == null)
								{
									docxInfo.sectPrList = new DocxSectPrList();
									DocxSectPr docxSectPr2 = new DocxSectPr();
									docxInfo.sectPrList.first = docxSectPr2;
									docxInfo.sectPrList.last = docxSectPr2;
								}
								else
								{
									// A later section copies the previous section's header and
									// footer ids into the temp refs and sets the flag. The new
									// node then starts with those ids and the previous have-flags,
									// and ada may override them.
									docxSectPr = sectPrList.last;
									docxInfo.sectPrList.last.next = new DocxSectPr();
									tempHeaderRef.@default.id = docxInfo.sectPrList.last.headerRef.@default.id;
									tempHeaderRef.even.id = docxInfo.sectPrList.last.headerRef.even.id;
									tempHeaderRef.first.id = docxInfo.sectPrList.last.headerRef.first.id;
									tempFooterRef.@default.id = docxInfo.sectPrList.last.footerRef.@default.id;
									tempFooterRef.even.id = docxInfo.sectPrList.last.footerRef.even.id;
									tempFooterRef.first.id = docxInfo.sectPrList.last.footerRef.first.id;
									*(int*)sectionHdrFtrFlag = 1;
									sectPrList = docxInfo.sectPrList;
									DocxSectPr last = sectPrList.last;
									haveHeaderFooter = last.haveHeaderFooter;
									haveHeader = last.haveHeader;
									haveFooter = last.haveFooter;
									sectPrList.last = last.next;
								}
								// The flag is reset to 0 after use, so the copy happens once per
								// appended section.
								if (*(int*)sectionHdrFtrFlag == 1)
								{
									docxInfo.sectPrList.last.headerRef.@default.id = tempHeaderRef.@default.id;
									docxInfo.sectPrList.last.headerRef.even.id = tempHeaderRef.even.id;
									docxInfo.sectPrList.last.headerRef.first.id = tempHeaderRef.first.id;
									docxInfo.sectPrList.last.footerRef.@default.id = tempFooterRef.@default.id;
									docxInfo.sectPrList.last.footerRef.even.id = tempFooterRef.even.id;
									docxInfo.sectPrList.last.footerRef.first.id = tempFooterRef.first.id;
									docxInfo.sectPrList.last.haveHeaderFooter = haveHeaderFooter;
									docxInfo.sectPrList.last.haveHeader = haveHeader;
									docxInfo.sectPrList.last.haveFooter = haveFooter;
									*(int*)sectionHdrFtrFlag = 0;
								}
								docxInfo.sectPrList.last.secFirstPageNumbering = 1;
								docxInfo.sectPrList.last.secFirstPage = 1;
								DocxSectPrList sectPrList2 = docxInfo.sectPrList;
								// secId is the value of sectCount before the increment below, so
								// sections are numbered in the order they were read.
								sectPrList2.last.secId = sectPrList2.sectCount;
								SectionProperties sectionProperties = (SectionProperties)openXmlElement2;
								ada(docxInfo, sectionProperties, docxInfo.sectPrList.last, pPageInfo);
								// bSamePrevFooter marks a section whose default footer id, after
								// ada, still equals the one held in the temp refs.
								if (docxInfo.sectPrList.last.footerRef.@default.id == tempFooterRef.@default.id)
								{
									docxInfo.sectPrList.last.bSamePrevFooter = 1;
								}
								*(int*)bHaveSection = 1;
								DocxSectPrList sectPrList3 = docxInfo.sectPrList;
								sectPrList3.sectCount++;
								if (docxSectPr != null)
								{
									DocxSectPr last2 = docxInfo.sectPrList.last;
									// A continuous section whose page size differs from the
									// previous section's is changed to start on a new page.
									if (last2.sectionType == SectionMarkValues.Continuous && (docxSectPr.pageHeight != last2.pageHeight || docxSectPr.pageWidth != last2.pageWidth))
									{
										last2.sectionType = SectionMarkValues.NextPage;
									}
								}
								int num = qd(docxInfo.pDispatchExtra);
								if (num != 1)
								{
									return num;
								}
							}
							openXmlElement2 = openXmlElement2.NextSibling();
						}
						while (openXmlElement2 != null);
					}
				}
				openXmlElement = openXmlElement.NextSibling();
				if (openXmlElement == null)
				{
					break;
				}
			}
		}
		return 1;
	}

	/// <summary>
	/// Any call marks the border as present, even when the element has no attributes. Only the
	/// attributes present are copied; the others keep their values.
	/// </summary>
	internal static int ReadBorder(BorderType borderType, DocxPrBorder PrBorder)
	{
		PrBorder.haveBorder = 1;
		if (borderType.Color != null)
		{
			// The colour string goes through pg with a fixed fallback value.
			PrBorder.color = pg(borderType.Color.Value, 4278190080U);
		}
		if (borderType.Val != null)
		{
			PrBorder.type = borderType.Val;
		}
		if (borderType.Space != null)
		{
			// Space and Size are read as unsigned values and cast to int.
			PrBorder.space = (int)(uint)borderType.Space;
		}
		if (borderType.Size != null)
		{
			PrBorder.width = (int)(uint)borderType.Size;
		}
		return 1;
	}
}
