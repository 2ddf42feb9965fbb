/*
 * Helpers for a spreadsheet rasterizer that bridge managed Open XML objects and native structs.
 * The chart helpers read Open XML chart elements into native chart structs, delegating data-label
 * parsing to CovertDataLabelsFromXml. RasterChart picks one drawing routine per chart part. Other
 * helpers fill native buffers or option records: document metadata, page and margin sizes, and
 * border and alignment defaults. CXlsxConvert_Rasterize rebuilds an Xlsx instance's managed state
 * from GCHandle pointers stored in native filter data, and GetObjectPointer turns an object into
 * such a pointer. The remaining members wrap allocation, freeing, parsing and arithmetic used
 * elsewhere.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Runtime.InteropServices;
using ChartsWindows;
using DocumentFormat.OpenXml;
using DocumentFormat.OpenXml.Drawing.Charts;
using DocumentFormat.OpenXml.Packaging;
using XlsxWindows;
using static Module1;

namespace LeadtoolsClass1
{
    internal unsafe partial class Module1
    {
        /// <summary>
        /// Copies line-chart options from the element into the native struct. Returns the
        /// data-label count, DLBLS_NONE when there are no labels, or INVALIDARG for null input. The
        /// element is cast directly, so passing anything other than a LineChart throws
        /// InvalidCastException.
        /// </summary>
        internal static unsafe int LineChartOption(DocumentFormat.OpenXml.OpenXmlCompositeElement chartElement, _LineChart* lineChart, ChartsWindows.GeneralProperties generalProperties)
        {
            int dlblCount = (int)_DLBLS_COUNT.DLBLS_NONE;

            if (chartElement == null || generalProperties == null)
                return (int)LTRASTERIZER_ERRORS.LTRASTERERR_INVALIDARG;

            DocumentFormat.OpenXml.Drawing.Charts.LineChart lineChartElem = (DocumentFormat.OpenXml.Drawing.Charts.LineChart)chartElement;

            // varyColors defaults to true and is only overwritten by an explicit value; showMarker
            // and smooth below keep whatever the caller left in the struct when absent.
            lineChart->varyColors = (int)VARY_COLORS.VaryColors_True;

            if (lineChartElem.VaryColors != null && lineChartElem.VaryColors.Val != null && lineChartElem.VaryColors.Val.HasValue == true)
            {
                lineChart->varyColors = lineChartElem.VaryColors.Val == true ? (int)VARY_COLORS.VaryColors_True : (int)VARY_COLORS.VaryColors_False;
            }

            var showMarker = lineChartElem.GetFirstChild<ShowMarker>();

            if (showMarker != null && showMarker.Val != null && showMarker.Val.HasValue == true)
            {
                lineChart->showMarker = showMarker.Val == true ? (int)SHOW_MARKER.ShowMarker_True : (int)SHOW_MARKER.ShowMarker_False;
            }

            var smooth = lineChartElem.GetFirstChild<Smooth>();

            if (smooth != null && smooth.Val != null && smooth.Val.HasValue == true)
            {
                lineChart->smooth = smooth.Val == true ? (int)SMOOTH.Smooth_True : (int)SMOOTH.Smooth_False;
            }

            var dataLables = lineChartElem.GetFirstChild<DataLabels>();

            // dLbls_INIT marks the embedded _dLbls as filled, so readers of the struct can tell
            // parsed labels from an untouched block.
            if (dataLables != null)
            {
                lineChart->dLbls_INIT = (int)DLBLS_ELEMENT_INIT.DLBLS_INIT_VALUE_TRUE;
                dlblCount = CovertDataLabelsFromXml(dataLables, &lineChart->_dLbls, generalProperties);
            }

            return dlblCount;
        }

        /// <summary>
        /// Unlike the other option readers, this one never casts the element and does not default
        /// varyColors, so any element with these children works and an absent VaryColors leaves the
        /// field as the caller set it.
        /// </summary>
        internal static unsafe int PieChartOption(DocumentFormat.OpenXml.OpenXmlCompositeElement chartElement, _PieChart* pieChart, ChartsWindows.GeneralProperties generalProperties)
        {
            // Holds true and is only compared against HasValue; it never changes.
            bool ret = true;
            int dlblCount = (int)_DLBLS_COUNT.DLBLS_NONE;

            if (chartElement == null || generalProperties == null)
                return (int)LTRASTERIZER_ERRORS.LTRASTERERR_INVALIDARG;

            var varyColors = chartElement.GetFirstChild<VaryColors>();

            if (varyColors != null && varyColors.Val != null && varyColors.Val.HasValue == ret)
            {
                pieChart->varyColors = (int)(varyColors.Val.Value ? VARY_COLORS.VaryColors_True : VARY_COLORS.VaryColors_False);
            }

            var dataLabels = chartElement.GetFirstChild<DataLabels>();

            if (dataLabels != null)
            {
                pieChart->dLbls_INIT = (int)DLBLS_ELEMENT_INIT.DLBLS_INIT_VALUE_TRUE;
                dlblCount = CovertDataLabelsFromXml(dataLabels, &pieChart->_dLbls, generalProperties);
            }

            var firstSliceAngle = chartElement.GetFirstChild<FirstSliceAngle>();

            if (firstSliceAngle != null && firstSliceAngle.Val != null && firstSliceAngle.Val.HasValue == ret)
            {
                // The angle is copied unchanged, with no clamping or range check.
                pieChart->firstSliceAngle = firstSliceAngle.Val.Value;
            }

            return dlblCount;
        }

        /// <summary>
        /// Same pattern as LineChartOption, plus radarStyle. A style text other than filled, marker
        /// or standard leaves radarStyle untouched.
        /// </summary>
        internal static unsafe int RadarChartOption(DocumentFormat.OpenXml.OpenXmlCompositeElement chartElement, _RadarChart* radarChart, ChartsWindows.GeneralProperties generalProperties)
        {
            int dlblCount = (int)_DLBLS_COUNT.DLBLS_NONE;

            if (chartElement == null || generalProperties == null)
                return (int)LTRASTERIZER_ERRORS.LTRASTERERR_INVALIDARG;

            DocumentFormat.OpenXml.Drawing.Charts.RadarChart radarChartElem = (DocumentFormat.OpenXml.Drawing.Charts.RadarChart)chartElement;

            if (radarChartElem.RadarStyle != null && radarChartElem.RadarStyle.Val != null && radarChartElem.RadarStyle.Val.HasValue == true && radarChartElem.RadarStyle.Val.InnerText != null)
            {
                if (radarChartElem.RadarStyle.Val.InnerText == "filled")
                {
                    radarChart->radarStyle = (int)RADAR_STYLE.RadarStyle_filled;
                }
                else if (radarChartElem.RadarStyle.Val.InnerText == "marker")
                {
                    radarChart->radarStyle = (int)RADAR_STYLE.RadarStyle_marker;
                }
                else if (radarChartElem.RadarStyle.Val.InnerText == "standard")
                {
                    radarChart->radarStyle = (int)RADAR_STYLE.RadarStyle_standard;
                }
            }

            radarChart->varyColors = (int)VARY_COLORS.VaryColors_True;

            if (radarChartElem.VaryColors != null && radarChartElem.VaryColors.Val != null && radarChartElem.VaryColors.Val.HasValue == true)
            {
                radarChart->varyColors = radarChartElem.VaryColors.Val == true ? (int)VARY_COLORS.VaryColors_True : (int)VARY_COLORS.VaryColors_False;
            }

            var dataLabels = radarChartElem.GetFirstChild<DataLabels>();

            if (dataLabels != null)
            {
                radarChart->dLbls_INIT = (int)DLBLS_ELEMENT_INIT.DLBLS_INIT_VALUE_TRUE;
                dlblCount = CovertDataLabelsFromXml(dataLabels, &radarChart->_dLbls, generalProperties);
            }

            return dlblCount;
        }

        internal static unsafe int ScatterChartOption(DocumentFormat.OpenXml.OpenXmlCompositeElement chartElement, _ScatterChart* scatterChart, ChartsWindows.GeneralProperties generalProperties)
        {
            int dlblCount = (int)_DLBLS_COUNT.DLBLS_NONE;

            if (chartElement == null || generalProperties == null)
                return (int)LTRASTERIZER_ERRORS.LTRASTERERR_INVALIDARG;

            // Direct cast, so a non-scatter element throws here rather than returning INVALIDARG.
            ScatterChart scatterChartElem = (ScatterChart)chartElement;

            // Only the six listed style strings are mapped; any other text leaves scatterStyle at
            // its previous value.
            if (scatterChartElem.ScatterStyle != null && scatterChartElem.ScatterStyle.Val != null && scatterChartElem.ScatterStyle.Val.HasValue == true && scatterChartElem.ScatterStyle.Val.InnerText != null)
            {
                if (scatterChartElem.ScatterStyle.Val.InnerText == "none")
                {
                    scatterChart->scatterStyle = (int)SCATTER_STYLE.ScatterStyle_None;
                }
                else if (scatterChartElem.ScatterStyle.Val.InnerText == "line")
                {
                    scatterChart->scatterStyle = (int)SCATTER_STYLE.ScatterStyle_Line;
                }
                else if (scatterChartElem.ScatterStyle.Val.InnerText == "lineMarker")
                {
                    scatterChart->scatterStyle = (int)SCATTER_STYLE.ScatterStyle_LineMarker;
                }
                else if (scatterChartElem.ScatterStyle.Val.InnerText == "marker")
                {
                    scatterChart->scatterStyle = (int)SCATTER_STYLE.ScatterStyle_Marker;
                }
                else if (scatterChartElem.ScatterStyle.Val.InnerText == "smooth")
                {
                    scatterChart->scatterStyle = (int)SCATTER_STYLE.ScatterStyle_Smooth;
                }
                else if (scatterChartElem.ScatterStyle.Val.InnerText == "smoothMarker")
                {
                    scatterChart->scatterStyle = (int)SCATTER_STYLE.ScatterStyle_SmoothMarker;
                }
            }

            scatterChart->varyColors = (int)VARY_COLORS.VaryColors_True;

            if (scatterChartElem.VaryColors != null && scatterChartElem.VaryColors.Val != null && scatterChartElem.VaryColors.Val.HasValue == true)
            {
                scatterChart->varyColors = scatterChartElem.VaryColors.Val == true ? (int)VARY_COLORS.VaryColors_True : (int)VARY_COLORS.VaryColors_False;
            }

            var dataLabels = scatterChartElem.GetFirstChild<DataLabels>();

            if (dataLabels != null)
            {
                scatterChart->dLbls_INIT = (int)DLBLS_ELEMENT_INIT.DLBLS_INIT_VALUE_TRUE;
                dlblCount = CovertDataLabelsFromXml(dataLabels, &scatterChart->_dLbls, generalProperties);
            }

            return dlblCount;
        }

        /// <summary>
        /// Maps a chart's grouping text to _SeriesGrouping. Line and area charts (2D and 3D) read
        /// the Grouping child, while bar and column read BarGrouping; every other chart type, and a
        /// null element, yields Grouping_Default.
        /// </summary>
        internal static _SeriesGrouping GetChartGroupingType(DocumentFormat.OpenXml.OpenXmlCompositeElement chartElement, _CHARTTYPE chartType)
        {
            if (chartElement == null)
                return _SeriesGrouping.Grouping_Default;

            string s = null;
            _SeriesGrouping chartGroupingType = _SeriesGrouping.Grouping_Default;

            switch (chartType)
            {
                case _CHARTTYPE.CHARTTYPE_LINE:
                case _CHARTTYPE.CHARTTYPE_LINE3D:
                    {
                        DocumentFormat.OpenXml.Drawing.Charts.Grouping grouping = chartElement.GetFirstChild<DocumentFormat.OpenXml.Drawing.Charts.Grouping>();

                        if (grouping != null && grouping.Val != null && grouping.Val.HasValue == true)
                        {
                            s = grouping.Val;
                        }
                    }
                    break;
                case _CHARTTYPE.CHARTTYPE_AREA:
                case _CHARTTYPE.CHARTTYPE_AREA3D:
                    {
                        DocumentFormat.OpenXml.Drawing.Charts.Grouping grouping = chartElement.GetFirstChild<DocumentFormat.OpenXml.Drawing.Charts.Grouping>();

                        if (grouping != null && grouping.Val != null && grouping.Val.HasValue == true)
                        {
                            s = grouping.Val;
                        }
                    }
                    break;
                case _CHARTTYPE.CHARTTYPE_BAR:
                    {
                        BarGrouping barGrouping = chartElement.GetFirstChild<BarGrouping>();

                        if (barGrouping != null && barGrouping.Val != null && barGrouping.Val.HasValue == true)
                        {
                            s = barGrouping.Val;
                        }
                    }
                    break;
                case _CHARTTYPE.CHARTTYPE_COLUMN:
                    {
                        BarGrouping barGrouping = chartElement.GetFirstChild<BarGrouping>();

                        if (barGrouping != null && barGrouping.Val != null && barGrouping.Val.HasValue == true)
                        {
                            s = barGrouping.Val;
                        }
                    }
                    break;
            }

            // Unrecognised or missing text falls through to Grouping_Default. For example, a
            // BarGrouping of "percentStacked" gives Grouping_PercentStacked.
            if (s != null)
            {
                if (s == "standard")
                {
                    chartGroupingType = _SeriesGrouping.Grouping_Standard;
                }
                else if (s == "clustered")
                {
                    chartGroupingType = _SeriesGrouping.Grouping_Clustered;
                }
                else if (s == "percentStacked")
                {
                    chartGroupingType = _SeriesGrouping.Grouping_PercentStacked;
                }
                else if (s == "stacked")
                {
                    chartGroupingType = _SeriesGrouping.Grouping_Stacked;
                }
            }

            return chartGroupingType;
        }

        /// <summary>
        /// Finds the first chart in the part's plot area and draws it. A Pie3DChart wins over
        /// everything else and goes to DrawPieChart; any of the other listed 2D or bar kinds goes
        /// through RasterPlotAreaAndAxes. Null input, a missing chart or plot area, or an unlisted
        /// chart kind all return SUCCESS without drawing.
        /// </summary>
        internal static unsafe int RasterChart(ChartsWindows.GeneralProperties generalProps, ltdrw.Engine* engineDispatch, DocumentFormat.OpenXml.Packaging.ChartPart chartpart, L_RECTD* chartRect, double scale)
        {
            int ret = (int)LTRASTERIZER_ERRORS.LTRASTERERR_SUCCESS;

            if (generalProps != null && chartpart != null && chartpart.ChartSpace != null)
            {
                DocumentFormat.OpenXml.Drawing.Charts.Chart chart = chartpart.ChartSpace.GetFirstChild<DocumentFormat.OpenXml.Drawing.Charts.Chart>();

                if (chart != null)
                {
                    DocumentFormat.OpenXml.Drawing.Charts.PlotArea plotArea = chart.GetFirstChild<DocumentFormat.OpenXml.Drawing.Charts.PlotArea>();

                    if (plotArea != null)
                    {
                        Pie3DChart pie3DChart = plotArea.GetFirstChild<Pie3DChart>();

                        PieChart pieChart = plotArea.GetFirstChild<PieChart>();
                        BarChart barChart = plotArea.GetFirstChild<BarChart>();
                        Bar3DChart bar3DChart = plotArea.GetFirstChild<Bar3DChart>();

                        LineChart lineChart = plotArea.GetFirstChild<LineChart>();
                        ScatterChart scatterChart = plotArea.GetFirstChild<ScatterChart>();
                        RadarChart radarChart = plotArea.GetFirstChild<RadarChart>();
                        AreaChart areaChart = plotArea.GetFirstChild<AreaChart>();

                        // The pie branch receives the scale argument and the plot-area branch does
                        // not.
                        if (pie3DChart != null)
                        {
                            ret = DrawPieChart(generalProps, engineDispatch, chartpart.ChartSpace, chartRect, scale);
                        }
                        else if ((scatterChart != null || radarChart != null || areaChart != null || lineChart != null || barChart != null || bar3DChart != null || pieChart != null))
                        {
                            ret = RasterPlotAreaAndAxes(chartpart.ChartSpace, generalProps, engineDispatch, chartRect);
                        }
                    }
                }
            }

            return ret;
        }

        /// <summary>
        /// Frees a chart Title: it is dropped from resource tracking, its contents are released by
        /// FreeTitle, and then the block itself is deleted with the given size. Null is ignored.
        /// </summary>
        internal static unsafe void __global_delete_array(int line, char* fileName, ChartsWindows.Title* p)
        {
            if (p != null)
            {
                L_ResourceRemove(RESOURCE_TYPE.RESOURCE_CHART, p, line, fileName);

                FreeTitle(p);

                delete(p, 328u);
            }
        }

        /// <summary>
        /// Same sequence as the Title overload, for ChartData blocks of the given size.
        /// </summary>
        internal static unsafe void __global_delete_array(int line, char* fileName, ChartsWindows.ChartData* p)
        {
            if (p != null)
            {
                L_ResourceRemove(RESOURCE_TYPE.RESOURCE_CHART, p, line, fileName);

                FreeChartData(p);

                delete(p, 48u);
            }
        }

        /// <summary>
        /// Turns a positive decimal into a fraction by adding the value to itself until the running
        /// sum is within 0.01 of a whole number. The count of additions is the denominator and the
        /// rounded sum is the numerator. For 0.25 the sums are 0.5, 0.75 and 1.0, giving 1/4; for
        /// 2.5 the sum 5.0 gives 5/2.
        /// </summary>
        internal static unsafe void SimplifyValAndCountFrac(double dValue, int* pnNumerator, int* pnDenominator)
        {
            double dFrac, buffer;
            int nCount;

            nCount = 1;
            buffer = dValue;

            // For negative input the cast truncates toward zero, so dFrac is not above 0.01 and
            // the loop is skipped; the value is then only rounded, over a denominator of 1.
            dFrac = dValue - (int)dValue;

            // A value already within 0.01 of an integer, or with a fraction of 0.99 or more, skips
            // the loop. For example, 2.995 gives (int)(3.495) = 3 over 1.
            if (dFrac > 0.01)
            {
                while (dFrac < 0.99)
                {
                    buffer = buffer + dValue;
                    dFrac = buffer - (int)buffer;
                    nCount++;
                    if (dFrac <= 0.01)
                        break;
                }
            }

            *pnNumerator = (int)(buffer + 0.5);
            *pnDenominator = nCount;
        }

        // Reserves room for 32-byte alignment plus the original block address, which is stored just before the aligned pointer
        internal static unsafe void* AllocateAligned(uint _Bytes)
        {
            // 35 is 31 bytes of worst-case alignment slack plus 4 bytes for the stored block
            // address.
            const uint HEADER_SIZE = 35u;
            const uint MAX_SIZE = 4294967295u;

            uint size = _Bytes + HEADER_SIZE;

            uint checkedSize;

            // If adding the header wraps around the 32-bit range, the sum is no longer larger than
            // _Bytes, so the request is clamped to MAX_SIZE instead.
            if (size > _Bytes)
            {
                checkedSize = size;
            }
            else
            {
                checkedSize = MAX_SIZE;
            }

            size = checkedSize;

            uint block = (uint)@new(size);

            if (block != 0u)
            {
                // Rounds block + 35 down to a multiple of 32, which leaves at least 4 bytes before
                // the result inside the block. For block 4096 this gives 4128, and the address is
                // stored at 4124.
                void* aligned = (void*)((block + HEADER_SIZE) & ~31u);

                *(int*)((byte*)aligned - 4) = (int)block;

                return aligned;
            }

            // A failed allocation reaches the runtime's invalid-parameter handler; the null return
            // follows only if that handler returns.
            _invalid_parameter_noinfo_noreturn();

            return null;
        }

        /// <summary>
        /// Returns the pixel size of the page a sheet is drawn on. With exactly FITTOPAGE or
        /// HEIGHTINCHESAUTO set, it uses the page size minus margins. Otherwise it uses the sheet's
        /// own extent, raised to at least 8.5 by 11 inches at the configured resolution.
        /// </summary>
        internal static unsafe void FitSheetAreaOnPageRect(XlsxWindows.Xlsx Xlsx, XlsxWindows.MyWorksheet MySheet, int* pnWidth, int* pnHeight)
        {
            int nWidth, nHeight;
            double dXResolution, dYResolution;

            XlsxOptions options = Xlsx.Options;

            // The switch compares the whole flag word, so a combination of flags matches no case
            // and takes the default branch.
            switch (options.uFlags)
            {
                case ((uint)RASTERIZEDOC_FLAGS.RDFLAGS_FITTOPAGE):
                case ((uint)RASTERIZEDOC_FLAGS.RDFLAGS_HEIGHTINCHESAUTO):
                    {
                        // Adding 0.5 before the int cast rounds to the nearest pixel for positive
                        // sizes.
                        nWidth = (int)(options.dPageWidth - (options.dRightMargin + options.dLeftMargin) + 0.5);
                        nHeight = (int)(options.dPageHeight - (options.dBottomMargin + options.dTopMargin) + 0.5);
                    }
                    break;
                default:
                    MyRectD rectD1 = MySheet.rcSheetSize;
                    // Extent is width minus x (and height minus y below), rounded to the nearest
                    // pixel.
                    nWidth = (int)((double)(rectD1.width - rectD1.x) + 0.5);

                    MyRectD rectD2 = MySheet.rcSheetSize;
                    nHeight = (int)((double)(rectD2.height - rectD2.y) + 0.5);

                    dXResolution = Xlsx.Options.uXResolution;

                    // At 96 dpi a sheet narrower than 816 pixels is widened to 816. A zero
                    // resolution makes this division infinite and skips the minimum.
                    if ((nWidth / dXResolution) < 8.5) /* Min width 8.5 inches */
                    {
                        nWidth = (int)(dXResolution * 8.5);
                    }

                    dYResolution = Xlsx.Options.uYResolution;

                    if ((nHeight / dYResolution) < 11) /* Min height 11 inches */
                    {
                        // At 96 dpi the minimum height is 1056 pixels.
                        nHeight = (int)(dYResolution * 11);
                    }
                    break;
            }

            *pnWidth = nWidth;
            *pnHeight = nHeight;
        }

        internal static double AbsoluteValue(double val)
        {
            double returnVal;

            if (val < 0)
            {
                returnVal = val * -1;
            }
            else
            {
                returnVal = val;
            }

            return returnVal;
        }

        /// <summary>
        /// Returns 1 when the value's magnitude has no fractional part, for example 3.0 or -4.0,
        /// and 0 for values such as 2.5. NaN gives 0 because it never equals itself; infinity gives
        /// 1 because Floor of infinity is infinity.
        /// </summary>
        internal static int isInteger(double value)
        {
            return ((AbsoluteValue(value) == Math.Floor(AbsoluteValue(value))) ? 1 : 0);
        }

        /// <summary>
        /// Allocates a normal GCHandle, which keeps the object reachable until the handle is freed
        /// with GCHandle.Free. The returned pointer is the handle's value, not the object's
        /// address, so it must be turned back with GCHandle.FromIntPtr.
        /// </summary>
        internal static unsafe void* GetObjectPointer(object @object)
        {
            IntPtr handlePointer = GCHandle.ToIntPtr(GCHandle.Alloc(@object));

            return handlePointer.ToPointer();
        }

        /// <summary>
        /// Rebuilds an Xlsx instance's state from native filter data. The stored handle values are
        /// turned back into the sheet array, sheet-name map, source stream, formula evaluator and
        /// SpreadsheetDocument. Returns INVALIDARG when there is no filter data, FAILURE on any
        /// exception (for example a handle whose target has the wrong type), and SUCCESS otherwise.
        /// </summary>
        internal static unsafe int CXlsxConvert_Rasterize(XlsxWindows.Xlsx xlsx, XlsxWindows._XLSXOPTIONS* pLoadOptions, XlsxWindows.MYDATA* pfltData)
        {
            if (pfltData != null && pfltData->pFilterData != 0)
            {
                try
                {
                    const int TRUE_VAL = 1;

                    XlsxWindows._FILTERDATA* _pfltData = (XlsxWindows._FILTERDATA*)pfltData->pFilterData;

                    GCHandle mySheetsHandle = GCHandle.FromIntPtr(new IntPtr(_pfltData->pmySheets));

                    xlsx.mySheets = (MyWorksheet[])mySheetsHandle.Target;

                    GCHandle sheetNamesHandle = GCHandle.FromIntPtr(new IntPtr(_pfltData->_sheetNames));

                    xlsx.sheetNames = (Dictionary<string, string>)sheetNamesHandle.Target;

                    GCHandle sourceStreamHandle = GCHandle.FromIntPtr(new IntPtr(_pfltData->_sourceStream));

                    xlsx.sourceStream = (Stream)sourceStreamHandle.Target;

                    GCHandle formulaEvaluatorHandle = GCHandle.FromIntPtr(new IntPtr(_pfltData->_formulaEvaluator));

                    xlsx.formulaEvaluator = (FormulaEvaluator)formulaEvaluatorHandle.Target;

                    GCHandle XlsxDocHandle = GCHandle.FromIntPtr(new IntPtr(_pfltData->_XlsxDoc));

                    xlsx.XlsxDoc = (SpreadsheetDocument)XlsxDocHandle.Target;

                    xlsx.totalPageCount = (int)(pfltData->nTotalPageCount);

                    int nStartPageNum = (int)pfltData->nTotalPageCount;

                    // The requested page is clamped to the total page count, and the clamped value
                    // is written back into the caller's options. For example, page 9 of 5 becomes
                    // 5.
                    if (pLoadOptions->uPageNumber > (uint)nStartPageNum)
                    {
                        pLoadOptions->uPageNumber = (uint)(nStartPageNum);
                    }

                    // Subtracting 1 turns the result of SheetIndexById into the index stored in
                    // nCurrWorksheet, so page 1 maps to index 0 when SheetIndexById returns 1.
                    xlsx.nCurrWorksheet = (int)SheetIndexById(xlsx, pLoadOptions->uPageNumber) - TRUE_VAL;

                    xlsx.dxfCount = (int)_pfltData->nCountDxfs;
                    xlsx.pDxfs = (int)_pfltData->pDxfs;

                    xlsx.utilEngine = (int)pfltData->_UtilEngine;
                }
                catch (Exception)
                {
                    return (int)LTRASTERIZER_ERRORS.LTRASTERERR_FAILURE;
                }

                return (int)LTRASTERIZER_ERRORS.LTRASTERERR_SUCCESS;
            }

            return (int)LTRASTERIZER_ERRORS.LTRASTERERR_INVALIDARG;
        }

        /// <summary>
        /// Opens the package read-only and copies its core properties into fixed 128-character
        /// fields of the native metadata record. Any property that is null or unset leaves its
        /// field untouched. Returns BADFILE if the stream cannot be opened as a spreadsheet, and
        /// SUCCESS otherwise.
        /// </summary>
        internal static unsafe int FetchMetadata(XlsxWindows._METADATA* pMetadata, Stream fileStream)
        {
            const int XLSX_MD_COUNT_MAX = 128;
            // Holds true and is compared with HasValue, so only dates that are present are
            // written.
            bool valueIsSet = true;
            int termLen;

            SpreadsheetDocument doc = null;

            try
            {
                doc = SpreadsheetDocument.Open(fileStream, false);
            }
            catch (Exception)
            {
                return (int)LTRASTERIZER_ERRORS.LTRASTERERR_BADFILE;
            }

            if (null == doc)
            {
                return (int)LTRASTERIZER_ERRORS.LTRASTERERR_BADFILE;
            }

            System.IO.Packaging.PackageProperties pkgProperty = doc.PackageProperties;

            if (null != pkgProperty)
            {
                if (null != pkgProperty.Title)
                {
                    // Set the length to be min value between the metadata length with its terminator and 128 (XLSX_MD_COUNT_MAX), never want to be bigger than 128 because of array index
                    termLen = pkgProperty.Title.Length < XLSX_MD_COUNT_MAX ? pkgProperty.Title.Length + 1 : XLSX_MD_COUNT_MAX;

                    // For example, a 5-character title copies 6 characters including the
                    // terminator, while a 200-character title is cut to 128.
                    StrCpy(&pMetadata->pszTitle[0], termLen, pkgProperty.Title);
                }

                if (null != pkgProperty.Subject)
                {
                    // Set the length to be min value between the metadata length with its terminator and 128 (XLSX_MD_COUNT_MAX), never want to be bigger than 128 because of array index
                    termLen = pkgProperty.Subject.Length < XLSX_MD_COUNT_MAX ? pkgProperty.Subject.Length + 1 : XLSX_MD_COUNT_MAX;

                    StrCpy(&pMetadata->pszSubject[0], termLen, pkgProperty.Subject);
                }

                if (null != pkgProperty.Creator)
                {
                    // Set the length to be min value between the metadata length with its terminator and 128 (XLSX_MD_COUNT_MAX), never want to be bigger than 128 because of array index
                    termLen = pkgProperty.Creator.Length < XLSX_MD_COUNT_MAX ? pkgProperty.Creator.Length + 1 : XLSX_MD_COUNT_MAX;

                    StrCpy(&pMetadata->pszAuthor[0], termLen, pkgProperty.Creator);
                }

                if (null != pkgProperty.Keywords)
                {
                    // Set the length to be min value between the metadata length with its terminator and 128 (XLSX_MD_COUNT_MAX), never want to be bigger than 128 because of array index
                    termLen = pkgProperty.Keywords.Length < XLSX_MD_COUNT_MAX ? pkgProperty.Keywords.Length + 1 : XLSX_MD_COUNT_MAX;

                    StrCpy(&pMetadata->pszKeywords[0], termLen, pkgProperty.Keywords);
                }

                if (null != pkgProperty.Revision)
                {
                    // Set the length to be min value between the metadata length with its terminator and 128 (XLSX_MD_COUNT_MAX), never want to be bigger than 128 because of array index
                    termLen = pkgProperty.Revision.Length < XLSX_MD_COUNT_MAX ? pkgProperty.Revision.Length + 1 : XLSX_MD_COUNT_MAX;

                    StrCpy(&pMetadata->pszRevision[0], termLen, pkgProperty.Revision);
                }

                if (null != pkgProperty.LastModifiedBy)
                {
                    // Set the length to be min value between the metadata length with its terminator and 128 (XLSX_MD_COUNT_MAX), never want to be bigger than 128 because of array index
                    termLen = pkgProperty.LastModifiedBy.Length < XLSX_MD_COUNT_MAX ? pkgProperty.LastModifiedBy.Length + 1 : XLSX_MD_COUNT_MAX;

                    StrCpy(&pMetadata->pszLastSavedBy[0], termLen, pkgProperty.LastModifiedBy);
                }

                if (valueIsSet == pkgProperty.Created.HasValue)
                {
                    // Dates are converted to local time and formatted with the current culture's
                    // default pattern, so the text differs between machines.
                    DateTime dateTime = ((DateTime)pkgProperty.Created).ToLocalTime();

                    string dateString = dateTime.ToString();

                    // Set the length to be min value between the string length with its terminator and 128 (XLSX_MD_COUNT_MAX), never want to be bigger than 128 because of array index
                    termLen = dateString.Length < XLSX_MD_COUNT_MAX ? dateString.Length + 1 : XLSX_MD_COUNT_MAX;

                    StrCpy(&pMetadata->pszCreateTime[0], termLen, dateString);
                }

                if (valueIsSet == pkgProperty.Modified.HasValue)
                {
                    DateTime dateTime = ((DateTime)pkgProperty.Modified).ToLocalTime();

                    string dateString = dateTime.ToString();

                    // Set the length to be min value between the string length with its terminator and 128 (XLSX_MD_COUNT_MAX), never want to be bigger than 128 because of array index
                    termLen = dateString.Length < XLSX_MD_COUNT_MAX ? dateString.Length + 1 : XLSX_MD_COUNT_MAX;

                    StrCpy(&pMetadata->pszModifyTime[0], termLen, dateString);
                }
            }

            // The document is closed only on this path; the early BADFILE returns leave doc either
            // unopened or null.
            doc.Close();

            return (int)LTRASTERIZER_ERRORS.LTRASTERERR_SUCCESS;
        }

        /// <summary>
        /// Drops a Dxf block from resource tracking and hands it to FreeDxf. Unlike the chart
        /// overloads, this one calls no delete itself. Null is ignored.
        /// </summary>
        internal static unsafe void __global_delete_array(int line, char* fileName, XlsxWindows.Dxf* p)
        {
            if (p != null)
            {
                L_ResourceRemove(RESOURCE_TYPE.RESOURCE_DXF, p, line, fileName);

                FreeDxf(p, 3u);
            }
        }

        /// <summary>
        /// Passes straight through to _time64, which returns the current time as a 64-bit count and
        /// also stores it through _Time when that pointer is not null.
        /// </summary>
        internal static unsafe long GetTime64(long* _Time)
        {
            return _time64(_Time);
        }

        /// <summary>
        /// Resets every edge, including diagonal and the inner vertical and horizontal lines, to a
        /// thin black border and zeroes the range bounds. Returns the same pointer so the call can
        /// be used inline.
        /// </summary>
        internal static unsafe MyBorder* InitializeBorderStyles(MyBorder* pBorderStyle)
        {
            const int BLACK = -16777216;
            pBorderStyle->rightStyle = (int)__BORDERSTYLE.BSW_THIN;
            pBorderStyle->rightColor = BLACK;

            pBorderStyle->leftStyle = (int)__BORDERSTYLE.BSW_THIN;
            pBorderStyle->leftColor = BLACK;

            pBorderStyle->topStyle = (int)__BORDERSTYLE.BSW_THIN;
            pBorderStyle->topColor = BLACK;

            pBorderStyle->bottomStyle = (int)__BORDERSTYLE.BSW_THIN;
            pBorderStyle->bottomColor = BLACK;

            pBorderStyle->diagonalStyle = (int)__BORDERSTYLE.BSW_THIN;
            pBorderStyle->diagonalColor = BLACK;

            pBorderStyle->verticalStyle = (int)__BORDERSTYLE.BSW_THIN;
            pBorderStyle->verticalColor = BLACK;

            pBorderStyle->horizontalStyle = (int)__BORDERSTYLE.BSW_THIN;
            pBorderStyle->horizontalColor = BLACK;

            pBorderStyle->rangeRight = 0;
            pBorderStyle->rangeLeft = 0;
            pBorderStyle->rangeTop = 0;
            pBorderStyle->rangeBottom = 0;

            return pBorderStyle;
        }

        /// <summary>
        /// Zeroes every alignment field, including both padding fields, and returns the same
        /// pointer.
        /// </summary>
        internal static unsafe MyAlignment* InitializeStyles(MyAlignment* pAlignmentStyle)
        {
            pAlignmentStyle->__omfpadding = 0;
            pAlignmentStyle->scale = 0;
            pAlignmentStyle->indentLevel = 0;
            pAlignmentStyle->readingOrder = 0;
            pAlignmentStyle->Rotation = 0;
            pAlignmentStyle->VerticalAlignment = 0;
            pAlignmentStyle->WrapIndent = 0;
            pAlignmentStyle->HorizontalAlignment = 0;
            pAlignmentStyle->__omfpadding2 = 0;

            return pAlignmentStyle;
        }

        /// <summary>
        /// Parses a number using the given culture's decimal and group separators. Surrounding
        /// spaces, a leading sign, thousands separators and exponents are allowed, but currency
        /// symbols, parentheses and hex are not. For example, "1,234.5e2" under en-US gives 123450.
        /// On failure it returns false and result is 0.
        /// </summary>
        internal static bool __RD_Strtod(string s, CultureInfo culture, out double result)
        {
            bool success = double.TryParse(s, NumberStyles.AllowLeadingWhite | NumberStyles.AllowTrailingWhite | NumberStyles.AllowLeadingSign | NumberStyles.AllowDecimalPoint | NumberStyles.AllowThousands | NumberStyles.AllowExponent, culture, out result);

            return (bool)success;
        }

        /// <summary>
        /// Fills managed options from the native record. Page sizes and margins are multiplied by
        /// resolution, so inches become pixels; for example, 8.5 at 96 dpi gives 816.
        /// </summary>
        internal static unsafe void CopyXlsxOptions(XlsxWindows.XlsxOptions DestOptions, XlsxWindows._XLSXOPTIONS* pSrcOptions)
        {
            if (pSrcOptions != null)
            {
                DestOptions.dPageHeight = pSrcOptions->dPageHeight * (uint)pSrcOptions->uYResolution;
                DestOptions.dPageWidth = pSrcOptions->dPageWidth * (uint)pSrcOptions->uXResolution;
                DestOptions.uFlags = (uint)pSrcOptions->uFlags;
                DestOptions.uPageNumber = (uint)pSrcOptions->uPageNumber;
                DestOptions.uXResolution = (uint)pSrcOptions->uXResolution;
                DestOptions.uYResolution = (uint)pSrcOptions->uYResolution;
                DestOptions.uSizeMode = (RASTERIZEDOC_SIZEMODE)pSrcOptions->uSizeMode;

                // When bUseMargins is zero, the destination margins are left as they were rather
                // than reset.
                if (pSrcOptions->bUseMargins != 0)
                {
                    DestOptions.dTopMargin = pSrcOptions->dTopMargin * (uint)pSrcOptions->uYResolution;
                    DestOptions.dBottomMargin = pSrcOptions->dBottomMargin * (uint)pSrcOptions->uYResolution;
                    DestOptions.dLeftMargin = pSrcOptions->dLeftMargin * (uint)pSrcOptions->uXResolution;
                    DestOptions.dRightMargin = pSrcOptions->dRightMargin * (uint)pSrcOptions->uXResolution;
                }
            }
            else
            {
                // With no source options, the defaults are 96 dpi, a height of 816 and a width of
                // 1056 (8.5 and 11 inches at 96 dpi), page 1, no flags and zero margins.
                DestOptions.dPageHeight = 816d;
                DestOptions.dPageWidth = 1056d;
                DestOptions.uFlags = 0u;
                DestOptions.uPageNumber = 1u;
                DestOptions.uXResolution = 96u;
                DestOptions.uYResolution = 96u;
                DestOptions.uSizeMode = default(RASTERIZEDOC_SIZEMODE);
                DestOptions.dTopMargin = 0d;
                DestOptions.dBottomMargin = 0d;
                DestOptions.dLeftMargin = 0d;
                DestOptions.dRightMargin = 0d;
            }
        }
    }
}
