using System.Collections.Generic;
using System.Linq;
using DocumentFormat.OpenXml;
using DocumentFormat.OpenXml.Packaging;
using DocumentFormat.OpenXml.Wordprocessing;
using DocxWindows;

/// <summary>
/// The parts of a page around its body: headers and footers, the notes area at its foot, and the
/// borders of paragraph groups and web divs.
/// </summary>
internal unsafe partial class Module1
{
    /// <summary>
    /// Loads each section's header and footer references (first, default, even): each one's part
    /// and first element, its shape types (yo, xs), its height measured through the walker at the
    /// section's text width with rendering off and bodyType saying which it is, and the drawings
    /// behind its text, kept in its imageBehindDoc. A header that reaches below the top margin
    /// moves the body down (bIncrementedHeaderHeight). Runs in the info pass; 1, or -100.
    /// </summary>
    internal static int LoadHeadersAndFooters(DocxInfo docxInfo)
    {
        DocxSectPr current = docxInfo.curSectPr;
        int result = 1;
        for (DocxSectPr section = docxInfo.sectPrList.first; section != null && result != -100; section = section.next)
        {
            docxInfo.curSectPr = section;
            foreach (DocxHeaderFooterRef reference in new[] { section.headerRef.first, section.headerRef.@default, section.headerRef.even })
            {
                result = result == -100 ? result : LoadHeaderFooter(docxInfo, section, reference, DocxBodyType.DocxBodyTypeHeader);
            }
            foreach (DocxHeaderFooterRef reference in new[] { section.footerRef.first, section.footerRef.@default, section.footerRef.even })
            {
                result = result == -100 ? result : LoadHeaderFooter(docxInfo, section, reference, DocxBodyType.DocxBodyTypeFooter);
            }
        }
        docxInfo.curSectPr = current;
        return result;
    }

    static int LoadHeaderFooter(DocxInfo docxInfo, DocxSectPr section, DocxHeaderFooterRef reference, DocxBodyType bodyType)
    {
        OpenXmlPart part = docxInfo.docPart.Parts.FirstOrDefault(pair => pair.RelationshipId == reference.id)?.OpenXmlPart;
        reference.headerPart = part as HeaderPart;
        reference.footerPart = part as FooterPart;
        reference.element = part?.RootElement?.FirstChild;
        if (reference.element == null)
        {
            return 1;
        }
        yo(reference);
        xs(docxInfo, reference.shapeTypeList);
        DocxBodyType body = docxInfo.bodyType;
        List<DocxDrawing> images = docxInfo.imageBehindDoc;
        int count = docxInfo.nImageBehindDoc;
        docxInfo.bodyType = bodyType;
        docxInfo.imageBehindDoc = null;
        docxInfo.nImageBehindDoc = 0;
        double height;
        int result = WalkContent(docxInfo, reference.element, TextWidth(section), 0, 0, 0, &height);
        reference.imageBehindDoc = docxInfo.imageBehindDoc;
        reference.nImageBehindDoc = docxInfo.nImageBehindDoc;
        docxInfo.bodyType = body;
        docxInfo.imageBehindDoc = images;
        docxInfo.nImageBehindDoc = count;
        reference.height = height;
        reference.bIncrementedHeaderHeight = bodyType == DocxBodyType.DocxBodyTypeHeader && section.marginHeader + height > section.marginTop ? 1 : 0;
        return result;
    }

    /// <summary>The width between a section's left and right margins.</summary>
    static double TextWidth(DocxSectPr section)
    {
        return section.pageWidth - section.marginLeft - section.marginRight;
    }

    /// <summary>
    /// Page N's header or footer among a section's references, as ReadSectionControlsHeights picks
    /// it: the first one on the first page of a section with a title page, the even one on an even
    /// page when even and odd pages differ, else the default one.
    /// </summary>
    static DocxHeaderFooterRef PageReference(DocxInfo docxInfo, DocxHeaderFooter references, int pageNumber)
    {
        DocxSectPr section = docxInfo.curSectPr;
        if (section.titlePage && (pageNumber == 1 || section.secFirstPage == pageNumber || docxInfo.secFirstPageNum == pageNumber))
        {
            return references.first;
        }
        return docxInfo.docxDocSettings.isEvenAndOddHeaders && pageNumber % 2 == 0 ? references.even : references.@default;
    }

    /// <summary>
    /// Draws page N's header at headerStartingPos and its footer at footerStartingPos through the
    /// walker, with bodyType saying which it is. 1, or -100.
    /// </summary>
    internal static int DrawHeaderAndFooter(DocxInfo docxInfo, int pageNumber)
    {
        DocxSectPr section = docxInfo.curSectPr;
        DocxControls controls = docxInfo.controls;
        DocxBodyType body = docxInfo.bodyType;
        double height;
        int result = 1;
        DocxHeaderFooterRef header = PageReference(docxInfo, section.headerRef, pageNumber), footer = PageReference(docxInfo, section.footerRef, pageNumber);
        if (header.element != null)
        {
            docxInfo.bodyType = DocxBodyType.DocxBodyTypeHeader;
            result = WalkContent(docxInfo, header.element, TextWidth(section), 0, controls.headerStartingPos - controls.headerHeight, 1, &height);
        }
        if (footer.element != null && result != -100)
        {
            docxInfo.bodyType = DocxBodyType.DocxBodyTypeFooter;
            result = WalkContent(docxInfo, footer.element, TextWidth(section), 0, controls.footerStartingPos - controls.headerHeight, 1, &height);
        }
        docxInfo.bodyType = body;
        return result;
    }

    /// <summary>
    /// Draws a note whose reference is on the page being rendered, in the band that the info pass
    /// reserved for the notes of the page (of the column, in a section of several) at the foot of
    /// its text area: the separator before the first note there, then the note's paragraphs (its
    /// mark among them) through the walker, below the notes drawn before it. 1, or -100.
    /// </summary>
    static int DrawNote(DocxInfo docxInfo, int id, bool footnote)
    {
        DocxPageElements page = docxInfo.docxPageElements[docxInfo.curPageNum - 1];
        DocxColumnLastParent[] columns = page.columnLastParent?[docxInfo.curSectPr.secId];
        int column = docxInfo.controls.columnControls.curCol - 1;
        double band = columns != null ? columns[column].footnoteHeight : page.footnoteHeight;
        double separatorHeight = columns == null ? page.footnoteSepHeight : band > 0 ? docxInfo.footnote.footnoteSeperatorHeight : 0;
        double x = ColumnX(docxInfo), width = columns != null ? docxInfo.curSectPr.columns.col[column].width : docxInfo.controls.pageLogicalWidth;
        DocxFootnote notes = docxInfo.footnote;
        double top = docxInfo.controls.pageLogicalHeight - band + notes.footnoteHeight, height;
        int result = 1;
        IEnumerable<OpenXmlElement> all = footnote ? docxInfo.docPart.FootnotesPart?.Footnotes?.Elements<Footnote>() : docxInfo.docPart.EndnotesPart?.Endnotes?.Elements<Endnote>();
        if (notes.footnoteSeparatorDrawen == 0 && separatorHeight > 0)
        {
            Footnote separator = docxInfo.docPart.FootnotesPart?.Footnotes?.Elements<Footnote>().FirstOrDefault(note => note.Type?.Value == FootnoteEndnoteValues.Separator);
            if (separator != null)
            {
                result = WalkContent(docxInfo, separator.FirstChild, width, x, top, 1, &height);
            }
            notes.footnoteSeparatorDrawen = 1;
            notes.footnoteHeight += separatorHeight;
            top += separatorHeight;
        }
        OpenXmlElement element = all?.FirstOrDefault(note => ((FootnoteEndnoteType)note).Id?.Value == id);
        if (element != null && result != -100)
        {
            notes.currFootnoteRefId = id;
            result = WalkContent(docxInfo, element.FirstChild, width, x, top, 1, &height);
            notes.footnoteHeight += height;
        }
        return result;
    }

    /// <summary>The room a paragraph border takes beside the text: its space and its width.</summary>
    static double BorderRoom(DocxInfo docxInfo, DocxPrBorder border)
    {
        return border.haveBorder != 0 && border.type != BorderValues.None && border.type != BorderValues.Nil ? (border.space + border.width / 8.0) * docxInfo.pageDPI / 72 : 0;
    }

    /// <summary>The web divs that hold an element (a paragraph with w:divId), the outermost first.</summary>
    static List<DivProps> Divs(DocxInfo docxInfo, OpenXmlElement element)
    {
        var divs = new List<DivProps>();
        string id = (element as Paragraph)?.ParagraphProperties?.DivId?.Val?.Value;
        for (DivProps div = null; id != null && docxInfo.divMap != null && docxInfo.divMap.TryGetValue(System.Convert.ToInt32(id), out div); id = div.bIsDivChild == 1 ? div.parentID.ToString() : null)
        {
            divs.Insert(0, div);
        }
        return divs;
    }

    /// <summary>
    /// Keeps the web divs of a rendered paragraph current: a div that starts with it begins its
    /// height with its top margin, one that the page starts inside has no top border; each grows
    /// by the paragraph's height. Then the ending innermost ones have their borders drawn.
    /// </summary>
    static int DrawDivBorders(DocxInfo docxInfo, List<DivProps> divs, List<DivProps> startingDivs, int ending, double height, double lastSpacing)
    {
        CurDivProps current = docxInfo.curDivProps;
        foreach (DivProps div in divs.Except(current.divProps))
        {
            bool starts = startingDivs.Contains(div);
            div.divHeight = 0;
            div.bUsedBefore = 0;
            div.dTopMarginAdded = starts ? div.topMargin : 0;
            div.bFirstElementInPage = starts ? 0 : 1;
        }
        current.divProps.Clear();
        current.divProps.AddRange(divs);
        foreach (DivProps div in divs)
        {
            div.divHeight += height;
        }
        return EndDivs(docxInfo, ending, lastSpacing);
    }

    /// <summary>
    /// Draws the borders of the current divs' ending innermost ones below the pen (drawDivBorders): all of
    /// them at once when none goes on, else one by one.
    /// </summary>
    internal static int EndDivs(DocxInfo docxInfo, int ending, double lastSpacing)
    {
        CurDivProps current = docxInfo.curDivProps;
        DocxPrgLinePrLinkList lines = docxInfo.docxPrgLinePr;
        for (; ending > 0; ending--)
        {
            current.nextDivType = ending == current.divProps.Count ? 0 : 3;
            if (drawDivBorders(docxInfo, docxInfo.curSectPr.marginLeft + docxInfo.controls.xPrgPos, docxInfo.controls.headerHeight + docxInfo.controls.yPos, lastSpacing, null) == -100)
            {
                return -100;
            }
            if (current.nextDivType == 0)
            {
                current.divProps.Clear();
                break;
            }
            DivProps inner = current.divProps[current.divProps.Count - 1];
            current.divProps.RemoveAt(current.divProps.Count - 1);
            lines.dTotalLeftDivMargin -= inner.leftMargin;
            lines.dTotalRightDivMargin -= inner.rightMargin;
        }
        return 1;
    }
}
