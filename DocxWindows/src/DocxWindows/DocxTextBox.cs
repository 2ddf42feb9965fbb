/*
 * Holds text-box and shape-drawing data: text boxes chained by id through next, shape coordinate
 * sizes, text-path settings with their style, formula entries and an integer rectangle. Only
 * DocxTextPath sets starting values of its own.
 */
namespace DocxWindows
{
	internal class DocxTextBox
	{
		public string id;

		/// <summary>
		/// Links text boxes into a singly linked chain; the last one's next stays null.
		/// </summary>
		public DocxTextBox next;

		public DocumentFormat.OpenXml.OpenXmlElement element;
	}

	internal class DocxShapeCoordSize
	{
		public double width;

		public double height;

		public bool useCoordSize;
	}

	internal class DocxTextPathStyle
	{
		public string font;

		public string fontFamily;

		public int fontSize;

		public int italic;

		public int smallCaps;

		public int fontWeight;

		public int underLine;

		public string vTextAlign;

		public int vTextSpacing;
	}

	internal class DocxTextPath
	{
		public readonly DocxTextPathStyle textPathStyle = new DocxTextPathStyle();

		public int fitPath;

		public int fitShape;

		public string id;

		public int on;

		public string textPathString;

		public int trim;

		/// <summary>
		/// The four int flags are set to 0, the value they would start with anyway, and the style
		/// starts at weight 400 (normal on the usual CSS scale), left alignment and a spacing value
		/// of 100; the other style fields stay null or 0.
		/// </summary>
		public DocxTextPath()
		{
			this.fitPath = 0;
			this.fitShape = 0;
			this.on = 0;
			this.trim = 0;
			DocxTextPathStyle docxTextPathStyle = this.textPathStyle;
			docxTextPathStyle.fontWeight = 400;
			docxTextPathStyle.vTextAlign = "left";
			docxTextPathStyle.vTextSpacing = 100;
		}
	}

	internal class DocxFormulas
	{
		public int operation;

		public string v;

		public string p1;

		public string p2;

		public double formulaValue;
	}

	internal class Rect
	{
		public int left;

		public int top;

		public int right;

		public int bottom;
	}
}
