/*
 * Translates DrawingML chart elements read with the Open XML SDK (manual layout, axis tick marks,
 * tick label position, scaling, data labels, markers, data points, number and string data, bar
 * chart settings) into native chart structs that the caller passes in as pointers. Several targets
 * are written through raw int, double or byte offsets rather than named fields, so these methods
 * depend on the exact memory layout of those structs. Each attribute is read only when the
 * element, its Val and HasValue are all present, and the existing or default value is kept
 * otherwise. The int-returning parsers use 1 for success and -13 for a null required argument, and
 * they pass any other error from the helpers they call back up unchanged.
 */
using DocumentFormat.OpenXml;
using System;

internal partial class Module1
{
    /// <summary>
    /// Returns -13 when layoutXml is null, and 1 in every other case. The int and double offsets
    /// used here overlap in memory: double slot 1 covers int slots 2 and 3, and double slot 4
    /// covers int slots 8 and 9. Any change to the _LAYOUT struct must keep these offsets in line.
    /// </summary>
    internal static unsafe int xlsx_manlayout_parse(DocumentFormat.OpenXml.Drawing.Charts.Layout layoutXml, ChartsWindows._LAYOUT* layout)
    {
        if (layoutXml == null)
            return -13;

        // If the layout element has no manualLayout child, the target and all four mode slots
        // receive their defaults.
        var manLayXml = layoutXml.GetFirstChild<DocumentFormat.OpenXml.Drawing.Charts.ManualLayout>();

        // Sets int slot 0 to true, the target to 1, the width and height modes to 2, and the left
        // and top modes to 1. No position or size doubles are written on this path.
        if (manLayXml == null)
        {
            *((int*)layout + 0) = (int)Ext.XLS_bool.B_TRUE;
            *((int*)layout + 1) = 1;
            *((int*)layout + 10) = 2;
            *((int*)layout + 11) = 2;
            *((int*)layout + 12) = 1;
            *((int*)layout + 13) = 1;
            return 1;
        }

        // Target stays unchanged for any text other than "inner" (1) or "outer" (2), including
        // when a manualLayout exists but has no layoutTarget.
        if (manLayXml.LayoutTarget != null && manLayXml.LayoutTarget.Val != null && manLayXml.LayoutTarget.Val.HasValue &&
            manLayXml.LayoutTarget.Val.InnerText != null)
        {
            if (manLayXml.LayoutTarget.Val.InnerText == "inner")
                *((int*)layout + 1) = 1;
            else if (manLayXml.LayoutTarget.Val.InnerText == "outer")
                *((int*)layout + 1) = 2;
        }

        // For left and top, mode 1 is the default and the value "factor" gives 2. Any other mode
        // text keeps 1.
        if (manLayXml.Left != null && manLayXml.Left.Val != null && manLayXml.Left.Val.HasValue)
        {
            *((double*)layout + 3) = (double)manLayXml.Left.Val;
            *((int*)layout + 12) = 1;
            if (manLayXml.LeftMode != null && manLayXml.LeftMode.Val != null && manLayXml.LeftMode.Val.HasValue &&
                manLayXml.LeftMode.Val.InnerText != null)
            {
                if (manLayXml.LeftMode.Val.InnerText == "factor")
                    *((int*)layout + 12) = 2;
            }
        }

        // Top follows the same rule as left: the double goes to slot 4 and its mode goes to int
        // slot 13.
        if (manLayXml.Top != null && manLayXml.Top.Val != null && manLayXml.Top.Val.HasValue)
        {
            *((double*)layout + 4) = (double)manLayXml.Top.Val;
            *((int*)layout + 13) = 1;
            if (manLayXml.TopMode != null && manLayXml.TopMode.Val != null && manLayXml.TopMode.Val.HasValue &&
                manLayXml.TopMode.Val.InnerText != null)
            {
                if (manLayXml.TopMode.Val.InnerText == "factor")
                    *((int*)layout + 13) = 2;
            }
        }

        // For width and height the codes are reversed from left and top: the default is 2 and
        // "factor" gives 1. For example, a width of 0.5 with widthMode "factor" stores 0.5 in
        // double slot 2 and 1 in int slot 11.
        if (manLayXml.Width != null && manLayXml.Width.Val != null && manLayXml.Width.Val.HasValue)
        {
            *((double*)layout + 2) = (double)manLayXml.Width.Val;
            *((int*)layout + 11) = 2;
            if (manLayXml.WidthMode != null && manLayXml.WidthMode.Val != null && manLayXml.WidthMode.Val.HasValue &&
                manLayXml.WidthMode.Val.InnerText != null)
            {
                if (manLayXml.WidthMode.Val.InnerText == "factor")
                    *((int*)layout + 11) = 1;
            }
        }


        // Height goes to double slot 1 and its mode to int slot 10, using the same reversed codes
        // as width.
        if (manLayXml.Height != null && manLayXml.Height.Val != null && manLayXml.Height.Val.HasValue)
        {
            *((double*)layout + 1) = (double)manLayXml.Height.Val;
            *((int*)layout + 10) = 2;
            if (manLayXml.HeightMode != null && manLayXml.HeightMode.Val != null && manLayXml.HeightMode.Val.HasValue &&
                manLayXml.HeightMode.Val.InnerText != null)
            {
                if (manLayXml.HeightMode.Val.InnerText == "factor")
                    *((int*)layout + 10) = 1;
            }
        }
        return 1;
    }

    /// <summary>
    /// Works for either a majorTickMark or a minorTickMark element. A node of any other type, a
    /// missing value, or an unrecognised value leaves *tickMark unchanged, so the caller's preset
    /// default is kept.
    /// </summary>
    internal unsafe static void xlsx_tickmarkval_parse(ChartsWindows.Axis* a, DocumentFormat.OpenXml.OpenXmlElement tickMarkNode, ChartsWindows.Axis._TickMark* tickMark)
    {
        string tickVal = null;

        // Both 'as' casts yield null when the node is of a different type. Only one of the two can
        // be non-null, and the major check runs first.
        DocumentFormat.OpenXml.Drawing.Charts.MinorTickMark minorTickMark = tickMarkNode as DocumentFormat.OpenXml.Drawing.Charts.MinorTickMark;
        DocumentFormat.OpenXml.Drawing.Charts.MajorTickMark majorTickMark = tickMarkNode as DocumentFormat.OpenXml.Drawing.Charts.MajorTickMark;

        if (majorTickMark != null)
        {
            if (majorTickMark.Val != null && majorTickMark.Val.HasValue && majorTickMark.Val.InnerText != null)
            {
                tickVal = majorTickMark.Val.InnerText;
            }
        }
        else if (minorTickMark != null)
        {
            if (minorTickMark.Val != null && minorTickMark.Val.HasValue && minorTickMark.Val.InnerText != null)
            {
                tickVal = minorTickMark.Val.InnerText;
            }
        }

        // Maps "cross", "in", "none" and "out" to AXTK_CROSS, AXTK_INSIDE, AXTK_NONE and
        // AXTK_OUTSIDE.
        if (tickVal != null)
        {
            if (tickVal == "cross")
                *tickMark = ChartsWindows.Axis._TickMark.AXTK_CROSS;
            else if (tickVal == "in")
                *tickMark = ChartsWindows.Axis._TickMark.AXTK_INSIDE;
            else if (tickVal == "none")
                *tickMark = ChartsWindows.Axis._TickMark.AXTK_NONE;
            else if (tickVal == "out")
                *tickMark = ChartsWindows.Axis._TickMark.AXTK_OUTSIDE;
        }
    }

    /// <summary>
    /// Sets _tickLblPos from the four values none, high, low and nextTo. Any other value, or a
    /// missing one, keeps the axis's current setting. The node itself is dereferenced without a
    /// null test, so the caller must pass a non-null element.
    /// </summary>
    internal unsafe static void xlsx_ticklblpos_parse(ChartsWindows.Axis* a, DocumentFormat.OpenXml.Drawing.Charts.TickLabelPosition tickLblPosNode)
    {
        if (tickLblPosNode.Val != null && tickLblPosNode.Val.HasValue && tickLblPosNode.Val.InnerText != null)
        {
            if (tickLblPosNode.Val.InnerText == "none")
                (*a)._tickLblPos = ChartsWindows.Axis._TickLblPos.AXTL_NONE;
            else if (tickLblPosNode.Val.InnerText == "high")
                (*a)._tickLblPos = ChartsWindows.Axis._TickLblPos.AXTL_HIGH;
            else if (tickLblPosNode.Val.InnerText == "low")
                (*a)._tickLblPos = ChartsWindows.Axis._TickLblPos.AXTL_LOW;
            else if (tickLblPosNode.Val.InnerText == "nextTo")
                (*a)._tickLblPos = ChartsWindows.Axis._TickLblPos.AXTL_NEXTTO;
        }
    }

    /// <summary>
    /// Each scaling child is applied on its own. _isMaxSet and _isMinSet are only ever switched to
    /// true here, never reset, so a bound set by an earlier call stays marked as set.
    /// </summary>
    internal unsafe static void xlsx_scaling_parse(ChartsWindows.Axis* a, DocumentFormat.OpenXml.Drawing.Charts.Scaling scalingXml)
    {
        if (scalingXml.LogBase != null && scalingXml.LogBase.Val != null && scalingXml.LogBase.Val.HasValue)
        {
            (*a)._logBase = (double)scalingXml.LogBase.Val;
        }

        // The max flag lets later code tell an explicit bound apart from the zero or previous
        // value in _max.
        if (scalingXml.MaxAxisValue != null && scalingXml.MaxAxisValue.Val != null && scalingXml.MaxAxisValue.Val.HasValue)
        {
            (*a)._max = (double)scalingXml.MaxAxisValue.Val;
            (*a)._isMaxSet = ChartsWindows.Axis._ismaxset.true_;
        }

        if (scalingXml.MinAxisValue != null && scalingXml.MinAxisValue.Val != null && scalingXml.MinAxisValue.Val.HasValue)
        {
            (*a)._min = (double)scalingXml.MinAxisValue.Val;
            (*a)._isMinSet = ChartsWindows.Axis._isminset.true_;
        }

        // Orientation accepts only "minMax" or "maxMin". Other text leaves _orientation as it was.
        if (scalingXml.Orientation != null && scalingXml.Orientation.Val != null && scalingXml.Orientation.Val.HasValue && scalingXml.Orientation.Val.InnerText != null)
        {
            if (scalingXml.Orientation.Val.InnerText == "minMax")
                (*a)._orientation = ChartsWindows.Axis._Orientation.AXOR_MINMAX;
            else if (scalingXml.Orientation.Val.InnerText == "maxMin")
                (*a)._orientation = ChartsWindows.Axis._Orientation.AXOR_MAXMIN;
        }
    }

    /// <summary>
    /// Fills eight consecutive int flags at byte offsets 0 through 28, in this order: delete,
    /// bubble size, category name, leader lines, legend key, percent, series name and value.
    /// Returns 1 on success, or -13 when dLbls or generalProperties is null. In that case nothing
    /// is written.
    /// </summary>
    internal unsafe static int xlsx_dlbls_parse(DocumentFormat.OpenXml.Drawing.Charts.DataLabels dLbls, ChartsWindows._DLBLS* dataLabels, ChartsWindows.GeneralProperties generalProperties)
    {
        if (dLbls != null && generalProperties != null)
        {
            *(int*)dataLabels = 1;
            DocumentFormat.OpenXml.Drawing.Charts.Delete delete = dLbls.GetFirstChild<DocumentFormat.OpenXml.Drawing.Charts.Delete>();
            if (delete != null && delete.Val != null && delete.Val.HasValue)
            {
                *(int*)dataLabels = (BooleanValue)delete.Val ? 1 : 0;
            }
            *(int*)((byte*)dataLabels + 4) = 1;
            DocumentFormat.OpenXml.Drawing.Charts.ShowBubbleSize showBubbleSize = dLbls.GetFirstChild<DocumentFormat.OpenXml.Drawing.Charts.ShowBubbleSize>();
            if (showBubbleSize != null && showBubbleSize.Val != null && showBubbleSize.Val.HasValue)
            {
                *(int*)((byte*)dataLabels + 4) = (BooleanValue)showBubbleSize.Val ? 1 : 0;
            }
            *(int*)((byte*)dataLabels + 8) = 1;
            DocumentFormat.OpenXml.Drawing.Charts.ShowCategoryName showCategoryName = dLbls.GetFirstChild<DocumentFormat.OpenXml.Drawing.Charts.ShowCategoryName>();
            if (showCategoryName != null && showCategoryName.Val != null && showCategoryName.Val.HasValue)
            {
                *(int*)((byte*)dataLabels + 8) = (BooleanValue)showCategoryName.Val ? 1 : 0;
            }
            *(int*)((byte*)dataLabels + 12) = 1;
            DocumentFormat.OpenXml.Drawing.Charts.ShowLeaderLines showLeaderLines = dLbls.GetFirstChild<DocumentFormat.OpenXml.Drawing.Charts.ShowLeaderLines>();
            if (showLeaderLines != null && showLeaderLines.Val != null && showLeaderLines.Val.HasValue)
            {
                *(int*)((byte*)dataLabels + 12) = (BooleanValue)showLeaderLines.Val ? 1 : 0;
            }
            *(int*)((byte*)dataLabels + 16) = 1;
            DocumentFormat.OpenXml.Drawing.Charts.ShowLegendKey showLegendKey = dLbls.GetFirstChild<DocumentFormat.OpenXml.Drawing.Charts.ShowLegendKey>();
            if (showLegendKey != null && showLegendKey.Val != null && showLegendKey.Val.HasValue)
            {
                *(int*)((byte*)dataLabels + 16) = (BooleanValue)showLegendKey.Val ? 1 : 0;
            }
            *(int*)((byte*)dataLabels + 20) = 1;
            DocumentFormat.OpenXml.Drawing.Charts.ShowPercent showPercent = dLbls.GetFirstChild<DocumentFormat.OpenXml.Drawing.Charts.ShowPercent>();
            if (showPercent != null && showPercent.Val != null && showPercent.Val.HasValue)
            {
                *(int*)((byte*)dataLabels + 20) = (BooleanValue)showPercent.Val ? 1 : 0;
            }
            *(int*)((byte*)dataLabels + 24) = 1;
            DocumentFormat.OpenXml.Drawing.Charts.ShowSeriesName showSeriesName = dLbls.GetFirstChild<DocumentFormat.OpenXml.Drawing.Charts.ShowSeriesName>();
            if (showSeriesName != null && showSeriesName.Val != null && showSeriesName.Val.HasValue)
            {
                *(int*)((byte*)dataLabels + 24) = (BooleanValue)showSeriesName.Val ? 1 : 0;
            }
            *(int*)((byte*)dataLabels + 28) = 1;
            DocumentFormat.OpenXml.Drawing.Charts.ShowValue showValue = dLbls.GetFirstChild<DocumentFormat.OpenXml.Drawing.Charts.ShowValue>();
            if (showValue != null && showValue.Val != null && showValue.Val.HasValue)
            {
                *(int*)((byte*)dataLabels + 28) = (BooleanValue)showValue.Val ? 1 : 0;
            }
            return 1;
        }
        return -13;
    }

    /// <summary>
    /// Writes the marker size to int slot 10 and the symbol to int slot 11, and passes the struct's
    /// leading part to the shape-properties parser. Returns -13 when markerXml or generalProperties
    /// is null.
    /// </summary>
    internal unsafe static int xlsx_marker_parse(DocumentFormat.OpenXml.Drawing.Charts.Marker markerXml, ChartsWindows._Marker* marker, ChartsWindows.GeneralProperties generalProperties)
    {
        if (markerXml != null && generalProperties != null)
        {
            int error;
            if (markerXml.Size != null && markerXml.Size.Val != null && markerXml.Size.Val.HasValue)
            {
                // The size is converted from points to pixels, rounded by adding 0.5 and
                // truncating. At 96 dpi, a size of 5 gives 96*5/72 + 0.5 = 7.17, stored as 7.
                double size = (uint)(byte)markerXml.Size.Val;
                *((int*)marker + 10) = (int)(generalProperties.dpi * size / 72 + 0.5);
            }
            else
                *((int*)marker + 10) = (int)(generalProperties.dpi * 7.0 / 72.0 + 0.5);

            DocumentFormat.OpenXml.Drawing.Charts.ChartShapeProperties cscXml = markerXml.GetFirstChild<DocumentFormat.OpenXml.Drawing.Charts.ChartShapeProperties>();
            if (cscXml != null)
            {
                // The _Marker pointer is cast to _SHAPEPR*, so the marker struct must begin with a
                // shape-properties layout. A non-1 result stops parsing before the symbol is read.
                error = xlsx_shappr_parse(cscXml, (ChartsWindows._SHAPEPR*)marker, generalProperties);
                if (error != 1)
                    return error;
            }
            else
            {
                *((int*)marker + 1) = (int)Ext.XLS_bool.B_TRUE;
                *((int*)marker + 0) = 1;
            }

            // The symbol names map one to one onto XLS_MarkerType values. An unknown name leaves
            // slot 11 unchanged, while a missing symbol sets MARK_AUTOMATIC.
            if (markerXml.Symbol != null && markerXml.Symbol.Val != null && markerXml.Symbol.Val.HasValue && markerXml.Symbol.Val.InnerText != null)
            {
                if (markerXml.Symbol.Val.InnerText == "none")
                    *((int*)marker + 11) = (int)Ext.XLS_MarkerType.MARK_NONE;
                else if (markerXml.Symbol.Val.InnerText == "circle")
                    *((int*)marker + 11) = (int)Ext.XLS_MarkerType.MARK_CIRCLE;
                else if (markerXml.Symbol.Val.InnerText == "dash")
                    *((int*)marker + 11) = (int)Ext.XLS_MarkerType.MARK_DASH;
                else if (markerXml.Symbol.Val.InnerText == "diamond")
                    *((int*)marker + 11) = (int)Ext.XLS_MarkerType.MARK_DIAMOND;
                else if (markerXml.Symbol.Val.InnerText == "dot")
                    *((int*)marker + 11) = (int)Ext.XLS_MarkerType.MARK_DOT;
                else if (markerXml.Symbol.Val.InnerText == "picture")
                    *((int*)marker + 11) = (int)Ext.XLS_MarkerType.MARK_PICTURE;
                else if (markerXml.Symbol.Val.InnerText == "plus")
                    *((int*)marker + 11) = (int)Ext.XLS_MarkerType.MARK_PLUS;
                else if (markerXml.Symbol.Val.InnerText == "square")
                    *((int*)marker + 11) = (int)Ext.XLS_MarkerType.MARK_SQUARE;
                else if (markerXml.Symbol.Val.InnerText == "star")
                    *((int*)marker + 11) = (int)Ext.XLS_MarkerType.MARK_STAR;
                else if (markerXml.Symbol.Val.InnerText == "triangle")
                    *((int*)marker + 11) = (int)Ext.XLS_MarkerType.MARK_TRIANGLE;
                else if (markerXml.Symbol.Val.InnerText == "x")
                    *((int*)marker + 11) = (int)Ext.XLS_MarkerType.MARK_X;
            }
            else
                *((int*)marker + 11) = (int)Ext.XLS_MarkerType.MARK_AUTOMATIC;

            return 1;
        }
        return -13;
    }

    /// <summary>
    /// Fills a PointFormat from a dPt element: index, bubble3D and invertIfNegative flags, then the
    /// optional marker and shape formatting. Returns the last helper's error code, 1 if none ran,
    /// or -13 for null inputs.
    /// </summary>
    internal unsafe static int xlsx_datapt_parse(ChartsWindows.PointFormat* a, DocumentFormat.OpenXml.Drawing.Charts.DataPoint dPt, ChartsWindows.GeneralProperties generalProps)
    {
        if (dPt != null && generalProps != null)
        {
            int error = 1;

            DocumentFormat.OpenXml.Drawing.Charts.Index xmlIndex = dPt.GetFirstChild<DocumentFormat.OpenXml.Drawing.Charts.Index>();

            if (xmlIndex != null && xmlIndex.Val != null && xmlIndex.Val.HasValue)
            {
                (*a).point_idx = (uint)xmlIndex.Val;
            }

            DocumentFormat.OpenXml.Drawing.Charts.Bubble3D xmlBubble3d = dPt.GetFirstChild<DocumentFormat.OpenXml.Drawing.Charts.Bubble3D>();

            if (xmlBubble3d != null && xmlBubble3d.Val != null && xmlBubble3d.Val.HasValue)
            {
                (*a).bubble3d = (BooleanValue)xmlBubble3d.Val ? Ext.XLS_bool.B_TRUE : Ext.XLS_bool.B_FALSE;
            }

            DocumentFormat.OpenXml.Drawing.Charts.InvertIfNegative xmlInvertIfNegative = dPt.GetFirstChild<DocumentFormat.OpenXml.Drawing.Charts.InvertIfNegative>();

            if (xmlInvertIfNegative != null && xmlInvertIfNegative.Val != null && xmlInvertIfNegative.Val.HasValue)
            {
                (*a).invert_if_negative = (BooleanValue)xmlInvertIfNegative.Val ? Ext.XLS_bool.B_TRUE : Ext.XLS_bool.B_FALSE;
            }

            DocumentFormat.OpenXml.Drawing.Charts.Marker xmlMarker = dPt.GetFirstChild<DocumentFormat.OpenXml.Drawing.Charts.Marker>();

            if (xmlMarker != null)
            {
                (*a).mark_enabled = 1;
                // The marker sub-struct is expected at byte offset 20 of PointFormat. The
                // mark_enabled flag is set before parsing, so it stays 1 even when parsing fails.
                error = xlsx_marker_parse(xmlMarker, (ChartsWindows._Marker*)((nint)a + 20), generalProps);

                if (error != 1)
                    return error;
            }

            DocumentFormat.OpenXml.Drawing.Charts.ChartShapeProperties xmlChart = dPt.GetFirstChild<DocumentFormat.OpenXml.Drawing.Charts.ChartShapeProperties>();

            if (xmlChart != null)
            {
                (*a).shape_format_enabled = 1;

                // The shape sub-struct is expected at byte offset 68. Its fields are then read
                // through the named _shapefmt member, so the two must refer to the same memory.
                error = xlsx_shappr_parse(xmlChart, (ChartsWindows._SHAPEPR*)((nint)a + 68), generalProps);

                if (error != 1)
                    return error;

                // When the shape parser recorded a noFill element, the format type is forced to
                // SHPF_NOFILL, overriding whatever type the parser chose.
                if ((*a)._shapefmt._noFill_present != 0)
                    (*a)._shapefmt._formattype = ChartsWindows._SHAPEPR._tagSHAPEFORMAT.SHPF_NOFILL;
            }
            return error;
        }

        return -13;
    }

    /// <summary>
    /// Chooses the numeric or string data source based on the _dataFormat already stored in *a. The
    /// dataRef and multiLevel flags decide which child element holds the values. Returns 1 when the
    /// format is neither numeric nor string or no cache is found, -13 for null inputs, and
    /// otherwise the result of the called parser.
    /// </summary>
    internal unsafe static int xlsx_numliteral_parse(ChartsWindows.ChartData* a, DocumentFormat.OpenXml.OpenXmlCompositeElement valsXml, int dataRef, 
        int multiLevel, int numToStr, ChartsWindows.GeneralProperties generalProperties)
    {
        if (valsXml != null && generalProperties != null)
        {
            int error = 1;
            DocumentFormat.OpenXml.OpenXmlCompositeElement strVal;
            DocumentFormat.OpenXml.Drawing.Charts.NumberDataType numberRef;

            // The formula (f) child is looked up once and passed to both branches, and it may be
            // null.
            DocumentFormat.OpenXml.Drawing.Charts.Formula xmlFormula = valsXml.GetFirstChild<DocumentFormat.OpenXml.Drawing.Charts.Formula>();

            if ((*a)._dataFormat == ChartsWindows.ChartData._dataType.DT_NUMERIC)
            {
                if (dataRef != 0)
                {
                    // For a reference (numRef), the values come from its numCache child.
                    numberRef = valsXml.GetFirstChild<DocumentFormat.OpenXml.Drawing.Charts.NumberingCache>();
                }
                else
                {
                    // For a literal, valsXml itself is the numLit element. This direct cast throws
                    // InvalidCastException if any other element type is passed with dataRef set to
                    // 0.
                    numberRef = (DocumentFormat.OpenXml.Drawing.Charts.NumberLiteral)valsXml;
                }

                if (numberRef != null)
                {
                    error = xlsx_numbering_parse( a, numberRef, xmlFormula, numToStr, generalProperties);
                }
            }
            else if ((*a)._dataFormat == ChartsWindows.ChartData._dataType.DT_STRING)
            {
                if (dataRef != 0)
                {
                    // A multi-level reference reads multiLvlStrCache and any other reference reads
                    // strCache. A literal uses valsXml as the string container directly.
                    if (multiLevel != 0)
                    {
                        strVal = valsXml.GetFirstChild<DocumentFormat.OpenXml.Drawing.Charts.MultiLevelStringCache>();
                    }
                    else
                    {
                        strVal = valsXml.GetFirstChild<DocumentFormat.OpenXml.Drawing.Charts.StringCache>();
                    }
                }
                else
                {
                    strVal = valsXml;
                }

                if (strVal != null)
                {
                    error = xlsx_stringing_parse(a, strVal, xmlFormula, multiLevel, generalProperties);
                }
            }
            return error;
        }
        return -13;
    }

    /// <summary>
    /// Sets VaryColors, bar direction, gap width, overlap and data labels in the _BarChart struct.
    /// Only the data-label parse can return an error other than 1, and a null input returns -13.
    /// </summary>
    internal unsafe static int xlsx_barchart_parse(DocumentFormat.OpenXml.OpenXmlCompositeElement chartElement, ChartsWindows._BarChart* barChart, ChartsWindows.GeneralProperties generalProperties)
    {
        if (generalProperties != null && chartElement != null)
        {
            int error = 1;

            *((int*)barChart + 1) = (int)Ext.XLS_bool.B_TRUE;

            DocumentFormat.OpenXml.Drawing.Charts.VaryColors xmlVarty = chartElement.GetFirstChild<DocumentFormat.OpenXml.Drawing.Charts.VaryColors>();

            if (xmlVarty != null && xmlVarty.Val != null && xmlVarty.Val.HasValue)
            {
                *((int*)barChart + 1) = (BooleanValue)xmlVarty.Val ? (int)Ext.XLS_bool.B_TRUE : (int)Ext.XLS_bool.B_FALSE;
            }

            DocumentFormat.OpenXml.Drawing.Charts.BarDirection xmlBarDir = chartElement.GetFirstChild<DocumentFormat.OpenXml.Drawing.Charts.BarDirection>();

            // Any direction other than "bar", such as "col", is stored as BAR_COLUMN. A missing
            // barDir leaves int slot 2 unchanged.
            if (xmlBarDir != null && xmlBarDir.Val != null && xmlBarDir.Val.HasValue && xmlBarDir.Val.InnerText != null)
            {
                *((int*)barChart + 2) = (xmlBarDir.Val.InnerText == "bar") ? (int)ChartsWindows._BarChart._BarType.BAR_BAR : (int)ChartsWindows._BarChart._BarType.BAR_COLUMN;
            }

            *((int*)barChart + 70) = 150;

            DocumentFormat.OpenXml.Drawing.Charts.GapWidth xmlGapWidth = chartElement.GetFirstChild<DocumentFormat.OpenXml.Drawing.Charts.GapWidth>();

            if (xmlGapWidth != null && xmlGapWidth.Val != null && xmlGapWidth.Val.HasValue)
            {
                *((int*)barChart + 70) = (ushort)xmlGapWidth.Val;
            }

            DocumentFormat.OpenXml.Drawing.Charts.Overlap xmlOverLap = chartElement.GetFirstChild<DocumentFormat.OpenXml.Drawing.Charts.Overlap>();

            // Overlap is read as an sbyte, so negative values stay negative. A missing overlap
            // leaves int slot 71 unchanged.
            if (xmlOverLap != null && xmlOverLap.Val != null && xmlOverLap.Val.HasValue)
            {
                *((int*)barChart + 71) = (sbyte)xmlOverLap.Val;
            }

            DocumentFormat.OpenXml.Drawing.Charts.DataLabels dataLabels = chartElement.GetFirstChild<DocumentFormat.OpenXml.Drawing.Charts.DataLabels>();

            if (dataLabels != null)
            {
                *((int*)barChart + 3) = (int)Ext.XLS_bool.B_TRUE;
                error = xlsx_dlbls_parse(dataLabels, (ChartsWindows._DLBLS*)((nint)barChart + 16), generalProperties);
            }

            return error;
        }

        return -13;
    }
}
