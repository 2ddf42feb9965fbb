/*
 * Plain holders for a field character and the form-field data it carries; each DocxFieldChar owns
 * one DocxFromFieldData.
 */
namespace DocxWindows
{
	internal class DocxFromFieldData
	{
		public string name;

		public int size;

		/// <summary>
		/// The @ prefix lets the C# keyword checked serve as a field name.
		/// </summary>
		public bool @checked;

		public string DropListText;
	}

	internal class DocxFieldChar
	{
		public readonly DocxFromFieldData ffData = new DocxFromFieldData();

		public bool isFldChar;

		public bool isFormText;

		public string fldText;

		public bool inTOC;

		public bool inBegin;

		public bool inSeparate;

		public uint checkboxColor;
	}
}
