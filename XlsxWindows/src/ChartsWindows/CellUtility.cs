/*
 * Parses A1-style spreadsheet references into numbers and flags, and turns numbers back into text.
 * CellRef splits a reference such as "$AB$12" into its 1-based column (from the letters) and row
 * (from the digits). It also records which parts carry '$', marks a missing row as a whole-column
 * reference, and sets validRef only when both parts fit the sheet limits. CellRange splits a
 * string on '!' and ':' into an optional sheet name and one or two CellRefs, and derives its
 * single-cell, whole-column and validity flags from them. IsCellRef is a quick character scan for
 * whether a string could be a reference.
 */
using System;
using System.Runtime.InteropServices;
using System.Security;
using System.Runtime.CompilerServices;
using System.Runtime.ConstrainedExecution;
using System.Collections.Generic;
using System.Linq;
using System.Globalization;
using System.Security.Permissions;
using System.IO.Packaging;
using DocumentFormat.OpenXml;
using DocumentFormat.OpenXml.Drawing;
using DocumentFormat.OpenXml.Drawing.Charts;
using DocumentFormat.OpenXml.Packaging;
#pragma warning disable 0162
#pragma warning disable 0169
#pragma warning disable 0626
#pragma warning disable 0649
namespace ChartsWindows
{
	class CellRef
	{
		/// <summary>
		/// The text as given, with any '$' signs kept; it stays null for null or empty input.
		/// </summary>
		public string cellRef;

		/// <summary>
		/// absCol, absRow, noRow and validRef are 0/1 flags set by the constructor.
		/// </summary>
		public Int32 absCol;

		public Int32 absRow;

		public Int32 noRow;

		public Int32 validRef;

		/// <summary>
		/// 1-based column from the letters, e.g. 28 for "AB"; 0 when the text starts with a digit.
		/// </summary>
		public UInt32 col;

		public UInt32 row;

		public CellRef(string strRef)
		{
			// Null or empty input leaves every flag and index at 0, so validRef stays 0.
			cellRef = null;
			if (string.IsNullOrEmpty(strRef))
				return;

			cellRef = strRef;
			col = GetColIndex(strRef);
			row = GetRowIndex(cellRef);
			// Text with no digits, such as "C" or "$C", is treated as a whole-column reference.
			noRow = (row == 0) ? 1 : 0;
			absRow = 0;
			absCol = 0;
			validRef = 0;
			// Only the first '$' decides: a leading one marks the column absolute, and a second
			// one then marks the row too. A first '$' elsewhere, as in "A$1", marks only the row.
			Int32 lIndex = cellRef.IndexOf("$");
			if (lIndex > -1)
			{
				if (lIndex == 0)
				{
					absCol = 1;
					if (cellRef.IndexOf("$", 1) > -1)
						absRow = 1;
				}
				else
				{
					absRow = 1;
				}
			}

			// Columns must lie in 1..16384 and, when present, rows in 1..1048576; otherwise
			// validRef stays 0.
			if (col > 16384 || col <= 0)
				return;
			if (noRow == 0 && (row > 1048576 || row <= 0))
				return;
			validRef = 1;
		}

		/// <summary>
		/// Writes the reference of a 1-based column and row, such as "AB12" for column 28, row 12.
		/// </summary>
		public static void GenCellReference(UInt32 col, UInt32 row, ref string cellRef)
		{
			string letters = "";
			// Bijective base 26 with no zero digit: 28 gives 'B' and leaves rest 1, which gives
			// 'A'; 26 gives 'Z' with rest 0. Column 0 yields no letters.
			for (UInt32 rest = col; rest > 0; rest = (rest - 1) / 26)
				letters = (char)('A' + (rest - 1) % 26) + letters;
			cellRef = letters + row.ToString(CultureInfo.InvariantCulture);
		}

		public static Int32 IsCellRef(string str)
		{
			if (string.IsNullOrEmpty(str)) return 0;
			// Only the text after the first '!' is scanned, so "Sheet1!B2" checks "B2", and a
			// trailing '!' returns 0.
			Int32 lIndex = str.IndexOf('!');
			string lStr = str;
			if (lIndex > -1)
			{
				if (lIndex + 1 >= str.Length)
					return 0;
				lStr = str.Substring(lIndex + 1);
				if (string.IsNullOrEmpty(lStr))
					return 0;
			}

			Int32 lNum = 0, lHasAlpha = 0, lHasCol = 0, lFind = 0, i = 0;
			while (i < lStr.Length)
			{
				switch (lStr[i])
				{
					// Any of these characters, including a second '!', means the text is not a
					// reference.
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
					case ':':
						lFind = 1;
						break;
					case '$':
						lHasCol = 1;
						break;
					default:
						// Only uppercase letters and the digits 1 to 9 count; lowercase letters
						// and '0' set no flag.
						if (lStr[i] >= 'A' && lStr[i] <= 'Z')
							lHasAlpha = 1;
						else if (lStr[i] >= '1' && lStr[i] <= '9')
							lNum = 1;
						break;
				}
				i++;
			}

			// Any '$' accepts. Otherwise an uppercase letter is needed plus either a nonzero digit
			// or a ':', so "A1" and "A:C" give 1, while "ABC" and "12" give 0.
			if (lHasCol == 0 && (lHasAlpha == 0 || lNum == 0 && lFind == 0))
				return 0;
			return 1;
		}

		/// <summary>
		/// Reads from the first digit onward, so "$AB$12" gives 12. No digit gives 0.
		/// </summary>
		private UInt32 GetRowIndex(string CellReference)
		{
			CultureInfo culture = new CultureInfo("en-US");
			UInt32 wNum = 0u;
			int index = 0;
			char s = (char)(sbyte)CellReference[0];
			Int32 lItem, lFind;
			if (int.TryParse(Convert.ToString(s, culture), out lItem))
			{
				lFind = 0;
			}
			else
			{
				lFind = 1;
			}

			while (lFind == 1)
			{
				index++;
				if (index >= CellReference.Length)
					break;
				s = (char)(sbyte)CellReference[index];
				if (int.TryParse(Convert.ToString(s, culture), out lItem))
					lFind = 0;
			}

			if (index < CellReference.Length)
				wNum = Convert.ToUInt32(CellReference.Substring(index), culture);
			return wNum;
		}

		private System.UInt16 GetColIndex(string CellReference)
		{
			sbyte BvChar;
			int i = 0;
			int lFind;
			string alpha;
			ushort x = 0;
			System.UInt16 sum = 0;
			int j;
			// Dollar signs are removed first, so "$AB$12" is read as "AB12".
			if (CellReference.Contains("$"))
			{
				do
				{
					int lIndex = CellReference.IndexOf("$");
					CellReference = CellReference.Remove(lIndex, 1);
				}
				while (CellReference.Contains("$"));
			}
			BvChar = ((sbyte)(CellReference[0]));
			if (char.IsDigit(((char)(BvChar))))
			{
				lFind = 1;
			}
			else
			{
				lFind = 0;
			}

			while (lFind == 0)
			{
				i++;
				if (i >= CellReference.Length)
					break;
				BvChar = ((sbyte)(CellReference[i]));
				if (char.IsDigit(((char)(BvChar))))
					lFind = 1;
			}

			// The letters before the first digit form the column. With no digit, as in "AB", the
			// whole text is used; with a leading digit the letters are empty and the sum is 0.
			if (i < CellReference.Length && lFind == 1)
			{
				alpha = CellReference.Substring(0, i);
			}
			else
			{
				alpha = CellReference;
			}

			j = 0;
			if (0 < alpha.Length)
			{
				do
				{
					// Letters are read from the right with weight 26^j, ignoring case: "AB" gives
					// 2*1 + 1*26 = 28.
					BvChar = ((sbyte)(alpha[alpha.Length - j - 1]));
					// Casting BvChar - 'A' to byte makes anything below 'A' wrap above 25, so one
					// compare tests for A to Z.
					if ((sbyte)BvChar >= 'a' && (sbyte)BvChar <= 'z' || (byte)(BvChar - 'A') <= 25u)
					{
						int lNumber;
						if ((sbyte)BvChar >= 'a')
							lNumber = (ushort)BvChar - 'a' + 1;
						else
							lNumber = (ushort)BvChar - 'A' + 1;

						x = (System.UInt16)lNumber;
					}

					sum += (System.UInt16)(unchecked((((uint)(Math.Pow(((double)26), ((double)j)) * (uint)x)) & 65535u)));

					j++;
				}
				while (j < alpha.Length);
			}

			return sum;
		}
	}

	class CellRange
	{
		public string sheetName;

		public CellRef[] cellRange;

		/// <summary>
		/// isSingleCell, wholeColumn and validRange are 0/1 flags.
		/// </summary>
		public Int32 isSingleCell;

		public Int32 wholeColumn;

		public Int32 validRange;

		public CellRange(string rangeFrom, string rangeTo, string sheetname)
		{
			sheetName = null;
			Set(rangeFrom, rangeTo, sheetname);
		}

		public CellRange(string refStr)
		{
			sheetName = null;
			Set(refStr);
		}

		public void Set(string rangeFrom, string rangeTo, string sheetname)
		{
			// A null end leaves the range unchanged, so after construction cellRange stays null.
			if (rangeFrom == null || rangeTo == null)
				return;

			sheetName = sheetname;
			if (rangeFrom != rangeTo)
			{
				isSingleCell = 0;
				cellRange = new CellRef[2];
				cellRange[0] = new CellRef(rangeFrom);
				cellRange[1] = new CellRef(rangeTo);
				CellRef[] lCellRange2 = cellRange;
				// Whole column means neither end has a row, as in "A" to "C"; validity needs both
				// ends valid.
				wholeColumn = (lCellRange2[0].noRow != 0 && lCellRange2[1].noRow != 0) ? 1 : 0;
				isSingleCell = (lCellRange2[0].cellRef == lCellRange2[1].cellRef && wholeColumn == 0) ? 1 : 0;
				CellRef[] lCellRange = cellRange;
				validRange = (lCellRange[0].validRef != 0 && lCellRange[1].validRef != 0) ? 1 : 0;
			}
			else
			{
				// Equal ends build a one-element array that takes its validity from that single
				// cell.
				isSingleCell = 1;
				cellRange = new CellRef[1];
				cellRange[0] = new CellRef(rangeFrom);
				validRange = cellRange[0].validRef;
			}
		}

		public void Set(string refStr)
		{
			if (refStr == null)
				return;

			// The ':' position is taken on the whole string. Cell text starts just after
			// lNameIndex, which is -1 without a sheet, so it then starts at 0.
			Int32 lNameIndex = refStr.IndexOf('!');
			Int32 lRangeIndex = refStr.IndexOf(':');
			// Without a '!', sheetName keeps its earlier value, which is null from the
			// constructor.
			if (lNameIndex > -1)
			{
				// For a quoted name such as "'My Sheet'!A1", the name is the text between the
				// quotes, and the '!' is searched again after the closing quote.
				if (refStr[0] == '\'')
				{
					Int32 lEndCharIndex = refStr.IndexOf('\'', 1);
					sheetName = refStr.Substring(1, lEndCharIndex - 1);
					lNameIndex = refStr.IndexOf('!', lEndCharIndex + 1);
				}
				else
				{
					sheetName = refStr.Substring(0, lNameIndex);
				}
			}

			if (lRangeIndex > -1)
			{
				isSingleCell = 0;
				cellRange = new CellRef[2];
				cellRange[0] = new CellRef(refStr.Substring(lNameIndex + 1, lRangeIndex - lNameIndex - 1));
				cellRange[1] = new CellRef(refStr.Substring(lRangeIndex + 1));
				CellRef[] lCellRange2 = cellRange;
				wholeColumn = (lCellRange2[0].noRow != 0 && lCellRange2[1].noRow != 0) ? 1 : 0;
				// "A1:A1" still counts as a single cell while keeping two entries;
				// "Sheet1!$A$1:$B$5" gives the refs "$A$1" and "$B$5".
				isSingleCell = (lCellRange2[0].cellRef == lCellRange2[1].cellRef && wholeColumn == 0) ? 1 : 0;
				CellRef[] lCellRange1 = cellRange;
				validRange = (lCellRange1[0].validRef != 0 && lCellRange1[1].validRef != 0) ? 1 : 0;
			}
			else
			{
				isSingleCell = 1;
				cellRange = new CellRef[1];
				cellRange[0] = new CellRef(refStr.Substring(lNameIndex + 1));
				validRange = cellRange[0].validRef;
			}
		}
	}
}
