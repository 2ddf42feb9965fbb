/*
 * Parses one A1-style cell reference into a 1-based column and row and records which parts carry
 * '$' absolute markers. It checks that the column lies in 1..16384 and, when a row is present,
 * that the row lies in 1..1048576. The constructor calls GetColIndex on the raw text and
 * GetRowIndex on the stored copy; a reference without digits, such as "C", gets row 0 and noRow 1.
 * IsCellRef is a separate static test that classifies text as a reference without building a
 * CellRef.
 */
using System;
using System.Globalization;

namespace ChartsWindows
{
	internal class CellRef
	{
		public string cellRef;

		public int absCol;

		public int absRow;

		public int noRow;

		public int validRef;

		public uint col;

		public uint row;

		public CellRef(string strRef)
		{
			// Null or empty input leaves cellRef null and every index and flag at 0, so validRef
			// stays 0.
			cellRef = null;
			if (string.IsNullOrEmpty(strRef))
			{
				return;
			}
			cellRef = strRef;
			uint colIndex = (col = GetColIndex(strRef));
			uint rowIndex = (row = GetRowIndex(cellRef));
			noRow = ((rowIndex == 0) ? 1 : 0);
			absRow = 0;
			absCol = 0;
			validRef = 0;
			// A '$' at index 0 marks the column absolute and any later '$' marks the row. A first
			// '$' elsewhere marks only the row, so "$A$1" sets both flags and "A$1" sets only
			// absRow.
			int num2 = cellRef.IndexOf("$");
			if (num2 > -1)
			{
				if (num2 == 0)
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
			if (colIndex > 16384 || colIndex <= 0)
			{
				return;
			}
			// The row range is checked only when a row was found; a column-only reference is valid
			// on its column alone.
			if (noRow == 0)
			{
				uint num3 = rowIndex;
				if (num3 > 1048576 || num3 <= 0)
				{
					return;
				}
			}
			validRef = 1;
		}

		/// <summary>
		/// Returns 1 when the text after the first '!' contains a '$', or contains an uppercase
		/// letter together with a digit 1-9 or a colon, and none of the rejected punctuation. "B7",
		/// "$B" and "A:C" pass; "B" and "b7" do not. A trailing '!' or any second '!' gives 0.
		/// </summary>
		public static int IsCellRef(string str)
		{
			if (string.IsNullOrEmpty(str))
			{
				return 0;
			}
			int num = str.IndexOf('!');
			string text = str;
			if (num > -1)
			{
				if (num + 1 >= str.Length)
				{
					return 0;
				}
				text = str.Substring(num + 1);
				if (string.IsNullOrEmpty(text))
				{
					return 0;
				}
			}
			int hasDigit = 0;
			int hasLetter = 0;
			int hasDollar = 0;
			int hasColon = 0;
			for (int i = 0; i < text.Length; i++)
			{
				char c = text[i];
				switch (c)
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
					hasDollar = 1;
					break;
				case ':':
					hasColon = 1;
					break;
				}
				if (c >= 'A' && c <= 'Z')
				{
					hasLetter = 1;
				}
				else if (c >= '1' && c <= '9')
				{
					hasDigit = 1;
				}
			}
			if (hasDollar != 0 || (hasLetter != 0 && (hasDigit != 0 || hasColon != 0)))
			{
				return 1;
			}
			return 0;
		}

		/// <summary>
		/// Skips leading characters that don't parse as a digit, including '$', and converts the
		/// rest, so "$B$7" gives 7 and "C" gives 0. The text from the first digit on must be all
		/// digits or Convert.ToUInt32 throws, and values above 65535 are clamped to 65535.
		/// </summary>
		private ushort GetRowIndex(string CellReference)
		{
			int num = 0;
			CultureInfo cultureInfo = new CultureInfo("en-US");
			char value = CellReference[0];
			if (!int.TryParse(Convert.ToString(value, cultureInfo), out var _))
			{
				do
				{
					num++;
					if (num >= CellReference.Length)
					{
						break;
					}
					value = CellReference[num];
				}
				while (!int.TryParse(Convert.ToString(value, cultureInfo), out var _));
			}
			uint num2 = ((num >= CellReference.Length) ? 0u : Convert.ToUInt32(CellReference.Substring(num), cultureInfo));
			if (num2 > 65535u)
			{
				num2 = 65535u;
			}
			return Convert.ToUInt16(num2, cultureInfo);
		}

		/// <summary>
		/// Removes every '$', takes the letters before the first digit (or the whole text if there
		/// is no digit) and sums them base 26 from the right, ignoring case. For example, "AB12"
		/// gives B=2 plus A=1×26, which is 28. Text that starts with a digit gives 0.
		/// </summary>
		private ushort GetColIndex(string CellReference)
		{
			if (CellReference.Contains("$"))
			{
				do
				{
					int startIndex = CellReference.IndexOf("$");
					CellReference = CellReference.Remove(startIndex, 1);
				}
				while (CellReference.Contains("$"));
			}
			int num = 0;
			sbyte value = (sbyte)CellReference[0];
			bool isDigit = char.IsDigit((char)value);
			if (!isDigit)
			{
				do
				{
					num++;
					if (num >= CellReference.Length)
					{
						break;
					}
					value = (sbyte)CellReference[num];
					isDigit = char.IsDigit((char)value);
				}
				while (!isDigit);
			}
			string text = ((num < CellReference.Length && isDigit) ? CellReference.Substring(0, num) : CellReference);
			ushort num3 = 0;
			ushort result = 0;
			for (int i = 0; i < text.Length; i++)
			{
				value = (sbyte)text[text.Length - i - 1];
				if ((value >= 97 && value <= 122) || (value >= 65 && value <= 90))
				{
					num3 = (ushort)((value >= 97) ? (value - 96) : (value - 64));
				}
				result = (ushort)(((uint)(Math.Pow(26.0, i) * num3) & 0xFFFFu) + result);
			}
			return result;
		}
	}
}
