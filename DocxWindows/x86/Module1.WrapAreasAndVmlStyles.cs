/*
 * Collects layout data for floating drawings and VML shapes while a document is walked. va copies
 * a drawing into a list of drawings kept for later, together with where it sat in the section,
 * table and paragraph. vc and vd record rectangular wrap areas for the body and for headers, and
 * vg walks a run of Inline and Anchor siblings. vh and vj split VML style strings on ';' and ':'
 * into picture and text-path style fields; vh also takes part in per-paragraph shape bookkeeping,
 * counting shapes in one pass and filling slots in another. ve fits a wrap rectangle to a wrap
 * polygon, vo maps group coordinates to page positions, and vt reads and draws an arc.
 */
using System;
using System.Collections.Generic;
using DocumentFormat.OpenXml;
using DocumentFormat.OpenXml.Packaging;
using DocumentFormat.OpenXml.Wordprocessing;
using DocxWindows;
using DocumentFormat.OpenXml.Drawing.Wordprocessing;

unsafe partial class Module1
{
    /// <summary>
    /// When the isInfo flag is set, appends a copy of docxDrawing to imageBehindDoc and stamps it
    /// with the current body type, table flag, section id, element count and paragraph child index;
    /// otherwise it does nothing. The caller must pass nImageBehindDoc equal to the list's current
    /// count, because the new entry is addressed by that index right after Add. Always returns 1.
    /// </summary>
    internal static int va(DocxInfo docxInfo, ref List<DocxDrawing> imageBehindDoc, int nImageBehindDoc, DocxDrawing docxDrawing)
    {
        if (docxInfo.flags.isInfo != 0)
        {
            // A count of 0 means the list starts over, so a new list replaces whatever the ref
            // held, even a non-empty one.
            if (nImageBehindDoc == 0)
                imageBehindDoc = new List<DocxDrawing>();

            imageBehindDoc.Add(new DocxDrawing());

            // If nImageBehindDoc lags the list's real count, this and every assignment below would
            // land on an older entry instead of the one just added.
            tj(imageBehindDoc[nImageBehindDoc], docxDrawing);

            imageBehindDoc[nImageBehindDoc].bodyType = docxInfo.bodyType;

            DocxPrgLinePrLinkList docxPrgLinePr = docxInfo.docxPrgLinePr;
            DocxFlags docxFlags = docxInfo.flags;
            DocxSectPr curSectPr = docxInfo.curSectPr;
            imageBehindDoc[nImageBehindDoc].shapeInTable = docxFlags.isTable;
            imageBehindDoc[nImageBehindDoc].currSection = curSectPr.secId;
            imageBehindDoc[nImageBehindDoc].parentElementsCount = docxInfo.elementCount;
            imageBehindDoc[nImageBehindDoc].paragraphChildIndex = docxPrgLinePr.currParagraphChildIndex;

            // Shapes keep their source shape element and other drawings keep only picId; the other
            // of the two fields is not touched here.
            if (docxDrawing.bShape == 1)
                imageBehindDoc[nImageBehindDoc].shapeElement = docxDrawing.shapeElement;
            else
                imageBehindDoc[nImageBehindDoc].picId = docxDrawing.picId;
        }
        return 1;
    }
    /// <summary>
    /// Adds one square wrap area to docxInfo.wrapSquareArray and keeps the first wrapSquareCount
    /// entries ordered by xPos, ties broken by yPos. Entries at or beyond wrapSquareCount are
    /// blanks, not part of the sorted set. Example: with existing xPos 100 and 300, a new area at
    /// xPos 200 is inserted at index 1; a new area at xPos 100 with a smaller yPos than the
    /// existing one goes before it at index 0. Always returns 1.
    /// </summary>
    internal static int vc(DocxInfo docxInfo, double xPos, double yPos, double height, double width,
        int paragraphAnchor)
    {
        // The list grows by one blank entry up front; the branches below either fill it in place
        // or insert before it, and in both cases a blank ends up at index wrapSquareCount for the
        // next call.
        docxInfo.wrapSquareArray.Add(new WrapSquareArea());

        int wrapSquareIndex = 0;
        int drawingAboveCurrent = 0;
        // The area is flagged as lying above the current position only when it starts higher than
        // controls.yPos, the current element is past the first element of the page, the section
        // has a single column, the info pass is running and no recalculation from the beginning is
        // in progress.
        if (yPos < docxInfo.controls.yPos && docxInfo.elementCount > docxInfo.pageBeginningInfo.elementCount &&
            docxInfo.curSectPr.columns.count == 1)
        {
            DocxFlags docxFlags = docxInfo.flags;
            if (docxFlags.isInfo == 1 && docxFlags.recalculatFromBeginning == 0)
            {
                drawingAboveCurrent = 1;
                docxFlags.drawingAboveCurrent = 1;
            }
        }

        int i;
        // Linear scan: the first existing entry that sorts after the new area marks the insertion
        // point; the loop leaves i equal to wrapSquareCount when none does.
        for (i = 0; i < docxInfo.wrapSquareCount; i++)
        {
            if (docxInfo.wrapSquareArray[i].xPos > xPos ||
                docxInfo.wrapSquareArray[i].xPos == xPos && docxInfo.wrapSquareArray[i].yPos > yPos)
            {
                WrapSquareArea wrapSquareArea = new WrapSquareArea();

                wrapSquareArea.xPos = xPos;
                wrapSquareArea.yPos = yPos;
                wrapSquareArea.height = height;
                wrapSquareArea.width = width;
                wrapSquareArea.parentNumber = docxInfo.elementCount;
                wrapSquareArea.bAboveCurrent = drawingAboveCurrent;
                wrapSquareArea.paragraphAnchor = paragraphAnchor;
                wrapSquareArea.childIndex = docxInfo.childElementsCount;

                docxInfo.wrapSquareArray.Insert(i, wrapSquareArea);

                break;
            }
        }

        // No later-sorting entry was found, so the blank entry at index wrapSquareCount is filled
        // in place rather than inserting a new one.
        if (i == docxInfo.wrapSquareCount)
        {
            docxInfo.wrapSquareArray[docxInfo.wrapSquareCount].height = docxInfo.wrapSquare.height;
            docxInfo.wrapSquareArray[docxInfo.wrapSquareCount].width = docxInfo.wrapSquare.width;
            docxInfo.wrapSquareArray[docxInfo.wrapSquareCount].xPos = docxInfo.wrapSquare.xPos;
            docxInfo.wrapSquareArray[docxInfo.wrapSquareCount].yPos = docxInfo.wrapSquare.yPos;
            docxInfo.wrapSquareArray[docxInfo.wrapSquareCount].parentNumber = docxInfo.elementCount;
            docxInfo.wrapSquareArray[docxInfo.wrapSquareCount].bAboveCurrent = drawingAboveCurrent;
            docxInfo.wrapSquareArray[docxInfo.wrapSquareCount].paragraphAnchor = paragraphAnchor;
            docxInfo.wrapSquareArray[docxInfo.wrapSquareCount].childIndex = docxInfo.childElementsCount;
        }

        // The count grows by exactly one whichever branch ran, even though an insert grows the
        // list by two.
        docxInfo.wrapSquareCount++;

        return 1;
    }
    /// <summary>
    /// Records a header wrap rectangle. Unlike body areas these are appended in call order,
    /// unsorted, and carry no parent number, anchor or child index. The list is created on first
    /// use. Always returns 1.
    /// </summary>
    internal static int vd(DocxInfo docxInfo, double xPos,
        double yPos, double height, double width)
    {
        if (docxInfo.headerWrapSquareArray == null)
            docxInfo.headerWrapSquareArray = new List<WrapSquareArea>();

        WrapSquareArea wrapSquareArray = new WrapSquareArea();

        wrapSquareArray.xPos = xPos;
        wrapSquareArray.yPos = yPos;
        wrapSquareArray.height = height;
        wrapSquareArray.width = width;

        docxInfo.headerWrapSquareArray.Add(wrapSquareArray);

        return 1;
    }
    /// <summary>
    /// Walks siblings starting at element, handing each Inline to uw and each Anchor to vf with a
    /// freshly reset DocxDrawing. It stops after childLast - childFirst siblings or at the last
    /// sibling; other element types are skipped but still count toward the limit. Example:
    /// childFirst 2, childLast 5 visits at most three siblings. Returns the result of the last
    /// handler call, or 1 when none ran, and a failing result does not stop the walk.
    /// </summary>
    internal static int vg(DocxInfo docxInfo, OpenXmlElement element, DocxPrgShapes docxPrgShapes,
        bool isParent, int childFirst, int childLast)
    {
        int nRes = 1;
        int iChild = childFirst;
        if (childFirst < childLast)
        {
            while (element != null)
            {
                DocxDrawing docxDrawing = new DocxDrawing();

                ry(docxDrawing);

                if (element is Inline)
                    nRes = uw(docxInfo, element, docxDrawing, docxPrgShapes);
                else if (element is Anchor)
                    nRes = vf(docxInfo, element, docxDrawing, docxPrgShapes);

                // childElementsCount advances once per visited sibling whatever its type, but only
                // when walking a parent's own children.
                if (isParent == true)
                    docxInfo.childElementsCount++;

                element = element.NextSibling();

                iChild++;

                if (iChild >= childLast)
                    break;
            }
        }
        return nRes;
    }
    /// <summary>
    /// Fits pWrapPolygonRect to the bounding box of a wrap polygon built from StartPoint and LineTo
    /// children, whose coordinates are scaled by the drawing's width or height divided by 21600. x
    /// and y are shifted by the scaled minimum. Width and height are replaced only when the scaled
    /// span is positive and smaller than the drawing's size, so a flat polygon or one at least as
    /// large as the drawing keeps the rect's incoming size.
    /// </summary>
    internal static void ve(OpenXmlElement wrapPolygon, DocxDrawing docxDrawing,
        L_RECTD* pWrapPolygonRect)
    {
        long minX, maxX, minY, maxY;

        // With no StartPoint the bounds start at 0, so the box then always includes the origin.
        minX = maxX = minY = maxY = 0;

        OpenXmlElement element = wrapPolygon.GetFirstChild<OpenXmlElement>();

        if (element != null)
        {
            do
            {
                if (element is StartPoint)
                {
                    StartPoint startPoint = (StartPoint)element;

                    if (startPoint.X != null)
                    {
                        minX = (long)startPoint.X;
                        maxX = minX;
                    }

                    if (startPoint.Y != null)
                    {
                        minY = (long)startPoint.Y;
                        maxY = minY;
                    }
                }
                else if (element is LineTo)
                {
                    LineTo lineTo = (LineTo)element;

                    if (lineTo.X != null)
                    {
                        // minX never exceeds maxX, so no value can be both below one and above the
                        // other, and the else-if loses nothing.
                        if ((long)lineTo.X < minX)
                            minX = (long)lineTo.X;
                        else if ((long)lineTo.X > maxX)
                            maxX = (long)lineTo.X;
                    }

                    if (lineTo.Y != null)
                    {
                        if ((long)lineTo.Y < minY)
                            minY = (long)lineTo.Y;
                        else if ((long)lineTo.Y > maxY)
                            maxY = (long)lineTo.Y;
                    }
                }

                element = element.NextSibling();
            }
            while (element != null);
        }


        // Example: drawing width 200 and minX 5400 move x right by 200 * 5400 / 21600 = 50.
        pWrapPolygonRect->x = docxDrawing.width * minX / 21600.0 + pWrapPolygonRect->x;
        pWrapPolygonRect->y = docxDrawing.height * minY / 21600.0 + pWrapPolygonRect->y;

        double width = docxDrawing.width;
        double vertDist = docxDrawing.height;
        // Example: maxX 16200, minX 5400 and width 200 give width2 = 10800 * 200 / 21600 = 100,
        // which is below 200 and so becomes the new width.
        double width2 = (maxX - minX) * width / 21600.0;
        double vertDist2 = (maxY - minY) * vertDist / 21600.0;
        if (width > width2 && width2 > 0)
            pWrapPolygonRect->width = width2;
        if (vertDist > vertDist2 && vertDist2 > 0)
            pWrapPolygonRect->height = vertDist2;
    }
    /// <summary>
    /// Parses a VML style string of name:value pairs separated by ';' into pictStyle, converting
    /// lengths with pr. After the loop, percentage sizes become absolute height and width against
    /// the section page size or the logical page size. A positioned (non-static) shape also takes
    /// part in per-paragraph shape bookkeeping during loading: in the counting pass it bumps
    /// shapesCount, and in the filling pass it stores its z-index, paragraph child index and owning
    /// element in the next slot. Always returns 1.
    /// </summary>
    internal static int vh(DocxInfo docxInfo, DocxPrgShapes docxPrgShapes, string styleValue,
        OpenXmlElement element, DocxPictureStyle pictStyle, int fGroup)
    {
        string[] nameValuePair;
        int i;

        string[] valuePair = pq(styleValue, ";");

        for (i = 0; i < valuePair.Length; i++)
        {
            nameValuePair = pq(valuePair[i], ":");

            // Only the property name is lowercased; values are compared case-sensitively, so
            // 'Hidden' or 'ABSOLUTE' match nothing.
            nameValuePair[0] = nameValuePair[0].ToLower();

            if (nameValuePair[0].Equals("height"))
            {
                pictStyle.height = pr(docxInfo, nameValuePair[1]);
            }
            else if (nameValuePair[0].Equals("width"))
            {
                pictStyle.width = pr(docxInfo, nameValuePair[1]);
            }
            else if (nameValuePair[0].Equals("visibility"))
            {
                // Any value other than exactly 'hidden' makes the picture visible.
                if (nameValuePair[1] == "hidden")
                    pictStyle.visibility = false;
                else
                    pictStyle.visibility = true;
            }
            else if (nameValuePair[0].Equals("position"))
            {
                // Reset to static first, so an unrecognised position value leaves the style
                // static.
                pictStyle.position = MsoPosition.msPositionStatic;

                if (nameValuePair[1] == "static")
                    pictStyle.position = MsoPosition.msPositionStatic;
                else if (nameValuePair[1] == "absolute")
                    pictStyle.position = MsoPosition.msPositionAbsolute;
                else if (nameValuePair[1] == "relative")
                    pictStyle.position = MsoPosition.msPositionRelative;
            }
            else if (nameValuePair[0].Equals("mso-position-horizontal"))
            {
                if (nameValuePair[1] == "absolute")
                    pictStyle.positionHor = MsoPositionHorizontal.msPosHAbsolutePosition;
                else if (nameValuePair[1] == "left")
                    pictStyle.positionHor = MsoPositionHorizontal.msPosHLeftSide;
                else if (nameValuePair[1] == "center")
                    pictStyle.positionHor = MsoPositionHorizontal.msPosHCenteredRelTo;
                else if (nameValuePair[1] == "right")
                    pictStyle.positionHor = MsoPositionHorizontal.msPosHRightSide;
                else if (nameValuePair[1] == "inside")
                    pictStyle.positionHor = MsoPositionHorizontal.msPosHInside;
                else if (nameValuePair[1] == "outside")
                    pictStyle.positionHor = MsoPositionHorizontal.msPosHOutside;
            }
            else if (nameValuePair[0].Equals("mso-position-horizontal-relative"))
            {
                // 'text' maps to column-relative, and 'right-margin-area' becomes margin-relative
                // with bRightMarginArea set.
                if (nameValuePair[1] == "margin")
                    pictStyle.positionHorRel = MsoPositionRelative.msPosRelByMargin;
                else if (nameValuePair[1] == "page")
                    pictStyle.positionHorRel = MsoPositionRelative.msPosRelByPage;
                else if (nameValuePair[1] == "text")
                    pictStyle.positionHorRel = MsoPositionRelative.msPosRelByColumn;
                else if (nameValuePair[1] == "char")
                    pictStyle.positionHorRel = MsoPositionRelative.msPosRelByCharacter;
                else if (nameValuePair[1] == "right-margin-area")
                {
                    pictStyle.positionHorRel = MsoPositionRelative.msPosRelByMargin;
                    pictStyle.bRightMarginArea = 1;
                }
            }
            else if (nameValuePair[0].Equals("mso-position-vertical"))
            {
                // Vertical alignment keywords are stored in positionVerRel, while the vertical
                // relative-to value goes into positionVer in the next branch.
                if (nameValuePair[1] == "absolute")
                    pictStyle.positionVerRel = MsoPositionVertical.msoPosVAbsolutePosition;
                else if (nameValuePair[1] == "top")
                    pictStyle.positionVerRel = MsoPositionVertical.msoPosVTop;
                else if (nameValuePair[1] == "center")
                    pictStyle.positionVerRel = MsoPositionVertical.msoPosVCenterRelTo;
                else if (nameValuePair[1] == "bottom")
                    pictStyle.positionVerRel = MsoPositionVertical.msoPosVBotom;
                else if (nameValuePair[1] == "inside")
                    pictStyle.positionVerRel = MsoPositionVertical.msoPosVInside;
                else if (nameValuePair[1] == "outside")
                    pictStyle.positionVerRel = MsoPositionVertical.msoPosVOutside;
            }
            else if (nameValuePair[0].Equals("mso-position-vertical-relative"))
            {
                if (nameValuePair[1] == "margin")
                    pictStyle.positionVer = MsoPositionRelative.msPosRelByMargin;
                else if (nameValuePair[1] == "page")
                    pictStyle.positionVer = MsoPositionRelative.msPosRelByPage;
                else if (nameValuePair[1] == "top-margin-area")
                {
                    // 'top-margin-area' is treated as page-relative with bTopMarginArea set,
                    // whereas the horizontal 'right-margin-area' becomes margin-relative.
                    pictStyle.positionVer = MsoPositionRelative.msPosRelByPage;
                    pictStyle.bTopMarginArea = 1;
                }
                else if (nameValuePair[1] == "text")
                    pictStyle.positionVer = MsoPositionRelative.msPosRelByColumn;
                else if (nameValuePair[1] == "line")
                    pictStyle.positionVer = MsoPositionRelative.msPosRelByLine;
            }
            else if (nameValuePair[0].Equals("mso-next-textbox"))
            {
                // Drops the value's first character and keeps the rest as the linked textbox name.
                pictStyle.nextTextbox = nameValuePair[1].Remove(0, 1);
            }
            else if (nameValuePair[0].Equals("mso-fit-shape-to-text"))
            {
                // Only t, true or 1 set the flag; any other value leaves it unchanged rather than
                // clearing it.
                if (nameValuePair[1] == "t" || nameValuePair[1] == "true" || nameValuePair[1] == "1")
                    pictStyle.fitShapeToText = true;
            }
            else if (nameValuePair[0].Equals("rotation") || nameValuePair[0].Equals("mso-rotate"))
            {
                pictStyle.rotation = pr(docxInfo, nameValuePair[1]);
            }
            else if (nameValuePair[0].Equals("flip"))
            {
                // Only the exact values x, y, 'x y' and 'y x' are recognised, and the flip flags
                // are only ever set here, never cleared.
                if (nameValuePair[1] == "x")
                {
                    pictStyle.flipX = true;
                }
                else if (nameValuePair[1] == "y")
                {
                    pictStyle.flipY = true;
                }
                else if (nameValuePair[1] == "x y" || nameValuePair[1] == "y x")
                {
                    pictStyle.flipX = true;
                    pictStyle.flipY = true;
                }
            }
            else if (nameValuePair[0].Equals("z-index"))
            {
                // The bookkeeping below tests pictStyle.position as parsed so far, so a position
                // entry that comes after z-index in the string is not seen by it.
                pictStyle.zIndex = oy(nameValuePair[1]);

                DocxFlags docxFlags = docxInfo.flags;

                // Bookkeeping runs only while loading, when shapes are not being drawn, the shape
                // is not static, and no paragraph is being recalculated for wrapping.
                if (docxFlags.isLoad != 0
                    && docxPrgShapes != null && !docxPrgShapes.drawShapes && pictStyle.position != MsoPosition.msPositionStatic
                    && docxFlags.recalculatePargraphWithWrapping == 0)
                {
                    // Counting pass: only shapesCount grows. Filling pass: the slot at curIndex is
                    // replaced and curIndex advances while it stays below the counted total, so
                    // both passes must meet the same shapes in the same order.
                    if (docxPrgShapes.getPrgShapes == false)
                        docxPrgShapes.shapesCount++;
                    else
                    {
                        uint prgShapeIndex = docxPrgShapes.curIndex;
                        if (prgShapeIndex < docxPrgShapes.shapesCount)
                        {
                            int ii = (int)prgShapeIndex;
                            docxPrgShapes.curIndex = prgShapeIndex + 1;

                            docxPrgShapes.docxShapes[ii] = new DocxShape();
                            docxPrgShapes.docxShapes[ii].zIndex = pictStyle.zIndex;
                            docxPrgShapes.docxShapes[ii].elementChildIndex = docxInfo.docxPrgLinePr.currParagraphChildIndex;

                            // The stored element is the Run two levels up when there is one,
                            // otherwise the style element's direct parent.
                            if (element.Parent.Parent is Run)
                                docxPrgShapes.docxShapes[ii].element = element.Parent.Parent;
                            else
                                docxPrgShapes.docxShapes[ii].element = element.Parent;
                        }
                    }
                }
            }
            else if (nameValuePair[0].Equals("top"))
            {
                pictStyle.top = pr(docxInfo, nameValuePair[1]);
            }
            else if (nameValuePair[0].Equals("left"))
            {
                pictStyle.left = pr(docxInfo, nameValuePair[1]);
            }
            else if (nameValuePair[0].Equals("margin-top"))
            {
                pictStyle.marginTop = pr(docxInfo, nameValuePair[1]);
            }
            else if (nameValuePair[0].Equals("margin-left"))
            {
                pictStyle.marginLeft = pr(docxInfo, nameValuePair[1]);
            }
            else if (nameValuePair[0].Equals("mso-wrap-distance-left"))
            {
                pictStyle.wrapDistanceLeft = pr(docxInfo, nameValuePair[1]);
            }
            else if (nameValuePair[0].Equals("mso-wrap-distance-right"))
            {
                pictStyle.wrapDistanceRight = pr(docxInfo, nameValuePair[1]);
            }
            else if (nameValuePair[0].Equals("mso-wrap-distance-top"))
            {
                pictStyle.wrapDistanceTop = pr(docxInfo, nameValuePair[1]);
            }
            else if (nameValuePair[0].Equals("mso-wrap-distance-bottom"))
            {
                pictStyle.wrapDistanceBottom = pr(docxInfo, nameValuePair[1]);
            }
            else if (nameValuePair[0].Equals("mso-wrap-style"))
            {
                if (nameValuePair[1].Equals("none"))
                    pictStyle.wrapTextInTextBox = 1;
                else
                    pictStyle.wrapTextInTextBox = 0;
            }
            else if (nameValuePair[0].Equals("mso-left-percent"))
            {
                // The value from pr is divided by 1000 to give the fraction stored in leftPercent;
                // topPercent below is handled the same way.
                pictStyle.leftPercent = pr(docxInfo, nameValuePair[1]) / 1000;
                pictStyle.bLeftPercent = 1;
            }
            else if (nameValuePair[0].Equals("mso-top-percent"))
            {
                pictStyle.topPercent = pr(docxInfo, nameValuePair[1]) / 1000;
                pictStyle.bTopPercent = 1;
            }
            else if (nameValuePair[0].Equals("v-text-anchor"))
            {
                pictStyle.textBoxAnchor = nameValuePair[1];
            }
            else if (nameValuePair[0].Equals("mso-width-relative"))
            {
                if (nameValuePair[1].Equals("page"))
                    pictStyle.widthRelative = Mso_Size_Relative.msoPageFrameWidth;
                else if (nameValuePair[1].Equals("margin"))
                    pictStyle.widthRelative = Mso_Size_Relative.msoMarginFrameWidth;
            }
            else if (nameValuePair[0].Equals("mso-height-relative"))
            {
                if (nameValuePair[1].Equals("page"))
                    pictStyle.heightRelative = Mso_Size_Relative.msoPageFrameWidth;
                else if (nameValuePair[1].Equals("margin"))
                    pictStyle.heightRelative = Mso_Size_Relative.msoMarginFrameWidth;
            }
            else
            {
                // Size percentages are ignored in table and header bodies, inside tables, and when
                // wrapTextInTextBox is set, which depends on mso-wrap-style having appeared
                // earlier in the string.
                if (nameValuePair[0].Equals("mso-width-percent"))
                {
                    DocxBodyType bodyType = docxInfo.bodyType;
                    if (bodyType != DocxBodyType.docTable && bodyType != DocxBodyType.docHeader
                        && docxInfo.flags.isTable == 0 && pictStyle.wrapTextInTextBox == 0)
                    {
                        pictStyle.percentWidth = Convert.ToDouble(nameValuePair[1]) / 1000;
                    }
                }
                else if (nameValuePair[0].Equals("mso-height-percent"))
                {
                    DocxBodyType bodyType = docxInfo.bodyType;
                    if (bodyType != DocxBodyType.docTable && bodyType != DocxBodyType.docHeader
                        && docxInfo.flags.isTable == 0 && pictStyle.wrapTextInTextBox == 0)
                    {
                        pictStyle.percentHeight = Convert.ToDouble(nameValuePair[1]) / 1000;
                    }
                }
                else if (nameValuePair[0].Equals("layout-flow"))
                {
                    // layout-flow switches to vertical only from horizontal flow, so an earlier
                    // bottom-to-top setting is kept, while mso-layout-flow-alt bottom-to-top
                    // overrides whatever was set.
                    if ((pictStyle.textFlow == TextFlow.HorizTextFlow) && (nameValuePair[1].Equals("vertical") ||
                        nameValuePair[1].Equals("vertical-ideographic")))
                    {
                        pictStyle.textFlow = TextFlow.VertTextFlow;
                    }
                }
                else if (nameValuePair[0].Equals("mso-layout-flow-alt") && nameValuePair[1].Equals("bottom-to-top"))
                {
                    pictStyle.textFlow = TextFlow.TopDownTextFlow;
                }
            }
        }

        double percentHeight = pictStyle.percentHeight;

        // Example: percentHeight 0.4 with page-relative height and a section page height of 1000
        // gives height 400; with no relative mode the percentage is dropped and the explicit
        // height stays.
        if (percentHeight > 0)
        {
            switch (pictStyle.heightRelative)
            {
                case Mso_Size_Relative.msoPageFrameWidth:
                    pictStyle.height = docxInfo.curSectPr.pageHeight * percentHeight;
                    break;
                case Mso_Size_Relative.msoMarginFrameWidth:
                    // Margin-relative sizes use the logical page size from controls instead of the
                    // section's full page size.
                    pictStyle.height = docxInfo.controls.pageLogicalHeight * percentHeight;
                    break;
                default:
                    pictStyle.percentHeight = 0;
                    break;
            }
        }

        double percentWidth = pictStyle.percentWidth;

        if (percentWidth > 0)
        {
            switch (pictStyle.widthRelative)
            {
                case Mso_Size_Relative.msoPageFrameWidth:
                    pictStyle.width = docxInfo.curSectPr.pageWidth * percentWidth;
                    break;
                case Mso_Size_Relative.msoMarginFrameWidth:
                    pictStyle.width = docxInfo.controls.pageLogicalWidth * percentWidth;
                    break;
                default:
                    pictStyle.percentWidth = 0;
                    break;
            }
        }

        // A positioned shape whose zIndex is still 0 after parsing, such as one with no z-index
        // entry, is registered here unless fGroup is 1, following the same counting and filling
        // rules as above.
        if (pictStyle.zIndex == 0 && fGroup != 1 && pictStyle.position != MsoPosition.msPositionStatic)
        {
            DocxFlags docxFlags = docxInfo.flags;

            if (docxFlags.isLoad != 0 && docxPrgShapes != null && !docxPrgShapes.drawShapes
                && docxFlags.recalculatePargraphWithWrapping == 0)
            {
                if (docxPrgShapes.getPrgShapes == false)
                    docxPrgShapes.shapesCount++;
                else
                {
                    uint prgShapeIndex = docxPrgShapes.curIndex;
                    if (prgShapeIndex < docxPrgShapes.shapesCount)
                    {
                        int ii = (int)prgShapeIndex;
                        docxPrgShapes.curIndex = prgShapeIndex + 1;

                        docxPrgShapes.docxShapes[ii] = new DocxShape();
                        docxPrgShapes.docxShapes[ii].zIndex = pictStyle.zIndex;
                        docxPrgShapes.docxShapes[ii].elementChildIndex = docxInfo.docxPrgLinePr.currParagraphChildIndex;

                        if (element.Parent.Parent is Run)
                            docxPrgShapes.docxShapes[ii].element = element.Parent.Parent;
                        else
                            docxPrgShapes.docxShapes[ii].element = element.Parent;
                    }
                }
            }
        }
        return 1;
    }
    /// <summary>
    /// Parses a text-path style string of name:value pairs into textPathStyle, keeping raw strings
    /// for font and text alignment and converting sizes with pr, truncated to int. Unknown names
    /// are ignored. Always returns 1.
    /// </summary>
    internal static int vj(DocxInfo docxInfo, string styleValue, DocxTextPathStyle textPathStyle)
    {
        string[] nameValuePair;
        string[] valuePair = pq(styleValue, ";");

        for (int i = 0; i < valuePair.Length; i++)
        {
            nameValuePair = pq(valuePair[i], ":");

            nameValuePair[0] = nameValuePair[0].ToLower();

            if (nameValuePair[0].Equals("font"))
            {
                textPathStyle.font = nameValuePair[1];
            }
            else if (nameValuePair[0].Equals("font-family"))
            {
                // Splits the family on double-quote characters and keeps only the first piece.
                string[] fontFamily = pq(nameValuePair[1], "\"");

                textPathStyle.fontFamily = fontFamily[0];
            }
            else if (nameValuePair[0].Equals("font-size"))
            {
                textPathStyle.fontSize = (int)pr(docxInfo, nameValuePair[1]);
            }
            else if (nameValuePair[0].Equals("font-style"))
            {
                // Any value other than normal, oblique included, counts as italic.
                if (nameValuePair[1].Equals("normal"))
                    textPathStyle.italic = 0;
                else
                    textPathStyle.italic = 1;
            }
            else if (nameValuePair[0].Equals("font-variant"))
            {
                if (nameValuePair[1].Equals("small-caps"))
                    textPathStyle.smallCaps = 1;
                else
                    textPathStyle.smallCaps = 0;
            }
            else if (nameValuePair[0].Equals("font-weight"))
            {
                // Keyword weights map to 400, 700, 800 and 100; any other value goes through pr
                // and is truncated to int.
                if (nameValuePair[1].Equals("normal"))
                    textPathStyle.fontWeight = 400;
                else if (nameValuePair[1].Equals("bold"))
                    textPathStyle.fontWeight = 700;
                else if (nameValuePair[1].Equals("bolder"))
                    textPathStyle.fontWeight = 800;
                else if (nameValuePair[1].Equals("lighter"))
                    textPathStyle.fontWeight = 100;
                else
                    textPathStyle.fontWeight = (int)pr(docxInfo, nameValuePair[1]);
            }
            else if (nameValuePair[0].Equals("text-decoration"))
            {
                // Only underline sets the flag, and it is never cleared here.
                if (nameValuePair[1].Equals("underline"))
                    textPathStyle.underLine = 1;
            }
            else if (nameValuePair[0].Equals("v-text-align"))
            {
                textPathStyle.vTextAlign = nameValuePair[1];
            }
            else if (nameValuePair[0].Equals("v-text-spacing"))
            {
                textPathStyle.vTextSpacing = (int)pr(docxInfo, nameValuePair[1]);
            }
        }
        return 1;
    }
    /// <summary>
    /// Returns 1 for t, true, True or 1 and 0 for anything else, such as f or TRUE. Calling Equals
    /// on a null value throws, so callers check for null first.
    /// </summary>
    internal static int vk(string value)
    {
        if (value.Equals("t") || value.Equals("true") || value.Equals("True") || value.Equals("1"))
            return 1;
        else
            return 0;
    }
    /// <summary>
    /// Copies the attributes of a VML textpath element into textPath, leaving each field untouched
    /// when its attribute is absent. The element must be a VML TextPath or the cast throws. Boolean
    /// attributes go through vk and the style string through vj. Always returns 1.
    /// </summary>
    internal static int vl(DocxInfo docxInfo, OpenXmlElement element, DocxTextPath textPath)
    {
        DocumentFormat.OpenXml.Vml.TextPath textPathObject = (DocumentFormat.OpenXml.Vml.TextPath)element;

        if (textPathObject.FitPath != null)
            textPath.fitPath = vk((string)textPathObject.FitPath);
        if (textPathObject.FitShape != null)
            textPath.fitShape = vk((string)textPathObject.FitShape);

        if (textPathObject.Id != null)
            textPath.id = (string)textPathObject.Id;

        if (textPathObject.On != null)
            textPath.on = vk((string)textPathObject.On);

        if (textPathObject.String != null)
            textPath.textPathString = (string)textPathObject.String;

        if (textPathObject.Style != null)
            vj(docxInfo, (string)textPathObject.Style, textPath.textPathStyle);

        return 1;
    }
    /// <summary>
    /// Maps a child shape's left and top from a VML group's coordinate space into the group's box:
    /// the offset from the coordinate origin is scaled by group size over coordinate size and added
    /// to the group's left or top. Example: CoordX 0, CoordWidth 1000, width 200, left 500 and
    /// group left 50 give xPos 150. When bCoordOrigin is 1 but bCoordSize is not, neither output is
    /// written.
    /// </summary>
    internal static void vo(double* xPos, double* yPos, double left, double top, VmlGroupPrp groupPrp)
    {
        int bCoordOrigin = groupPrp.bCoordOrigin;

        if (bCoordOrigin == 1 && groupPrp.bCoordSize == 1)
        {
            *yPos = (top - groupPrp.CoordY) / groupPrp.CoordHeight * groupPrp.height + groupPrp.top;
            *xPos = (left - groupPrp.CoordX) / groupPrp.CoordWidth * groupPrp.width + groupPrp.left;
        }
        else if (bCoordOrigin == 0)
        {
            // Without a coordinate origin the values are offsets from 0. A zero value, or a
            // missing coordinate size, puts that coordinate exactly at the group's left or top
            // edge.
            if ((top != 0 || left != 0) && groupPrp.bCoordSize == 1)
            {
                if (top != 0)
                    *yPos = top / groupPrp.CoordHeight * groupPrp.height + groupPrp.top;
                else
                    *yPos = groupPrp.top;

                if (left != 0)
                    *xPos = left / groupPrp.CoordWidth * groupPrp.width + groupPrp.left;
                else
                    *xPos = groupPrp.left;
            }
            else
            {
                *yPos = groupPrp.top;
                *xPos = groupPrp.left;
            }
        }
    }
    /// <summary>
    /// Marks shapeProp as image-filled and keeps the fill's relationship id when the fill carries
    /// one; a null element or a fill without an id leaves shapeProp unchanged. Always returns 1.
    /// </summary>
    internal static int vs(DocumentFormat.OpenXml.Vml.Fill fillElement, DocxShapeProp shapeProp)
    {
        if (fillElement != null && fillElement.RelationshipId != null)
        {
            shapeProp.imageFill = true;
            shapeProp.imageFillID = (string)fillElement.RelationshipId;
        }
        return 1;
    }
    /// <summary>
    /// Reads a VML arc's start and end angles, defaulting to 0 and 90, and parses its style through
    /// vh. It then draws the arc with uc, either when shapes are being drawn or when a static arc
    /// is being rendered, as long as the current run is not hidden. A static arc also copies its
    /// style size into docxDrawing. A failing uc result is returned at once; otherwise the result
    /// comes from qd.
    /// </summary>
    internal static int vt(DocxInfo docxInfo, OpenXmlElement element,
        DocxPrgShapes docxPrgShapes, DocxDrawing docxDrawing, int drawBehindText)
    {
        DocxPictureStyle docxPictureStyle = new DocxPictureStyle();
        int nRes;
        int intervalStart;
        int intervalEnd;

        intervalStart = 0;
        intervalEnd = 90;

        DocumentFormat.OpenXml.Vml.Arc arcElement = (DocumentFormat.OpenXml.Vml.Arc)element;

        if (arcElement.StartAngle != null)
            intervalStart = (int)arcElement.StartAngle.Value;

        if (arcElement.EndAngle != null)
            intervalEnd = (int)arcElement.EndAngle.Value;

        if (arcElement.Style != null)
            vh(docxInfo, docxPrgShapes, arcElement.Style.Value, element, docxPictureStyle, 0);

        if (docxPictureStyle.position == MsoPosition.msPositionStatic)
        {
            docxDrawing.width = docxPictureStyle.width;
            docxDrawing.height = docxPictureStyle.height;
            docxDrawing.position = MsoPosition.msPositionStatic;
        }

        // zIndex is copied to the drawing before drawBehindText can replace it, so the drawing
        // keeps the parsed value while the draw test below sees 1.
        docxDrawing.zIndex = docxPictureStyle.zIndex;

        if (drawBehindText == 1)
            docxPictureStyle.zIndex = 1;

        // A negative z-index keeps the arc out of this draw call unless it is static and rendering
        // is on.
        if ((docxPictureStyle.zIndex >= 0 && docxPrgShapes != null && docxPrgShapes.drawShapes)
            || (docxPictureStyle.position == MsoPosition.msPositionStatic && docxInfo.flags.isRender != 0))
        {
            if (docxPrgShapes != null && !docxInfo.docxRunPr.vanish)
            {
                nRes = uc(docxInfo, docxPictureStyle.left, docxPictureStyle.top,
                    docxPictureStyle.width, docxPictureStyle.height, intervalStart, intervalEnd);
                if (nRes != 1)
                    return nRes;

                // sa runs only for static arcs during rendering, after uc succeeds, using the
                // width copied from the style above.
                if (docxPictureStyle.position == MsoPosition.msPositionStatic && docxInfo.flags.isRender != 0)
                    sa(docxInfo, docxDrawing.width);
            }
        }

        // qd is reached whether or not the arc was drawn, and its result becomes the return value.
        nRes = qd(docxInfo.pDispatchExtra);

        return nRes;
    }
}
