using System;
using System.Collections.Generic;
namespace ChartsWindows
{
    /// <summary>
    /// Parameter block for drawing a bar chart. Its fields match the line-chart block, but several
    /// names differ (catGape, bShowLables), so shared code cannot copy them across by name.
    /// </summary>
    unsafe class BARCHART_PARAMETERS
    {
        public String chartTitle;                   // chart's title
        public String seriesTitle;                  // series' title
        public int bShowTitle;                      // flag if the title is visible
        public int bDateAxis;                       // the charts x-axis contains categories of datetime
        public double catGape;                      // the gap between two categories
        public int overLap;                         // the amount of overlapping of the bars of one category
        /// <summary>
        /// Array of nBrCount brush pointers, and the count is its only length.
        /// </summary>
        public tagLOGBRUSH** colBrushs;             // an additional coloring of the bars coomes from the DOCX
        public int nBrCount;                        // the amount of coloring from the DOCX
        /// <summary>
        /// The legend lists are parallel and must stay the same shape.
        /// </summary>
        public List<List<String>> legendNames;      // the names of the legend entries
        public List<List<int>> legendIndecies;      // the indecies of the legend entries
        public List<List<double>> legendValues;     // the values of the legend entries
        public List<String> seriesNames;            // the names of the series
        public int bShowLables;                     // the flag if the labels are visible at all
        public String valuesFormating;              // formatting information for the values axis
        public String categoriesFormatting;         // formatting information for the categories axis
        public String barGrouping;                  // "standard", "stacked" or "percentStacked"
        public L_RECTD* pChartRect;                 // the rectangle of the chart
        public _VALUESPROPERTIES* pValuesProps;     // properties of the values
        public _VALUESPROPERTIES* pValueAxisProps;  // properties of the values axis
        public _VALUESPROPERTIES* pCatsProps;       // properties of the categories
        public _VALUESPROPERTIES* pCatAxisProps;    // properties of the categories axis
        public _VALUESPROPERTIES* pLegendProps;     // properties of the legend
        public _VALUESPROPERTIES* pChartAreaProps;  // properties of the chart area
        public _VALUESPROPERTIES* pTitleProps;      // properties of the title
        /// <summary>
        /// Check this before reading pTitleProps.
        /// </summary>
        public int titelPropsExist;                 // flag if the title-properties exists
        public int seriesCount;
    }
}
