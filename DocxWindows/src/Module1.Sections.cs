/*
 * Reads WordprocessingML section and border settings into the shared DocxInfo state and turns them
 * into page layout values; it also has helpers for div nesting, paragraph borders, and drawing
 * fallback pictures. ReadSectionProperties appends one DocxSectPr per w:sectPr to
 * docxInfo.sectPrList, inheriting header and footer ids from the previous section.
 * ReadSectionColumnProperties fills the column array, and both header/footer height routines later
 * read the last column's width from it, so columns must be loaded first. The height routines
 * overwrite docxInfo.controls and docxInfo.bAddExtraSpaceBefore each time they run. Most methods
 * return 1 on success; a -100 from a drawing call is passed straight back to the caller.
 */
using System;
using System.Runtime.CompilerServices;
using DocxWindows;

using DocumentFormat.OpenXml;

internal partial class Module1
{
    /// <summary>
    /// Walks element and every following sibling, and only looks inside AlternateContentFallback
    /// nodes. For each w:pict Picture child of a fallback, it hands the picture's first child and
    /// its child count to ProcessPictureGroupElement. It returns -100 as soon as that call does,
    /// ignores any other result, and otherwise returns 1 after the whole sibling chain has been
    /// seen.
    /// </summary>
    internal static int DrawingInfo(DocxInfo docxInfo, OpenXmlElement element, DocxPrgShapes docxPrgShapes)
    {
        while (element != null)
        {
            // Choice branches and all other element types are skipped, so only the fallback
            // rendering of alternate content gets drawn.
            AlternateContentFallback alternateContentFallback = element as AlternateContentFallback;
            if (alternateContentFallback != null)
            {
                OpenXmlElement firstChild = alternateContentFallback.GetFirstChild<OpenXmlElement>();
                // A fallback with no children is passed over, and the outer loop moves on to the
                // next sibling.
                if (firstChild != null)
                {
                    do
                    {
                        DocumentFormat.OpenXml.Wordprocessing.Picture picture = firstChild as DocumentFormat.OpenXml.Wordprocessing.Picture;
                        if (picture != null)
                        {
                            OpenXmlElement firstChild2 = picture.GetFirstChild<OpenXmlElement>();
                            // The picture's first child may be null when the picture is empty; it
                            // is passed through unchanged along with the count from ChildElements.
                            if (Module1.ProcessPictureGroupElement(docxInfo, firstChild2, docxPrgShapes, false, 0, picture.ChildElements.Count, 0, null, null) == -100)
                            {
                                return -100;
                            }
                        }
                        firstChild = firstChild.NextSibling();
                    } while (firstChild != null);
                }
            }
            element = element.NextSibling();
        }
        return 1;
    }
    /// <summary>
    /// Draws each side of the paragraph border rectangle that has haveBorder set, in the order top,
    /// left, right, bottom. It returns -100 at the first side that reports -100, leaving later
    /// sides undrawn; any other DrawBorderLine result is ignored and drawing continues.
    /// </summary>
    internal static unsafe int DrawBottomBorder(DocxInfo docxInfo, DocxPrgPr docxPrgPr, double xPos, double yPos, DocxParagraphBorderList paragraphBorderList)
    {
        // With no first line recorded in docxPrgLinePr there is nothing to frame, so the method
        // reports success without drawing.
        if (docxInfo.docxPrgLinePr.first == null)
        {
            return 1;
        }
        RectDimensions rectDimensions = new RectDimensions();
        // getRectDimension fills rectDimensions and is called with a final argument of 1; any
        // result other than 1 is returned unchanged before anything is drawn.
        int num = Module1.getRectDimension(docxInfo, docxPrgPr, xPos, yPos, paragraphBorderList, rectDimensions, 1);
        if (1 != num)
        {
            return num;
        }
        // The horizontal extent comes from rectDimensions.x and width, and the vertical extent
        // from rectDimensions.y and height, even though the local names are swapped. For example,
        // x=10, width=100, y=20, height=30 gives left 10, right 110, top 20, bottom 50.
        double y = rectDimensions.x;
        double num2 = y;
        double num3 = rectDimensions.width + y;
        double x = rectDimensions.y;
        double num4 = x;
        double num5 = rectDimensions.height + x;
        DocxPrBorder top = docxPrgPr.prgBorders.top;
        if (top.haveBorder != 0)
        {
            // The top side runs from (left, top) to (right, top). With the example above, that is
            // (10,20) to (110,20).
            num = Module1.DrawBorderLine(docxInfo.engineDispatch, top, num2, num4, num3, num4, docxInfo, BorderSide.Top);
            if (num == -100)
            {
                return -100;
            }
        }
        DocxPrBorder left = docxPrgPr.prgBorders.left;
        if (left.haveBorder != 0)
        {
            // The left side is vertical at the left edge, here from (10,20) to (10,50).
            num = Module1.DrawBorderLine(docxInfo.engineDispatch, left, num2, num4, num2, num5, docxInfo, BorderSide.Left);
            if (num == -100)
            {
                return -100;
            }
        }
        DocxPrBorder right = docxPrgPr.prgBorders.right;
        if (right.haveBorder != 0)
        {
            // The right side is vertical at the right edge, here from (110,20) to (110,50).
            num = Module1.DrawBorderLine(docxInfo.engineDispatch, right, num3, num4, num3, num5, docxInfo, BorderSide.Right);
            if (num == -100)
            {
                return -100;
            }
        }
        DocxPrBorder bottom = docxPrgPr.prgBorders.bottom;
        if (bottom.haveBorder != 0)
        {
            // The bottom side runs along the bottom edge, here from (10,50) to (110,50).
            num = Module1.DrawBorderLine(docxInfo.engineDispatch, bottom, num2, num5, num3, num5, docxInfo, BorderSide.Bottom);
            if (num == -100)
            {
                return -100;
            }
        }
        return 1;
    }
    // ParagraphBorderExistInPreviousElemen
    internal static int ParagraphBorderExistInPreviousElemen(DocxInfo docxInfo, OpenXmlElement element)
    {
        // Early Return
        if (element == null)
        {
            // A null element has no neighbour to compare against; lastBdr is left untouched.
            return 0;
        }

        // The paragraph examined is the following sibling, not the previous one.
        OpenXmlElement sibling = element.NextSibling();
        if (sibling == null)
        {
            return 0;
        }

        // Only a following w:p is considered. Tables and other elements return 0 and leave lastBdr
        // as it was.
        if (sibling is DocumentFormat.OpenXml.Wordprocessing.Paragraph)
        {
            OpenXmlElement firstChild = sibling.GetFirstChild<OpenXmlElement>();
            if (firstChild != null)
            {
                OpenXmlElement paraElement = null;
                do
                {
                    // Borders are looked for only inside the paragraph's w:pPr. A paragraph with
                    // no pPr, or with a pPr that lacks w:pBdr, falls through to return 0.
                    if (firstChild is DocumentFormat.OpenXml.Wordprocessing.ParagraphProperties)
                    {
                        paraElement = firstChild.GetFirstChild<OpenXmlElement>();
                        if (paraElement != null)
                        {
                            do
                            {
                                if (paraElement is DocumentFormat.OpenXml.Wordprocessing.ParagraphBorders)
                                {
                                    // Only the first w:pBdr found is used, because both branches
                                    // below return.
                                    DocxPrBorders prePrBorders = new DocxPrBorders();
                                    LoadParagraphBorders(docxInfo, paraElement, prePrBorders);
                                    // The result is 1 when isBorderEqual reports 0 for any of the
                                    // four sides against docxInfo.lastBdr, and 0 when all four
                                    // match.
                                    if ((isBorderEqual(prePrBorders.bottom, docxInfo.lastBdr.bottom) == 0 ||
                                            isBorderEqual(prePrBorders.right, docxInfo.lastBdr.right) == 0 ||
                                            isBorderEqual(prePrBorders.left, docxInfo.lastBdr.left) == 0 ||
                                            isBorderEqual(prePrBorders.top, docxInfo.lastBdr.top) == 0)
                                        )
                                    {
                                        //AmBorderModified
                                        prePrBorders.CopyTo(docxInfo.lastBdr);
                                        // lastBdr is updated in both outcomes, so it always holds
                                        // the borders of the most recently inspected paragraph and
                                        // the next comparison is made against them.
                                        return 1;
                                    }
                                    prePrBorders.CopyTo(docxInfo.lastBdr);
                                    return 0;
                                }
                                paraElement = paraElement.NextSibling();
                            } while (paraElement != null);
                        }
                    }
                    firstChild = firstChild.NextSibling();
                } while (firstChild != null);
            }
        }
        return 0;
    }
    // UpdateCurDivProperties
    internal static int UpdateCurDivProperties(DocxInfo docxInfo, CurDivProps curDivProp, int divID, ref double dLeftMargin, ref double dRightMargin, int bFirstElementInPage)
    {
        // Looks divID up in divMap; an unknown id returns 0 and leaves both margins unchanged. For
        // a nested div, ancestors are handled first by recursion, so they are added to the list
        // before the div itself and their margins accumulate from the outermost div inwards.
        DivProps currentDiv = null;
        if (docxInfo.divMap.TryGetValue(divID, out currentDiv))
        {
            if (currentDiv.bIsDivChild == 1)
            {
                // The recursion passes docxInfo.curDivProps rather than the curDivProp argument,
                // and its return value is ignored. For example, a parent with leftMargin 10
                // holding a child with leftMargin 5 raises dLeftMargin by 15 in total.
                UpdateCurDivProperties(docxInfo, docxInfo.curDivProps, currentDiv.parentID, ref dLeftMargin, ref dRightMargin, bFirstElementInPage);
            }
            // The page flag is copied into the div only while curDivProps marks the first element
            // of the div; otherwise the div keeps its earlier value.
            if (docxInfo.curDivProps.bFirstElementInDiv == 1)
            {
                currentDiv.bFirstElementInPage = bFirstElementInPage;
            }
            curDivProp.divProps.Add(currentDiv);
            // Each recursion level overwrites curDivID, so after the outermost call it holds the
            // requested divID, not an ancestor.
            curDivProp.curDivID = divID;
            dLeftMargin += currentDiv.leftMargin;
            dRightMargin += currentDiv.rightMargin;
            return 1;
        }
        return 0;
    }
    // IsDivChild
    /*
    *	Return values:
    *       0x0:if it's not a div child....
    *		1x0:if it's actually a child
    */
    internal static int IsDivChild(DocxInfo docxInfo, int curDivID, int nextDivID)
    {
        // Returns 1 only when nextDivID is in divMap and its recorded parent is curDivID. An
        // unknown nextDivID gives 0.
        DivProps nextDivProp = null;
        if (docxInfo.divMap.TryGetValue(nextDivID, out nextDivProp))
        {
            return curDivID == nextDivProp.parentID ? 1 : 0;
        }
        return 0;
    }
    // IsParentDiv
    /*
    *	Return values:
    *       0x0:if it's not a parent.... 1x0:if it's actually a parent
    */
    internal static int IsParentDiv(DocxInfo docxInfo, int curDivID, int nextDivID)
    {
        // Checks the opposite direction from IsDivChild: the result is 1 only when curDivID is in
        // divMap and its recorded parent is nextDivID.
        DivProps curDivProp = null;
        if (docxInfo.divMap.TryGetValue(curDivID, out curDivProp))
        {
            return nextDivID == curDivProp.parentID ? 1 : 0;
        }
        return 0;
    }
    // GetDivSearchStatus
    internal static int GetDivSearchStatus(DocxInfo docxInfo, OpenXmlElement mainElement, int divID)
    {
        // Classifies the element after mainElement relative to divID. A paragraph in the same div
        // gives 1, a paragraph in a child div gives 2, and a paragraph in the parent div gives 3.
        // A table whose first row is in the same div gives 4, and one whose first row is in the
        // parent div gives 5. Everything else gives 0, including no sibling, no div id, or an
        // unrelated div.
        int returnValue;
        // mainElement must not be null, because NextSibling is called on it directly.
        OpenXmlElement nextSibling = mainElement.NextSibling();
        if (nextSibling != null)
        {
            if (nextSibling is DocumentFormat.OpenXml.Wordprocessing.Paragraph)
            {
                DocumentFormat.OpenXml.Wordprocessing.ParagraphProperties nextParaProperty = nextSibling.GetFirstChild<DocumentFormat.OpenXml.Wordprocessing.ParagraphProperties>();
                if (nextParaProperty != null && nextParaProperty.DivId != null)
                {
                    // The div id is converted with Convert.ToInt32, which throws FormatException
                    // on text that is not a number.
                    int nextDivID = Convert.ToInt32(nextParaProperty.DivId.Val.Value);
                    if (divID == nextDivID)
                    {
                        returnValue = 1;
                    }
                    else if (IsDivChild(docxInfo, divID, nextDivID) != 0)
                    {
                        returnValue = 2;
                    }
                    else
                    {
                        returnValue = ((IsParentDiv(docxInfo, divID, nextDivID) != 0) ? 3 : 0);
                    }
                }
                else
                {
                    returnValue = 0;
                }
            }
            else
            {
                if (nextSibling is DocumentFormat.OpenXml.Wordprocessing.Table)
                {
                    // For tables, only the w:trPr of the first row is checked, and a child div
                    // there is not recognised; it yields 0.
                    DocumentFormat.OpenXml.Wordprocessing.TableRow nextTableRow = nextSibling.GetFirstChild<DocumentFormat.OpenXml.Wordprocessing.TableRow>();
                    if (nextTableRow != null)
                    {
                        DocumentFormat.OpenXml.Wordprocessing.TableRowProperties tableRowProperty = nextTableRow.GetFirstChild<DocumentFormat.OpenXml.Wordprocessing.TableRowProperties>();
                        if (tableRowProperty != null)
                        {
                            DocumentFormat.OpenXml.Wordprocessing.DivId divProp = tableRowProperty.GetFirstChild<DocumentFormat.OpenXml.Wordprocessing.DivId>();
                            if (divProp != null)
                            {
                                int nextDivID = Convert.ToInt32(divProp.Val.Value);
                                if (divID == nextDivID)
                                {
                                    returnValue = 4;
                                }
                                else
                                {
                                    // A table whose first row belongs to a child div, or to an
                                    // unrelated div, gives 0 here.
                                    returnValue = (IsParentDiv(docxInfo, divID, nextDivID) == 0) ? 0 : 5;
                                }
                            }
                            else
                            {
                                returnValue = 0;
                            }
                        }
                        else
                        {
                            returnValue = 0;
                        }
                    }
                    else
                    {
                        returnValue = 0;
                    }
                }
                else
                {
                    returnValue = 0;
                }
            }
        }
        else
        {
            returnValue = 0;
        }
        return returnValue;
    }
    // FreeString
    internal static unsafe void
                 FreeString(int line, char* fileName, FormulaUtilString* p)
    {
        // early return
        if (p == null)
        {
            // A null pointer is ignored, so callers may pass a string that was never allocated.
            return;
        }
        // The resource-tracking entry for p, tagged with the caller's line and file name, is
        // removed before the string itself is deleted with DeleteFormulaUtilString.
        L_ResourceRemove(RESOURCE_TYPE.RESOURCE_TYPE_MEMORY, (void*)p, line, fileName);
        DeleteFormulaUtilString(p, 1);
    }
    // ReadSectionColumnProperties
    internal static int ReadSectionColumnProperties(DocxInfo docxInfo, OpenXmlElement element, DocxSectPr docxSectPr)
    {
        // st holds the equal-width setting. It stays true when element is null or w:equalWidth is
        // absent, so columns are then spread evenly.
        bool st = true;
        // The count starts at one column and is replaced only by a positive w:num, so 0 or a
        // missing attribute leaves a single column.
        docxSectPr.columns.count = 1;
        // Casting a null element gives null, and every later use of columns is guarded by element
        // != null. A non-null element that is not w:cols throws InvalidCastException.
        DocumentFormat.OpenXml.Wordprocessing.Columns columns = (DocumentFormat.OpenXml.Wordprocessing.Columns)element;

        if (element != null)
        {
            if (columns.ColumnCount != null)
            {
                int count_int = (int)columns.ColumnCount.Value;
                if (count_int > 0)
                {
                    docxSectPr.columns.count = count_int;
                }
            }
            if (columns.Separator != null)
            {
                docxSectPr.columns.separator = columns.Separator.Value;
            }
            if (columns.EqualWidth != null)
            {
                st = columns.EqualWidth.Value;
            }
        }

        DocxSectCols docxSectCols = docxSectPr.columns;
        // The column array is created only if none exists yet, sized to the count decided above.
        if (docxSectCols.col == null)
        {
            docxSectCols.col = new DocxSectCol[docxSectCols.count];
        }
        double space = 0;
        if (element != null && columns.Space != null)
        {
            // The section-level gap is converted to layout units using the page DPI and culture;
            // it stays 0 when there is no w:cols or no w:space.
            space = DocxWindows.ExportDocument.NumberOnePoint4MillimetersOrADotOnTheScreen(columns.Space.Value, docxInfo.pageDPI, docxInfo.culture);
        }
        if (st)
        {
            docxSectCols = docxSectPr.columns;
            int count = docxSectCols.count;
            // Equal columns share the text width left after the gaps. For example, pageWidth 816,
            // both margins 96, 2 columns and space 48 give (816-96-96-48)/2 = 288 per column.
            double width = ((docxSectPr.pageWidth - docxSectPr.marginLeft) - docxSectPr.marginRight) - ((double)(count - 1) * space);
            width /= (double)count;
            int x = 0;
            if (x < count)
            {
                // The gap is truncated to an int before it is stored in every column, so 47.9
                // becomes 47.
                int count_int_2 = (int)space;
                do
                {
                    if (docxSectCols.col[x] == null)
                    {
                        docxSectPr.columns.col[x] = new DocxSectCol();
                    }
                    docxSectPr.columns.col[x].width = width;
                    docxSectPr.columns.col[x].space = count_int_2;
                    x++;
                    docxSectCols = docxSectPr.columns;
                } while (x < docxSectCols.count);
            }
        }
        else
        {
            // Unequal columns take their sizes from the w:col children in document order; index
            // counts only w:col elements.
            int index = 0;
            OpenXmlElement columnElement = null;
            if (element != null)
            {
                columnElement = columns.GetFirstChild<OpenXmlElement>();
            }
            if (columnElement != null)
            {
                do
                {
                    if (columnElement is DocumentFormat.OpenXml.Wordprocessing.Column)
                    {
                        docxSectCols = docxSectPr.columns;
                        // w:col entries beyond the declared count are skipped, so the array is
                        // never indexed past its length.
                        if (index < docxSectCols.count)
                        {

                            DocumentFormat.OpenXml.Wordprocessing.Column column = (DocumentFormat.OpenXml.Wordprocessing.Column)columnElement;

                            if (docxSectCols.col[index] == null)
                            {
                                docxSectPr.columns.col[index] = new DocxSectCol();
                            }
                            int count_int_3 = (int)space;
                            // Each listed column starts with width 0 and the section-level gap,
                            // and these are replaced only by attributes present on that w:col.
                            docxSectPr.columns.col[index].width = 0.0;
                            docxSectPr.columns.col[index].space = count_int_3;
                            if (column.Width != null)
                            {
                                docxSectPr.columns.col[index].width = DocxWindows.ExportDocument.NumberOnePoint4MillimetersOrADotOnTheScreen(column.Width.Value, docxInfo.pageDPI, docxInfo.culture);
                            }
                            if (column.Space != null)
                            {
                                docxSectPr.columns.col[index].space = DocxWindows.ExportDocument.NumberOnePoint4MillimetersOrADotOnTheScreen(column.Space.Value, docxInfo.pageDPI, docxInfo.culture);
                            }
                            index++;
                        }
                    }
                    columnElement = columnElement.NextSibling();
                } while (columnElement != null);
            }
        }
        return 1;
    }
    // ReadSectionPageBorderProperties
    internal static int ReadSectionPageBorderProperties(DocxInfo docxInfo, OpenXmlElement element, DocxPrBorders pgBorders)
    {
        // element must be a w:pgBorders node; a cast of any other type throws
        // InvalidCastException.
        DocumentFormat.OpenXml.Wordprocessing.PageBorders pageBorders = (DocumentFormat.OpenXml.Wordprocessing.PageBorders)element;
        if (pageBorders.OffsetFrom != null)
        {
            // offsetFrom equal to "text" sets pageSpace to 0, as does a missing attribute; any
            // other value sets 1.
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
        // Only sides present in the XML are copied, so absent sides keep whatever pgBorders
        // already held.
        if (pageBorders.TopBorder != null)
        {
            GetBorderProperties(pageBorders.TopBorder, pgBorders.top);
        }
        if (pageBorders.LeftBorder != null)
        {
            GetBorderProperties(pageBorders.LeftBorder, pgBorders.left);
        }
        if (pageBorders.RightBorder != null)
        {
            GetBorderProperties(pageBorders.RightBorder, pgBorders.right);
        }
        if (pageBorders.BottomBorder != null)
        {
            GetBorderProperties(pageBorders.BottomBorder, pgBorders.bottom);
        }
        return 1;
    }
    // ReadSectionControlsHeights
    internal static int ReadSectionControlsHeights(DocxInfo docxInfo, int curPageNum)
    {
        // _lastSectionPage is always true, so the comparison further down is simply a test of
        // sectPr.haveHeaderFooter.
        bool _lastSectionPage = true;
        DocxControls docxControls;
        DocxSectCols docxSectCols;
        double footerHeight = 0.0;
        // The flag is reset here so that it keeps only the value from the header part chosen for
        // this page.
        docxInfo.bAddExtraSpaceBefore = 0;
        // Header and footer heights start at the distances from the page edge; the chosen header
        // and footer part heights are added on top.
        docxInfo.controls.headerHeight = docxInfo.curSectPr.marginHeader;
        docxInfo.controls.footerHeight = docxInfo.curSectPr.marginFooter;
        DocxSectPr sectPr = docxInfo.curSectPr;
        if (sectPr.haveHeaderFooter)
        {
            // The first-page parts are used when the section has a title page and curPageNum is 1,
            // the section's first page, or docxInfo.secFirstPageNum. This test runs before the
            // even-page test, so a first page that is even still gets the first-page parts.
            if (sectPr.titlePage && (curPageNum == 1 || (sectPr.secFirstPage == curPageNum || docxInfo.secFirstPageNum == curPageNum)))
            {
                DocxControls li2 = docxInfo.controls;
                li2.headerHeight += sectPr.headerRef.first.height;
                DocxSectPr li3 = docxInfo.curSectPr;
                docxInfo.bAddExtraSpaceBefore = li3.headerRef.first.bIncrementedHeaderHeight;
                DocxControls li4 = docxInfo.controls;
                li4.footerHeight += li3.footerRef.first.height;
                sectPr = docxInfo.curSectPr;
                // footerHeight keeps only the chosen footer part's own height; footerStartingPos
                // is computed from it below.
                footerHeight = sectPr.footerRef.first.height;
            }
            else if (docxInfo.docxDocSettings.isEvenAndOddHeaders && curPageNum % 2 == 0)
            {
                DocxControls li2 = docxInfo.controls;
                li2.headerHeight += sectPr.headerRef.even.height;
                DocxSectPr li3 = docxInfo.curSectPr;
                docxInfo.bAddExtraSpaceBefore = li3.headerRef.even.bIncrementedHeaderHeight;
                DocxControls li4 = docxInfo.controls;
                li4.footerHeight += li3.footerRef.even.height;
                sectPr = docxInfo.curSectPr;
                footerHeight = sectPr.footerRef.even.height;
            }
            else
            {
                DocxControls li2 = docxInfo.controls;
                li2.headerHeight += sectPr.headerRef.@default.height;
                DocxSectPr li3 = docxInfo.curSectPr;
                docxInfo.bAddExtraSpaceBefore = li3.headerRef.@default.bIncrementedHeaderHeight;
                DocxControls li4 = docxInfo.controls;
                li4.footerHeight += li3.footerRef.@default.height;
                sectPr = docxInfo.curSectPr;
                footerHeight = sectPr.footerRef.@default.height;
            }
        }
        if (sectPr.haveHeaderFooter == _lastSectionPage)
        {
            docxControls = docxInfo.controls;
            double marginTop = sectPr.marginTop;
            // The header area is raised to at least marginTop. When bNegativeTopMargin is 1, it is
            // forced to exactly marginTop even if the header is taller. For example, marginHeader
            // 48 plus a header of 30 gives 78, which is raised to a marginTop of 96.
            if (docxControls.headerHeight < marginTop || sectPr.bNegativeTopMargin == 1)
            {
                docxControls.headerHeight = marginTop;
            }
            docxControls = docxInfo.controls;
            double marginBottom = docxInfo.curSectPr.marginBottom;
            // The footer area is raised to at least marginBottom, in the same way as the header.
            if (docxControls.footerHeight < marginBottom)
            {
                docxControls.footerHeight = marginBottom;
            }
            docxInfo.controls.headerStartingPos = docxInfo.curSectPr.marginHeader;
            docxControls = docxInfo.controls;
            DocxSectPr li2 = docxInfo.curSectPr;
            double mHeight = li2.marginFooter + footerHeight;
            double footerHeight2 = docxControls.footerHeight;
            // The footer starts at pageHeight minus the smaller of footerHeight and marginFooter
            // plus the footer part. For example, pageHeight 1056, marginFooter 48 and a footer of
            // 40 give 88; footerHeight is raised to a marginBottom of 96, and 96 > 88, so the
            // footer starts at 968.
            if (footerHeight2 > mHeight)
            {
                docxControls.footerStartingPos = li2.pageHeight - mHeight;
            }
            else
            {
                docxControls.footerStartingPos = li2.pageHeight - footerHeight2;
            }
            sectPr = docxInfo.curSectPr;
            // A section without a header falls back to the plain top margin, which discards the
            // height added above.
            if (!sectPr.haveHeader)
            {
                docxInfo.controls.headerHeight = sectPr.marginTop;
                docxInfo.controls.headerStartingPos = docxInfo.curSectPr.marginHeader;
            }
            sectPr = docxInfo.curSectPr;
            // Without a footer, the footer area becomes marginBottom and starts that far above the
            // page bottom.
            if (!sectPr.haveFooter)
            {
                docxInfo.controls.footerHeight = sectPr.marginBottom;
                docxControls = docxInfo.controls;
                docxControls.footerStartingPos = docxInfo.curSectPr.pageHeight - docxControls.footerHeight;
            }
            docxSectCols = docxInfo.curSectPr.columns;
            // The logical width is the width of the last column, so col[count-1] must already be
            // filled by ReadSectionColumnProperties.
            docxInfo.controls.pageLogicalWidth = docxSectCols.col[docxSectCols.count - 1].width;
            docxControls = docxInfo.controls;
            // The logical height is what remains between the header and footer areas. In the
            // examples above, 1056 - (96 + 96) = 864.
            docxControls.pageLogicalHeight = docxInfo.curSectPr.pageHeight - (docxControls.footerHeight + docxControls.headerHeight);
        }
        else
        {
            // A section with no header or footer at all uses only the page margins, with the
            // header and footer starting at their margin distances.
            docxInfo.controls.headerHeight = sectPr.marginTop;
            docxInfo.controls.footerHeight = docxInfo.curSectPr.marginBottom;
            docxInfo.controls.headerStartingPos = docxInfo.curSectPr.marginHeader;
            sectPr = docxInfo.curSectPr;
            docxInfo.controls.footerStartingPos = sectPr.pageHeight - sectPr.marginBottom;
            docxSectCols = docxInfo.curSectPr.columns;
            docxInfo.controls.pageLogicalWidth = docxSectCols.col[docxSectCols.count - 1].width;
            sectPr = docxInfo.curSectPr;
            docxInfo.controls.pageLogicalHeight = sectPr.pageHeight - (sectPr.marginBottom + sectPr.marginTop);
        }
        // Body content on this page starts directly below the header area.
        docxInfo.controls.yStartPos = docxInfo.controls.headerHeight;
        return 1;
    }
    /// <summary>
    /// Does the same header, footer and logical page size calculation as
    /// ReadSectionControlsHeights, but for the sectPr given rather than docxInfo.curSectPr, and it
    /// leaves yStartPos unchanged. It still overwrites docxInfo.controls and
    /// docxInfo.bAddExtraSpaceBefore, so running it replaces whatever the current section had set
    /// there.
    /// </summary>
    internal static int CalculateSectionHeaderFooterHeight(DocxInfo docxInfo, int curPageNum, DocxSectPr sectPr)
    {
        bool _lastSectionPage = true;
        DocxControls docxControls;
        DocxSectCols docxSectCols;
        double footerHeight = 0;
        docxInfo.bAddExtraSpaceBefore = 0;
        docxInfo.controls.headerHeight = sectPr.marginHeader;
        docxInfo.controls.footerHeight = sectPr.marginFooter;
        if (sectPr.haveHeaderFooter)
        {
            // The page type is chosen the same way as in ReadSectionControlsHeights: first-page
            // parts before even parts, and default parts otherwise.
            if (sectPr.titlePage && (curPageNum == 1 || (sectPr.secFirstPage == curPageNum || docxInfo.secFirstPageNum == curPageNum)))
            {
                DocxControls li2 = docxInfo.controls;
                li2.headerHeight += sectPr.headerRef.first.height;
                docxInfo.bAddExtraSpaceBefore = sectPr.headerRef.first.bIncrementedHeaderHeight;
                DocxControls li4 = docxInfo.controls;
                li4.footerHeight += sectPr.footerRef.first.height;
                footerHeight = sectPr.footerRef.first.height;
            }
            else if (docxInfo.docxDocSettings.isEvenAndOddHeaders && curPageNum % 2 == 0)
            {
                DocxControls li2 = docxInfo.controls;
                li2.headerHeight += sectPr.headerRef.even.height;
                docxInfo.bAddExtraSpaceBefore = sectPr.headerRef.even.bIncrementedHeaderHeight;
                DocxControls li4 = docxInfo.controls;
                li4.footerHeight += sectPr.footerRef.even.height;
                footerHeight = sectPr.footerRef.even.height;
            }
            else
            {
                DocxControls li2 = docxInfo.controls;
                li2.headerHeight += sectPr.headerRef.@default.height;
                docxInfo.bAddExtraSpaceBefore = sectPr.headerRef.@default.bIncrementedHeaderHeight;
                DocxControls li4 = docxInfo.controls;
                li4.footerHeight += sectPr.footerRef.@default.height;
                footerHeight = sectPr.footerRef.@default.height;
            }
        }
        if (sectPr.haveHeaderFooter == _lastSectionPage)
        {
            docxControls = docxInfo.controls;
            double marginTop = sectPr.marginTop;
            // bNegativeTopMargin set to 1 pins the header area to marginTop regardless of the
            // header's height.
            if (docxControls.headerHeight < marginTop || sectPr.bNegativeTopMargin == 1)
            {
                docxControls.headerHeight = marginTop;
            }
            docxControls = docxInfo.controls;
            double marginBottom = sectPr.marginBottom;
            if (docxControls.footerHeight < marginBottom)
            {
                docxControls.footerHeight = marginBottom;
            }
            docxInfo.controls.headerStartingPos = sectPr.marginHeader;
            docxControls = docxInfo.controls;
            double mHeight = sectPr.marginFooter + footerHeight;
            double footerHeight2 = docxControls.footerHeight;
            // As above, the footer start uses the smaller of the raised footerHeight and
            // marginFooter plus the footer part height.
            if (footerHeight2 > mHeight)
            {
                docxControls.footerStartingPos = sectPr.pageHeight - mHeight;
            }
            else
            {
                docxControls.footerStartingPos = sectPr.pageHeight - footerHeight2;
            }
            if (!sectPr.haveHeader)
            {
                docxInfo.controls.headerHeight = sectPr.marginTop;
                docxInfo.controls.headerStartingPos = sectPr.marginHeader;
            }
            if (!sectPr.haveFooter)
            {
                docxInfo.controls.footerHeight = sectPr.marginBottom;
                docxControls = docxInfo.controls;
                docxControls.footerStartingPos = sectPr.pageHeight - docxControls.footerHeight;
            }
            docxSectCols = sectPr.columns;
            // This needs at least one filled column entry, because col[count-1] is read.
            docxInfo.controls.pageLogicalWidth = docxSectCols.col[docxSectCols.count - 1].width;
            docxControls = docxInfo.controls;
            docxControls.pageLogicalHeight = sectPr.pageHeight - (docxControls.footerHeight + docxControls.headerHeight);
        }
        else
        {
            docxInfo.controls.headerHeight = sectPr.marginTop;
            docxInfo.controls.footerHeight = sectPr.marginBottom;
            docxInfo.controls.headerStartingPos = sectPr.marginHeader;
            docxInfo.controls.footerStartingPos = sectPr.pageHeight - sectPr.marginBottom;
            docxSectCols = sectPr.columns;
            docxInfo.controls.pageLogicalWidth = docxSectCols.col[docxSectCols.count - 1].width;
            docxInfo.controls.pageLogicalHeight = sectPr.pageHeight - (sectPr.marginBottom + sectPr.marginTop);
        }
        return 1;
    }

    // ReadSectionProperties
    internal static unsafe int ReadSectionProperties(
        DocxInfo docxInfo,
        _PAGEINFO* pPageInfo,
        OpenXmlElement element,
        DocxHeaderFooter tempHeaderRef,
        DocxHeaderFooter tempFooterRef,
        int* bHaveSection,
        int* sectionHdrFtrFlag
    )
    {
        // Scans the children of element for w:pPr, and within each w:pPr for w:sectPr. Every
        // w:sectPr found appends one DocxSectPr, so a paragraph holding several produces several
        // sections.
        OpenXmlElement paragraphPropElement = element.GetFirstChild<OpenXmlElement>();
        if (paragraphPropElement != null)
        {
            do
            {
                if (paragraphPropElement is DocumentFormat.OpenXml.Wordprocessing.ParagraphProperties)
                {
                    DocumentFormat.OpenXml.OpenXmlElement paragraphChildElement = paragraphPropElement.GetFirstChild<DocumentFormat.OpenXml.OpenXmlElement>();
                    if (paragraphChildElement != null)
                    {
                        do
                        {
                            if (paragraphChildElement is DocumentFormat.OpenXml.Wordprocessing.SectionProperties)
                            {
                                DocxSectPrList docxSectList = null;
                                DocxSectPr lastSectPr = null;
                                bool haveHeaderFooter;
                                bool haveHeader;
                                bool haveFooter;
                                haveHeaderFooter = haveHeader = haveFooter = false;
                                docxSectList = docxInfo.sectPrList;
                                // The first section creates the list, with first and last pointing
                                // at the same new DocxSectPr.
                                if (docxSectList == null)
                                {
                                    docxInfo.sectPrList = new DocxSectPrList();
                                    DocxSectPr docxSectPr = new DocxSectPr();
                                    docxInfo.sectPrList.first = docxSectPr;
                                    docxInfo.sectPrList.last = docxSectPr;
                                }
                                else
                                {
                                    lastSectPr = docxSectList.last;
                                    // For later sections, the new node is linked after the current
                                    // last node. The previous section's header and footer ids are
                                    // copied into the temp refs before last is advanced, because
                                    // advancing changes what last refers to.
                                    docxInfo.sectPrList.last.next = new DocxSectPr();
                                    tempHeaderRef.@default.id = docxInfo.sectPrList.last.headerRef.@default.id;
                                    tempHeaderRef.even.id = docxInfo.sectPrList.last.headerRef.even.id;
                                    tempHeaderRef.first.id = docxInfo.sectPrList.last.headerRef.first.id;
                                    tempFooterRef.@default.id = docxInfo.sectPrList.last.footerRef.@default.id;
                                    tempFooterRef.even.id = docxInfo.sectPrList.last.footerRef.even.id;
                                    tempFooterRef.first.id = docxInfo.sectPrList.last.footerRef.first.id;
                                    // Setting the flag makes the block below copy the inherited
                                    // ids and header/footer flags into the new section. A flag
                                    // already set to 1 by the caller does the same even for the
                                    // first section.
                                    sectionHdrFtrFlag[0] = 1;
                                    docxSectList = docxInfo.sectPrList;
                                    DocxSectPr lastSectPr2 = docxSectList.last;
                                    haveHeaderFooter = lastSectPr2.haveHeaderFooter;
                                    haveHeader = lastSectPr2.haveHeader;
                                    haveFooter = lastSectPr2.haveFooter;
                                    // last now points at the new, still empty DocxSectPr that the
                                    // rest of this pass fills in.
                                    docxSectList.last = lastSectPr2.next;
                                }
                                if (sectionHdrFtrFlag[0] == 1)
                                {
                                    // These are written before ReadPageProperties runs, so any id
                                    // it does not replace stays equal to the previous section's.
                                    docxInfo.sectPrList.last.headerRef.@default.id = tempHeaderRef.@default.id;
                                    docxInfo.sectPrList.last.headerRef.even.id = tempHeaderRef.even.id;
                                    docxInfo.sectPrList.last.headerRef.first.id = tempHeaderRef.first.id;
                                    docxInfo.sectPrList.last.footerRef.@default.id = tempFooterRef.@default.id;
                                    docxInfo.sectPrList.last.footerRef.even.id = tempFooterRef.even.id;
                                    docxInfo.sectPrList.last.footerRef.first.id = tempFooterRef.first.id;
                                    docxInfo.sectPrList.last.haveHeaderFooter = haveHeaderFooter;
                                    docxInfo.sectPrList.last.haveHeader = haveHeader;
                                    docxInfo.sectPrList.last.haveFooter = haveFooter;
                                    // The flag is cleared once it has been used, so a later call
                                    // copies again only if it is set afresh.
                                    sectionHdrFtrFlag[0] = 0;
                                }
                                docxInfo.sectPrList.last.secFirstPageNumbering = 1;
                                docxInfo.sectPrList.last.secFirstPage = 1;
                                DocxSectPrList li5 = docxInfo.sectPrList;
                                // secId takes sectCount before the increment further down, so
                                // sections are numbered in the order they are read.
                                li5.last.secId = li5.sectCount;
                                DocumentFormat.OpenXml.Wordprocessing.SectionProperties open = (DocumentFormat.OpenXml.Wordprocessing.SectionProperties)paragraphChildElement;
                                Module1.ReadPageProperties(
                                    docxInfo,
                                    open,
                                    docxInfo.sectPrList.last,
                                    pPageInfo
                                );
                                // The footer is marked as shared when the default footer id still
                                // matches the inherited one after the page properties are read.
                                if (docxInfo.sectPrList.last.footerRef.@default.id == tempFooterRef.@default.id)
                                {
                                    docxInfo.sectPrList.last.bSamePrevFooter = 1;
                                }
                                bHaveSection[0] = 1;
                                DocxSectPrList docSecPrList = docxInfo.sectPrList;
                                docSecPrList.sectCount++;
                                // Only a section that follows another is checked. A continuous
                                // section whose page width or height differs from the previous one
                                // is changed to start on a new page.
                                if (lastSectPr != null)
                                {
                                    DocxSectPr curSectPr = docxInfo.sectPrList.last;
                                    if (curSectPr.sectionType == DocumentFormat.OpenXml.Wordprocessing.SectionMarkValues.Continuous)
                                    {
                                        if (lastSectPr.pageHeight != curSectPr.pageHeight ||
                                                lastSectPr.pageWidth != curSectPr.pageWidth)
                                        {
                                            curSectPr.sectionType = DocumentFormat.OpenXml.Wordprocessing.SectionMarkValues.NextPage;
                                        }
                                    }
                                }
                                // qv is called once per section read. Any result other than 1
                                // stops the scan and is returned, leaving the sections added so
                                // far in the list.
                                int ret = qv(docxInfo.pDispatchExtra);
                                if (ret != 1)
                                {
                                    return ret;
                                }
                            }
                            paragraphChildElement = paragraphChildElement.NextSibling();
                        } while (paragraphChildElement != null);
                    }
                }
                paragraphPropElement = paragraphPropElement.NextSibling();
            } while (paragraphPropElement != null);
        }
        return 1;
    }
    // GetBorderProperties
    internal static int GetBorderProperties(DocumentFormat.OpenXml.Wordprocessing.BorderType borderType, DocxPrBorder PrBorder)
    {
        // haveBorder is set even when the element has no attributes. Attributes that are absent
        // leave the previous color, type, space and width unchanged.
        PrBorder.haveBorder = 1;
        if (borderType.Color != null)
        {
            // The hex color text is converted by HexToColor, and the second argument is passed as
            // its fallback value.
            PrBorder.color = HexToColor(borderType.Color.Value, 4278190080u);
        }
        if (borderType.Val != null)
        {
            PrBorder.type = borderType.Val;
        }
        if (borderType.Space != null)
        {
            // Space and size are read as unsigned values and then cast to int.
            PrBorder.space = (int)(uint)borderType.Space;
        }
        if (borderType.Size != null)
        {
            PrBorder.width = (int)(uint)borderType.Size;
        }
        return 1;
    }
    // GetDivBorderProperties
    internal static int GetDivBorderProperties(DivProps divProp, DocumentFormat.OpenXml.Wordprocessing.DivBorder divBorder)
    {
        // Copies each side of a w:divBdr that is present into the matching border of the div.
        // Absent sides keep their earlier values, and the result is always 1.
        if (divBorder.LeftBorder != null)
        {
            GetBorderProperties(divBorder.LeftBorder, divProp.leftBdr);
        }
        if (divBorder.RightBorder != null)
        {
            GetBorderProperties(divBorder.RightBorder, divProp.rightBdr);
        }
        if (divBorder.TopBorder != null)
        {
            GetBorderProperties(divBorder.TopBorder, divProp.topBdr);
        }
        if (divBorder.BottomBorder != null)
        {
            GetBorderProperties(divBorder.BottomBorder, divProp.bottomBdr);
        }
        return 1;
    }
}
