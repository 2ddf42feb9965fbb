/*
 * Tracks the fit-text setting of a run and the bold and italic toggles, Latin and complex-script,
 * each as four separate flags named after the default, table, paragraph and character levels.
 * DocxToggle groups the four toggles and can clear them all at once.
 */
namespace DocxWindows
{
	internal class DocxFitText
	{
		public string text;

		public double val;

		public int id;
	}

	internal class DocxToggleProperties
	{
		public bool defaultpr;

		public bool table;

		public bool paragraph;

		public bool character;

		/// <summary>
		/// Sets all four flags to false, the same state as a new instance.
		/// </summary>
		public void SetAllFalse()
		{
			this.defaultpr = false;
			this.table = false;
			this.paragraph = false;
			this.character = false;
		}
	}

	internal class DocxToggle
	{
		public readonly DocxToggleProperties bold = new DocxToggleProperties();

		public readonly DocxToggleProperties italic = new DocxToggleProperties();

		public readonly DocxToggleProperties boldCs = new DocxToggleProperties();

		public readonly DocxToggleProperties italicCs = new DocxToggleProperties();

		/// <summary>
		/// Clears all sixteen flags across the four toggles; the toggle objects themselves are
		/// readonly and are kept, not replaced.
		/// </summary>
		public void SetToFalse()
		{
			this.bold.SetAllFalse();
			this.italic.SetAllFalse();
			this.boldCs.SetAllFalse();
			this.italicCs.SetAllFalse();
		}
	}
}
