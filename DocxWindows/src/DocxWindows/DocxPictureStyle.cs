using DocumentFormat.OpenXml.Vml;
using DocumentFormat.OpenXml.Office.Drawing;
namespace DocxWindows
{
    /// <summary>
    /// Contains the picture style information.
    /// </summary>
    internal class DocxPictureStyle
    {
        /// <summary>
        /// Defaults follow VML: visible, absolute, column-relative horizontally, page-relative
        /// vertically, square wrap, top anchor.
        /// </summary>
        public DocxPictureStyle()
        {
            visibility = true;

            position = MsoPosition.Absolute;

            positionHorRel = MsoPositionRelative.Column;

            positionVer = MsoPositionRelative.Page;

            wrapStyle = MsoWrapStyle.Square;
            textBoxAnchor = "top";
            textFlow = TextFlow.leftToRightTopToBottom;
            heightRelative = Mso_Size_Relative.Rel;
            widthRelative = Mso_Size_Relative.Rel;
        }
        /// <summary>
        /// Visibility value( Visible or hidden)
        /// </summary>
        public bool visibility;
        /// <summary>
        /// Height value
        /// </summary>
        public double height;
        /// <summary>
        /// Width value
        /// </summary>
        public double width;
        /// <summary>
        /// top margin value
        /// </summary>
        public double top;
        /// <summary>
        /// left margin value
        /// </summary>
        public double left;
        /// <summary>
        /// margin-top value
        /// </summary>
        public double marginTop;
        /// <summary>
        /// margin-left value
        /// </summary>
        public double marginLeft;
        /// <summary>
        /// rotation value.
        /// </summary>
        public double rotation;
        /// <summary>
        /// Mirroring of the picture along each axis.
        /// </summary>
        public bool flipX;
        public bool flipY;
        /// <summary>
        /// Positioning mode, alignment and the frame each axis is placed against.
        /// </summary>
        public MsoPosition position;
        public MsoPositionHorizontal positionHor;
        public MsoPositionRelative positionHorRel;
        public MsoPositionRelative positionVer;
        public MsoPositionVertical positionVerRel;

        /// <summary>
        /// if the text frame should grow to display all text
        /// </summary>
        public bool fitShapeToText;

        /// <summary>
        /// Id of the linked text box the overflow text continues into.
        /// </summary>
        public string nextTextbox;
        /// <summary>
        /// Z - index value.
        /// </summary>
        public long zIndex;
        /// <summary>
        /// Nonzero when a wrap style was given explicitly.
        /// </summary>
        public int bWrapStyle;
        public MsoWrapStyle wrapStyle;
        /// <summary>
        /// Spacing kept between the wrapped text and the shape.
        /// </summary>
        public double wrapDistanceTop;
        public double wrapDistanceBottom;
        public double wrapDistanceLeft;
        public double wrapDistanceRight;
        /// <summary>
        /// Percent-based position; each value applies only when its flag is nonzero.
        /// </summary>
        public double leftPercent;
        public int bLeftPercent;
        public double topPercent;
        public int bTopPercent;

        /// <summary>
        /// Nonzero when the shape is positioned within the top or right margin area.
        /// </summary>
        public int bTopMarginArea;
        public int bRightMarginArea;

        /// <summary>
        /// the v-text-anchor value
        /// </summary>
        public string textBoxAnchor;
        /// <summary>
        /// textbox height vale if sepcified in percentage
        /// </summary>
        public double percentHeight;
        /// <summary>
        /// textbox width vale if sepcified in percentage
        /// </summary>
        public double percentWidth;
        /// <summary>
        /// wrap text in the textbox flag .
        /// </summary>
        public int wrapTextInTextBox;
        /// <summary>
        /// Direction of the text inside the box.
        /// </summary>
        public TextFlow textFlow;
        /// <summary>
        /// Frame that percentHeight and percentWidth are measured against.
        /// </summary>
        public Mso_Size_Relative heightRelative;
        public Mso_Size_Relative widthRelative;
        /// <summary>
        /// Size taken from the style attribute.
        /// </summary>
        public double  picStyleWidth;
        public double picStyleHeight;
    }
}
