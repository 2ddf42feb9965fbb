/*
 * Holds the resolved properties of a text run (font, size, emphasis, colour, position, scaling,
 * shading) and two numbering records: a level definition and a resolved number with its text,
 * level, suffix and run properties.
 */
using DocumentFormat.OpenXml;
using DocumentFormat.OpenXml.Wordprocessing;

namespace DocxWindows
{
	internal class DocxRunPr
	{
		/// <summary>
		/// fitText, boxText and toggleProperties are readonly and created per instance, so they are
		/// never null and are changed in place.
		/// </summary>
		public readonly DocxFitText fitText = new DocxFitText();

		public readonly DocxPrBorder boxText = new DocxPrBorder();

		public readonly DocxToggle toggleProperties = new DocxToggle();

		public bool bold;

		public bool italic;

		public int fontSize;

		public UnderlineValues underline;

		public string fontAscii;

		public string fontHighAnsi;

		public string referenceFont;

		public bool RightToLeft;

		public string lang;

		public string bidi;

		public int kern;

		public uint color;

		public int autoClr;

		public HighlightColorValues highlight;

		public bool cs;

		public bool boldCs;

		public bool italicCs;

		public int fontSizeCs;

		public string fontCs;

		public bool outline;

		public bool emboss;

		public bool imprint;

		public bool shadow;

		public FontTypeHintValues fontHint;

		public bool caps;

		public bool smallCaps;

		public bool Doublestrike;

		public bool strike;

		public bool vanish;

		public VerticalPositionValues VerticalPosition;

		public int position;

		/// <summary>
		/// A long rather than an int, unlike the other size fields here.
		/// </summary>
		public long characterScale;

		public int spacing;

		public int textHeight;

		public bool shade;

		public uint shadeColor;

		public int bShadeAuto;

		public int defaultFontSize;

		public bool inParagraphProps;
	}

	/// <summary>
	/// Describes one numbering level: number format, start value, suffix, paragraph style, level
	/// text and a reference to its run-properties element.
	/// </summary>
	internal class DocxLvl
	{
		public NumberFormatValues numFrm;

		public int start;

		public int bIsLvlJustRight;

		public LevelSuffixValues suff;

		public string pStyle;

		public string text;

		/// <summary>
		/// Held by reference, so it points into the parsed document rather than holding a copy.
		/// </summary>
		public OpenXmlElement rPrElement;
	}

	/// <summary>
	/// A number as applied to one paragraph: the instance and level ids it came from plus its text,
	/// suffix, style and run-properties element.
	/// </summary>
	internal class DocxNum
	{
		public string text;

		public int numId;

		public int ilvl;

		public OpenXmlElement rPrElement;

		public LevelSuffixValues suff;

		public string pStyle;

		public int isRoman;

		public int firstWidth;

		public int bLvlAdjRight;
	}
}
