/*
 * Parses a spreadsheet reference such as "Sheet1!A1:C5", "'My Sheet'!$A$1" or "A1" into an
 * optional sheet name and one or two CellRef ends, then derives summary flags from those ends.
 * Both constructors clear sheetName and hand off to the matching Set overload. That overload fills
 * cellRange and sets isSingleCell, wholeColumn and validRange as 0/1 integers taken from the
 * CellRef flags.
 */
namespace ChartsWindows
{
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
			Set(rangeFrom, rangeTo, sheetname);
		}

		public CellRange(string refStr)
		{
			sheetName = null;
			Set(refStr);
		}

		public void Set(string rangeFrom, string rangeTo, string sheetname)
		{
			// Null input returns at once, so a constructor call leaves cellRange null and
			// sheetName null.
			if (rangeFrom == null || rangeTo == null)
			{
				return;
			}
			sheetName = sheetname;
			if (rangeFrom != rangeTo)
			{
				isSingleCell = 0;
				cellRange = new CellRef[2];
				cellRange[0] = new CellRef(rangeFrom);
				cellRange[1] = new CellRef(rangeTo);
				CellRef[] array = cellRange;
				// wholeColumn is 1 only when neither end has a row number, e.g. "A" to "C".
				wholeColumn = ((array[0].noRow != 0 && array[1].noRow != 0) ? 1 : 0);
				isSingleCell = ((array[0].cellRef == array[1].cellRef && wholeColumn == 0) ? 1 : 0);
				CellRef[] array2 = cellRange;
				// The range counts as valid only when both ends passed their own column and row
				// checks.
				validRange = ((array2[0].validRef != 0 && array2[1].validRef != 0) ? 1 : 0);
				return;
			}
			// Equal strings produce a one-element cellRange, and wholeColumn is left as it was.
			isSingleCell = 1;
			cellRange = new CellRef[1];
			cellRange[0] = new CellRef(rangeFrom);
			validRange = cellRange[0].validRef;
		}

		public void Set(string refStr)
		{
			if (refStr == null)
			{
				return;
			}
			// With no '!' num stays -1, so each Substring(num + 1, ...) below starts at index 0.
			int num = refStr.IndexOf('!');
			int num2 = refStr.IndexOf(':');
			if (num > -1)
			{
				// For a quoted name, num is found again after the closing quote, so a '!' inside
				// the quotes is ignored; e.g. "'Q 1'!$A$1:$C$5" gives sheet "Q 1" and ends "$A$1"
				// and "$C$5".
				if (refStr[0] == '\'')
				{
					int num3 = refStr.IndexOf('\'', 1);
					sheetName = refStr.Substring(1, num3 - 1);
					num = refStr.IndexOf('!', num3 + 1);
				}
				else
				{
					sheetName = refStr.Substring(0, num);
				}
			}
			if (num2 > -1)
			{
				isSingleCell = 0;
				cellRange = new CellRef[2];
				cellRange[0] = new CellRef(refStr.Substring(num + 1, num2 - num - 1));
				cellRange[1] = new CellRef(refStr.Substring(num2 + 1));
				CellRef[] array = cellRange;
				wholeColumn = ((array[0].noRow != 0 && array[1].noRow != 0) ? 1 : 0);
				isSingleCell = ((array[0].cellRef == array[1].cellRef && wholeColumn == 0) ? 1 : 0);
				CellRef[] array2 = cellRange;
				validRange = ((array2[0].validRef != 0 && array2[1].validRef != 0) ? 1 : 0);
			}
			else
			{
				isSingleCell = 1;
				cellRange = new CellRef[1];
				cellRange[0] = new CellRef(refStr.Substring(num + 1));
				validRange = cellRange[0].validRef;
			}
		}
	}
}
