/*
 * Evaluates VML shape-type formulas, resolves and loads fonts, applies list-numbering overrides,
 * draws page borders, and finds footnotes, endnotes, frame properties and tab stops for the
 * document being processed. xq parses a shape type's formula elements into a fixed table of 128
 * entries, using operation codes from xp, and xn then evaluates those entries in index order. yl
 * builds a singly linked font list on docxInfo, and ym searches that list by name. yt records a
 * numbering instance's level overrides, and ys applies them to the abstract levels through yr,
 * once per numId. Methods that return int use -100 as an abort code, and callers hand it straight
 * back.
 */
using System.Collections.Generic;
using DocumentFormat.OpenXml;
using DocumentFormat.OpenXml.Vml;
using DocumentFormat.OpenXml.Wordprocessing;
using DocxWindows;

internal partial class Module1
{
    /// <summary>
    /// Walks the parsed formula table from entry 0 to formulasCount - 1 and sets each entry's
    /// formulaValue from its operation code. Each operand string is first turned into a number by
    /// xl, which receives the shape size, the position, the shape properties, the adjust values and
    /// the formula table. The final result is whatever qv returns for docxInfo.pDispatchExtra.
    /// </summary>
    internal static unsafe int xn(DocxInfo docxInfo, DocxShapeProp shapeProp, DocxShapeType shapeType, double width, double height, double x, double y)
    {
        for (int index = 0; index < shapeType.formulasCount; index++)
        {
            // An operand that was not given in the equation stays null and counts as 0 here. For
            // example, "abs" with only v set uses param1 = param2 = 0.
            double value = 0.0;
            double param1 = 0.0;
            double param2 = 0.0;
            double result;
            DocxFormulas formula;
            if (!ReferenceEquals(shapeType.formulasStruct[index].v, null))
            {
                value = xl(docxInfo, shapeType.formulasStruct[index].v, width, height, x, y, shapeProp, shapeType.adjustArray, shapeType.formulasStruct);
            }
            if (!ReferenceEquals(shapeType.formulasStruct[index].p1, null))
            {
                param1 = xl(docxInfo, shapeType.formulasStruct[index].p1, width, height, x, y, shapeProp, shapeType.adjustArray, shapeType.formulasStruct);
            }
            if (!ReferenceEquals(shapeType.formulasStruct[index].p2, null))
            {
                param2 = xl(docxInfo, shapeType.formulasStruct[index].p2, width, height, x, y, shapeProp, shapeType.adjustArray, shapeType.formulasStruct);
            }
            formula = shapeType.formulasStruct[index];
            switch (formula.operation)
            {
                // "val" passes the first operand through unchanged.
                case 0:
                    formula.formulaValue = value;
                    break;
                // "sum" adds p1 to v and subtracts p2. For example, v=10, p1=5, p2=3 gives 12.
                case 1:
                    formula.formulaValue = param1 + value - param2;
                    break;
                // "prod" computes v*p1/p2. A zero divisor yields 0 instead of an infinity or NaN.
                // For example, v=4, p1=6, p2=3 gives 8.
                case 2:
                    result = 0.0;
                    if ((param2 != 0.0))
                    {
                        result = ((param1 * value) / param2);
                    }
                    formula.formulaValue = result;
                    break;
                // "mid" is the average of v and p1. p2 is ignored.
                case 3:
                    formula.formulaValue = ((param1 + value) * 0.5);
                    break;
                case 4:
                    if ((value < 0.0))
                    {
                        result = -(value);
                    }
                    else
                    {
                        result = value;
                    }
                    formula.formulaValue = result;
                    break;
                // "min" and "max" compare only v and p1. If the two are equal, both cases return
                // p1.
                case 5:
                    if ((value < param1))
                    {
                        result = value;
                    }
                    else
                    {
                        result = param1;
                    }
                    formula.formulaValue = result;
                    break;
                case 6:
                    if ((value > param1))
                    {
                        result = value;
                    }
                    else
                    {
                        result = param1;
                    }
                    formula.formulaValue = result;
                    break;
                // "if" picks p1 when v is strictly positive. When v is zero or negative it picks
                // p2.
                case 7:
                    if ((value > 0.0))
                    {
                        result = param1;
                    }
                    else
                    {
                        result = param2;
                    }
                    formula.formulaValue = result;
                    break;
                // "mod" is delegated to xm with all three operands. This case writes straight into
                // the array slot.
                case 8:
                    shapeType.formulasStruct[index].formulaValue = xm(value, param1, param2);
                    break;
                // Converts the angle of the point (v, p1) from radians to degrees, because
                // 0.017453292519943295 is pi/180. It then scales the result by 65536, so 45
                // degrees becomes 2949120.
                case 9:
                    formula.formulaValue = (System.Math.Atan2(param1, value) / 0.017453292519943295 * 65536.0);
                    break;
                // p1 is an angle in degrees times 65536, since 1.52587890625E-05 is 1/65536.
                // Multiplying it by that constant and by pi/180 gives radians. For example,
                // p1=1966080 (30 degrees) with v=100 gives 50.
                case 10:
                    formula.formulaValue = ((System.Math.Sin(((param1 * 1.52587890625E-05) * 0.017453292519943295)) * value));
                    break;
                case 11:
                    formula.formulaValue = ((System.Math.Cos(((param1 * 1.52587890625E-05) * 0.017453292519943295)) * value));
                    break;
                // Scales v by the cosine (case 12) or sine (case 13) of the direction of the point
                // (p1, p2). For example, p1=3, p2=4, v=10 gives 6 for cos and 8 for sin.
                case 12:
                    formula.formulaValue = ((System.Math.Cos(System.Math.Atan2(param2, param1)) * value));
                    break;
                case 13:
                    formula.formulaValue = ((System.Math.Sin(System.Math.Atan2(param2, param1)) * value));
                    break;
                // "sumangle" adds p1 and subtracts p2 in whole degrees, each scaled by 65536 to
                // match the fixed-point angle in v.
                case 14:
                    formula.formulaValue = ((param1 * (double)65536.0) + value - (param2 * (double)65536.0));
                    break;
                // "ellipse" gives p2*sqrt(1-(v/p1)^2), with p1 == 0 guarded to 0. For example,
                // v=3, p1=5, p2=10 gives 10*0.8 = 8. When |v| exceeds |p1|, Math.Sqrt of a
                // negative number returns NaN.
                case 15:
                    if ((param1 == 0.0))
                    {
                        result = 0.0;
                    }
                    else
                    {
                        result = ((System.Math.Sqrt((1.0 - System.Math.Pow((value / param1), 2.0))) * param2));
                    }
                    formula.formulaValue = result;
                    break;
                case 16:
                    formula.formulaValue = ((System.Math.Tan(((param1 * 1.52587890625E-05) * 0.017453292519943295)) * value));
                    break;
                // Math.Sqrt returns NaN when v is negative.
                case 17:
                    formula.formulaValue = System.Math.Sqrt(value);
                    break;
                // Code 18, which xp returns for an unrecognised keyword, lands here and yields 0.
                default:
                    formula.formulaValue = 0.0;
                    break;
            }
        }
        return qv(docxInfo.pDispatchExtra);
    }

    /// <summary>
    /// Maps a formula keyword to the operation code that xn switches on. The match is exact and
    /// case-sensitive. Note that "sqrt" maps to 17, out of keyword order, and any other text maps
    /// to 18, which xn evaluates as 0.
    /// </summary>
    internal static int xp(string operationString)
    {
        if (operationString.Equals("val"))
        {
            return 0;
        }
        if (operationString.Equals("sum"))
        {
            return 1;
        }
        if (operationString.Equals("prod"))
        {
            return 2;
        }
        if (operationString.Equals("mid"))
        {
            return 3;
        }
        if (operationString.Equals("abs"))
        {
            return 4;
        }
        if (operationString.Equals("min"))
        {
            return 5;
        }
        if (operationString.Equals("max"))
        {
            return 6;
        }
        if (operationString.Equals("if"))
        {
            return 7;
        }
        if (operationString.Equals("mod"))
        {
            return 8;
        }
        if (operationString.Equals("atan2"))
        {
            return 9;
        }
        if (operationString.Equals("sin"))
        {
            return 10;
        }
        if (operationString.Equals("cos"))
        {
            return 11;
        }
        if (operationString.Equals("cosatan2"))
        {
            return 12;
        }
        if (operationString.Equals("sinatan2"))
        {
            return 13;
        }
        if (operationString.Equals("sqrt"))
        {
            return 17;
        }
        if (operationString.Equals("sumangle"))
        {
            return 14;
        }
        if (operationString.Equals("ellipse"))
        {
            return 15;
        }
        if (operationString.Equals("tan"))
        {
            return 16;
        }
        return 18;
    }

    /// <summary>
    /// Replaces shapeType.formulasStruct with 128 freshly constructed entries. It then appends one
    /// entry for each direct Formula child of element, starting at slot shapeType.formulasCount.
    /// Always returns 1.
    /// </summary>
    internal static int xq(DocxShapeType shapeType, OpenXmlElement element)
    {
        string[] parts;
        OpenXmlElement child;
        child = element.FirstChild;
        shapeType.formulasStruct = new DocxFormulas[128];
        for (int index = 0; index < 128; index++)
        {
            shapeType.formulasStruct[index] = new DocxFormulas();
        }
        while (!ReferenceEquals(child, null))
        {
            Formula formula = child as Formula;
            // Children that are not Formula elements are skipped. Once formulasCount reaches 128,
            // further formulas are dropped without error.
            if (!ReferenceEquals(formula, null) && shapeType.formulasCount >= 0 && shapeType.formulasCount < shapeType.formulasStruct.Length)
            {
                // The equation is split on spaces into non-empty tokens: the keyword, then v, p1
                // and p2. Tokens past the fourth are ignored. For example, "prod @0 2 3" gives
                // operation 2, v "@0", p1 "2" and p2 "3".
                parts = SplitNonEmpty(formula.Equation.Value, " ");
                if (parts.Length >= 1)
                {
                    shapeType.formulasStruct[shapeType.formulasCount].operation = xp(parts[0]);
                }
                if (parts.Length >= 2)
                {
                    shapeType.formulasStruct[shapeType.formulasCount].v = parts[1];
                }
                if (parts.Length >= 3)
                {
                    shapeType.formulasStruct[shapeType.formulasCount].p1 = parts[2];
                }
                if (parts.Length >= 4)
                {
                    shapeType.formulasStruct[shapeType.formulasCount].p2 = parts[3];
                }
                // The count advances for every accepted Formula, even one whose equation yields no
                // tokens. That entry keeps its default operation and no operands.
                shapeType.formulasCount = shapeType.formulasCount + 1;
            }
            child = child.NextSibling();
        }
        return 1;
    }

    /// <summary>
    /// Passes every element of the list to xr, in list order. A null list does nothing.
    /// </summary>
    internal static void xs(DocxInfo docxInfo, List<Shapetype> shapeTypeList)
    {
        if (!ReferenceEquals(shapeTypeList, null))
        {
            foreach (OpenXmlElement shapeType in shapeTypeList)
            {
                xr(docxInfo, shapeType);
            }
        }
    }

    /// <summary>
    /// Compares two ints reached through untyped pointers in comparator style. The result is
    /// negative, zero or positive. For example, 3 and 7 give -4.
    /// </summary>
    internal static unsafe int xy(void* left, void* right)
    {
        return *(int*)left - *(int*)right;
    }

    /// <summary>
    /// Draws the current section's page borders as four lines through DrawBorderLine. Each side's
    /// border space is converted by tx using pageDPI and 72. Returns -100 as soon as any line
    /// returns -100, and 1 otherwise.
    /// </summary>
    internal static unsafe int ya(DocxInfo docxInfo)
    {
        double left, top, right, bottom;
        DocxSectPr sectPr = docxInfo.curSectPr;
        DocxPrBorders borders = sectPr.pageBorders;
        DocxPrBorder border;
        right = sectPr.pageWidth;
        bottom = sectPr.pageHeight;
        // When pageSpace is 1, the border is placed inward from the page edge by its space.
        // Otherwise it is placed outward from the text margins by its space. For example,
        // marginLeft 96 with a converted left space of 24 puts the left line at 72.
        if ((borders.pageSpace == 1))
        {
            left = tx(borders.left.space, docxInfo.pageDPI, 72.0);
            top = tx(docxInfo.curSectPr.pageBorders.top.space, docxInfo.pageDPI, 72.0);
            right = right - tx(docxInfo.curSectPr.pageBorders.right.space, docxInfo.pageDPI, 72.0);
            bottom = bottom - tx(docxInfo.curSectPr.pageBorders.bottom.space, docxInfo.pageDPI, 72.0);
        }
        else
        {
            left = sectPr.marginLeft - tx(borders.left.space, docxInfo.pageDPI, 72.0);
            top = docxInfo.curSectPr.marginTop - tx(docxInfo.curSectPr.pageBorders.top.space, docxInfo.pageDPI, 72.0);
            right = right - (docxInfo.curSectPr.marginRight - tx(docxInfo.curSectPr.pageBorders.right.space, docxInfo.pageDPI, 72.0));
            bottom = bottom - (docxInfo.curSectPr.marginBottom - tx(docxInfo.curSectPr.pageBorders.bottom.space, docxInfo.pageDPI, 72.0));
        }
        // Sides are drawn in the order top, left, right, bottom. A side is drawn only when its
        // haveBorder is nonzero. The top and bottom lines span left to right, and the side lines
        // span top to bottom.
        border = docxInfo.curSectPr.pageBorders.top;
        if ((border.haveBorder != 0 && DrawBorderLine(docxInfo.engineDispatch, border, left, top, right, top, docxInfo, BorderSide.Top) == -100))
        {
            return -100;
        }
        border = docxInfo.curSectPr.pageBorders.left;
        if ((border.haveBorder != 0 && DrawBorderLine(docxInfo.engineDispatch, border, left, top, left, bottom, docxInfo, BorderSide.Left) == -100))
        {
            return -100;
        }
        border = docxInfo.curSectPr.pageBorders.right;
        if ((border.haveBorder != 0 && DrawBorderLine(docxInfo.engineDispatch, border, right, top, right, bottom, docxInfo, BorderSide.Right) == -100))
        {
            return -100;
        }
        border = docxInfo.curSectPr.pageBorders.bottom;
        if ((border.haveBorder != 0 && DrawBorderLine(docxInfo.engineDispatch, border, left, bottom, right, bottom, docxInfo, BorderSide.Bottom) == -100))
        {
            return -100;
        }
        return 1;
    }

    /// <summary>
    /// Resolves a theme font reference to a font name from docxInfo.docxThemeFonts. EastAsia and
    /// Bidi slots both return the cs name, and Ascii and HighAnsi slots return the latin name, for
    /// the major or minor scheme. Any other value returns defFont.
    /// </summary>
    internal static string yg(DocxInfo docxInfo, ThemeFontValues themeFontValue, string defFont)
    {
        switch (themeFontValue)
        {
            case ThemeFontValues.MajorEastAsia:
                return docxInfo.docxThemeFonts.major.cs;
            case ThemeFontValues.MajorBidi:
                return docxInfo.docxThemeFonts.major.cs;
            case ThemeFontValues.MajorAscii:
                return docxInfo.docxThemeFonts.major.latin;
            case ThemeFontValues.MajorHighAnsi:
                return docxInfo.docxThemeFonts.major.latin;
            case ThemeFontValues.MinorEastAsia:
                return docxInfo.docxThemeFonts.minor.cs;
            case ThemeFontValues.MinorBidi:
                return docxInfo.docxThemeFonts.minor.cs;
            case ThemeFontValues.MinorAscii:
                return docxInfo.docxThemeFonts.minor.latin;
            case ThemeFontValues.MinorHighAnsi:
                return docxInfo.docxThemeFonts.minor.latin;
            default:
                return defFont;
        }
    }

    /// <summary>
    /// XORs the first 32 bytes of fontData in place with a 16-byte key parsed from the GUID. The
    /// braces and dashes are stripped first, and then key[i] is read from hex characters 2i and
    /// 2i+1. The GUID must therefore leave at least 32 hex digits, and fontData must hold at least
    /// 32 bytes.
    /// </summary>
    internal static void yh(byte[] fontData, string guid)
    {
        byte[] key;
        guid = guid.Replace("-", "");
        guid = guid.Replace("}", "");
        guid = guid.Replace("{", "");
        key = new byte[16];
        for (int i = 0; i < key.Length; i++)
        {
            key[i] = System.Convert.ToByte(guid.Substring(i * 2, 2), 16);
        }
        // The key is applied in reverse and repeats every 16 bytes. Byte 0 uses key[15], byte 15
        // uses key[0], and byte 16 uses key[15] again.
        for (int index = 0; index < 32; index++)
        {
            int keyLength = key.Length;
            fontData[index] = unchecked(((byte)((key[(keyLength - (index % keyLength)) - 1]) ^ fontData[index]
            )));
        }
    }

    /// <summary>
    /// Reads every Font child of the font table part into docxInfo.fontTable. It creates the list
    /// on first use and otherwise appends after the fonts already there. Returns 1 when the
    /// document has no font table part, and -100 if yj fails for any font.
    /// </summary>
    internal static unsafe int yl(DocxInfo docxInfo)
    {
        OpenXmlElement child;
        if (ReferenceEquals(docxInfo.docPart.FontTablePart, null))
        {
            return 1;
        }
        child = docxInfo.docPart.FontTablePart.Fonts.GetFirstChild<OpenXmlElement>();
        while (!ReferenceEquals(child, null))
        {
            Font font = child as Font;
            if (!ReferenceEquals(font, null))
            {
                // first and last start as the same node, so the append branch can always link a
                // new node after last.
                if (ReferenceEquals(docxInfo.fontTable, null))
                {
                    docxInfo.fontTable = new DocxFontTable();
                    docxInfo.fontTable.first = new DocxFont();
                    docxInfo.fontTable.last = docxInfo.fontTable.first;
                }
                else
                {
                    docxInfo.fontTable.last.next = new DocxFont();
                    docxInfo.fontTable.last = docxInfo.fontTable.last.next;
                }
                if (yj(docxInfo, font, docxInfo.fontTable.last) == -100)
                {
                    return -100;
                }
                // A font is switched to its alternate name only when both names are set and yk
                // returns 0 for it.
                if ((!ReferenceEquals(docxInfo.fontTable.last.altName, null) && !ReferenceEquals(docxInfo.fontTable.last.name, null) && yk(docxInfo.engineDispatchUtil,
                docxInfo.fontTable.last, docxInfo.pageDPI) == 0))
                {
                    docxInfo.fontTable.last.useAltName = true;
                }
            }
            child = child.NextSibling();
        }
        return qv(docxInfo.pDispatchExtra);
    }

    /// <summary>
    /// Finds the first font in the linked list whose name matches exactly, using a case-sensitive
    /// comparison. Returns null when no table has been loaded or when no font matches.
    /// </summary>
    internal static DocxFont ym(DocxInfo docxInfo, string font)
    {
        DocxFont current;
        if (ReferenceEquals(docxInfo.fontTable, null))
        {
            return null;
        }
        current = docxInfo.fontTable.first;
        while (!ReferenceEquals(current, null))
        {
            if (current.name.Equals(font))
            {
                return current;
            }
            current = current.next;
        }
        return null;
    }

    /// <summary>
    /// Replaces hdrFtrRef.shapeTypeList with every Shapetype found under the parent of the
    /// reference's element. That includes shape types in sibling subtrees, not only those below the
    /// element. When element is null, the list is left as it was. Always returns 1.
    /// </summary>
    internal static int yo(DocxHeaderFooterRef hdrFtrRef)
    {
        OpenXmlElement element;
        List<Shapetype> shapeTypes;
        element = hdrFtrRef.element;
        if (!ReferenceEquals(element, null))
        {
            shapeTypes = new List<Shapetype>(element.Parent.Descendants<Shapetype>());
            hdrFtrRef.shapeTypeList = new List<Shapetype>();
            foreach (Shapetype shapeTypeElem in shapeTypes)
            {
                hdrFtrRef.shapeTypeList.Add(shapeTypeElem);
            }
        }
        return 1;
    }

    /// <summary>
    /// Applies each level override at most once. An override whose updated flag is 0 copies its
    /// startOverride into levels[lvlIndex].curNum, unless startOverride is the -1 "none" marker,
    /// and is then marked updated. lvlIndex must be a valid index into levels.
    /// </summary>
    internal static void yr(DocxLevel[] levels, DocxLevelOverride[] lvlOverride)
    {
        for (int index = 0; index < lvlOverride.Length; index++)
        {
            if (lvlOverride[index].updated == 0)
            {
                if (lvlOverride[index].startOverride != -1)
                {
                    levels[lvlOverride[index].lvlIndex].curNum = lvlOverride[index].startOverride;
                }
                lvlOverride[index].updated = 1;
            }
        }
    }

    /// <summary>
    /// Looks up the numbering instance with the given numId. It returns that instance's abstract
    /// levels array through levels, and records the abstractNumId in lastNumList. Returns 0 when
    /// there is no list, no match, or no abstract levels, and 1 otherwise.
    /// </summary>
    internal static unsafe int ys(DocxInfo docxInfo, int numId, ref DocxLevel[] levels)
    {
        DocxNumbering[] numList;
        DocxNumbering numbering;
        int index;
        numList = docxInfo.docxNumList;
        if (numList == null)
        {
            return 0;
        }
        for (index = 0; index < numList.Length; index++)
        {
            if (!ReferenceEquals(numList[index], null) && numList[index].numId == numId)
            {
                break;
            }
        }
        if (index >= numList.Length)
        {
            return 0;
        }
        if (ReferenceEquals(numList[index].abstractNum, null) || ReferenceEquals(numList[index].abstractNum.levels, null))
        {
            return 0;
        }
        docxInfo.lastNumList = numList[index].abstractNum.abstractNumId;
        // levels is the abstract numbering's own array, not a copy. Any curNum set by yr is
        // therefore seen by every numbering instance that shares this abstract numbering.
        levels = numList[index].abstractNum.levels;
        numbering = docxInfo.docxNumList[index];
        // Overrides are skipped only when isLoad and isRender are both 1. pOverrideNumIDUpdated
        // ensures that each numId applies its overrides to a given abstract numbering only once.
        if (!ReferenceEquals(numbering.lvlOverride, null) && (docxInfo.flags.isLoad != 1 || docxInfo.flags.isRender != 1))
        {
            if ((numbering.abstractNum.pOverrideNumIDUpdated.IndexOf(numId) == -1))
            {
                yr(levels, docxInfo.docxNumList[index].lvlOverride);
                docxInfo.docxNumList[index].abstractNum.pOverrideNumIDUpdated.Add(numId);
            }
        }
        return 1;
    }

    /// <summary>
    /// Builds num.lvlOverride with one entry per LevelOverride found anywhere under the numbering
    /// instance, in document order. Always returns 1.
    /// </summary>
    internal static int yt(DocxInfo docxInfo, NumberingInstance numIns, DocxNumbering num)
    {
        int index;
        List<LevelOverride> levelOverrides = new List<LevelOverride>(numIns.Descendants<LevelOverride>());
        num.lvlOverride = new DocxLevelOverride[levelOverrides.Count];
        index = 0;
        foreach (LevelOverride levelOverride in levelOverrides)
        {
            num.lvlOverride[index] = new DocxLevelOverride();
            if (levelOverride.LevelIndex != null)
            {
                num.lvlOverride[index].lvlIndex = (int)levelOverride.LevelIndex;
            }
            // A start override of 0 is stored as -1, the same as a missing one, so yr will not
            // apply it.
            if ((levelOverride.StartOverrideNumberingValue != null && (int)levelOverride.StartOverrideNumberingValue.Val != 0))
            {
                num.lvlOverride[index].startOverride = (int)levelOverride.StartOverrideNumberingValue.Val;
            }
            else
            {
                num.lvlOverride[index].startOverride = -1;
            }
            // A replacement Level element is kept as a reference for later use and is not parsed
            // here.
            if (levelOverride.Level != null)
            {
                num.lvlOverride[index].Overridelevel = levelOverride.Level;
            }
            index = index + 1;
        }
        return 1;
    }

    /// <summary>
    /// Copies the numbering format, text, start, suffix, style and justification of a numbering
    /// level into docxLvl. For each kind it prefers the Level's typed property, which is the first
    /// child of that kind, so a duplicate child reads the first one's value again. Returns -100 if
    /// reading the paragraph properties fails, and 1 otherwise.
    /// </summary>
    internal static int yu(DocxInfo docxInfo, Level lvl, DocxLvl docxLvl)
    {
        OpenXmlElement child;
        LevelJustification justification;
        child = lvl.GetFirstChild<OpenXmlElement>();
        while (!ReferenceEquals(child, null))
        {
            if (child is LevelText)
            {
                if (!ReferenceEquals(lvl.LevelText, null))
                {
                    docxLvl.text = lvl.LevelText.Val.Value;
                }
                else
                {
                    docxLvl.text = ((LevelText)child).Val.Value;
                }
            }
            else if (child is NumberingFormat)
            {
                if (!ReferenceEquals(lvl.NumberingFormat, null))
                {
                    docxLvl.numFrm = lvl.NumberingFormat.Val.Value;
                }
                else
                {
                    docxLvl.numFrm = ((NumberingFormat)child).Val.Value;
                }
            }
            else if (child is StartNumberingValue)
            {
                if (!ReferenceEquals(lvl.StartNumberingValue, null))
                {
                    docxLvl.start = lvl.StartNumberingValue.Val.Value;
                }
                else
                {
                    docxLvl.start = ((StartNumberingValue)child).Val.Value;
                }
            }
            else if (child is LevelSuffix)
            {
                if (!ReferenceEquals(lvl.LevelSuffix, null))
                {
                    docxLvl.suff = lvl.LevelSuffix.Val.Value;
                }
                else
                {
                    docxLvl.suff = ((LevelSuffix)child).Val.Value;
                }
            }
            else if (child is ParagraphStyleIdInLevel)
            {
                if (!ReferenceEquals(lvl.ParagraphStyleIdInLevel, null))
                {
                    docxLvl.pStyle = lvl.ParagraphStyleIdInLevel.Val.Value;
                }
                else
                {
                    docxLvl.pStyle = ((ParagraphStyleIdInLevel)child).Val.Value;
                }
            }
            else if (child is PreviousParagraphProperties)
            {
                OpenXmlElement firstProperty = ((PreviousParagraphProperties)child).GetFirstChild<OpenXmlElement>();
                // Paragraph properties of the level are parsed into docxInfo.docxPrgPr only when
                // fromStyle is 0. Otherwise they are skipped.
                if ((docxInfo.fromStyle == 0 && aby(docxInfo, firstProperty, docxInfo.docxPrgPr, null, 0, 0) == -100))
                {
                    return -100;
                }
            }
            else if (child is NumberingSymbolRunProperties)
            {
                // Only the first child of the symbol run properties is stored, for later parsing.
                docxLvl.rPrElement = ((NumberingSymbolRunProperties)child).GetFirstChild<OpenXmlElement>();
            }
            else if (child is LevelJustification)
            {
                justification = (LevelJustification)child;
                // Only the value "right" sets the flag. Any other justification leaves
                // bIsLvlJustRight unchanged.
                if ((!ReferenceEquals(justification.Val, null) && !ReferenceEquals(justification.Val.InnerText, null) && justification.Val.InnerText.Equals("right")))
                {
                    docxLvl.bIsLvlJustRight = 1;
                }
            }
            child = child.NextSibling();
        }
        return 1;
    }

    /// <summary>
    /// Returns the first override whose lvlIndex equals ilvl, or null when none matches.
    /// </summary>
    internal static DocxLevelOverride yx(DocxLevelOverride[] levelsOverride, int ilvl)
    {
        DocxLevelOverride levelOverride;
        for (int index = 0; index < levelsOverride.Length; index++)
        {
            levelOverride = levelsOverride[index];
            if (levelOverride.lvlIndex == ilvl)
            {
                return levelOverride;
            }
        }
        return null;
    }

    /// <summary>
    /// Passes every direct RunProperties child to ReadMathTextRunProperties, reinterpreting
    /// pControlProps as a text-run property pointer. Other children are ignored. Always returns 1.
    /// </summary>
    internal static unsafe int zi(_MATH_CONTROL_PROP* pControlProps, OpenXmlElement xmlElement)
    {
        OpenXmlElement child;
        child = xmlElement.FirstChild;
        while (!ReferenceEquals(child, null))
        {
            if (child is RunProperties)
            {
                ReadMathTextRunProperties((_MATH_TEXT_RUN_PROP*)pControlProps, child);
            }
            child = child.NextSibling();
        }
        return 1;
    }

    /// <summary>
    /// Scans the footnotes in document order and passes each non-separator footnote with the
    /// requested id to abd, together with the height pointer and the separator flag. The footnotes
    /// part must exist. Returns abd's result for the last match, or 1 when no footnote matches.
    /// </summary>
    internal static unsafe int abe(DocxInfo docxInfo, int requestedFootNoteId,
    double* footNoteHeight)
    {
        int result;
        OpenXmlElement child;
        Footnote footnote;
        Run run;
        Paragraph paragraph;
        int hasSeparatorMark;
        result = 1;
        child = docxInfo.docPart.FootnotesPart.Footnotes.GetFirstChild<OpenXmlElement>();
        hasSeparatorMark = 1;
        while (!ReferenceEquals(child, null))
        {
            footnote = child as Footnote;
            if (!ReferenceEquals(footnote, null))
            {
                // A separator footnote clears hasSeparatorMark when its first paragraph has no
                // run, or when that run holds no SeparatorMark. A separator with no paragraph
                // leaves the flag at 1. The flag only affects footnotes that come after the
                // separator.
                if ((!ReferenceEquals(footnote.Type, null) && footnote.Type.Value == FootnoteEndnoteValues.Separator))
                {
                    paragraph = child.GetFirstChild<Paragraph>();
                    if (!ReferenceEquals(paragraph, null))
                    {
                        run = paragraph.GetFirstChild<Run>();
                        if (!ReferenceEquals(run, null))
                        {
                            if (ReferenceEquals(run.GetFirstChild<SeparatorMark>(), null))
                            {
                                hasSeparatorMark = 0;
                            }
                        }
                        else
                        {
                            hasSeparatorMark = 0;
                        }
                    }
                }
                else
                {
                    if ((requestedFootNoteId == footnote.Id.Value))
                    {
                        result = abd(docxInfo, footnote, footNoteHeight, hasSeparatorMark);
                    }
                }
            }
            child = child.NextSibling();
        }
        return result;
    }

    /// <summary>
    /// Scans the endnotes in document order and passes each one with the requested id to abf, with
    /// no separator handling. The endnotes part must exist. Returns abf's result for the last
    /// match, or 1 when none matches.
    /// </summary>
    internal static unsafe int abg(DocxInfo docxInfo, int requestedEndNoteId,
    double* endNoteHeight)
    {
        int result = 1;
        OpenXmlElement child = docxInfo.docPart.EndnotesPart.Endnotes.GetFirstChild<OpenXmlElement>();
        while (!ReferenceEquals(child, null))
        {
            Endnote endnote = child as Endnote;
            if (!ReferenceEquals(endnote, null))
            {
                if ((requestedEndNoteId == endnote.Id.Value))
                {
                    result = abf(docxInfo, endnote, endNoteHeight);
                }
            }
            child = child.NextSibling();
        }
        return result;
    }

    /// <summary>
    /// Returns 1 when the two frame property sets match on every compared field, and 0 otherwise. y
    /// is not compared, only originalYPos, so frames that differ only in y count as equal.
    /// </summary>
    internal static int abh(DocxPrFrameProp frameProp1, DocxPrFrameProp frameProp2)
    {
        if ((frameProp1.isFrame == frameProp2.isFrame && frameProp1.height == frameProp2.height && frameProp1.width == frameProp2.width && frameProp1.x == frameProp2.x && frameProp1.originalYPos == frameProp2.originalYPos && frameProp1.xAlign == frameProp2.xAlign && frameProp1.yAlign == frameProp2.yAlign && frameProp1.verPosType == frameProp2.verPosType && frameProp1.horPosType == frameProp2.horPosType && frameProp1.heightType == frameProp2.heightType && frameProp1.wrapType == frameProp2.wrapType && frameProp1.bDropCap == frameProp2.bDropCap && frameProp1.bAutoWidth == frameProp2.bAutoWidth))
        {
            return 1;
        }
        return 0;
    }

    /// <summary>
    /// Copies every frame field from src to dest, including y, which abh does not compare.
    /// </summary>
    internal static void abi(DocxPrFrameProp dest, DocxPrFrameProp src)
    {
        dest.isFrame = src.isFrame;
        dest.bAutoWidth = src.bAutoWidth;
        dest.bDropCap = src.bDropCap;
        dest.height = src.height;
        dest.heightType = src.heightType;
        dest.width = src.width;
        dest.wrapType = src.wrapType;
        dest.horPosType = src.horPosType;
        dest.verPosType = src.verPosType;
        dest.yAlign = src.yAlign;
        dest.xAlign = src.xAlign;
        dest.y = src.y;
        dest.originalYPos = src.originalYPos;
        dest.x = src.x;
    }

    /// <summary>
    /// Fills docxTab from a tab stop element, which must be a TabStop or the cast throws. Each
    /// attribute that is absent leaves its field unchanged. The position text is converted by
    /// NumberOnePoint4MillimetersOrADotOnTheScreen using the page DPI and the document culture.
    /// Always returns 1.
    /// </summary>
    internal static int abl(DocxInfo docxInfo, OpenXmlElement element, DocxTab docxTab)
    {
        TabStop tabStop = (TabStop)element;
        if (!ReferenceEquals(tabStop.Leader, null))
        {
            docxTab.tabLeader = tabStop.Leader.Value;
        }
        if (!ReferenceEquals(tabStop.Position, null))
        {
            docxTab.tabPos = DocxWindows.ExportDocument.NumberOnePoint4MillimetersOrADotOnTheScreen(tabStop.Position.InnerText, docxInfo.pageDPI, docxInfo.culture);
        }
        if (!ReferenceEquals(tabStop.Val, null))
        {
            docxTab.tabType = tabStop.Val.Value;
        }
        return 1;
    }
}
