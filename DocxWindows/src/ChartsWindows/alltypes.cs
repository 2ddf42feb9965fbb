/*
 * Declares fixed-size value types and the parameter and context classes that chart-building code
 * fills in and passes around. Each struct reserves a set number of bytes through StructLayout,
 * while the two parameter classes carry managed lists and strings next to raw pointers to property
 * blocks, an axis array and brush tables. ChartStructure holds the rendering context of scale,
 * DPI, culture, theme fonts and an engine pointer.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Runtime.InteropServices;
using System.Runtime.InteropServices.ComTypes;
using DocumentFormat.OpenXml;
using DocumentFormat.OpenXml.Packaging;
using LTutil;
using ltdocx;
using ltdrw;

#pragma warning disable 1591



namespace ChartsWindows
{
  /// <summary>
  /// Size in StructLayout sets the struct's byte size, so the lone private field covers only its
  /// first eight bytes; the rest can be reached only through pointers or unmanaged code, and
  /// changing Size changes every copy, array stride and pointer offset that relies on it.
  /// </summary>
  [StructLayout(LayoutKind.Sequential, Size = 48)]
  internal struct NumValues
  {
    private long _storage;
  }

  [StructLayout(LayoutKind.Sequential, Size = 944)]
  internal struct _BARCHART
  {
    private long _storage;
  }

  [StructLayout(LayoutKind.Sequential, Size = 40)]
  internal struct _MARKER
  {
    private long _storage;
  }

  [StructLayout(LayoutKind.Sequential, Size = 152)]
  internal struct _PLOTAREA
  {
    private long _storage;
  }

  [StructLayout(LayoutKind.Sequential, Size = 80)]
  internal struct _BARCHART_CATEGORYAX
  {
    private long _storage;
  }

  [StructLayout(LayoutKind.Sequential, Size = 16)]
  internal struct _BARCHART_CATLEVEL
  {
    private long _storage;
  }

  /// <summary>
  /// Its backing field is an int rather than a long, which keeps the alignment at four bytes to
  /// match the 36-byte size.
  /// </summary>
  [StructLayout(LayoutKind.Sequential, Size = 36)]
  internal struct _BARCHART_COLUMN
  {
    private int _storage;
  }

  [StructLayout(LayoutKind.Sequential, Size = 368)]
  internal struct _SCATTERSERIES
  {
    private long _storage;
  }

  [StructLayout(LayoutKind.Sequential, Size = 288)]
  internal struct _SCATTERCHART
  {
    private long _storage;
  }

  [StructLayout(LayoutKind.Sequential, Size = 1000)]
  internal struct _LINECHART
  {
    private long _storage;
  }

  // Structs needed for LINE and LINE_NumberOfCAT Charts:
  //
  internal class LINECHART_PARAMETERS
  {
    public string seriesTitle;
    public List<List<string>> legendNames;
    public List<List<int>> legendIndecies;
    public List<List<double>> legendValues;
    public List<string> seriesNames;
    public int bShowLabels;
    public string valuesFormating;
    public string categoriesFormatting;
    public string barGrouping;
    /// <summary>
    /// These pointer fields are not tracked by the garbage collector, so the memory they point to
    /// must stay valid for as long as this object is in use.
    /// </summary>
    public unsafe L_RECTD* pChartRect;
    public unsafe _VALUESPROPERTIES* pValuesProps;
    public unsafe _VALUESPROPERTIES* pValueAxisProps;
    public unsafe _VALUESPROPERTIES* pCatsProps;
    public unsafe _VALUESPROPERTIES* pCatAxisProps;
    public unsafe _VALUESPROPERTIES* pLegendProps;
    public unsafe _VALUESPROPERTIES* pChartAreaProps;
    public unsafe _VALUESPROPERTIES* pTitleProps;
    public unsafe _VALUESPROPERTIES* pConnectionLineProps;
    public int titelPropsExist;
    public int bShowDataLabels;
    public int seriesCount;
    public unsafe Axis* pAxes;
    public string chartTitle;
    public double catGap;
    public int overLap;
    /// <summary>
    /// Holds a pointer to pointers of brushes next to nBrCount; nothing in this class ties the two
    /// together, so the code that fills them must keep them consistent.
    /// </summary>
    public unsafe tagLOGBRUSH** colBrushs;
    public int nBrCount;
    public int bDateAxis;
    public double xMin;
    public double xMax;
    public double yMin;
    public double yMax;
    public int newDateAxis;
    public int bShowTitle;
  }

  // Structs needed for BAR_NumberOfCAT Charts:
  //
  internal class BARCHART_PARAMETERS
  {
    /// <summary>
    /// Shares most fields with the line chart parameters but has no axis pointer, connection line
    /// properties or axis range values.
    /// </summary>
    public string chartTitle;
    public string seriesTitle;
    public int bShowTitle;
    public int bDateAxis;
    public double catGape;
    public int overLap;
    public unsafe tagLOGBRUSH** colBrushs;
    public int nBrCount;
    public List<List<string>> legendNames;
    public List<List<int>> legendIndecies;
    public List<List<double>> legendValues;
    public List<string> seriesNames;
    public int bShowLables;
    public string valuesFormating;
    public string categoriesFormatting;
    public string barGrouping;
    public unsafe L_RECTD* pChartRect;
    public unsafe _VALUESPROPERTIES* pValuesProps;
    public unsafe _VALUESPROPERTIES* pValueAxisProps;
    public unsafe _VALUESPROPERTIES* pCatsProps;
    public unsafe _VALUESPROPERTIES* pCatAxisProps;
    public unsafe _VALUESPROPERTIES* pLegendProps;
    public unsafe _VALUESPROPERTIES* pChartAreaProps;
    public unsafe _VALUESPROPERTIES* pTitleProps;
    public int titelPropsExist;
    public int seriesCount;
  }

  /// <summary>
  /// Carries the per-document rendering context: the scale, the page DPI, the culture for
  /// formatting, and the theme element with its major and minor font names.
  /// </summary>
  internal class ChartStructure
  {
    public double dScale;
    public UInt32 pageDPI;
    public CultureInfo culture;
    public DocumentFormat.OpenXml.Drawing.Theme ThemeElement;
    public string themeMajorFont;
    public string themeMinorFont;

    /// <summary>
    /// A raw pointer kept in a managed class, so its lifetime is managed outside this object.
    /// </summary>
    public unsafe Engine* engineDispatchUtil;

    public Int32 bIsXlsDoc;
  }
}

/// <summary>
/// Declared outside the ChartsWindows namespace, so it sits in the global namespace and is referred
/// to without a namespace prefix.
/// </summary>
[StructLayout(LayoutKind.Sequential, Size = 24)]
internal struct SetMetafileResolution
{
  private long _storage;
}

#pragma warning restore 1591
