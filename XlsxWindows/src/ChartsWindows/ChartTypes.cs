/*
 * Declares the fixed-layout structs and enumerations that carry chart-part settings between the
 * converters and the renderers. Explicit offsets and fixed sizes let one block be laid over
 * another: _Marker repeats the head of _SHAPEPR, and the chart option structs all put the 264-byte
 * _DLBLS at +16, so any field after it starts at +280. ChartData is the one struct that owns
 * native memory; the number and string converters fill it and FreeChartData releases it.
 * Enumeration values are kept in plain int fields and compared by casting, so each member's number
 * matters, not only its name.
 */
using System.Runtime.InteropServices;

namespace ChartsWindows
{
    /// <summary>
    /// The renderers use only LINE, AREA and COLUMN, and bar groups, whether vertical or
    /// horizontal, are classed as COLUMN.
    /// </summary>
    public enum _CHARTTYPE { CHARTTYPE_LINE = 1, CHARTTYPE_BAR = 2, CHARTTYPE_LINE3D = 3, CHARTTYPE_COLUMN = 7, CHARTTYPE_AREA = 8, CHARTTYPE_AREA3D = 11 }

    public enum _SeriesGrouping { Grouping_Standard = 0, Grouping_Clustered = 1, Grouping_PercentStacked = 2, Grouping_Stacked = 3, Grouping_Default }

    public struct Axis
    {
        public enum _TickMark { AXISTICKMARK_NONE = 0, AXISTICKMARK_CROSS = 1, AXISTICKMARK_IN = 2, AXISTICKMARK_OUT = 3 }
        public enum _TickLabelPosition { AXISTICKLABELPOSITION_NONE, AXISTICKLABELPOSITION_HIGH, AXISTICKLABELPOSITION_LOW, AXISTICKLABELPOSITION_NEXTTO }
        public enum _AXIS_REVERSE { AXIS_NOT_REVERSE, AXIS_REVERSE }

        /// <summary>
        /// These are the axis bounds only when minFlag or maxFlag is nonzero; otherwise ReadScale
        /// derives them from the data.
        /// </summary>
        public double min;
        public double max;
        /// <summary>
        /// A value above 1 makes the scale logarithmic with this base; 0, the default, or 1 keeps
        /// it linear.
        /// </summary>
        public double logBase;
        public _TickMark majorTickMark;
        public _TickMark minorTickMark;
        public int minFlag;
        public int maxFlag;
        /// <summary>
        /// Holds an _AXIS_REVERSE value; 1 flips where values are placed between the low and high
        /// ends.
        /// </summary>
        public int reverse;
        public int tickLabelPosition;
    }

    /// <summary>
    /// A series' or axis' data: its type, its count values and their texts in native memory
    /// (FreeChartData releases them), and its fill and frame.
    /// </summary>
    public unsafe struct ChartData
    {
        public int dataType;
        public int count;
        /// <summary>
        /// Both arrays come from one AllocateChartData call with max(count, 1) zeroed slots, so an
        /// empty series still owns blocks to free.
        /// </summary>
        public double* values;
        /// <summary>
        /// Each entry is null or a separately allocated UTF-16 string, which FreeChartData frees
        /// one by one.
        /// </summary>
        public char** texts;
        public int tAreaFillProp;
        public int tFramProp;
        public uint lAreaColor;
        public uint lAreaColorAlpha;
        public uint lFramColor;
        public double dFillHue;
        public double dFillLum;
    }

    public struct SeriesData
    {
        public int iOrder;
        public int iMarker;
        public int tStyle;
        public int tRepeat;
        public int tFramProp;
        public int tMarkerType;
        public uint lFramColor;
        public uint lMarkerColor;
        public double dGapWidth;
        public double dExpansion;
        public double dMarkerOverlap;
        public double dMarkerPos;
    }

    public struct Title { }
}

public struct _ChartData
{
    public enum _DataType { AXISDATA_NUMBER, AXISDATA_TEXTSTRINGS }
}

public struct _PointFormat
{
    public enum _FormatType { AXIS_FORMAT }
    public enum _INVERT_IF_NEGATIVE_TYPE { INVERTIFNEGATIVE_TYPE_NOT_INITIALIZED, INVERTIFNEGATIVE_TYPE_POINTFORMAT }
}

public enum _LegendPos { }
public enum ErrorCode { NoError = 0, NullParameter = -1 }
public enum _LAYOUT_MODE { LAYOUT_MODE_EDGE = 1, LAYOUT_MODE_FACTOR = 2 }
public enum _LAYOUT_SHOW { LAYOUT_SHOW_INNER = 1, LAYOUT_SHOW_OUTER = 2 }
public enum _AXISLABELS_FLAGS { AXISLABELS_LAYOUT_AUTO = 1 }
public enum VARY_COLORS { VaryColors_False = 0, VaryColors_True = 1 }
public enum SHOW_MARKER { ShowMarker_False = 0, ShowMarker_True = 1 }
public enum SMOOTH { Smooth_False = 0, Smooth_True = 1 }
public enum SCATTER_STYLE { ScatterStyle_None, ScatterStyle_Line, ScatterStyle_LineMarker, ScatterStyle_Marker, ScatterStyle_Smooth, ScatterStyle_SmoothMarker }
public enum RADAR_STYLE { RadarStyle_filled, RadarStyle_marker, RadarStyle_standard }
public enum DLBLS_ELEMENT_INIT { DLBLS_INIT_VALUE_TRUE = 1 }
public enum _DLBLS_COUNT { DLBLS_NONE = 0 }

public struct _VALUESPROPERTIES { }

/// <summary>
/// Data-label flags at +0 to +28; the block is 264 bytes.
/// </summary>
[StructLayout(LayoutKind.Sequential, Size = 264)]
public struct _DLBLS
{
    /// <summary>
    /// Every show flag has the value 1, so these members are aliases and can't be told apart by
    /// value.
    /// </summary>
    public enum INIT { INIT_DELETE = 0, INIT_SHOWBUBBLESIZE = 1, INIT_SHOWCATEGORYNAME = 1, INIT_SHOWLEADERLINES = 1, INIT_SHOWLEGENDKEY = 1, INIT_SHOWPERCENT = 1, INIT_SHOWSERIESNAME = 1, INIT_SHOWVALUE = 1 }

    /// <summary>
    /// ShowsValues draws values as labels only when delete is 0 and value is nonzero.
    /// </summary>
    public int delete;
    public int bubbleSize;
    public int categoryName;
    public int leaderLines;
    public int legendKey;
    /// <summary>
    /// Only the pie renderer reads this; when it is set, the pie prints rounded percentages instead
    /// of values.
    /// </summary>
    public int percent;
    public int seriesName;
    public int value;
}

/// <summary>
/// A shape's fill and line as a chart part gives them: 40 bytes.
/// </summary>
[StructLayout(LayoutKind.Sequential, Size = 40)]
public struct _SHAPEPR
{
    public const int PROP_DEFAULT_SHAPE = 1;

    /// <summary>
    /// The shape converter sets custom to 1 and defaultShape to 0 whenever it reads a part's own
    /// properties.
    /// </summary>
    public int defaultShape;
    public int custom;
    public int invertIfNegative;
    public int invertIfNegativeType;
    /// <summary>
    /// ReadSeries takes the brush colour when lbStyle is 0 and treats 1 as none; 2, the converter's
    /// starting value, leaves the series' accent colour in place.
    /// </summary>
    public tagLOGBRUSH fill;
    public tagLOGBRUSH line;
    public double lineWidth;
}

/// <summary>
/// A series marker: it begins with the layout of _SHAPEPR, then the symbol and its size.
/// </summary>
[StructLayout(LayoutKind.Explicit, Size = 48)]
public struct _Marker
{
    public enum _Symbol { MARKERSYMBOL_NONE, MARKERSYMBOL_CIRCLE, MARKERSYMBOL_DASH, MARKERSYMBOL_DIAMOND, MARKERSYMBOL_DOT, MARKERSYMBOL_PICTURE, MARKERSYMBOL_PLUS, MARKERSYMBOL_SQUARE, MARKERSYMBOL_STAR, MARKERSYMBOL_TRIANGLE, MARKERSYMBOL_X, MARKERSYMBOL_DEFAULT }

    /// <summary>
    /// Offsets 0 and 4 match _SHAPEPR, whose 40 bytes end where symbol begins, so symbol and size
    /// fill bytes 40 to 47.
    /// </summary>
    [FieldOffset(0)] public int defaultShape;
    [FieldOffset(4)] public int custom;
    [FieldOffset(40)] public int symbol;
    [FieldOffset(44)] public int size;
}

/// <summary>
/// Layout flags at +0 and +4, height, width, left and top at +8 to +32, and their modes at +40 to +52.
/// </summary>
[StructLayout(LayoutKind.Explicit)]
public struct _LAYOUT
{
    [FieldOffset(0)] public int flags;
    [FieldOffset(4)] public int show;
    /// <summary>
    /// These are factors of the chart's size for a manual layout: x and y place the left and top,
    /// and w and h are read as edges or as sizes according to their modes.
    /// </summary>
    [FieldOffset(8)] public double h;
    [FieldOffset(16)] public double w;
    [FieldOffset(24)] public double x;
    [FieldOffset(32)] public double y;
    /// <summary>
    /// Each holds a _LAYOUT_MODE value: LAYOUT_MODE_EDGE reads its factor as the far edge, and
    /// LAYOUT_MODE_FACTOR reads it as the size itself.
    /// </summary>
    [FieldOffset(40)] public int hMode;
    [FieldOffset(44)] public int wMode;
    [FieldOffset(48)] public int xMode;
    [FieldOffset(52)] public int yMode;
}

[StructLayout(LayoutKind.Sequential, Size = 48)]
public struct _BodyPr
{
    public double dOrientAngle;
}

public struct _RunProps { }

/// <summary>
/// Text properties: the body properties, then the run properties at +48.
/// </summary>
public struct _TextProps
{
    public _BodyPr bodyPr;
    public _RunProps runProps;
}

/// <summary>
/// A data point's format: its flags, the marker at +20 and the shape properties at +68.
/// </summary>
[StructLayout(LayoutKind.Explicit)]
public struct PointFormat
{
    [FieldOffset(0)] public int index;
    [FieldOffset(4)] public int invertIfNegative;
    [FieldOffset(8)] public int bubble3D;
    [FieldOffset(12)] public int markerFormat;
    [FieldOffset(16)] public int shapeFormat;
    /// <summary>
    /// The 48-byte marker fills bytes 20 to 67, so the shape properties start at +68.
    /// </summary>
    [FieldOffset(20)] public _Marker marker;
    [FieldOffset(68)] public _SHAPEPR shapePr;
}

[StructLayout(LayoutKind.Explicit)]
public struct _LineChart
{
    [FieldOffset(0)] public int varyColors;
    [FieldOffset(4)] public int dLbls_INIT;
    [FieldOffset(8)] public int showMarker;
    [FieldOffset(12)] public int smooth;
    [FieldOffset(16)] public _DLBLS _dLbls;
}

[StructLayout(LayoutKind.Explicit)]
public struct _PieChart
{
    [FieldOffset(4)] public int varyColors;
    [FieldOffset(8)] public int dLbls_INIT;
    [FieldOffset(16)] public _DLBLS _dLbls;
    /// <summary>
    /// This starts at 280 = 16 + 264, right after the labels. The pie renderer uses it as the first
    /// slice's start angle, in degrees clockwise from twelve o'clock.
    /// </summary>
    [FieldOffset(280)] public int firstSliceAngle;
}

[StructLayout(LayoutKind.Explicit)]
public struct _RadarChart
{
    [FieldOffset(0)] public int radarStyle;
    [FieldOffset(4)] public int varyColors;
    [FieldOffset(8)] public int dLbls_INIT;
    [FieldOffset(16)] public _DLBLS _dLbls;
}

[StructLayout(LayoutKind.Explicit)]
public struct _ScatterChart
{
    [FieldOffset(0)] public int scatterStyle;
    [FieldOffset(4)] public int varyColors;
    [FieldOffset(8)] public int dLbls_INIT;
    [FieldOffset(16)] public _DLBLS _dLbls;
}

/// <summary>
/// Bar chart settings, with the data labels at +16 and the overlap after them.
/// </summary>
[StructLayout(LayoutKind.Explicit)]
public struct _BarChart
{
    public enum _BAR_CHART_TYPE { BARCHART_TYPE_VERTICAL, BARCHART_TYPE_HORISONTAL }
    public enum _BOOLEAN { _FALSE, _TRUE }
    public enum _GAP_WIDTH_PERCENT { GAPWIDTH_PERCENT = 150 }
    public enum _VARY_COLORS_BY_POINT { VARYCOLORS_BY_POINT_FALSE, VARYCOLORS_BY_POINT_TRUE }

    [FieldOffset(0)] public int type;
    [FieldOffset(4)] public int varyColors;
    [FieldOffset(8)] public int hasDataLabels;
    /// <summary>
    /// A percent of one bar's width. With 150, the value GAPWIDTH_PERCENT names, each category slot
    /// holds its bars plus one and a half bar widths of space, half of it on each side.
    /// </summary>
    [FieldOffset(12)] public int gapWidth;
    [FieldOffset(16)] public _DLBLS _dLbls;
    [FieldOffset(280)] public int overlap;
}

/// <summary>
/// One slice of a 3D pie: 72 bytes.
/// </summary>
[StructLayout(LayoutKind.Sequential, Size = 72)]
public struct _PIE3DSECTION
{
    public L_POINTD pFullPieLabelPt;
    public double sSectorAngle;
}

public unsafe struct _PIE3DCHART
{
    public int iNumSec;
    public void* pPieSecs;
    public double sExpandAngle;
    public double sWinLeft;
    public double sWinTop;
    public double sWinWidth;
    public double sWinHeight;
}
