/*
 * Collects what is known about one placed picture or shape: size, crop rectangle, anchor position
 * and its reference frames, wrap mode and distances, z-order, outline, rotation and colour
 * adjustments. The OpenXML shape element is stored as a reference, so it is shared with the
 * document tree rather than copied.
 */
using DocumentFormat.OpenXml;
using DocumentFormat.OpenXml.Drawing.Wordprocessing;

namespace DocxWindows
{
	internal class DocxDrawing
	{
		/// <summary>
		/// Readonly and built per instance, so each drawing owns its crop rectangle and callers set
		/// its members in place.
		/// </summary>
		public readonly DocxRectF srcRect = new DocxRectF();

		public double height;

		public double width;

		public string picId;

		public double xSimple;

		public double ySimple;

		public double x;

		public double y;

		public VerticalRelativePositionValues vPosType;

		public int VerticalAlignValue;

		public HorizontalRelativePositionValues hPosType;

		public WrapTextValues anchorWrapText;

		public double distLeft;

		public double distTop;

		public double distRight;

		public double distBottom;

		public bool cropped;

		public DocxBodyType bodyType;

		public int useSimple;

		public MsoPosition position;

		public long zIndex;

		/// <summary>
		/// Same object as in the parsed document, so edits made through it change that document
		/// element too.
		/// </summary>
		public OpenXmlElement shapeElement;

		public int bShape;

		public int bWrapStyle;

		public MsoWrapStyle wrapStyle;

		public double wrapDistanceTop;

		public double wrapDistanceBottom;

		public double wrapDistanceLeft;

		public double wrapDistanceRight;

		public double rotation;

		public double adjustValue;

		public int shapeInTable;

		public int currSection;

		public int bPicOutline;

		public double lineWidth;

		public uint lineColor;

		public int hasEffect;

		public int parentElementsCount;

		public int paragraphChildIndex;

		public int paragraphAnchor;

		/// <summary>
		/// Readonly, like srcRect, so each drawing has its own duotone colour pair from
		/// construction on.
		/// </summary>
		public readonly DuotoneColors duotoneClrs = new DuotoneColors();

		public double contrast;

		public double brightness;
	}
}
