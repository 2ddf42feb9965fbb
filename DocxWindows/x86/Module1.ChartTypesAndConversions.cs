/*
 * Reads chart settings out of Open XML chart elements into native chart structs, and converts
 * Word-style values such as colors, sizes, widths and hex text into numbers. The four chart
 * readers copy the vary-colors, style, marker, smooth and slice-angle flags into the struct they
 * are given, and hand any data-labels child to genDataLabelsGeneral, whose status becomes their
 * return value. OpenXmlGetChartType inspects the plot area and sends the chart space to either the
 * 3D or the 2D builder. The color helpers form a chain: convertDocxColorValue feeds
 * convertColorValue, which uses hexStringToByte, checkIsHex and hex2int. L_LoadOpenXml is shaped
 * as an assembly-resolve handler that locates the Open XML library on disk.
 */
using System;

internal partial class Module1
{
    /// <summary>
    /// The cast below throws InvalidCastException unless chartElement is a LineChart. varColors is
    /// preset to 1 so that a missing or valueless VaryColors counts as on. showMarker and smooth
    /// are written only when their child carries a value, so otherwise they keep whatever the
    /// caller stored. The method returns 1, or genDataLabelsGeneral's status when labels exist, or
    /// -13 when either argument is null.
    /// </summary>
    internal static unsafe int genLineChart(global::DocumentFormat.OpenXml.OpenXmlCompositeElement chartElement, ChartsWindows._LineChart* lineChart, ChartsWindows.GeneralProperties generalProperties)
    {
        if (chartElement != null && generalProperties != null)
        {
            global::DocumentFormat.OpenXml.Drawing.Charts.LineChart lineChartElement = (global::DocumentFormat.OpenXml.Drawing.Charts.LineChart)(chartElement);
            int ret = 1;
            lineChart->generalChart.varColors = 1;
            if ((lineChartElement.VaryColors != null) && (lineChartElement.VaryColors.Val != null) && lineChartElement.VaryColors.Val.HasValue)
            {
                lineChart->generalChart.varColors = (lineChartElement.VaryColors.Val ? 1 : 0);
            }
            global::DocumentFormat.OpenXml.Drawing.Charts.ShowMarker showMarker = lineChartElement.GetFirstChild<global::DocumentFormat.OpenXml.Drawing.Charts.ShowMarker>();
            if ((showMarker != null) && (showMarker.Val != null) && showMarker.Val.HasValue)
            {
                lineChart->showMarker = (showMarker.Val ? 1 : 0);
            }
            global::DocumentFormat.OpenXml.Drawing.Charts.Smooth smooth = lineChartElement.GetFirstChild<global::DocumentFormat.OpenXml.Drawing.Charts.Smooth>();
            if ((smooth != null) && (smooth.Val != null) && smooth.Val.HasValue)
            {
                lineChart->smooth = (smooth.Val ? 1 : 0);
            }
            global::DocumentFormat.OpenXml.Drawing.Charts.DataLabels dataLabels = lineChartElement.GetFirstChild<global::DocumentFormat.OpenXml.Drawing.Charts.DataLabels>();
            if (dataLabels != null)
            {
                lineChart->hasDataLabels = 1;
                ret = genDataLabelsGeneral(dataLabels, &lineChart->sDataLabels, generalProperties);
            }
            return ret;
        }
        return -13;
    }

    /// <summary>
    /// Unlike the line, radar and scatter readers, this one does not cast chartElement, so it
    /// accepts any composite element. It also does not preset varColors, which changes only when a
    /// VaryColors value is present. Data labels are read before the first-slice angle, but the
    /// angle is still copied when label parsing returns a failure status, because ret is only
    /// returned at the end.
    /// </summary>
    internal static unsafe int genPieChart(global::DocumentFormat.OpenXml.OpenXmlCompositeElement chartElement, ChartsWindows._PieChart* pieChart, ChartsWindows.GeneralProperties generalProperties)
    {

        if ((chartElement != null) && (generalProperties != null))
        {
            int ret = 1;
            global::DocumentFormat.OpenXml.Drawing.Charts.VaryColors vColors = chartElement.GetFirstChild<global::DocumentFormat.OpenXml.Drawing.Charts.VaryColors>();
            if ((vColors != null) && (vColors.Val != null) && (vColors.Val.HasValue == true))
            {
                pieChart->varColors = vColors.Val.Value ? 1 : 0;
            }
            global::DocumentFormat.OpenXml.Drawing.Charts.DataLabels dataLabels = chartElement.GetFirstChild<global::DocumentFormat.OpenXml.Drawing.Charts.DataLabels>();
            if (dataLabels != null)
            {
                pieChart->hasDataLabels = 1;
                ret = genDataLabelsGeneral(dataLabels, &pieChart->sDataLabels, generalProperties);
            }
            global::DocumentFormat.OpenXml.Drawing.Charts.FirstSliceAngle angle = chartElement.GetFirstChild<global::DocumentFormat.OpenXml.Drawing.Charts.FirstSliceAngle>();
            if ((angle != null) && (angle.Val != null) && (angle.Val.HasValue == true))
            {
                // The angle is copied as stored in the element, with no range check or conversion.
                pieChart->firstSliceAngle = angle.Val.Value;
            }
            return ret;
        }
        return -13;
    }

    /// <summary>
    /// RadarStyle is matched by its XML text: "filled" becomes 0, "marker" 1 and "standard" 2. Any
    /// other text leaves radarStyle unchanged. VaryColors defaults to 1, as in genLineChart, and
    /// data labels decide the return status.
    /// </summary>
    internal static unsafe int genRadarChart(global::DocumentFormat.OpenXml.OpenXmlCompositeElement chartElement, ChartsWindows._RadarChart* radarChart, ChartsWindows.GeneralProperties generalProperties)
    {

        if (chartElement != null && generalProperties != null)
        {
            global::DocumentFormat.OpenXml.Drawing.Charts.RadarChart radarChartElement = (global::DocumentFormat.OpenXml.Drawing.Charts.RadarChart)(chartElement);
            int ret = 1;
            if ((radarChartElement.RadarStyle != null) && (radarChartElement.RadarStyle.Val != null) && radarChartElement.RadarStyle.Val.HasValue && (radarChartElement.RadarStyle.Val.InnerText != null))
            {
                string style = radarChartElement.RadarStyle.Val.InnerText;
                if (style == "filled")
                {
                    radarChart->radarStyle = 0;
                }
                else if (style == "marker")
                {
                    radarChart->radarStyle = 1;
                }
                else if (style == "standard")
                {
                    radarChart->radarStyle = 2;
                }
            }
            radarChart->varColors = 1;
            if ((radarChartElement.VaryColors != null) && (radarChartElement.VaryColors.Val != null) && radarChartElement.VaryColors.Val.HasValue)
            {
                radarChart->varColors = radarChartElement.VaryColors.Val ? 1 : 0;
            }
            global::DocumentFormat.OpenXml.Drawing.Charts.DataLabels dataLabels = radarChartElement.GetFirstChild<global::DocumentFormat.OpenXml.Drawing.Charts.DataLabels>();
            if (dataLabels != null)
            {
                radarChart->hasDataLabels = 1;
                ret = genDataLabelsGeneral(dataLabels, &radarChart->sDataLabels, generalProperties);
            }
            return ret;
        }
        return -13;
    }

    /// <summary>
    /// ScatterStyle text maps in order to 0 through 5: "none", "line", "lineMarker", "marker",
    /// "smooth" and "smoothMarker". An unknown or missing style leaves scatterStyle as the caller
    /// set it. varColors and data labels are handled the same way as in genRadarChart.
    /// </summary>
    internal static unsafe int genScatterChart(global::DocumentFormat.OpenXml.OpenXmlCompositeElement chartElement, ChartsWindows._ScatterChart* scatterChart, ChartsWindows.GeneralProperties generalProperties)
    {

        if (chartElement != null && generalProperties != null)
        {
            global::DocumentFormat.OpenXml.Drawing.Charts.ScatterChart scatterChartElement = (global::DocumentFormat.OpenXml.Drawing.Charts.ScatterChart)(chartElement);
            int ret = 1;
            if ((scatterChartElement.ScatterStyle != null) && (scatterChartElement.ScatterStyle.Val != null) && scatterChartElement.ScatterStyle.Val.HasValue && (scatterChartElement.ScatterStyle.Val.InnerText != null))
            {
                string style = scatterChartElement.ScatterStyle.Val.InnerText;
                if (style == "none")
                {
                    scatterChart->scatterStyle = 0;
                }
                else if (style == "line")
                {
                    scatterChart->scatterStyle = 1;
                }
                else if (style == "lineMarker")
                {
                    scatterChart->scatterStyle = 2;
                }
                else if (style == "marker")
                {
                    scatterChart->scatterStyle = 3;
                }
                else if (style == "smooth")
                {
                    scatterChart->scatterStyle = 4;
                }
                else if (style == "smoothMarker")
                {
                    scatterChart->scatterStyle = 5;
                }
            }
            scatterChart->varColors = 1;
            if ((scatterChartElement.VaryColors != null) && (scatterChartElement.VaryColors.Val != null) && scatterChartElement.VaryColors.Val.HasValue)
            {
                scatterChart->varColors = scatterChartElement.VaryColors.Val ? 1 : 0;
            }
            global::DocumentFormat.OpenXml.Drawing.Charts.DataLabels dataLabels = scatterChartElement.GetFirstChild<global::DocumentFormat.OpenXml.Drawing.Charts.DataLabels>();
            if (dataLabels != null)
            {
                scatterChart->hasDataLabels = 1;
                ret = genDataLabelsGeneral(dataLabels, &scatterChart->sDataLabels, generalProperties);
            }
            return ret;
        }
        return -13;
    }

    /// <summary>
    /// Returns the grouping as the _SeriesGrouping enum, with 0 meaning standard or unknown. Chart
    /// types 1, 3, 8 and 11 read a Grouping child, and types 2 and 7 read a BarGrouping child. Any
    /// other type, a null element or a missing value yields 0.
    /// </summary>
    internal static ChartsWindows._SeriesGrouping getSeriesGrouping(global::DocumentFormat.OpenXml.OpenXmlCompositeElement chartElement, ChartsWindows._CHARTTYPE chartType)
    {
        if (chartElement == null)
        {
            return 0;
        }

        // Grouping
        string val = null;

        ChartsWindows._SeriesGrouping typeVal = 0;

        switch ((int)chartType)
        {
            case 1:
            case 3:
            case 8:
            case 11:
            {
                global::DocumentFormat.OpenXml.Drawing.Charts.Grouping child = chartElement.GetFirstChild<global::DocumentFormat.OpenXml.Drawing.Charts.Grouping>();
                if ((child != null) && (child.Val != null) && child.Val.HasValue)
                {
                    val = child.Val;
                }
                break;
            }
            case 2:
            case 7:
            {
                global::DocumentFormat.OpenXml.Drawing.Charts.BarGrouping child2 = chartElement.GetFirstChild<global::DocumentFormat.OpenXml.Drawing.Charts.BarGrouping>();
                if ((child2 != null) && (child2.Val != null) && child2.Val.HasValue)
                {
                    val = child2.Val;
                }
                break;
            }
        }

        // The text of the value is compared exactly. For example, "percentStacked" gives
        // _GROUPING_PERCENT_STACKED and "stacked" gives _GROUPING_STACKED, while any unlisted text
        // falls through to default, which is 0 like "standard".
        if (val != null)
        {
            if (val == "standard")
            {
                typeVal = 0;
            }
            else if (val == "clustered")
            {
                typeVal = ChartsWindows._SeriesGrouping._GROUPING_CLUSTERED;
            }
            else if (val == "percentStacked")
            {
                typeVal = ChartsWindows._SeriesGrouping._GROUPING_PERCENT_STACKED;
            }
            else
            {
                typeVal = val == "stacked" ? ChartsWindows._SeriesGrouping._GROUPING_STACKED : default(ChartsWindows._SeriesGrouping);
            }
        }

        return typeVal;
    }

    /// <summary>
    /// Walks ChartSpace, then Chart, then PlotArea, and looks for the first child of each of eight
    /// chart kinds. A Pie3DChart takes priority, and only the 3D path receives scale. Any of the
    /// other seven kinds selects the 2D path. When nothing matches, or any level is missing, no
    /// builder runs and 1 is returned.
    /// </summary>
    internal static unsafe int OpenXmlGetChartType(ChartsWindows.GeneralProperties generalProps, ltdrw.Engine* engineDispatch, global::DocumentFormat.OpenXml.Packaging.ChartPart chartpart, L_RECTD* chartRect, double scale)
    {
        int ret = 1;
        if ((generalProps != null) && (chartpart != null) && (chartpart.ChartSpace != null))
        {
            global::DocumentFormat.OpenXml.Drawing.Charts.Chart chart = chartpart.ChartSpace.GetFirstChild<global::DocumentFormat.OpenXml.Drawing.Charts.Chart>();
            if (chart != null)
            {
                global::DocumentFormat.OpenXml.Drawing.Charts.PlotArea plotAre = chart.GetFirstChild<global::DocumentFormat.OpenXml.Drawing.Charts.PlotArea>();
                if (plotAre != null)
                {
                    global::DocumentFormat.OpenXml.Drawing.Charts.AreaChart areaChart = plotAre.GetFirstChild<global::DocumentFormat.OpenXml.Drawing.Charts.AreaChart>();
                    global::DocumentFormat.OpenXml.Drawing.Charts.RadarChart radarChart = plotAre.GetFirstChild<global::DocumentFormat.OpenXml.Drawing.Charts.RadarChart>();
                    global::DocumentFormat.OpenXml.Drawing.Charts.ScatterChart scatterChart = plotAre.GetFirstChild<global::DocumentFormat.OpenXml.Drawing.Charts.ScatterChart>();
                    global::DocumentFormat.OpenXml.Drawing.Charts.LineChart lineChart = plotAre.GetFirstChild<global::DocumentFormat.OpenXml.Drawing.Charts.LineChart>();
                    global::DocumentFormat.OpenXml.Drawing.Charts.BarChart barChart = plotAre.GetFirstChild<global::DocumentFormat.OpenXml.Drawing.Charts.BarChart>();
                    global::DocumentFormat.OpenXml.Drawing.Charts.Bar3DChart bar3DChart = plotAre.GetFirstChild<global::DocumentFormat.OpenXml.Drawing.Charts.Bar3DChart>();
                    global::DocumentFormat.OpenXml.Drawing.Charts.PieChart pieChart = plotAre.GetFirstChild<global::DocumentFormat.OpenXml.Drawing.Charts.PieChart>();
                    global::DocumentFormat.OpenXml.Drawing.Charts.Pie3DChart pie3DChart = plotAre.GetFirstChild<global::DocumentFormat.OpenXml.Drawing.Charts.Pie3DChart>();
                    if (pie3DChart != null)
                    {
                        ret = OpenXmlGetChart3D(generalProps, engineDispatch, chartpart.ChartSpace, chartRect, scale);
                    }
                    else if ((scatterChart != null) || (radarChart != null) || (areaChart != null) || (lineChart != null) || (barChart != null) || (bar3DChart != null) || (pieChart != null))
                    {
                        ret = OpenXmlGetChart2D(chartpart.ChartSpace, generalProps, engineDispatch, chartRect);
                    }
                }
            }
        }
        return ret;
    }

    /// <summary>
    /// Ignores a null pointer. Otherwise the resource-tracking entry is removed first, with the
    /// caller's line and file name, while p is still valid memory. Then the contents are destroyed
    /// and the 48-byte block is released, so p must not be used after this call.
    /// </summary>
    internal static unsafe void chartDataRefRemove(int line, char* fileName, ChartsWindows.ChartData* p)
    {
        if (p != null)
        {
            L_ResourceRemove(RESOURCE_TYPE.RESOURCE_CHART_DATA, p, line, fileName);
            chartDataDestruct(p);
            delete(p, 48u);
        }
    }

    /// <summary>
    /// Follows the same order as chartDataRefRemove, for a title block of 328 bytes.
    /// </summary>
    internal static unsafe void chartTitleRefRemove(int line, char* fileName, ChartsWindows.Title* p)
    {
        if (p != null)
        {
            L_ResourceRemove(RESOURCE_TYPE.RESOURCE_CHART_TITLE, p, line, fileName);
            titleDestruct(p);
            delete(p, 328u);
        }
    }

    /// <summary>
    /// Parses the text as an en-US double and rounds it to int. Convert.ToInt32 rounds halves to
    /// the even value, so "12.6" becomes 13 and "12.5" becomes 12. An empty string gives 0, a null
    /// string throws, and non-numeric text throws FormatException.
    /// </summary>
    internal static int ConvertToValue(string text)
    {
        if (text.Length < 1)
        {
            return 0;
        }

        global::System.Globalization.CultureInfo cultureInfo = new global::System.Globalization.CultureInfo("en-US");
        double num = Convert.ToDouble(text, cultureInfo);
        return Convert.ToInt32(num, cultureInfo);
    }

    /// <summary>
    /// Only "single", "dashed", "dotted" and "dashDotStroked" are recognised, and the match is
    /// case-sensitive. Every other string maps to Single, and a null string throws.
    /// </summary>
    internal static global::DocumentFormat.OpenXml.Wordprocessing.BorderValues ConvertToBorderValue(string str)
    {
        if (str.Equals("single"))
        {
            return global::DocumentFormat.OpenXml.Wordprocessing.BorderValues.Single;
        }
        else if (str.Equals("dashed"))
        {
            return global::DocumentFormat.OpenXml.Wordprocessing.BorderValues.Dashed;
        }
        else if (str.Equals("dotted"))
        {
            return global::DocumentFormat.OpenXml.Wordprocessing.BorderValues.Dotted;
        }
        else
        {
            return str.Equals("dashDotStroked") ? global::DocumentFormat.OpenXml.Wordprocessing.BorderValues.DashDotStroked : global::DocumentFormat.OpenXml.Wordprocessing.BorderValues.Single;
        }
    }

    /// <summary>
    /// Builds the value positionally, with the first character the most significant. For example,
    /// "1F" gives 1×16 + 15×1 = 31. The power-2 place uses 256, which equals 16 squared. A
    /// character that matches none of the ranges adds 0 but still uses up its position, so "G1"
    /// gives 1.
    /// </summary>
    internal static int convertHexToInt(string text)
    {
        char[] digits = text.ToCharArray();
        int result = 0;
        int power = digits.Length - 1;
        for (int index = 0; index < digits.Length; index++)
        {
            byte digit = 0;
            char c = digits[index];
            if ((c >= '0') && (c <= ':'))
            {
                digit = (byte)(c - '0');
            }
            else if ((c >= 'A') && (c <= 'F'))
            {
                digit = (byte)(c - 'A' + 10);
            }
            else if ((c >= 'a') && (c <= 'f'))
            {
                digit = (byte)(c - 'a' + 10);
            }
            double factor;
            if (power == 2)
            {
                factor = 256.0;
            }
            else
            {
                factor = Math.Pow(16.0, power);
            }
            result = (int)(digit * factor) + result;
            power = power - 1;
        }
        return result;
    }

    /// <summary>
    /// The tests run from 'a' downward and rely on the ASCII order '0' &lt; 'A' &lt; 'a'. Each
    /// branch only needs to check the upper bound of its own range.
    /// </summary>
    internal static bool checkIsHex(char c)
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
    /// Throws FormatException if hex contains non-hex characters, and OverflowException if the
    /// value exceeds 0xFF.
    /// </summary>
    internal static byte ConvertHexToByte(string hex)
    {
        return byte.Parse(hex, global::System.Globalization.NumberStyles.HexNumber);
    }

    /// <summary>
    /// Characters that are not hex digits map to 0 instead of raising an error, so callers must
    /// filter them first if that matters.
    /// </summary>
    internal static int hex2int(char c)
    {
        if (c >= 'a')
        {
            return c <= 'f' ? c - 'a' + 10 : 0;
        }
        else if (c >= 'A')
        {
            return c <= 'F' ? c - 'A' + 10 : 0;
        }
        else
        {
            return ((c >= '0') && (c <= '9')) ? c - '0' : 0;
        }
    }

    /// <summary>
    /// First keeps only the hex digits, so "#1A2B" becomes "1A2B". An odd trailing digit is
    /// dropped, so "1A2" yields the single byte 0x1A. Each pair is then combined with the first
    /// digit as the high nibble, because &lt;&lt; binds tighter than |.
    /// </summary>
    internal static byte[] hexStringToByte(string hexString)
    {
        string text = "";
        for (int index = 0; index < hexString.Length; index++)
        {
            char c = hexString[index];
            if (checkIsHex(c))
            {
                text = text + c;
            }
        }

        if ((text.Length & 1) != 0)
        {
            text = text.Substring(0, text.Length - 1);
        }
        int count = text.Length / 2;
        byte[] array = new byte[count];
        for (int index = 0; index < count; index++)
        {
            byte b = (byte)(hex2int(text[index * 2 + 1]) | hex2int(text[index * 2]) << 4);
            array[index] = b;
        }
        return array;
    }

    /// <summary>
    /// Writes each hex digit twice, expanding the short form to the long form. For example, "F80"
    /// becomes "FF8800", and any non-hex characters are discarded.
    /// </summary>
    internal static string hexStringToString(string hexString)
    {
        string text = "";
        for (int index = 0; index < hexString.Length; index++)
        {
            char c = hexString[index];
            if (checkIsHex(c))
            {
                text = text + c;
                text = text + c;
            }
        }

        if ((text.Length & 1) != 0)
        {
            text = text.Substring(0, text.Length - 1);
        }
        return text;
    }

    /// <summary>
    /// "auto" and "Auto" return defColor, as does text with fewer than three hex bytes. Otherwise
    /// the first three bytes are packed with the first in the low byte and 0xFF in the top byte.
    /// For example, "FF8000" becomes 0xFF0080FF, and unsigned shifts simply drop the overflowing
    /// high bits.
    /// </summary>
    internal static uint convertColorValue(string colorValue, uint defColor)
    {
        if (!colorValue.Equals("auto") && !colorValue.Equals("Auto"))
        {
            byte[] array = hexStringToByte(colorValue);
            if (array.Length >= 3)
            {
                return ((array[2] | 0xFFFFFF00u) << 8 | array[1]) << 8 | array[0];
            }
            return defColor;
        }
        return defColor;
    }

    /// <summary>
    /// A leading "#" is stripped, and a three-digit form is doubled to six digits. For example,
    /// "#F80" becomes "FF8800", which convertColorValue then packs. "this" returns defColor
    /// unchanged. Any other text is cut at its first space, and only the first word is passed to
    /// FrGetRGBColor.
    /// </summary>
    internal static uint convertDocxColorValue(string colorValue, uint defColor)
    {
        string str;
        if (colorValue.StartsWith("#"))
        {
            str = colorValue.Remove(0, 1);
            if (str.Length == 3)
            {
                str = hexStringToString(str);
            }
            return convertColorValue(str, defColor);
        }
        if (colorValue.Equals("this"))
        {
            return defColor;
        }
        char[] separator = new char[]
        {
            ' '
        };
        return FrGetRGBColor(colorValue.Split(separator)[0]);
    }

    /// <summary>
    /// Despite the name, this produces a letter label, not Roman numerals. It picks a letter from
    /// the position within 26 and repeats it once per full cycle. For example, 3 gives "c", 26
    /// gives "z", 28 gives "bb" and 52 gives "zz". A remainder of 0 is shifted down by one so that
    /// exact multiples of 26 land on 'z'.
    /// </summary>
    internal static string convertNumberToRoman(int number, bool isUpper)
    {
        string text = null;
        int count = 1;
        int value = number;
        int remainder = number - number / 26 * 26;
        if (remainder == 0)
        {
            value = number - 1;
        }
        while (value / 26 != 0)
        {
            count = count + 1;
            value = value - 26;
        }
        value = (remainder != 0) ? value : 26;
        char letter = (char)(value + (isUpper ? 'A' : 'a') - 1);
        for (int index = count; index > 0; index--)
        {
            text += letter;
        }

        return text;
    }

    /// <summary>
    /// A twip is 1/1440 inch, so 1440 twips at 96 DPI is 96 pixels.
    /// </summary>
    internal static double convertTwipToPixels(double pageDPI, int twips)
    {
        return twips / 1440.0 * pageDPI;
    }

    /// <summary>
    /// There are 914400 EMUs per inch, so 457200 EMUs at 96 DPI is 48 pixels.
    /// </summary>
    internal static double convertEMUToPixels(double pageDPI, long emu)
    {
        return emu * pageDPI / 914400.0;
    }

    /// <summary>
    /// The name says twips, but the result is in pixels: twips are converted through inches at
    /// pageDPI and then scaled by the current section's widthScaleFactor. For example, 2880 twips
    /// at 96 DPI with a factor of 1 gives 192. Percent widths and every other unit type return 0.
    /// </summary>
    internal static double DocxGetWordTableWidthAsTwips(DocxWindows.DocxInfo docxInfo, global::DocumentFormat.OpenXml.Wordprocessing.TableWidthUnitValues type, int value)
    {
        if (type == global::DocumentFormat.OpenXml.Wordprocessing.TableWidthUnitValues.Pct)
        {
            return 0.0;
        }
        else
        {
            return type == global::DocumentFormat.OpenXml.Wordprocessing.TableWidthUnitValues.Dxa ? docxInfo.curSectPr.widthScaleFactor * (docxInfo.pageDPI * (value / 1440.0)) : 0.0;
        }
    }

    /// <summary>
    /// Uses the same pixel formula as DocxGetWordTableWidthAsTwips, for the TableWidthValues enum.
    /// Only Dxa is converted, and any other type gives 0.
    /// </summary>
    internal static double DocxGetWordTableWidthValuesAsTwips(DocxWindows.DocxInfo docxInfo, global::DocumentFormat.OpenXml.Wordprocessing.TableWidthValues type, int value)
    {
        return type == global::DocumentFormat.OpenXml.Wordprocessing.TableWidthValues.Dxa ? docxInfo.curSectPr.widthScaleFactor * (docxInfo.pageDPI * (value / 1440.0)) : 0.0;
    }

    /// <summary>
    /// A null newVal counts as true, as an element that is present with no value. Otherwise the
    /// result is newVal's own boolean.
    /// </summary>
    internal static bool DocxGetBooleanValue(bool oldVal, global::DocumentFormat.OpenXml.OnOffValue newVal)
    {
        return newVal != null ? global::DocumentFormat.OpenXml.OnOffValue.ToBoolean((global::DocumentFormat.OpenXml.OnOffValue)newVal.Value) : true;
    }

    /// <summary>
    /// Each character of splitter acts as its own separator, and empty pieces are removed. For
    /// example, "a, b" split on ", " gives ["a", "b"].
    /// </summary>
    internal static string[] DocxSplitString(string value, string splitter)
    {
        char[] separator = splitter.ToCharArray();
        return value.Split(separator, global::System.StringSplitOptions.RemoveEmptyEntries);
    }

    /// <summary>
    /// Text containing "pt" is treated as points. The split removes every 'p' and 't' character, so
    /// "12pt" leaves "12", and at 96 DPI that becomes 12 × 96/72 = 16. Other text is rounded to
    /// whole twips by ConvertToValue and converted, so "240" at 96 DPI also gives 16.
    /// </summary>
    internal static double DocxGetWordSizes(string value, double pageDPI, global::System.Globalization.CultureInfo culture)
    {
        string text = "pt";
        return value.Contains(text) ? Convert.ToDouble(value.Split(text.ToCharArray(), global::System.StringSplitOptions.RemoveEmptyEntries)[0], culture) * (pageDPI / 72.0) : ConvertToValue(value) / 1440.0 * pageDPI;
    }

    /// <summary>
    /// Point text is converted directly, with the same p/t split as DocxGetWordSizes and the
    /// document culture, but only for Dxa widths. Other types give 0, and unlike the twips path no
    /// widthScaleFactor is applied. Text without "pt" goes through ConvertToValue and the
    /// twips-based conversion.
    /// </summary>
    internal static double DocxGetWordTableWidthAsPixels(DocxWindows.DocxInfo docxInfo, global::DocumentFormat.OpenXml.Wordprocessing.TableWidthUnitValues type, string value)
    {
        string text = "pt";
        if (value.Contains(text))
        {
            return type != global::DocumentFormat.OpenXml.Wordprocessing.TableWidthUnitValues.Dxa ? 0.0 : (Convert.ToDouble(value.Split(text.ToCharArray(), global::System.StringSplitOptions.RemoveEmptyEntries)[0], docxInfo.culture) * (docxInfo.pageDPI / 72.0));
        }
        else
        {
            return DocxGetWordTableWidthAsTwips(docxInfo, type, ConvertToValue(value));
        }
    }

    /// <summary>
    /// Follows the same rules as DocxGetWordTableWidthAsPixels, for the TableWidthValues enum.
    /// </summary>
    internal static double DocxGetWordTableWidthValuesAsPixels(DocxWindows.DocxInfo docxInfo, global::DocumentFormat.OpenXml.Wordprocessing.TableWidthValues type, string value)
    {
        string text = "pt";
        if (value.Contains(text))
        {
            return type != global::DocumentFormat.OpenXml.Wordprocessing.TableWidthValues.Dxa ? 0.0 : (Convert.ToDouble(value.Split(text.ToCharArray(), global::System.StringSplitOptions.RemoveEmptyEntries)[0], docxInfo.culture) * (docxInfo.pageDPI / 72.0));
        }
        else
        {
            return DocxGetWordTableWidthValuesAsTwips(docxInfo, type, ConvertToValue(value));
        }
    }

    /// <summary>
    /// Reads a packed color with red in the lowest byte, green next and blue in the third byte. It
    /// returns hue in degrees in the range [0, 360) and saturation and lightness in the range 0 to
    /// 100. Pure red (0x0000FF) gives h 0, s 100 and l 50.
    /// </summary>
    internal static unsafe void rgbToHslColorConversion(uint* color, double* h, double* s, double* l)
    {
        uint value = color[0];
        double red = (byte)value / 255.0;
        double green = (byte)(value >> 8) / 255.0;
        double blue = (byte)(value >> 16) / 255.0;
        double max = 0.0;
        if ((red >= green) && (red >= blue))
        {
            max = red;
        }
        if ((green >= red) && (green >= blue))
        {
            max = green;
        }
        if ((blue >= red) && (blue >= green))
        {
            max = blue;
        }
        double min = 0.0;
        if ((red <= green) && (red <= blue))
        {
            min = red;
        }
        if ((green <= red) && (green <= blue))
        {
            min = green;
        }
        if ((blue <= red) && (blue <= green))
        {
            min = blue;
        }
        double hue = 0.0;
        double saturation;
        double sum = min + max;
        double lightness = sum * 0.5;
        // A gray leaves max equal to min. It would make delta zero, so hue and saturation are set
        // to 0 directly.
        if (max == min)
        {
            saturation = 0.0;
            hue = 0.0;
        }
        else
        {
            double delta;
            if (lightness < 0.5)
            {
                delta = max - min;
                saturation = delta / sum;
            }
            else
            {
                delta = max - min;
                saturation = delta / (2.0 - max - min);
            }
            // The checks are not exclusive, so when two channels tie for max the later check wins.
            // For yellow, red and green are both 1: green's formula gives (0 − 1)/1 + 2 = 1, which
            // becomes 60 degrees, the same result as red's formula.
            if (max == red)
            {
                hue = (green - blue) / delta;
            }
            if (max == green)
            {
                hue = (blue - red) / delta + 2.0;
            }
            if (max == blue)
            {
                hue = (red - green) / delta + 4.0;
            }
        }
        s[0] = saturation * 100.0;
        l[0] = lightness * 100.0;
        hue = hue * 60.0;
        // Red-max hues with blue above green come out negative. For example, −0.5 × 60 = −30
        // becomes 330.
        if (hue < 0.0)
        {
            hue = hue + 360.0;
        }
        h[0] = hue;
    }

    /// <summary>
    /// Computes one channel from a hue-offset value in temp3, using temp1 and temp2 as the two
    /// bounds, and writes the channel scaled to 0–100. The result rises linearly below 1/6, stays
    /// at temp1 below 1/2, falls until two-thirds (written as 0.66666), and equals temp2 after
    /// that. For example, temp1 1, temp2 0 and temp3 0.1 give 60.
    /// </summary>
    internal static unsafe void hslToRgbComponentConversion(double* c, double* temp1, double* temp2, double* temp3)
    {
        double num = temp3[0];
        if (num * 6.0 < 1.0)
        {
            double num2 = temp2[0];
            c[0] = ((temp1[0] - num2) * 6.0 * num + num2) * 100.0;
        }
        else if (num * 2.0 < 1.0)
        {
            c[0] = temp1[0] * 100.0;
        }
        else if (num * 3.0 < 2.0)
        {
            double num2 = temp2[0];
            c[0] = ((temp1[0] - num2) * (0.66666 - num) * 6.0 + num2) * 100.0;
        }
        else
        {
            c[0] = temp2[0] * 100.0;
        }
    }

    /// <summary>
    /// Handles only names that begin with "DocumentFormat.OpenXml". It tries
    /// DocumentFormat.OpenXml.dll in the resource directory first. If that file is absent, the path
    /// is lowercased and one native folder name in it is replaced with another before a second
    /// check. Returning null lets the runtime report the load failure as usual.
    /// </summary>
    internal static unsafe System.Reflection.Assembly L_LoadOpenXml(object sender, ResolveEventArgs args)
    {
        string name = args.Name;
        string text3 = "DocumentFormat.OpenXml";
        if (name.StartsWith(text3))
        {
            char* directory = L_IntGetResourceDirectory(default(L_LEADResourceDirectory));
            if (directory != null)
            {
                text3 = "DocumentFormat.OpenXml.dll";
                string text = System.IO.Path.Combine(new string(directory), text3);
                System.Reflection.Assembly assembly = null;
                if (System.IO.File.Exists(text))
                {
                    assembly = System.Reflection.Assembly.LoadFrom(text);
                }
                else
                {
                    // Lowercasing makes the folder-name match independent of case, and the
                    // rewritten path is then used lowercased.
                    text = text.ToLower();
                    if (text.Contains("leadtools.dll.native"))
                    {
                        text = text.Replace("leadtools.dll.native", "leadtools.openxml.dll.native");
                    }
                    if (System.IO.File.Exists(text))
                    {
                        assembly = System.Reflection.Assembly.LoadFrom(text);
                    }
                }
                if (assembly != null)
                {
                    return assembly;
                }
            }
        }
        return null;
    }
}
