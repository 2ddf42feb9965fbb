/*
 * Reads layout data out of a Word document's Open XML parts into the shared DocxInfo: web-settings
 * div margins, borders and nesting, theme fonts, theme colours, and table style conditional
 * formats. ParseWebDivs walks the top-level divs and hands each one to ParseDiv, which recurses
 * into nested divs and records each div under its numeric id in divMap. The theme readers fill
 * docxThemeFonts and themeColor from the theme part. ReadTableStyleOverride attaches each
 * conditional format element to a DocxStyle by its override type.
 */
using System;
using System.Collections.Generic;
using DocumentFormat.OpenXml;
using DocumentFormat.OpenXml.Wordprocessing;
using A = DocumentFormat.OpenXml.Drawing;

internal unsafe partial class Module1
{
    /// <summary>Reads one div with its margins and borders, then its child divs.</summary>
    internal static int ParseDiv(DocxWindows.DocxInfo docxInfo, OpenXmlElement element, int isDivChild, int parentID)
    {
        // The cast throws InvalidCastException for anything but a Div, so callers pass only
        // elements already tested with "is Div".
        Div div = (Div)element;
        // A div without an id is skipped entirely, along with all of its nested divs, because the
        // child scan below sits inside this branch.
        if (div.Id != null)
        {
            // The id attribute is a string; Convert.ToInt32 throws FormatException if it is not a
            // plain integer.
            int divId = Convert.ToInt32(div.Id.Value);
            DocxWindows.DivProps props = new DocxWindows.DivProps();
            // Top-level divs arrive with isDivChild 0 and parentID 0; the recursive call below
            // passes 1 and this div's own id.
            props.bIsDivChild = isDivChild;
            props.parentID = parentID;
            if (div.LeftMarginDiv != null)
            {
                // Each side is converted from its string value using the document's DPI and
                // culture; a side whose element is absent keeps the DivProps default.
                props.leftMargin = DocxWindows.ExportDocument.NumberOnePoint4MillimetersOrADotOnTheScreen((string)div.LeftMarginDiv.Val, docxInfo.pageDPI, docxInfo.culture);
            }
            if (div.RightMarginDiv != null)
            {
                props.rightMargin = DocxWindows.ExportDocument.NumberOnePoint4MillimetersOrADotOnTheScreen((string)div.RightMarginDiv.Val, docxInfo.pageDPI, docxInfo.culture);
            }
            if (div.TopMarginDiv != null)
            {
                props.topMargin = DocxWindows.ExportDocument.NumberOnePoint4MillimetersOrADotOnTheScreen((string)div.TopMarginDiv.Val, docxInfo.pageDPI, docxInfo.culture);
            }
            if (div.BottomMarginDiv != null)
            {
                props.bottomMargin = DocxWindows.ExportDocument.NumberOnePoint4MillimetersOrADotOnTheScreen((string)div.BottomMarginDiv.Val, docxInfo.pageDPI, docxInfo.culture);
            }
            if (div.DivBorder != null)
            {
                // GetDivBorderProperties writes its results into props, so it has to run before
                // props is stored in the map.
                GetDivBorderProperties(props, div.DivBorder);
            }
            DivsChild children = element.GetFirstChild<DivsChild>();
            if (children != null)
            {
                // Only direct Div children of the DivsChild container are followed; deeper levels
                // are reached when ParseDiv calls itself on each child.
                for (OpenXmlElement child = children.GetFirstChild<OpenXmlElement>(); child != null; child = child.NextSibling())
                {
                    if (child is Div)
                    {
                        // The return value of the recursive call is ignored here, so a -100 from a
                        // nested div does not stop its parent.
                        ParseDiv(docxInfo, child, 1, divId);
                    }
                }
            }
            // Children are added before their parent, so the map fills bottom-up. Dictionary.Add
            // throws ArgumentException if two divs share an id.
            docxInfo.divMap.Add(divId, props);
        }
        return qv(docxInfo.pDispatchExtra);
    }

    /// <summary>Collects the divs declared in the web settings part.</summary>
    internal static int ParseWebDivs(DocxWindows.DocxInfo docxInfo)
    {
        // divMap is created only when the web settings part has content; otherwise it keeps
        // whatever value it had before this call.
        if (docxInfo.docPart.WebSettingsPart != null && docxInfo.docPart.WebSettingsPart.WebSettings != null && docxInfo.docPart.WebSettingsPart.WebSettings.FirstChild != null)
        {
            docxInfo.divMap = new Dictionary<int, DocxWindows.DivProps>();
            // The scan starts at the first child of the first element under web settings, not at
            // the web settings children themselves.
            OpenXmlElement element = docxInfo.docPart.WebSettingsPart.WebSettings.GetFirstChild<OpenXmlElement>().FirstChild;
            for (; element != null; element = element.NextSibling())
            {
                // A -100 from any top-level ParseDiv ends the scan at once, and -100 is passed
                // back to the caller.
                if (element is Div && ParseDiv(docxInfo, element, 0, 0) == -100)
                {
                    return -100;
                }
            }
        }
        return 1;
    }

    /// <summary>Reads the latin and complex script typefaces of a theme font list.</summary>
    internal static void ReadThemeFontList(OpenXmlElement element, DocxWindows.DocxThemeFont themFont)
    {
        // Entries are read in document order, so a repeated latin or complex script entry
        // overwrites the one before it.
        for (; element != null; element = element.NextSibling())
        {
            if (element is A.LatinFont)
            {
                A.LatinFont latin = (A.LatinFont)element;
                themFont.latin = latin.Typeface.Value;
            }
            else if (element is A.ComplexScriptFont)
            {
                A.ComplexScriptFont complex = (A.ComplexScriptFont)element;
                themFont.cs = complex.Typeface.Value;
            }
            else if (element is A.SupplementalFont)
            {
                // An Arabic supplemental font is only a fallback. It fills cs only while cs is
                // null or empty. For example, with cs = "" and a later supplemental entry whose
                // script is "Arab" and typeface "X", cs becomes "X". A complex script entry that
                // comes after it still overwrites it.
                if (themFont.cs == null || themFont.cs == "")
                {
                    A.SupplementalFont supplemental = (A.SupplementalFont)element;
                    if (supplemental.Script.Value == "Arab")
                    {
                        themFont.cs = supplemental.Typeface.Value;
                    }
                }
            }
        }
    }

    /// <summary>Reads the major and minor fonts of the theme.</summary>
    internal static void ReadThemeFonts(DocxWindows.DocxInfo docxInfo)
    {
        // ThemePart, Theme and ThemeElements are used without null checks, so this runs only when
        // the document has a theme part.
        A.FontScheme fontScheme = docxInfo.docPart.ThemePart.Theme.ThemeElements.FontScheme;
        if (fontScheme != null)
        {
            if (fontScheme.MajorFont != null)
            {
                // The font slots in docxThemeFonts are already constructed objects, and the list
                // reader fills them in place.
                ReadThemeFontList(fontScheme.MajorFont.GetFirstChild<OpenXmlElement>(), docxInfo.docxThemeFonts.major);
            }
            if (fontScheme.MinorFont != null)
            {
                ReadThemeFontList(fontScheme.MinorFont.GetFirstChild<OpenXmlElement>(), docxInfo.docxThemeFonts.minor);
            }
        }
    }

    /// <summary>Reads the twelve colours of the theme colour scheme.</summary>
    internal static void ReadThemeColors(DocxWindows.DocxInfo docxInfo)
    {
        // All twelve slots are allocated first, so slots left unused by missing colours still hold
        // empty themeClr objects rather than null.
        docxInfo.themeColor = new DocxWindows.themeClr[12];
        for (int i = 0; i < 12; i++)
        {
            docxInfo.themeColor[i] = new DocxWindows.themeClr();
        }
        int index = 0;
        A.ColorScheme scheme = docxInfo.docPart.ThemePart.Theme.ThemeElements.ColorScheme;
        // Colours are stored in this fixed order, but a colour that is absent takes no slot. If
        // accent2 is missing, accent3 lands at index 1, and the last slot is left unnamed. Lookups
        // should therefore go by clrName.
        index = StoreThemeColor(docxInfo, index, "accent1", scheme.Accent1Color, "000000");
        index = StoreThemeColor(docxInfo, index, "accent2", scheme.Accent2Color, "000000");
        index = StoreThemeColor(docxInfo, index, "accent3", scheme.Accent3Color, "000000");
        index = StoreThemeColor(docxInfo, index, "accent4", scheme.Accent4Color, "000000");
        index = StoreThemeColor(docxInfo, index, "accent5", scheme.Accent5Color, "000000");
        index = StoreThemeColor(docxInfo, index, "accent6", scheme.Accent6Color, "000000");
        index = StoreThemeColor(docxInfo, index, "dk1", scheme.Dark1Color, "000000");
        index = StoreThemeColor(docxInfo, index, "dk2", scheme.Dark2Color, "000000");
        index = StoreThemeColor(docxInfo, index, "lt1", scheme.Light1Color, "FFFFFF");
        index = StoreThemeColor(docxInfo, index, "lt2", scheme.Light2Color, "FFFFFF");
        index = StoreThemeColor(docxInfo, index, "hlink", scheme.Hyperlink, "000000");
        StoreThemeColor(docxInfo, index, "folHlink", scheme.FollowedHyperlinkColor, "000000");
    }

    /// <summary>
    /// Writes one named colour at the given slot and returns the next free slot: the same index
    /// when the colour is absent, otherwise index + 1.
    /// </summary>
    private static int StoreThemeColor(DocxWindows.DocxInfo docxInfo, int index, string name, A.Color2Type color, string defaultValue)
    {
        if (color == null)
        {
            return index;
        }
        docxInfo.themeColor[index].clrName = name;
        // An sRGB hex value takes priority over a system colour.
        if (color.RgbColorModelHex != null)
        {
            docxInfo.themeColor[index].clrValue = color.RgbColorModelHex.Val.Value;
        }
        else if (color.SystemColor != null)
        {
            // For a system colour, the stored value is its last computed colour rather than the
            // system colour name.
            docxInfo.themeColor[index].clrValue = color.SystemColor.LastColor.Value;
        }
        else
        {
            // A colour element with neither child gets the default: "FFFFFF" for lt1 and lt2,
            // "000000" for all others.
            docxInfo.themeColor[index].clrValue = defaultValue;
        }
        return index + 1;
    }

    /// <summary>Stores the conditional formatting of a table style by its override type.</summary>
    internal static void ReadTableStyleOverride(DocxWindows.DocxStyle docxStyle, OpenXmlElement styleElement)
    {
        TableStyleProperties tableStyleProps = (TableStyleProperties)styleElement;
        if (docxStyle.tblStylePrElement == null)
        {
            // The override list is created on the first override seen for this style and is shared
            // by the overrides that follow.
            docxStyle.tblStylePrElement = new DocxWindows.DocxTableStylePropertitesList();
        }
        // Only the first child element of the override is stored, not the whole override element.
        OpenXmlElement first = tableStyleProps.GetFirstChild<OpenXmlElement>();
        // A later override of the same type replaces an earlier one, and types not listed in the
        // switch are ignored.
        switch (tableStyleProps.Type.Value)
        {
            case TableStyleOverrideValues.WholeTable:
                docxStyle.tblStylePrElement.wholeTable = first;
                break;
            case TableStyleOverrideValues.FirstRow:
                docxStyle.tblStylePrElement.firstRow = first;
                break;
            case TableStyleOverrideValues.LastRow:
                docxStyle.tblStylePrElement.lastRow = first;
                break;
            case TableStyleOverrideValues.FirstColumn:
                docxStyle.tblStylePrElement.firstCol = first;
                break;
            case TableStyleOverrideValues.LastColumn:
                docxStyle.tblStylePrElement.lastCol = first;
                break;
            case TableStyleOverrideValues.Band1Vertical:
                docxStyle.tblStylePrElement.band1Vert = first;
                break;
            case TableStyleOverrideValues.Band2Vertical:
                docxStyle.tblStylePrElement.band2Vert = first;
                break;
            case TableStyleOverrideValues.Band1Horizontal:
                docxStyle.tblStylePrElement.band1Horz = first;
                break;
            case TableStyleOverrideValues.Band2Horizontal:
                docxStyle.tblStylePrElement.band2Horz = first;
                break;
            case TableStyleOverrideValues.NorthEastCell:
                docxStyle.tblStylePrElement.neCell = first;
                break;
            case TableStyleOverrideValues.NorthWestCell:
                docxStyle.tblStylePrElement.nwCell = first;
                break;
            case TableStyleOverrideValues.SouthEastCell:
                docxStyle.tblStylePrElement.seCell = first;
                break;
            case TableStyleOverrideValues.SouthWestCell:
                docxStyle.tblStylePrElement.swCell = first;
                break;
        }
    }
}
