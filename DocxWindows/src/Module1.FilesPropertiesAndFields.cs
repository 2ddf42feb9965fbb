/*
 * Reads WordprocessingML section, paragraph, run, table, row and font-table properties from Open
 * XML SDK elements into the Docx* records, converting twips and unit strings to pixels at
 * docxInfo.pageDPI. The readers walk an element and its following siblings and mostly overwrite
 * only what each child sets, so style and direct formatting layer by calling them in turn; -100,
 * the abort value of qv, is passed back up. Field codes run through EvaluateField,
 * ReadFieldParameter and abl, with braced known fields recursing into EvaluateField and formulas
 * parsed by EvaluateFormulaTerm. DrawBorderLine renders border records, and the L_Redirected
 * wrappers forward file I/O.
 */
using System;

/// <summary>
/// The module's own functions that no folder holds, the two of the 32-bit build's conversions that
/// this build lacks, and the 32-bit build's field parameter reader.
/// </summary>
internal partial class Module1
{
    /// <summary>
    /// Each of these three wrappers hands its arguments unchanged to the LtKrnExports function of
    /// the same name and returns that result as is.
    /// </summary>
    internal static unsafe uint L_RedirectedRead(L_HFILE__* fd, byte* pBuffer, uint nSize)
    {
        return Leadtools.Internal.LtKrnExports.L_RedirectedRead(fd, pBuffer, nSize);
    }

    internal static unsafe uint L_RedirectedWrite(L_HFILE__* fd, byte* pBuffer, uint nSize)
    {
        return Leadtools.Internal.LtKrnExports.L_RedirectedWrite(fd, pBuffer, nSize);
    }

    internal static unsafe long L_RedirectedSeek(L_HFILE__* fd, long pos, int origin)
    {
        return Leadtools.Internal.LtKrnExports.L_RedirectedSeek(fd, pos, origin);
    }

    /// <summary>
    /// The abort check: 1 to go on, -100 when the host has asked the job to stop.
    /// </summary>
    internal static unsafe int qv(_DISPATCHEXTRA* pDispatchExtra)
    {
        // A null pDispatchExtra counts as not aborted, so callers without a dispatch record always
        // get 1.
        return pDispatchExtra != null && pDispatchExtra->abort != 0 ? -100 : 1;
    }

    /// <summary>
    /// Reads a section's properties into docxSectPr: page size and orientation, margins with the
    /// header, footer and gutter distances (all in pixels at the page DPI), page numbering, the
    /// section type and title page flag, the header and footer references, the columns and the
    /// page borders. Returns 1.
    /// </summary>
    internal static unsafe int ReadPageProperties(DocxWindows.DocxInfo docxInfo, DocumentFormat.OpenXml.Wordprocessing.SectionProperties sectionProperties, DocxWindows.DocxSectPr docxSectPr, _PAGEINFO* pageInfo)
    {
        double dpi = docxInfo.pageDPI;
        // The cols child is only remembered during the loop; its reader runs once after every
        // other child, and is called with null when the section has none. With several cols
        // children the last one wins.
        DocumentFormat.OpenXml.OpenXmlElement columns = null;
        foreach (DocumentFormat.OpenXml.OpenXmlElement element in sectionProperties.ChildElements)
        {
            if (element is DocumentFormat.OpenXml.Wordprocessing.PageSize size)
            {
                // An absent w:w or w:h falls back to the twip value given here before conversion,
                // so a pgSz with no attributes still yields a page size.
                docxSectPr.pageWidth = TwipsToPixels(dpi, (int)(size.Width?.Value ?? 12240));
                docxSectPr.pageHeight = TwipsToPixels(dpi, (int)(size.Height?.Value ?? 15840));
                docxSectPr.pageOrient = size.Orient?.Value ?? DocumentFormat.OpenXml.Wordprocessing.PageOrientationValues.Portrait;
            }
            else if (element is DocumentFormat.OpenXml.Wordprocessing.PageMargin margin)
            {
                docxSectPr.marginTop = TwipsToPixels(dpi, (int)(margin.Top?.Value ?? 1440));
                // The sign is taken from the raw twips before conversion, with an absent top
                // counting as 0 and so not negative; marginTop then keeps only the magnitude, so
                // -1440 sets the flag and still leaves a positive marginTop.
                docxSectPr.bNegativeTopMargin = (margin.Top?.Value ?? 0) < 0 ? 1 : 0;
                docxSectPr.marginTop = System.Math.Abs(docxSectPr.marginTop);
                // A negative bottom margin keeps only its magnitude; unlike the top, its sign is
                // not recorded anywhere.
                docxSectPr.marginBottom = System.Math.Abs(TwipsToPixels(dpi, (int)(margin.Bottom?.Value ?? 1440)));
                docxSectPr.marginLeft = TwipsToPixels(dpi, (int)(margin.Left?.Value ?? 1440));
                docxSectPr.marginRight = TwipsToPixels(dpi, (int)(margin.Right?.Value ?? 1440));
                docxSectPr.marginHeader = TwipsToPixels(dpi, (int)(margin.Header?.Value ?? 720));
                docxSectPr.marginFooter = TwipsToPixels(dpi, (int)(margin.Footer?.Value ?? 720));
                docxSectPr.marginGutter = TwipsToPixels(dpi, (int)(margin.Gutter?.Value ?? 0));
            }
            else if (element is DocumentFormat.OpenXml.Wordprocessing.PageNumberType numbering)
            {
                // bNumberStart marks that w:start was given, so a start of 0 can be told apart
                // from no start at all.
                if (numbering.Start != null)
                {
                    docxSectPr.numberStart = numbering.Start.Value;
                    docxSectPr.bNumberStart = 1;
                }
                if (numbering.Format != null)
                {
                    docxSectPr.numberFormat = numbering.Format.Value;
                }
            }
            else if (element is DocumentFormat.OpenXml.Wordprocessing.SectionType type && type.Val != null)
            {
                docxSectPr.sectionType = type.Val.Value;
            }
            else if (element is DocumentFormat.OpenXml.Wordprocessing.TitlePage titlePage)
            {
                // A titlePg or rtlGutter element with no w:val means on; only an explicit false
                // value turns it off.
                docxSectPr.titlePage = titlePage.Val == null || titlePage.Val.Value;
            }
            else if (element is DocumentFormat.OpenXml.Wordprocessing.GutterOnRight gutter)
            {
                docxSectPr.gutterOnRight = gutter.Val == null || gutter.Val.Value;
            }
            else if (element is DocumentFormat.OpenXml.Wordprocessing.HeaderFooterReferenceType reference)
            {
                // headerReference and footerReference share this base type; the concrete type
                // decides which set of references and which have flag is touched.
                bool header = element is DocumentFormat.OpenXml.Wordprocessing.HeaderReference;
                DocxWindows.DocxHeaderFooter references = header ? docxSectPr.headerRef : docxSectPr.footerRef;
                DocumentFormat.OpenXml.Wordprocessing.HeaderFooterValues kind = reference.Type?.Value ?? DocumentFormat.OpenXml.Wordprocessing.HeaderFooterValues.Default;
                // Any type other than first or even, including an absent one, selects the default
                // slot.
                DocxWindows.DocxHeaderFooterRef target = kind == DocumentFormat.OpenXml.Wordprocessing.HeaderFooterValues.First ? references.first : kind == DocumentFormat.OpenXml.Wordprocessing.HeaderFooterValues.Even ? references.even : references.@default;
                target.id = reference.Id?.Value;
                // haveHeaderFooter is set for either kind, alongside the kind-specific flag below.
                docxSectPr.haveHeaderFooter = true;
                if (header)
                {
                    docxSectPr.haveHeader = true;
                }
                else
                {
                    docxSectPr.haveFooter = true;
                }
            }
            else if (element is DocumentFormat.OpenXml.Wordprocessing.Columns)
            {
                columns = element;
            }
            else if (element is DocumentFormat.OpenXml.Wordprocessing.PageBorders)
            {
                // havePageBorders is set after the borders are read, whatever
                // ReadSectionPageBorderProperties returned.
                ReadSectionPageBorderProperties(docxInfo, element, docxSectPr.pageBorders);
                docxSectPr.havePageBorders = 1;
            }
        }
        ReadSectionColumnProperties(docxInfo, columns, docxSectPr);
        // Always 1: the results of the border and column readers are not checked.
        return 1;
    }

    /// <summary>
    /// An on/off element without a val attribute means on; only an explicit false turns the
    /// property off.
    /// </summary>
    static bool IsOn(DocumentFormat.OpenXml.OnOffValue value)
    {
        return value == null || value.Value;
    }

    /// <summary>
    /// Reads the paragraph properties from element and its following siblings, or from the
    /// children of a pPr element, into docxPrgPr: style, alignment, spacing, indentation, tabs,
    /// borders, shading, numbering, the frame and the on/off flags. Returns -100 when a reader does,
    /// otherwise 1.
    /// </summary>
    internal static int aby(DocxWindows.DocxInfo docxInfo, DocumentFormat.OpenXml.OpenXmlElement element, DocxWindows.DocxPrgPr docxPrgPr, object docxPrgShapes, int bStyleProps, int bDefault)
    {
        // Passing pPr itself starts at its first child; any other element starts the walk at
        // itself, so a caller can hand in a first child directly. An empty pPr reads nothing and
        // returns 1.
        if (element != null && element.LocalName == "pPr")
        {
            element = element.FirstChild;
        }
        for (; element != null; element = element.NextSibling())
        {
            // result starts at 1 for each child, so children without a reader, or read inline
            // here, never stop the walk.
            int result = 1;
            switch (element)
            {
                case DocumentFormat.OpenXml.Wordprocessing.ParagraphStyleId style:
                    docxPrgPr.pStyle = style.Val?.Value;
                    break;
                // The when guards let a child without w:val fall through the switch, leaving the
                // previous value in place.
                case DocumentFormat.OpenXml.Wordprocessing.Justification justification when justification.Val != null:
                    docxPrgPr.justification = justification.Val.Value;
                    break;
                case DocumentFormat.OpenXml.Wordprocessing.SpacingBetweenLines spacing:
                    if (spacing.Before != null)
                    {
                        // Before and after are twips parsed as integers and divided by 10 with
                        // integer division, so 240 becomes 24 and 15 becomes 1; int.Parse throws
                        // on text that is not an integer.
                        docxPrgPr.spacing.before = int.Parse(spacing.Before.Value, System.Globalization.CultureInfo.InvariantCulture) / 10;
                    }
                    if (spacing.After != null)
                    {
                        docxPrgPr.spacing.after = int.Parse(spacing.After.Value, System.Globalization.CultureInfo.InvariantCulture) / 10;
                        // hasSpacingAfter records that after was given explicitly; before has no
                        // such flag.
                        docxPrgPr.hasSpacingAfter = true;
                    }
                    if (spacing.BeforeLines != null)
                    {
                        docxPrgPr.spacing.beforeLines = spacing.BeforeLines.Value;
                    }
                    if (spacing.AfterLines != null)
                    {
                        docxPrgPr.spacing.afterLines = spacing.AfterLines.Value;
                    }
                    if (spacing.Line != null)
                    {
                        // line is kept unscaled and lineRule is read only together with it: a
                        // lineRule without line is ignored, and a line without lineRule gets Auto.
                        docxPrgPr.spacing.line = int.Parse(spacing.Line.Value, System.Globalization.CultureInfo.InvariantCulture);
                        docxPrgPr.spacing.lineRule = spacing.LineRule?.Value ?? DocumentFormat.OpenXml.Wordprocessing.LineSpacingRuleValues.Auto;
                    }
                    if (spacing.BeforeAutoSpacing != null)
                    {
                        // The auto-spacing flags change only when their attribute is present, so a
                        // value from a style survives direct formatting that omits it.
                        docxPrgPr.hasAutoSpacingBefore = spacing.BeforeAutoSpacing.Value ? 1 : 0;
                    }
                    if (spacing.AfterAutoSpacing != null)
                    {
                        docxPrgPr.hasAutoSpacingAfter = spacing.AfterAutoSpacing.Value ? 1 : 0;
                    }
                    break;
                case DocumentFormat.OpenXml.Wordprocessing.Indentation _:
                    result = LoadIndentation(docxInfo, element, docxPrgPr);
                    break;
                case DocumentFormat.OpenXml.Wordprocessing.Tabs tabs:
                    // LoadTabs receives the first tab stop rather than the tabs element itself.
                    result = LoadTabs(docxInfo, tabs.FirstChild, docxPrgPr);
                    break;
                case DocumentFormat.OpenXml.Wordprocessing.ContextualSpacing _:
                    result = LoadContextualSpacing(docxInfo, element, docxPrgPr);
                    break;
                case DocumentFormat.OpenXml.Wordprocessing.PageBreakBefore _:
                    result = LoadPageBreakBefore(docxInfo, element, docxPrgPr);
                    break;
                case DocumentFormat.OpenXml.Wordprocessing.KeepLines _:
                    result = LoadKeepLines(docxInfo, element);
                    break;
                case DocumentFormat.OpenXml.Wordprocessing.ParagraphBorders _:
                    result = LoadParagraphBorders(docxInfo, element, docxPrgPr.prgBorders);
                    break;
                case DocumentFormat.OpenXml.Wordprocessing.Shading _:
                    result = LoadShading(docxInfo, element, docxPrgPr);
                    break;
                case DocumentFormat.OpenXml.Wordprocessing.WidowControl widow:
                    // windowControl holds the widowControl toggle, set through IsOn like the other
                    // flags.
                    docxPrgPr.windowControl = IsOn(widow.Val);
                    break;
                case DocumentFormat.OpenXml.Wordprocessing.TextAlignment alignment when alignment.Val != null:
                    docxPrgPr.textAlignment = alignment.Val.Value;
                    break;
                case DocumentFormat.OpenXml.Wordprocessing.BiDi bidi:
                    docxPrgPr.textDirection = IsOn(bidi.Val);
                    break;
                case DocumentFormat.OpenXml.Wordprocessing.NumberingProperties numbering:
                    // A missing ilvl or numId reads as 0; bParseNumbering marks that a numPr was
                    // seen in these properties.
                    docxPrgPr.nStyleILvl = numbering.NumberingLevelReference?.Val?.Value ?? 0;
                    docxPrgPr.nStyleNumID = numbering.NumberingId?.Val?.Value ?? 0;
                    docxPrgPr.bParseNumbering = 1;
                    break;
                case DocumentFormat.OpenXml.Wordprocessing.FrameProperties frame:
                    // A frame without a width is as wide as its text (bAutoWidth).
                    DocxWindows.DocxPrFrameProp frameProp = docxPrgPr.frameProp;
                    System.Globalization.CultureInfo invariant = System.Globalization.CultureInfo.InvariantCulture;
                    double dpi = docxInfo.pageDPI;
                    frameProp.isFrame = 1;
                    frameProp.bAutoWidth = frame.Width == null ? 1 : 0;
                    // Width, x and y are string attributes parsed as integers, while the height is
                    // a numeric attribute cast to int before conversion; absent values give 0.
                    frameProp.width = frame.Width != null ? TwipsToPixels(dpi, int.Parse(frame.Width.Value, invariant)) : 0;
                    frameProp.height = frame.Height != null ? TwipsToPixels(dpi, (int)frame.Height.Value) : 0;
                    frameProp.x = frame.X != null ? TwipsToPixels(dpi, int.Parse(frame.X.Value, invariant)) : 0;
                    frameProp.y = frame.Y != null ? TwipsToPixels(dpi, int.Parse(frame.Y.Value, invariant)) : 0;
                    // originalYPos keeps a copy of the converted y as read from the element.
                    frameProp.originalYPos = frameProp.y;
                    frameProp.heightType = frame.HeightType?.Value ?? DocumentFormat.OpenXml.Wordprocessing.HeightRuleValues.Auto;
                    frameProp.xAlign = frame.XAlign?.Value ?? default;
                    frameProp.yAlign = frame.YAlign?.Value ?? default;
                    // Without explicit anchors the frame is placed relative to the text
                    // horizontally and the margin vertically, and wraps Auto.
                    frameProp.horPosType = frame.HorizontalPosition?.Value ?? DocumentFormat.OpenXml.Wordprocessing.HorizontalAnchorValues.Text;
                    frameProp.verPosType = frame.VerticalPosition?.Value ?? DocumentFormat.OpenXml.Wordprocessing.VerticalAnchorValues.Margin;
                    frameProp.wrapType = frame.Wrap?.Value ?? DocumentFormat.OpenXml.Wordprocessing.TextWrappingValues.Auto;
                    DocumentFormat.OpenXml.Wordprocessing.DropCapLocationValues dropCap = frame.DropCap?.Value ?? DocumentFormat.OpenXml.Wordprocessing.DropCapLocationValues.None;
                    // Any drop cap location other than none sets bDropCap; only none or an absent
                    // attribute clears it.
                    frameProp.bDropCap = dropCap != DocumentFormat.OpenXml.Wordprocessing.DropCapLocationValues.None ? 1 : 0;
                    break;
                case DocumentFormat.OpenXml.Wordprocessing.ConditionalFormatStyle _:
                    // The record is created only when missing, so a cnfStyle already loaded into
                    // docxPrgPr is updated by the reader rather than replaced.
                    if (docxPrgPr.cnfStyle == null)
                    {
                        docxPrgPr.cnfStyle = new DocxWindows.DocxConditionalFormatStyle();
                    }
                    result = LoadConditionalFormatStyle(docxInfo, element, docxPrgPr.cnfStyle);
                    break;
            }
            // The first reader to return -100 ends the walk, leaving later siblings unread.
            if (result == -100)
            {
                return -100;
            }
        }
        return 1;
    }

    /// <summary>
    /// Reads the run properties from element and its following siblings, or from the children of
    /// an rPr element, into docxRunPr: fonts (theme fonts resolved), size, weight and slant,
    /// underline, colour, highlight, effects, position, spacing, scale, language and the run
    /// border. Returns 1.
    /// </summary>
    internal static int abu(DocxWindows.DocxInfo docxInfo, DocumentFormat.OpenXml.OpenXmlElement element, DocxWindows.DocxRunPr docxRunPr, int bStyleProps, object docxPrgShapes)
    {
        // Same entry rule as aby: an rPr starts at its first child, anything else at itself.
        if (element != null && element.LocalName == "rPr")
        {
            element = element.FirstChild;
        }
        for (; element != null; element = element.NextSibling())
        {
            switch (element)
            {
                case DocumentFormat.OpenXml.Wordprocessing.RunFonts fonts:
                    // A theme attribute takes precedence, and yg is given the theme together with
                    // the explicit name. Without a theme the explicit name is used, and without
                    // either the previous font is kept, so an rFonts with only w:ascii set changes
                    // only fontAscii.
                    docxRunPr.fontAscii = fonts.AsciiTheme != null ? yg(docxInfo, fonts.AsciiTheme.Value, fonts.Ascii?.Value) : fonts.Ascii?.Value ?? docxRunPr.fontAscii;
                    docxRunPr.fontHighAnsi = fonts.HighAnsiTheme != null ? yg(docxInfo, fonts.HighAnsiTheme.Value, fonts.HighAnsi?.Value) : fonts.HighAnsi?.Value ?? docxRunPr.fontHighAnsi;
                    docxRunPr.fontCs = fonts.ComplexScriptTheme != null ? yg(docxInfo, fonts.ComplexScriptTheme.Value, fonts.ComplexScript?.Value) : fonts.ComplexScript?.Value ?? docxRunPr.fontCs;
                    if (fonts.Hint != null)
                    {
                        docxRunPr.fontHint = fonts.Hint.Value;
                    }
                    break;
                case DocumentFormat.OpenXml.Wordprocessing.Bold bold:
                    docxRunPr.bold = IsOn(bold.Val);
                    break;
                case DocumentFormat.OpenXml.Wordprocessing.BoldComplexScript bold:
                    docxRunPr.boldCs = IsOn(bold.Val);
                    break;
                case DocumentFormat.OpenXml.Wordprocessing.Italic italic:
                    docxRunPr.italic = IsOn(italic.Val);
                    break;
                case DocumentFormat.OpenXml.Wordprocessing.ItalicComplexScript italic:
                    docxRunPr.italicCs = IsOn(italic.Val);
                    break;
                case DocumentFormat.OpenXml.Wordprocessing.FontSize size when size.Val != null:
                    // sz is kept as the raw attribute number, in half-points, and is not converted
                    // here; int.Parse throws on non-integer text.
                    docxRunPr.fontSize = int.Parse(size.Val.Value, System.Globalization.CultureInfo.InvariantCulture);
                    break;
                case DocumentFormat.OpenXml.Wordprocessing.FontSizeComplexScript size when size.Val != null:
                    docxRunPr.fontSizeCs = int.Parse(size.Val.Value, System.Globalization.CultureInfo.InvariantCulture);
                    break;
                case DocumentFormat.OpenXml.Wordprocessing.Underline underline:
                    // An underline element without w:val counts as a single underline.
                    docxRunPr.underline = underline.Val?.Value ?? DocumentFormat.OpenXml.Wordprocessing.UnderlineValues.Single;
                    break;
                case DocumentFormat.OpenXml.Wordprocessing.Color color when color.Val != null:
                    // autoClr records an auto colour on its own, since HexToColor is still called
                    // on the same text with the fallback shown.
                    docxRunPr.autoClr = color.Val.Value == "auto" ? 1 : 0;
                    docxRunPr.color = HexToColor(color.Val.Value, 0xFF000000u);
                    break;
                case DocumentFormat.OpenXml.Wordprocessing.Highlight highlight when highlight.Val != null:
                    docxRunPr.highlight = highlight.Val.Value;
                    break;
                case DocumentFormat.OpenXml.Wordprocessing.Caps caps:
                    docxRunPr.caps = IsOn(caps.Val);
                    break;
                case DocumentFormat.OpenXml.Wordprocessing.SmallCaps caps:
                    docxRunPr.smallCaps = IsOn(caps.Val);
                    break;
                case DocumentFormat.OpenXml.Wordprocessing.Strike strike:
                    docxRunPr.strike = IsOn(strike.Val);
                    break;
                case DocumentFormat.OpenXml.Wordprocessing.DoubleStrike strike:
                    docxRunPr.Doublestrike = IsOn(strike.Val);
                    break;
                case DocumentFormat.OpenXml.Wordprocessing.Vanish vanish:
                    docxRunPr.vanish = IsOn(vanish.Val);
                    break;
                case DocumentFormat.OpenXml.Wordprocessing.Outline outline:
                    docxRunPr.outline = IsOn(outline.Val);
                    break;
                case DocumentFormat.OpenXml.Wordprocessing.Emboss emboss:
                    docxRunPr.emboss = IsOn(emboss.Val);
                    break;
                case DocumentFormat.OpenXml.Wordprocessing.Imprint imprint:
                    docxRunPr.imprint = IsOn(imprint.Val);
                    break;
                case DocumentFormat.OpenXml.Wordprocessing.Shadow shadow:
                    docxRunPr.shadow = IsOn(shadow.Val);
                    break;
                case DocumentFormat.OpenXml.Wordprocessing.VerticalTextAlignment alignment when alignment.Val != null:
                    docxRunPr.VerticalPosition = alignment.Val.Value;
                    break;
                case DocumentFormat.OpenXml.Wordprocessing.Position position when position.Val != null:
                    // position is kept as its raw integer value, unconverted.
                    docxRunPr.position = int.Parse(position.Val.Value, System.Globalization.CultureInfo.InvariantCulture);
                    break;
                case DocumentFormat.OpenXml.Wordprocessing.Kern kern when kern.Val != null:
                    docxRunPr.kern = (int)kern.Val.Value;
                    break;
                case DocumentFormat.OpenXml.Wordprocessing.CharacterScale scale when scale.Val != null:
                    docxRunPr.characterScale = scale.Val.Value;
                    break;
                case DocumentFormat.OpenXml.Wordprocessing.Spacing spacing when spacing.Val != null:
                    docxRunPr.spacing = spacing.Val.Value;
                    break;
                case DocumentFormat.OpenXml.Wordprocessing.Languages languages:
                    // Both are assigned outright: an absent attribute sets null, replacing any
                    // earlier value, unlike the other properties here.
                    docxRunPr.lang = languages.Val?.Value;
                    docxRunPr.bidi = languages.Bidi?.Value;
                    break;
                case DocumentFormat.OpenXml.Wordprocessing.RightToLeftText rightToLeft:
                    docxRunPr.RightToLeft = IsOn(rightToLeft.Val);
                    break;
                case DocumentFormat.OpenXml.Wordprocessing.Border border:
                    LoadRunBorder(border, docxRunPr.boxText);
                    break;
                // Shading is taken only when w:fill is present; an auto fill is flagged separately
                // from the colour parsed for it.
                case DocumentFormat.OpenXml.Wordprocessing.Shading shading when shading.Fill != null:
                    docxRunPr.shade = true;
                    docxRunPr.bShadeAuto = shading.Fill.Value == "auto" ? 1 : 0;
                    docxRunPr.shadeColor = HexToColor(shading.Fill.Value, 0xFFFFFFFFu);
                    break;
            }
        }
        // Always 1: unlike aby, no reader here can stop the walk.
        return 1;
    }

    /// <summary>
    /// Applies the style with the given id (its based-on chain, then linkedStyle, then its own
    /// properties) to the paragraph and run records. 1 when there is no such style.
    /// </summary>
    internal static int aer(DocxWindows.DocxInfo docxInfo, string styleId, string linkedStyle, DocxWindows.DocxPrgPr docxPrgPr, DocxWindows.DocxRunPr docxRunPr)
    {
        // ael resolves the id; an unknown id leaves both records untouched and still reports
        // success.
        DocxWindows.DocxStyle docxStyle = ael(docxInfo, styleId);
        return docxStyle == null ? 1 : doLinkedStyleProperties(docxInfo, docxStyle, linkedStyle, docxPrgPr, docxRunPr);
    }

    /// <summary>
    /// Reads a font table entry: its name, alternative name, panose, pitch, character set and
    /// family, and each embedded face, unscrambled with its key (yh) and added as a font memory
    /// resource. Returns 1.
    /// </summary>
    internal static unsafe int yj(DocxWindows.DocxInfo docxInfo, DocumentFormat.OpenXml.Wordprocessing.Font font, DocxWindows.DocxFont docxFont)
    {
        docxFont.name = font.Name?.Value;
        docxFont.altName = font.AltName?.Val?.Value;
        if (font.Panose1Number?.Val?.Value != null)
        {
            string panose = font.Panose1Number.Val.Value;
            // Panose is hex text read two characters per byte, so 0A1B gives the bytes 0x0A and
            // 0x1B; an odd last character is ignored and non-hex text throws.
            docxFont.panose1 = new byte[panose.Length / 2];
            for (int i = 0; i < docxFont.panose1.Length; i++)
            {
                docxFont.panose1[i] = System.Convert.ToByte(panose.Substring(i * 2, 2), 16);
            }
        }
        if (font.Pitch?.Val != null)
        {
            docxFont.pitch = (byte)font.Pitch.Val.Value;
        }
        if (font.FontCharSet?.Val?.Value != null)
        {
            // The character set is hex text too, converted to a single byte.
            docxFont.charSet = System.Convert.ToByte(font.FontCharSet.Val.Value, 16);
        }
        if (font.FontFamily?.Val != null)
        {
            docxFont.fontFamily = (byte)font.FontFamily.Val.Value;
        }
        // Each of the four faces is loaded on its own; a face the entry does not give stays null.
        docxFont.hEmbedRegularFont = EmbedFont(docxInfo, font.EmbedRegularFont);
        docxFont.hEmbedBoldFont = EmbedFont(docxInfo, font.EmbedBoldFont);
        docxFont.hEmbedItalicFont = EmbedFont(docxInfo, font.EmbedItalicFont);
        docxFont.hEmbedBoldItalicFont = EmbedFont(docxInfo, font.EmbedBoldItalicFont);
        return 1;
    }

    /// <summary>
    /// An embedded face of a font table entry, unscrambled with its key (yh) and added as a font
    /// memory resource; null when the entry gives none.
    /// </summary>
    static unsafe void* EmbedFont(DocxWindows.DocxInfo docxInfo, DocumentFormat.OpenXml.Wordprocessing.FontRelationshipType reference)
    {
        if (reference?.Id?.Value == null)
        {
            return null;
        }
        // The relationship id is resolved against the font table part, and the whole font part is
        // copied into an array so yh can change the bytes before they are registered.
        var part = (DocumentFormat.OpenXml.Packaging.FontPart)docxInfo.docPart.FontTablePart.GetPartById(reference.Id.Value);
        byte[] data;
        using (var stream = part.GetStream())
        using (var copy = new System.IO.MemoryStream())
        {
            stream.CopyTo(copy);
            data = copy.ToArray();
        }
        // Unscrambling runs only when a key is given and the data holds at least 32 bytes;
        // otherwise the bytes are registered as read.
        if (reference.FontKey?.Value != null && data.Length >= 32)
        {
            yh(data, reference.FontKey.Value);
        }
        uint count;
        fixed (byte* bytes = data)
        {
            // fixed pins the array for the duration of the native call. AddFontMemResourceEx
            // registers the bytes as font resources and writes how many fonts it added into count;
            // its returned handle is what the DocxFont fields store.
            return AddFontMemResourceEx(bytes, (uint)data.Length, null, &count);
        }
    }

    /// <summary>
    /// 1 when the font can be drawn with (a font of its family is embedded or installed on the
    /// machine), 0 when it can't.
    /// </summary>
    internal static unsafe int yk(ltdrw.Engine* engine, DocxWindows.DocxFont font, double pageDPI)
    {
        // The Gdi32 check runs first; only when it fails are the installed families compared by
        // name, ignoring case. The installed font collection is disposed after the check.
        using (var installed = new System.Drawing.Text.InstalledFontCollection())
            return Win32.Gdi32.HasFont(font.name) || System.Linq.Enumerable.Any(installed.Families, f => string.Equals(f.Name, font.name, System.StringComparison.OrdinalIgnoreCase)) ? 1 : 0;
    }

    /// <summary>
    /// A number in roman numerals, upper or lower case: 4 is "iv", 1990 "mcmxc". Empty below 1.
    /// </summary>
    internal static string intToRoman(int number, bool isUpper)
    {
        // Greedy over values with their subtractive pairs, largest first: 49 takes xl for 40, then
        // ix for 9, giving xlix. Values of 4000 and more repeat m, and 0 or negative numbers leave
        // the loops at once.
        int[] values = { 1000, 900, 500, 400, 100, 90, 50, 40, 10, 9, 5, 4, 1 };
        string[] numerals = { "m", "cm", "d", "cd", "c", "xc", "l", "xl", "x", "ix", "v", "iv", "i" };
        var text = new System.Text.StringBuilder();
        for (int i = 0; i < values.Length; i++)
        {
            for (; number >= values[i]; number -= values[i])
            {
                text.Append(numerals[i]);
            }
        }
        return isUpper ? text.ToString().ToUpperInvariant() : text.ToString();
    }

    internal static unsafe int convertStringToUnicode(char* pszText, int length, string sText, int firstIndex)
    {
        char[] chars = sText.ToCharArray();
        int count;
        // At most length - 1 characters are copied, which leaves the last buffer slot free.
        // Characters before firstIndex are skipped, and no terminator is written.
        if (sText.Length < length - 1)
        {
            count = sText.Length;
        }
        else
        {
            count = length - 1;
        }
        // Skipped characters still count toward the limit, and copying starts at pszText[0]. For
        // example, length 10, text abcdef and firstIndex 2 give count 4, so cdef lands in
        // pszText[0..3]; a firstIndex past that count copies nothing.
        count = count - firstIndex;
        for (int index = 0; index < count; index++)
        {
            pszText[index] = chars[index + firstIndex];
        }

        return 1;
    }

    internal static double convertDocxSizeToPixels(DocxWindows.DocxInfo docxInfo, string value)
    {
        string unitF = "f";
        string unitFd = "fd";
        string unitPercent = "%";
        string unitEm = "em";
        string unitPx = "px";
        string unitPc = "pc";
        string unitPt = "pt";
        string unitIn = "in";
        string unitMm = "mm";
        string unitCm = "cm";
        // Null or empty input yields 0 rather than throwing.
        if ((value == (string)null) || (value == ""))
        {
            return 0.0;
        }
        else
        {
            // Only the first space-separated token is measured.
            if (value.Contains(" "))
            {
                char[] separator = " ".ToCharArray();
                // Text after the first space is dropped, so a value such as 12pt followed by other
                // words is measured as 12pt.
                value = value.Split(separator, global::System.StringSplitOptions.RemoveEmptyEntries)[0];
            }
            // Units are tested in this order because Contains matches substrings: "cm" and "mm"
            // come before the single-letter "f" test, and "fd" comes before "f".
            if (value.Contains(unitCm))
            {
                // Split on the unit's characters removes them from the number. For example,
                // "2.54cm" at 96 DPI gives 2.54 * 96 / 2.54 = 96 pixels.
                return Convert.ToDouble(value.Split(unitCm.ToCharArray(), global::System.StringSplitOptions.RemoveEmptyEntries)[0], docxInfo.culture) * (docxInfo.pageDPI / 2.54);
            }
            else if (value.Contains(unitMm))
            {
                // 25.4mm at 96 DPI gives 25.4 * 96 / 25.4 = 96 pixels.
                return Convert.ToDouble(value.Split(unitMm.ToCharArray(), global::System.StringSplitOptions.RemoveEmptyEntries)[0], docxInfo.culture) * (docxInfo.pageDPI / 25.4);
            }
            else if (value.Contains(unitIn))
            {
                double inches = Convert.ToDouble(value.Split(unitIn.ToCharArray(), global::System.StringSplitOptions.RemoveEmptyEntries)[0], docxInfo.culture);
                // 1.5in at 96 DPI gives 144 pixels.
                return inches * docxInfo.pageDPI;
            }
            else if (value.Contains(unitPt))
            {
                // 72 points per inch, so "12pt" at 96 DPI is 16 pixels.
                return Convert.ToDouble(value.Split(unitPt.ToCharArray(), global::System.StringSplitOptions.RemoveEmptyEntries)[0], docxInfo.culture) * (docxInfo.pageDPI / 72.0);
            }
            else if (value.Contains(unitPc))
            {
                // 6 picas per inch, so "1pc" at 72 DPI is 12 pixels.
                return Convert.ToDouble(value.Split(unitPc.ToCharArray(), global::System.StringSplitOptions.RemoveEmptyEntries)[0], docxInfo.culture) * (docxInfo.pageDPI / 6.0);
            }
            else if (value.Contains(unitPx))
            {
                // px is rescaled from 96 per inch to the page DPI, so 96px at 300 DPI is 300
                // pixels.
                return Convert.ToDouble(value.Split(unitPx.ToCharArray(), global::System.StringSplitOptions.RemoveEmptyEntries)[0], docxInfo.culture) * (docxInfo.pageDPI / 96.0);
            }
            else if (value.Contains(unitEm))
            {
                // The number is divided by 914400 and multiplied by the DPI, so 914400em at 96 DPI
                // gives 96.
                return Convert.ToDouble(value.Split(unitEm.ToCharArray(), global::System.StringSplitOptions.RemoveEmptyEntries)[0], docxInfo.culture) * (docxInfo.pageDPI / 914400.0);
            }
            else if (value.Contains(unitPercent))
            {
                // A percentage is returned as the bare number and is not scaled by DPI.
                return Convert.ToDouble(value.Split(unitPercent.ToCharArray(), global::System.StringSplitOptions.RemoveEmptyEntries)[0], docxInfo.culture);
            }
            else
            {
                if (value.Contains(unitFd))
                {
                    // "fd" and "f" values are fixed-point with 16 fractional bits, so 65536 maps
                    // to 1.0.
                    return Convert.ToDouble(value.Split(unitFd.ToCharArray(), global::System.StringSplitOptions.RemoveEmptyEntries)[0], docxInfo.culture) / 65536.0;
                }
                if (value.Contains(unitF))
                {
                    // The same scale applies to a bare f suffix: 32768f gives 0.5.
                    return Convert.ToDouble(value.Split(unitF.ToCharArray(), global::System.StringSplitOptions.RemoveEmptyEntries)[0], docxInfo.culture) / 65536.0;
                }
                // A value with no unit is parsed as a plain number.
                return Convert.ToDouble(value.Split(unitF.ToCharArray(), global::System.StringSplitOptions.RemoveEmptyEntries)[0], docxInfo.culture);
            }
        }
    }

    /// <summary>
    /// Draws one side of a page, paragraph or div border from (x1, y1) to (x2, y2): a pen of the
    /// border's colour, its width in eighths of a point, and a dash style that follows the border's
    /// type. A double border gets a second line, one width and a gap further inside the box. A
    /// border of type none or nil draws nothing.
    /// </summary>
    internal static unsafe int DrawBorderLine(ltdrw.Engine* engine, DocxWindows.DocxPrBorder border, double x1, double y1, double x2, double y2, DocxWindows.DocxInfo docxInfo, DocxWindows.BorderSide side)
    {
        DocumentFormat.OpenXml.Wordprocessing.BorderValues type = border.type;
        // None and nil draw nothing, yet still report success to the caller.
        if (type == DocumentFormat.OpenXml.Wordprocessing.BorderValues.None || type == DocumentFormat.OpenXml.Wordprocessing.BorderValues.Nil)
        {
            return 1;
        }
        // Pen styles: 0 solid, 1 dash, 2 dot, 3 dash-dot, 4 dash-dot-dot.
        uint style = 0u;
        // Every type not matched below, single and double included, keeps style 0, solid.
        if (type == DocumentFormat.OpenXml.Wordprocessing.BorderValues.Dotted)
        {
            style = 2u;
        }
        else if (type == DocumentFormat.OpenXml.Wordprocessing.BorderValues.Dashed || type == DocumentFormat.OpenXml.Wordprocessing.BorderValues.DashSmallGap)
        {
            style = 1u;
        }
        else if (type == DocumentFormat.OpenXml.Wordprocessing.BorderValues.DotDash)
        {
            style = 3u;
        }
        else if (type == DocumentFormat.OpenXml.Wordprocessing.BorderValues.DotDotDash)
        {
            style = 4u;
        }
        // Width is in eighths of a point, turned into pixels: 12 at 96 DPI is 12 / 8 * 96 / 72 = 2
        // pixels.
        double width = border.width / 8.0 * docxInfo.pageDPI / 72.0;
        ltdrw.Pen* pen = null;
        // One pen serves both lines of a double border, and it is freed after them whatever
        // AddDrawLine returned.
        SetDrawPen(engine, border.color, style, width, &pen, null);
        int result = AddDrawLine(engine, pen, x1, y1, x2, y2);
        // The second line of a double border is drawn only when the first one succeeded.
        if (result == 1 && type == DocumentFormat.OpenXml.Wordprocessing.BorderValues.Double)
        {
            double inside = side == DocxWindows.BorderSide.Top || side == DocxWindows.BorderSide.Left ? 2 * width : -2 * width;
            bool horizontal = side == DocxWindows.BorderSide.Top || side == DocxWindows.BorderSide.Bottom;
            result = horizontal ? AddDrawLine(engine, pen, x1, y1 + inside, x2, y2 + inside) : AddDrawLine(engine, pen, x1 + inside, y1, x2 + inside, y2);
        }
        FreeDrawPen(engine, pen, &pen);
        // The result is that of the last line drawn.
        return result;
    }

    /// <summary>
    /// Reads table properties from element and its following siblings into docxTblPr: the table
    /// style (its own properties first), width, indent, borders, default cell margins, look,
    /// justification, layout, a floating table's position and right-to-left order. For a table's
    /// own properties (bStyleProps 0) the document's default table style is applied first when no
    /// style is named. -100 when a style fails.
    /// </summary>
    internal static int ProcessTablePr(DocxWindows.DocxInfo docxInfo, DocumentFormat.OpenXml.OpenXmlElement element, DocxWindows.DocxTblPr docxTblPr, int bStyleProps)
    {
        // The default style applies before the loop, so anything set by the children below
        // overrides it.
        if (bStyleProps == 0 && ProcessTableStype(docxInfo, element, docxTblPr) == -100)
        {
            return -100;
        }
        for (; element != null; element = element.NextSibling())
        {
            // A named style is applied where tblStyle stands among the siblings: properties read
            // before it can be overwritten by the style, and those after it override the style. An
            // unknown id is still stored but applies nothing.
            if (element is DocumentFormat.OpenXml.Wordprocessing.TableStyle tableStyle && tableStyle.Val != null)
            {
                docxTblPr.tblSyleID = tableStyle.Val.Value;
                DocxWindows.DocxStyle docxStyle = findStyle(docxInfo, docxTblPr.tblSyleID);
                if (docxStyle != null && doStyleProperties(docxInfo, docxStyle, docxTblPr, null, null) == -100)
                {
                    return -100;
                }
            }
            else if (element is DocumentFormat.OpenXml.Wordprocessing.TableWidth tableWidth && tableWidth.Width != null)
            {
                // The width type defaults to dxa; a converted width of 0 or less leaves
                // bPrefTableWidth clear, and pct is flagged separately.
                DocumentFormat.OpenXml.Wordprocessing.TableWidthUnitValues type = tableWidth.Type?.Value ?? DocumentFormat.OpenXml.Wordprocessing.TableWidthUnitValues.Dxa;
                docxTblPr.tableWidth = DocxWindows.ExportDocument.FunctionCellWidthTypeToNormal(docxInfo, type, tableWidth.Width.Value);
                docxTblPr.bPrefTableWidth = docxTblPr.tableWidth > 0 ? 1 : 0;
                docxTblPr.percentTableWidth = type == DocumentFormat.OpenXml.Wordprocessing.TableWidthUnitValues.Pct ? 1 : 0;
            }
            else if (element is DocumentFormat.OpenXml.Wordprocessing.TableIndentation)
            {
                ProcessTableIndentation(docxInfo, element, docxTblPr);
            }
            else if (element is DocumentFormat.OpenXml.Wordprocessing.TableBorders)
            {
                // The border and cell-margin readers get the first child of their element rather
                // than the element itself.
                ProcessTableBorders(docxInfo, element.GetFirstChild<DocumentFormat.OpenXml.OpenXmlElement>(), docxTblPr.tableBorder);
            }
            else if (element is DocumentFormat.OpenXml.Wordprocessing.TableCellMarginDefault)
            {
                ProcessTableCellMargin(docxInfo, element.GetFirstChild<DocumentFormat.OpenXml.OpenXmlElement>(), docxTblPr.defCellMargin);
            }
            else if (element is DocumentFormat.OpenXml.Wordprocessing.TableLook)
            {
                ProcessTableLook(docxInfo, element, docxTblPr.tableLook);
            }
            else if (element is DocumentFormat.OpenXml.Wordprocessing.TableJustification justification)
            {
                ProcessTableJustification(justification, docxTblPr);
            }
            else if (element is DocumentFormat.OpenXml.Wordprocessing.TableLayout layout && layout.Type != null)
            {
                docxTblPr.tableLayout = layout.Type.Value;
            }
            else if (element is DocumentFormat.OpenXml.Wordprocessing.TablePositionProperties position)
            {
                // A floating table: tblpX from the page's left edge and tblpY in the body's
                // coordinates, as agp places them, from their anchors (the page by default).
                docxTblPr.floatTable = 1;
                // Anchors are kept as attribute text and compared as strings below; absent ones
                // read as page.
                docxTblPr.horizontalAnchor = position.HorizontalAnchor?.InnerText ?? "page";
                docxTblPr.verticalAnchor = position.VerticalAnchor?.InnerText ?? "page";
                docxTblPr.tblXAlighmnet = position.TablePositionXAlignment?.InnerText;
                docxTblPr.tblYAlighmnet = position.TablePositionYAlignment?.InnerText;
                docxTblPr.leftFromText = TwipsToPixels(docxInfo.pageDPI, position.LeftFromText?.Value ?? 0);
                docxTblPr.rightFromText = TwipsToPixels(docxInfo.pageDPI, position.RightFromText?.Value ?? 0);
                docxTblPr.topFromText = TwipsToPixels(docxInfo.pageDPI, position.TopFromText?.Value ?? 0);
                docxTblPr.bottomFromText = TwipsToPixels(docxInfo.pageDPI, position.BottomFromText?.Value ?? 0);
                docxTblPr.tblpX = TwipsToPixels(docxInfo.pageDPI, position.TablePositionX?.Value ?? 0);
                docxTblPr.tblpY = TwipsToPixels(docxInfo.pageDPI, position.TablePositionY?.Value ?? 0);
                // Anchors other than page add the left margin, and text adds the paragraph's x as
                // well: tblpX 10 with a left margin of 96 becomes 106 for margin, and 126 for text
                // when xPrgPos is 20.
                if (docxTblPr.horizontalAnchor != "page")
                {
                    docxTblPr.tblpX += docxInfo.curSectPr.marginLeft + (docxTblPr.horizontalAnchor == "text" ? docxInfo.controls.xPrgPos : 0);
                }
                // A page anchor moves y into body coordinates by subtracting yStartPos, a text
                // anchor adds the current yPos, and any other anchor leaves tblpY as converted.
                // Both read docxInfo.controls at the moment of the call, so tblpY 200 on a page
                // anchor with yStartPos 96 gives 104.
                if (docxTblPr.verticalAnchor == "page")
                {
                    docxTblPr.tblpY -= docxInfo.controls.yStartPos;
                }
                else if (docxTblPr.verticalAnchor == "text")
                {
                    docxTblPr.tblpY += docxInfo.controls.yPos;
                }
            }
            else if (element is DocumentFormat.OpenXml.Wordprocessing.BiDiVisual bidi)
            {
                // bidiVisual without w:val means on; an explicit val sets the flag only when it is
                // on.
                docxTblPr.bBidivisual = bidi.Val == null || bidi.Val.Value == DocumentFormat.OpenXml.Wordprocessing.OnOffOnlyValues.On ? 1 : 0;
            }
        }
        return 1;
    }

    /// <summary>
    /// Reads row properties from element and its following siblings into docxTblPr.row: height and
    /// its rule, can't split, header row, hidden, alignment and the grid columns before and after.
    /// </summary>
    internal static int afj(DocxWindows.DocxInfo docxInfo, DocumentFormat.OpenXml.OpenXmlElement element, DocxWindows.DocxTblPr docxTblPr)
    {
        // Each child overwrites only its own fields of row, so values already there stay unless
        // repeated.
        DocxWindows.DocxTableRow row = docxTblPr.row;
        for (; element != null; element = element.NextSibling())
        {
            if (element is DocumentFormat.OpenXml.Wordprocessing.TableRowHeight height)
            {
                // Height goes from twips to pixels: 360 at 96 DPI gives 360 / 1440 * 96 = 24. A
                // trHeight without w:val gives 0, and the rule defaults to atLeast.
                row.height.value = height.Val != null ? height.Val.Value / 1440.0 * docxInfo.pageDPI : 0;
                row.height.rule = height.HeightType?.Value ?? DocumentFormat.OpenXml.Wordprocessing.HeightRuleValues.AtLeast;
            }
            else if (element is DocumentFormat.OpenXml.Wordprocessing.CantSplit cantSplit)
            {
                // cantSplit, tblHeader and hidden without w:val all count as on.
                row.isCantSplit = cantSplit.Val == null || cantSplit.Val.Value == DocumentFormat.OpenXml.Wordprocessing.OnOffOnlyValues.On;
            }
            else if (element is DocumentFormat.OpenXml.Wordprocessing.TableHeader header)
            {
                row.bTableHeader = header.Val == null || header.Val.Value == DocumentFormat.OpenXml.Wordprocessing.OnOffOnlyValues.On ? 1 : 0;
            }
            else if (element is DocumentFormat.OpenXml.Wordprocessing.Hidden hidden)
            {
                row.isHidden = hidden.Val == null || hidden.Val.Value;
            }
            else if (element is DocumentFormat.OpenXml.Wordprocessing.TableJustification justification && justification.Val != null)
            {
                row.align = justification.Val.Value;
            }
            else if (element is DocumentFormat.OpenXml.Wordprocessing.GridBefore before && before.Val != null)
            {
                // gridBefore and gridAfter are the counts of grid columns before and after the
                // row's cells.
                row.gridBefore = before.Val.Value;
            }
            else if (element is DocumentFormat.OpenXml.Wordprocessing.GridAfter after && after.Val != null)
            {
                row.gridAfter = after.Val.Value;
            }
        }
        return 1;
    }

    /// <summary>
    /// The result of a field that ProcessFieldCode knows: PAGE and NUMPAGES give the current page
    /// number and the page count, = the value of its formula, COMPARE 1 or 0, and IF its true or
    /// false text. Numbers take the picture of a \# switch, or else the number format of a \*
    /// switch. null when the code does not evaluate, so that the result stored in the document
    /// stands.
    /// </summary>
    internal static unsafe string EvaluateField(DocxWindows.DocxInfo docxInfo, string fieldCode)
    {
        // The first word is the field keyword, so fieldCode must contain at least one non-space
        // word; an empty or all-space code has no words[0] and throws.
        string[] words = fieldCode.Split(" ".ToCharArray(), StringSplitOptions.RemoveEmptyEntries);
        char[] text = fieldCode.ToCharArray();
        // index starts just past the keyword, where ReadFieldParameter begins reading the
        // parameters.
        int index = fieldCode.IndexOf(words[0]) + words[0].Length;
        double number;
        if (words[0].Equals("PAGE"))
        {
            // PAGE and NUMPAGES take the counters as they stand in docxInfo when the field is
            // evaluated.
            number = docxInfo.curPageNum;
        }
        else if (words[0].Equals("NUMPAGES"))
        {
            number = docxInfo.totalPages;
        }
        else if (words[0].Equals("IF") || words[0].Equals("COMPARE"))
        {
            // Two numbers compare by value, anything else as text.
            string left = ReadFieldParameter(docxInfo, text, &index);
            string comparison = ReadFieldParameter(docxInfo, text, &index);
            string right = ReadFieldParameter(docxInfo, text, &index);
            double leftNumber = EvaluateFormula(left, docxInfo.culture);
            double rightNumber = EvaluateFormula(right, docxInfo.culture);
            // 10 and 9 compare as numbers, so 10 > 9 holds; abc and abd compare ordinally, so abc
            // < abd holds.
            int order = double.IsNaN(leftNumber) || double.IsNaN(rightNumber) ? string.CompareOrdinal(left, right) : leftNumber.CompareTo(rightNumber);
            // An operator other than the six listed gives null, and the result stored in the
            // document stays.
            bool? holds = comparison == "=" ? order == 0 : comparison == "<>" ? order != 0 : comparison == "<" ? order < 0 : comparison == "<=" ? order <= 0 : comparison == ">" ? order > 0 : comparison == ">=" ? order >= 0 : (bool?)null;
            if (holds == null)
            {
                return null;
            }
            if (words[0].Equals("COMPARE"))
            {
                // COMPARE returns here, so no picture or format switch is applied to its result.
                return holds.Value ? "1" : "0";
            }
            string trueText = ReadFieldParameter(docxInfo, text, &index);
            string falseText = ReadFieldParameter(docxInfo, text, &index);
            // A missing true or false parameter reads as empty text, so IF can yield an empty
            // string.
            return holds.Value ? trueText : falseText;
        }
        else
        {
            // Any other keyword is read as a formula after the first =; without =, IndexOf gives
            // -1 and the whole code is tried, which fails to parse and returns null. For = 2 * (3
            // + 4) \# 0.00 the formula is the text between = and the backslash, giving 14.
            int formulaStart = fieldCode.IndexOf('=') + 1;
            int switchStart = fieldCode.IndexOf('\\', formulaStart);
            number = EvaluateFormula(fieldCode.Substring(formulaStart, (switchStart < 0 ? fieldCode.Length : switchStart) - formulaStart), docxInfo.culture);
            // Division by zero yields infinity or NaN, and both return null.
            if (double.IsNaN(number) || double.IsInfinity(number))
            {
                return null;
            }
        }
        // The picture switch is searched for in the whole code and formats PAGE, NUMPAGES and
        // formulas alike; the example above gives 14.00 with the culture's decimal separator.
        int pictureSwitch = fieldCode.IndexOf("\\#");
        if (pictureSwitch >= 0)
        {
            index = pictureSwitch + 2;
            return number.ToString(ReadFieldParameter(docxInfo, text, &index), docxInfo.culture);
        }
        // Without a picture switch, GetFieldNumberFormat picks the format from the words, with
        // decimal as the fallback.
        DocumentFormat.OpenXml.Wordprocessing.NumberFormatValues format = GetFieldNumberFormat(words, DocumentFormat.OpenXml.Wordprocessing.NumberFormatValues.Decimal);
        if (format == DocumentFormat.OpenXml.Wordprocessing.NumberFormatValues.Decimal)
        {
            return number.ToString(docxInfo.culture);
        }
        // Every non-decimal format is written as roman numerals, upper case only for upperRoman;
        // the number is truncated to int first, so page 4 with lowerRoman gives iv.
        return intToRoman((int)number, format == DocumentFormat.OpenXml.Wordprocessing.NumberFormatValues.UpperRoman);
    }

    /// <summary>
    /// The next parameter of a field code from index on, read by abl. A parameter in braces is a
    /// field of its own and stands for that field's result.
    /// </summary>
    internal static unsafe string ReadFieldParameter(DocxWindows.DocxInfo docxInfo, char[] text, int* index)
    {
        // The buffer is one char longer than the whole code and starts zeroed, so the parameter
        // abl copies is always followed by a 0 that ends the string.
        fixed (char* parameter = new char[text.Length + 1])
        {
            abl(text, index, text.Length, parameter, 0);
            string value = new string(parameter);
            // abl leaves *index one past where it stopped, so text[*index - 1] is the closing
            // brace of a braced parameter. When IsKnownField accepts it, {PAGE} on page 3 reads as
            // 3, and a nested field that does not evaluate keeps its own code text.
            bool nested = *index - 1 < text.Length && text[*index - 1] == '}';
            return nested && IsKnownField(value, null) ? EvaluateField(docxInfo, value) ?? value : value;
        }
    }

    /// <summary>
    /// The value of a field formula of numbers, + - * / ^, minus signs and brackets; NaN when the
    /// text is not such a formula.
    /// </summary>
    internal static double EvaluateFormula(string formula, System.Globalization.CultureInfo culture)
    {
        int index = 0;
        double value = EvaluateFormulaTerm(formula, ref index, 0, culture);
        // Only trailing spaces may follow the parsed term; 2 3 leaves the 3 unread and gives NaN,
        // and so does empty text, since no number can be parsed from it.
        while (index < formula.Length && formula[index] == ' ')
        {
            index++;
        }
        return index == formula.Length ? value : double.NaN;
    }

    /// <summary>
    /// One term of a formula at a precedence level: 0 adds and subtracts, 1 multiplies and
    /// divides, 2 raises to a power, 3 reads a number, a minus sign or a bracket.
    /// </summary>
    internal static double EvaluateFormulaTerm(string formula, ref int index, int level, System.Globalization.CultureInfo culture)
    {
        // An operator's index divided by 2 is its level: + and - are 0, * and / are 1, ^ is 2.
        const string operators = "+-*/^";
        while (index < formula.Length && formula[index] == ' ')
        {
            index++;
        }
        double value;
        if (level == 3)
        {
            // Unary minus binds tighter than ^, so -2^2 is (-2)^2 = 4.
            if (index < formula.Length && formula[index] == '-')
            {
                index++;
                return -EvaluateFormulaTerm(formula, ref index, 3, culture);
            }
            if (index < formula.Length && formula[index] == '(')
            {
                index++;
                value = EvaluateFormulaTerm(formula, ref index, 0, culture);
                // A bracket without its closing ) gives NaN.
                if (index >= formula.Length || formula[index] != ')')
                {
                    return double.NaN;
                }
                index++;
                return value;
            }
            int start = index;
            // A number is a run of digits and the culture's decimal-separator characters, parsed
            // without sign or group separators; with a comma separator 1,5 reads as 1.5. An empty
            // run gives NaN, which carries through every later operation.
            while (index < formula.Length && (char.IsDigit(formula[index]) || culture.NumberFormat.NumberDecimalSeparator.IndexOf(formula[index]) >= 0))
            {
                index++;
            }
            return double.TryParse(formula.Substring(start, index - start), System.Globalization.NumberStyles.AllowDecimalPoint, culture, out value) ? value : double.NaN;
        }
        value = EvaluateFormulaTerm(formula, ref index, level + 1, culture);
        while (true)
        {
            while (index < formula.Length && formula[index] == ' ')
            {
                index++;
            }
            int operation = index < formula.Length ? operators.IndexOf(formula[index]) : -1;
            // Operators at this level are applied left to right, so 8-3-2 is 3 and 2^3^2 is
            // (2^3)^2 = 64; an operator of another level ends this level and is left for its
            // caller.
            if (operation < 0 || operation / 2 != level)
            {
                return value;
            }
            index++;
            double right = EvaluateFormulaTerm(formula, ref index, level + 1, culture);
            value = operation == 0 ? value + right : operation == 1 ? value - right : operation == 2 ? value * right : operation == 3 ? value / right : Math.Pow(value, right);
        }
    }

    /// <summary>
    /// Reads one field parameter from szText at *Index into parameter: the text in braces, the
    /// text in quotes when bParameter is 0, or else the word up to the next space. *Index ends
    /// one past the closing brace, quote or space.
    /// </summary>
    internal static unsafe Int32 abl(char[] szText, Int32* Index, Int32 szTextLength, Char* parameter, Int32 bParameter)
    {
        Int32 kIndex;

        // At or past the end nothing is copied, but *Index still moves on by one below.
        if ((*Index) < szTextLength)
        {

            /* Skip spaces */
            while (szText[(*Index)] == ' ')
            {
                (*Index)++;
                if ((*Index) >= szTextLength)
                    break;
            }
            kIndex = *Index;

            if (kIndex < szTextLength)
            {
                // A braced parameter ends at the first closing brace, so inner braces are not
                // matched: for {A {B} C} the parameter is A {B.
                if (szText[kIndex] == '{')
                {

                    // Nothing ends the copied text in parameter, so the caller's zeroed buffer has
                    // to supply the terminator.
                    Int32 tIndex = ++(*Index);
                    if (tIndex < szTextLength)
                    {
                        Char s_ch;
                        Char* current = parameter;
                        while (true)
                        {
                            s_ch = szText[tIndex];
                            if (s_ch == '}')
                                break;
                            else
                            {
                                *current = s_ch;
                                current++;
                                (*Index)++;
                                tIndex = (*Index);
                                if (tIndex >= szTextLength)
                                    break;
                            }
                        }
                    }

                }
                else if (szText[kIndex] == '"' && bParameter == 0)
                {

                    Int32 tIndex = ++(*Index);
                    if (tIndex < szTextLength)
                    {
                        Char s_ch;
                        Char* current = parameter;
                        while (true)
                        {
                            s_ch = szText[tIndex];
                            if (s_ch == '"')
                                break;
                            else
                            {
                                *current = s_ch;
                                current++;
                                (*Index)++;
                                tIndex = (*Index);
                                if (tIndex >= szTextLength)
                                    break;
                            }
                        }
                    }

                }
                else
                {
                    // A plain word runs to the next space or to the end of the text.
                    Char* current = parameter;
                    Char s_ch;
                    while (true)
                    {
                        s_ch = szText[*Index];
                        if (s_ch == ' ')
                            break;
                        else
                        {
                            *current = s_ch;
                            current++;
                            (*Index)++;
                            if ((*Index) >= szTextLength)
                                break;
                        }
                    }
                }
            }
        }

        (*Index) += 1;

        // Always 1, whatever was or was not read.
        return 1;
    }
}
