/*
 * Table-look switches for a table, plus a temporary pairing of a table cell with a merge index.
 */
using DocumentFormat.OpenXml.Wordprocessing;

namespace DocxWindows
{
	internal class DocxTableCellMergeTmp
	{
		/// <summary>
		/// Holds the OpenXML cell by reference, not a copy.
		/// </summary>
		public TableCell cell;

		public int mergeIndex;
	}

	internal class DocxTableLook
	{
		public bool firstRow;

		public bool lastRow;

		public bool firstColumn;

		public bool lastColumn;

		public bool noHBand;

		public bool noVBand;

		/// <summary>
		/// Both no-band flags start true, so a new look has row and column banding off until they
		/// are cleared.
		/// </summary>
		public DocxTableLook()
		{
			this.noHBand = true;
			this.noVBand = true;
		}

		/// <summary>
		/// Copies all six switches by value into des.
		/// </summary>
		public void CopyTo(DocxTableLook des)
		{
			des.firstRow = this.firstRow;
			des.lastRow = this.lastRow;
			des.firstColumn = this.firstColumn;
			des.lastColumn = this.lastColumn;
			des.noHBand = this.noHBand;
			des.noVBand = this.noVBand;
		}
	}
}
