/*
 * Reads chart settings from Open XML chart elements and writes them through pointers into
 * native-layout structs: layout, axis tick marks, tick label position, scaling, data labels,
 * markers, data points, series data and bar charts. Each converter checks that an element, its Val
 * attribute and, for enumerations, its InnerText are present before writing a field, and maps
 * recognised strings to enum constants with Convert.ToInt32. Composite converters call the
 * narrower ones: the bar chart converter calls the data label converter, the data point converter
 * calls the marker converter, and the marker converter calls ConvertChartShapePropertiesToShapePr.
 * Several nested structs are reached through fixed byte offsets, so these converters depend on the
 * native struct layouts staying unchanged. Results are int error codes, with ErrorCode.NoError
 * meaning success.
 */
using System;
using System.Xml.Schema;
using DocumentFormat.OpenXml;
using DocumentFormat.OpenXml.Drawing.Charts;

using A = DocumentFormat.OpenXml.Drawing;
using ChartsWindows;
using DocumentFormat.OpenXml.Drawing.Charts;

partial class Module1
{
    /// <summary>
    /// Fills a native layout struct from a c:layout element. Without a ManualLayout child it writes
    /// a complete default. With one, it writes only the members whose elements are present, so
    /// every other member keeps whatever the caller stored there before the call.
    /// </summary>
    unsafe internal static int ConvertLayoutFromXml(Layout layoutXml, _LAYOUT* layout)
    {
        if (layoutXml == null)//If no input was given then we return an error
        {
            // This is a bare -13 rather than an ErrorCode member, so callers must compare against
            // that literal value.
            return -13;
        }

        // Only the first ManualLayout child is read; any later ones are ignored.
        ManualLayout manualLayout = layoutXml.GetFirstChild<ManualLayout>();//Will be needed for the conversion
        // The default sets automatic flags, inner target, factor mode for width and height, and
        // edge mode for x and y. The x, y, w and h values are not written here, so they stay as
        // the caller left them.
        if (manualLayout == null)//If no manual layout option was given then the default layout is used
        {
            (*layout).flags = Convert.ToInt32(_AXISLABELS_FLAGS.AXISLABELS_LAYOUT_AUTO);
            (*layout).show = Convert.ToInt32(_LAYOUT_SHOW.LAYOUT_SHOW_INNER);
            (*layout).hMode = Convert.ToInt32(_LAYOUT_MODE.LAYOUT_MODE_FACTOR);
            (*layout).wMode = Convert.ToInt32(_LAYOUT_MODE.LAYOUT_MODE_FACTOR);
            (*layout).xMode = Convert.ToInt32(_LAYOUT_MODE.LAYOUT_MODE_EDGE);
            (*layout).yMode = Convert.ToInt32(_LAYOUT_MODE.LAYOUT_MODE_EDGE);

            return (int)ErrorCode.NoError;
        }
        else
        {
            //Layout Target
            if ((manualLayout.LayoutTarget != null) && (manualLayout.LayoutTarget.Val != null) && (manualLayout.LayoutTarget.Val.HasValue) && (manualLayout.LayoutTarget.Val.InnerText != null))
            {
                // Target strings other than "inner" and "outer" leave show unchanged. In the
                // manual branch, flags is never written.
                if (manualLayout.LayoutTarget.Val.InnerText == "inner")
                    (*layout).show = Convert.ToInt32(_LAYOUT_SHOW.LAYOUT_SHOW_INNER);
                else if (manualLayout.LayoutTarget.Val.InnerText == "outer")
                    (*layout).show = Convert.ToInt32(_LAYOUT_SHOW.LAYOUT_SHOW_OUTER);
            }

            //Left
            if ((manualLayout.Left != null) && (manualLayout.Left.Val != null) && (manualLayout.Left.Val.HasValue))
            {
                (*layout).x = manualLayout.Left.Val;
                (*layout).xMode = Convert.ToInt32(_LAYOUT_MODE.LAYOUT_MODE_EDGE);
                // The left position defaults to edge mode and only the string "factor" switches
                // it. For example, Left 0.1 with no LeftMode gives x = 0.1 and xMode = edge.
                if ((manualLayout.LeftMode != null) && (manualLayout.LeftMode.Val != null) && (manualLayout.LeftMode.Val.HasValue) && (manualLayout.LeftMode.Val.InnerText != null))
                {
                    if (manualLayout.LeftMode.Val.InnerText == "factor")
                    {
                        (*layout).xMode = Convert.ToInt32(_LAYOUT_MODE.LAYOUT_MODE_FACTOR);
                    }
                }
            }

            //Top
            if ((manualLayout.Top != null) && (manualLayout.Top.Val != null) && (manualLayout.Top.Val.HasValue))
            {
                (*layout).y = manualLayout.Top.Val;
                (*layout).yMode = Convert.ToInt32(_LAYOUT_MODE.LAYOUT_MODE_EDGE);
                // The top position follows the same rule as left: edge mode unless TopMode reads
                // exactly "factor".
                if ((manualLayout.TopMode != null) && (manualLayout.TopMode.Val != null) && (manualLayout.TopMode.Val.HasValue) && (manualLayout.TopMode.Val.InnerText != null))
                {
                    if (manualLayout.TopMode.Val.InnerText == "factor")
                    {
                        (*layout).yMode = Convert.ToInt32(_LAYOUT_MODE.LAYOUT_MODE_FACTOR);
                    }
                }
            }

            //Width
            if ((manualLayout.Width != null) && (manualLayout.Width.Val != null) && (manualLayout.Width.Val.HasValue))
            {
                (*layout).w = manualLayout.Width.Val;
                (*layout).wMode = Convert.ToInt32(_LAYOUT_MODE.LAYOUT_MODE_FACTOR);
                // Width uses the opposite default from position: it starts in factor mode and only
                // "edge" changes it. For example, Width 0.5 with no WidthMode gives w = 0.5 and
                // wMode = factor.
                if ((manualLayout.WidthMode != null) && (manualLayout.WidthMode.Val != null) && (manualLayout.WidthMode.Val.HasValue) && (manualLayout.WidthMode.Val.InnerText != null))
                {
                    if (manualLayout.WidthMode.Val.InnerText == "edge")
                    {
                        (*layout).wMode = Convert.ToInt32(_LAYOUT_MODE.LAYOUT_MODE_EDGE);
                    }
                }
            }

            //Height
            if ((manualLayout.Height != null) && (manualLayout.Height.Val != null) && (manualLayout.Height.Val.HasValue))
            {
                (*layout).h = manualLayout.Height.Val;
                (*layout).hMode = Convert.ToInt32(_LAYOUT_MODE.LAYOUT_MODE_FACTOR);
                // Height mirrors width: factor mode unless HeightMode reads exactly "edge".
                if ((manualLayout.HeightMode != null) && (manualLayout.HeightMode.Val != null) && (manualLayout.HeightMode.Val.HasValue) && (manualLayout.HeightMode.Val.InnerText != null))
                {
                    if (manualLayout.HeightMode.Val.InnerText == "edge")
                    {
                        (*layout).hMode = Convert.ToInt32(_LAYOUT_MODE.LAYOUT_MODE_EDGE);
                    }
                }
            }
        }
        
        // The manual path reports success even when none of the ManualLayout children was present
        // or recognised.
        return (int)ErrorCode.NoError;
    }

    /// <summary>
    /// Stores the tick mark kind of either a MajorTickMark or a MinorTickMark node into *tickMark.
    /// The axis pointer a is not read or written. If the node is neither type, has no value, or
    /// holds an unlisted string, *tickMark keeps its previous contents.
    /// </summary>
    unsafe internal static void ConvertTickMarkTypeFromXml(Axis* a, OpenXmlElement tickMarkNode, Axis._TickMark* tickMark)
    {
        // The "as" casts yield null for the type the node is not, so at most one of the two
        // branches below can match.
        MajorTickMark majorTickMark = tickMarkNode as MajorTickMark;
        MinorTickMark minorTickMark = tickMarkNode as MinorTickMark;
        // val stays null when neither cast succeeded or the value is absent. The null test below
        // then skips all writes.
        string val = null;
        if (majorTickMark != null && majorTickMark.Val != null && majorTickMark.Val.HasValue && majorTickMark.Val.InnerText != null)
        {
            val = majorTickMark.Val.InnerText;
        }
        else if (minorTickMark != null && minorTickMark.Val != null && minorTickMark.Val.HasValue && minorTickMark.Val.InnerText != null)
        {
            val = minorTickMark.Val.InnerText;
        }
        if (val != null)
        {
            // Only "cross", "in", "none" and "out" are mapped; any other string is ignored.
            if (val == "cross")
            {
                *tickMark = Axis._TickMark.AXISTICKMARK_CROSS; // 1
            }
            else if (val == "in")
            {
                *tickMark = Axis._TickMark.AXISTICKMARK_IN; // 2
            }
            else if (val == "none")
            {
                *tickMark = Axis._TickMark.AXISTICKMARK_NONE;
            }
            else if (val == "out")
            {
                *tickMark = Axis._TickMark.AXISTICKMARK_OUT; //3
            }
        }
    }

    /// <summary>
    /// Sets the axis tickLabelPosition from the node's value. The node is dereferenced without a
    /// null check, so callers must pass an existing element. Unrecognised strings leave the field
    /// unchanged.
    /// </summary>
    unsafe internal static void ConvertTickLabelPositionTypeFromXml(Axis* a, TickLabelPosition tickLblPosNode)
    {
        // InnerText is compared against the schema strings "none", "high", "low" and "nextTo".
        if ((tickLblPosNode.Val != null) && (tickLblPosNode.Val.HasValue) && (tickLblPosNode.Val.InnerText != null))
        {
            if (tickLblPosNode.Val.InnerText == "none")
            {
                (*a).tickLabelPosition = Convert.ToInt32(Axis._TickLabelPosition.AXISTICKLABELPOSITION_NONE);
            }
            else if (tickLblPosNode.Val.InnerText == "high")
            {
                (*a).tickLabelPosition = Convert.ToInt32(Axis._TickLabelPosition.AXISTICKLABELPOSITION_HIGH);
            }
            else if (tickLblPosNode.Val.InnerText == "low")
            {
                (*a).tickLabelPosition = Convert.ToInt32(Axis._TickLabelPosition.AXISTICKLABELPOSITION_LOW);
            }
            else if (tickLblPosNode.Val.InnerText == "nextTo")
            {
                (*a).tickLabelPosition = Convert.ToInt32(Axis._TickLabelPosition.AXISTICKLABELPOSITION_NEXTTO);
            }
        }
    }

    /// <summary>
    /// Copies the log base, the maximum and minimum bounds and the orientation from a Scaling
    /// element into the axis. The element is dereferenced without a null check. Fields whose child
    /// elements are absent are left untouched.
    /// </summary>
    unsafe internal static void ConvertScalingFromXml(Axis* a, Scaling scalingXml)
    {
        // logBase has no companion flag, so an absent LogBase leaves whatever value the caller
        // initialised.
        if ((scalingXml.LogBase != null) && (scalingXml.LogBase.Val != null) && (scalingXml.LogBase.Val.HasValue))
        {
            (*a).logBase = Convert.ToDouble(scalingXml.LogBase.Val.Value);
        }

        // maxFlag and minFlag are only ever set to 1 here, never cleared. A zero flag therefore
        // depends on the caller having zeroed it beforehand.
        if ((scalingXml.MaxAxisValue != null) && (scalingXml.MaxAxisValue.Val != null) && (scalingXml.MaxAxisValue.Val.HasValue))
        {
            (*a).max = Convert.ToDouble(scalingXml.MaxAxisValue.Val.Value);
            (*a).maxFlag = 1;
        }

        if ((scalingXml.MinAxisValue != null) && (scalingXml.MinAxisValue.Val != null) && (scalingXml.MinAxisValue.Val.HasValue))
        {
            (*a).min = Convert.ToDouble(scalingXml.MinAxisValue.Val.Value);
            (*a).minFlag = 1;
        }
        //Orientation
        if ((scalingXml.Orientation != null) && (scalingXml.Orientation.Val != null) && (scalingXml.Orientation.Val.HasValue) && (scalingXml.Orientation.Val.InnerText != null))
        {
            // "minMax" means not reversed and "maxMin" means reversed; any other orientation
            // string leaves reverse as it was.
            if (scalingXml.Orientation.Val.InnerText == "minMax")
            {
                (*a).reverse = Convert.ToInt32(Axis._AXIS_REVERSE.AXIS_NOT_REVERSE);
            }
            else if (scalingXml.Orientation.Val.InnerText == "maxMin")
            {
                (*a).reverse = Convert.ToInt32(Axis._AXIS_REVERSE.AXIS_REVERSE);
            }
        }
    }

    /// <summary>
    /// Fills seven data label switches. Each one is first set to its INIT default and then
    /// overwritten if the matching child carries a value, so all seven are defined after a
    /// successful call whatever the struct held before. generalProperties must be non-null but is
    /// not otherwise used here. If either argument is null, the struct is not touched and
    /// NullParameter is returned.
    /// </summary>
    unsafe internal static int CovertDataLabelsFromXml(DataLabels dLbls, _DLBLS* dataLabels, GeneralProperties generalProperties)
    {
        if (dLbls != null && generalProperties != null)//If the information is empty we produce an error
        {
            ShowValue showValue;
            ShowSeriesName showSeriesName;
            ShowPercent showPercent;
            ShowLegendKey showLegendKey;
            ShowLeaderLines showLeaderLines;
            ShowCategoryName showCategoryName;
            ShowBubbleSize showBubbleSize;

            // The default is written before the child is inspected, so an absent Delete element
            // still resets the field.
            Delete deleteChild = dLbls.GetFirstChild<Delete>();//Sets the delete input
            (*dataLabels).delete = Convert.ToInt32(_DLBLS.INIT.INIT_DELETE);
            // Convert.ToBoolean followed by Convert.ToInt32 stores the boolean as 1 or 0.
            if ((deleteChild != null) && (deleteChild.Val != null) && (deleteChild.Val.HasValue))
            {
                (*dataLabels).delete = Convert.ToInt32(Convert.ToBoolean(deleteChild.Val.Value));
            }
            // Bubble size uses the same default-then-override pattern as delete.
            showBubbleSize = dLbls.GetFirstChild<ShowBubbleSize>();//Linking the child to the corresponding variable
            (*dataLabels).bubbleSize = Convert.ToInt32(_DLBLS.INIT.INIT_SHOWBUBBLESIZE);
            if ((showBubbleSize != null) && (showBubbleSize.Val != null) && (showBubbleSize.Val.HasValue))
            {
                (*dataLabels).bubbleSize = Convert.ToInt32(Convert.ToBoolean(showBubbleSize.Val.Value));
            }
            // Category name follows the same pattern.
            showCategoryName = dLbls.GetFirstChild<ShowCategoryName>();
            (*dataLabels).categoryName = Convert.ToInt32(_DLBLS.INIT.INIT_SHOWCATEGORYNAME);
            if ((showCategoryName != null) && (showCategoryName.Val != null) && (showCategoryName.Val.HasValue))
            {
                (*dataLabels).categoryName = Convert.ToInt32(Convert.ToBoolean(showCategoryName.Val.Value));
            }
            // Leader lines follow the same pattern.
            showLeaderLines = dLbls.GetFirstChild<ShowLeaderLines>();
            (*dataLabels).leaderLines = Convert.ToInt32(_DLBLS.INIT.INIT_SHOWLEADERLINES);
            if ((showLeaderLines != null) && (showLeaderLines.Val != null) && (showLeaderLines.Val.HasValue))
            {
                (*dataLabels).leaderLines = Convert.ToInt32(Convert.ToBoolean(showLeaderLines.Val.Value));
            }
            // Legend key follows the same pattern.
            showLegendKey = dLbls.GetFirstChild<ShowLegendKey>();
            (*dataLabels).legendKey = Convert.ToInt32(_DLBLS.INIT.INIT_SHOWLEGENDKEY);
            if ((showLegendKey != null) && (showLegendKey.Val != null) && (showLegendKey.Val.HasValue))
            {
                (*dataLabels).legendKey = Convert.ToInt32(Convert.ToBoolean(showLegendKey.Val.Value));
            }
            // Percent follows the same pattern.
            showPercent = dLbls.GetFirstChild<ShowPercent>();
            (*dataLabels).percent = Convert.ToInt32(_DLBLS.INIT.INIT_SHOWPERCENT);
            if ((showPercent != null) && (showPercent.Val != null) && (showPercent.Val.HasValue))
            {
                (*dataLabels).percent = Convert.ToInt32(Convert.ToBoolean(showPercent.Val.Value));
            }
            // Series name follows the same pattern.
            showSeriesName = dLbls.GetFirstChild<ShowSeriesName>();
            (*dataLabels).seriesName = Convert.ToInt32(_DLBLS.INIT.INIT_SHOWSERIESNAME);
            if ((showSeriesName != null) && (showSeriesName.Val != null) && (showSeriesName.Val.HasValue))
            {
                (*dataLabels).seriesName = Convert.ToInt32(Convert.ToBoolean(showSeriesName.Val.Value));
            }
            // Value is the last switch written; all seven are now set.
            showValue = dLbls.GetFirstChild<ShowValue>();
            (*dataLabels).value = Convert.ToInt32(_DLBLS.INIT.INIT_SHOWVALUE);
            if ((showValue != null) && (showValue.Val != null) && (showValue.Val.HasValue))
            {
                (*dataLabels).value = Convert.ToInt32(Convert.ToBoolean(showValue.Val.Value));
            }
            // Success is reported once every switch has been written.
            return (int)ErrorCode.NoError;
        }
        return (int)ErrorCode.NullParameter;
    }

    /// <summary>
    /// Converts a c:marker element. Its size in points becomes pixels as dpi × pt / 72, rounded by
    /// adding 0.5 and truncating. For example, size 5 at 96 dpi gives 480 / 72 = 6.67, plus 0.5 is
    /// 7.17, stored as 7. Without a size, 7 pt is assumed: at 96 dpi that is 9.33 + 0.5, stored as
    /// 9.
    /// </summary>
    unsafe internal static int ConvertMarkerFromXml(Marker markerXml, _Marker* marker, GeneralProperties generalProperties)
    {
        if (markerXml != null && generalProperties != null)//If the information is empty we produce an error
        {
            if ((markerXml.Size != null) && (markerXml.Size.Val != null) && (markerXml.Size.Val.HasValue))
            {
                // The size value is converted to a byte and then widened to double for the
                // calculation.
                double markerSizeInPt = Convert.ToByte(markerXml.Size.Val.Value);
                (*marker).size = (int)((generalProperties.dpi * markerSizeInPt / 72) + 0.5);
            }
            else
            {
                (*marker).size = (int)((generalProperties.dpi * 7.0 / 72) + 0.5);
            }

            // err is assigned only when shape properties are converted.
            int err;
            
            // The marker pointer is cast to _SHAPEPR*, so the start of the marker struct is
            // treated as shape properties. The two layouts must share their leading members for
            // this to work.
            ChartShapeProperties shapeProperties = markerXml.GetFirstChild<ChartShapeProperties>();
            if (shapeProperties != null)
            {
                err = ConvertChartShapePropertiesToShapePr(shapeProperties, (_SHAPEPR*)marker, generalProperties); 
                // A failure in shape conversion returns at once, before the symbol is read, so
                // symbol keeps its previous value.
                if (err != (int)ErrorCode.NoError)
                {
                    return err;
                }
            }
            else
            {
                (*marker).defaultShape = Convert.ToInt32(_SHAPEPR.PROP_DEFAULT_SHAPE);
                (*marker).custom = Convert.ToInt32(_SHAPEPR.PROP_DEFAULT_SHAPE);
            }
            // When the Symbol element or its value is missing, symbol is set to the default
            // constant. Unlisted strings leave it unchanged.
            if ((markerXml.Symbol != null) && (markerXml.Symbol.Val != null) && (markerXml.Symbol.Val.HasValue) && (markerXml.Symbol.Val.InnerText != null))
            {
                // Eleven schema strings are mapped, from "none" through "x".
                if (markerXml.Symbol.Val.InnerText == "none")
                {
                    (*marker).symbol = Convert.ToInt32(_Marker._Symbol.MARKERSYMBOL_NONE);
                }
                else if (markerXml.Symbol.Val.InnerText == "circle")
                {
                    (*marker).symbol = Convert.ToInt32(_Marker._Symbol.MARKERSYMBOL_CIRCLE);
                }
                else if (markerXml.Symbol.Val.InnerText == "dash")
                {
                    (*marker).symbol = Convert.ToInt32(_Marker._Symbol.MARKERSYMBOL_DASH);
                }
                else if (markerXml.Symbol.Val.InnerText == "diamond")
                {
                    (*marker).symbol = Convert.ToInt32(_Marker._Symbol.MARKERSYMBOL_DIAMOND);
                }
                else if (markerXml.Symbol.Val.InnerText == "dot")
                {
                    (*marker).symbol = Convert.ToInt32(_Marker._Symbol.MARKERSYMBOL_DOT);
                }
                else if (markerXml.Symbol.Val.InnerText == "picture")
                {
                    (*marker).symbol = Convert.ToInt32(_Marker._Symbol.MARKERSYMBOL_PICTURE);
                }
                else if (markerXml.Symbol.Val.InnerText == "plus")
                {
                    (*marker).symbol = Convert.ToInt32(_Marker._Symbol.MARKERSYMBOL_PLUS);
                }
                else if (markerXml.Symbol.Val.InnerText == "square")
                {
                    (*marker).symbol = Convert.ToInt32(_Marker._Symbol.MARKERSYMBOL_SQUARE);
                }
                else if (markerXml.Symbol.Val.InnerText == "star")
                {
                    (*marker).symbol = Convert.ToInt32(_Marker._Symbol.MARKERSYMBOL_STAR);
                }
                else if (markerXml.Symbol.Val.InnerText == "triangle")
                {
                    (*marker).symbol = Convert.ToInt32(_Marker._Symbol.MARKERSYMBOL_TRIANGLE);
                }
                else if (markerXml.Symbol.Val.InnerText == "x")
                {
                    (*marker).symbol = Convert.ToInt32(_Marker._Symbol.MARKERSYMBOL_X);
                }
            }
            else
            {
                (*marker).symbol = Convert.ToInt32(_Marker._Symbol.MARKERSYMBOL_DEFAULT);
            }
            // Success is returned once size, shape and symbol have been handled.
            return (int)ErrorCode.NoError;
        }
        return (int)ErrorCode.NullParameter;
    }

    /// <summary>
    /// Fills per-point formatting from a c:dPt element. Index, bubble3D and invertIfNegative are
    /// written only when present. The marker and shape sub-structs are reached by fixed byte
    /// offsets from pointFormat. The first nested error is returned and the remaining steps are
    /// skipped.
    /// </summary>
    unsafe internal static int ConvertDataPointToPointFormat(PointFormat* pointFormat, DataPoint dPt, GeneralProperties generalProps)
    {
        // If either argument is null, nothing is written and NullParameter is returned.
        if (dPt != null  && generalProps != null)//If the information is empty we produce an error
        {
            // err stays NoError when neither a marker nor shape properties is present.
            int err = (int)ErrorCode.NoError;
            // The Index child identifies which data point this formatting applies to.
            Index dataPointIndex = dPt.GetFirstChild<Index>();
            if ((dataPointIndex != null) && (dataPointIndex.Val != null) && (dataPointIndex.Val.HasValue))
            {
                (*pointFormat).index = Convert.ToInt32(dataPointIndex.Val.Value);
            }
            // Bubble3D is stored as 1 or 0 through a boolean conversion.
            Bubble3D bubble3d = dPt.GetFirstChild<Bubble3D>();
            if ((bubble3d != null) && (bubble3d.Val != null) && (bubble3d.Val.HasValue))
            {
                (*pointFormat).bubble3D = Convert.ToInt32(Convert.ToBoolean(bubble3d.Val.Value));
            }
            // InvertIfNegative is read here from the dPt itself. A separate check below looks at
            // the shape properties.
            InvertIfNegative ifNegative = dPt.GetFirstChild<InvertIfNegative>();
            if ((ifNegative != null) && (ifNegative.Val != null) && (ifNegative.Val.HasValue))
            {
                (*pointFormat).invertIfNegative = Convert.ToInt32(Convert.ToBoolean(ifNegative.Val.Value));
            }
            // The marker child is optional; without it markerFormat is left unset.
            Marker markerXml = dPt.GetFirstChild<Marker>();
            if (markerXml != null)
            {
                (*pointFormat).markerFormat = Convert.ToInt32(_PointFormat._FormatType.AXIS_FORMAT);
                // The marker sub-struct lies 20 bytes into PointFormat. markerFormat is set before
                // the call, so it stays set even if the conversion then fails.
                err = ConvertMarkerFromXml(markerXml, (_Marker*)((byte*)pointFormat + 20), generalProps);
                if (err != (int)ErrorCode.NoError)
                {
                    return err;
                }
            }
            // Shape properties are handled only after any marker conversion has succeeded.
            ChartShapeProperties shapeProperties = dPt.GetFirstChild<ChartShapeProperties>();
            if (shapeProperties != null)
            {
                (*pointFormat).shapeFormat = Convert.ToInt32(_PointFormat._FormatType.AXIS_FORMAT);
                // The shape sub-struct lies 68 bytes into PointFormat; this offset must match the
                // native layout.
                _SHAPEPR* shapePr = (_SHAPEPR*)((byte*)pointFormat + 68);
                err = ConvertChartShapePropertiesToShapePr(shapeProperties, shapePr, generalProps);
                if (err != Convert.ToInt32(ErrorCode.NoError))
                {
                    return err;
                }

                // If shape conversion left invertIfNegative anywhere other than its
                // not-initialised sentinel, its type is marked as coming from the point format.
                if ((*shapePr).invertIfNegative != Convert.ToInt32(_PointFormat._INVERT_IF_NEGATIVE_TYPE.INVERTIFNEGATIVE_TYPE_NOT_INITIALIZED))
                {
                    (*shapePr).invertIfNegativeType = Convert.ToInt32(_PointFormat._INVERT_IF_NEGATIVE_TYPE.INVERTIFNEGATIVE_TYPE_POINTFORMAT);
                }
            }
            // Reaching this return means every nested conversion that ran reported NoError.
            return err;
        }
        // A null data point or null properties ends here without any writes.
        return (int)ErrorCode.NullParameter; ;
    }

    /// <summary>
    /// Dispatches on the dataType the caller already stored in *a. A non-zero dataRef means valsXml
    /// is a reference element whose cache child holds the data; zero means valsXml is itself the
    /// literal. Other dataType values write nothing and return NoError.
    /// </summary>
    unsafe internal static int ConvertDataFromXml(ChartData* a, OpenXmlCompositeElement valsXml, int dataRef, int multiLevel, int numToStr, GeneralProperties generalProperties)
    {
        // If either argument is null, nothing is written and NullParameter is returned.
        if (valsXml != null && generalProperties != null)//If the information is empty we produce an error
        {
            // err stays NoError when neither branch converts anything.
            int err = (int)ErrorCode.NoError;
            // The formula may be null, as with literal data, and is passed on unchanged.
            Formula f = valsXml.GetFirstChild<Formula>();
            
            // The numeric branch reads a NumberingCache for references or a NumberLiteral for
            // literals.
            if ((*a).dataType == Convert.ToInt32(_ChartData._DataType.AXISDATA_NUMBER))
            {
                NumberDataType nDataType;
                // dataRef selects between the cached and the literal form of the numeric data.
                if (dataRef != 0)
                {
                     // With a reference, the numbers come from the NumberingCache child.
                     nDataType = valsXml.GetFirstChild<NumberingCache>();
                }
                else
                {
                    // This is a direct cast, so with dataRef 0 valsXml must be a NumberLiteral or
                    // the cast throws InvalidCastException.
                    nDataType = (DocumentFormat.OpenXml.Drawing.Charts.NumberLiteral)valsXml;
                }

                // A reference without a NumberingCache returns NoError with no data written.
                if (nDataType != null)
                {
                    // numToStr is passed through to the numeric converter unchanged.
                    err = ConvertNumberData(a, nDataType, f, numToStr, generalProperties);
                }
            }
            else if ((*a).dataType == Convert.ToInt32(_ChartData._DataType.AXISDATA_TEXTSTRINGS))
            {
                // stringData is a composite element because either cache type or the literal
                // element itself may be chosen.
                OpenXmlCompositeElement stringData;
                // dataRef selects between the cached and the literal form of the text data.
                if (dataRef != 0)
                {
                    // multiLevel decides between a multi-level cache and a plain string cache.
                    if (multiLevel != 0)
                    {
                        // A multi-level reference reads its labels from the MultiLevelStringCache
                        // child.
                        stringData = valsXml.GetFirstChild<MultiLevelStringCache>();
                    }
                    else
                    {
                        // A single-level reference reads its labels from the StringCache child.
                        stringData = valsXml.GetFirstChild<StringCache>();
                    }
                }
                else
                {
                    // For literal text, the element itself is handed to the string converter.
                    stringData = valsXml;
                }

                // A reference without the expected cache child leaves err at NoError.
                if (stringData != null)
                {
                    // multiLevel is forwarded so the string converter reads the same structure
                    // that was chosen above.
                    err = ConvertStringData(a, stringData, f, multiLevel, generalProperties);
                }
            }
            // err holds the result of whichever converter ran, or NoError if none did.
            return err;
        }
        // A null element or null properties ends here without any writes.
        return (int)ErrorCode.NullParameter;//If the information is empty we produce an error
    }

    /// <summary>
    /// Fills bar chart settings. varyColors and gapWidth get defaults before any override, while
    /// type and overlap are written only when present. A DataLabels child is converted into a
    /// sub-struct 16 bytes into the bar chart struct.
    /// </summary>
    unsafe internal static int ConvertBarChartFromXml(OpenXmlCompositeElement chartElement, _BarChart* barChart, GeneralProperties generalProperties)
    {
        // If either argument is null, nothing is written and NullParameter is returned.
        if (chartElement != null && generalProperties != null)//If the information is empty we produce an error
        {
            // err stays NoError unless data label conversion runs and fails.
            int err = (int)ErrorCode.NoError;
            BarDirection barDirection;
            Overlap overlap;
            GapWidth gapWidth;
            VaryColors varyColors;
            DataLabels dLbls;

            // varyColors defaults to true when the element or its value is absent.
            varyColors = chartElement.GetFirstChild<VaryColors>();
            (*barChart).varyColors = Convert.ToInt32(_BarChart._VARY_COLORS_BY_POINT.VARYCOLORS_BY_POINT_TRUE);
            if ((varyColors != null) && (varyColors.Val != null) && (varyColors.Val.HasValue))
            {
                (*barChart).varyColors = Convert.ToInt32(Convert.ToBoolean(Convert.ToInt32(varyColors.Val.Value)));
            }
            // Bar direction is optional; without it, type keeps its prior value.
            barDirection = chartElement.GetFirstChild<BarDirection>();
            // Any direction string other than "bar", including "col", yields the vertical type.
            if ((barDirection != null) && (barDirection.Val != null) && (barDirection.Val.HasValue) && (barDirection.Val.InnerText != null))
            {
                (*barChart).type = (barDirection.Val.InnerText == "bar") ? Convert.ToInt32(_BarChart._BAR_CHART_TYPE.BARCHART_TYPE_HORISONTAL) : Convert.ToInt32(_BarChart._BAR_CHART_TYPE.BARCHART_TYPE_VERTICAL);
            }
            (*barChart).gapWidth = Convert.ToInt32(_BarChart._GAP_WIDTH_PERCENT.GAPWIDTH_PERCENT);
            // gapWidth receives the default percent first and is overwritten only when a value is
            // present.
            gapWidth = chartElement.GetFirstChild<GapWidth>();
            // The gap width value is stored as the integer from the element.
            if ((gapWidth != null) && (gapWidth.Val != null) && (gapWidth.Val.HasValue))
            {
                (*barChart).gapWidth = Convert.ToInt32(gapWidth.Val.Value);
            }
            // overlap has no default here, so the caller's value stays when the element is absent.
            overlap = chartElement.GetFirstChild<Overlap>();
            // The overlap value is stored as the integer from the element.
            if ((overlap != null) && (overlap.Val != null) && (overlap.Val.HasValue))
            {
                (*barChart).overlap = Convert.ToInt32(overlap.Val.Value);
            }
            // Only the first DataLabels child is read.
            dLbls = chartElement.GetFirstChild<DataLabels>();
            // Without a DataLabels child, hasDataLabels is not written and no label conversion
            // runs.
            if (dLbls != null)
            {
                (*barChart).hasDataLabels = Convert.ToInt32(_BarChart._BOOLEAN._TRUE);
                // hasDataLabels is set before conversion, so it stays true even if the conversion
                // returns an error. That error is passed back to the caller.
                err = CovertDataLabelsFromXml(dLbls, (_DLBLS*)((byte*)barChart + 16), generalProperties);


            }

            // err is NoError unless data label conversion failed.
            return err;
        }
        // A null element or null properties ends here without any writes.
        return (int)ErrorCode.NullParameter;
    }
}
