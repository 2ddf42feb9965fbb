/*
 * Copies table-level properties from a WordprocessingML table into the program's own structures:
 * cell margins, indentation, borders, look flags, justification and a fallback default table
 * style. Most methods receive the first child element of a property group and walk it and its
 * following siblings with NextSibling, dispatching on the Open XML SDK element type. Start and
 * left variants write the same left field, and end and right variants the same right field, so the
 * sibling that comes later in document order wins. Each method returns 1, except
 * ProcessTableStype, which passes on -100 when ProcessTablePr returns it.
 */
using System;
using DocumentFormat.OpenXml;
using DocumentFormat.OpenXml.Packaging;
using DocumentFormat.OpenXml.Wordprocessing;
using DocxWindows;

internal partial class Module1
{
    /// <summary>
    /// Fills cellMargin from element and every sibling after it; a null element returns 1 and
    /// changes nothing. Unrecognized siblings are skipped, and a side never mentioned keeps its
    /// earlier value.
    /// </summary>
    internal static int ProcessTableCellMargin(DocxInfo docxInfo, OpenXmlElement element, DocxCellMargin cellMargin)
    {
        if (element == null)
        {
            return 1;
        }

        do
        {
            if (element is TableCellLeftMargin) // w:left
            { // Specifies the left margin for all table cells in a particular table.
                var leftMargin = (TableCellLeftMargin)element;
                // The two table-cell margin types go through FunctionTableWidthTypeToNormal with
                // the width's XML text, while all other margin types below use
                // FunctionCellWidthTypeToNormal.
                cellMargin.left = DocxWindows.ExportDocument.FunctionTableWidthTypeToNormal(docxInfo, leftMargin.Type, leftMargin.Width.InnerText);
            }
            else if (element is TableCellRightMargin) // w:right
            { // Specifies the right margin for all cells in a table.
                var rightMargin = (TableCellRightMargin)element;
                cellMargin.right = DocxWindows.ExportDocument.FunctionTableWidthTypeToNormal(docxInfo, rightMargin.Type, rightMargin.Width.InnerText);
            }
            else if (element is TopMargin) // w:top
            { // Specifies the single top margin for all table cells in an entire table.
                var topMargin = (TopMargin)element;
                cellMargin.top = DocxWindows.ExportDocument.FunctionCellWidthTypeToNormal(docxInfo, topMargin.Type, topMargin.Width.Value);
            }
            else if (element is BottomMargin) // w:bottom
            { // Specifies the bottom cell margin that should be used for all cells in the parent table that do
                // not have their own table cell bottom margin explicitly defined.
                var bottomMargin = (BottomMargin)element;
                cellMargin.bottom = DocxWindows.ExportDocument.FunctionCellWidthTypeToNormal(docxInfo, bottomMargin.Type, bottomMargin.Width.Value);
            }
            else if (element is StartMargin) // w:start
            { // Specifies the leading edge cell margin for all cells in a table.
                var startMargin = (StartMargin)element;
                // Start writes the same field as the left margins, so if both appear, the later
                // sibling overwrites the earlier one.
                cellMargin.left = DocxWindows.ExportDocument.FunctionCellWidthTypeToNormal(docxInfo, startMargin.Type, startMargin.Width.Value);
            }
            else if (element is LeftMargin) // w:left
            { // Specifies the amount of left margin that should be present in a table cell in the parent table
                // if the w:tcPr element for that cell doesn't specify its left margin.
                var leftMargin = (LeftMargin)element;
                cellMargin.left = DocxWindows.ExportDocument.FunctionCellWidthTypeToNormal(docxInfo, leftMargin.Type, leftMargin.Width.Value);
            }
            else if (element is EndMargin) // w:end
            { // Specifies the trailing edge cell margin for all cells in a table.
                var endMargin = (EndMargin)element;
                // End shares the right field with the right margins in the same way: the last of
                // them in sibling order is kept.
                cellMargin.right = DocxWindows.ExportDocument.FunctionCellWidthTypeToNormal(docxInfo, endMargin.Type, endMargin.Width.Value);
            }
            else if (element is RightMargin) // w:right
            { // Specifies the right cell margin that should be used for all cells in the parent table that do
                // not have their own table cell right margin explicitly defined.
                var rightMargin = (RightMargin)element;
                cellMargin.right = DocxWindows.ExportDocument.FunctionCellWidthTypeToNormal(docxInfo, rightMargin.Type, rightMargin.Width.Value);
            }

            // Advancing before the loop test means the element passed in is handled too, not only
            // the siblings after it.
            element = element.NextSibling();
        } while (element != null);

        return 1;
    }

    /// <summary>
    /// element must be a TableIndentation, or the cast throws InvalidCastException; nothing else is
    /// checked.
    /// </summary>
    internal static int ProcessTableIndentation(DocxInfo docxInfo, OpenXmlElement element, DocxTblPr docxTblPr)
    {
        var tableIndentation = (TableIndentation)element;
        // With no type attribute the width is read as Dxa, twentieths of a point, so a width of
        // "720" is taken as 720 twentieths, half an inch.
        var widthValue = TableWidthUnitValues.Dxa;
        if (tableIndentation.Type != null)
            widthValue = tableIndentation.Type.Value;
        // Without a width attribute tableIndent is left unchanged, even when a type is present.
        if (tableIndentation.Width != null)
            docxTblPr.tableIndent = DocxWindows.ExportDocument.FunctionCellWidthTypeToNormal(docxInfo, widthValue, tableIndentation.Width.InnerText);

        return 1;
    }

    /// <summary>
    /// Records each border found among element and its siblings into the matching side of
    /// tableBorder; start maps to left and end to right, so the later of a pair overwrites the
    /// earlier.
    /// </summary>
    internal static int ProcessTableBorders(DocxInfo docxInfo, OpenXmlElement element, DocxTableBorder tableBorder)
    {
        // Set before the null check, so a border group with no children still marks the table as
        // having borders.
        tableBorder.haveBorders = true;

        if (element == null)
        {
            return 1;
        }

        do
        {
            if (element is TopBorder) // w:top
            {
                var border = (TopBorder)element;
                if (border.Val != null)
                    tableBorder.top.value = border.Val.Value;
                if (border.Color != null)
                    tableBorder.top.color = HexToColor(border.Color.Value, 0xFF000000u);
                if (border.Size != null)
                {
                    // Size is parsed from the attribute's text and truncated to int; in
                    // WordprocessingML a border size is in eighths of a point, so "4" means half a
                    // point.
                    var size = (int)Convert.ToDouble(border.Size.InnerText);
                    tableBorder.top.size = size;
                }
                if (border.Space != null)
                    tableBorder.top.space = (int)border.Space.Value;
                // Marked present even when the element has no attributes, so an empty w:top still
                // counts as a top border.
                tableBorder.top.haveBorder = true;
            }
            else if (element is BottomBorder) // w:bottom
            {
                var border = (BottomBorder)element;
                if (border.Val != null)
                    tableBorder.bottom.value = border.Val.Value;
                if (border.Color != null)
                    tableBorder.bottom.color = HexToColor(border.Color.Value, 0xFF000000u);
                if (border.Size != null)
                {
                    var size = (int)Convert.ToDouble(border.Size.InnerText);
                    tableBorder.bottom.size = size;
                }
                if (border.Space != null)
                    tableBorder.bottom.space = (int)border.Space.Value;
                tableBorder.bottom.haveBorder = true;
            }
            else if (element is LeftBorder) // w:left
            {
                var border = (LeftBorder)element;
                if (border.Val != null)
                    tableBorder.left.value = border.Val.Value;
                if (border.Color != null)
                    tableBorder.left.color = HexToColor(border.Color.Value, 0xFF000000u);
                if (border.Size != null)
                {
                    var size = (int)Convert.ToDouble(border.Size.InnerText);
                    tableBorder.left.size = size;
                }
                if (border.Space != null)
                    tableBorder.left.space = (int)border.Space.Value;
                tableBorder.left.haveBorder = true;
            }
            else if (element is StartBorder) // w:start
            {
                var border = (StartBorder)element;
                if (border.Val != null)
                    tableBorder.left.value = border.Val.Value;
                if (border.Color != null)
                    tableBorder.left.color = HexToColor(border.Color.Value, 0xFF000000u);
                if (border.Size != null)
                {
                    var size = (int)Convert.ToDouble(border.Size.InnerText);
                    tableBorder.left.size = size;
                }
                if (border.Space != null)
                    tableBorder.left.space = (int)border.Space.Value;
                tableBorder.left.haveBorder = true;
            }
            else if (element is RightBorder) // w:right
            {
                var border = (RightBorder)element;
                if (border.Val != null)
                    tableBorder.right.value = border.Val.Value;
                if (border.Color != null)
                    tableBorder.right.color = HexToColor(border.Color.Value, 0xFF000000u);
                if (border.Size != null)
                {
                    var size = (int)Convert.ToDouble(border.Size.InnerText);
                    tableBorder.right.size = size;
                }
                if (border.Space != null)
                    tableBorder.right.space = (int)border.Space.Value;
                tableBorder.right.haveBorder = true;
            }
            else if (element is EndBorder) // w:end
            {
                var border = (EndBorder)element;
                if (border.Val != null)
                    tableBorder.right.value = border.Val.Value;
                if (border.Color != null)
                    tableBorder.right.color = HexToColor(border.Color.Value, 0xFF000000u);
                if (border.Size != null)
                {
                    var size = (int)Convert.ToDouble(border.Size.InnerText);
                    tableBorder.right.size = size;
                }
                if (border.Space != null)
                    tableBorder.right.space = (int)border.Space.Value;
                tableBorder.right.haveBorder = true;
            }
            else if (element is InsideHorizontalBorder) // w:insideH
            {
                // Inside borders have their own fields, insideHor and insideVer, and no alternate
                // element writes them.
                var border = (InsideHorizontalBorder)element;
                if (border.Val != null)
                    tableBorder.insideHor.value = border.Val.Value;
                if (border.Color != null)
                    tableBorder.insideHor.color = HexToColor(border.Color.Value, 0xFF000000u);
                if (border.Size != null)
                {
                    var size = (int)Convert.ToDouble(border.Size.InnerText);
                    tableBorder.insideHor.size = size;
                }
                if (border.Space != null)
                    tableBorder.insideHor.space = (int)border.Space.Value;
                tableBorder.insideHor.haveBorder = true;
            }
            else if (element is InsideVerticalBorder) // w:insideV
            {
                var border = (InsideVerticalBorder)element;
                if (border.Val != null)
                    tableBorder.insideVer.value = border.Val.Value;
                if (border.Color != null)
                    tableBorder.insideVer.color = HexToColor(border.Color.Value, 0xFF000000u);
                if (border.Size != null)
                {
                    var size = (int)Convert.ToDouble(border.Size.InnerText);
                    tableBorder.insideVer.size = size;
                }
                if (border.Space != null)
                    tableBorder.insideVer.space = (int)border.Space.Value;
                tableBorder.insideVer.haveBorder = true;
            }

            element = element.NextSibling();
        } while (element != null);

        return 1;
    }

    /// <summary>
    /// element must be a TableLook, or the cast throws. A nonzero hex Val decides the flags and
    /// returns early, so the separate attributes are read only when Val is missing or zero.
    /// </summary>
    internal static int ProcessTableLook(DocxInfo docxInfo, OpenXmlElement element, DocxTableLook docxTblLook)
    {
        var tableLook = (TableLook)element;

        if (tableLook.Val != null && tableLook.Val.Value != null)
        {
            // Val holds the look as hexadecimal text, so it is parsed in base 16, and text that is
            // not hex throws FormatException. For example, "04A0" gives 0x04A0 = 0x400 + 0x80 +
            // 0x20, which sets firstRow, firstColumn and noVBand and clears noHBand.
            var intValue = Convert.ToInt32(tableLook.Val.Value.ToString(), 16);
            if (intValue != 0)
            {
                // These four bits only move a flag one way. A cleared bit leaves whatever value
                // docxTblLook already held.
                if ((intValue & 0x0020) == 0x0020)
                    docxTblLook.firstRow = true;
                if ((intValue & 0x0040) == 0x0040)
                    docxTblLook.lastRow = true;
                if ((intValue & 0x0080) == 0x0080)
                    docxTblLook.firstColumn = true;
                if ((intValue & 0x0100) == 0x0100)
                    docxTblLook.lastColumn = true;
                // The no-banding flags follow their bits, so a cleared bit turns banding on.
                docxTblLook.noHBand = (intValue & 0x0200) == 0x0200;
                docxTblLook.noVBand = (intValue & 0x0400) == 0x0400;
                return 1;
            }
        }

        // Each attribute overrides its flag only when present; absent attributes leave docxTblLook
        // as it was. For example, firstRow="1" with no lastRow sets firstRow true and keeps
        // lastRow.
        if (tableLook.FirstRow != null)
        {
            docxTblLook.firstRow = OnOffValue.ToBoolean(tableLook.FirstRow);
        }
        if (tableLook.LastRow != null)
        {
            docxTblLook.lastRow = OnOffValue.ToBoolean(tableLook.LastRow);
        }
        if (tableLook.FirstColumn != null)
        {
            docxTblLook.firstColumn = OnOffValue.ToBoolean(tableLook.FirstColumn);
        }
        if (tableLook.LastColumn != null)
        {
            docxTblLook.lastColumn = OnOffValue.ToBoolean(tableLook.LastColumn);
        }
        if (tableLook.NoVerticalBand != null)
        {
            docxTblLook.noVBand = OnOffValue.ToBoolean(tableLook.NoVerticalBand);
        }
        if (tableLook.NoHorizontalBand != null)
        {
            docxTblLook.noHBand = OnOffValue.ToBoolean(tableLook.NoHorizontalBand);
        }

        return 1;
    }

    /// <summary>
    /// Looks for a TableStyle among element and its following siblings; a null element counts as
    /// having none.
    /// </summary>
    internal static int ProcessTableStype(DocxInfo docxInfo, OpenXmlElement element, DocxTblPr docxTblPr)
    {
        var isStyle = false;
        var element1 = element;

        while (element1 != null && !isStyle)
        {
            if (element1 is TableStyle)
            {
                isStyle = true;
            }

            element1 = element1.NextSibling();
        }

        // When the table names a style, docxTblPr is returned untouched and no default is applied
        // here.
        if (isStyle) return 1;

        DocxStyle docxTableStyle = null;
        // docxStyles is a linked list walked through next; the loop does not stop at a match, so
        // the last table style marked default wins.
        var docxStyle = docxInfo.docxStyles.first;

        if (docxStyle != null)
        {
            do
            {
                if (docxStyle.styleType == StyleValues.Table && docxStyle.defaultStyle)
                {
                    docxTableStyle = docxStyle;
                }

                docxStyle = docxStyle.next;
            } while (docxStyle != null);
        }

        if (docxTableStyle != null)
        {
            // The default style's table properties are fed back through ProcessTablePr with 1 as
            // the final argument, and a -100 result is passed up to the caller.
            if (ProcessTablePr(docxInfo, docxTableStyle.tblPrElement, docxTblPr, 1) == -100)
            {
                return -100;
            }
        }

        return 1;
    }

    /// <summary>
    /// Stores the justification as the attribute's XML text, such as "center", only when Val holds
    /// a value; otherwise tableJustification keeps its earlier value.
    /// </summary>
    internal static int ProcessTableJustification(TableJustification tableJustification, DocxTblPr docxTblPr)
    {
        var haveVal = true;
        var justiVal = tableJustification.Val;

        if (justiVal.HasValue == haveVal)
            docxTblPr.tableJustification = justiVal.InnerText;
        return 1;
    }

    /// <summary>
    /// Reaches the color scheme through the main document part's theme part; only "text2" leads
    /// anywhere, visiting the children of the Dark2 color, and every path ends by returning
    /// UInt32.MaxValue.
    /// </summary>
    internal static UInt32 GetColorFromTheme(DocxInfo docxInfo, string themeColor)
    {
        if (docxInfo.docPart.ThemePart.Theme.ThemeElements.ColorScheme != null)
        {
            DocumentFormat.OpenXml.Drawing.ColorScheme colorScheme =
                docxInfo.docPart.ThemePart.Theme.ThemeElements.ColorScheme;
            if (colorScheme != null)
            {
                if (themeColor == "text2" && colorScheme.Dark2Color != null)
                {
                    var element = colorScheme.Dark2Color.GetFirstChild<DocumentFormat.OpenXml.OpenXmlElement>();
                    if (element != null)
                    {
                        do
                        {
                            element = element.NextSibling();
                        } while (element != null);
                    }
                }
            }
        }

        return UInt32.MaxValue;
    }
}
