extern alias Xlsx;
using System;
using System.Collections.Generic;
using System.Linq;
using DocumentFormat.OpenXml;
using DocxWindows;
using A = DocumentFormat.OpenXml.Drawing;
using DW = DocumentFormat.OpenXml.Drawing.Wordprocessing;
using Vml = DocumentFormat.OpenXml.Vml;
using W = DocumentFormat.OpenXml.Wordprocessing;

/// <summary>
/// Drawings in the body walker: inline and anchored DrawingML drawings (pictures, charts, shapes),
/// VML pictures with their shape types, formulas, shapes, arcs, groups and text boxes, and tab
/// leaders.
/// </summary>
internal unsafe partial class Module1
{
    internal static unsafe int getArcBezierPoints(_VECTORPOINT* pCenter, double xRadius, double yRadius,
        double StartAngle, double SweepAngle, _DOCXARCPOINT* pPoint)
    {
        int result;
        double startAngle, endAngle, segmentEnd, segmentSpan;
        double radians, quarterRadians, threeQuarterRadians;
        double centerX, centerY;
        double prevX, prevY, endX, endY;
        double quarterX64, quarterY64, controlX, controlY;
        double* dp;
        int pointCount;

        // A negative sweep is turned into the same arc running the positive way, so segments
        // are always built with increasing angles.
        if (SweepAngle > 0)
        {
            startAngle = StartAngle;
            endAngle = StartAngle + SweepAngle;
        }
        else
        {
            startAngle = StartAngle + SweepAngle;
            endAngle = StartAngle;
        }

        // On an ellipse the parametric angle differs from the visual angle, so both ends are
        // remapped. On a circle the two are the same.
        if (xRadius != yRadius)
        {
            startAngle = getEllipseAngle(xRadius, yRadius, startAngle);
            endAngle = getEllipseAngle(xRadius, yRadius, endAngle);
        }

        radians = startAngle * 0.0174532925;
        prevX = Math.Cos(radians) * xRadius + ((double*)pCenter)[0];
        prevY = Math.Sin(radians) * yRadius + ((double*)pCenter)[1];

        ((double*)pPoint)[0] = prevX;
        ((double*)pPoint)[1] = prevY;

        // The count includes the start point, so a zero or reversed sweep returns 1 with only
        // the start written.
        result = 1;
        if (startAngle < endAngle)
        {
            pointCount = 3;
            // Output starts one point in: slot 0 holds the arc start, so the first segment's
            // first control point goes at dp[-2] (byte 16) and its second control point at
            // dp[0] (byte 32).
            dp = (double*)((byte*)pPoint + 32);
            // Output holds at most 13 points: the start plus four segments of three points
            // each. Each segment spans at most 90 degrees, so a full 360-degree sweep fills
            // all 13.
            while (13 > pointCount)
            {
                segmentEnd = endAngle - startAngle;
                if (segmentEnd > 90)
                {
                    segmentEnd = 90;
                }

                segmentEnd = segmentEnd + startAngle;
                radians = segmentEnd * 0.0174532925;
                centerX = ((double*)pCenter)[0];
                endX = Math.Cos(radians) * xRadius + centerX;
                centerY = ((double*)pCenter)[1];
                endY = Math.Sin(radians) * yRadius + centerY;
                segmentSpan = segmentEnd - startAngle;
                quarterRadians = (segmentSpan * 0.25 + startAngle) * 0.0174532925;
                quarterX64 = (Math.Cos(quarterRadians) * xRadius + centerX) * 64;
                quarterY64 = (Math.Sin(quarterRadians) * yRadius + centerY) * 64;
                threeQuarterRadians = (segmentSpan * 3 * 0.25 + startAngle) * 0.0174532925;
                // This and the next line solve for the Bezier control points from curve points
                // sampled at a quarter and three quarters of the segment. The curve passes
                // through the true arc at those two samples, not only at the segment ends.
                controlX = ((Math.Cos(threeQuarterRadians) * xRadius + centerX) * 192 + (prevX * 24) - (endX * 80) - quarterX64) / 72;
                controlY = ((Math.Sin(threeQuarterRadians) * yRadius + centerY) * 192 + (prevY * 24) - (endY * 80) - quarterY64) / 72;

                // This is the first control point, solved from the quarter sample once the
                // second control point is known. The order matters: controlX and controlY must
                // be computed first.
                dp[-2] = (quarterX64 - prevX * 27 - (controlX * 9) - endX) / 27;
                dp[-1] = (quarterY64 - prevY * 27 - (controlY * 9) - endY) / 27;
                dp[0] = controlX;
                dp[1] = controlY;
                dp[2] = endX;
                dp[3] = endY;
                prevX = endX;
                prevY = endY;
                result = result + 3;
                pointCount = pointCount + 3;
                dp = dp + 6;
                startAngle = segmentEnd;
                // Stop once the end angle is reached. The 13-point guard also stops the loop
                // when the sweep spans more than four quarter segments.
                if (!(segmentEnd < endAngle))
                {
                    break;
                }
            }
        }

        return result;

    }//getArcBezierPoints


    /// <summary>
    /// An arc of the ellipse in the box (its left and top from the paragraph's column and top),
    /// from startAngle to endAngle degrees clockwise from the top, drawn as Bezier curves
    /// (getArcBezierPoints) with the pen of the arc's stroke.
    /// </summary>
    internal static int uu(DocxInfo docxInfo, double left, double top, double width, double height, int startAngle, int endAngle, OpenXmlElement arc)
    {
        left += docxInfo.curSectPr.marginLeft + docxInfo.controls.xPrgPos;
        top += docxInfo.controls.headerHeight + docxInfo.lastPrgYpos;
        _VECTORPOINT center = new _VECTORPOINT { x = left + width / 2, y = top + height / 2 };
        _DOCXARCPOINT* points = stackalloc _DOCXARCPOINT[13];
        int count = getArcBezierPoints(&center, width / 2, height / 2, startAngle - 90, endAngle - startAngle, points);
        ltdrw.Pen* pen = null;
        using (DocxShapeProp shapeProp = VmlShapeProperties(docxInfo, arc))
        {
            setShapePen(docxInfo.engineDispatch, shapeProp, &pen);
            int result = AddDrawPolyBezier(docxInfo.engineDispatch, pen, (L_POINTD*)points, count);
            FreeDrawPen(docxInfo.engineDispatch, pen, &pen);
            return result;
        }
    }

    /// <summary>
    /// A tab's leader: the character repeated in the run's font from the pen to the tab position,
    /// on the line's baseline.
    /// </summary>
    internal static void ahr(DocxInfo docxInfo, DocxPrgShapes docxPrgShapes, char leader, double tabPosition)
    {
        _DOC_LOGFONT font;
        ltdrw.FontMetrics metrics;
        RunFont(docxInfo, docxInfo.docxRunPr, &font, &metrics);
        double width = Extent(docxInfo, leader.ToString(), &font);
        int count = width > 0 ? (int)((tabPosition - docxInfo.controls.xPos) / width) : 0;
        if (count > 0)
        {
            DrawText(docxInfo, new string(leader, count), docxInfo.controls.xPos, &font, &metrics, docxInfo.docxRunPr);
        }
    }

    /// <summary>A colour's luminance modulation and offset, shade and tint, as the XLSX assembly applies them.</summary>
    static uint ColorTransforms(uint color, OpenXmlElement element)
    {
        color = Xlsx::Module1.ApplyLuminance(color, element);
        A.Shade shade = element.GetFirstChild<A.Shade>();
        A.Tint tint = element.GetFirstChild<A.Tint>();
        double factor = (shade?.Val?.Value ?? 100000) / 100000.0, lighten = 1 - (tint?.Val?.Value ?? 100000) / 100000.0;
        uint result = color & 0xFF000000u;
        for (int shift = 0; shift < 24; shift += 8)
        {
            double channel = ((color >> shift) & 0xFF) * factor;
            result |= (uint)Math.Round(channel + (255 - channel) * lighten) << shift;
        }
        return result;
    }

    /// <summary>A hex colour (RRGGBB) as 0xAABBGGRR, with its transforms; baseColor without a value.</summary>
    internal static uint vb(A.RgbColorModelHex hex, uint baseColor)
    {
        return hex.Val == null ? baseColor : ColorTransforms(HexToColor(hex.Val.Value, baseColor), hex);
    }

    /// <summary>
    /// A theme colour by its scheme name (text and background map to dark and light), with its
    /// transforms; baseColor when the theme has no such colour.
    /// </summary>
    internal static uint vc(DocxInfo docxInfo, A.SchemeColor schemeColor, uint baseColor)
    {
        if (schemeColor.Val == null || docxInfo.themeColor == null)
        {
            return baseColor;
        }
        return ColorTransforms(HexToColor(getThemeColor(docxInfo, Xlsx::Module1.SchemeColorName(schemeColor)).Trim(), baseColor), schemeColor);
    }

    /// <summary>
    /// A drawing's graphic data: a picture (its image, crop, brightness and contrast, duotone), a
    /// chart, a shape or group of shapes, or a diagram. 1.
    /// </summary>
    internal static int vk(DocxInfo docxInfo, OpenXmlElement element, DocxDrawing drawing)
    {
        if (element is DocumentFormat.OpenXml.Drawing.Pictures.Picture picture)
        {
            A.Blip blip = picture.BlipFill?.Blip;
            drawing.picId = blip?.Embed?.Value;
            A.SourceRectangle source = picture.BlipFill?.SourceRectangle;
            if (source != null)
            {
                drawing.cropped = true;
                drawing.srcRect.left = (float)((source.Left?.Value ?? 0) / 100000.0);
                drawing.srcRect.top = (float)((source.Top?.Value ?? 0) / 100000.0);
                drawing.srcRect.right = (float)((source.Right?.Value ?? 0) / 100000.0);
                drawing.srcRect.bottom = (float)((source.Bottom?.Value ?? 0) / 100000.0);
            }
            A.LuminanceEffect luminance = blip?.GetFirstChild<A.LuminanceEffect>();
            if (luminance != null)
            {
                drawing.brightness = (luminance.Brightness?.Value ?? 0) / 100.0;
                drawing.contrast = (luminance.Contrast?.Value ?? 0) / 100.0;
                drawing.hasEffect = 1;
            }
            A.Duotone duotone = blip?.GetFirstChild<A.Duotone>();
            if (duotone != null)
            {
                drawing.duotoneClrs.prstClrName = duotone.GetFirstChild<A.PresetColor>()?.Val?.InnerText;
                drawing.duotoneClrs.schemeClrName = duotone.GetFirstChild<A.SchemeColor>()?.Val?.InnerText;
                drawing.hasEffect = 1;
            }
        }
        else if (element is DocumentFormat.OpenXml.Drawing.Charts.ChartReference chart)
        {
            drawing.picId = chart.Id?.Value;
        }
        else if (element is DocumentFormat.OpenXml.Office2010.Word.DrawingShape.WordprocessingShape || element is DocumentFormat.OpenXml.Office2010.Word.DrawingGroup.WordprocessingGroup)
        {
            drawing.bShape = 1;
            drawing.shapeElement = element;
        }
        else if (element is DocumentFormat.OpenXml.Drawing.Diagrams.RelationshipIds)
        {
            docxInfo.diagramData.width = drawing.width;
            docxInfo.diagramData.height = drawing.height;
        }
        return 1;
    }

    /// <summary>
    /// Puts an inline object width by height on the current line, on the next one when it no
    /// longer fits after what the line holds; the line's ascent grows to the object's height.
    /// True, with its top-left in page pixels, when rendering one of the page's lines.
    /// </summary>
    static bool PlaceInline(DocxInfo docxInfo, double width, double height, out double x, out double y)
    {
        DocxPrgLinePr line = CurrentLine(docxInfo);
        if (HasContent(line) && line.curPos + width > line.lineWidth)
        {
            NextLine(docxInfo, docxInfo.docxRunPr, 0);
            line = CurrentLine(docxInfo);
        }
        var metrics = new ltdrw.FontMetrics { height = (int)Math.Round(height), ascent = (int)Math.Round(height) };
        x = docxInfo.controls.xPos;
        y = docxInfo.controls.headerHeight + docxInfo.controls.yPos + line.lineAscent - height;
        bool draw = docxInfo.flags.isRender != 0 && LineDrawn(docxInfo, line);
        PlaceOnLine(docxInfo, width, 0, 1, docxInfo.docxRunPr, &metrics);
        if (docxInfo.flags.isRender == 0)
        {
            line.bContainInlineObject = 1;
        }
        return draw;
    }

    /// <summary>
    /// A wp:inline drawing: its extent and graphic; it takes its place in the line, and when
    /// rendering is drawn there.
    /// </summary>
    internal static int vo(DocxInfo docxInfo, OpenXmlElement element, DocxDrawing drawing, DocxPrgShapes docxPrgShapes)
    {
        foreach (OpenXmlElement child in element.ChildElements)
        {
            if (child is DW.Extent)
            {
                readExtent(docxInfo, child, drawing);
            }
            else if (child is A.Graphic && readGraphic(docxInfo, child, drawing) == -100)
            {
                return -100;
            }
        }
        drawing.position = MsoPosition.Static;
        return PlaceInline(docxInfo, drawing.width, drawing.height, out double x, out double y) ? DrawDrawing(docxInfo, drawing, x, y) : 1;
    }

    /// <summary>
    /// A wp:anchor drawing: its position (an offset or an alignment in the frame it is relative
    /// to), extent, wrap and z-order, and its graphic. In the info pass a drawing behind the text
    /// joins the page's images behind it (vs) and one the text wraps around registers its area
    /// (vu); when rendering, a drawing in front of the text is drawn at its place on the page of
    /// its anchor's line.
    /// </summary>
    internal static int vx(DocxInfo docxInfo, OpenXmlElement element, DocxDrawing drawing, DocxPrgShapes docxPrgShapes)
    {
        var anchor = (DW.Anchor)element;
        string horizontalAlign = null, verticalAlign = null;
        drawing.zIndex = anchor.RelativeHeight?.Value ?? 0;
        drawing.useSimple = anchor.SimplePos?.Value == true ? 1 : 0;
        drawing.distLeft = EmuToPixels(docxInfo.pageDPI, anchor.DistanceFromLeft?.Value ?? 0);
        drawing.distTop = EmuToPixels(docxInfo.pageDPI, anchor.DistanceFromTop?.Value ?? 0);
        drawing.distRight = EmuToPixels(docxInfo.pageDPI, anchor.DistanceFromRight?.Value ?? 0);
        drawing.distBottom = EmuToPixels(docxInfo.pageDPI, anchor.DistanceFromBottom?.Value ?? 0);
        drawing.hPosType = DW.HorizontalRelativePositionValues.Column;
        drawing.vPosType = DW.VerticalRelativePositionValues.Paragraph;
        bool wraps = false;
        foreach (OpenXmlElement child in element.ChildElements)
        {
            switch (child)
            {
                case DW.SimplePosition simple:
                    drawing.xSimple = EmuToPixels(docxInfo.pageDPI, simple.X?.Value ?? 0);
                    drawing.ySimple = EmuToPixels(docxInfo.pageDPI, simple.Y?.Value ?? 0);
                    break;
                case DW.HorizontalPosition horizontal:
                    drawing.hPosType = horizontal.RelativeFrom?.Value ?? DW.HorizontalRelativePositionValues.Column;
                    horizontalAlign = horizontal.HorizontalAlignment?.Text;
                    drawing.x = horizontal.PositionOffset != null ? EmuToPixels(docxInfo.pageDPI, long.Parse(horizontal.PositionOffset.Text)) : 0;
                    break;
                case DW.VerticalPosition vertical:
                    drawing.vPosType = vertical.RelativeFrom?.Value ?? DW.VerticalRelativePositionValues.Paragraph;
                    verticalAlign = vertical.VerticalAlignment?.Text;
                    drawing.y = vertical.PositionOffset != null ? EmuToPixels(docxInfo.pageDPI, long.Parse(vertical.PositionOffset.Text)) : 0;
                    break;
                case DW.Extent _:
                    readExtent(docxInfo, child, drawing);
                    break;
                case DW.WrapSquare _:
                case DW.WrapTight _:
                case DW.WrapThrough _:
                case DW.WrapTopBottom _:
                    wraps = true;
                    drawing.bWrapStyle = 1;
                    break;
                case A.Graphic _:
                    if (readGraphic(docxInfo, child, drawing) == -100)
                    {
                        return -100;
                    }
                    break;
            }
        }
        AnchorPosition(docxInfo, drawing, horizontalAlign, verticalAlign);
        drawing.position = MsoPosition.Absolute;
        bool behind = anchor.BehindDoc?.Value == true;
        if (docxInfo.flags.isInfo != 0 && behind)
        {
            vs(docxInfo, ref docxInfo.imageBehindDoc, docxInfo.nImageBehindDoc, drawing);
            docxInfo.nImageBehindDoc++;
        }
        else if (docxInfo.flags.isInfo != 0 && wraps)
        {
            WrapSquare area = docxInfo.wrapSquare;
            area.xPos = drawing.x - docxInfo.curSectPr.marginLeft - drawing.distLeft;
            area.yPos = drawing.y - docxInfo.controls.headerHeight - drawing.distTop;
            area.width = drawing.width + drawing.distLeft + drawing.distRight;
            area.height = drawing.height + drawing.distTop + drawing.distBottom;
            vu(docxInfo, area.xPos, area.yPos, area.height, area.width, 1);
        }
        if (docxInfo.flags.isRender != 0 && !behind && LineDrawn(docxInfo, CurrentLine(docxInfo)))
        {
            return DrawDrawing(docxInfo, drawing, drawing.x, drawing.y);
        }
        return 1;
    }

    /// <summary>
    /// An anchored drawing's place on the page, in pixels: its simple position, or its offset or
    /// alignment (left, centre, right; top, centre, bottom) in the frame it is relative to: the
    /// page, the margins, the column, the character, the paragraph or the line.
    /// </summary>
    static void AnchorPosition(DocxInfo docxInfo, DocxDrawing drawing, string horizontalAlign, string verticalAlign)
    {
        DocxSectPr section = docxInfo.curSectPr;
        DocxControls controls = docxInfo.controls;
        double left = section.marginLeft + controls.xPrgPos, frameWidth = controls.pageLogicalWidth;
        DW.HorizontalRelativePositionValues horizontal = drawing.hPosType;
        if (horizontal == DW.HorizontalRelativePositionValues.Page)
        {
            left = 0;
            frameWidth = section.pageWidth;
        }
        else if (horizontal == DW.HorizontalRelativePositionValues.Margin)
        {
            left = section.marginLeft;
        }
        else if (horizontal == DW.HorizontalRelativePositionValues.LeftMargin || horizontal == DW.HorizontalRelativePositionValues.InsideMargin)
        {
            left = 0;
            frameWidth = section.marginLeft;
        }
        else if (horizontal == DW.HorizontalRelativePositionValues.RightMargin || horizontal == DW.HorizontalRelativePositionValues.OutsideMargin)
        {
            left = section.pageWidth - section.marginRight;
            frameWidth = section.marginRight;
        }
        else if (horizontal == DW.HorizontalRelativePositionValues.Character)
        {
            left = controls.xPos;
            frameWidth = 0;
        }
        double top = controls.headerHeight + docxInfo.lastPrgYpos, frameHeight = controls.pageLogicalHeight;
        DW.VerticalRelativePositionValues vertical = drawing.vPosType;
        if (vertical == DW.VerticalRelativePositionValues.Page)
        {
            top = 0;
            frameHeight = section.pageHeight;
        }
        else if (vertical == DW.VerticalRelativePositionValues.Margin)
        {
            top = controls.headerHeight;
        }
        else if (vertical == DW.VerticalRelativePositionValues.TopMargin)
        {
            top = 0;
            frameHeight = section.marginTop;
        }
        else if (vertical == DW.VerticalRelativePositionValues.BottomMargin)
        {
            top = section.pageHeight - section.marginBottom;
            frameHeight = section.marginBottom;
        }
        else if (vertical == DW.VerticalRelativePositionValues.Line)
        {
            top = controls.headerHeight + controls.yPos;
        }
        drawing.x = drawing.useSimple == 1 ? drawing.xSimple : horizontalAlign == "center" ? left + (frameWidth - drawing.width) / 2 : horizontalAlign == "right" ? left + frameWidth - drawing.width : horizontalAlign == "left" ? left : left + drawing.x;
        drawing.y = drawing.useSimple == 1 ? drawing.ySimple : verticalAlign == "center" ? top + (frameHeight - drawing.height) / 2 : verticalAlign == "bottom" ? top + frameHeight - drawing.height : verticalAlign == "top" ? top : top + drawing.y;
    }

    /// <summary>
    /// Draws a drawing at (x, y) in page pixels: its shape, its chart through the charts code, or
    /// its picture.
    /// </summary>
    static int DrawDrawing(DocxInfo docxInfo, DocxDrawing drawing, double x, double y)
    {
        if (drawing.bShape == 1)
        {
            return DrawShapeElement(docxInfo, drawing.shapeElement, x, y, drawing.width, drawing.height);
        }
        DocumentFormat.OpenXml.Packaging.OpenXmlPart part = drawing.picId == null ? null : docxInfo.docPart.GetPartById(drawing.picId);
        if (part is DocumentFormat.OpenXml.Packaging.ChartPart chart)
        {
            var generalProps = new Xlsx::ChartsWindows.GeneralProperties { dpi = (uint)docxInfo.pageDPI, scale = 1, culture = docxInfo.culture, theme = docxInfo.docPart.ThemePart?.Theme };
            var rect = new L_RECTD { left = x, top = y, right = x + drawing.width, bottom = y + drawing.height };
            return RenderChartPart(generalProps, docxInfo.engineDispatch, chart, &rect, 1);
        }
        return part is DocumentFormat.OpenXml.Packaging.ImagePart image ? DrawPicture(docxInfo, image, drawing, x, y) : 1;
    }

    /// <summary>
    /// Draws a picture: its image read into a 24-bit bitmap, its contrast and brightness applied
    /// through the kernel, the part its crop leaves drawn into the drawing's box.
    /// </summary>
    static int DrawPicture(DocxInfo docxInfo, DocumentFormat.OpenXml.Packaging.ImagePart part, DocxDrawing drawing, double x, double y)
    {
        using (System.IO.Stream stream = part.GetStream())
        using (var image = new System.Drawing.Bitmap(stream))
        {
            int width = image.Width, height = image.Height, stride = (width * 3 + 3) & ~3;
            System.Drawing.Imaging.BitmapData data = image.LockBits(new System.Drawing.Rectangle(0, 0, width, height), System.Drawing.Imaging.ImageLockMode.ReadOnly, System.Drawing.Imaging.PixelFormat.Format24bppRgb);
            IntPtr bits = System.Runtime.InteropServices.Marshal.AllocHGlobal(stride * height);
            for (int row = 0; row < height; row++)
            {
                Buffer.MemoryCopy((byte*)data.Scan0 + row * data.Stride, (byte*)bits + row * stride, stride, width * 3);
            }
            image.UnlockBits(data);
            var bitmap = new _BITMAPHANDLE { Width = width, Height = height, BitsPerPixel = 24, BytesPerLine = stride, Addr = (byte*)bits };
            if (drawing.contrast != 0 || drawing.brightness != 0)
            {
                L_ContBrightIntBitmap(&bitmap, (int)drawing.contrast, (int)drawing.brightness, 0, 0);
            }
            DocxRectF crop = drawing.srcRect;
            int result = AddDrawImage(docxInfo.engineDispatch, &bitmap, x, y, drawing.width, drawing.height, crop.left * width, crop.top * height, width * (1 - crop.left - crop.right), height * (1 - crop.top - crop.bottom));
            System.Runtime.InteropServices.Marshal.FreeHGlobal(bits);
            return result;
        }
    }

    /// <summary>
    /// Draws a DrawingML shape (wps) in the box: an ellipse or otherwise a rectangle, filled and
    /// outlined as its properties say (getSolidFillColor); a group's shapes each in its part of the group's box.
    /// </summary>
    static int DrawShapeElement(DocxInfo docxInfo, OpenXmlElement shape, double x, double y, double width, double height)
    {
        if (shape is DocumentFormat.OpenXml.Office2010.Word.DrawingGroup.WordprocessingGroup group)
        {
            A.TransformGroup transform = group.GetFirstChild<DocumentFormat.OpenXml.Office2010.Word.DrawingGroup.GroupShapeProperties>()?.TransformGroup;
            double scaleX = transform?.ChildExtents?.Cx > 0 ? width / transform.ChildExtents.Cx.Value : 0, scaleY = transform?.ChildExtents?.Cy > 0 ? height / transform.ChildExtents.Cy.Value : 0;
            foreach (var child in group.Elements<DocumentFormat.OpenXml.Office2010.Word.DrawingShape.WordprocessingShape>())
            {
                A.Transform2D own = child.GetFirstChild<DocumentFormat.OpenXml.Office2010.Word.DrawingShape.ShapeProperties>()?.Transform2D;
                if (own?.Offset == null || own.Extents == null || transform?.ChildOffset == null)
                {
                    continue;
                }
                DrawShapeElement(docxInfo, child, x + (own.Offset.X - transform.ChildOffset.X) * scaleX, y + (own.Offset.Y - transform.ChildOffset.Y) * scaleY, own.Extents.Cx * scaleX, own.Extents.Cy * scaleY);
            }
            return 1;
        }
        var properties = shape.GetFirstChild<DocumentFormat.OpenXml.Office2010.Word.DrawingShape.ShapeProperties>();
        using (var shapeProp = new DocxShapeProp())
        {
            A.SolidFill fill = properties?.GetFirstChild<A.SolidFill>();
            shapeProp.filled = fill != null;
            if (fill != null)
            {
                shapeProp.fillColor = getSolidFillColor(docxInfo, fill, shapeProp.fillColor);
            }
            A.Outline outline = properties?.GetFirstChild<A.Outline>();
            shapeProp.stroked = outline != null && outline.GetFirstChild<A.NoFill>() == null;
            if (outline?.GetFirstChild<A.SolidFill>() != null)
            {
                shapeProp.strokColor = getSolidFillColor(docxInfo, outline.GetFirstChild<A.SolidFill>(), shapeProp.strokColor);
            }
            if (outline?.Width != null)
            {
                shapeProp.weight = EmuToPixels(docxInfo.pageDPI, outline.Width.Value);
            }
            bool ellipse = properties?.GetFirstChild<A.PresetGeometry>()?.Preset?.Value == A.ShapeTypeValues.Ellipse;
            return DrawVmlKind(docxInfo, shapeProp, ellipse ? "oval" : "rect", null, x, y, width, height);
        }
    }

    /// <summary>The value of the VML attribute with that local name, or null.</summary>
    static string VmlAttribute(OpenXmlElement element, string name)
    {
        return element.GetAttributes().FirstOrDefault(a => a.LocalName == name).Value;
    }

    /// <summary>A VML true/false attribute (wc), or the default when it is missing.</summary>
    static bool VmlOn(OpenXmlElement element, string name, bool otherwise)
    {
        string value = VmlAttribute(element, name);
        return value == null ? otherwise : wc(value) == 1;
    }

    /// <summary>Two numbers of a VML pair such as "21600,21600", each missing one the default.</summary>
    static double[] VmlPair(DocxInfo docxInfo, string value, double otherwise)
    {
        string[] parts = (value ?? "").Split(',');
        return new[] { parts[0].Trim().Length > 0 ? convertDocxSizeToPixels(docxInfo, parts[0].Trim()) : otherwise, parts.Length > 1 && parts[1].Trim().Length > 0 ? convertDocxSizeToPixels(docxInfo, parts[1].Trim()) : otherwise };
    }

    /// <summary>
    /// A VML shape type, read once by its id into docxShapeType: its coordinate size, path,
    /// adjust values, shape number, formulas (xq), text box rectangle and text path.
    /// </summary>
    internal static void xr(DocxInfo docxInfo, OpenXmlElement element)
    {
        string id = VmlAttribute(element, "id");
        for (DocxShapeType known = docxInfo.docxShapeType.first; known != null; known = known.next)
        {
            if (known.id == id)
            {
                return;
            }
        }
        var type = new DocxShapeType { id = id, path = VmlAttribute(element, "path") };
        string coordsize = VmlAttribute(element, "coordsize");
        if (coordsize != null)
        {
            double[] size = VmlPair(docxInfo, coordsize, 21600);
            type.coordsize.width = size[0];
            type.coordsize.height = size[1];
            type.coordsize.useCoordSize = true;
        }
        string[] adjust = (VmlAttribute(element, "adj") ?? "").Split(new[] { ',' }, StringSplitOptions.None);
        for (int i = 0; i < adjust.Length && i < type.adjustArray.Length; i++)
        {
            if (adjust[i].Trim().Length > 0)
            {
                type.adjustArray[i] = convertDocxSizeToPixels(docxInfo, adjust[i].Trim());
            }
        }
        string number = VmlAttribute(element, "spt");
        if (number != null)
        {
            type.optionShapeNumber = true;
            type.optionNumber = (int)double.Parse(number, System.Globalization.CultureInfo.InvariantCulture);
        }
        foreach (OpenXmlElement child in element.ChildElements)
        {
            if (child is Vml.Formulas)
            {
                type.formulas = true;
                xq(type, child);
            }
            else if (child is Vml.Path && VmlAttribute(child, "textboxrect") != null)
            {
                type.textBoxRect = VmlAttribute(child, "textboxrect").ToCharArray();
            }
            else if (child is Vml.TextPath)
            {
                type.textPath = new DocxTextPath();
                wd(docxInfo, child, type.textPath);
            }
        }
        if (docxInfo.docxShapeType.first == null)
        {
            docxInfo.docxShapeType.first = type;
        }
        else
        {
            docxInfo.docxShapeType.last.next = type;
        }
        docxInfo.docxShapeType.last = type;
    }

    /// <summary>
    /// One argument of a VML formula: #n an adjust value, @n an earlier formula's value, a VML
    /// name (the shape's width and height in its coordinates, its centre, the limits, whether it
    /// is stroked or filled, its line width), or a number.
    /// </summary>
    internal static double xl(DocxInfo docxInfo, string formula, double width, double height, double x, double y, DocxShapeProp shapeProp, double[] adjustArray, DocxFormulas[] formulas)
    {
        int index;
        if (formula.StartsWith("#") && int.TryParse(formula.Substring(1), out index) && index < adjustArray.Length)
        {
            return adjustArray[index];
        }
        if (formula.StartsWith("@") && int.TryParse(formula.Substring(1), out index) && index < formulas.Length)
        {
            return formulas[index].formulaValue;
        }
        switch (formula.ToLowerInvariant())
        {
            case "width":
            case "pixelwidth":
                return width;
            case "height":
            case "pixelheight":
                return height;
            case "xcenter":
                return x + width / 2;
            case "ycenter":
                return y + height / 2;
            case "xrange":
                return width;
            case "yrange":
                return height;
            case "hasstroke":
            case "linedrawn":
                return shapeProp.stroked ? 1 : 0;
            case "hasfill":
                return shapeProp.filled ? 1 : 0;
            case "pixellinewidth":
            case "linewidth":
                return shapeProp.weight;
            case "emuwidth":
                return width * 914400 / docxInfo.pageDPI;
            case "emuheight":
                return height * 914400 / docxInfo.pageDPI;
            case "emuwidth2":
                return width * 914400 / docxInfo.pageDPI / 2;
            case "emuheight2":
                return height * 914400 / docxInfo.pageDPI / 2;
        }
        double number;
        return double.TryParse(formula, System.Globalization.NumberStyles.Float, System.Globalization.CultureInfo.InvariantCulture, out number) ? number : 0;
    }

    /// <summary>
    /// A text box's content height: its paragraphs measured through the body walker at the shape's
    /// width, as a note's are; a box whose text goes on in another is put in the text box list
    /// (xf) under that box's id. Writes *contentHeight; 1, or -100.
    /// </summary>
    internal static int xg(DocxInfo docxInfo, OpenXmlElement element, DocxPrgShapes docxPrgShapes, double shapeWidth, DocxPictureStyle pictStyle, string nextTextbox, double* contentHeight, int bSet)
    {
        if (nextTextbox != null)
        {
            xf(docxInfo, element, nextTextbox);
        }
        return WalkContent(docxInfo, element, shapeWidth, docxInfo.controls.xPrgPos, 0, 0, contentHeight);
    }

    /// <summary>
    /// A w:pict's children (childFirst..childLast): shape types (xr), groups (their children in
    /// the group's coordinates, a: the enclosing group, b: its style), arcs (wl) and shapes.
    /// </summary>
    internal static int ProcessPictureGroupElement(DocxInfo docxInfo, OpenXmlElement element, DocxPrgShapes docxPrgShapes, bool isParent, int childFirst, int childLast, int first, object a, object b)
    {
        var group = a as VmlGroupPrp;
        for (int index = 0; element != null && index < childLast; element = element.NextSibling(), index++)
        {
            int result = 1;
            if (index < childFirst)
            {
                continue;
            }
            if (element is Vml.Shapetype)
            {
                xr(docxInfo, element);
            }
            else if (element is Vml.Arc)
            {
                var arc = new DocxDrawing();
                initDocxDrawing(arc);
                result = wl(docxInfo, element, docxPrgShapes, arc, 0);
            }
            else if (element is Vml.Group || element is Vml.Rectangle || element is Vml.RoundRectangle || element is Vml.Oval || element is Vml.Line || element is Vml.Shape)
            {
                result = VmlShape(docxInfo, element, docxPrgShapes, group);
            }
            if (result == -100)
            {
                return -100;
            }
        }
        return 1;
    }

    /// <summary>
    /// Draws the positioned VML shapes of a paragraph that starts on the page being rendered: its
    /// runs are gone through again (ProcessRunShapes) with drawShapes set, each in its own run
    /// properties, so that a shape in a hidden run is not drawn.
    /// </summary>
    static int DrawParagraphShapes(DocxInfo docxInfo, W.Paragraph paragraph, DocxPrgShapes docxPrgShapes)
    {
        if (docxPrgShapes.shapesCount == 0)
        {
            return 1;
        }
        docxPrgShapes.drawShapes = true;
        int result = ProcessRunShapes(docxInfo, paragraph.FirstChild, docxPrgShapes);
        docxPrgShapes.drawShapes = false;
        return result;
    }

    /// <summary>
    /// A VML shape's stroke and fill: the stroked, filled, strokecolor, fillcolor and strokeweight
    /// attributes (colours by name or hex, as ParseColor reads them), then its v:stroke and v:fill
    /// (a picture fill through wk).
    /// </summary>
    static DocxShapeProp VmlShapeProperties(DocxInfo docxInfo, OpenXmlElement element)
    {
        var shapeProp = new DocxShapeProp();
        shapeProp.stroked = VmlOn(element, "stroked", true);
        shapeProp.filled = VmlOn(element, "filled", true);
        string value;
        if ((value = VmlAttribute(element, "strokecolor")) != null)
        {
            shapeProp.strokColor = ParseColor(value, shapeProp.strokColor);
        }
        if ((value = VmlAttribute(element, "fillcolor")) != null)
        {
            shapeProp.fillColor = ParseColor(value, shapeProp.fillColor);
        }
        if ((value = VmlAttribute(element, "strokeweight")) != null)
        {
            shapeProp.weight = convertDocxSizeToPixels(docxInfo, value);
        }
        foreach (OpenXmlElement child in element.ChildElements)
        {
            if (child is Vml.Stroke)
            {
                shapeProp.stroked = VmlOn(child, "on", shapeProp.stroked);
                if ((value = VmlAttribute(child, "color")) != null)
                {
                    shapeProp.strokColor = ParseColor(value, shapeProp.strokColor);
                }
                if ((value = VmlAttribute(child, "weight")) != null)
                {
                    shapeProp.weight = convertDocxSizeToPixels(docxInfo, value);
                }
                value = VmlAttribute(child, "dashstyle");
                shapeProp.strokStyle = value == null || value == "solid" ? 0u : value.StartsWith("dashDot") ? 3u : value.Contains("dot") || value.Contains("Dot") ? 2u : 1u;
            }
            else if (child is Vml.Fill fill)
            {
                shapeProp.filled = VmlOn(child, "on", shapeProp.filled);
                if ((value = VmlAttribute(child, "color")) != null)
                {
                    shapeProp.fillColor = ParseColor(value, shapeProp.fillColor);
                }
                wk(fill, shapeProp);
            }
        }
        return shapeProp;
    }

    /// <summary>
    /// A VML shape or group. Its place: in a group, mapped from the group's coordinates (wg);
    /// static, in the line like an inline drawing; otherwise at its offsets from the frame it is
    /// relative to, or aligned in it (getPictureXPos, getPictureYPos). Its size follows its text
    /// when it fits the text (wn). It is drawn when rendering: a static one with its line, a
    /// positioned one in the pass that draws the paragraph's shapes, and a group's shapes with their
    /// group.
    /// </summary>
    static int VmlShape(DocxInfo docxInfo, OpenXmlElement element, DocxPrgShapes docxPrgShapes, VmlGroupPrp group)
    {
        var style = new DocxPictureStyle();
        vz(docxInfo, docxPrgShapes, VmlAttribute(element, "style") ?? "", element, style, group != null ? 1 : 0);
        double x, y, width = style.width, height = style.height;
        bool draw;
        if (group != null)
        {
            wg(&x, &y, style.left + style.marginLeft, style.top + style.marginTop, group);
            width = group.bCoordSize == 1 ? width / group.CoordWidth * group.width : width;
            height = group.bCoordSize == 1 ? height / group.CoordHeight * group.height : height;
            draw = true;
        }
        else if (style.position == MsoPosition.Static)
        {
            if (docxPrgShapes.drawShapes)
            {
                return 1;
            }
            draw = PlaceInline(docxInfo, width, height, out x, out y);
        }
        else
        {
            x = style.positionHor != MsoPositionHorizontal.Absolute ? getPictureXPos(docxInfo, style) : (style.positionHorRel == MsoPositionRelative.Page ? 0 : style.positionHorRel == MsoPositionRelative.Margin ? docxInfo.curSectPr.marginLeft : style.positionHorRel == MsoPositionRelative.Char ? docxInfo.controls.xPos : docxInfo.curSectPr.marginLeft + docxInfo.controls.xPrgPos) + style.marginLeft + style.left;
            y = style.positionVerRel != MsoPositionVertical.Absolute ? getPictureYPos(docxInfo, style) : (style.positionVer == MsoPositionRelative.Page ? 0 : style.positionVer == MsoPositionRelative.Margin ? docxInfo.controls.headerHeight : style.positionVer == MsoPositionRelative.Char ? docxInfo.controls.headerHeight + docxInfo.controls.yPos : docxInfo.controls.headerHeight + docxInfo.lastPrgYpos) + style.marginTop + style.top;
            draw = docxInfo.flags.isRender != 0 && docxPrgShapes.drawShapes;
        }
        // A shape in a hidden run is not drawn.
        draw = draw && !docxInfo.docxRunPr.vanish;
        if (element is Vml.Group)
        {
            double[] size = VmlPair(docxInfo, VmlAttribute(element, "coordsize"), 1000), origin = VmlPair(docxInfo, VmlAttribute(element, "coordorigin"), 0);
            var groupPrp = new VmlGroupPrp { left = x, top = y, width = width, height = height, zIndex = style.zIndex, inGroup = 1, bCoordSize = 1, CoordWidth = size[0], CoordHeight = size[1], bCoordOrigin = 1, CoordX = (int)origin[0], CoordY = (int)origin[1] };
            return draw ? ProcessPictureGroupElement(docxInfo, element.FirstChild, docxPrgShapes, false, 0, element.ChildElements.Count, 0, groupPrp, style) : 1;
        }
        Vml.TextBox textBox = element.GetFirstChild<Vml.TextBox>();
        double contentHeight = 0;
        if (textBox != null)
        {
            int fit = style.fitShapeToText ? 1 : 0, vertical = 0;
            if (wn(docxInfo, textBox, docxPrgShapes, &contentHeight, width - 2 * docxInfo.pageDPI / 10, style, &fit, &vertical) == -100)
            {
                return -100;
            }
            if (fit != 0)
            {
                height = contentHeight + docxInfo.pageDPI / 10;
            }
        }
        if (!draw)
        {
            return 1;
        }
        using (DocxShapeProp shapeProp = VmlShapeProperties(docxInfo, element))
        {
            Vml.ImageData image = element.GetFirstChild<Vml.ImageData>();
            string imageId = image != null ? VmlAttribute(image, "id") : null;
            int result = imageId != null && docxInfo.docPart.GetPartById(imageId) is DocumentFormat.OpenXml.Packaging.ImagePart picture
                ? DrawPicture(docxInfo, picture, new DocxDrawing { width = width, height = height }, x, y)
                : DrawVmlKind(docxInfo, shapeProp, element.LocalName, element, x, y, width, height);
            if (result == 1 && textBox != null)
            {
                // The text goes inside the box's insets: a tenth of an inch across, a twentieth down.
                OpenXmlElement content = textBox.GetFirstChild<W.TextBoxContent>()?.FirstChild;
                result = WalkContent(docxInfo, content, width - 2 * docxInfo.pageDPI / 10, x + docxInfo.pageDPI / 10 - docxInfo.curSectPr.marginLeft, y + docxInfo.pageDPI / 20 - docxInfo.controls.headerHeight, docxInfo.flags.isRender, &contentHeight);
            }
            return result;
        }
    }

    /// <summary>
    /// Draws a shape of a VML kind in its box with the pen and brush its properties make
    /// (setShapePen, setShapeBrush): an oval, a rounded rectangle (its arc size), a line (from and
    /// to), a shape by its path or its shape type's, or a rectangle.
    /// </summary>
    static int DrawVmlKind(DocxInfo docxInfo, DocxShapeProp shapeProp, string kind, OpenXmlElement element, double x, double y, double width, double height)
    {
        ltdrw.Engine* engine = docxInfo.engineDispatch;
        ltdrw.Pen* pen = null;
        ltdrw.Brush* brush = null;
        setShapePen(engine, shapeProp, &pen);
        setShapeBrush(engine, shapeProp, &brush);
        int result;
        if (kind == "oval")
        {
            result = AddDrawEllipse(engine, pen, brush, x, y, width, height);
        }
        else if (kind == "roundrect")
        {
            string arcsize = VmlAttribute(element, "arcsize");
            double radius = Math.Min(width, height) * (arcsize != null ? convertDocxSizeToPixels(docxInfo, arcsize) : 0.2) / 2;
            result = AddDrawRoundRect(engine, pen, brush, x, y, width, height, radius, radius);
        }
        else if (kind == "line")
        {
            double[] from = VmlPair(docxInfo, VmlAttribute(element, "from"), 0), to = VmlPair(docxInfo, VmlAttribute(element, "to"), 0);
            result = AddDrawLine(engine, pen, x + from[0], y + from[1], x + to[0], y + to[1]);
        }
        else if (kind == "shape")
        {
            result = DrawVmlPath(docxInfo, element, shapeProp, pen, brush, x, y, width, height);
        }
        else
        {
            result = AddDrawRectangle(engine, pen, brush, x, y, width, height);
        }
        FreeDrawPen(engine, pen, &pen);
        FreeDrawBrush(engine, brush, &brush);
        return result;
    }

    /// <summary>
    /// Draws a v:shape's path (its own, or its shape type's) in its box: the shape type's formulas
    /// worked out first (xn) with the shape's adjust values, the path's moves, lines and curves
    /// (read by wz, in the shape's coordinate size) scaled into the box, each closed or ended
    /// part as a polygon; a rectangle without a path.
    /// </summary>
    static int DrawVmlPath(DocxInfo docxInfo, OpenXmlElement element, DocxShapeProp shapeProp, ltdrw.Pen* pen, ltdrw.Brush* brush, double x, double y, double width, double height)
    {
        string typeId = VmlAttribute(element, "type")?.TrimStart('#');
        DocxShapeType type = docxInfo.docxShapeType.first;
        while (type != null && type.id != typeId)
        {
            type = type.next;
        }
        string path = VmlAttribute(element, "path") ?? type?.path;
        if (path == null)
        {
            return AddDrawRectangle(docxInfo.engineDispatch, pen, brush, x, y, width, height);
        }
        double[] coordsize = VmlAttribute(element, "coordsize") != null ? VmlPair(docxInfo, VmlAttribute(element, "coordsize"), 21600) : type != null && type.coordsize.useCoordSize ? new[] { type.coordsize.width, type.coordsize.height } : new[] { 21600.0, 21600.0 };
        DocxFormulas[] formulas = null;
        if (type != null && type.formulasStruct != null)
        {
            double[] adjust = type.adjustArray;
            type.adjustArray = (double[])adjust.Clone();
            string[] own = (VmlAttribute(element, "adj") ?? "").Split(',');
            for (int i = 0; i < own.Length && i < adjust.Length; i++)
            {
                if (own[i].Trim().Length > 0)
                {
                    type.adjustArray[i] = convertDocxSizeToPixels(docxInfo, own[i].Trim());
                }
            }
            xn(docxInfo, shapeProp, type, coordsize[0], coordsize[1], 0, 0);
            type.adjustArray = adjust;
            formulas = type.formulasStruct;
        }
        char[] chars = path.ToCharArray();
        var points = new List<L_POINTD>();
        double[] values = new double[6];
        double penX = 0, penY = 0;
        int result = 1;
        Func<double, double, L_POINTD> place = (px, py) => new L_POINTD { x = x + px / coordsize[0] * width, y = y + py / coordsize[1] * height };
        for (int index = 0; index < chars.Length;)
        {
            char command = chars[index++];
            int count = command == 'm' || command == 'l' || command == 't' || command == 'r' ? 2 : command == 'c' || command == 'v' ? 6 : 0;
            if (command == 'x' || command == 'e')
            {
                result = FlushVmlPath(docxInfo, points, pen, brush);
                continue;
            }
            if (command == 'n' || command == 'w' || command == 'a' || command == 'q' || command == 'h')
            {
                index++;
                continue;
            }
            if (count == 0)
            {
                continue;
            }
            do
            {
                Array.Clear(values, 0, values.Length);
                index = wz(docxInfo, chars, index, count, values, formulas);
                double baseX = command == 't' || command == 'r' || command == 'v' ? penX : 0, baseY = command == 't' || command == 'r' || command == 'v' ? penY : 0;
                if (command == 'm' || command == 't')
                {
                    FlushVmlPath(docxInfo, points, pen, brush);
                }
                else if (count == 6)
                {
                    L_POINTD start = place(penX, penY), control1 = place(baseX + values[0], baseY + values[1]), control2 = place(baseX + values[2], baseY + values[3]), end = place(baseX + values[4], baseY + values[5]);
                    for (int step = 1; step < 8; step++)
                    {
                        double t = step / 8.0, u = 1 - t;
                        points.Add(new L_POINTD { x = u * u * u * start.x + 3 * u * u * t * control1.x + 3 * u * t * t * control2.x + t * t * t * end.x, y = u * u * u * start.y + 3 * u * u * t * control1.y + 3 * u * t * t * control2.y + t * t * t * end.y });
                    }
                }
                penX = baseX + values[count - 2];
                penY = baseY + values[count - 1];
                points.Add(place(penX, penY));
            }
            while (index < chars.Length && !ww(chars, index) && char.IsLetter(chars[index]) == false);
        }
        return FlushVmlPath(docxInfo, points, pen, brush) == 1 ? result : -1;
    }

    /// <summary>Draws the points gathered for a path's part as a polygon and starts the next part.</summary>
    static int FlushVmlPath(DocxInfo docxInfo, List<L_POINTD> points, ltdrw.Pen* pen, ltdrw.Brush* brush)
    {
        int result = 1;
        if (points.Count > 1)
        {
            L_POINTD[] polygon = points.ToArray();
            fixed (L_POINTD* p = polygon)
            {
                result = AddDrawPolygon(docxInfo.engineDispatch, pen, brush, p, polygon.Length, 0);
            }
        }
        points.Clear();
        return result;
    }
}
