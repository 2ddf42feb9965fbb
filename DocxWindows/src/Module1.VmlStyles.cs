/*
 * Turns VML markup into layout data: CSS-like style strings become picture or text-path style
 * objects, and textpath, arc, fill and textbox elements are read into drawing records. It also
 * maps points from a group's coordinate space onto the group's box and splits VML path strings
 * into numeric parameters. Positioned shapes are registered in DocxPrgShapes in two passes that
 * share its counters. While getPrgShapes is false, each qualifying shape only increments
 * shapesCount. Once it is true, the same shapes fill docxShapes at curIndex, and only while
 * curIndex is below that count, so the counting pass has to run first.
 */
using System;
using DocumentFormat.OpenXml;
using DocxWindows;
using DW = DocumentFormat.OpenXml.Drawing.Wordprocessing;
using Vml = DocumentFormat.OpenXml.Vml;
using W = DocumentFormat.OpenXml.Wordprocessing;

internal unsafe partial class Module1 {
    /// <summary>
    /// Walks siblings starting at element, sending Inline drawings to vo and Anchor drawings to vx,
    /// and visits at most childLast - childFirst elements. For example, childFirst 2 and childLast
    /// 5 visit three siblings. The return value is the result of the last Inline or Anchor handled,
    /// or 1 if none was handled.
    /// </summary>
    internal static int vy(DocxInfo docxInfo, OpenXmlElement element, DocxPrgShapes docxPrgShapes, bool isParent, int childFirst, int childLast) {
        int result = 1;
        int childIndex = childFirst;
        // When childFirst is not below childLast, nothing is visited and 1 is returned.
        if (childFirst < childLast) {
            while (element != null) {
                // Each element gets a freshly initialised DocxDrawing, so one drawing's values
                // never leak into the next.
                DocxDrawing drawing = new DocxDrawing();
                initDocxDrawing(drawing);
                if (element is DW.Inline) {
                    result = vo(docxInfo, element, drawing, docxPrgShapes);
                } else if (element is DW.Anchor) {
                    result = vx(docxInfo, element, drawing, docxPrgShapes);
                }
                // With isParent set, every visited sibling is counted, including ones that are
                // neither Inline nor Anchor.
                if (isParent) {
                    docxInfo.childElementsCount = docxInfo.childElementsCount + 1;
                }
                element = element.NextSibling();
                childIndex = childIndex + 1;
                // The limit is checked after advancing, so the element at childFirst is handled
                // even when it is the last one allowed.
                if (childIndex >= childLast) {
                    break;
                }
            }
        }
        return result;
    }

    /// <summary>
    /// Parses a VML style string such as "position:absolute;width:100pt;z-index:3" into pictStyle.
    /// Declarations are split on ';' and key/value on ':', and only pair[1] is read as the value.
    /// Declarations are handled in string order, so keys that test fields set by other keys depend
    /// on what came earlier. Percent sizes are resolved into absolute sizes after the loop. Shapes
    /// that are not static are registered in docxPrgShapes. A group child (fGroup 1) is registered
    /// only through an explicit z-index.
    /// </summary>
    internal static int vz(DocxInfo docxInfo, DocxPrgShapes docxPrgShapes, string styleValue, OpenXmlElement element, DocxPictureStyle pictStyle, int fGroup) {
        string[] declarations = SplitNonEmpty(styleValue, ";");
        for (int i = 0; i < declarations.Length; i++) {
            string[] pair = SplitNonEmpty(declarations[i], ":");
            // A declaration with no value part, such as a lone "width", is skipped.
            if (pair == null || pair.Length < 2) {
                continue;
            }
            // Only the key is lower-cased. Values are compared exactly, so "Absolute" matches
            // nothing.
            pair[0] = pair[0].ToLower();
            string key = pair[0];
            if (key.Equals("height")) {
                pictStyle.height = convertDocxSizeToPixels(docxInfo, pair[1]);
            } else if (key.Equals("width")) {
                pictStyle.width = convertDocxSizeToPixels(docxInfo, pair[1]);
            } else if (key.Equals("visibility")) {
                pictStyle.visibility = pair[1] != "hidden";
            } else if (key.Equals("position")) {
                // Any unrecognised position value falls back to Static.
                pictStyle.position = MsoPosition.Static;
                if (pair[1] == "static") {
                    pictStyle.position = MsoPosition.Static;
                } else if (pair[1] == "absolute") {
                    pictStyle.position = MsoPosition.Absolute;
                } else if (pair[1] == "relative") {
                    pictStyle.position = MsoPosition.Relative;
                }
            } else if (key.Equals("mso-position-horizontal")) {
                // An unrecognised value leaves the previous horizontal setting unchanged. The same
                // holds for the other keyword keys below.
                if (pair[1] == "absolute") {
                    pictStyle.positionHor = MsoPositionHorizontal.Absolute;
                } else if (pair[1] == "left") {
                    pictStyle.positionHor = MsoPositionHorizontal.Left;
                } else if (pair[1] == "center") {
                    pictStyle.positionHor = MsoPositionHorizontal.Center;
                } else if (pair[1] == "right") {
                    pictStyle.positionHor = MsoPositionHorizontal.Right;
                } else if (pair[1] == "inside") {
                    pictStyle.positionHor = MsoPositionHorizontal.Inside;
                } else if (pair[1] == "outside") {
                    pictStyle.positionHor = MsoPositionHorizontal.Outside;
                }
            } else if (key.Equals("mso-position-horizontal-relative")) {
                if (pair[1] == "margin") {
                    pictStyle.positionHorRel = MsoPositionRelative.Margin;
                } else if (pair[1] == "page") {
                    pictStyle.positionHorRel = MsoPositionRelative.Page;
                } else if (pair[1] == "text") {
                    pictStyle.positionHorRel = MsoPositionRelative.Text;
                } else if (pair[1] == "char") {
                    pictStyle.positionHorRel = MsoPositionRelative.Char;
                } else if (pair[1] == "right-margin-area") {
                    // "right-margin-area" is stored as Margin, and bRightMarginArea marks that it
                    // was the right-margin variant.
                    pictStyle.positionHorRel = MsoPositionRelative.Margin;
                    pictStyle.bRightMarginArea = 1;
                }
            } else if (key.Equals("mso-position-vertical")) {
                // The vertical alignment keyword is written to positionVerRel. The vertical
                // relative anchor, handled further down, is written to positionVer. Readers of
                // these fields have to follow this pairing.
                if (pair[1] == "absolute") {
                    pictStyle.positionVerRel = MsoPositionVertical.Absolute;
                } else if (pair[1] == "top") {
                    pictStyle.positionVerRel = MsoPositionVertical.Top;
                } else if (pair[1] == "center") {
                    pictStyle.positionVerRel = MsoPositionVertical.Center;
                } else if (pair[1] == "bottom") {
                    pictStyle.positionVerRel = MsoPositionVertical.Bottom;
                } else if (pair[1] == "inside") {
                    pictStyle.positionVerRel = MsoPositionVertical.Inside;
                } else if (pair[1] == "outside") {
                    pictStyle.positionVerRel = MsoPositionVertical.Outside;
                }
            } else if (key.Equals("mso-position-vertical-relative")) {
                if (pair[1] == "margin") {
                    pictStyle.positionVer = MsoPositionRelative.Margin;
                } else if (pair[1] == "page") {
                    pictStyle.positionVer = MsoPositionRelative.Page;
                } else if (pair[1] == "top-margin-area") {
                    pictStyle.positionVer = MsoPositionRelative.Page;
                    pictStyle.bTopMarginArea = 1;
                } else if (pair[1] == "text") {
                    pictStyle.positionVer = MsoPositionRelative.Text;
                } else if (pair[1] == "line") {
                    // A "line" anchor is mapped onto the Char value.
                    pictStyle.positionVer = MsoPositionRelative.Char;
                }
            } else if (key.Equals("mso-next-textbox")) {
                // The first character of the value is dropped, so a value "#tb2" is stored as
                // "tb2".
                if (pair[1].Length > 0) {
                    pictStyle.nextTextbox = pair[1].Remove(0, 1);
                }
            } else if (key.Equals("mso-fit-shape-to-text")) {
                // Only "t", "L_TRUE" and "1" set the flag. Any other value leaves it as it was
                // rather than clearing it.
                if (pair[1] == "t" || pair[1] == "L_TRUE" || pair[1] == "1") {
                    pictStyle.fitShapeToText = true;
                }
            } else if (key.Equals("rotation") || key.Equals("mso-rotate")) {
                pictStyle.rotation = convertDocxSizeToPixels(docxInfo, pair[1]);
            } else if (key.Equals("flip")) {
                if (pair[1] == "x") {
                    pictStyle.flipX = true;
                } else if (pair[1] == "y") {
                    pictStyle.flipY = true;
                } else if (pair[1] == "x y" || pair[1] == "y x") {
                    pictStyle.flipX = true;
                    pictStyle.flipY = true;
                }
            } else if (key.Equals("z-index")) {
                // The z-index is rounded to an integer, and the shape is then registered if this
                // is a load pass that is not drawing shapes and not recalculating wrapping. The
                // check reads pictStyle.position as parsed so far, so a position declared after
                // z-index is not yet seen here.
                pictStyle.zIndex = ParseRoundedInt(pair[1]);
                if (docxInfo.flags.isLoad != 0 && docxPrgShapes != null && !docxPrgShapes.drawShapes && pictStyle.position != MsoPosition.Static && docxInfo.flags.recalculatePargraphWithWrapping == 0) {
                    // Counting pass: only the total is grown, which sizes the later fill pass.
                    if (!docxPrgShapes.getPrgShapes) {
                        docxPrgShapes.shapesCount = docxPrgShapes.shapesCount + 1u;
                    } else {
                        uint shapeIndex = docxPrgShapes.curIndex;
                        // Fill pass: the slot at curIndex is filled only while it is below the
                        // counted total, so extra shapes in this pass are dropped.
                        if (shapeIndex < docxPrgShapes.shapesCount) {
                            docxPrgShapes.curIndex = shapeIndex + 1u;
                            docxPrgShapes.docxShapes[(int)shapeIndex] = new DocxShape();
                            docxPrgShapes.docxShapes[(int)shapeIndex].zIndex = pictStyle.zIndex;
                            docxPrgShapes.docxShapes[(int)shapeIndex].elementChildIndex = docxInfo.docxPrgLinePr.currParagraphChildIndex;
                            // When the grandparent is a run, the run is stored as the shape's
                            // element. Otherwise the immediate parent is stored.
                            if (element.Parent.Parent is W.Run) {
                                docxPrgShapes.docxShapes[(int)shapeIndex].element = element.Parent.Parent;
                            } else {
                                docxPrgShapes.docxShapes[(int)shapeIndex].element = element.Parent;
                            }
                        }
                    }
                }
            } else if (key.Equals("top")) {
                pictStyle.top = convertDocxSizeToPixels(docxInfo, pair[1]);
            } else if (key.Equals("left")) {
                pictStyle.left = convertDocxSizeToPixels(docxInfo, pair[1]);
            } else if (key.Equals("margin-top")) {
                pictStyle.marginTop = convertDocxSizeToPixels(docxInfo, pair[1]);
            } else if (key.Equals("margin-left")) {
                pictStyle.marginLeft = convertDocxSizeToPixels(docxInfo, pair[1]);
            } else if (key.Equals("mso-wrap-distance-left")) {
                pictStyle.wrapDistanceLeft = convertDocxSizeToPixels(docxInfo, pair[1]);
            } else if (key.Equals("mso-wrap-distance-right")) {
                pictStyle.wrapDistanceRight = convertDocxSizeToPixels(docxInfo, pair[1]);
            } else if (key.Equals("mso-wrap-distance-top")) {
                pictStyle.wrapDistanceTop = convertDocxSizeToPixels(docxInfo, pair[1]);
            } else if (key.Equals("mso-wrap-distance-bottom")) {
                pictStyle.wrapDistanceBottom = convertDocxSizeToPixels(docxInfo, pair[1]);
            } else if (key.Equals("mso-wrap-style")) {
                // Only "none" gives 1, and any other value gives 0. Because the percent-size keys
                // below test this flag, it affects them only when it appears earlier in the
                // string.
                if (pair[1].Equals("none")) {
                    pictStyle.wrapTextInTextBox = 1;
                } else {
                    pictStyle.wrapTextInTextBox = 0;
                }
            } else if (key.Equals("mso-left-percent")) {
                // The converted value is divided by 1000 and the b-flag records that it was given.
                pictStyle.leftPercent = convertDocxSizeToPixels(docxInfo, pair[1]) / 1000d;
                pictStyle.bLeftPercent = 1;
            } else if (key.Equals("mso-top-percent")) {
                pictStyle.topPercent = convertDocxSizeToPixels(docxInfo, pair[1]) / 1000d;
                pictStyle.bTopPercent = 1;
            } else if (key.Equals("v-text-anchor")) {
                pictStyle.textBoxAnchor = pair[1];
            } else if (key.Equals("mso-width-relative")) {
                if (pair[1].Equals("page")) {
                    pictStyle.widthRelative = Mso_Size_Relative.Page;
                } else if (pair[1].Equals("margin")) {
                    pictStyle.widthRelative = Mso_Size_Relative.Margin;
                }
            } else if (key.Equals("mso-height-relative")) {
                if (pair[1].Equals("page")) {
                    pictStyle.heightRelative = Mso_Size_Relative.Page;
                } else if (pair[1].Equals("margin")) {
                    pictStyle.heightRelative = Mso_Size_Relative.Margin;
                }
            } else if (key.Equals("mso-width-percent")) {
                DocxBodyType bodyType = docxInfo.bodyType;
                if (bodyType != DocxBodyType.DocxBodyTypeHeader && bodyType != DocxBodyType.DocxBodyTypeFooter && docxInfo.flags.isTable == 0 && pictStyle.wrapTextInTextBox == 0) {
                    pictStyle.percentWidth = Convert.ToDouble(pair[1]) / 1000d;
                }
            } else if (key.Equals("mso-height-percent")) {
                DocxBodyType bodyType = docxInfo.bodyType;
                if (bodyType != DocxBodyType.DocxBodyTypeHeader && bodyType != DocxBodyType.DocxBodyTypeFooter && docxInfo.flags.isTable == 0 && pictStyle.wrapTextInTextBox == 0) {
                    pictStyle.percentHeight = Convert.ToDouble(pair[1]) / 1000d;
                }
            } else if (key.Equals("layout-flow")) {
                // layout-flow only switches a horizontal flow to vertical, while a bottom-to-top
                // alt flow overrides whatever flow is set.
                if (pictStyle.textFlow == TextFlow.Horizontal && (pair[1].Equals("vertical") || pair[1].Equals("vertical-ideographic"))) {
                    pictStyle.textFlow = TextFlow.Vertical;
                }
            } else if (key.Equals("mso-layout-flow-alt") && pair[1].Equals("bottom-to-top")) {
                pictStyle.textFlow = TextFlow.BottomToTop;
            }
        }

        // A percent height overwrites any explicit height. With Page it scales pageHeight, so 0.5
        // of 1000 gives 500. With Margin it scales pageLogicalHeight. Any other relative kind
        // clears the percent.
        double percentHeight = pictStyle.percentHeight;
        if (percentHeight > 0d) {
            Mso_Size_Relative heightRelative = pictStyle.heightRelative;
            if (heightRelative == Mso_Size_Relative.Page) {
                pictStyle.height = docxInfo.curSectPr.pageHeight * percentHeight;
            } else if (heightRelative == Mso_Size_Relative.Margin) {
                pictStyle.height = docxInfo.controls.pageLogicalHeight * percentHeight;
            } else {
                pictStyle.percentHeight = 0d;
            }
        }
        // Percent widths are resolved the same way, against pageWidth or pageLogicalWidth.
        double percentWidth = pictStyle.percentWidth;
        if (percentWidth > 0d) {
            Mso_Size_Relative widthRelative = pictStyle.widthRelative;
            if (widthRelative == Mso_Size_Relative.Page) {
                pictStyle.width = docxInfo.curSectPr.pageWidth * percentWidth;
            } else if (widthRelative == Mso_Size_Relative.Margin) {
                pictStyle.width = docxInfo.controls.pageLogicalWidth * percentWidth;
            } else {
                pictStyle.percentWidth = 0d;
            }
        }
        // Shapes whose zIndex is still 0 are also registered if they are positioned and not group
        // children, using the same count-then-fill scheme as above.
        if (pictStyle.zIndex == 0L && fGroup != 1 && pictStyle.position != MsoPosition.Static) {
            if (docxInfo.flags.isLoad != 0 && docxPrgShapes != null && !docxPrgShapes.drawShapes && docxInfo.flags.recalculatePargraphWithWrapping == 0) {
                if (!docxPrgShapes.getPrgShapes) {
                    docxPrgShapes.shapesCount = docxPrgShapes.shapesCount + 1u;
                } else {
                    uint shapeIndex = docxPrgShapes.curIndex;
                    if (shapeIndex < docxPrgShapes.shapesCount) {
                        docxPrgShapes.curIndex = shapeIndex + 1u;
                        docxPrgShapes.docxShapes[(int)shapeIndex] = new DocxShape();
                        docxPrgShapes.docxShapes[(int)shapeIndex].zIndex = pictStyle.zIndex;
                        docxPrgShapes.docxShapes[(int)shapeIndex].elementChildIndex = docxInfo.docxPrgLinePr.currParagraphChildIndex;
                        if (element.Parent.Parent is W.Run) {
                            docxPrgShapes.docxShapes[(int)shapeIndex].element = element.Parent.Parent;
                        } else {
                            docxPrgShapes.docxShapes[(int)shapeIndex].element = element.Parent;
                        }
                    }
                }
            }
        }
        return 1;
    }

    /// <summary>
    /// Parses a textpath style string into textPathStyle with the same ';' and ':' splitting,
    /// lower-cased keys and exact-match values as vz. Keys that are not listed are ignored.
    /// </summary>
    internal static int wb(DocxInfo docxInfo, string styleValue, DocxTextPathStyle textPathStyle) {
        string[] declarations = SplitNonEmpty(styleValue, ";");
        for (int i = 0; i < declarations.Length; i++) {
            string[] pair = SplitNonEmpty(declarations[i], ":");
            if (pair == null || pair.Length < 2) {
                continue;
            }
            pair[0] = pair[0].ToLower();
            string key = pair[0];
            if (key.Equals("font")) {
                textPathStyle.font = pair[1];
            } else if (key.Equals("font-family")) {
                // The value is split on double quotes and the first piece is kept, so "\"Arial
                // Black\"" yields Arial Black.
                string[] families = SplitNonEmpty(pair[1], "\"");
                textPathStyle.fontFamily = families[0];
            } else if (key.Equals("font-size")) {
                // The converted size is truncated to an int.
                textPathStyle.fontSize = (int)convertDocxSizeToPixels(docxInfo, pair[1]);
            } else if (key.Equals("font-style")) {
                // Any value other than "normal", such as "oblique", turns italic on.
                if (pair[1].Equals("normal")) {
                    textPathStyle.italic = 0;
                } else {
                    textPathStyle.italic = 1;
                }
            } else if (key.Equals("font-variant")) {
                if (pair[1].Equals("small-caps")) {
                    textPathStyle.smallCaps = 1;
                } else {
                    textPathStyle.smallCaps = 0;
                }
            } else if (key.Equals("font-weight")) {
                // Keywords map to fixed weights (normal 400, bold 700, bolder 800, lighter 100). A
                // numeric value such as "600" goes through convertDocxSizeToPixels and is
                // truncated.
                if (pair[1].Equals("normal")) {
                    textPathStyle.fontWeight = 400;
                } else if (pair[1].Equals("bold")) {
                    textPathStyle.fontWeight = 700;
                } else if (pair[1].Equals("bolder")) {
                    textPathStyle.fontWeight = 800;
                } else if (pair[1].Equals("lighter")) {
                    textPathStyle.fontWeight = 100;
                } else {
                    textPathStyle.fontWeight = (int)convertDocxSizeToPixels(docxInfo, pair[1]);
                }
            } else if (key.Equals("text-decoration")) {
                // Only "underline" sets the flag, and other values leave it unchanged.
                if (pair[1].Equals("underline")) {
                    textPathStyle.underLine = 1;
                }
            } else if (key.Equals("v-text-align")) {
                textPathStyle.vTextAlign = pair[1];
            } else if (key.Equals("v-text-spacing")) {
                textPathStyle.vTextSpacing = (int)convertDocxSizeToPixels(docxInfo, pair[1]);
            }
        }
        return 1;
    }

    /// <summary>
    /// Reads a VML boolean. "t", "true", "True" and "1" give 1, and everything else, including "f"
    /// or "TRUE", gives 0. A null value throws, because Equals is called on it.
    /// </summary>
    internal static int wc(string value) {
        if (!value.Equals("t") && !value.Equals("true") && !value.Equals("True") && !value.Equals("1")) {
            return 0;
        }
        return 1;
    }

    /// <summary>
    /// Copies the textpath attributes that are present. Absent ones leave textPath's existing
    /// values. The element must be a Vml.TextPath, or the cast throws. The style string is parsed
    /// by wb into textPath.textPathStyle.
    /// </summary>
    internal static int wd(DocxInfo docxInfo, OpenXmlElement element, DocxTextPath textPath) {
        Vml.TextPath textPathElement = (Vml.TextPath)element;
        if (textPathElement.FitPath != null) {
            textPath.fitPath = wc(textPathElement.FitPath.InnerText);
        }
        if (textPathElement.FitShape != null) {
            textPath.fitShape = wc(textPathElement.FitShape.InnerText);
        }
        if (textPathElement.Id != null) {
            textPath.id = textPathElement.Id.Value;
        }
        if (textPathElement.On != null) {
            textPath.on = wc(textPathElement.On.InnerText);
        }
        if (textPathElement.String != null) {
            textPath.textPathString = textPathElement.String.Value;
        }
        if (textPathElement.Style != null) {
            wb(docxInfo, textPathElement.Style.Value, textPath.textPathStyle);
        }
        return 1;
    }

    /// <summary>
    /// Maps a point from a group's coordinate space to the group's placement. With CoordX 0,
    /// CoordWidth 1000, width 200 and left 50, an input left of 500 becomes 500 / 1000 * 200 + 50 =
    /// 150.
    /// </summary>
    internal static unsafe void wg(double* xPos, double* yPos, double left, double top, VmlGroupPrp groupPrp) {
        int coordOrigin = groupPrp.bCoordOrigin;
        // When both origin and size are given, the origin is subtracted before scaling. If
        // bCoordOrigin is 1 but there is no coordsize, neither output is written.
        if (coordOrigin == 1 && groupPrp.bCoordSize == 1) {
            *yPos = (top - groupPrp.CoordY) / groupPrp.CoordHeight * groupPrp.height + groupPrp.top;
            *xPos = (left - groupPrp.CoordX) / groupPrp.CoordWidth * groupPrp.width + groupPrp.left;
        } else if (coordOrigin == 0) {
            // Without an origin the origin is taken as 0. A zero coordinate, or a missing
            // coordsize, puts that point on the group's top or left edge.
            if ((top != 0d || left != 0d) && groupPrp.bCoordSize == 1) {
                if (top != 0d) {
                    *yPos = top / groupPrp.CoordHeight * groupPrp.height + groupPrp.top;
                } else {
                    *yPos = groupPrp.top;
                }
                if (left != 0d) {
                    *xPos = left / groupPrp.CoordWidth * groupPrp.width + groupPrp.left;
                } else {
                    *xPos = groupPrp.left;
                }
            } else {
                *yPos = groupPrp.top;
                *xPos = groupPrp.left;
            }
        }
    }

    /// <summary>
    /// A fill that carries a relationship id marks the shape as image-filled and keeps the id.
    /// Otherwise shapeProp is left untouched. The function returns 1 either way.
    /// </summary>
    internal static int wk(Vml.Fill fillElement, DocxShapeProp shapeProp) {
        if (fillElement != null && fillElement.RelationshipId != null) {
            shapeProp.imageFill = true;
            shapeProp.imageFillID = fillElement.RelationshipId.Value;
        }
        return 1;
    }

    /// <summary>
    /// Reads and draws a VML arc. Missing start and end angles default to 0 and 90, and given
    /// angles are truncated to int. The style is parsed with fGroup 0, so a positioned arc can also
    /// be registered for wrapping.
    /// </summary>
    internal static int wl(DocxInfo docxInfo, OpenXmlElement element, DocxPrgShapes docxPrgShapes, DocxDrawing docxDrawing, int drawBehindText) {
        DocxPictureStyle pictStyle = new DocxPictureStyle();
        int result;
        int startAngle = 0;
        int endAngle = 90;
        Vml.Arc arc = (Vml.Arc)element;
        if (arc.StartAngle != null) {
            startAngle = (int)arc.StartAngle.Value;
        }
        if (arc.EndAngle != null) {
            endAngle = (int)arc.EndAngle.Value;
        }
        if (arc.Style != null) {
            vz(docxInfo, docxPrgShapes, arc.Style.Value, element, pictStyle, 0);
        }
        // Only static arcs pass their size and position into the drawing record.
        if (pictStyle.position == MsoPosition.Static) {
            docxDrawing.width = pictStyle.width;
            docxDrawing.height = pictStyle.height;
            docxDrawing.position = MsoPosition.Static;
        }
        // The drawing keeps the parsed z-index. The drawBehindText override that follows changes
        // only pictStyle.
        docxDrawing.zIndex = pictStyle.zIndex;
        if (drawBehindText == 1) {
            pictStyle.zIndex = 1L;
        }
        // Since && binds tighter than ||, the arc is drawn either in a shape-drawing pass with a
        // non-negative z-index, or when it is static while rendering.
        if (pictStyle.zIndex >= 0L && docxPrgShapes != null && docxPrgShapes.drawShapes || pictStyle.position == MsoPosition.Static && docxInfo.flags.isRender != 0) {
            // Hidden (vanish) runs are not drawn, and neither is anything when docxPrgShapes is
            // null.
            if (docxPrgShapes != null && !docxInfo.docxRunPr.vanish) {
                result = uu(docxInfo, pictStyle.left, pictStyle.top, pictStyle.width, pictStyle.height, startAngle, endAngle, element);
                // A failing result from uu is returned at once, and qv is skipped.
                if (result != 1) {
                    return result;
                }
                // Only inline arcs advance the paint position, by the drawing's width.
                if (pictStyle.position == MsoPosition.Static && docxInfo.flags.isRender != 0) {
                    updatePaintInfoX(docxInfo, docxDrawing.width);
                }
            }
        }
        result = qv(docxInfo.pDispatchExtra);
        return result;
    }

    /// <summary>
    /// Handles a VML textbox. It finds the first TextBoxContent child and parses the box's own
    /// style into a separate textBoxStyle, with fGroup 1. If fit-shape-to-text is requested, it
    /// measures the content through xg. fitShapeToText and verticalTextFlow are only ever set to 1
    /// here, so the caller must initialise them.
    /// </summary>
    internal static unsafe int wn(DocxInfo docxInfo, OpenXmlElement element, DocxPrgShapes docxPrgShapes, double* contentHeight, double shapeWidth, DocxPictureStyle pictStyle, int* fitShapeToText, int* verticalTextFlow) {
        Vml.TextBox textBox = (Vml.TextBox)element;
        OpenXmlElement content = textBox.GetFirstChild<OpenXmlElement>();
        // Children other than TextBoxContent are skipped. If none exists, content stays null.
        while (content != null && !(content is W.TextBoxContent)) {
            content = content.NextSibling();
        }
        string nextTextbox = null;
        DocxPictureStyle textBoxStyle = new DocxPictureStyle();
        if (textBox.Style != null) {
            vz(docxInfo, docxPrgShapes, textBox.Style.Value, element, textBoxStyle, 1);
            if (textBoxStyle.nextTextbox != null) {
                nextTextbox = textBoxStyle.nextTextbox;
            }
            if (textBoxStyle.fitShapeToText) {
                *fitShapeToText = 1;
            }
        }
        OpenXmlElement firstChild = null;
        // firstChild stays null for an empty or missing content element, and xg then receives
        // null.
        if (content != null && content.HasChildren) {
            firstChild = ((W.TextBoxContent)content).GetFirstChild<OpenXmlElement>();
        }
        if (*fitShapeToText != 0) {
            int result;
            // yPos is saved because measuring through xg moves the layout cursor, and it is
            // restored afterwards so the box's content does not shift the surrounding layout.
            double savedYPos = docxInfo.controls.yPos;
            TextFlow textFlow = textBoxStyle.textFlow;
            // Horizontal text is measured against shapeWidth. Vertical and bottom-to-top text use
            // the shape's height as the line extent instead.
            if (textFlow != TextFlow.Vertical && textFlow != TextFlow.BottomToTop) {
                result = xg(docxInfo, firstChild, docxPrgShapes, shapeWidth, pictStyle, nextTextbox, contentHeight, 1);
            } else {
                result = xg(docxInfo, firstChild, docxPrgShapes, pictStyle.height, pictStyle, nextTextbox, contentHeight, 1);
                *verticalTextFlow = 1;
            }
            // A -100 result is passed straight back, before yPos is restored. Any other result
            // from xg is ignored.
            if (result == -100) {
                return -100;
            }
            docxInfo.controls.yPos = savedYPos;
        }
        return 1;
    }

    /// <summary>
    /// Tests for a comma or space separator, and returns false past the end of the array.
    /// </summary>
    internal static bool wv(char[] path, int index) {
        if (index < path.Length) {
            return ", ".IndexOf(path[index]) != -1;
        }
        return false;
    }

    /// <summary>
    /// Tests for one of the listed letters. In wz such a letter ends the current parameter without
    /// being consumed.
    /// </summary>
    internal static bool ww(char[] path, int index) {
        if (index < path.Length) {
            return "mlcxetrvnawq".IndexOf(path[index]) != -1;
        }
        return false;
    }

    /// <summary>
    /// Accepts '%', 'm', 'i' and 'p' at once, but 'c' or 'e' only when followed by 'm'. In wz, ww
    /// is tested first and already stops at 'c', 'e' and 'm', so there only '%', 'i' and 'p' reach
    /// this test.
    /// </summary>
    internal static bool wx(char[] path, int index) {
        if (index < path.Length) {
            char current = path[index];
            if ("%cmipe".IndexOf(current) == -1) {
                return false;
            }
            if (current == 'c' || current == 'e') {
                int next = index + 1;
                return next < path.Length && path[next] == 'm';
            }
            return true;
        }
        return false;
    }

    /// <summary>
    /// Reads nParamerters values from path starting at curIndex and returns the index just past
    /// what was consumed. A separator is consumed and ends a value. A listed letter ends it and
    /// stays unconsumed. '@' starts a formula reference. 'h' skips itself and the next character.
    /// Anything else is appended. For "10,20 l" with two parameters, "10" and "20" are converted
    /// and the returned index points at 'l'.
    /// </summary>
    internal static int wz(DocxInfo docxInfo, char[] path, int curIndex, int nParamerters, double[] paramerters, DocxFormulas[] docxFormulas) {
        int index = curIndex;
        for (int paramIndex = 0; paramIndex < nParamerters; paramIndex++) {
            int found = 0;
            string token = null;
            bool isFormulaReference = false;
            while (index < path.Length) {
                if (wv(path, index)) {
                    index = index + 1;
                    found = 1;
                    break;
                }
                if (ww(path, index)) {
                    found = 1;
                    break;
                }
                if (wx(path, index)) {
                    // A matched character and the one after it are taken together, so "10pt"
                    // builds the token "10pt".
                    token = token + path[index];
                    index = index + 1;
                    if (index < path.Length) {
                        token = token + path[index];
                        index = index + 1;
                    }
                    found = 1;
                } else {
                    char current = path[index];
                    if (current == '@') {
                        // A second '@', or an '@' after other characters, ends the current value
                        // so it starts the next one.
                        if (isFormulaReference || !string.IsNullOrEmpty(token)) {
                            found = 1;
                            break;
                        }
                        token = token + current;
                        index = index + 1;
                        isFormulaReference = true;
                        found = 1;
                    } else if (current == 'h') {
                        index = index + 2;
                        found = 1;
                        break;
                    } else {
                        token = token + current;
                        index = index + 1;
                        found = 1;
                    }
                }
            }
            // "@3" takes docxFormulas[3].formulaValue. A reference that fails to parse or is out
            // of range leaves the parameter unchanged.
            if (docxFormulas != null && token != null && token.Length > 0 && token[0] == '@') {
                int formulaIndex;
                if (int.TryParse(token.Substring(1), out formulaIndex) && formulaIndex >= 0 && docxFormulas.Length > formulaIndex) {
                    paramerters[paramIndex] = docxFormulas[formulaIndex].formulaValue;
                }
            } else if (found == 1 && token != null) {
                paramerters[paramIndex] = convertDocxSizeToPixels(docxInfo, token);
            }
        }
        return index;
    }

    /// <summary>
    /// Appends a node to the docxTextBox linked list kept in docxInfo, creating the head when the
    /// list is empty. Nodes keep call order, and repeated ids are not checked.
    /// </summary>
    internal static int xf(DocxInfo docxInfo, OpenXmlElement element, string nextTextbox) {
        if (docxInfo.docxTextBox.first == null) {
            DocxTextBox textBox = new DocxTextBox();
            docxInfo.docxTextBox.last = textBox;
            docxInfo.docxTextBox.first = textBox;
            docxInfo.docxTextBox.last.next = null;
        } else {
            docxInfo.docxTextBox.last.next = new DocxTextBox();
            docxInfo.docxTextBox.last = docxInfo.docxTextBox.last.next;
        }
        docxInfo.docxTextBox.last.id = nextTextbox;
        docxInfo.docxTextBox.last.element = element;
        return 1;
    }

    /// <summary>
    /// Returns the Euclidean length of a three-component vector, so (2, 3, 6) gives sqrt(4 + 9 +
    /// 36) = 7.
    /// </summary>
    internal static double xm(double v, double p1, double p2) {
        return Math.Sqrt(v * v + p1 * p1 + p2 * p2);
    }
}
