using System;
using System.Collections.Generic; 
namespace ChartsWindows
{
    /// <summary>
    /// Parameter block for drawing a line chart. It holds raw pointers to unmanaged structures, so
    /// the class is unsafe and nothing here owns or frees that memory.
    /// </summary>
    internal unsafe class LINECHART_PARAMETERS
    {
        public String chartTitle;                   // chart's title
        public String seriesTitle;                  // series' title
        public int bShowTitle;                      // flag if the title is visible
        public int bDateAxis;                       // the charts x-axis contains categories of datetime
        public double catGap;                       // the gap between two categories
        public int overLap;                         // the amount of overlapping of the bars of one category
        /// <summary>
        /// Array of nBrCount brush pointers. Keep it and nBrCount in step, since the count is the
        /// only bound on indexing.
        /// </summary>
        public tagLOGBRUSH** colBrushs;             // an additional coloring of the lines coomes from the DOCX
        public int nBrCount;                        // the amount of coloring from the DOCX
        /// <summary>
        /// The three legend lists are parallel: the same outer and inner position should refer to
        /// one entry in names, indices and values.
        /// </summary>
        public List<List<String>> legendNames;      // the names of the legend entries
        public List<List<int>> legendIndecies;      // the indecies of the legend entries
        public List<List<double>> legendValues;     // the values of the legend entries
        public List<String> seriesNames;            // the names of the series
        public int bShowLabels;                     // the flag if the labels are visible at all
        public String valuesFormating;              // formatting information for the values axis
        public String categoriesFormatting;         // formatting information for the categories axis
        /// <summary>
        /// Compared as text, so the value must match one of these literal spellings.
        /// </summary>
        public String barGrouping;                  // "standard", "stacked" or "percentStacked"
        public L_RECTD* pChartRect;                 // the rectangle of the chart
        public _VALUESPROPERTIES* pValuesProps;     // properties of the values
        public _VALUESPROPERTIES* pValueAxisProps;  // properties of the values axis
        public _VALUESPROPERTIES* pCatsProps;       // properties of the categories
        public _VALUESPROPERTIES* pCatAxisProps;    // properties of the categories axis
        public _VALUESPROPERTIES* pLegendProps;     // properties of the legend
        public _VALUESPROPERTIES* pChartAreaProps;  // properties of the chart area
        public _VALUESPROPERTIES* pTitleProps;      // properties of the title
        public _VALUESPROPERTIES* pConnectionLineProps; // properties of the connection line
        /// <summary>
        /// Tells whether pTitleProps carries data; read it before using that pointer.
        /// </summary>
        public int titelPropsExist;                 // flag if the title-properties exists
        public int bShowDataLabels;                 // flag if the data-labels are visible at all
        public int seriesCount;
        /// <summary>
        /// Pointer to the first of a run of Axis values; the length is not stored here.
        /// </summary>
        public Axis* pAxes;                // an array of axes
        /// <summary>
        /// The data bounds are kept as plain doubles, with no rule here that the minimum stays
        /// below the maximum.
        /// </summary>
        public double xMin;
        public double xMax;
        public double yMin;
        public double yMax;
        public int newDateAxis; 
    }
}
