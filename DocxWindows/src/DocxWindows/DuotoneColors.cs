/*
 * Preset and scheme color names paired with their values, all held as strings.
 */
namespace DocxWindows
{
	internal class DuotoneColors
	{
		public string prstClrName;

		public string prstClrValue;

		public string schemeClrName;

		public string schemeClrValue;
	}
}
