/*
 * Exercises the chart renderer end to end. Each test builds a chart part from plot-area XML with
 * Charts.Part and draws it through EntryLayer.RasterChart into a 400x300 rectangle on a recording
 * engine. It then checks the recorded draw calls as strings. Geometry is read back with Numbers,
 * which pulls every number from a call in order, and Area, which applies the shoelace formula to a
 * polygon's points. The last test does not draw: it calls the XML readers directly on unmanaged
 * structs and checks which fields each element sets and what absent elements leave.
 */
extern alias Xlsx;
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;
using DocumentFormat.OpenXml.Drawing.Charts;
using DocumentFormat.OpenXml.Packaging;
using Xunit;
using Xlsx::ChartsWindows;
using EntryLayer = Xlsx::LeadtoolsClass1.Module1;
using XlsxModule = Xlsx::Module1;
using _LineChart = Xlsx::_LineChart;
using _PieChart = Xlsx::_PieChart;
using _RadarChart = Xlsx::_RadarChart;
using _ScatterChart = Xlsx::_ScatterChart;
using _LAYOUT = Xlsx::_LAYOUT;
using _LAYOUT_MODE = Xlsx::_LAYOUT_MODE;
using _Marker = Xlsx::_Marker;
using PointFormat = Xlsx::PointFormat;
using _DLBLS = Xlsx::_DLBLS;

public unsafe class ChartTests
{
    /// <summary>What RasterChart draws for the plot area into a 400x300 chart.</summary>
    static List<string> Draw(string plotArea, string title = null)
    {
        using (var stream = new MemoryStream())
        {
            ChartPart part = Charts.Part(stream, plotArea, title);
            ltdrw.Engine* engine;
            // The engine records each draw call as a text line, such as "rectangle (x,y) wxh fill
            // ...", and these lines are what the tests compare.
            XlsxModule.L_Drw_Create(default(ltdrw.EngineType), &engine);
            var rect = new L_RECTD { left = 0, top = 0, right = 400, bottom = 300 };
            var properties = new GeneralProperties { dpi = 96, scale = 1, culture = CultureInfo.InvariantCulture, theme = new DocumentFormat.OpenXml.Drawing.Theme(Workbooks.Theme) };
            // RasterChart must return 0 here; a nonzero code fails the test before any call is
            // inspected.
            Assert.Equal(0, EntryLayer.RasterChart(properties, engine, part, &rect, 1));
            // The list is taken from the engine before it is destroyed and is handed back to the
            // caller.
            List<string> calls = engine->Calls;
            XlsxModule.L_Drw_Destroy(engine);
            return calls;
        }
    }

    /// <summary>
    /// Returns every integer or decimal in the call, in order, including digits from hex colours
    /// after the geometry. For "rectangle (x,y) wxh", indices 0 to 3 are x, y, width and height.
    /// For "line (x1,y1)-(x2,y2)" they are the two endpoints: the dash before "(" is not followed
    /// by a digit, so it is never read as a sign.
    /// </summary>
    static double[] Numbers(string call) => Regex.Matches(call, @"-?\d+(\.\d+)?").Cast<Match>().Select(m => double.Parse(m.Value, CultureInfo.InvariantCulture)).ToArray();

    static double Area(string polygon)
    {
        // Only "(x,y)" pairs are matched, so the fill and pen colours in the call are ignored.
        var points = Regex.Matches(polygon, @"\((-?[\d.]+),(-?[\d.]+)\)").Cast<Match>().Select(m => (x: double.Parse(m.Groups[1].Value, CultureInfo.InvariantCulture), y: double.Parse(m.Groups[2].Value, CultureInfo.InvariantCulture))).ToArray();
        // Shoelace formula: half the absolute sum of x_i*y_(i+1) - x_(i+1)*y_i, wrapping back to
        // the first point. For example, (0,0),(4,0),(0,3) gives |0 + 12 + 0| / 2 = 6.
        return Math.Abs(points.Select((p, i) => p.x * points[(i + 1) % points.Length].y - points[(i + 1) % points.Length].x * p.y).Sum()) / 2;
    }

    [Fact]
    public void ColumnsAreAsTallAsTheirValuesWithValueLabelsAndTitle()
    {
        // Two categories with values 2 and 8, value labels on, a title, and no tick marks on the
        // value axis.
        List<string> calls = Draw("<c:barChart><c:barDir val=\"col\"/><c:grouping val=\"clustered\"/>" + Charts.Series(0, new[] { 2.0, 8.0 })
            + "<c:dLbls><c:showVal val=\"1\"/></c:dLbls><c:axId val=\"1\"/><c:axId val=\"2\"/></c:barChart><c:catAx><c:axId val=\"1\"/></c:catAx><c:valAx><c:axId val=\"2\"/><c:majorTickMark val=\"none\"/></c:valAx>", "Totals");
        // The title is drawn before anything else.
        Assert.StartsWith("text \"Totals\"", calls[0]);
        double[] heights = calls.Where(c => c.StartsWith("rectangle")).Select(c => Numbers(c)[3]).ToArray();
        Assert.Equal(2, heights.Length);
        // A height ratio of 8/2 = 4 holds only if both columns grow from zero.
        Assert.Equal(4, heights[1] / heights[0], 3);
        Assert.Contains(calls, c => c.StartsWith("text \"8\""));
        Assert.Equal(2, calls.Count(c => c.StartsWith("line")));
        // A series filled in HSL takes that colour: hue 0 at full saturation and half luminance is red.
        List<string> red = Draw("<c:barChart><c:barDir val=\"col\"/><c:grouping val=\"clustered\"/>" + Charts.Series(0, new[] { 2.0 }, "<c:spPr><a:solidFill><a:hslClr hue=\"0\" sat=\"100000\" lum=\"50000\"/></a:solidFill></c:spPr>")
            + "<c:axId val=\"1\"/><c:axId val=\"2\"/></c:barChart><c:catAx><c:axId val=\"1\"/></c:catAx><c:valAx><c:axId val=\"2\"/></c:valAx>");
        Assert.Contains(red, c => c.StartsWith("rectangle") && c.Contains("fill #FF0000"));
    }

    [Fact]
    public void BarsLieAlongTheValueAxisAndStackWhenStacked()
    {
        // Horizontal bars stacked in one category: series 0 holds 3 and series 1 holds 1, on a
        // value axis fixed at a maximum of 4.
        List<string> calls = Draw("<c:barChart><c:barDir val=\"bar\"/><c:grouping val=\"stacked\"/>" + Charts.Series(0, new[] { 3.0 }) + Charts.Series(1, new[] { 1.0 })
            + "<c:axId val=\"1\"/><c:axId val=\"2\"/></c:barChart><c:valAx><c:axId val=\"2\"/><c:scaling><c:max val=\"4\"/></c:scaling></c:valAx>");
        double[][] bars = calls.Where(c => c.StartsWith("rectangle")).Select(Numbers).ToArray();
        // The second bar starts at x + width of the first, so series 1 continues where series 0
        // ends.
        Assert.Equal(bars[0][0] + bars[0][2], bars[1][0], 2);
        // Widths are in the ratio 3 to 1, like the values.
        Assert.Equal(3, bars[0][2] / bars[1][2], 3);

        // Percent stacking with category totals 1+3 = 4 and 6+2 = 8. Rectangles come series by
        // series, so indices 0 and 1 belong to series 0 and indices 2 and 3 to series 1.
        List<string> percent = Draw("<c:barChart><c:barDir val=\"col\"/><c:grouping val=\"percentStacked\"/>" + Charts.Series(0, new[] { 1.0, 6.0 }) + Charts.Series(1, new[] { 3.0, 2.0 })
            + "<c:overlap val=\"100\"/><c:axId val=\"1\"/><c:axId val=\"2\"/></c:barChart><c:valAx><c:axId val=\"2\"/></c:valAx>");
        double[][] shares = percent.Where(c => c.StartsWith("rectangle")).Select(Numbers).ToArray();
        // Both columns reach the same total height, because each category fills 100% whatever its
        // sum.
        Assert.Equal(shares[2][3] + shares[0][3], shares[3][3] + shares[1][3], 2);
        // In the first category, 3 over 1 gives a height ratio of 3.
        Assert.Equal(3, shares[2][3] / shares[0][3], 3);
        Assert.Contains(percent, c => c.StartsWith("text \"100%\""));

        // A share is over the sum of the values' sizes; the labels show the values.
        List<string> signed = Draw("<c:barChart><c:barDir val=\"col\"/><c:grouping val=\"percentStacked\"/>" + Charts.Series(0, new[] { 2.0 }) + Charts.Series(1, new[] { -6.0 }) + Charts.Series(2, new[] { 2.0 })
            + "<c:dLbls><c:showVal val=\"1\"/></c:dLbls><c:overlap val=\"100\"/><c:axId val=\"1\"/><c:axId val=\"2\"/></c:barChart><c:valAx><c:axId val=\"2\"/></c:valAx>");
        // The sizes 2, 6 and 2 sum to 10, so the -6 part takes 60% and each of the others 20%.
        double[][] parts = signed.Where(c => c.StartsWith("rectangle")).Select(Numbers).ToArray();
        // The ratio 6/2 = 3 shows the negative value is counted by its size.
        Assert.Equal(3, parts[1][3] / parts[0][3], 3);
        // Every part lies inside the 300-pixel-high chart: its top is at least 0 and its bottom at
        // most 300.
        Assert.All(parts, part => Assert.InRange(part[1], 0, 300 - part[3]));
        // The second part starts exactly at the bottom edge of the first.
        Assert.Equal(parts[0][1] + parts[0][3], parts[1][1], 2);
        Assert.Contains(signed, c => c.StartsWith("text \"-6\""));
    }

    [Fact]
    public void LinesJoinEveryPointWithMarkersAndHigherValuesHigher()
    {
        // Four points in a standard line chart with markers on.
        List<string> calls = Draw("<c:lineChart><c:grouping val=\"standard\"/>" + Charts.Series(0, new[] { 1.0, 5.0, 3.0, 4.0 }) + "<c:marker val=\"1\"/></c:lineChart>");
        // Only segments drawn in the series colour are counted.
        string[] segments = calls.Where(c => c.StartsWith("line") && c.Contains("#4F81BD")).ToArray();
        Assert.Equal(3, segments.Length);
        // The first segment goes from 1 to 5, so its end has a smaller y than its start, because
        // screen y grows downward.
        Assert.True(Numbers(segments[0])[3] < Numbers(segments[0])[1]);
        // One marker per point.
        Assert.Equal(4, calls.Count(c => c.StartsWith("rectangle")));
    }

    [Fact]
    public void AreasAreFilledDownToTheAxis()
    {
        List<string> calls = Draw("<c:areaChart><c:grouping val=\"standard\"/>" + Charts.Series(0, new[] { 2.0, 4.0 }) + "</c:areaChart>");
        string polygon = Assert.Single(calls.Where(c => c.StartsWith("polygon")));
        // The two data points plus two more that close the shape down to the axis make four.
        Assert.StartsWith("polygon 4 points", polygon);
    }

    [Fact]
    public void ScatterPointsFollowTheirXValues()
    {
        // All y values are 1; the x values 1, 9 and 3 are passed as the fourth argument.
        List<string> calls = Draw("<c:scatterChart><c:scatterStyle val=\"marker\"/>" + Charts.Series(0, new[] { 1.0, 1.0, 1.0 }, "", new[] { 1.0, 9.0, 3.0 }) + "</c:scatterChart>");
        double[] xs = calls.Where(c => c.StartsWith("rectangle")).Select(c => Numbers(c)[0]).ToArray();
        Assert.Equal(3, xs.Length);
        // Marker x positions follow the x values (1 < 3 < 9), not the order of the points.
        Assert.True(xs[0] < xs[2] && xs[2] < xs[1]);
        // In marker style no line is drawn except in #868686, so nothing joins the points.
        Assert.DoesNotContain(calls, c => c.StartsWith("line") && !c.Contains("#868686"));
    }

    [Fact]
    public void RadarSeriesAreFilledOrOutlinedByStyle()
    {
        // A filled radar of three values is a single polygon with one corner per value.
        List<string> filled = Draw("<c:radarChart><c:radarStyle val=\"filled\"/>" + Charts.Series(0, new[] { 1.0, 2.0, 3.0 }) + "</c:radarChart>");
        Assert.StartsWith("polygon 3 points", Assert.Single(filled.Where(c => c.StartsWith("polygon"))));
        List<string> standard = Draw("<c:radarChart><c:radarStyle val=\"standard\"/>" + Charts.Series(0, new[] { 1.0, 2.0, 3.0 }) + "</c:radarChart>");
        // The standard style draws neither a fill nor markers; six lines are expected instead.
        Assert.DoesNotContain(standard, c => c.StartsWith("polygon") || c.StartsWith("rectangle"));
        Assert.Equal(6, standard.Count(c => c.StartsWith("line")));
        List<string> marker = Draw("<c:radarChart><c:radarStyle val=\"marker\"/>" + Charts.Series(0, new[] { 1.0, 2.0, 3.0 }) + "</c:radarChart>");
        // The marker style gives one marker per value.
        Assert.Equal(3, marker.Count(c => c.StartsWith("rectangle")));
    }

    [Fact]
    public void PieSlicesAreAsBigAsTheirShareWithPercentLabels()
    {
        // Values 1 and 3 give shares of 25% and 75%, with a colour per point and percent labels.
        List<string> calls = Draw("<c:pieChart><c:varyColors val=\"1\"/>" + Charts.Series(0, new[] { 1.0, 3.0 }) + "<c:dLbls><c:showPercent val=\"1\"/></c:dLbls></c:pieChart>");
        string[] slices = calls.Where(c => c.StartsWith("polygon")).ToArray();
        Assert.Equal(2, slices.Length);
        // Slice areas are compared to one decimal place.
        Assert.Equal(3, Area(slices[1]) / Area(slices[0]), 1);
        // With varyColors, each slice gets its own fill.
        Assert.NotEqual(Regex.Match(slices[0], "fill #\\w+").Value, Regex.Match(slices[1], "fill #\\w+").Value);
        // 3 / (1 + 3) = 75%.
        Assert.Contains("text \"75%\"", string.Join("\n", calls));
    }

    [Fact]
    public void ThreeDimensionalPieHasItsFrontSidesAndSlicesByShare()
    {
        // Two equal slices with varyColors off, so both take the series fill 00FF00.
        List<string> calls = Draw("<c:pie3DChart><c:varyColors val=\"0\"/>" + Charts.Series(0, new[] { 1.0, 1.0 }, "<c:spPr><a:solidFill><a:srgbClr val=\"00FF00\"/></a:solidFill></c:spPr>") + "</c:pie3DChart>");
        string[] polygons = calls.Where(c => c.StartsWith("polygon")).ToArray();
        // Four polygons: the two slices and two front sides.
        Assert.Equal(4, polygons.Length);
        Assert.Equal(2, polygons.Count(c => c.Contains("fill #00FF00")));
        // The sides are darker: the green channel goes from 0xFF to 0xB3, about 70%.
        Assert.Equal(2, polygons.Count(c => c.Contains("fill #00B300")));
    }

    [Fact]
    public void ChartReadersFollowTheirElements()
    {
        var properties = new GeneralProperties { dpi = 96 };
        var line = new _LineChart();
        // The readers fill an unmanaged struct through a pointer and return 0 for valid input.
        Assert.Equal(0, EntryLayer.LineChartOption(new LineChart(new VaryColors { Val = false }, new ShowMarker { Val = true }, new Smooth { Val = true }), &line, properties));
        // dLbls_INIT stays 0 because this chart has no data labels.
        Assert.Equal((0, 1, 1, 0), (line.varyColors, line.showMarker, line.smooth, line.dLbls_INIT));
        // The same struct is read again, this time from a chart with only data labels.
        EntryLayer.LineChartOption(new LineChart(new DataLabels(new ShowValue { Val = false }, new Delete { Val = true })), &line, properties);
        // varyColors is back to 1 with no VaryColors element, so a read does not keep fields from
        // the earlier call. percent is expected to be 1 although no ShowPercent is given.
        Assert.Equal((1, 1, 0, 1, 1), (line.varyColors, line.dLbls_INIT, line._dLbls.value, line._dLbls.delete, line._dLbls.percent));

        var pie = new _PieChart();
        EntryLayer.PieChartOption(new PieChart(new VaryColors { Val = true }, new FirstSliceAngle { Val = 90 }), &pie, properties);
        // Both values are kept as given.
        Assert.Equal((1, 90), (pie.varyColors, pie.firstSliceAngle));
        var radar = new _RadarChart();
        EntryLayer.RadarChartOption(new RadarChart(new RadarStyle { Val = RadarStyleValues.Marker }), &radar, properties);
        Assert.Equal((int)Xlsx::RADAR_STYLE.RadarStyle_marker, radar.radarStyle);
        var scatter = new _ScatterChart();
        EntryLayer.ScatterChartOption(new ScatterChart(new ScatterStyle { Val = ScatterStyleValues.SmoothMarker }), &scatter, properties);
        Assert.Equal((int)Xlsx::SCATTER_STYLE.ScatterStyle_SmoothMarker, scatter.scatterStyle);
        // A null chart element is rejected with LTRASTERERR_INVALIDARG.
        Assert.Equal((int)LTRASTERIZER_ERRORS.LTRASTERERR_INVALIDARG, EntryLayer.LineChartOption(null, &line, properties));

        var layout = new _LAYOUT();
        // Left has no XMode, Width has WidthMode edge, and Height has no HeightMode.
        XlsxModule.ConvertLayoutFromXml(new Layout(new ManualLayout(new Left { Val = 0.1 }, new Width { Val = 0.5 }, new WidthMode { Val = LayoutModeValues.Edge }, new Height { Val = 0.4 })), &layout);
        // x is expected in edge mode although no mode is given, while h falls back to factor.
        Assert.Equal((0.1, (int)_LAYOUT_MODE.LAYOUT_MODE_EDGE, 0.5, (int)_LAYOUT_MODE.LAYOUT_MODE_EDGE, (int)_LAYOUT_MODE.LAYOUT_MODE_FACTOR), (layout.x, layout.xMode, layout.w, layout.wMode, layout.hMode));

        var axis = new Axis();
        XlsxModule.ConvertScalingFromXml(&axis, new Scaling(new LogBase { Val = 10 }, new Orientation { Val = DocumentFormat.OpenXml.Drawing.Charts.OrientationValues.MaxMin }, new MaxAxisValue { Val = 100 }));
        // MaxMin orientation sets reverse; only max is given, so maxFlag is 1 and minFlag 0.
        Assert.Equal((10d, 100d, 1, 0, 1), (axis.logBase, axis.max, axis.maxFlag, axis.minFlag, axis.reverse));

        var marker = new _Marker();
        XlsxModule.ConvertMarkerFromXml(new Marker(new Symbol { Val = MarkerStyleValues.Diamond }, new Size { Val = 9 }), &marker, properties);
        // Size 9 is in points and comes out as 12 pixels at 96 dpi: 9 * 96 / 72 = 12.
        Assert.Equal(((int)_Marker._Symbol.MARKERSYMBOL_DIAMOND, 12, 1), (marker.symbol, marker.size, marker.defaultShape));
        var point = new PointFormat();
        XlsxModule.ConvertDataPointToPointFormat(&point, new DataPoint(new Index { Val = 2 }, new InvertIfNegative { Val = true }), properties);
        // The index is copied, and the true InvertIfNegative becomes 1.
        Assert.Equal((2, 1), (point.index, point.invertIfNegative));
    }
}
