/*
 * Reads a chart part's series, axes and options through the shared converters and paints them into
 * a drawing engine as filled polygons, rectangles, lines and text. RasterPlotAreaAndAxes and
 * DrawPieChart both draw the title first, lay the plot area into what is left, then hand each
 * chart group to a renderer. The bar, line, area, scatter and radar renderers place values through
 * a ValueScale that ReadScale builds from the axis element and the data. Series values pass from
 * the XML into native ChartData blocks and back into managed arrays in ReadTexts, which frees the
 * native memory before returning. Each brush and pen is created and freed around a single drawing
 * call.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Runtime.InteropServices;
using DocumentFormat.OpenXml;
using DocumentFormat.OpenXml.Drawing.Charts;
using ChartsWindows;
using A = DocumentFormat.OpenXml.Drawing;

/// <summary>
/// The chart renderers and the converters they rest on: a chart part's plot area, axes and series
/// (bar and column, line, area, scatter, radar, 2D pie) and the 3D pie, drawn into the engine in
/// the series' colours, with the title and data labels as text.
/// </summary>
partial class Module1
{
    /// <summary>
    /// A scheme colour of the chart's theme, with its luminance modulation and offset, as
    /// 0xAABBGGRR; text and background map to dark and light. Black without a theme.
    /// </summary>
    internal static unsafe uint ThemeColorVal(GeneralProperties generalProps, A.SchemeColor schemeColor)
    {
        // The theme's colour scheme is searched by element local name, so a name with no matching
        // element falls through to black.
        string name = SchemeColorName(schemeColor);
        A.ColorScheme scheme = generalProps.theme?.ThemeElements?.ColorScheme;
        A.Color2Type color = scheme?.Elements<A.Color2Type>().FirstOrDefault(c => c.LocalName == name);
        // Opaque black stays the result when there is no theme, no matching colour, or a colour
        // given neither as RGB nor as a system colour's last value.
        uint result = 0xFF000000u;
        if (color?.RgbColorModelHex != null)
        {
            uint rgb = uint.Parse(color.RgbColorModelHex.Val.Value, NumberStyles.AllowHexSpecifier);
            // The written hex is RRGGBB, and its red and blue bytes are swapped under a full
            // alpha: "123456" gives 0x123456, then 0x560000 | 0x3400 | 0x12 | 0xFF000000 =
            // 0xFF563412.
            result = 0xFF000000u | ((rgb & 0xFFu) << 16) | (rgb & 0xFF00u) | ((rgb >> 16) & 0xFFu);
        }
        else if (color?.SystemColor?.LastColor != null)
        {
            uint rgb = uint.Parse(color.SystemColor.LastColor.Value, NumberStyles.AllowHexSpecifier);
            result = 0xFF000000u | ((rgb & 0xFFu) << 16) | (rgb & 0xFF00u) | ((rgb >> 16) & 0xFFu);
        }
        return ApplyLuminance(result, schemeColor);
    }

    /// <summary>
    /// Fill and line of a chart element: a solid fill or none, the line's solid colour or none and
    /// its width in pixels. Elements it doesn't give keep their defaults, which are marked.
    /// </summary>
    internal static unsafe int ConvertChartShapePropertiesToShapePr(ChartShapeProperties shapeProperties, _SHAPEPR* shapePr, GeneralProperties generalProps)
    {
        if (shapeProperties == null || generalProps == null)
        {
            return (int)ErrorCode.NullParameter;
        }
        // These are set before any child is read, so fill and line that the part doesn't give keep
        // lbStyle 2, which ReadSeries treats as neither a colour nor none.
        shapePr->custom = 1;
        shapePr->defaultShape = 0;
        shapePr->fill.lbStyle = 2;
        shapePr->line.lbStyle = 2;
        if (shapeProperties.GetFirstChild<A.NoFill>() != null)
        {
            shapePr->fill.lbStyle = 1;
        }
        A.SolidFill fill = shapeProperties.GetFirstChild<A.SolidFill>();
        if (fill != null)
        {
            AddSolidFillProp(generalProps, fill, &shapePr->fill);
        }
        A.Outline outline = shapeProperties.GetFirstChild<A.Outline>();
        if (outline != null)
        {
            if (outline.Width != null)
            {
                // Widths are in EMUs, 914400 to the inch, so they are scaled by the dpi: 12700
                // EMUs at 96 dpi gives 12700 * 96 / 914400 ≈ 1.33 pixels.
                shapePr->lineWidth = outline.Width.Value * (double)generalProps.dpi / 914400;
            }
            if (outline.GetFirstChild<A.NoFill>() != null)
            {
                shapePr->line.lbStyle = 1;
            }
            A.SolidFill lineFill = outline.GetFirstChild<A.SolidFill>();
            if (lineFill != null)
            {
                AddSolidFillProp(generalProps, lineFill, &shapePr->line);
            }
        }
        return (int)ErrorCode.NoError;
    }

    /// <summary>
    /// Copies the points of a number cache or literal into the data's values (and, with numToStr,
    /// their texts as written), each at its index; points left out are 0.
    /// </summary>
    internal static unsafe int ConvertNumberData(ChartData* a, NumberDataType numberData, Formula formula, int numToStr, GeneralProperties generalProps)
    {
        var points = numberData.Elements<NumericPoint>().ToList();
        // The declared point count wins over the number of points present, so a sparse cache keeps
        // its full length.
        int count = (int)(numberData.PointCount?.Val?.Value ?? (uint)points.Count);
        AllocateChartData(a, count);
        foreach (NumericPoint point in points)
        {
            int index = (int)point.Index.Value;
            // A point whose index is at or past the count is dropped, and a point without a value
            // leaves its slot at 0 and null.
            if (index < count && point.NumericValue != null)
            {
                // The XML writes numbers with a period whatever the locale, hence the invariant
                // culture; text that isn't a number throws here.
                a->values[index] = double.Parse(point.NumericValue.Text, CultureInfo.InvariantCulture);
                if (numToStr != 0)
                {
                    // The text is kept exactly as written and stays allocated until FreeChartData
                    // releases it.
                    a->texts[index] = (char*)Marshal.StringToHGlobalUni(point.NumericValue.Text);
                }
            }
        }
        return (int)ErrorCode.NoError;
    }

    /// <summary>
    /// Copies the points of a string cache or literal into the data's texts, each at its index;
    /// with multiLevel, the points of the first level.
    /// </summary>
    internal static unsafe int ConvertStringData(ChartData* a, OpenXmlCompositeElement stringData, Formula formula, int multiLevel, GeneralProperties generalProps)
    {
        // For a multi-level string, the first Level's points are read, or the element's own points
        // when it has no Level.
        OpenXmlCompositeElement source = multiLevel != 0 ? (OpenXmlCompositeElement)stringData.GetFirstChild<Level>() ?? stringData : stringData;
        var points = source.Elements<StringPoint>().ToList();
        // The count comes from the outer element's PointCount even when the points come from a
        // level.
        int count = (int)(stringData.GetFirstChild<PointCount>()?.Val?.Value ?? (uint)points.Count);
        AllocateChartData(a, count);
        foreach (StringPoint point in points)
        {
            int index = (int)point.Index.Value;
            if (index < count && point.NumericValue != null)
            {
                a->texts[index] = (char*)Marshal.StringToHGlobalUni(point.NumericValue.Text);
            }
        }
        return (int)ErrorCode.NoError;
    }

    static unsafe void AllocateChartData(ChartData* a, int count)
    {
        a->count = count;
        // At least one slot is allocated even for a zero count, so FreeChartData always has real
        // blocks to free.
        a->values = (double*)Marshal.AllocHGlobal(sizeof(double) * Math.Max(count, 1));
        a->texts = (char**)Marshal.AllocHGlobal(IntPtr.Size * Math.Max(count, 1));
        // The zeroing means every point missing from the XML reads as 0 with no text.
        for (int i = 0; i < count; i++)
        {
            a->values[i] = 0;
            a->texts[i] = null;
        }
    }

    internal static unsafe void FreeChartData(ChartData* p)
    {
        for (int i = 0; i < p->count; i++)
        {
            // Null texts pass IntPtr.Zero, which Marshal.FreeHGlobal ignores.
            Marshal.FreeHGlobal((IntPtr)p->texts[i]);
        }
        Marshal.FreeHGlobal((IntPtr)p->values);
        Marshal.FreeHGlobal((IntPtr)p->texts);
        // After the reset, a second call frees nothing, because the count is 0 and the pointers
        // are null.
        p->count = 0;
        p->values = null;
        p->texts = null;
    }

    /// <summary>
    /// One series as the renderers draw it: its name, values, categories or x values, and colours.
    /// </summary>
    class ChartSeries
    {
        public string name;
        public double[] values;
        /// <summary>The values as read, where values hold the shares of a percent-stacked chart.</summary>
        public double[] labelValues;
        public string[] categories;
        public double[] xValues;
        public uint fill;
        public uint line;
        public bool noFill;
        public bool noLine;
        public double lineWidth;
    }

    /// <summary>
    /// Reads a series' data through ConvertDataFromXml: numbers from a value element, texts from a
    /// category element (numbers when the categories are numeric).
    /// </summary>
    static unsafe string[] ReadTexts(OpenXmlCompositeElement data, GeneralProperties generalProps, out double[] numbers)
    {
        numbers = null;
        if (data == null)
        {
            return null;
        }
        ChartData chartData = new ChartData();
        InitChartData(&chartData);
        // A number reference or literal is preferred, and only without one are string forms looked
        // for.
        OpenXmlCompositeElement reference = data.GetFirstChild<NumberReference>() ?? (OpenXmlCompositeElement)data.GetFirstChild<NumberLiteral>();
        bool isNumber = reference != null;
        if (!isNumber)
        {
            reference = data.GetFirstChild<StringReference>() ?? data.GetFirstChild<MultiLevelStringReference>() ?? (OpenXmlCompositeElement)data.GetFirstChild<StringLiteral>();
        }
        if (reference == null)
        {
            return null;
        }
        chartData.dataType = Convert.ToInt32(isNumber ? _ChartData._DataType.AXISDATA_NUMBER : _ChartData._DataType.AXISDATA_TEXTSTRINGS);
        // Literals hold their points inline and are passed as 0; references, with their cached
        // points, are passed as 1.
        int isReference = reference is NumberLiteral || reference is StringLiteral ? 0 : 1;
        ConvertDataFromXml(&chartData, reference, isReference, reference is MultiLevelStringReference ? 1 : 0, 1, generalProps);
        var texts = new string[chartData.count];
        if (isNumber)
        {
            numbers = new double[chartData.count];
        }
        for (int i = 0; i < chartData.count; i++)
        {
            // Points without text come back as empty strings, so every entry of the returned array
            // is non-null.
            texts[i] = chartData.texts[i] == null ? "" : new string(chartData.texts[i]);
            if (isNumber)
            {
                numbers[i] = chartData.values[i];
            }
        }
        // Everything the caller needs has been copied into managed arrays first, so nothing
        // returned points into the freed memory.
        FreeChartData(&chartData);
        return texts;
    }

    /// <summary>
    /// Series and pie slices take these accents in turn: index 6 wraps back to accent1.
    /// </summary>
    static readonly string[] Accents = { "accent1", "accent2", "accent3", "accent4", "accent5", "accent6" };

    /// <summary>
    /// The series of a chart group, in order, with their colours: the series' own shape properties,
    /// else the theme's accents in turn.
    /// </summary>
    static unsafe List<ChartSeries> ReadSeries(OpenXmlCompositeElement group, GeneralProperties generalProps)
    {
        var list = new List<ChartSeries>();
        foreach (OpenXmlCompositeElement element in group.ChildElements.OfType<OpenXmlCompositeElement>().Where(e => e.LocalName == "ser"))
        {
            var series = new ChartSeries();
            // The name is the first cached value under the series text, or "Series n" counting
            // from 1 in document order.
            series.name = element.GetFirstChild<SeriesText>()?.Descendants<NumericValue>().FirstOrDefault()?.Text ?? "Series " + (list.Count + 1);
            // Scatter series keep their y values in YValues, so that is the fallback when Values
            // is missing; the texts read here are discarded.
            ReadTexts((OpenXmlCompositeElement)element.GetFirstChild<Values>() ?? element.GetFirstChild<YValues>(), generalProps, out series.values);
            // An empty array lets every renderer take the values' length without a null check.
            series.values = series.values ?? new double[0];
            // xValues is set only when the categories or x values are numbers; text categories
            // leave it null.
            series.categories = ReadTexts((OpenXmlCompositeElement)element.GetFirstChild<CategoryAxisData>() ?? element.GetFirstChild<XValues>(), generalProps, out series.xValues);
            // The accent is chosen before the series is added, so list.Count is this series'
            // zero-based position.
            uint accent = ThemeColorVal(generalProps, new A.SchemeColor { Val = new EnumValue<A.SchemeColorValues> { InnerText = Accents[list.Count % Accents.Length] } });
            series.fill = series.line = accent;
            series.lineWidth = 1;
            _SHAPEPR shapePr = new _SHAPEPR();
            ChartShapeProperties properties = element.GetFirstChild<ChartShapeProperties>();
            // The part's own colours replace the accent only when the conversion succeeds.
            if (properties != null && ConvertChartShapePropertiesToShapePr(properties, &shapePr, generalProps) == (int)ErrorCode.NoError)
            {
                if (shapePr.fill.lbStyle == 0)
                {
                    series.fill = (uint)shapePr.fill.lbColor;
                }
                if (shapePr.line.lbStyle == 0)
                {
                    series.line = (uint)shapePr.line.lbColor;
                }
                series.noFill = shapePr.fill.lbStyle == 1;
                series.noLine = shapePr.line.lbStyle == 1;
                // Without a positive width, the line stays 1 pixel wide.
                if (shapePr.lineWidth > 0)
                {
                    series.lineWidth = shapePr.lineWidth;
                }
            }
            list.Add(series);
        }
        return list;
    }

    static unsafe void Fill(ltdrw.Engine* engine, uint color, L_POINTD[] points)
    {
        ltdrw.Brush* brush;
        SetDrawBrush(engine, color, 0, 0, &brush);
        fixed (L_POINTD* p = points)
        {
            AddDrawPolygon(engine, null, brush, p, points.Length, 0);
        }
        FreeDrawBrush(engine, brush, &brush);
    }

    static unsafe void Rectangle(ltdrw.Engine* engine, uint color, double x, double y, double width, double height)
    {
        ltdrw.Brush* brush;
        SetDrawBrush(engine, color, 0, 0, &brush);
        AddDrawRectangle(engine, null, brush, x, y, width, height);
        FreeDrawBrush(engine, brush, &brush);
    }

    static unsafe void Line(ltdrw.Engine* engine, uint color, double width, double x1, double y1, double x2, double y2)
    {
        ltdrw.Pen* pen;
        SetDrawPen(engine, color, 0, width, &pen, null);
        AddDrawLine(engine, pen, x1, y1, x2, y2);
        FreeDrawPen(engine, pen, &pen);
    }

    static unsafe void Text(ltdrw.Engine* engine, string text, double x, double y, double width, double height)
    {
        fixed (char* p = text)
        {
            // Text is always drawn in opaque black with default alignments.
            AddDrawText(engine, p, text.Length, null, x, y, width, height, 0xFF000000u, 0, default(ltdrw.Alignment), default(ltdrw.Alignment));
        }
    }

    static string Number(double value)
    {
        // At most two decimals and no trailing zeros: 1.234 gives "1.23" and 3.0 gives "3".
        return value.ToString("0.##", CultureInfo.InvariantCulture);
    }

    /// <summary>
    /// The chart's title: its rich text, else the formula's cached text, else nothing.
    /// </summary>
    static string TitleText(Chart chart)
    {
        DocumentFormat.OpenXml.Drawing.Charts.Title title = chart.Title;
        // A title is hidden whenever automatic title deletion is set, even when a title element is
        // present.
        if (title == null || (chart.AutoTitleDeleted?.Val?.Value ?? false))
        {
            return null;
        }
        string text = string.Concat(title.Descendants<A.Text>().Select(t => t.Text));
        // Rich-text runs are joined without separators; when there are none, the formula's cached
        // values are used instead.
        return text.Length > 0 ? text : string.Concat(title.Descendants<NumericValue>().Select(v => v.Text));
    }

    /// <summary>
    /// Draws the title across the top of the chart and returns the rectangle left below it.
    /// </summary>
    static unsafe L_RECTD DrawTitle(ltdrw.Engine* engine, Chart chart, L_RECTD rect)
    {
        string title = TitleText(chart);
        if (!string.IsNullOrEmpty(title))
        {
            // The title takes a tenth of the height: a 400-pixel-high chart gives the title 40
            // pixels and the plot area the 360 below it.
            double height = (rect.bottom - rect.top) * 0.1;
            Text(engine, title, rect.left, rect.top, rect.right - rect.left, height);
            rect.top += height;
        }
        return rect;
    }

    /// <summary>
    /// The plot area: its manual inner layout as factors of the chart, else the chart less room
    /// for the axis labels.
    /// </summary>
    static unsafe L_RECTD PlotRectangle(PlotArea plotArea, L_RECTD rect)
    {
        double width = rect.right - rect.left, height = rect.bottom - rect.top;
        _LAYOUT layout = new _LAYOUT();
        // Only a manual layout moves the plot area; a layout element without one falls to the
        // default margins.
        if (plotArea.Layout != null && ConvertLayoutFromXml(plotArea.Layout, &layout) == (int)ErrorCode.NoError && plotArea.Layout.GetFirstChild<ManualLayout>() != null)
        {
            double x = rect.left + layout.x * width, y = rect.top + layout.y * height;
            // In edge mode w names the right edge, so the width is that edge less x: with a
            // 500-pixel width, x = 0.1 and w = 0.8, the plot runs from left + 50 to left + 400,
            // 350 pixels wide.
            double w = layout.wMode == (int)_LAYOUT_MODE.LAYOUT_MODE_EDGE ? rect.left + layout.w * width - x : layout.w * width;
            double h = layout.hMode == (int)_LAYOUT_MODE.LAYOUT_MODE_EDGE ? rect.top + layout.h * height - y : layout.h * height;
            return new L_RECTD { left = x, top = y, right = x + w, bottom = y + h };
        }
        // By default, 12% of the width on the left and of the height at the bottom are kept for
        // axis labels, and 5% on the other two sides.
        return new L_RECTD { left = rect.left + width * 0.12, top = rect.top + height * 0.05, right = rect.right - width * 0.05, bottom = rect.bottom - height * 0.12 };
    }

    /// <summary>
    /// A value axis: its scaling (minimum, maximum, log base, orientation) from the chart, else the
    /// data's range from 0 with some room above; maps values to a position between low and high.
    /// </summary>
    class ValueScale
    {
        public double min, max, logBase;
        public bool reverse, percent;
        public Axis._TickMark tickMark = Axis._TickMark.AXISTICKMARK_OUT;

        public double Place(double value, double low, double high)
        {
            // On a log scale, values below min are raised to min, so zero and negatives land at
            // the low end instead of taking a logarithm. On a linear scale from 0 to 100, the
            // value 25 placed from low 300 to high 100 gives 300 - 200 * 0.25 = 250.
            double f = logBase > 1
                ? (Math.Log(Math.Max(value, min)) - Math.Log(min)) / (Math.Log(max) - Math.Log(min))
                : (value - min) / (max - min);
            return low + (high - low) * (reverse ? 1 - f : f);
        }

        public IEnumerable<double> Ticks()
        {
            if (logBase > 1)
            {
                // Log ticks are min times successive powers of the base; the 1.0001 factor keeps
                // max itself despite rounding in the products.
                for (double v = min; v <= max * 1.0001; v *= logBase)
                {
                    yield return v;
                }
                yield break;
            }
            // A linear axis always gets six ticks, five equal intervals from min to max.
            double step = (max - min) / 5;
            for (int i = 0; i <= 5; i++)
            {
                yield return min + step * i;
            }
        }
    }

    static unsafe ValueScale ReadScale(OpenXmlCompositeElement axisElement, IEnumerable<double> data)
    {
        Axis axis = new Axis();
        // The tick mark defaults to outside when the axis element gives none.
        axis.majorTickMark = Axis._TickMark.AXISTICKMARK_OUT;
        Scaling scaling = axisElement?.GetFirstChild<Scaling>();
        if (scaling != null)
        {
            ConvertScalingFromXml(&axis, scaling);
        }
        MajorTickMark tickMark = axisElement?.GetFirstChild<MajorTickMark>();
        if (tickMark != null)
        {
            ConvertTickMarkTypeFromXml(&axis, tickMark, &axis.majorTickMark);
        }
        // Empty data becomes a single 0, so Min and Max below never throw.
        double[] values = data.DefaultIfEmpty(0).ToArray();
        var scale = new ValueScale { logBase = axis.logBase, reverse = axis.reverse == (int)Axis._AXIS_REVERSE.AXIS_REVERSE, tickMark = axis.majorTickMark };
        if (scale.logBase > 1)
        {
            // Unset log bounds snap outward to powers of the base around the positive values: base
            // 10 with values from 3 to 450 gives 1 and 1000. With no positive values, both fall
            // back to 1.
            scale.min = axis.minFlag != 0 ? axis.min : Math.Pow(scale.logBase, Math.Floor(Math.Log(values.Where(v => v > 0).DefaultIfEmpty(1).Min(), scale.logBase)));
            scale.max = axis.maxFlag != 0 ? axis.max : Math.Pow(scale.logBase, Math.Ceiling(Math.Log(values.Where(v => v > 0).DefaultIfEmpty(1).Max(), scale.logBase)));
        }
        else
        {
            // An unset linear minimum is never above 0, so bars and areas grow from the zero line.
            scale.min = axis.minFlag != 0 ? axis.min : Math.Min(0, values.Min());
            scale.max = axis.maxFlag != 0 ? axis.max : NiceMaximum(values.Max());
        }
        // Equal or inverted bounds would make Place divide by zero or run backwards: a given min
        // and max of 5 become 5 and 6.
        if (scale.max <= scale.min)
        {
            scale.max = scale.min + 1;
        }
        return scale;
    }

    /// <summary>
    /// The smallest of 1, 2, 2.5, 5 and 10 times a power of ten that is at least value.
    /// </summary>
    static double NiceMaximum(double value)
    {
        if (value <= 0)
        {
            return 1;
        }
        // The power is the largest power of ten not above the value: 230 gives 100, and the steps
        // 100 and 200 fall short, so 250 is returned.
        double power = Math.Pow(10, Math.Floor(Math.Log10(value)));
        foreach (double step in new[] { 1, 2, 2.5, 5, 10 })
        {
            if (step * power >= value)
            {
                return step * power;
            }
        }
        return 10 * power;
    }

    /// <summary>
    /// Draws the axes on the left and bottom of the plot: the value axis with its ticks (out, in,
    /// crossing or none) and labels, the category axis with a tick between categories and each
    /// category's label.
    /// </summary>
    static unsafe void DrawAxes(ltdrw.Engine* engine, L_RECTD plot, ValueScale scale, string[] categories, bool horizontal)
    {
        // Both axes are always drawn on the left and bottom edges, whichever way the bars run.
        const uint AxisColor = 0xFF868686u;
        Line(engine, AxisColor, 1, plot.left, plot.top, plot.left, plot.bottom);
        Line(engine, AxisColor, 1, plot.left, plot.bottom, plot.right, plot.bottom);
        // Out and in ticks reach 5 pixels beyond or within the axis line, and a crossing tick does
        // both.
        double outside = scale.tickMark == Axis._TickMark.AXISTICKMARK_OUT || scale.tickMark == Axis._TickMark.AXISTICKMARK_CROSS ? 5 : 0;
        double inside = scale.tickMark == Axis._TickMark.AXISTICKMARK_IN || scale.tickMark == Axis._TickMark.AXISTICKMARK_CROSS ? 5 : 0;
        foreach (double value in scale.Ticks())
        {
            if (horizontal)
            {
                double x = scale.Place(value, plot.left, plot.right);
                if (outside + inside > 0)
                {
                    Line(engine, AxisColor, 1, x, plot.bottom - inside, x, plot.bottom + outside);
                }
                // A horizontal chart puts the value axis along the bottom, with each label centred
                // in 40 pixels under its tick.
                Text(engine, Number(value) + (scale.percent ? "%" : ""), x - 20, plot.bottom + 6, 40, 14);
            }
            else
            {
                double y = scale.Place(value, plot.bottom, plot.top);
                if (outside + inside > 0)
                {
                    Line(engine, AxisColor, 1, plot.left - outside, y, plot.left + inside, y);
                }
                Text(engine, Number(value) + (scale.percent ? "%" : ""), plot.left - 46, y - 7, 40, 14);
            }
        }
        int count = categories?.Length ?? 0;
        for (int i = 0; i < count; i++)
        {
            if (horizontal)
            {
                // With horizontal bars, the categories run down the left side, one equal band each
                // from the top.
                double size = (plot.bottom - plot.top) / count;
                Text(engine, categories[i], plot.left - 46, plot.top + size * i, 40, size);
            }
            else
            {
                double size = (plot.right - plot.left) / count;
                Text(engine, categories[i], plot.left + size * i, plot.bottom + 6, size, 14);
            }
        }
    }

    /// <summary>
    /// Draws a chart part's plot area, axes and series into the engine within the chart rectangle:
    /// bar and column, line, area, scatter and radar charts on their axes, and 2D pies.
    /// </summary>
    internal static unsafe int RasterPlotAreaAndAxes(ChartSpace chartSpace, GeneralProperties generalProps, ltdrw.Engine* engineDispatch, L_RECTD* chartRect)
    {
        Chart chart = chartSpace.GetFirstChild<Chart>();
        PlotArea plotArea = chart.PlotArea;
        // The title is drawn first, and the plot area is laid out in what remains below it.
        L_RECTD plot = PlotRectangle(plotArea, DrawTitle(engineDispatch, chart, *chartRect));

        // Groups are drawn in the plot area's order, so a later group paints over an earlier one.
        foreach (OpenXmlCompositeElement group in plotArea.ChildElements.OfType<OpenXmlCompositeElement>())
        {
            if (group is PieChart || group is DoughnutChart)
            {
                // Pies drawn here are flat: a depth of 0 keeps the full circle and skips the
                // sides.
                DrawPie(engineDispatch, group, generalProps, plot, 0);
                continue;
            }
            // Other children of the plot area, such as axes and layout, are skipped.
            if (!(group is BarChart || group is Bar3DChart || group is LineChart || group is Line3DChart || group is AreaChart || group is Area3DChart || group is ScatterChart || group is RadarChart))
            {
                continue;
            }
            List<ChartSeries> series = ReadSeries(group, generalProps);
            // All series share the categories of the first series that has any.
            string[] categories = series.Select(s => s.categories).FirstOrDefault(c => c != null);
            // The last value axis carries the values; for a scatter chart, the first one is taken
            // as the x axis.
            OpenXmlCompositeElement valueAxis = plotArea.Elements<ValueAxis>().LastOrDefault();
            if (group is RadarChart radar)
            {
                DrawRadar(engineDispatch, radar, series, generalProps, plot, ReadScale(valueAxis, series.SelectMany(s => s.values)));
                continue;
            }
            if (group is ScatterChart scatter)
            {
                DrawScatter(engineDispatch, scatter, series, generalProps, plot, ReadScale(plotArea.Elements<ValueAxis>().FirstOrDefault(), series.SelectMany(s => s.xValues ?? new double[0])), ReadScale(valueAxis, series.SelectMany(s => s.values)));
                continue;
            }
            // Bar groups are classed as columns to read their grouping; DrawBars itself decides
            // between vertical and horizontal.
            _CHARTTYPE type = group is LineChart || group is Line3DChart ? _CHARTTYPE.CHARTTYPE_LINE : group is AreaChart || group is Area3DChart ? _CHARTTYPE.CHARTTYPE_AREA : _CHARTTYPE.CHARTTYPE_COLUMN;
            _SeriesGrouping grouping = LeadtoolsClass1.Module1.GetChartGroupingType(group, type);
            bool stacked = grouping == _SeriesGrouping.Grouping_Stacked || grouping == _SeriesGrouping.Grouping_PercentStacked;
            // The longest series sets the category count, and shorter series simply end early.
            int points = series.Select(s => s.values.Length).DefaultIfEmpty(0).Max();
            if (grouping == _SeriesGrouping.Grouping_PercentStacked)
            {
                // A share is a value over the sum of the category's value sizes.
                double[] sizes = Enumerable.Range(0, points).Select(i => series.Sum(s => i < s.values.Length ? Math.Abs(s.values[i]) : 0)).ToArray();
                foreach (ChartSeries s in series)
                {
                    // The original values are kept for labels, since values now hold shares from
                    // -100 to 100.
                    s.labelValues = s.values;
                    s.values = s.values.Select((v, i) => sizes[i] != 0 ? 100 * v / sizes[i] : 0).ToArray();
                }
            }
            // Stacked, a category's positive values rise from 0 and its negative ones fall from it.
            double[] totals = stacked ? Enumerable.Range(0, points).SelectMany(i => new[] { series.Sum(s => i < s.values.Length ? Math.Max(0, s.values[i]) : 0), series.Sum(s => i < s.values.Length ? Math.Min(0, s.values[i]) : 0) }).ToArray() : series.SelectMany(s => s.values).ToArray();
            ValueScale scale = ReadScale(valueAxis, totals);
            // Only percent stacking appends "%" to the value axis labels.
            scale.percent = grouping == _SeriesGrouping.Grouping_PercentStacked;
            if (group is BarChart || group is Bar3DChart)
            {
                DrawBars(engineDispatch, group, series, generalProps, plot, scale, categories, stacked);
            }
            else
            {
                // Lines and areas always have a vertical value axis, so the axes are drawn here
                // before the series.
                DrawAxes(engineDispatch, plot, scale, categories, false);
                DrawLinesOrAreas(engineDispatch, group, series, generalProps, plot, scale, stacked, type == _CHARTTYPE.CHARTTYPE_AREA);
            }
        }
        return (int)LTRASTERIZER_ERRORS.LTRASTERERR_SUCCESS;
    }

    /// <summary>
    /// Whether the group's data labels, read without error, show values.
    /// </summary>
    static unsafe bool ShowsValues(_DLBLS* labels, int count)
    {
        // The count is read as an error code: anything other than NoError, such as the -1 for
        // charts without line options, turns labels off.
        return count == (int)ErrorCode.NoError && labels->delete == 0 && labels->value != 0;
    }

    static unsafe void DrawBars(ltdrw.Engine* engine, OpenXmlCompositeElement group, List<ChartSeries> series, GeneralProperties generalProps, L_RECTD plot, ValueScale scale, string[] categories, bool stacked)
    {
        _BarChart options = new _BarChart();
        ConvertBarChartFromXml(group, &options, generalProps);
        bool horizontal = options.type == (int)_BarChart._BAR_CHART_TYPE.BARCHART_TYPE_HORISONTAL;
        // DrawBars passes 0, so only the label flags themselves decide.
        bool labels = options.hasDataLabels != 0 && ShowsValues(&options._dLbls, 0);
        DrawAxes(engine, plot, scale, categories, horizontal);
        int count = series.Select(s => s.values.Length).DefaultIfEmpty(0).Max();
        if (count == 0)
        {
            return;
        }
        // Each category gets an equal slot along the category direction.
        double slot = (horizontal ? plot.bottom - plot.top : plot.right - plot.left) / count;
        int across = stacked ? 1 : series.Count;
        // Slot 100 with 3 series and a gap width of 150 gives bars of 100 / 4.5 ≈ 22.2, a leading
        // gap of 22.2 * 150 / 200 ≈ 16.7, and 16.7 + 66.7 + 16.7 = 100.
        double bar = slot / (across + options.gapWidth / 100.0);
        double[] bases = new double[count], negativeBases = new double[count];
        for (int s = 0; s < series.Count; s++)
        {
            for (int i = 0; i < series[s].values.Length; i++)
            {
                // Negative values stack downward from their own base, so they never offset the
                // positive ones.
                double[] stack = series[s].values[i] < 0 ? negativeBases : bases;
                // Unstacked bars start at 0, or at the nearer bound when 0 lies outside the scale.
                double from = stacked ? stack[i] : Math.Max(scale.min, Math.Min(0, scale.max));
                double to = stacked ? from + series[s].values[i] : series[s].values[i];
                stack[i] = to;
                // Stacked series share one bar position; unstacked ones sit side by side in series
                // order.
                double start = slot * i + bar * options.gapWidth / 200.0 + (stacked ? 0 : bar * s);
                if (horizontal)
                {
                    double x1 = scale.Place(Math.Min(from, to), plot.left, plot.right), x2 = scale.Place(Math.Max(from, to), plot.left, plot.right);
                    Rectangle(engine, series[s].fill, x1, plot.top + start, x2 - x1, bar);
                    if (labels)
                    {
                        // Labels show the values as read, even when percent stacking has turned
                        // the bars into shares.
                        Text(engine, Number((series[s].labelValues ?? series[s].values)[i]), x2 + 2, plot.top + start, 40, bar);
                    }
                }
                else
                {
                    // On screen, y grows downward, so the larger value gives the top edge y1.
                    double y1 = scale.Place(Math.Max(from, to), plot.bottom, plot.top), y2 = scale.Place(Math.Min(from, to), plot.bottom, plot.top);
                    Rectangle(engine, series[s].fill, plot.left + start, y1, bar, y2 - y1);
                    if (labels)
                    {
                        Text(engine, Number((series[s].labelValues ?? series[s].values)[i]), plot.left + start, y1 - 14, bar, 14);
                    }
                }
            }
        }
    }

    static unsafe void DrawLinesOrAreas(ltdrw.Engine* engine, OpenXmlCompositeElement group, List<ChartSeries> series, GeneralProperties generalProps, L_RECTD plot, ValueScale scale, bool stacked, bool area)
    {
        _LineChart options = new _LineChart();
        // Only a 2D line group reads its options. Other groups keep zeroed options and -1, which
        // gives no labels and no markers.
        int labelCount = group is LineChart ? LeadtoolsClass1.Module1.LineChartOption(group, &options, generalProps) : -1;
        bool labels = options.dLbls_INIT != 0 && ShowsValues(&options._dLbls, labelCount);
        int count = series.Select(s => s.values.Length).DefaultIfEmpty(0).Max();
        // The slot is guarded with at least one category, so an empty group doesn't divide by
        // zero.
        double slot = (plot.right - plot.left) / Math.Max(count, 1);
        double[] bases = new double[count];
        for (int s = 0; s < series.Count; s++)
        {
            var points = new L_POINTD[series[s].values.Length];
            for (int i = 0; i < points.Length; i++)
            {
                double value = series[s].values[i] + (stacked ? bases[i] : 0);
                // Each point sits in the middle of its category's slot.
                points[i] = new L_POINTD { x = plot.left + slot * (i + 0.5), y = scale.Place(value, plot.bottom, plot.top) };
            }
            if (area)
            {
                // An area's outline runs along the points, then back along its base in reverse:
                // the running stack for stacked areas, otherwise 0, or the minimum when that is
                // above 0.
                var outline = points.Concat(Enumerable.Range(0, points.Length).Reverse().Select(i => new L_POINTD { x = points[i].x, y = scale.Place(stacked ? bases[i] : Math.Max(scale.min, 0), plot.bottom, plot.top) })).ToArray();
                Fill(engine, series[s].fill, outline);
            }
            else if (!series[s].noLine)
            {
                for (int i = 1; i < points.Length; i++)
                {
                    Line(engine, series[s].line, series[s].lineWidth, points[i - 1].x, points[i - 1].y, points[i].x, points[i].y);
                }
            }
            for (int i = 0; i < points.Length; i++)
            {
                // Markers are 6-pixel squares in the line colour, and areas never get them.
                if (!area && options.showMarker != 0)
                {
                    Rectangle(engine, series[s].line, points[i].x - 3, points[i].y - 3, 6, 6);
                }
                if (labels)
                {
                    Text(engine, Number((series[s].labelValues ?? series[s].values)[i]), points[i].x - 20, points[i].y - 16, 40, 14);
                }
                if (stacked)
                {
                    // The running base grows only after the series is drawn, so the next series
                    // stacks on top of this one.
                    bases[i] += series[s].values[i];
                }
            }
        }
    }

    static unsafe void DrawScatter(ltdrw.Engine* engine, ScatterChart group, List<ChartSeries> series, GeneralProperties generalProps, L_RECTD plot, ValueScale xScale, ValueScale yScale)
    {
        _ScatterChart options = new _ScatterChart();
        int labelCount = LeadtoolsClass1.Module1.ScatterChartOption(group, &options, generalProps);
        bool labels = options.dLbls_INIT != 0 && ShowsValues(&options._dLbls, labelCount);
        // Lines are drawn for every style except Marker and None, and markers for every style
        // except Line and Smooth.
        bool lines = options.scatterStyle != (int)SCATTER_STYLE.ScatterStyle_Marker && options.scatterStyle != (int)SCATTER_STYLE.ScatterStyle_None;
        bool markers = options.scatterStyle != (int)SCATTER_STYLE.ScatterStyle_Line && options.scatterStyle != (int)SCATTER_STYLE.ScatterStyle_Smooth;
        // The y axis is drawn as a value axis without categories; the x axis gets labels at its
        // ticks but no tick marks.
        DrawAxes(engine, plot, yScale, null, false);
        foreach (double value in xScale.Ticks())
        {
            Text(engine, Number(value), xScale.Place(value, plot.left, plot.right) - 20, plot.bottom + 6, 40, 14);
        }
        foreach (ChartSeries s in series)
        {
            var points = Enumerable.Range(0, s.values.Length).Select(i => new L_POINTD
            {
                x = xScale.Place(s.xValues != null && i < s.xValues.Length ? s.xValues[i] : i + 1, plot.left, plot.right),
                y = yScale.Place(s.values[i], plot.bottom, plot.top),
            }).ToArray();
            for (int i = 0; i < points.Length; i++)
            {
                if (lines && i > 0 && !s.noLine)
                {
                    Line(engine, s.line, s.lineWidth, points[i - 1].x, points[i - 1].y, points[i].x, points[i].y);
                }
                if (markers)
                {
                    Rectangle(engine, s.line, points[i].x - 3, points[i].y - 3, 6, 6);
                }
                if (labels)
                {
                    Text(engine, Number(s.values[i]), points[i].x - 20, points[i].y - 16, 40, 14);
                }
            }
        }
    }

    static unsafe void DrawRadar(ltdrw.Engine* engine, RadarChart group, List<ChartSeries> series, GeneralProperties generalProps, L_RECTD plot, ValueScale scale)
    {
        _RadarChart options = new _RadarChart();
        int labelCount = LeadtoolsClass1.Module1.RadarChartOption(group, &options, generalProps);
        bool labels = options.dLbls_INIT != 0 && ShowsValues(&options._dLbls, labelCount);
        int count = series.Select(s => s.values.Length).DefaultIfEmpty(0).Max();
        double cx = (plot.left + plot.right) / 2, cy = (plot.top + plot.bottom) / 2;
        double radius = Math.Min(plot.right - plot.left, plot.bottom - plot.top) / 2;
        // Spokes run clockwise from twelve o'clock: with 4 categories, the point at index 1 lies
        // at 90 degrees, straight right of the centre.
        Func<int, double, L_POINTD> at = (i, r) => new L_POINTD { x = cx + r * Math.Sin(2 * Math.PI * i / count), y = cy - r * Math.Cos(2 * Math.PI * i / count) };
        for (int i = 0; i < count; i++)
        {
            L_POINTD end = at(i, radius);
            Line(engine, 0xFF868686u, 1, cx, cy, end.x, end.y);
        }
        foreach (ChartSeries s in series)
        {
            // Each value becomes a distance from the centre on the scale, from 0 to the radius.
            L_POINTD[] points = Enumerable.Range(0, s.values.Length).Select(i => at(i, scale.Place(s.values[i], 0, radius))).ToArray();
            if (options.radarStyle == (int)RADAR_STYLE.RadarStyle_filled)
            {
                Fill(engine, s.fill, points);
            }
            else
            {
                for (int i = 0; i < points.Length; i++)
                {
                    // The wrap to index 0 closes the outline back to the first point.
                    L_POINTD next = points[(i + 1) % points.Length];
                    Line(engine, s.line, s.lineWidth, points[i].x, points[i].y, next.x, next.y);
                }
            }
            // Markers are drawn only for the marker style.
            for (int i = 0; options.radarStyle == (int)RADAR_STYLE.RadarStyle_marker && i < points.Length; i++)
            {
                Rectangle(engine, s.line, points[i].x - 3, points[i].y - 3, 6, 6);
            }
            for (int i = 0; labels && i < points.Length; i++)
            {
                Text(engine, Number(s.values[i]), points[i].x - 20, points[i].y - 16, 40, 14);
            }
        }
    }

    /// <summary>
    /// The points of a slice of the ellipse in the rectangle, from start through sweep degrees
    /// clockwise from twelve o'clock, with its centre first.
    /// </summary>
    static L_POINTD[] Slice(L_RECTD rect, double start, double sweep)
    {
        double cx = (rect.left + rect.right) / 2, cy = (rect.top + rect.bottom) / 2;
        double rx = (rect.right - rect.left) / 2, ry = (rect.bottom - rect.top) / 2;
        // The rim gets one step per 10 degrees, with at least one: a 95-degree sweep gives 10
        // steps, so 11 rim points after the centre.
        int steps = Math.Max(1, (int)Math.Ceiling(sweep / 10));
        var points = new List<L_POINTD> { new L_POINTD { x = cx, y = cy } };
        for (int i = 0; i <= steps; i++)
        {
            double angle = (start + sweep * i / steps) * Math.PI / 180;
            // Sine for x and minus cosine for y turn clockwise from the top, because screen y
            // grows downward.
            points.Add(new L_POINTD { x = cx + rx * Math.Sin(angle), y = cy - ry * Math.Cos(angle) });
        }
        return points.ToArray();
    }

    /// <summary>
    /// Draws the first series of a pie as slices in the rectangle's largest centred square (an
    /// ellipse half as high for a 3D pie, with the front of each slice as a darker side), one
    /// colour per point when colours vary by point, with the values or percentages as labels.
    /// </summary>
    static unsafe void DrawPie(ltdrw.Engine* engine, OpenXmlCompositeElement group, GeneralProperties generalProps, L_RECTD plot, double depth)
    {
        _PieChart options = new _PieChart();
        // Colours vary by point unless the pie's options read below turn this off.
        options.varyColors = 1;
        int labelCount = LeadtoolsClass1.Module1.PieChartOption(group, &options, generalProps);
        // Labels appear when the data labels show either values or percentages.
        bool labels = options.dLbls_INIT != 0 && (ShowsValues(&options._dLbls, labelCount) || (labelCount == (int)ErrorCode.NoError && options._dLbls.delete == 0 && options._dLbls.percent != 0));
        // Only the first series is drawn, and its own fill is used when colours don't vary.
        ChartSeries series = ReadSeries(group, generalProps).FirstOrDefault();
        if (series == null)
        {
            return;
        }
        double size = Math.Min(plot.right - plot.left, plot.bottom - plot.top);
        double cx = (plot.left + plot.right) / 2, cy = (plot.top + plot.bottom) / 2;
        double height = depth > 0 ? size / 2 : size;
        // The ellipse is raised by half the depth so that its side, hanging below, stays centred
        // in the plot.
        var rect = new L_RECTD { left = cx - size / 2, right = cx + size / 2, top = cy - height / 2 - depth / 2, bottom = cy + height / 2 - depth / 2 };
        double total = series.values.Sum();
        double start = options.firstSliceAngle;
        // A zero or negative total draws no slices at all.
        for (int i = 0; i < series.values.Length && total > 0; i++)
        {
            // Values 1 and 3 give sweeps of 90 and 270 degrees.
            double sweep = 360 * series.values[i] / total;
            uint color = options.varyColors != 0 ? ThemeColorVal(generalProps, new A.SchemeColor { Val = new EnumValue<A.SchemeColorValues> { InnerText = Accents[i % Accents.Length] } }) : series.fill;
            if (depth > 0)
            {
                // Only the part of a slice between 90 and 270 degrees, the front half from three
                // o'clock round to nine, shows a side.
                double front = Math.Max(start, 90), back = Math.Min(start + sweep, 270);
                if (back > front)
                {
                    // Skipping the first point drops the centre, leaving the rim arc, which is
                    // joined to a copy of itself lowered by the depth.
                    L_POINTD[] edge = Slice(rect, front, back - front).Skip(1).ToArray();
                    Fill(engine, DarkenColorByValue(color, 76), edge.Concat(edge.Reverse().Select(p => new L_POINTD { x = p.x, y = p.y + depth })).ToArray());
                }
            }
            // Each slice's top is drawn after its side, so it covers the side's upper edge.
            Fill(engine, color, Slice(rect, start, sweep));
            if (labels)
            {
                double middle = (start + sweep / 2) * Math.PI / 180;
                string text = options._dLbls.percent != 0 ? Number(Math.Round(100 * series.values[i] / total)) + "%" : Number(series.values[i]);
                // The label sits a third of the size across and a third of the height up or down
                // from the centre, along the slice's middle angle.
                Text(engine, text, cx + size / 3 * Math.Sin(middle) - 20, cy - height / 3 * Math.Cos(middle) - 7, 40, 14);
            }
            start += sweep;
        }
    }

    /// <summary>
    /// Draws a chart part whose plot area holds a 3D pie: the title, then the pie tilted, with a
    /// depth of a tenth of its size times the scale.
    /// </summary>
    internal static unsafe int DrawPieChart(GeneralProperties generalProps, ltdrw.Engine* engineDispatch, ChartSpace chartSpace, L_RECTD* chartRect, double scale)
    {
        Chart chart = chartSpace.GetFirstChild<Chart>();
        L_RECTD plot = PlotRectangle(chart.PlotArea, DrawTitle(engineDispatch, chart, *chartRect));
        Pie3DChart pie = chart.PlotArea.GetFirstChild<Pie3DChart>();
        // A plot 300 by 200 at scale 1 gives a depth of 20; a scale below 0.1 counts as 0.1, so
        // the pie always has some depth.
        double depth = Math.Min(plot.right - plot.left, plot.bottom - plot.top) * 0.1 * Math.Max(scale, 0.1);
        DrawPie(engineDispatch, pie, generalProps, plot, depth);
        return (int)LTRASTERIZER_ERRORS.LTRASTERERR_SUCCESS;
    }
}
