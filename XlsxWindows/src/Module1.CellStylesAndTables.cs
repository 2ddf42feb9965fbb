/*
 * Converts spreadsheet styling from the Open XML SDK (alignment, fonts, fills and colors) into
 * native structs and brushes that it writes through pointers, and draws the tables on a worksheet.
 * Integer-returning readers use 1 for success, -13 for missing required input and -284 when
 * reading throws. Colors come back as packed 32-bit values; GetDrawingColor, GetThemeColor and the
 * fill reader all resolve them through helpers and fall back to the current sheet's background
 * color. DrawTables walks the sheet's sorted table list and runs fourteen drawing stages per table
 * in a fixed order.
 */
using System;
using System.Globalization;
using XlsxWindows;

using DocumentFormat.OpenXml;
using DocumentFormat.OpenXml.Packaging;
using DocumentFormat.OpenXml.Spreadsheet;
using Drawing = DocumentFormat.OpenXml.Drawing;

internal partial class Module1
{
    /// <summary>
    /// Copies only the alignment attributes that are present into *a; an absent attribute or
    /// unlisted text leaves its field as it was. A null alignment returns 1 without writing
    /// anything, and if a read throws, the fields set so far stay and -284 is returned.
    /// </summary>
    internal static unsafe int ReadAlignment(MyAlignment* a, Alignment alignment)
    {
        if (alignment == null)
        {
            return 1;
        }

        int result = 1;
        try
        {
            if (alignment.Horizontal != null && alignment.Horizontal.HasValue && alignment.Horizontal.InnerText != null)
            {
                // Matches on the attribute's XML text, so "centerContinuous" gives 2 and "right"
                // gives 8; the numbering starts at 1 for both horizontal and vertical.
                switch (alignment.Horizontal.InnerText)
                {
                    case "center":
                        a->horizontal = 1;
                        break;
                    case "centerContinuous":
                        a->horizontal = 2;
                        break;
                    case "distributed":
                        a->horizontal = 3;
                        break;
                    case "fill":
                        a->horizontal = 4;
                        break;
                    case "general":
                        a->horizontal = 5;
                        break;
                    case "justify":
                        a->horizontal = 6;
                        break;
                    case "left":
                        a->horizontal = 7;
                        break;
                    case "right":
                        a->horizontal = 8;
                        break;
                }
            }

            if (alignment.Vertical != null && alignment.Vertical.HasValue && alignment.Vertical.InnerText != null)
            {
                switch (alignment.Vertical.InnerText)
                {
                    case "bottom":
                        a->vertical = 1;
                        break;
                    case "center":
                        a->vertical = 2;
                        break;
                    case "distributed":
                        a->vertical = 3;
                        break;
                    case "justify":
                        a->vertical = 4;
                        break;
                    case "top":
                        a->vertical = 5;
                        break;
                }
            }

            if (alignment.ReadingOrder != null && alignment.ReadingOrder.HasValue)
            {
                // Stores the reading-order enum's underlying integer value unchanged.
                a->readingOrder = (int)alignment.ReadingOrder.Value;
            }

            if (alignment.Indent != null && alignment.Indent.HasValue)
            {
                a->indent = alignment.Indent.Value;
            }

            if (alignment.RelativeIndent != null && alignment.RelativeIndent.HasValue)
            {
                a->relativeIndent = alignment.RelativeIndent.Value;
            }

            if (alignment.TextRotation != null && alignment.TextRotation.HasValue)
            {
                a->textRotation = alignment.TextRotation.Value;
            }

            if (alignment.JustifyLastLine != null && alignment.JustifyLastLine.HasValue)
            {
                // Boolean attributes are stored as 1 or 0 so the struct stays integer-only.
                a->justifyLastLine = alignment.JustifyLastLine.Value ? 1 : 0;
            }

            if (alignment.ShrinkToFit != null && alignment.ShrinkToFit.HasValue)
            {
                a->shrinkToFit = alignment.ShrinkToFit.Value ? 1 : 0;
            }

            if (alignment.WrapText != null && alignment.WrapText.HasValue)
            {
                a->wrapText = alignment.WrapText.Value ? 1 : 0;
            }
        }
        catch (Exception)
        {
            result = -284;
        }

        return result;
    }

    /// <summary>
    /// Fills *a from a font element and sets one DXF_OPTIONS bit in puFlags[0] for each field it
    /// writes, so the consumer can tell which fields are set. Bits are OR-ed in and never cleared,
    /// so earlier flags in the struct survive. It returns -13 if xlsx or font is null and -284 if
    /// reading throws.
    /// </summary>
    internal static unsafe int ReadFont(DxfFont* a, Xlsx xlsx, Font font)
    {
        if (xlsx == null || font == null)
        {
            return -13;
        }

        int result = 1;
        try
        {
            if (font.Color != null)
            {
                a->puFlags[0] |= (uint)DXF_OPTIONS.DX_COLOR;
                a->colorref = (int)GetCellColor(xlsx, font.Color);
            }

            if (font.FontName != null && font.FontName.Val != null && font.FontName.Val.HasValue && font.FontName.Val.Value != null)
            {
                a->puFlags[0] |= (uint)DXF_OPTIONS.DX_FACENAME;
                // The capacity of 32 matches the fixed facename buffer in DxfFont.
                StrCpy(a->facename, 32, font.FontName.Val.Value);
            }

            if (font.FontSize != null && font.FontSize.Val != null && font.FontSize.Val.HasValue)
            {
                a->puFlags[0] |= (uint)DXF_OPTIONS.DX_HEIGHT;
                // Converts points to device units using the vertical resolution. For example, 11
                // pt at 96 gives 11*96/72 = 14.67, which is kept exactly in pfHeight; pnHeight
                // becomes -(int)15.17 = -15, the size rounded half up and negated.
                double height = font.FontSize.Val.Value * xlsx.Options.uYResolution / 72d;
                a->pfHeight[0] = height;
                a->pnHeight = -(int)(height + 0.5);
            }

            // An element without its val attribute is on (single for underline).
            if (font.Bold != null)
            {
                a->puFlags[0] |= (uint)DXF_OPTIONS.DX_BOLD;
                // The flag is set even for val="0", so an explicit off (weight 400) is recorded as
                // a choice rather than left unset.
                a->pnWeight = font.Bold.Val == null || font.Bold.Val.Value ? 700 : 400;
            }

            if (font.Italic != null)
            {
                a->puFlags[0] |= (uint)DXF_OPTIONS.DX_ITALIC;
                a->italic = (byte)(font.Italic.Val == null || font.Italic.Val.Value ? 1 : 0);
            }

            if (font.Strike != null)
            {
                a->puFlags[0] |= (uint)DXF_OPTIONS.DX_STRIKE;
                a->strikethrough = (byte)(font.Strike.Val == null || font.Strike.Val.Value ? 1 : 0);
            }

            if (font.Underline != null)
            {
                a->puFlags[0] |= (uint)DXF_OPTIONS.DX_UNDERLINE;
                // Any underline style other than None, for example double, is recorded as 1.
                a->underlined = (byte)(font.Underline.Val != null && font.Underline.Val.Value == UnderlineValues.None ? 0 : 1);
            }

            if (font.FontCharSet != null && font.FontCharSet.Val != null && font.FontCharSet.Val.HasValue)
            {
                a->puFlags[0] |= (uint)DXF_OPTIONS.DX_CHARSET;
                a->bCharSet = (byte)font.FontCharSet.Val.Value;
            }

            if (font.FontFamilyNumbering != null && font.FontFamilyNumbering.Val != null && font.FontFamilyNumbering.Val.HasValue)
            {
                a->puFlags[0] |= (uint)DXF_OPTIONS.DX_FAMILY;
                a->bFamily = (byte)font.FontFamilyNumbering.Val.Value;
            }
        }
        catch (Exception)
        {
            result = -284;
        }

        return result;
    }

    /// <summary>
    /// Bounds are inclusive, so a point lying exactly on a page edge counts as on the page.
    /// </summary>
    internal static unsafe int IsPointOnPage(Xlsx xlsx, L_POINTD* pt)
    {
        if (pt->x >= xlsx.xPageLeft && pt->x <= xlsx.xPageRight &&
            pt->y >= xlsx.yPageTop && pt->y <= xlsx.yPageBottom)
        {
            return 1;
        }

        return 0;
    }

    /// <summary>
    /// Returns 1 at once unless uFlags is 2 or uSizeMode is 0; only in those modes is the rectangle
    /// tested against the page bounds held in xlsx.
    /// </summary>
    internal static unsafe int IsRectOnPage(Xlsx xlsx, L_POINTD* topLeft, L_POINTD* bottomRight)
    {
        XlsxOptions options = xlsx.Options;
        if (options.uFlags != 2u && options.uSizeMode != 0)
        {
            return 1;
        }

        // A strict overlap test, so a rectangle that only touches the page edge fails here.
        if (topLeft->x < xlsx.xPageRight && bottomRight->x > xlsx.xPageLeft &&
            topLeft->y < xlsx.yPageBottom && bottomRight->y > xlsx.yPageTop)
        {
            return 1;
        }

        // The fallback catches edge contact through the inclusive point test. For example, a
        // rectangle whose bottom-right corner lies exactly on xPageLeft within the page's vertical
        // range still returns 1.
        if (IsPointOnPage(xlsx, topLeft) == 0 && IsPointOnPage(xlsx, bottomRight) == 0)
        {
            return 0;
        }

        return 1;
    }

    /// <summary>
    /// Turns a fill into brush fields: lbStyle 1 means no fill, 0 a single color in lbColor, and 2
    /// a hatch with lbHatch and bkColor. fromDxf selects the color-swap rules for differential
    /// formats instead of those for cell formats.
    /// </summary>
    internal static unsafe void ReadFillBrush(Xlsx xlsx, Fill fill, _MyBrush* brush, int fromDxf)
    {
        if (fill == null)
        {
            brush->lbStyle = 1;
            return;
        }

        if (fill.GradientFill != null)
        {
            // A gradient is reduced to a single solid color taken from its first stop.
            brush->lbStyle = 0;
            brush->lbColor = GetCellColor(xlsx, fill.GradientFill.GetFirstChild<GradientStop>().Color);
            return;
        }

        // A fill with neither a gradient nor a pattern leaves the brush untouched.
        if (fill.PatternFill == null)
        {
            return;
        }

        PatternFill pattern = fill.PatternFill;
        if (pattern.PatternType != null && pattern.PatternType.HasValue)
        {
            if (pattern.PatternType.Value == PatternValues.Solid)
            {
                brush->lbStyle = 0;
                ForegroundColor foreground = pattern.GetFirstChild<ForegroundColor>();
                BackgroundColor background = pattern.GetFirstChild<BackgroundColor>();
                uint foreColor = GetCellColor(xlsx, foreground);
                uint backColor = GetCellColor(xlsx, background);
                brush->lbColor = foreColor;
                brush->bkColor = backColor;
                // Without both color elements, the colors stay as read: foreground in lbColor,
                // background in bkColor.
                if (foreground == null || background == null)
                {
                    return;
                }

                if (fromDxf != 0)
                {
                    // In a dxf, the background color is the one to paint, so lbColor takes it when
                    // the foreground is auto or indexed against a non-indexed background. bkColor
                    // is left as read.
                    if ((foreground.Auto != null && foreground.Auto.Value) || (foreground.Indexed != null && background.Indexed == null))
                    {
                        brush->lbColor = backColor;
                    }

                    if (foreground.Indexed == null && background.Indexed == null && background.Auto == null)
                    {
                        brush->lbColor = backColor;
                    }

                    return;
                }

                // For cell formats, under these conditions the two colors are exchanged rather
                // than copied.
                if ((foreground.Auto != null && foreground.Auto.Value) ||
                    (foreground.Indexed != null && background.Indexed == null && background.Auto == null) ||
                    background.Tint != null)
                {
                    brush->lbColor = backColor;
                    brush->bkColor = foreColor;
                }

                return;
            }

            if (pattern.PatternType.Value == PatternValues.None)
            {
                brush->lbStyle = 1;
                brush->lbColor = 0;
                return;
            }

            // bkColor is set before the switch, so an unlisted pattern type returns with bkColor
            // changed but lbStyle unchanged.
            brush->bkColor = GetCellColor(xlsx, pattern.GetFirstChild<BackgroundColor>());

            // Several patterns share one hatch index; for example DarkGrid and LightGrid both give
            // 4, and Gray125 shares 2 with the up-diagonal patterns.
            int hatch;
            switch (pattern.PatternType.Value)
            {
                case PatternValues.MediumGray:
                case PatternValues.DarkGrid:
                case PatternValues.LightGrid:
                    hatch = 4;
                    break;
                case PatternValues.DarkGray:
                case PatternValues.LightGray:
                case PatternValues.DarkVertical:
                case PatternValues.LightVertical:
                case PatternValues.Gray0625:
                    hatch = 1;
                    break;
                case PatternValues.DarkHorizontal:
                case PatternValues.DarkTrellis:
                case PatternValues.LightHorizontal:
                    hatch = 0;
                    break;
                case PatternValues.DarkDown:
                case PatternValues.LightDown:
                    hatch = 3;
                    break;
                case PatternValues.DarkUp:
                case PatternValues.LightUp:
                case PatternValues.Gray125:
                    hatch = 2;
                    break;
                case PatternValues.LightTrellis:
                    hatch = 5;
                    break;
                default:
                    return;
            }

            brush->lbStyle = 2;
            brush->lbColor = GetCellColor(xlsx, pattern.GetFirstChild<ForegroundColor>());
            brush->lbHatch = hatch;
            return;
        }

        // With no patternType attribute, the foreground color is preferred, then the background
        // color; with neither, the fill is treated as empty.
        if (pattern.ForegroundColor != null)
        {
            brush->lbStyle = 0;
            brush->lbColor = GetCellColor(xlsx, pattern.ForegroundColor);
        }
        else if (pattern.BackgroundColor != null)
        {
            brush->lbStyle = 0;
            brush->lbColor = GetCellColor(xlsx, pattern.BackgroundColor);
        }
        else
        {
            brush->lbStyle = 1;
        }
    }

    /// <summary>
    /// Checks the color choices in a fixed order and uses the first one present; if none is
    /// present, it returns the current sheet's background color.
    /// </summary>
    internal static uint GetDrawingColor(Xlsx Xlsx, Drawing.ColorType ClrType)
    {
        if (ClrType.HslColor != null)
        {
            // DrawingML stores hue in 60000ths of a degree and saturation and luminance in
            // thousandths of a percent, so these divisions give fractions from 0 to 1; a hue of
            // 10800000 becomes 0.5.
            return wv(ClrType.HslColor.HueValue.Value / 21600000d, ClrType.HslColor.SatValue.Value / 100000d, ClrType.HslColor.LumValue.Value / 100000d, 1d);
        }

        if (ClrType.PresetColor != null)
        {
            return GetPresetColor(ClrType.PresetColor);
        }

        if (ClrType.RgbColorModelHex != null)
        {
            uint rgb = (uint)int.Parse(ClrType.RgbColorModelHex.Val.Value, NumberStyles.AllowHexSpecifier);
            // Reorders hex RRGGBB into red-low byte order with a full alpha byte. For example,
            // "FF0000" gives rgb 0xFF0000, and the shifts move its red into the low byte to give
            // 0xFF0000FF.
            return 0xFF000000u | ((rgb & 0xFFu) << 16) | (rgb & 0xFF00u) | ((rgb >> 16) & 0xFFu);
        }

        if (ClrType.RgbColorModelPercentage != null)
        {
            return GetPercentageColor(ClrType.RgbColorModelPercentage);
        }

        if (ClrType.SchemeColor != null)
        {
            return GetSchemeColor(Xlsx, ClrType.SchemeColor);
        }

        if (ClrType.SystemColor != null)
        {
            return GetSysColor(Convert.ToInt32(ClrType.SystemColor.Val, Xlsx.culture));
        }

        return Xlsx.mySheets[Xlsx.nCurrWorksheet].clBackColor;
    }

    /// <summary>
    /// Maps a theme color index to a child of the theme's color scheme. Indices 0 and 1 are
    /// exchanged, and so are 2 and 3, so themeIndex 0 reads child 1 while themeIndex 4 reads child
    /// 4.
    /// </summary>
    internal static uint GetThemeColor(Xlsx xlsx, int themeIndex)
    {
        Drawing.Theme theme = null;
        if (xlsx != null)
        {
            SpreadsheetDocument document = xlsx.XlsxDoc;
            if (document != null && document.WorkbookPart != null && xlsx.XlsxDoc.WorkbookPart.ThemePart != null)
            {
                theme = xlsx.XlsxDoc.WorkbookPart.ThemePart.Theme;
            }
        }

        int index;
        switch (themeIndex)
        {
            case 0:
                index = 1;
                break;
            case 1:
                index = 0;
                break;
            case 2:
                index = 3;
                break;
            case 3:
                index = 2;
                break;
            default:
                index = themeIndex;
                break;
        }

        if (theme != null && theme.ThemeElements != null && theme.ThemeElements.ColorScheme != null)
        {
            OpenXmlElement element = theme.ThemeElements.ColorScheme.ChildElements[index];
            return xa(xlsx, (Drawing.Color2Type)element);
        }

        // Without a theme, only the first two mapped indices get a system color, with the alpha
        // byte forced to 0xFF; others fall back further.
        if (index == 0)
        {
            return 0xFF000000u | (GetSysColor(8) & 0x00FFFFFFu);
        }

        if (index == 1)
        {
            return 0xFF000000u | (GetSysColor(5) & 0x00FFFFFFu);
        }

        if (xlsx != null && xlsx.mySheets != null)
        {
            return xlsx.mySheets[xlsx.nCurrWorksheet].clBackColor;
        }

        // This is reached only when xlsx is null or has no sheet list.
        return uint.MaxValue;
    }

    /// <summary>
    /// Returns the style index for an empty cell position. A row style applies only when the row
    /// sets customFormat to true; otherwise the first column range that contains colIndex supplies
    /// its style. If neither applies, it returns -1.
    /// </summary>
    internal static int GetRowColumnStyleIndex(MyWorksheet MySheet, int rowIndex, int colIndex)
    {
        int styleIndex = -1;

        // Rows are scanned linearly from the first row, comparing each row's 1-based index with
        // rowIndex.
        Row row = MySheet.worksheet.GetFirstChild<SheetData>().GetFirstChild<Row>();
        while (row != null && rowIndex != (int)row.RowIndex.Value)
        {
            row = (Row)row.NextSibling();
        }

        if (row != null && row.StyleIndex != null && row.CustomFormat != null && row.CustomFormat.Value)
        {
            styleIndex = (int)row.StyleIndex.Value;
            if (styleIndex != -1)
            {
                return styleIndex;
            }
        }

        Columns columns = MySheet.worksheet.GetFirstChild<Columns>();
        Column column = null;
        if (columns != null)
        {
            column = columns.GetFirstChild<Column>();
        }

        while (column != null)
        {
            // Column ranges are inclusive, so Min 2 and Max 5 cover colIndex 5; a matching column
            // without a style ends the search with -1.
            if ((uint)colIndex >= column.Min.Value && (uint)colIndex <= column.Max.Value)
            {
                if (column.Style != null)
                {
                    styleIndex = (int)column.Style.Value;
                }

                break;
            }

            column = (Column)column.NextSibling();
        }

        return styleIndex;
    }

    /// <summary>
    /// Sets pDxf only for the top-left cell of a table that shows row or column stripes, using the
    /// first such table in list order; otherwise pDxf is left unchanged. It always returns 1.
    /// </summary>
    internal static int GetCellTableStyleDxf(Xlsx Xlsx, MyWorksheet MySheet, Cell currentCell, ref DifferentialFormat pDxf)
    {
        uint row = GetIntegerFromCellRef(currentCell.CellReference);
        uint column = GetColFromCellRef(currentCell.CellReference);

        // Null list entries and tables without style info are skipped rather than treated as
        // errors.
        for (int i = 0; i < MySheet.sortedTables.Count; i++)
        {
            MyXlsxObject tableObject = MySheet.sortedTables[i];
            if (tableObject == null)
            {
                continue;
            }

            Table table = (Table)tableObject.Element;
            if (table == null || table.TableStyleInfo == null)
            {
                continue;
            }

            if (table.TableStyleInfo.ShowColumnStripes.Value || table.TableStyleInfo.ShowRowStripes.Value)
            {
                MyCellBounds bounds = tableObject.CellBounds;
                if (row == bounds.RowFirst && column == bounds.ColFirst)
                {
                    pDxf = wk(Xlsx, table, TableStyleValues.FirstColumn);
                    break;
                }
            }
        }

        return 1;
    }

    /// <summary>
    /// Draws every table in sortedTables, in list order. An empty list returns 1, and an exception
    /// in any stage returns -284.
    /// </summary>
    internal static unsafe int DrawTables(Xlsx Xlsx, MyWorksheet MySheet, ltdrw.Engine* engineDispatch)
    {
        int result = 1;
        if (MySheet.sortedTables.Count <= 0)
        {
            return 1;
        }

        try
        {
            for (int i = 0; i < MySheet.sortedTables.Count; i++)
            {
                MyXlsxObject table = MySheet.sortedTables[i];

                result = DrawTablePart1(Xlsx, MySheet, engineDispatch, table);
                // Each stage runs only if every earlier stage returned 1, and the first other code
                // is returned at once without drawing the remaining tables.
                if (result == 1) result = DrawTablePart2(Xlsx, MySheet, engineDispatch, table);
                if (result == 1) result = DrawTablePart3(Xlsx, MySheet, engineDispatch, table);
                if (result == 1) result = DrawTablePart4(Xlsx, MySheet, engineDispatch, table);
                if (result == 1) result = DrawTablePart5(Xlsx, MySheet, engineDispatch, table);
                if (result == 1) result = DrawTablePart6(Xlsx, MySheet, engineDispatch, table);
                if (result == 1) result = DrawTablePart7(Xlsx, MySheet, engineDispatch, table);
                if (result == 1) result = DrawTablePart8(Xlsx, MySheet, engineDispatch, table);
                if (result == 1) result = DrawTablePart9(Xlsx, MySheet, engineDispatch, table);
                if (result == 1) result = DrawTablePart10(Xlsx, MySheet, engineDispatch, table);
                if (result == 1) result = DrawTablePart11(Xlsx, MySheet, engineDispatch, table);
                if (result == 1) result = DrawTablePart12(Xlsx, MySheet, engineDispatch, table);
                if (result == 1) result = DrawTablePart13(Xlsx, MySheet, engineDispatch, table);
                if (result == 1) result = DrawTablePart14(Xlsx, MySheet, engineDispatch, table);

                if (result != 1)
                {
                    return result;
                }
            }
        }
        catch (Exception)
        {
            result = -284;
        }

        return result;
    }
}
