/*
 * Parses spreadsheet-style cell references such as "$B$12", "A:C" or "'My Sheet'!A1:B5" into
 * numeric columns, rows and 0/1 flags, and defines plain holders for chart drawing settings.
 * CellRange splits a reference string, or a from/to pair, into one or two CellRef objects and
 * combines their flags into range-level ones. Each CellRef turns its letters into a 1-based column
 * and its digits into a row, notes any '$' markers and checks the result against sheet bounds.
 * IsCellRef is a separate static check that looks only at which characters appear and creates no
 * objects. GeneralProperties and PIE3DCHART_PARAMETERS only carry values; their constructors set
 * the pointer fields to null, and callers fill in the rest.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.InteropServices;
using System.Drawing.Imaging;
using System.Globalization;
using System.Security.Cryptography;
using DocumentFormat.OpenXml;
using DocumentFormat.OpenXml.Bibliography;
using DocumentFormat.OpenXml.CustomProperties;
using DocumentFormat.OpenXml.ExtendedProperties;
using DocumentFormat.OpenXml.Packaging;
using DocumentFormat.OpenXml.Wordprocessing;
using DocumentFormat.OpenXml.Drawing.Wordprocessing;
using DocumentFormat.OpenXml.Drawing;
using DocumentFormat.OpenXml.Drawing.Pictures;
using DocumentFormat.OpenXml.Office2010.Excel;
using DocumentFormat.OpenXml.Office2010.Word;
using DocumentFormat.OpenXml.Office2010.Word.DrawingShape;
using DocumentFormat.OpenXml.Office2013.Excel;
using DocumentFormat.OpenXml.Office2013.Word;
using DocumentFormat.OpenXml.Vml;
using DocumentFormat.OpenXml.Vml.Office;
using M = DocumentFormat.OpenXml.Math;

using ltd;
using ltdrw;

    namespace ChartsWindows
    {
    /// <summary>
    /// One parsed cell reference; every flag is an int that holds 0 or 1, and every field except
    /// cellRef stays 0 when the input is null or empty.
    /// </summary>
    internal class CellRef
    {
        public string cellRef;
        public int absCol;
        public int absRow;
        /// <summary>
        /// 1 when the reference has no row digits, so row is 0, as in "C" or "$C"; CellRange uses
        /// it to detect whole-column ranges.
        /// </summary>
        public int noRow;
        /// <summary>
        /// 1 only when col is in 1..16384 and row is 0 or in 1..1048576.
        /// </summary>
        public int validRef;
        public uint col;
        public uint row;
        /// <summary>
        /// Example "$B$12": GetColIndex strips the '$' signs and reads "B" as column 2, GetRowIndex
        /// reads "12" as row 12, and because the first '$' is at index 0 and a second follows, both
        /// absCol and absRow become 1.
        /// </summary>
        public CellRef(string strRef)
        {
            cellRef = null;
            if (!string.IsNullOrEmpty(strRef))
            {
                cellRef = strRef;
                ushort retRefIndex;
                retRefIndex = GetColIndex(strRef);
                col = retRefIndex;
                retRefIndex = GetRowIndex(cellRef);
                row = retRefIndex;
                int retRefValid;
                // A row of 0 means no digit was found, which marks a column-only reference.
                retRefValid = (retRefIndex == 0) ? 1 : 0;
                noRow = retRefValid;
                absRow = 0;
                absCol = 0;
                validRef = 0;
                int indexAbs;
                // A '$' at index 0 makes the column absolute, and a further '$' makes the row
                // absolute too; a '$' that first appears later, as in "B$12", makes only the row
                // absolute.
                indexAbs = cellRef.IndexOf("$");
                if (indexAbs > -1)
                {
                    if (indexAbs == 0)
                    {
                        absCol = 1;
                        if (cellRef.IndexOf("$", 1) > -1)
                        {
                            absRow = 1;
                        }
                    }
                    else
                    {
                        absRow = 1;
                    }
                }

                // The noRow test always passes because noRow is only ever 0 or 1; row 0 is
                // accepted so that column-only references still count as valid, while a leading
                // digit such as "12" gives column 0 and fails.
                if ((col <= 16384) && (col > 0))
                {
                    if ((noRow == 0) || (noRow == 1))
                    {
                        if (((row <= 1048576) && (row > 0)) || row == 0)
                        {
                            validRef = 1;
                        }
                    }
                }
            }
        }
        /// <summary>
        /// Returns 1 or 0 from the kinds of characters present, without parsing any numbers: the
        /// text after the first '!' must contain a '$', or an uppercase letter together with a
        /// digit 1-9 or a ':'.
        /// </summary>
        public static int IsCellRef(string str)
        {
            if (string.IsNullOrEmpty(str))
            {
                return 0;
            }
            int halfLength;
            string tmpStr = str;
            int isColContained = 0;
            int isRowContained = 0;
            int isCharContained = 0;
            int isEtcContained = 0;
            isCharContained = 0;
            isRowContained = 0;
            tmpStr = str;
            // Only the text after the first '!' is checked, so a sheet prefix is ignored; a string
            // that ends in '!' is rejected.
            halfLength = str.IndexOf('!');
            if (halfLength > -1)
            {
                if ((halfLength + 1) >= str.Length)
                {
                    return 0;
                }
                tmpStr = str.Substring(halfLength + 1);
                if (string.IsNullOrEmpty(tmpStr))
                {
                    return 0;
                }
            }
            halfLength = 0;
            if (0 < tmpStr.Length)
            {
                do
                {
                    char curChar = tmpStr[halfLength];
                    // Any of these punctuation characters, including a second '!' after the sheet
                    // prefix, rejects the string at once.
                    switch (curChar)
                    {
                        case '!':
                        case '"':
                        case '\'':
                        case '(':
                        case ')':
                        case '*':
                        case '+':
                        case '/':
                        case '<':
                        case '=':
                        case '>':
                        case '_':
                            return 0;
                        case '$':
                            isEtcContained = 1;
                            break;
                        case ':':
                            isRowContained = 1;
                            break;
                    }
                    // Only 'A'-'Z' count as column letters; lowercase letters fall into the next
                    // branch but fail the '9' test, and '0' is below '1', so neither sets a flag.
                    if (curChar >= 'A' && curChar <= 'Z')
                    {
                        isColContained = 1;
                    }
                    else if (curChar >= '1')
                    {
                        int tmpIf;
                        tmpIf = isCharContained;
                        if (curChar <= '9')
                        {
                            tmpIf = 1;
                        }
                        isCharContained = tmpIf;
                    }
                    halfLength++;
                } while (halfLength < tmpStr.Length);
                // Examples: "Sheet1!B2" and "B:B" pass, while "abc" has no uppercase letter and
                // "A0" has no digit from 1 to 9, so both return 0.
                if (!(isEtcContained != 0 || (isColContained != 0 && (isCharContained != 0 || isRowContained != 0))))
                {
                    return 0;
                }
            }
            return 1;
        }
        /// <summary>
        /// Finds the first character that parses as a digit and converts everything from there to
        /// the end into a number, clamped to 65535; returns 0 when no digit exists.
        /// </summary>
        private ushort GetRowIndex(string CellReference)
        {
            System.Globalization.CultureInfo culture = new System.Globalization.CultureInfo("en-US");
            int strChar = 0;
            int ret;
            char charTmp;
            charTmp = (char)(sbyte)CellReference[0];
            // Skips leading letters and '$' signs one character at a time; if the end is reached
            // first, strChar equals the length and the row is 0.
            if (!(Int32.TryParse(Convert.ToString(charTmp, culture), out ret)))
            {
                do
                {
                    strChar++;
                    if (strChar >= CellReference.Length)
                    {
                        break;
                    }
                    charTmp = (char)(sbyte)CellReference[strChar];
                } while (!(Int32.TryParse(Convert.ToString(charTmp, culture), out ret)));
            }
            uint Value;
            if (strChar < CellReference.Length)
            {
                // The rest of the string must be a plain unsigned number, or Convert.ToUInt32
                // throws, as it would for "A1:B2".
                Value = Convert.ToUInt32(CellReference.Substring(strChar), culture);
            }
            else
            {
                Value = 0;
            }
            // Clamping keeps the value within the ushort result, so rows above 65535 all read as
            // 65535.
            if (Value > ushort.MaxValue)
            {
                Value = ushort.MaxValue;
            }
            return Convert.ToUInt16(Value, culture);
        }
        /// <summary>
        /// Reads the letters before the first digit, ignoring '$' signs, as a base-26 number in
        /// which 'A' or 'a' is 1 and 'Z' or 'z' is 26.
        /// </summary>
        private ushort GetColIndex(string CellReference)
        {
            int strChar = 0;
            int tmpCnt;
            sbyte strCharValue;
            string tmpStr;
            int isNum;
            ushort retVal;
            ushort tmp = 0;
            retVal = 0;
            // Every '$' is removed first so that absolute markers do not break the letter-digit
            // split.
            if (CellReference.Contains('$'))
            {
                do
                {
                    int charIndex;
                    charIndex = CellReference.IndexOf('$');
                    CellReference = CellReference.Remove(charIndex, 1);
                } while (CellReference.Contains('$'));
            }
            strCharValue = (sbyte)CellReference[strChar];
            isNum = Char.IsDigit((char)strCharValue) ? 1 : 0;
            // The scan stops at the first digit; if there is none, the whole string is treated as
            // column letters.
            if (isNum == 0)
            {
                do
                {
                    strChar++;
                    if (strChar >= CellReference.Length)
                    {
                        break;
                    }
                    strCharValue = (sbyte)CellReference[strChar];
                    isNum = Char.IsDigit((char)strCharValue) ? 1 : 0;
                } while (isNum == 0);
            }
            // A leading digit leaves strChar at 0, so tmpStr is empty and the column is 0.
            if (strChar < CellReference.Length && isNum != 0)
            {
                tmpStr = CellReference.Substring(0, strChar);
            }
            else
            {
                tmpStr = CellReference;
            }
            tmpCnt = 0;
            if (0 < tmpStr.Length)
            {
                // Characters are read from the right, and the character tmpCnt places from the end
                // is weighted by 26 to the power tmpCnt: "AB" gives 2 + 1*26 = 28, and "XFD" gives
                // 4 + 6*26 + 24*676 = 16384, the highest valid column.
                do
                {
                    strCharValue = (sbyte)tmpStr[tmpStr.Length - tmpCnt - 1];
                    if ((strCharValue >= 'a' && strCharValue <= 'z') || (strCharValue >= 'A' && strCharValue <= 'Z'))
                    {
                        int tmpIf;
                        if (strCharValue >= 'a')
                        {
                            tmpIf = (ushort)strCharValue - ((int)'a' - 1);
                        }
                        else
                        {
                            tmpIf = (ushort)strCharValue - ((int)'A' - 1);
                        }
                        tmp = (ushort)tmpIf;
                    }
                    retVal = (ushort)(((uint)(Math.Pow(26, tmpCnt) * tmp) & 65535) + retVal);
                    tmpCnt++;
                } while (tmpCnt < tmpStr.Length);
            }
            return retVal;
        }
    }
    /// <summary>
    /// A sheet name plus one or two CellRef ends; isSingleCell, wholeColumn and validRange are 0/1
    /// flags derived from those ends.
    /// </summary>
    internal class CellRange
    {
        public string sheetName;
        public CellRef[] cellRange;
        public int isSingleCell;
        public int wholeColumn;
        public int validRange;
        public CellRange(string rangeFrom, string rangeTo, string sheetname)
        {
            sheetName = null;
            this.Set(rangeFrom, rangeTo, sheetname);
        }
        public CellRange(string refStr)
        {
            sheetName = null;
            this.Set(refStr);
        }
        /// <summary>
        /// Does nothing unless both ends are non-null, so sheetName then keeps its earlier value;
        /// two equal strings produce a single CellRef.
        /// </summary>
        public void Set(string rangeFrom, string rangeTo, string sheetname)
        {
            if (rangeFrom != null & rangeTo != null)
            {
                sheetName = sheetname;
                if (rangeFrom != rangeTo)
                {
                    isSingleCell = 0;
                    cellRange = new CellRef[2];
                    cellRange[0] = new CellRef(rangeFrom);
                    cellRange[1] = new CellRef(rangeTo);
                    // The range covers whole columns only when neither end has a row, as in "A" to
                    // "C".
                    if ((cellRange[0].noRow != 0) && (cellRange[1].noRow != 0))
                    {
                        wholeColumn = 1;
                    }
                    else
                    {
                        wholeColumn = 0;
                    }

                    if (cellRange[0].cellRef == cellRange[1].cellRef && wholeColumn == 0)
                    {
                        isSingleCell = 1;
                    }
                    else
                    {
                        isSingleCell = 0;
                    }

                    // The range is valid only if both ends passed CellRef's bounds checks.
                    if ((cellRange[0].validRef != 0) && (cellRange[1].validRef != 0))
                    {
                        validRange = 1;
                    }
                    else
                    {
                        validRange = 0;
                    }
                }
                else
                {
                    // With one end, the range's validity is that CellRef's own validRef.
                    isSingleCell = 1;
                    cellRange = new CellRef[1];
                    cellRange[0] = new CellRef(rangeFrom);
                    validRange = cellRange[0].validRef;
                }
            }
        }
        /// <summary>
        /// Splits "sheet!from:to" or "sheet!cell"; the sheet part is optional, and a name wrapped
        /// in single quotes may contain '!', because the delimiter is searched for again after the
        /// closing quote.
        /// </summary>
        public void Set(string refStr)
        {
            if (refStr != null)
            {
                int indexDelim = refStr.IndexOf('!');
                int indexColon = refStr.IndexOf(':');
                if (indexDelim > -1)
                {
                    // The quoted name is the text between the opening quote and the next quote.
                    if (refStr[0] == '\'')
                    {
                        int indexDelim2 = refStr.IndexOf('\'', 1);
                        sheetName = refStr.Substring(1, indexDelim2 - 1);
                        indexDelim = refStr.IndexOf('!', indexDelim2 + 1);
                    }
                    else
                    {
                        sheetName = refStr.Substring(0, indexDelim);
                    }
                }
                // Example "'My Sheet'!A1:B5": the '!' is at 10 and the ':' at 13, so the first end
                // is Substring(11, 2) = "A1" and the second is "B5"; without a '!' indexDelim
                // stays -1 and the first end starts at index 0.
                if (indexColon > -1)
                {
                    isSingleCell = 0;
                    cellRange = new CellRef[2];
                    cellRange[0] = new CellRef(refStr.Substring(indexDelim + 1, indexColon - indexDelim - 1));
                    cellRange[1] = new CellRef(refStr.Substring(indexColon + 1));
                    if ((cellRange[0].noRow != 0) && (cellRange[1].noRow != 0))
                    {
                        wholeColumn = 1;
                    }
                    else
                    {
                        wholeColumn = 0;
                    }

                    // Both ends spelling the same cell, as in "A1:A1", still count as a single
                    // cell unless they are whole columns.
                    if (cellRange[0].cellRef == cellRange[1].cellRef && wholeColumn == 0)
                    {
                        isSingleCell = 1;
                    }
                    else
                    {
                        isSingleCell = 0;
                    }

                    if ((cellRange[0].validRef != 0) && (cellRange[1].validRef != 0))
                    {
                        validRange = 1;
                    }
                    else
                    {
                        validRange = 0;
                    }
                }
                else
                {
                    isSingleCell = 1;
                    cellRange = new CellRef[1];
                    // With no colon, everything after the sheet delimiter is parsed as one cell.
                    cellRange[0] = new CellRef(refStr.Substring(indexDelim + 1));
                    validRange = cellRange[0].validRef;
                }
            }
        }
    }

    /// <summary>
    /// Shared drawing settings for chart rendering: the scale, DPI, culture, document theme and its
    /// major and minor font names, and native pointers for the drawing engine and a clip rectangle.
    /// </summary>
    internal class GeneralProperties
    {
        public double scale;
        public uint dpi;
        public System.Globalization.CultureInfo culture;
        public DocumentFormat.OpenXml.Drawing.Theme theme;
        public string themeMajorFont;
        public string themeMinorFont;
        public unsafe Engine* utilEngine;
        public int restoreClip;
        public unsafe L_RECTD* clipRect;
        public int officeVersion;
        public int chartColorTheme;
        /// <summary>
        /// Pointers start null and the flags and version numbers start at 0; scale, dpi, culture
        /// and theme are left for the caller to set.
        /// </summary>
        public unsafe GeneralProperties()
        {
            utilEngine = ((ltdrw.Engine*)0);
            restoreClip = 0;
            clipRect = ((L_RECTD*)0);
            officeVersion = 0;
            chartColorTheme = 0;
        }
    }
    /// <summary>
    /// Settings for one 3D pie chart: title, rotation, start angle and depth, a native brush
    /// pointer with a count, legend names and values, and a native chart rectangle pointer.
    /// </summary>
    internal class PIE3DCHART_PARAMETERS
    {
        public string chartTitle;
        public int nXRotatAngle;
        public int nYRotatAngle;
        public int nStartAngle;
        public int nDepth;
        public unsafe tagLOGBRUSH* sliceBrushs;
        public int nBrCount;
        public List<string> legendNames;
        public List<double> legendValues;
        public unsafe L_RECTD* pChartRect;
        /// <summary>
        /// Only the title and pointers are set here; legendNames and legendValues stay null until a
        /// caller assigns lists.
        /// </summary>
        public unsafe PIE3DCHART_PARAMETERS()
        {
            chartTitle = null;
            sliceBrushs = null;
            pChartRect = null;
        }
    }
}
