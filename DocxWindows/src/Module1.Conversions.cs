/*
 * Stateless static helpers for rendering DOCX content and embedded charts. They convert colors
 * between RGB and HSL, lighten and darken them, parse OOXML and hex color strings, map chart XML
 * values to enums, send chart rendering to the Xlsx-aliased module, and turn twips and EMU into
 * pixels. Colors are packed as 0xAABBGGRR, with red in the low byte and alpha forced to 0xFF on
 * output. Hex parsing runs in a chain: ParseColor calls ExpandShortHex, then HexToColor, which
 * calls HexStringToBytes, which uses IsHexDigit and HexDigitValue. GetColor2TypeRgb calls
 * HslToRgbInvariant for HSL elements.
 */
extern alias Xlsx;
using System;
using System.Globalization;
using System.Runtime.InteropServices;
using DocumentFormat.OpenXml;
using DocumentFormat.OpenXml.Packaging;
using DocumentFormat.OpenXml.Wordprocessing;
using ChartsWindows;
using DocxWindows;
using D = DocumentFormat.OpenXml.Drawing;
using C = DocumentFormat.OpenXml.Drawing.Charts;

internal partial class Module1
{
    /// <summary>
    /// Writes hue, saturation and lightness, each as a 0..1 fraction, through the three pointers.
    /// Red is read from the low byte and blue from bits 16-23. Example: 0x0000FFFF (red 1, green 1,
    /// blue 0) gives l 0.5, s 1, and h = (1 - 0) / 6 = 1/6.
    /// </summary>
    internal static unsafe void RgbToHsl(uint rgb, double* h, double* s, double* l)
    {
        // The byte casts keep only the 8 bits of each channel, so any alpha in the top byte is
        // ignored.
        double red = (byte)rgb / 255.0;
        double green = (byte)((ushort)rgb >> 8) / 255.0;
        double blue = (byte)(rgb >> 16) / 255.0;
        *h = 0d;
        *s = 0d;
        *l = 0d;
        double upper = ((red > green) ? red : green);
        double max = ((upper > blue) ? upper : blue);
        double lower = ((red < green) ? red : green);
        double min = ((lower < blue) ? lower : blue);
        // The sum of max and min is used twice: halved it gives lightness, and it is also the
        // saturation divisor when lightness is 0.5 or less.
        double sum = min + max;
        double lightness = sum * 0.5;
        *l = lightness;
        // Black (lightness 0) returns early with hue and saturation left at the zeros written
        // above.
        if (lightness <= 0.0)
        {
            return;
        }

        double delta = max - min;
        *s = delta;
        // A gray, where all channels are equal, has delta 0, so it returns with saturation 0 and
        // hue 0 and never divides by delta below.
        if (delta <= 0.0)
        {
            return;
        }

        *s = delta / ((*l <= 0.5) ? sum : (2.0 - max - min));
        // Each distance is how far a channel sits below the maximum, scaled by delta to 0..1. The
        // branches below add a sextant offset (1, 3 or 5) so that the hue before dividing by 6
        // lands in the sector of the dominant channel.
        double redDistance = (max - red) / delta;
        double greenDistance = (max - green) / delta;
        double blueDistance = (max - blue) / delta;
        if (red == max)
        {
            *h = (green == min) ? (blueDistance + 5.0) : (1.0 - greenDistance);
        }
        else if (green == max)
        {
            *h = (blue == min) ? (redDistance + 1.0) : (3.0 - blueDistance);
        }
        else
        {
            *h = (red == min) ? (greenDistance + 3.0) : (5.0 - redDistance);
        }

        *h /= 6.0;
    }

    /// <summary>
    /// Does the reverse of RgbToHsl. It takes H, S and L as 0..1 fractions and returns an opaque
    /// 0xFFBBGGRR value. Example: H 1/6, S 1, L 0.5 gives high 1 and low 0, sextant 1, step 0, so
    /// red 1, green 1, blue 0, which returns 0xFF00FFFF.
    /// </summary>
    internal static uint HslToRgb(double H, double S, double L, double A)
    {
        double red = L;
        double green = L;
        double blue = L;
        // high is the value of the largest channel. When it is 0 (black), all three channels stay
        // at L.
        double high = (L <= 0.5) ? ((S + 1.0) * L) : (S + L - S * L);

        if (high > 0.0)
        {
            // low is the value of the smallest channel, 2L minus high.
            double low = L + L - high;
            H *= 6.0;
            // Truncating H*6 picks the sector from 0 to 5. An H of 1.0 or more gives 6 or above,
            // which no case matches, so the channels stay at L (gray).
            int sextant = (int)H;
            double step = (high - low) / high * high * (H - sextant);
            double rising = step + low;
            double falling = high - step;
            switch (sextant)
            {
                case 0:
                    red = high;
                    green = rising;
                    blue = low;
                    break;
                case 1:
                    red = falling;
                    green = high;
                    blue = low;
                    break;
                case 2:
                    red = low;
                    green = high;
                    blue = rising;
                    break;
                case 3:
                    red = low;
                    green = falling;
                    blue = high;
                    break;
                case 4:
                    red = rising;
                    green = low;
                    blue = high;
                    break;
                case 5:
                    red = high;
                    green = low;
                    blue = falling;
                    break;
            }
        }

        // Each channel is scaled to 0..255 and masked to one byte. Blue goes in bits 16-23 and red
        // in the low byte, matching the layout RgbToHsl reads.
        return 0xFF000000u | ((uint)(blue * 255.0) & 255u) << 16 | ((uint)(green * 255.0) & 255u) << 8 | (uint)(red * 255.0) & 255u;
    }

    /// <summary>
    /// Returns 1 when the value has no fractional part and 0 otherwise. The sign is removed first,
    /// so -3.0 returns 1 and -2.5 returns 0. NaN returns 0 because NaN never compares equal.
    /// </summary>
    internal static int IsWholeNumber(double value)
    {
        if (((value < 0.0) ? (value * -1.0) : value) == Math.Floor((value < 0.0) ? (value * -1.0) : value))
        {
            return 1;
        }

        return 0;
    }

    /// <summary>
    /// Moves each channel toward 255 by dGradVal scaled by that channel's remaining headroom, so a
    /// dGradVal of 255 gives white. Example: red 100 with dGradVal 51 becomes 155/255*51 + 100 =
    /// 131.
    /// </summary>
    internal static uint LightenColor(uint crBase, double dGradVal)
    {
        byte red = (byte)crBase;
        byte green = (byte)((ushort)crBase >> 8);
        byte blue = (byte)(crBase >> 16);
        double redRange = (255 - red) / 255.0;
        double greenRange = (255 - green) / 255.0;
        double blueRange = (255 - blue) / 255.0;
        // Results above 255 are clamped before the byte cast, so a large dGradVal saturates the
        // channel instead of wrapping around.
        double newRed = redRange * dGradVal + (uint)red;
        byte redOut = (byte)((uint)((newRed < 255.0) ? newRed : 255.0) & 255u);
        double newBlue = blueRange * dGradVal + (uint)blue;
        byte blueOut = (byte)((uint)((newBlue < 255.0) ? newBlue : 255.0) & 255u);
        double newGreen = greenRange * dGradVal + (uint)green;
        double greenOut = (newGreen < 255.0) ? newGreen : 255.0;
        return 0xFF000000u | (uint)blueOut << 16 | ((uint)greenOut & 255u) << 8 | redOut;
    }

    /// <summary>
    /// Moves each channel toward 0 in proportion to its own value. Example: red 200 with dGradVal
    /// 51 becomes 200 - 200/255*51 = 160. A dGradVal of 255 gives black. The output alpha is always
    /// 0xFF.
    /// </summary>
    internal static uint DarkenColor(uint crBase, double dGradVal)
    {
        byte red = (byte)crBase;
        byte green = (byte)((ushort)crBase >> 8);
        byte blue = (byte)(crBase >> 16);
        double redValue = (uint)red;
        double redStep = redValue / 255.0;
        double greenValue = (uint)green;
        double greenStep = greenValue / 255.0;
        double blueValue = (uint)blue;
        double blueStep = blueValue / 255.0;
        // Negative results, from a dGradVal above 255, are clamped to 0 before the byte cast.
        double newRed = redValue - redStep * dGradVal;
        byte redOut = (byte)((uint)((newRed > 0.0) ? newRed : 0.0) & 255u);
        double newBlue = blueValue - blueStep * dGradVal;
        byte blueOut = (byte)((uint)((newBlue > 0.0) ? newBlue : 0.0) & 255u);
        double newGreen = greenValue - greenStep * dGradVal;
        double greenOut = (newGreen > 0.0) ? newGreen : 0.0;
        return 0xFF000000u | (uint)blueOut << 16 | ((uint)greenOut & 255u) << 8 | redOut;
    }

    internal static int IsNaN(double value)
    {
        return _isnan(value);
    }

    /// <summary>
    /// Returns 1 when a and b differ by less than epsilon, and 0 otherwise.
    /// </summary>
    internal static int NearlyEqual(double a, double b, double epsilon)
    {
        // The exact-equality test comes first, so equal infinities count as equal even though
        // their difference is NaN.
        if (a != b && !(Math.Abs(a - b) < epsilon))
        {
            return 0;
        }

        return 1;
    }

    /// <summary>
    /// Copies StrSource into the caller's buffer of nDstLen characters through
    /// Xlsx::Module1.CopyString. A null or empty source, or a null destination, leaves the buffer
    /// untouched.
    /// </summary>
    internal static unsafe void CopyStringToBuffer(char* pszDest, int nDstLen, string StrSource)
    {
        if (!string.IsNullOrEmpty(StrSource) && pszDest != null)
        {
            // The string is copied into a null-terminated unmanaged block so it can be passed as a
            // char pointer, and that block is freed right after the copy.
            char* source = (char*)Marshal.StringToHGlobalUni(StrSource).ToPointer();
            Xlsx::Module1.CopyString(pszDest, (uint)nDstLen, source);
            Marshal.FreeHGlobal(new IntPtr(source));
        }
    }

    /// <summary>
    /// Uses the same HSL-to-RGB arithmetic as HslToRgb. Passing each byte through Convert.ToByte
    /// with an en-US provider returns the same byte, so the packed result matches HslToRgb for the
    /// same inputs.
    /// </summary>
    internal static uint HslToRgbInvariant(double H, double S, double L, double A)
    {
        CultureInfo provider = new CultureInfo("en-US");
        double red = L;
        double green = L;
        double blue = L;
        double high = (L <= 0.5) ? ((S + 1.0) * L) : (S + L - S * L);

        if (high > 0.0)
        {
            double low = L + L - high;
            H *= 6.0;
            int sextant = (int)H;
            double step = (high - low) / high * high * (H - sextant);
            double rising = step + low;
            double falling = high - step;
            switch (sextant)
            {
                case 0:
                    red = high;
                    green = rising;
                    blue = low;
                    break;
                case 1:
                    red = falling;
                    green = high;
                    blue = low;
                    break;
                case 2:
                    red = low;
                    green = high;
                    blue = rising;
                    break;
                case 3:
                    red = low;
                    green = falling;
                    blue = high;
                    break;
                case 4:
                    red = rising;
                    green = low;
                    blue = high;
                    break;
                case 5:
                    red = high;
                    green = low;
                    blue = falling;
                    break;
            }
        }

        // Each channel is masked to 0..255 before the conversion, so Convert.ToByte cannot
        // overflow here.
        uint blueByte = Convert.ToByte((object)(byte)((uint)(blue * 255.0) & 255u), provider);
        uint greenByte = Convert.ToByte((object)(byte)((uint)(green * 255.0) & 255u), provider);
        uint redByte = Convert.ToByte((object)(byte)((uint)(red * 255.0) & 255u), provider);
        return 0xFF000000u | blueByte << 16 | greenByte << 8 | redByte;
    }

    /// <summary>
    /// Same conversion as RgbToHsl, but does nothing, and leaves all outputs unchanged, if any of
    /// the three pointers is null.
    /// </summary>
    internal static unsafe void RgbToHslChecked(uint rgb, double* pH, double* pS, double* pL)
    {
        if (pH != null && pS != null && pL != null)
        {
            double red = (byte)rgb / 255.0;
            double green = (byte)((ushort)rgb >> 8) / 255.0;
            double blue = (byte)(rgb >> 16) / 255.0;
            *pH = 0d;
            *pS = 0d;
            *pL = 0d;
            double upper = ((red > green) ? red : green);
            double max = ((upper > blue) ? upper : blue);
            double lower = ((red < green) ? red : green);
            double min = ((lower < blue) ? lower : blue);
            double sum = min + max;
            double lightness = sum * 0.5;
            *pL = lightness;
            if (lightness <= 0.0)
            {
                return;
            }

            double delta = max - min;
            *pS = delta;
            if (delta <= 0.0)
            {
                return;
            }

            *pS = delta / ((*pL <= 0.5) ? sum : (2.0 - max - min));
            double redDistance = (max - red) / delta;
            double greenDistance = (max - green) / delta;
            double blueDistance = (max - blue) / delta;
            if (red == max)
            {
                *pH = (green == min) ? (blueDistance + 5.0) : (1.0 - greenDistance);
            }
            else if (green == max)
            {
                *pH = (blue == min) ? (redDistance + 1.0) : (3.0 - blueDistance);
            }
            else
            {
                *pH = (red == min) ? (greenDistance + 3.0) : (5.0 - redDistance);
            }

            *pH /= 6.0;
        }
    }

    /// <summary>
    /// Resolves a DrawingML color choice to a packed 0xAABBGGRR value. It checks HSL, preset, hex
    /// RGB, percentage RGB and system color in that order and returns the first one present. If
    /// none of them applies, it returns opaque black.
    /// </summary>
    internal static uint GetColor2TypeRgb(D.Color2Type Clr2Type)
    {
        if (Clr2Type.HslColor != null)
        {
            // A missing hue, saturation or luminance attribute counts as 0.
            int hue = (Clr2Type.HslColor.HueValue != null) ? Int32Value.ToInt32(Clr2Type.HslColor.HueValue) : 0;
            int saturation = (Clr2Type.HslColor.SatValue != null) ? Int32Value.ToInt32(Clr2Type.HslColor.SatValue) : 0;
            int luminance = (Clr2Type.HslColor.LumValue != null) ? Int32Value.ToInt32(Clr2Type.HslColor.LumValue) : 0;
            // The divisors scale the stored integers to the 0..1 fractions HslToRgbInvariant
            // expects. For example, a hue of 10800000 becomes 0.5 and a saturation of 50000
            // becomes 0.5.
            return HslToRgbInvariant(hue / 21600000.0, saturation / 100000.0, luminance / 100000.0, 1.0);
        }

        if (Clr2Type.PresetColor != null)
        {
            return Xlsx::Module1.GetPresetColor(Clr2Type.PresetColor);
        }

        // Without a usable val attribute, the result stays opaque black.
        if (Clr2Type.RgbColorModelHex != null)
        {
            uint result = 0xFF000000u;
            if (Clr2Type.RgbColorModelHex.Val != null && Clr2Type.RgbColorModelHex.Val.HasValue && Clr2Type.RgbColorModelHex.Val.InnerText != null)
            {
                // The hex text is read as 0xRRGGBB, and the next line swaps its bytes into the
                // low-red layout. Example: "FF8000" becomes 0xFF0080FF. Text that int.Parse
                // rejects throws out of this method.
                uint hexValue = (uint)int.Parse(Clr2Type.RgbColorModelHex.Val.InnerText, NumberStyles.AllowHexSpecifier);
                result = 0xFF000000u | (uint)(byte)hexValue << 16 | (uint)(byte)((ushort)hexValue >> 8) << 8 | (byte)(hexValue >> 16);
            }

            return result;
        }

        if (Clr2Type.RgbColorModelPercentage != null)
        {
            return Xlsx::Module1.GetPercentageColor(Clr2Type.RgbColorModelPercentage);
        }

        // Only the lastClr attribute of a system color is used, with the same byte swap as the hex
        // RGB case.
        if (Clr2Type.SystemColor != null && Clr2Type.SystemColor.LastColor != null)
        {
            uint lastColor = (uint)int.Parse(Clr2Type.SystemColor.LastColor.InnerText, NumberStyles.AllowHexSpecifier);
            return 0xFF000000u | (uint)(byte)lastColor << 16 | (uint)(byte)((ushort)lastColor >> 8) << 8 | (byte)(lastColor >> 16);
        }

        // Reached when no color child is present, or when a system color has no lastClr attribute.
        return 0xFF000000u;
    }

    /// <summary>
    /// Copies a chart shape's fill into the brush. A solid fill takes precedence over a gradient
    /// fill.
    /// </summary>
    internal static unsafe int ApplyShapeFill(GeneralProperties chartStruct, C.ChartShapeProperties chartSpProp, tagLOGBRUSH* pMyBrush)
    {
        if (chartStruct != null && chartSpProp != null && pMyBrush != null)
        {
            D.SolidFill solidFill = chartSpProp.GetFirstChild<D.SolidFill>();
            D.GradientFill gradientFill = chartSpProp.GetFirstChild<D.GradientFill>();
            // Returns 1 when a fill was applied and 0 when the properties have neither a solid nor
            // a gradient fill.
            if (solidFill != null)
            {
                Xlsx::Module1.AddSolidFillProp(chartStruct, solidFill, pMyBrush);
                return 1;
            }

            if (gradientFill != null)
            {
                Xlsx::Module1.AddGradientFillProp(chartStruct, gradientFill, pMyBrush);
                return 1;
            }

            return 0;
        }

        // -13 is the result whenever any argument is null.
        return -13;
    }

    /// <summary>
    /// Returns the named attribute boxed as a ValueType, or null when the element or name is
    /// missing.
    /// </summary>
    internal static ValueType GetAttributeValue(OpenXmlElement element, string attrName, string nameSpaceUri)
    {
        if (element == null || string.IsNullOrEmpty(attrName))
        {
            return null;
        }

        ValueType result = null;
        // Any exception from GetAttribute is swallowed, so callers get null.
        try
        {
            result = element.GetAttribute(attrName, nameSpaceUri);
        }
        catch (Exception)
        {
        }

        return result;
    }

    /// <summary>
    /// Sets *tickMark from the val attribute of a major or minor tick mark node.
    /// </summary>
    internal static unsafe void ReadTickMark(Axis* axis, OpenXmlElement tickMarkNode, Axis._TickMark* tickMark)
    {
        C.MajorTickMark majorTickMark = tickMarkNode as C.MajorTickMark;
        C.MinorTickMark minorTickMark = tickMarkNode as C.MinorTickMark;
        string text;
        if (majorTickMark != null)
        {
            text = null;
        }
        else
        {
            // A node of any other type returns at once without writing to *tickMark.
            if (minorTickMark == null)
            {
                return;
            }

            text = null;
        }

        if (majorTickMark != null && majorTickMark.Val != null && majorTickMark.Val.HasValue && majorTickMark.Val.InnerText != null)
        {
            text = majorTickMark.Val.InnerText;
        }
        else if (minorTickMark != null && minorTickMark.Val != null && minorTickMark.Val.HasValue && minorTickMark.Val.InnerText != null)
        {
            text = minorTickMark.Val.InnerText;
        }

        // A missing val, or text other than cross, in, none or out, leaves *tickMark with whatever
        // value it had before.
        if (text != null)
        {
            if (text == "cross")
            {
                *tickMark = Axis._TickMark.AXISTICKMARK_CROSS;
            }
            else if (text == "in")
            {
                *tickMark = Axis._TickMark.AXISTICKMARK_IN;
            }
            else if (text == "none")
            {
                *tickMark = Axis._TickMark.AXISTICKMARK_NONE;
            }
            else if (text == "out")
            {
                *tickMark = Axis._TickMark.AXISTICKMARK_OUT;
            }
        }
    }

    /// <summary>
    /// Reads the grouping of a chart type element. Line and area charts, both 2D and 3D, use
    /// c:grouping, and bar and column charts use c:barGrouping. Every other chart type, and a null
    /// element, yields Standard.
    /// </summary>
    internal static _SeriesGrouping GetSeriesGrouping(OpenXmlCompositeElement chartElement, ChartsWindows._CHARTTYPE chartType)
    {
        if (chartElement == null)
        {
            return _SeriesGrouping.Grouping_Standard;
        }

        string text = null;
        _SeriesGrouping result = _SeriesGrouping.Grouping_Standard;
        // Any chart type not listed below leaves text null, so the result stays Standard.
        switch (chartType)
        {
            case ChartsWindows._CHARTTYPE.CHARTTYPE_LINE:
            case ChartsWindows._CHARTTYPE.CHARTTYPE_AREA:
            case ChartsWindows._CHARTTYPE.CHARTTYPE_LINE3D:
            case ChartsWindows._CHARTTYPE.CHARTTYPE_AREA3D:
                {
                    C.Grouping grouping = chartElement.GetFirstChild<C.Grouping>();
                    if (grouping != null && grouping.Val != null && grouping.Val.HasValue)
                    {
                        text = grouping.Val;
                    }

                    break;
                }
            case ChartsWindows._CHARTTYPE.CHARTTYPE_BAR:
            case ChartsWindows._CHARTTYPE.CHARTTYPE_COLUMN:
                {
                    C.BarGrouping barGrouping = chartElement.GetFirstChild<C.BarGrouping>();
                    if (barGrouping != null && barGrouping.Val != null && barGrouping.Val.HasValue)
                    {
                        text = barGrouping.Val;
                    }

                    break;
                }
        }

        // Matching is case-sensitive. Text that matches none of the four known values leaves the
        // result at Standard.
        if (text != null)
        {
            if (text == "standard")
            {
                result = _SeriesGrouping.Grouping_Standard;
            }
            else if (text == "clustered")
            {
                result = _SeriesGrouping.Grouping_Clustered;
            }
            else if (text == "percentStacked")
            {
                result = _SeriesGrouping.Grouping_PercentStacked;
            }
            else
            {
                _SeriesGrouping seriesGrouping = result;
                if (text == "stacked")
                {
                    seriesGrouping = _SeriesGrouping.Grouping_Stacked;
                }

                result = seriesGrouping;
            }
        }

        return result;
    }

    /// <summary>
    /// Finds the first supported chart type in the plot area and hands the whole chart space to the
    /// Xlsx renderer. It returns that renderer's result, or 1 when nothing was drawn.
    /// </summary>
    internal static unsafe int RenderChartPart(GeneralProperties generalProps, ltdrw.Engine* engineDispatch, ChartPart chartpart, L_RECTD* chartRect, double scale)
    {
        // Stays 1 when an argument is null, when the chart or plot area is missing, or when the
        // plot area holds no supported chart type.
        int result = 1;
        if (generalProps != null && chartpart != null && chartpart.ChartSpace != null)
        {
            C.Chart chart = chartpart.ChartSpace.GetFirstChild<C.Chart>();
            if (chart != null)
            {
                C.PlotArea plotArea = chart.GetFirstChild<C.PlotArea>();
                if (plotArea != null)
                {
                    C.Pie3DChart pie3DChart = plotArea.GetFirstChild<C.Pie3DChart>();
                    C.PieChart pieChart = plotArea.GetFirstChild<C.PieChart>();
                    C.BarChart barChart = plotArea.GetFirstChild<C.BarChart>();
                    C.Bar3DChart bar3DChart = plotArea.GetFirstChild<C.Bar3DChart>();
                    C.LineChart lineChart = plotArea.GetFirstChild<C.LineChart>();
                    C.ScatterChart scatterChart = plotArea.GetFirstChild<C.ScatterChart>();
                    C.RadarChart radarChart = plotArea.GetFirstChild<C.RadarChart>();
                    C.AreaChart areaChart = plotArea.GetFirstChild<C.AreaChart>();
                    // A 3D pie chart is checked first and is the only type drawn by DrawPieChart.
                    // A 2D pie chart goes through RasterPlotAreaAndAxes along with the other
                    // listed types.
                    if (pie3DChart != null)
                    {
                        result = Xlsx::Module1.DrawPieChart(generalProps, engineDispatch, chartpart.ChartSpace, chartRect, scale);
                    }
                    else if (scatterChart != null
                        || radarChart != null
                        || areaChart != null
                        || lineChart != null
                        || barChart != null
                        || bar3DChart != null
                        || pieChart != null)
                    {
                        result = Xlsx::Module1.RasterPlotAreaAndAxes(chartpart.ChartSpace, generalProps, engineDispatch, chartRect);
                    }
                }
            }
        }

        return result;
    }

    /// <summary>
    /// Releases a Title block. It removes the block's resource-tracking entry, frees its contents
    /// through FreeTitle, then deletes the 352-byte block. A null pointer does nothing.
    /// </summary>
    internal static unsafe void DeleteTitle(int line, char* fileName, ChartsWindows.Title* p)
    {
        if (p != null)
        {
            L_ResourceRemove(RESOURCE_TYPE.RTYPE_CLASS, p, line, fileName);
            Xlsx::Module1.FreeTitle(p);
            delete(p, 352uL);
        }
    }

    /// <summary>
    /// Releases a ChartData block in the same order as DeleteTitle, but calls InitChartData before
    /// deleting the 64-byte block. A null pointer does nothing.
    /// </summary>
    internal static unsafe void DeleteChartData(int line, char* fileName, ChartsWindows.ChartData* p)
    {
        if (p != null)
        {
            L_ResourceRemove(RESOURCE_TYPE.RTYPE_CLASS, p, line, fileName);
            Xlsx::Module1.InitChartData(p);
            delete(p, 64uL);
        }
    }

    /// <summary>
    /// Parses decimal text and returns it as an int. Empty text returns 0, null text throws, and
    /// text that is not a number throws FormatException.
    /// </summary>
    internal static int ParseRoundedInt(string text)
    {
        if (text.Length < 1)
        {
            return 0;
        }

        // en-US forces '.' as the decimal separator, whatever the machine's locale.
        CultureInfo provider = new CultureInfo("en-US");
        double value = Convert.ToDouble(text, provider);
        // Convert.ToInt32 rounds to the nearest integer, with halves going to the even neighbor:
        // "2.5" gives 2 and "3.5" gives 4.
        return Convert.ToInt32((object)value, provider);
    }

    /// <summary>
    /// Maps a border style name to a BorderValues value. The match is case-sensitive, and any
    /// unrecognized name falls back to Single.
    /// </summary>
    internal static DocumentFormat.OpenXml.Wordprocessing.BorderValues ParseBorderValue(string str)
    {
        if (str.Equals("single"))
        {
            return DocumentFormat.OpenXml.Wordprocessing.BorderValues.Single;
        }

        if (str.Equals("dashed"))
        {
            return DocumentFormat.OpenXml.Wordprocessing.BorderValues.Dashed;
        }

        if (str.Equals("dotted"))
        {
            return DocumentFormat.OpenXml.Wordprocessing.BorderValues.Dotted;
        }

        if (str.Equals("dashDotStroked"))
        {
            return DocumentFormat.OpenXml.Wordprocessing.BorderValues.DashDotStroked;
        }

        return DocumentFormat.OpenXml.Wordprocessing.BorderValues.Single;
    }

    /// <summary>
    /// Adds up each character's digit value times 16 raised to its position from the right.
    /// Example: "1A" gives 1*16 + 10 = 26. Characters that are not hex digits add 0 but still take
    /// up a position, and empty text returns 0.
    /// </summary>
    internal static int HexToInt(string text)
    {
        int result = 0;
        char[] digits = text.ToCharArray();
        int index = 0;
        int length = digits.Length;
        if (index < length)
        {
            int power = length - 1;
            do
            {
                byte digit = 0;
                char c = digits[index];
                if (c >= '0' && c <= ':')
                {
                    digit = (byte)(c - 48);
                }
                else if (c >= 'A' && c <= 'F')
                {
                    digit = (byte)(c - 55);
                }
                else if (c >= 'a' && c <= 'f')
                {
                    digit = (byte)(c - 87);
                }

                // For position 2, 256 is the same as 16 squared.
                double weight = ((power != 2) ? Math.Pow(16.0, power) : 256.0);
                result += (int)((double)(uint)digit * weight);
                index++;
                power--;
            }
            while (index < length);
        }

        return result;
    }

    /// <summary>
    /// Accepts only 0-9, A-F and a-f.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    internal static bool IsHexDigit([MarshalAs(UnmanagedType.U2)] char c)
    {
        if (c >= 'a')
        {
            return c <= 'f';
        }

        if (c >= 'A')
        {
            return c <= 'F';
        }

        if (c >= '0')
        {
            return c <= '9';
        }

        return false;
    }

    /// <summary>
    /// Parses a hex string into one byte. It throws on text that is not hex or on values above FF.
    /// </summary>
    internal static byte HexToByte(string hex)
    {
        return byte.Parse(hex, NumberStyles.HexNumber);
    }

    /// <summary>
    /// Returns the value 0-15 of a hex digit. Any other character returns 0.
    /// </summary>
    [return: MarshalAs(UnmanagedType.I4)]
    internal static int HexDigitValue([MarshalAs(UnmanagedType.U2)] char c)
    {
        if (c >= 97)
        {
            if (c <= 102)
            {
                return c - 87;
            }

            return 0;
        }

        if (c >= 65)
        {
            if (c <= 70)
            {
                return c - 55;
            }

            return 0;
        }

        if (c >= '0' && c <= '9')
        {
            return c - 48;
        }

        return 0;
    }

    /// <summary>
    /// Removes every character that is not a hex digit, so "#" and spaces are skipped. It then
    /// reads the remaining digits in pairs, high nibble first. Example: "#1a2b3" filters to
    /// "1a2b3", the odd last digit is dropped, and the result is {0x1A, 0x2B}.
    /// </summary>
    internal static byte[] HexStringToBytes(string hexString)
    {
        string digits = string.Empty;
        int index = 0;
        if (index < hexString.Length)
        {
            do
            {
                char c = hexString[index];
                if (IsHexDigit(c))
                {
                    digits += c;
                }
                index++;
            }
            while (index < hexString.Length);
        }

        // An odd count would leave the last digit without a partner, so that digit is discarded.
        if ((digits.Length & 1) != 0)
        {
            digits = digits.Substring(0, digits.Length - 1);
        }

        int count = digits.Length / 2;
        byte[] array = new byte[count];
        int byteIndex = 0;

        if (byteIndex < count)
        {
            int charIndex = 0;
            do
            {
                // charIndex always moves two places per byte, and count is half the even digit
                // count, so charIndex + 1 stays in range.
                byte b = (byte)(HexDigitValue(digits[charIndex]) << 4 | HexDigitValue(digits[charIndex + 1]));
                array[byteIndex] = b;
                byteIndex++;
                charIndex += 2;
            }
            while (byteIndex < count);
        }

        return array;
    }

    /// <summary>
    /// Writes each hex digit twice and drops other characters, which turns CSS-style shorthand into
    /// full form. Example: "f80" becomes "ff8800".
    /// </summary>
    internal static string ExpandShortHex(string hexString)
    {
        string digits = string.Empty;
        int index = 0;
        if (index < hexString.Length)
        {
            do
            {
                char c = hexString[index];
                if (IsHexDigit(c))
                {
                    digits += c;
                    digits += c;
                }
                index++;
            }
            while (index < hexString.Length);
        }

        if ((digits.Length & 1) != 0)
        {
            digits = digits.Substring(0, digits.Length - 1);
        }

        return digits;
    }

    /// <summary>
    /// Turns a hex string into a packed color. The first byte is red in the low byte, then green,
    /// then blue. "auto", "Auto", or fewer than three bytes return defColor, and any bytes after
    /// the third are ignored.
    /// </summary>
    internal static uint HexToColor(string colorValue, uint defColor)
    {
        if (!colorValue.Equals("auto") && !colorValue.Equals("Auto"))
        {
            byte[] array = HexStringToBytes(colorValue);
            if (array.Length >= 3)
            {
                // OR-ing blue with 0xFFFFFF00 and shifting by 16 puts 0xFF in the alpha byte and
                // blue in bits 16-23. Example: "FF8000" gives 0xFF0080FF.
                return (uint)((byte)array[2] | 0xFFFFFF00u) << 16 | (uint)array[1] << 8 | array[0];
            }

            return defColor;
        }

        return defColor;
    }

    /// <summary>
    /// Parses a color value. Text starting with '#' is read as hex, "this" returns defColor, and
    /// any other value has its first space-separated word passed to agr. A null colorValue throws.
    /// </summary>
    internal static uint ParseColor(string colorValue, uint defColor)
    {
        if (colorValue.StartsWith("#"))
        {
            string text = colorValue.Remove(0, 1);
            // Three-digit shorthand such as "#f80" is expanded to six digits before conversion.
            if (text.Length == 3)
            {
                text = ExpandShortHex(text);
            }

            return HexToColor(text, defColor);
        }
        if (colorValue.Equals("this"))
        {
            return defColor;
        }

        // Only the text before the first space is used. For example, "red something" passes "red".
        return agr(colorValue.Split(' ')[0]);
    }

    /// <summary>
    /// Builds list labels in the A..Z, AA..ZZ style: one letter repeated once for each full pass
    /// through the alphabet. Examples: 1 gives "A", 26 gives "Z", 27 gives "AA", and 52 gives "ZZ".
    /// </summary>
    internal static string ToAlphaNumbering(int number, [MarshalAs(UnmanagedType.U1)] bool isUpper)
    {
        string text = null;
        int repeat = 1;
        int remainder = number;
        // modulo is the position within the alphabet. When it is 0, the number is a multiple of
        // 26, so one is subtracted first to keep that last step on the same repeat count, and the
        // letter is set to Z below.
        int modulo = number - number / 26 * 26;
        if (modulo == 0)
        {
            remainder = number - 1;
        }

        // Each step of 26 adds one more copy of the letter and leaves remainder at the letter's
        // 1-based index. Example: 27 goes to repeat 2 and remainder 1.
        if (remainder / 26 != 0)
        {
            do
            {
                repeat++;
                remainder += -26;
            }
            while (remainder / 26 != 0);
        }

        // A multiple of 26 gets index 26, which gives 'Z' or 'z' in the next line.
        remainder = ((modulo != 0) ? remainder : 26);
        char c = (char)((int)((isUpper ? 'A' : 'a') + remainder) - 1);

        if (0 < repeat)
        {
            int left = repeat;
            do
            {
                text += c;
                left += -1;
            }
            while ((uint)left > 0u);
        }

        return text;
    }

    /// <summary>
    /// 1440 twips make one inch. Example: 720 twips at 96 DPI gives 48 pixels.
    /// </summary>
    internal static double TwipsToPixels(double pageDPI, int twips)
    {
        return (double)twips / 1440.0 * pageDPI;
    }

    /// <summary>
    /// 914400 EMU make one inch. Example: 914400 EMU at 96 DPI gives 96 pixels.
    /// </summary>
    internal static double EmuToPixels(double pageDPI, long emu)
    {
        return (double)emu * pageDPI / 914400.0;
    }

    /// <summary>
    /// Only dxa widths, which are in twips, are converted. Percent, auto and nil widths return 0.
    /// The result is scaled by the current section's widthScaleFactor. Example: 2880 at 96 DPI with
    /// factor 1 gives 192.
    /// </summary>
    internal static double TableWidthUnitToPixels(DocxInfo docxInfo, TableWidthUnitValues type, int value)
    {
        if (type != TableWidthUnitValues.Dxa)
        {
            return 0.0;
        }

        return docxInfo.curSectPr.widthScaleFactor * (docxInfo.pageDPI * ((double)value / 1440.0));
    }

    /// <summary>
    /// Same conversion as TableWidthUnitToPixels, but for the TableWidthValues enum. Any type other
    /// than Dxa returns 0.
    /// </summary>
    internal static double TableWidthToPixels(DocxInfo docxInfo, TableWidthValues type, int value)
    {
        if (type != TableWidthValues.Dxa)
        {
            return 0.0;
        }

        return docxInfo.curSectPr.widthScaleFactor * (docxInfo.pageDPI * ((double)value / 1440.0));
    }

    /// <summary>
    /// Returns newVal's value when the attribute is present. When newVal is null it returns true,
    /// as an on/off element with no value attribute counts as on.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    internal static bool ResolveOnOff([MarshalAs(UnmanagedType.U1)] bool oldVal, OnOffValue newVal)
    {
        if (newVal != null)
        {
            return newVal.Value;
        }

        return true;
    }

    /// <summary>
    /// Each character of splitter is its own delimiter, and empty pieces are dropped. Example:
    /// "a,,b c" with ", " gives {"a", "b", "c"}.
    /// </summary>
    internal static string[] SplitNonEmpty(string value, string splitter)
    {
        return value.Split(splitter.ToCharArray(), StringSplitOptions.RemoveEmptyEntries);
    }
}
