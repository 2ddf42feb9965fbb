/*
 * Frame properties of a paragraph: size, position, alignment and anchors, height rule and text
 * wrapping, plus integer flags for frame, auto width and drop cap.
 */
using DocumentFormat.OpenXml.Wordprocessing;

namespace DocxWindows
{
	internal class DocxPrFrameProp
	{
		public int isFrame;

		public double height;

		public double width;

		public double x;

		public double y;

		public double originalYPos;

		public HorizontalAlignmentValues xAlign;

		public VerticalAlignmentValues yAlign;

		public VerticalAnchorValues verPosType;

		public HorizontalAnchorValues horPosType;

		public HeightRuleValues heightType;

		public TextWrappingValues wrapType;

		public int bAutoWidth;

		public int bDropCap;
	}
}
