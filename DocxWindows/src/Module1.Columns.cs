using DocxWindows;

/// <summary>
/// A section's columns: where the current one stands, and the move to the next one, recorded on
/// the page in the info pass (columnLastParent) and followed from there when rendering.
/// </summary>
internal unsafe partial class Module1
{
    /// <summary>The current column's left, from the left margin: the columns before it and their spaces.</summary>
    static double ColumnX(DocxInfo docxInfo)
    {
        DocxSectCols columns = docxInfo.curSectPr.columns;
        double x = 0;
        for (int column = 0; column < docxInfo.controls.columnControls.curCol - 1; column++)
        {
            x += columns.col[column].width + columns.col[column].space;
        }
        return x;
    }

    /// <summary>The current column's width.</summary>
    static double ColumnWidth(DocxInfo docxInfo)
    {
        return docxInfo.curSectPr.columns.col[docxInfo.controls.columnControls.curCol - 1].width;
    }

    /// <summary>
    /// Before line lineNum of a body paragraph is laid out, the paragraph's width becomes that of
    /// the column the line stands in, as the column and page ends recorded for the paragraph place
    /// it: in the info pass those recorded so far, the current column holding the lines after them;
    /// when rendering, all of them.
    /// </summary>
    static void StandInColumn(DocxInfo docxInfo, int lineNum)
    {
        if (docxInfo.flags.isTable == 0 && docxInfo.flags.isTextBox == 0)
        {
            docxInfo.docxPrgLinePr.prgWidth = docxInfo.curSectPr.columns.col[ColumnOfLine(docxInfo, lineNum)].width;
        }
    }

    /// <summary>The column (from 0) that line lineNum of the current body paragraph stands in.</summary>
    static int ColumnOfLine(DocxInfo docxInfo, int lineNum)
    {
        int count = docxInfo.curSectPr.columns.count, current = docxInfo.controls.columnControls.curCol - 1;
        for (int page = 0; count > 1 && page < docxInfo.docxPageElements.Length; page++)
        {
            DocxPageElements pageElements = docxInfo.docxPageElements[page];
            DocxColumnLastParent[] ends = pageElements.columnLastParent?[docxInfo.curSectPr.secId];
            for (int column = 0; column < count; column++)
            {
                if (docxInfo.flags.isInfo != 0 && page == docxInfo.curPageNum - 1 && column == current)
                {
                    return current;
                }
                // A column that did not record its end ends the page.
                bool ended = column < count - 1 && ends != null && ends[column].line != 0;
                DocxPageElementsFL last = pageElements.last;
                if (ended ? EndsAtOrAfter(docxInfo, ends[column].parent, ends[column].child, ends[column].line, lineNum) : EndsAtOrAfter(docxInfo, last.parent, last.stdNum, last.prgLineNum, lineNum))
                {
                    return column;
                }
                if (!ended)
                {
                    break;
                }
            }
        }
        return current;
    }

    /// <summary>
    /// Whether a column or page that ends with line (-1: the whole element) of the body element
    /// parent (of its content control's child) holds line lineNum of the current paragraph.
    /// </summary>
    static bool EndsAtOrAfter(DocxInfo docxInfo, int parent, int child, int line, int lineNum)
    {
        if (parent != docxInfo.parentElementsCount)
        {
            return parent > docxInfo.parentElementsCount;
        }
        if (docxInfo.flags.isSdtBlock != 0 && child != docxInfo.sdtContentChild)
        {
            return child > docxInfo.sdtContentChild;
        }
        return line == -1 || line >= lineNum;
    }

    /// <summary>
    /// The section's columns start where the pen is (the top of a page, or below the text before a
    /// continuous section): in its first column, with no notes of its own yet.
    /// </summary>
    static void StartColumns(DocxInfo docxInfo)
    {
        DocxColumnControls columns = docxInfo.controls.columnControls;
        columns.curCol = 1;
        columns.colStartPos = docxInfo.controls.yPos;
    }

    /// <summary>
    /// Goes on at the top of the next column of the section; in the info pass the column that ends
    /// records where (its last body element, the child of a content control, and its last line, or
    /// -1 for the whole element) and its notes, and the next one starts without notes. False when
    /// the column was the section's last.
    /// </summary>
    static bool NextColumn(DocxInfo docxInfo, int parent, int child, int line)
    {
        DocxColumnControls columns = docxInfo.controls.columnControls;
        if (columns.curCol >= docxInfo.curSectPr.columns.count)
        {
            return false;
        }
        if (docxInfo.flags.isInfo != 0)
        {
            DocxColumnLastParent last = docxInfo.docxPageElements[docxInfo.curPageNum - 1].columnLastParent[docxInfo.curSectPr.secId][columns.curCol - 1];
            last.parent = parent;
            last.child = child;
            last.line = line;
            setPageFootnoteHeight(docxInfo);
        }
        docxInfo.footnote.hasFootnote = 0;
        docxInfo.footnote.footnoteHeight = 0;
        docxInfo.footnote.footnoteSeparatorDrawen = 0;
        columns.curCol++;
        docxInfo.controls.yPos = columns.colStartPos;
        docxInfo.controls.xPrgPos = ColumnX(docxInfo);
        return true;
    }

    /// <summary>
    /// In the info pass, where the current element no longer fits (lastLine of its lines placed;
    /// 0: it moves whole, and the column or page ends with the element before it, or the content
    /// control's child before it): the next column, or a new page, which shows lastLine of its
    /// lines first, after the last column or at a page break.
    /// </summary>
    static void NextColumnOrPage(DocxInfo docxInfo, int lastLine, bool pageBreak)
    {
        int parent = docxInfo.parentElementsCount;
        bool inSdt = docxInfo.flags.isSdtBlock != 0;
        int child = inSdt ? docxInfo.sdtContentChild : 0;
        int lastParent = parent, lastChild = child, line = lastLine;
        bool whole = false;
        if (lastLine == 0 && inSdt && child > 0)
        {
            lastChild = child - 1;
            line = -1;
        }
        else if (lastLine == 0)
        {
            lastParent = parent - 1;
            whole = true;
            lastChild = 0;
            line = -1;
        }
        if (pageBreak || !NextColumn(docxInfo, lastParent, lastChild, line))
        {
            StartNewPage(docxInfo, lastParent, whole, lastChild, line, parent, docxInfo.parentElement, child, lastLine);
        }
    }

    /// <summary>
    /// When rendering, whether the current column ends with line (-1: the whole element) of the
    /// current body element, as the info pass recorded it.
    /// </summary>
    static bool ColumnEnds(DocxInfo docxInfo, int line)
    {
        DocxColumnLastParent[] columns = docxInfo.docxPageElements[docxInfo.curPageNum - 1].columnLastParent?[docxInfo.curSectPr.secId];
        int curCol = docxInfo.controls.columnControls.curCol;
        if (columns == null || curCol >= docxInfo.curSectPr.columns.count || docxInfo.flags.isTable != 0 || docxInfo.flags.isTextBox != 0)
        {
            return false;
        }
        DocxColumnLastParent last = columns[curCol - 1];
        return last.parent == docxInfo.parentElementsCount && last.line == line && (docxInfo.flags.isSdtBlock == 0 || last.child == docxInfo.sdtContentChild);
    }
}
