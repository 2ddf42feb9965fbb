/*
 * Holds document-wide settings: theme major and minor fonts for Latin and complex scripts, endnote
 * defaults (number format, restart, start, position), the default tab stop, header and footer
 * switches, compatibility options and a pointer to default math properties.
 */
namespace DocxWindows
{
	internal class DocxThemeFont
	{
		public string latin;

		public string cs;
	}

	internal class DocxThemeFonts
	{
		/// <summary>
		/// major and minor are not created here, so both are null until assigned.
		/// </summary>
		public DocxThemeFont major;

		public DocxThemeFont minor;
	}

	internal class DocxEndnotesPr
	{
		public DocumentFormat.OpenXml.Wordprocessing.NumberFormatValues numFmt;

		public int numRestart;

		public int numStart;

		public int pos;
	}

	internal class DocsDocSettings
	{
		public double defaultTabStop;

		public bool isEvenAndOddHeaders;

		public bool isHeadersFooters;

		public bool doNotDisplayPageBoundaries;

		public int doNotShadeFormData;

		public int balanceSingleByteDoubleByteWidth;

		public int useFarEastLayOut;

		public int noTabHangIndent;

		public int overrideTableStyleFontSizeAndJustification;

		public int setDefaultFontSizeToTableStyle;

		public int setDefaultJustificationToTableStyle;

		public int bDoNotUseHTMLParagraphAutoSpacing;

		public int compatibilityMode;

		/// <summary>
		/// A raw pointer that needs an unsafe context; nothing in this class allocates or frees
		/// what it points to.
		/// </summary>
		public unsafe _MATH_PROPERTIES* defaultMathProp;

		/// <summary>
		/// Readonly and built with the settings, so the endnote defaults are never null.
		/// </summary>
		public readonly DocxEndnotesPr defaultEndnotePrp = new DocxEndnotesPr();
	}
}
