/*
 * Reads OpenXML chart, slide, package-property and shape data and writes it into native structs
 * through raw pointer writes at fixed byte offsets. The line, pie, radar and scatter readers set
 * flag fields, then pass any data labels to the Xlsx converter and return its result. They return
 * -13 when the element or the properties are null. vk picks a drawing routine from the chart
 * elements in the plot area. vu counts visible slides and vw returns the visible slide that
 * matches the page number in the options, while vy copies those options into a managed object. wc
 * copies package properties into a metadata buffer, wq converts EMU transforms to pixels at the
 * configured resolution, and wr maps child-space rectangles into group space.
 */
extern alias Xlsx;
partial class Module1
{
/// <summary>
/// Struct layout used here: offset 0 vary-colors, 4 has-data-labels flag, 8 show-marker, 12 smooth,
/// and the data-labels struct from 16. The cast below throws InvalidCastException if the element is
/// not a LineChart.
/// </summary>
internal unsafe static int vd(DocumentFormat.OpenXml.OpenXmlCompositeElement chartElement, _LineChart* lineChart, ChartsWindows.GeneralProperties generalProperties)
{
if (((chartElement) != null && (generalProperties) != null))
{
DocumentFormat.OpenXml.Drawing.Charts.LineChart lineChartElement = (DocumentFormat.OpenXml.Drawing.Charts.LineChart)(chartElement);
DocumentFormat.OpenXml.Drawing.Charts.Smooth smooth;
DocumentFormat.OpenXml.Drawing.Charts.ShowMarker showMarker;
DocumentFormat.OpenXml.Drawing.Charts.DataLabels dataLabels;
// The result stays 1 unless data labels are present, in which case the converter's return value
// replaces it.
var result = 1;
*((System.Int32*)(lineChart)) = 1;
// Offset 0 was just preset to 1, so a missing or valueless varyColors leaves vary colors on.
if ((((lineChartElement.VaryColors != null) && (lineChartElement.VaryColors.Val != null)) && lineChartElement.VaryColors.Val.HasValue))
{
*((System.Int32*)(lineChart)) =  (lineChartElement.VaryColors.Val)? 1 : 0;
}
// Only the first ShowMarker child is read. If it is absent or has no value, offset 8 keeps
// whatever the caller put there.
showMarker = lineChartElement.GetFirstChild<DocumentFormat.OpenXml.Drawing.Charts.ShowMarker>();
if ((((showMarker != null) && (showMarker.Val != null)) && showMarker.Val.HasValue))
{
*((System.Int32*)(((System.IntPtr)lineChart) + 8)) =  (showMarker.Val)? 1 : 0;
}
smooth = lineChartElement.GetFirstChild<DocumentFormat.OpenXml.Drawing.Charts.Smooth>();
if ((((smooth != null) && (smooth.Val != null)) && smooth.Val.HasValue))
{
*((System.Int32*)(((System.IntPtr)lineChart) + 12)) =  (smooth.Val)? 1 : 0;
}
// The flag at offset 4 is set before conversion, so it reads 1 even when the converter fails.
dataLabels = lineChartElement.GetFirstChild<DocumentFormat.OpenXml.Drawing.Charts.DataLabels>();
if ((dataLabels != null))
{
*((System.Int32*)(((System.IntPtr)lineChart) + 4)) = 1;
result = Xlsx::Module1.CovertDataLabelsFromXml(dataLabels, ((_DLBLS*)((System.IntPtr)lineChart + 16)), generalProperties);
}
return result;
}
// Null element or properties: nothing in the struct is written.
return (-13);
}
/// <summary>
/// Unlike the other readers this one does not cast, so it accepts any composite element. Offsets: 4
/// vary-colors, 8 has-data-labels flag, 16 data labels, 280 first-slice angle. Vary colors is not
/// preset, so an absent varyColors leaves offset 4 as the caller left it.
/// </summary>
internal unsafe static int ve(DocumentFormat.OpenXml.OpenXmlCompositeElement chartElement, _PieChart* pieChart, ChartsWindows.GeneralProperties generalProperties)
{
var expectedHasValue = true;
if (((chartElement) != null && (generalProperties) != null))
{
DocumentFormat.OpenXml.Drawing.Charts.FirstSliceAngle firstSliceAngle;
DocumentFormat.OpenXml.Drawing.Charts.VaryColors varyColors;
DocumentFormat.OpenXml.Drawing.Charts.DataLabels dataLabels;
var result = 1;
varyColors = chartElement.GetFirstChild<DocumentFormat.OpenXml.Drawing.Charts.VaryColors>();
// expectedHasValue is always true, so this is a plain HasValue check.
if (((varyColors != null) && (varyColors.Val != null)) && (varyColors.Val.HasValue == expectedHasValue))
{
*((System.Int32*)(((System.IntPtr)pieChart) + 4)) = (varyColors.Val.Value)? 1 : 0;
}
dataLabels = chartElement.GetFirstChild<DocumentFormat.OpenXml.Drawing.Charts.DataLabels>();
if ((dataLabels != null))
{
*((System.Int32*)(((System.IntPtr)pieChart) + 8)) = 1;
result = Xlsx::Module1.CovertDataLabelsFromXml(dataLabels, ((_DLBLS*)((System.IntPtr)pieChart + 16)), generalProperties);
}
// The slice angle is read after the label conversion and written whatever that conversion
// returned.
firstSliceAngle = chartElement.GetFirstChild<DocumentFormat.OpenXml.Drawing.Charts.FirstSliceAngle>();
if (((firstSliceAngle != null) && (firstSliceAngle.Val != null)) && (firstSliceAngle.Val.HasValue == expectedHasValue))
{
*((System.Int32*)(((System.IntPtr)pieChart) + 280)) = firstSliceAngle.Val.Value;
}
return result;
}
return (-13);
}
/// <summary>
/// Offset 0 holds the style code (filled 0, marker 1, standard 2), offset 4 vary-colors, offset 8
/// has-data-labels flag, and the labels start at 16.
/// </summary>
internal unsafe static int vf(DocumentFormat.OpenXml.OpenXmlCompositeElement chartElement, _RadarChart* radarChart, ChartsWindows.GeneralProperties generalProperties)
{
if (((chartElement) != null && (generalProperties) != null))
{
DocumentFormat.OpenXml.Drawing.Charts.RadarChart radarChartElement = (DocumentFormat.OpenXml.Drawing.Charts.RadarChart)(chartElement);
DocumentFormat.OpenXml.Drawing.Charts.DataLabels dataLabels;
var result = 1;
if ((((radarChartElement.RadarStyle != null) && (radarChartElement.RadarStyle.Val != null)) && (radarChartElement.RadarStyle.Val.HasValue && (radarChartElement.RadarStyle.Val.InnerText != null))))
{
// Comparisons are exact, case-sensitive string matches. Any other text leaves offset 0 unchanged.
if ((radarChartElement.RadarStyle.Val.InnerText == "filled"))
{
*((System.Int32*)(radarChart)) = 0;
}
else if ((radarChartElement.RadarStyle.Val.InnerText == "marker"))
{
*((System.Int32*)(radarChart)) = 1;
}
else if ((radarChartElement.RadarStyle.Val.InnerText == "standard"))
{
*((System.Int32*)(radarChart)) = 2;
}
}
*((System.Int32*)(((System.IntPtr)radarChart) + 4)) = 1;
// Vary colors defaults to 1 on the line above. An explicit false here clears it.
if ((((radarChartElement.VaryColors != null) && (radarChartElement.VaryColors.Val != null)) && radarChartElement.VaryColors.Val.HasValue))
{
*((System.Int32*)(((System.IntPtr)radarChart) + 4)) =  (radarChartElement.VaryColors.Val)? 1 : 0;
}
dataLabels = radarChartElement.GetFirstChild<DocumentFormat.OpenXml.Drawing.Charts.DataLabels>();
if ((dataLabels != null))
{
*((System.Int32*)(((System.IntPtr)radarChart) + 8)) = 1;
result = Xlsx::Module1.CovertDataLabelsFromXml(dataLabels, ((_DLBLS*)((System.IntPtr)radarChart + 16)), generalProperties);
}
return result;
}
return (-13);
}
internal unsafe static int vg(DocumentFormat.OpenXml.OpenXmlCompositeElement chartElement, _ScatterChart* scatterChart, ChartsWindows.GeneralProperties generalProperties)
{
if (((chartElement) != null && (generalProperties) != null))
{
DocumentFormat.OpenXml.Drawing.Charts.ScatterChart scatterChartElement = (DocumentFormat.OpenXml.Drawing.Charts.ScatterChart)(chartElement);
DocumentFormat.OpenXml.Drawing.Charts.DataLabels dataLabels;
var result = 1;
if ((((scatterChartElement.ScatterStyle != null) && (scatterChartElement.ScatterStyle.Val != null)) && (scatterChartElement.ScatterStyle.Val.HasValue && (scatterChartElement.ScatterStyle.Val.InnerText != null))))
{
if ((scatterChartElement.ScatterStyle.Val.InnerText == "none"))
{
*((System.Int32*)(scatterChart)) = 0;
}
else if ((scatterChartElement.ScatterStyle.Val.InnerText == "line"))
{
*((System.Int32*)(scatterChart)) = 1;
}
else if ((scatterChartElement.ScatterStyle.Val.InnerText == "lineMarker"))
{
*((System.Int32*)(scatterChart)) = 2;
}
else if ((scatterChartElement.ScatterStyle.Val.InnerText == "marker"))
{
*((System.Int32*)(scatterChart)) = 3;
}
else if ((scatterChartElement.ScatterStyle.Val.InnerText == "smooth"))
{
*((System.Int32*)(scatterChart)) = 4;
}
else if ((scatterChartElement.ScatterStyle.Val.InnerText == "smoothMarker"))
{
*((System.Int32*)(scatterChart)) = 5;
}
}
*((System.Int32*)(((System.IntPtr)scatterChart) + 4)) = 1;
// Offset 4 was preset to 1 just above, so only an explicit value changes it.
if ((((scatterChartElement.VaryColors != null) && (scatterChartElement.VaryColors.Val != null)) && scatterChartElement.VaryColors.Val.HasValue))
{
*((System.Int32*)(((System.IntPtr)scatterChart) + 4)) =  (scatterChartElement.VaryColors.Val)? 1 : 0;
}
dataLabels = scatterChartElement.GetFirstChild<DocumentFormat.OpenXml.Drawing.Charts.DataLabels>();
if ((dataLabels != null))
{
*((System.Int32*)(((System.IntPtr)scatterChart) + 8)) = 1;
// The returned code comes from the converter, so a failure there reaches the caller.
result = Xlsx::Module1.CovertDataLabelsFromXml(dataLabels, ((_DLBLS*)((System.IntPtr)scatterChart + 16)), generalProperties);
}
return result;
}
return (-13);
}
/// <summary>
/// Returns 0 for a null element, for chart types outside the two case groups, and for missing or
/// unrecognized grouping text.
/// </summary>
internal unsafe static ChartsWindows._SeriesGrouping vi(DocumentFormat.OpenXml.OpenXmlCompositeElement chartElement, ChartsWindows._CHARTTYPE chartType)
{
if ((chartElement == null))
{
return (0);
}
System.String groupingText = null;
ChartsWindows._SeriesGrouping seriesGrouping = 0;
switch (((System.Int32)chartType))
{
// Chart types 1, 3, 8 and 11 store their grouping in a Grouping child.
case 1:
case 3:
case 8:
case 11:
DocumentFormat.OpenXml.Drawing.Charts.Grouping groupingElement = chartElement.GetFirstChild<DocumentFormat.OpenXml.Drawing.Charts.Grouping>();
if (((groupingElement != null) && (groupingElement.Val != null)) && groupingElement.Val.HasValue)
{
// The explicit string conversion yields the enumeration's XML text, which is matched below.
groupingText = (string)(groupingElement.Val);
}
break;
// Types 2 and 7 use BarGrouping instead.
case 2:
case 7:
DocumentFormat.OpenXml.Drawing.Charts.BarGrouping barGroupingElement = chartElement.GetFirstChild<DocumentFormat.OpenXml.Drawing.Charts.BarGrouping>();
if (((barGroupingElement != null) && (barGroupingElement.Val != null)) && barGroupingElement.Val.HasValue)
{
groupingText = (string)(barGroupingElement.Val);
}
break;
}
if ((groupingText != null))
{
if ((groupingText == "standard"))
{
seriesGrouping = 0;
}
else if ((groupingText == "clustered"))
{
seriesGrouping = (ChartsWindows._SeriesGrouping)1;
}
else if ((groupingText == "percentStacked"))
{
seriesGrouping = (ChartsWindows._SeriesGrouping)2;
}
else
{
// Any text other than "stacked" keeps the value 0 set at the start.
seriesGrouping = ((!(groupingText == "stacked"))?(seriesGrouping):(ChartsWindows._SeriesGrouping)3);
}
}
return seriesGrouping;
}
/// <summary>
/// Returns 1 when nothing is drawn, including missing properties, part, ChartSpace, chart or plot
/// area, and when the plot area has none of the listed chart kinds.
/// </summary>
internal unsafe static int vk(ChartsWindows.GeneralProperties generalProps, ltdrw.Engine* engineDispatch, DocumentFormat.OpenXml.Packaging.ChartPart chartpart, L_RECTD* chartRect, System.Double scale)
{
var result = 1;
if (((((generalProps) != null) && (chartpart != null)) && (chartpart.ChartSpace != null)))
{
DocumentFormat.OpenXml.Drawing.Charts.Chart chart;
chart = chartpart.ChartSpace.GetFirstChild<DocumentFormat.OpenXml.Drawing.Charts.Chart>();
if ((chart != null))
{
DocumentFormat.OpenXml.Drawing.Charts.PlotArea plotArea;
plotArea = chart.GetFirstChild<DocumentFormat.OpenXml.Drawing.Charts.PlotArea>();
if ((plotArea != null))
{
DocumentFormat.OpenXml.Drawing.Charts.Bar3DChart bar3DChart;
DocumentFormat.OpenXml.Drawing.Charts.Pie3DChart pie3DChart;
DocumentFormat.OpenXml.Drawing.Charts.PieChart pieChart;
DocumentFormat.OpenXml.Drawing.Charts.LineChart lineChart;
DocumentFormat.OpenXml.Drawing.Charts.ScatterChart scatterChart;
DocumentFormat.OpenXml.Drawing.Charts.RadarChart radarChart;
DocumentFormat.OpenXml.Drawing.Charts.BarChart barChart;
DocumentFormat.OpenXml.Drawing.Charts.AreaChart areaChart;
// Every lookup takes only the first child of its type, and all of them run before the dispatch
// below.
pie3DChart = plotArea.GetFirstChild<DocumentFormat.OpenXml.Drawing.Charts.Pie3DChart>();
pieChart = plotArea.GetFirstChild<DocumentFormat.OpenXml.Drawing.Charts.PieChart>();
barChart = plotArea.GetFirstChild<DocumentFormat.OpenXml.Drawing.Charts.BarChart>();
bar3DChart = plotArea.GetFirstChild<DocumentFormat.OpenXml.Drawing.Charts.Bar3DChart>();
lineChart = plotArea.GetFirstChild<DocumentFormat.OpenXml.Drawing.Charts.LineChart>();
scatterChart = plotArea.GetFirstChild<DocumentFormat.OpenXml.Drawing.Charts.ScatterChart>();
radarChart = plotArea.GetFirstChild<DocumentFormat.OpenXml.Drawing.Charts.RadarChart>();
areaChart = plotArea.GetFirstChild<DocumentFormat.OpenXml.Drawing.Charts.AreaChart>();
// A 3-D pie takes precedence over every other chart in the same plot area and is the only path
// that passes the scale.
if ((pie3DChart != null))
{
result = Xlsx::Module1.DrawPieChart(generalProps, engineDispatch, chartpart.ChartSpace, chartRect, scale);
}
else
if (((((((scatterChart != null) || (radarChart != null)) || (areaChart != null)) || (lineChart != null)) || (barChart != null)) || (bar3DChart != null)) || (pieChart != null))
{
// All remaining listed kinds share this routine, which receives no scale argument.
result = Xlsx::Module1.RasterPlotAreaAndAxes(chartpart.ChartSpace, generalProps, engineDispatch, chartRect);
}
}
}
}
return result;
}
/// <summary>
/// Does nothing for a null pointer. The block is unregistered from resource tracking with the
/// caller's line and file, then its contents are freed, then the 328-byte allocation is deleted.
/// </summary>
internal unsafe static void vn(System.Int32 line, char* fileName, ChartsWindows.Title* p)
{
if ((p != null))
{
L_ResourceRemove((RESOURCE_TYPE)4, ((void*)p), line, fileName);
Xlsx::Module1.FreeTitle(p);
delete(((void*)p), 328U);
}
}
/// <summary>
/// Same release sequence for chart data, with a 48-byte allocation.
/// </summary>
internal unsafe static void vo(System.Int32 line, char* fileName, ChartsWindows.ChartData* p)
{
if ((p != null))
{
L_ResourceRemove((RESOURCE_TYPE)4, ((void*)p), line, fileName);
Xlsx::Module1.FreeChartData(p);
delete(((void*)p), 48U);
}
}
/// <summary>
/// Counts slides whose Show attribute is absent or true. For example, three slides with the middle
/// one set to Show=false gives 2.
/// </summary>
internal static System.Int32 vu(PptxWindows.Pptx pPptx)
{
var shownValue = true;
DocumentFormat.OpenXml.Presentation.SlideId slideId;
DocumentFormat.OpenXml.Packaging.SlidePart slidePart;
System.Int32 visibleCount = 0;
// Assumes the list's first child is a SlideId. NextSibling<SlideId> below skips siblings of other
// types.
slideId = (DocumentFormat.OpenXml.Presentation.SlideId)(pPptx.PptxDoc.PresentationPart.Presentation.SlideIdList.FirstChild);
if ((slideId != null))
{
do
{
// Entries with no relationship id, or with no resolvable slide part or slide, are skipped and not
// counted.
if ((slideId.RelationshipId != null))
{
slidePart = (DocumentFormat.OpenXml.Packaging.SlidePart)(pPptx.PptxDoc.PresentationPart.GetPartById(slideId.RelationshipId));
if (((slidePart != null) && (slidePart.Slide != null)))
{
// An absent Show attribute counts as shown.
if ((((slidePart.Slide.Show == null) || ((slidePart.Slide.Show != null) && (slidePart.Slide.Show )== shownValue))))
{
visibleCount++;
}
}
}
slideId = slideId.NextSibling<DocumentFormat.OpenXml.Presentation.SlideId>();
} while ((slideId != null));
}
return visibleCount;
}
/// <summary>
/// Returns the slide whose 1-based position among visible slides equals the int at offset 24 of the
/// options. For example, a page of 2 with slides [shown, hidden, shown] returns the third slide.
/// </summary>
internal unsafe static DocumentFormat.OpenXml.Packaging.SlidePart vw(PptxWindows.Pptx pPptx, PptxWindows._PPTXOPTIONS* pLoadOptions)
{
var shownValue = true;
DocumentFormat.OpenXml.Packaging.SlidePart slidePart;
DocumentFormat.OpenXml.Presentation.SlideId slideId;
var visibleIndex = 0U;
slideId = (DocumentFormat.OpenXml.Presentation.SlideId)(pPptx.PptxDoc.PresentationPart.Presentation.SlideIdList.FirstChild);
if ((slideId != null))
{
do
{
if ((slideId.RelationshipId != null))
{
slidePart = (DocumentFormat.OpenXml.Packaging.SlidePart)(pPptx.PptxDoc.PresentationPart.GetPartById(slideId.RelationshipId));
if (((slidePart != null) && (slidePart.Slide != null)))
{
if ((((slidePart.Slide.Show == null) || ((slidePart.Slide.Show != null) && (slidePart.Slide.Show )== shownValue))))
{
// Only visible slides advance the counter, so hidden slides never match.
visibleIndex++;
if ((*((System.Int32*)(((System.IntPtr)pLoadOptions) + 24)) == (System.Int32)visibleIndex))
{
return slidePart;
}
}
}
}
slideId = slideId.NextSibling<DocumentFormat.OpenXml.Presentation.SlideId>();
} while ((slideId != null));
}
// A page of 0, or one beyond the visible count, ends here with null.
return (default(DocumentFormat.OpenXml.Packaging.SlidePart));
}
/// <summary>
/// Source layout: 0 enabled (int), 8 page width (double), 16 page height (double), 24 page number,
/// 28 X resolution, 32 Y resolution.
/// </summary>
internal unsafe static void vy(PptxWindows.PptxOptions destOptions, PptxWindows._PPTXOPTIONS* pSrcOptions)
{
if ((pSrcOptions != null))
{
destOptions.bEnabled = *((System.Int32*)(pSrcOptions));
destOptions.dPageWidth = *((System.Double*)(((System.IntPtr)pSrcOptions) + 8));
destOptions.dPageHeight = *((System.Double*)(((System.IntPtr)pSrcOptions) + 16));
// Signed ints are cast to uint, so a negative value becomes a large page number or resolution.
destOptions.uPageNumber = (System.UInt32)(*((System.Int32*)(((System.IntPtr)pSrcOptions) + 24)));
destOptions.uXResolution = (System.UInt32)(*((System.Int32*)(((System.IntPtr)pSrcOptions) + 28)));
destOptions.uYResolution = (System.UInt32)(*((System.Int32*)(((System.IntPtr)pSrcOptions) + 32)));
}
else
{
// With no source, the options are disabled with page 1 at 96 DPI. Page width and height keep their
// previous values.
destOptions.bEnabled = 0;
destOptions.uPageNumber = 1;
destOptions.uXResolution = 96;
destOptions.uYResolution = 96;
}
}
/// <summary>
/// Returns 1 after filling the fields and closing the document, or -9 if Open returns null.
/// </summary>
internal unsafe static System.Int32 wc(PptxWindows._METADATA* pMetadata, System.IO.Stream fileStream)
{
var expectedHasValue = true;
System.IO.Packaging.PackageProperties packageProperties;
DocumentFormat.OpenXml.Packaging.PresentationDocument presentationDocument = DocumentFormat.OpenXml.Packaging.PresentationDocument.Open(fileStream, false);
if ((null != presentationDocument))
{
packageProperties = presentationDocument.PackageProperties;
if ((null != packageProperties))
{
if ((default(System.String) != packageProperties.Title))
{
// Text fields start at byte 4 and sit 256 bytes apart (4, 260, 516 and so on up to 1796), so each
// one holds 128 two-byte chars. That is why 128 is passed as the limit.
aaq(((System.Char*)((System.IntPtr)pMetadata + 4)), 128, packageProperties.Title, packageProperties.Title.Length);
}
if ((default(System.String) != packageProperties.Subject))
{
aaq(((System.Char*)((System.IntPtr)pMetadata + 260)), 128, packageProperties.Subject, packageProperties.Subject.Length);
}
if ((default(System.String) != packageProperties.Creator))
{
aaq(((System.Char*)((System.IntPtr)pMetadata + 516)), 128, packageProperties.Creator, packageProperties.Creator.Length);
}
if ((default(System.String) != packageProperties.Keywords))
{
aaq(((System.Char*)((System.IntPtr)pMetadata + 772)), 128, packageProperties.Keywords, packageProperties.Keywords.Length);
}
if ((default(System.String) != packageProperties.Revision))
{
aaq(((System.Char*)((System.IntPtr)pMetadata + 1028)), 128, packageProperties.Revision, packageProperties.Revision.Length);
}
if ((default(System.String) != packageProperties.LastModifiedBy))
{
aaq(((System.Char*)((System.IntPtr)pMetadata + 1284)), 128, packageProperties.LastModifiedBy, packageProperties.LastModifiedBy.Length);
}
System.String createdText;
System.String modifiedText;
System.DateTime created;
System.DateTime createdLocal;
System.DateTime modified;
System.DateTime modifiedLocal;
if ((expectedHasValue == packageProperties.Created.HasValue))
{
created = packageProperties.Created.Value;
// Dates are converted to local time and formatted with the current culture's default pattern, so
// the text depends on the machine settings.
createdLocal = created.ToLocalTime();
createdText = createdLocal.ToString();
aaq(((System.Char*)((System.IntPtr)pMetadata + 1540)), 128, createdText, createdText.Length);
}
if ((expectedHasValue == packageProperties.Modified.HasValue))
{
modified = packageProperties.Modified.Value;
modifiedLocal = modified.ToLocalTime();
modifiedText = modifiedLocal.ToString();
aaq(((System.Char*)((System.IntPtr)pMetadata + 1796)), 128, modifiedText, modifiedText.Length);
}
}
// Close runs only on this path, after every field has been copied.
presentationDocument.Close();
return 1;
}
return (-9);
}
/// <summary>
/// Converts EMU to pixels as dpi * emu / 914400, there being 914400 EMU per inch. For example,
/// 914400 EMU at 96 DPI gives 96. Output layout: 0 left, 8 top, 16 width, 24 height. Throws if
/// Transform2D, Offset or Extents is missing.
/// </summary>
internal unsafe static void wq(PptxWindows.Pptx pptx, PptxWindows._PPTXRECT2* rcDimensions, DocumentFormat.OpenXml.Presentation.ShapeProperties spProperties)
{
System.Int64 extentCy;
System.Int64 extentCx;
System.Int64 offsetX;
System.Int64 offsetY = (System.Int64)System.Convert.ToDouble(DocumentFormat.OpenXml.Int64Value.ToInt64(spProperties.Transform2D.Offset.Y));
*((System.Double*)(((System.IntPtr)rcDimensions) + 8)) = ((System.Int32)pptx.Options.uYResolution * offsetY) / 914400d;
offsetX = (System.Int64)System.Convert.ToDouble(DocumentFormat.OpenXml.Int64Value.ToInt64(spProperties.Transform2D.Offset.X));
*((System.Double*)(rcDimensions)) = ((System.Int32)pptx.Options.uXResolution * offsetX) / 914400d;
extentCx = (System.Int64)System.Convert.ToDouble(DocumentFormat.OpenXml.Int64Value.ToInt64(spProperties.Transform2D.Extents.Cx));
*((System.Double*)(((System.IntPtr)rcDimensions) + 16)) = ((System.Int32)pptx.Options.uXResolution * extentCx) / 914400d;
extentCy = (System.Int64)System.Convert.ToDouble(DocumentFormat.OpenXml.Int64Value.ToInt64(spProperties.Transform2D.Extents.Cy));
*((System.Double*)(((System.IntPtr)rcDimensions) + 24)) = ((System.Int32)pptx.Options.uYResolution * extentCy) / 914400d;
}
/// <summary>
/// Same conversion for Office.Drawing shape properties, writing the same rectangle layout.
/// </summary>
internal unsafe static void wq(PptxWindows.Pptx pptx, PptxWindows._PPTXRECT2* rcDimensions, DocumentFormat.OpenXml.Office.Drawing.ShapeProperties spProperties)
{
System.Int64 extentCy;
System.Int64 extentCx;
System.Int64 offsetX;
System.Int64 offsetY = (System.Int64)System.Convert.ToDouble(DocumentFormat.OpenXml.Int64Value.ToInt64(spProperties.Transform2D.Offset.Y));
*((System.Double*)(((System.IntPtr)rcDimensions) + 8)) = ((System.Int32)pptx.Options.uYResolution * offsetY) / 914400d;
offsetX = (System.Int64)System.Convert.ToDouble(DocumentFormat.OpenXml.Int64Value.ToInt64(spProperties.Transform2D.Offset.X));
*((System.Double*)(rcDimensions)) = ((System.Int32)pptx.Options.uXResolution * offsetX) / 914400d;
extentCx = (System.Int64)System.Convert.ToDouble(DocumentFormat.OpenXml.Int64Value.ToInt64(spProperties.Transform2D.Extents.Cx));
*((System.Double*)(((System.IntPtr)rcDimensions) + 16)) = ((System.Int32)pptx.Options.uXResolution * extentCx) / 914400d;
extentCy = (System.Int64)System.Convert.ToDouble(DocumentFormat.OpenXml.Int64Value.ToInt64(spProperties.Transform2D.Extents.Cy));
*((System.Double*)(((System.IntPtr)rcDimensions) + 24)) = ((System.Int32)pptx.Options.uYResolution * extentCy) / 914400d;
}
/// <summary>
/// Maps a rectangle from the group's child coordinate space into its placed space: position = (old
/// - child origin) / child size * group size + group origin, and sizes are only scaled. For
/// example, child space left 0 width 200, group left 100 width 100, and a rect at left 50 width 40
/// give left 125 width 20. Each field uses only its own old value. Child width and height must be
/// nonzero, or the doubles become infinite or NaN.
/// </summary>
internal unsafe static void wr(PptxWindows._PPTXRECT2* rcDimensions, PptxWindows.PptxManagedRect grpSpDimensions, PptxWindows.PptxManagedRect grpSpChDimensions)
{
*((System.Double*)(((System.IntPtr)rcDimensions) + 8)) = (((*((System.Double*)(((System.IntPtr)rcDimensions) + 8)) - grpSpChDimensions.Top)/grpSpChDimensions.Height)*grpSpDimensions.Height) + grpSpDimensions.Top;
*((System.Double*)(rcDimensions)) = (((*((System.Double*)(rcDimensions)) - grpSpChDimensions.Left)/grpSpChDimensions.Width)*grpSpDimensions.Width) + grpSpDimensions.Left;
*((System.Double*)(((System.IntPtr)rcDimensions) + 16)) = (*((System.Double*)(((System.IntPtr)rcDimensions) + 16))/grpSpChDimensions.Width)*grpSpDimensions.Width;
*((System.Double*)(((System.IntPtr)rcDimensions) + 24)) = (*((System.Double*)(((System.IntPtr)rcDimensions) + 24))/grpSpChDimensions.Height)*grpSpDimensions.Height;
}
}
