/*
 * Shared enums and plain structs for the DOCX reader and renderer: layout enums for body kinds,
 * border sides, text flow and shape positioning, interop structs with fixed byte sizes, table
 * positioning values and the coordinate pairs used for arcs.
 */
namespace DocxWindows
{
    public enum DocxBodyType { DocxBodyTypeDocument, DocxBodyTypeHeader, DocxBodyTypeFooter, docTable }
    public enum HdrFtrType { }
    public enum DocxTextType { }
    public enum DocxParagraphBorderType { NONE, TOP, MIDDLE, BOTTOM }
    public enum DocxCurrentPosition { RUN_IN_PARAGRAPH_ELEMENT }
    public enum TextFlow { Horizontal, Vertical, BottomToTop, leftToRightTopToBottom }
    public enum BorderSide { Top, Left, Bottom, Right }
    public enum MsoPosition { Static, Absolute, Relative }
    /// <summary>
    /// Line is declared equal to Char, so both names are one value: comparisons cannot tell them
    /// apart and ToString gives back only one of the two names.
    /// </summary>
    public enum MsoPositionRelative { None, Page, Margin, Column, Char, Line = Char, Text }
    /// <summary>
    /// LineHorizontal, LineRight and PositionCenter take the values of Right, Left and Center, so
    /// each pair compares equal and a switch may list only one name of each pair.
    /// </summary>
    public enum MsoPositionHorizontal { Absolute, Left, Center, Right, Inside, Outside, LineHorizontal = Right, LineRight = Left, PositionCenter = Center }
    /// <summary>
    /// TopParagraph, BottomParagraph and LineVertical share the values of Top, Center and Bottom,
    /// so each of these pairs compares equal.
    /// </summary>
    public enum MsoPositionVertical { Absolute, Top, Center, Bottom, Inside, Outside, TopParagraph = Top, BottomParagraph = Center, LineVertical = Bottom }
    public enum Mso_Size_Relative { Rel, Margin, Page }
    public enum MsoWrapStyle { Square }
}

/// <summary>
/// The page being laid out, as the host passes it.
/// </summary>
public struct _PAGEINFO { }

/// <summary>
/// The host's page elements: listOfAbstractNum is a GCHandle of the numbering state to start from.
/// </summary>
public struct _PAGEELEMENTS
{
    public uint listOfAbstractNum;
}

public struct GraphicsCell { }
public struct GraphicsRow { }
public struct GraphicsTable { }
public struct FormulaEvaluator { }
public struct FormulaUtilString { }
public struct FormulaValue { }
/// <summary>
/// Holds a raw engine pointer, so the struct can only be used in unsafe code; copying the struct
/// copies the pointer, not the engine it points to.
/// </summary>
public unsafe struct CAutoDestroyDrwEngine { public ltdrw.Engine* m_hRenderEngine; }
public struct _DOCXIMAGEINFO { }
public struct ba { }
public struct bl { }
public struct _MATH_MAIN_STRUCT { }
public struct _MATH_ELEMENTS { }
/// <summary>
/// Size fixes the struct at that many bytes for sizeof and marshalling even though it declares no
/// fields, so interop buffers of these types get that much space.
/// </summary>
[System.Runtime.InteropServices.StructLayout(System.Runtime.InteropServices.LayoutKind.Sequential, Size = 316)] public struct _MATH_PROPERTIES { }
[System.Runtime.InteropServices.StructLayout(System.Runtime.InteropServices.LayoutKind.Sequential, Size = 824)] public struct _MATH_CONTROL_PROP { }
[System.Runtime.InteropServices.StructLayout(System.Runtime.InteropServices.LayoutKind.Sequential, Size = 32)] public struct _MATH_RUN_PROP { }
[System.Runtime.InteropServices.StructLayout(System.Runtime.InteropServices.LayoutKind.Sequential, Size = 824)] public struct _MATH_TEXT_RUN_PROP { }
public struct _MATH_RADICAL_PROP { }
public struct _MATH_PHANTOM_PROP { }
public struct _MATH_NARY_PROP { }
public struct _MATH_MATRIX_PROP { }
public struct _MATH_MATHFUNCTION_PROP { }
public struct _MATH_LIMITUPPER_PROP { }
public struct _MATH_LIMITLOWER_PROP { }
public struct _MATH_GROUPCHAR_PROP { }
public struct _MATH_FRACTION_PROP { }
public struct _MATH_EQUATIONARRAY_PROP { }
public struct _MATH_DELIMITER_PROP { }
public struct _MATH_BOX_PROP { }
public struct _MATH_BORDERBOX_PROP { }
public struct _MATH_BAR_PROP { }
public struct _MATH_ACCENT_PROP { }
public struct RowProperties { }
public struct TableProperties
{
    public double tbllX;
    public int bVerticalAbsXPos;
    public int bHorizontalAbsYPos;
    public double xPos;
    public double yPos;
    public int yPosFrameType;
    public int xPosFrameType;
    public int bRtlTable;
    public double tableMinWidth;
}

/// <summary>A point of an arc's centre, as getArcBezierPoints reads it.</summary>
public struct _VECTORPOINT { public double x; public double y; }

/// <summary>A point of an arc's Bezier curve, as getArcBezierPoints writes it.</summary>
public struct _DOCXARCPOINT { public double x; public double y; }
