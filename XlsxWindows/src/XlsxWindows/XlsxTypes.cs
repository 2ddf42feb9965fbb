using System.Collections.Generic;
using System.IO;
using DocumentFormat.OpenXml.Packaging;

namespace XlsxWindows
{
    public enum _AltContentType { ALTC_OLE, ALTC_CONTROL }
}

public enum _CfRuleType { CF_RULE_NONE, CF_RULE_ABOVE_AVERAGE, CF_RULE_BEGINS_WITH, CF_RULE_CELL_IS, CF_RULE_COLOR_SCALE, CF_RULE_CONTAINS_BLANKS, CF_RULE_CONTAINS_ERRORS, CF_RULE_CONTAINS_TEXT, CF_RULE_DATA_BAR, CF_RULE_DUPLICATED_VALUES, CF_RULE_ENDS_WITH, CF_RULE_EXPRESSION, CF_RULE_ICON_SET, CF_RULE_NOT_CONTAINS_BLANKS, CF_RULE_NOT_CONTAINS_ERRORS, CF_RULE_NOT_CONTAINS_TEXT, CF_RULE_TIME_PERIOD, CF_RULE_TOP10, CF_RULE_UNIQUE_VALUES }

public enum _CfOperator { CF_OPERATOR_NONE, CF_OPERATOR_BEGINS_WITH, CF_OPERATOR_BETWEEN, CF_OPERATOR_CONTAINS_TEXT, CF_OPERATOR_ENDS_WITH, CF_OPERATOR_EQUAL, CF_OPERATOR_GREATER_THAN, CF_OPERATOR_GREATER_THAN_OR_EQUAL, CF_OPERATOR_LESS_THAN, CF_OPERATOR_LESS_THAN_OR_EQUAL, CF_OPERATOR_NOT_BETWEEN, CF_OPERATOR_NOT_CONTAINS, CF_OPERATOR_NOT_EQUAL }

public enum _CfTimePeriod { CF_TIME_PERIOD_NONE, CF_TIME_PERIOD_LAST7DAYS, CF_TIME_PERIOD_LASTMONTH, CF_TIME_PERIOD_LASTWEEK, CF_TIME_PERIOD_NEXTMONTH, CF_TIME_PERIOD_NEXTWEEK, CF_TIME_PERIOD_THISMONTH, CF_TIME_PERIOD_THISWEEK, CF_TIME_PERIOD_TODAY, CF_TIME_PERIOD_TOMORROW, CF_TIME_PERIOD_YESTERDAY }

public enum __BORDERSTYLE { BSW_THIN }

/// <summary>
/// A cell's borders: the diagonal and outline flags and "no border at all" at +0 to +12, then a
/// style and colour pair for each edge from +16 (left, right, top, bottom, diagonal, horizontal,
/// vertical), then the range edges.
/// </summary>
public struct MyBorder
{
    public int diagonalDown;
    public int diagonalUp;
    public int outline;
    public int allNone;
    public int leftStyle;
    public int leftColor;
    public int rightStyle;
    public int rightColor;
    public int topStyle;
    public int topColor;
    public int bottomStyle;
    public int bottomColor;
    public int diagonalStyle;
    public int diagonalColor;
    public int horizontalStyle;
    public int horizontalColor;
    public int verticalStyle;
    public int verticalColor;
    public int rangeLeft;
    public int rangeTop;
    public int rangeRight;
    public int rangeBottom;
}

namespace XlsxWindows
{
    /// <summary>
    /// One workbook being rasterized: the document, its sheets and tables, the options, and the
    /// page that the current worksheet's drawing is clipped to.
    /// </summary>
    internal class Xlsx
    {
        public SpreadsheetDocument XlsxDoc;
        public MyWorksheet[] mySheets;
        public TableInfo[] tablesInfo;
        public XlsxOptions Options = new XlsxOptions();
        public System.Globalization.CultureInfo culture = System.Globalization.CultureInfo.InvariantCulture;
        public int showHiddenSheets;
        public int nCurrWorksheet;
        public double xPageLeft;
        public double xPageRight;
        public double yPageTop;
        public double yPageBottom;
        public Dictionary<string, string> sheetNames;
        public Stream sourceStream;
        public FormulaEvaluator formulaEvaluator;
        public int totalPageCount;
        public int dxfCount;
        public int pDxfs;
        public int utilEngine;
    }

    /// <summary>
    /// The workbook's formula evaluator, handed in by the filter and only kept here.
    /// </summary>
    internal class FormulaEvaluator { }

    internal class EmbeddedObject
    {
        public string rId;
        public uint colFrom;
        public uint colTo;
        public uint rwFrom;
        public uint rwTo;
        public uint colFromOffset;
        public uint colToOffset;
        public uint rwFromOffset;
        public uint rwToOffset;
    }

    /// <summary>
    /// The load options as the host passes them: page size and margins in inches.
    /// </summary>
    internal struct _XLSXOPTIONS
    {
        public double dPageWidth;
        public double dPageHeight;
        public double dLeftMargin;
        public double dTopMargin;
        public double dRightMargin;
        public double dBottomMargin;
        public int bUseMargins;
        public uint uFlags;
        public uint uPageNumber;
        public uint uXResolution;
        public uint uYResolution;
        public int uSizeMode;
    }

    /// <summary>
    /// What the filter hands the module: its filter data, the total page count and the utility
    /// engine.
    /// </summary>
    internal struct MYDATA
    {
        public long pFilterData;
        public uint nTotalPageCount;
        public long _UtilEngine;
    }

    /// <summary>
    /// The filter data: GCHandles (as made by GetObjectPointer) of the managed objects of the
    /// workbook, and the differential formats.
    /// </summary>
    internal struct _FILTERDATA
    {
        public long pmySheets;
        public long _sheetNames;
        public long _sourceStream;
        public long _formulaEvaluator;
        public long _XlsxDoc;
        public uint nCountDxfs;
        public long pDxfs;
    }

    internal unsafe struct _METADATA
    {
        public fixed char pszTitle[128];
        public fixed char pszSubject[128];
        public fixed char pszAuthor[128];
        public fixed char pszKeywords[128];
        public fixed char pszRevision[128];
        public fixed char pszLastSavedBy[128];
        public fixed char pszCreateTime[128];
        public fixed char pszModifyTime[128];
    }

    internal struct _MyBrush
    {
        public uint lbStyle;
        public uint lbColor;
        public int lbHatch;
        public uint bkColor;
        public int ColorTidIn;
        public uint Color1uint;
        public uint Color2uint;
        public int Trans;
    }

    internal struct _MYSHAPE
    {
        public double XDb;
        public double YDb;
        public double WidthDb;
        public double HeightDb;
        public float RotationSng;
        public int FlipHor;
        public int FlipVert;
    }

    internal struct _CLIPRECTD
    {
        public double LeftDb;
        public double TopDb;
        public double RightDb;
        public double BottomDb;
    }
}

namespace CrtImplementationDetails
{
    /// <summary>
    /// Stands for this module, for its module handle.
    /// </summary>
    internal static class ThisModule { }
}
