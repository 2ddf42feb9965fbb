/*
 * Reads a Word package's theme and style definitions into DocxInfo, then resolves style
 * inheritance into the paragraph, run and table property objects the exporter fills. getStyles has
 * to run first, because it builds the singly linked style list (docxStyles.first, last and next)
 * and the default property objects. findStyle, a linear walk of that list, serves every style
 * lookup made here. The doStyleProperties and linked-style methods recurse through basedOn and
 * link references and carry a HashSet of styles so that cyclic references stop. A -100 status from
 * a helper is passed straight up, and the table helpers at the end place a table's grid against
 * square-wrapped shapes.
 */
using System;
using System.Collections.Generic;
using DocumentFormat.OpenXml;
using DocumentFormat.OpenXml.Packaging;
using DocumentFormat.OpenXml.Wordprocessing;
using D = DocumentFormat.OpenXml.Drawing;
using A = DocumentFormat.OpenXml.Drawing;
using DocxWindows;

internal partial class Module1
{
    /// <summary>
    /// Runs in a fixed order: fallback theme fonts, the theme, the style list, creation of the
    /// default property objects, DocDefaults, the NoStyle snapshot, and then styles marked as
    /// default layered onto the defaults. Returns -100 from a property helper, a qv result other
    /// than 1 from an earlier check, or else the final qv result.
    /// </summary>
    internal static unsafe int getStyles(DocxInfo docxInfo)
    {
        DocumentFormat.OpenXml.OpenXmlElement element;
        int returnStatus;
        StyleDefinitionsPart styleDefinitionsPart;
        DocumentFormat.OpenXml.Wordprocessing.Style style;
        DocxStyle tmpDocxStyle;

        // bD is compared with each node's defaultStyle, so only styles whose Default attribute was
        // read as true are layered onto the document defaults in the last loop.
        bool bD = true;
        // Counts every w:style element read from styles.xml; the count is passed to
        // ParagraphInitRemember for each default paragraph object created below.
        int iCounter = 0;
        int defaultFontSize;

        // Fallback theme fonts are set before any theme is read, so they are what remains when the
        // package has no theme part.
        docxInfo.docxThemeFonts.major = new DocxWindows.DocxThemeFont();
        docxInfo.docxThemeFonts.major.cs = "Times New Roman"; // default
        docxInfo.docxThemeFonts.major.latin = "Times New Roman"; // default
        docxInfo.docxThemeFonts.minor = new DocxWindows.DocxThemeFont();
        docxInfo.docxThemeFonts.minor.cs = "Arial"; // default
        docxInfo.docxThemeFonts.minor.latin = "Arial"; // default

        if (docxInfo.docPart.ThemePart != null)
        {
            // Get the document theme fonts.
            ReadThemeFonts(docxInfo);
            ReadThemeColors(docxInfo);

            // This qv check runs only when a theme part exists; a result other than 1 ends
            // getStyles with that value before any style is parsed.
            if ((returnStatus = qv(docxInfo.pDispatchExtra)) != 1)
                return (returnStatus);
        }

        // Read the styles from styles.xml
        styleDefinitionsPart = docxInfo.docPart.StyleDefinitionsPart;
        if (styleDefinitionsPart != null)
        {
            if ((styleDefinitionsPart).Styles.StylesPart != null)
            {
                // Children of the Styles element are walked in document order. Only Style children
                // are turned into list nodes; DocDefaults and any other child are skipped here,
                // and DocDefaults is read further down.
                element = ((DocumentFormat.OpenXml.OpenXmlElement)(styleDefinitionsPart).Styles).GetFirstChild<OpenXmlElement>();
                if (element != null)
                {
                    do
                    {
                        if ((element as DocumentFormat.OpenXml.Wordprocessing.Style) != null)
                        {
                            // Counted before any attribute is read, so a style with no id, type or
                            // children still adds one to the count.
                            iCounter++;
                            style = (DocumentFormat.OpenXml.Wordprocessing.Style)element;

                            // add the style to the list of styles
                            if (docxInfo.docxStyles.first == null)
                            {
                                // The first style starts the list with first and last on the same
                                // node, and each later style is appended at last. The list
                                // therefore follows styles.xml order, and findStyle returns the
                                // earliest of any duplicates.
                                tmpDocxStyle = new DocxStyle();
                                docxInfo.docxStyles.last = tmpDocxStyle;
                                docxInfo.docxStyles.first = tmpDocxStyle;
                                docxInfo.docxStyles.last.next = null;
                            }
                            else
                            {
                                docxInfo.docxStyles.last.next = new DocxStyle();
                                docxInfo.docxStyles.last = docxInfo.docxStyles.last.next;
                            }

                            // StyleId is optional on the element; when it is absent the node's
                            // styleId stays unset and findStyle matches the node by styleName
                            // instead.
                            if (style.StyleId != null)
                            {
                                docxInfo.docxStyles.last.styleId = style.StyleId.Value;
                            }
                            if (style.Default != null)
                            {
                                if (style.Default != null)
                                {
                                    docxInfo.docxStyles.last.defaultStyle = style.Default.Value;
                                }
                            }
                            if (style.Type != null)
                            {
                                docxInfo.docxStyles.last.styleType = style.Type.Value;
                            }

                            // element is reused for the child walk and set back to the style
                            // afterwards, so the outer walk continues from the style's next
                            // sibling and not from its last child.
                            element = ((DocumentFormat.OpenXml.OpenXmlElement)style).GetFirstChild<OpenXmlElement>();
                            if (element != null)
                            {
                                do
                                {
                                    // The else-if chain checks each child against one element
                                    // class after another; children of any other class fall
                                    // through and are ignored.
                                    if ((element as DocumentFormat.OpenXml.Wordprocessing.StyleName) != null)
                                    {
                                        if (((DocumentFormat.OpenXml.Wordprocessing.StyleName)element).Val != null)
                                        {
                                            docxInfo.docxStyles.last.styleName = ((DocumentFormat.OpenXml.Wordprocessing.StyleName)element).Val.Value;
                                        }
                                    }
                                    else
                                    {
                                        if ((element as DocumentFormat.OpenXml.Wordprocessing.BasedOn) != null)
                                        {
                                            if (((DocumentFormat.OpenXml.Wordprocessing.BasedOn)element).Val != null)
                                            {
                                                docxInfo.docxStyles.last.basedOn = ((DocumentFormat.OpenXml.Wordprocessing.BasedOn)element).Val.Value;
                                            }
                                        }
                                        else
                                        {
                                            if ((element as DocumentFormat.OpenXml.Wordprocessing.LinkedStyle) != null)
                                            {
                                                if (((DocumentFormat.OpenXml.Wordprocessing.String253Type)((DocumentFormat.OpenXml.Wordprocessing.LinkedStyle)element)).Val != null)
                                                {
                                                    docxInfo.docxStyles.last.link = ((DocumentFormat.OpenXml.Wordprocessing.String253Type)((DocumentFormat.OpenXml.Wordprocessing.LinkedStyle)element)).Val.Value;
                                                }
                                            }
                                            else
                                            {
                                                if ((element as DocumentFormat.OpenXml.Wordprocessing.StyleParagraphProperties) != null)
                                                {
                                                    // Only the first child of pPr is stored, and an
                                                    // empty pPr stores null. Consumers reach the
                                                    // remaining properties by walking NextSibling from
                                                    // it, as getNumberStyleId does.
                                                    docxInfo.docxStyles.last.pPrElement = ((DocumentFormat.OpenXml.Wordprocessing.StyleParagraphProperties)element).GetFirstChild<OpenXmlElement>();
                                                }
                                                else
                                                {
                                                    if ((element as DocumentFormat.OpenXml.Wordprocessing.StyleRunProperties) != null)
                                                    {
                                                        docxInfo.docxStyles.last.rPrElement = ((DocumentFormat.OpenXml.Wordprocessing.StyleRunProperties)element).GetFirstChild<OpenXmlElement>();
                                                    }
                                                    else
                                                    {
                                                        if ((element as DocumentFormat.OpenXml.Wordprocessing.StyleTableProperties) != null)
                                                        {
                                                            docxInfo.docxStyles.last.tblPrElement = ((DocumentFormat.OpenXml.Wordprocessing.StyleTableProperties)element).GetFirstChild<OpenXmlElement>();
                                                        }
                                                        else
                                                        {
                                                            if ((element as DocumentFormat.OpenXml.Wordprocessing.StyleTableCellProperties) != null)
                                                            {
                                                                docxInfo.docxStyles.last.tcPrElement = ((DocumentFormat.OpenXml.Wordprocessing.StyleTableCellProperties)element).GetFirstChild<OpenXmlElement>();
                                                            }
                                                            else
                                                            {
                                                                if ((element as DocumentFormat.OpenXml.Wordprocessing.TableStyleConditionalFormattingTableRowProperties) != null)
                                                                {
                                                                    // A style's trPr arrives as the
                                                                    // TableStyleConditionalFormattingTableRowProperties
                                                                    // class and is kept as trPrElement on the same node.
                                                                    docxInfo.docxStyles.last.trPrElement = ((DocumentFormat.OpenXml.Wordprocessing.TableStyleConditionalFormattingTableRowProperties)element).GetFirstChild<OpenXmlElement>();
                                                                }
                                                                else
                                                                {
                                                                    if ((element as DocumentFormat.OpenXml.Wordprocessing.TableStyleProperties) != null)
                                                                    {
                                                                        // A table style can hold several tblStylePr
                                                                        // elements, and each one is handed to
                                                                        // ReadTableStyleOverride together with the node
                                                                        // being filled.
                                                                        ReadTableStyleOverride(docxInfo.docxStyles.last, element);
                                                                    }
                                                                }
                                                            }
                                                        }
                                                    }
                                                }
                                            }
                                        }
                                    }
                                    element = element.NextSibling();
                                } while (element != null);
                            }
                            // qv is checked once per style. A result other than 1 ends parsing
                            // midway, and the styles already appended stay in the list.
                            if ((returnStatus = qv(docxInfo.pDispatchExtra)) != 1)
                                return (returnStatus);
                            // Restores the outer cursor after the child walk left element null or
                            // on the last child.
                            element = style;
                        }
                        element = element.NextSibling();
                    } while (element != null);
                }
            }
        }

        // Each default object is created only while it is still null, so objects already set
        // before getStyles runs are kept unchanged.
        if (docxInfo.docxPrgPrDefault == null)
        {
            docxInfo.docxPrgPrDefault = new DocxPrgPr();
            DocxWindows.ExportDocument.ParagraphInitRemember(docxInfo.docxPrgPrDefault, iCounter);
        }
        if (docxInfo.docxRunPrDefault == null)
        {
            docxInfo.docxRunPrDefault = new DocxWindows.DocxRunPr();
            DocxWindows.ExportDocument.RunInitVars(docxInfo.docxRunPrDefault);
        }
        if (docxInfo.docxPrgPrDefaultNoStyle == null)
        {
            docxInfo.docxPrgPrDefaultNoStyle = new DocxWindows.DocxPrgPr();
            DocxWindows.ExportDocument.ParagraphInitRemember(docxInfo.docxPrgPrDefaultNoStyle, iCounter);
        }
        if (docxInfo.docxRunPrDefaultNoStyle == null)
        {
            docxInfo.docxRunPrDefaultNoStyle = new DocxWindows.DocxRunPr();
            DocxWindows.ExportDocument.RunInitVars(docxInfo.docxRunPrDefaultNoStyle);
        }
        // The temp default objects are only created and initialised here; nothing later in this
        // method writes to them.
        if (docxInfo.tempdocxPrgPrDefault == null)
        {
            docxInfo.tempdocxPrgPrDefault = new DocxPrgPr();
            DocxWindows.ExportDocument.ParagraphInitRemember(docxInfo.tempdocxPrgPrDefault, iCounter);
        }
        if (docxInfo.tempdocxRunPrDefault == null)
        {
            docxInfo.tempdocxRunPrDefault = new DocxWindows.DocxRunPr();
            DocxWindows.ExportDocument.RunInitVars(docxInfo.tempdocxRunPrDefault);
        }
        if (docxInfo.tempdocxPrgPrDefaultNoStyle == null)
        {
            docxInfo.tempdocxPrgPrDefaultNoStyle = new DocxWindows.DocxPrgPr();
            DocxWindows.ExportDocument.ParagraphInitRemember(docxInfo.tempdocxPrgPrDefaultNoStyle, iCounter);
        }
        if (docxInfo.tempdocxRunPrDefaultNoStyle == null)
        {
            docxInfo.tempdocxRunPrDefaultNoStyle = new DocxWindows.DocxRunPr();
            DocxWindows.ExportDocument.RunInitVars(docxInfo.tempdocxRunPrDefaultNoStyle);
        }

        if ((returnStatus = qv(docxInfo.pDispatchExtra)) != 1)
            return (returnStatus);

        if (styleDefinitionsPart != null)
        {
            if ((styleDefinitionsPart).Styles.DocDefaults != null)
            {
                if ((styleDefinitionsPart).Styles.DocDefaults.ParagraphPropertiesDefault != null)
                {
                    element = ((DocumentFormat.OpenXml.OpenXmlElement)(styleDefinitionsPart).Styles.DocDefaults.ParagraphPropertiesDefault).GetFirstChild<OpenXmlElement>();
                    // Any aby status other than -100 is ignored, and hasPrgPrDefault is set
                    // whenever a pPrDefault element exists.
                    returnStatus = aby(docxInfo, element, docxInfo.docxPrgPrDefault, null, 1, 0);
                    if (returnStatus == -100)
                        return -100;
                    docxInfo.hasPrgPrDefault = 1;
                }
                if ((styleDefinitionsPart).Styles.DocDefaults.RunPropertiesDefault != null)
                {
                    element = ((DocumentFormat.OpenXml.OpenXmlElement)(styleDefinitionsPart).Styles.DocDefaults.RunPropertiesDefault).GetFirstChild<OpenXmlElement>();
                    // Run defaults are read into docxRunPrDefault with the same rule: -100 aborts
                    // and any other status is ignored.
                    if ((returnStatus = abu(docxInfo, element, docxInfo.docxRunPrDefault,
                            1, null)) == -100)
                        return -100;
                }
                // Snapshots the values that came from DocDefaults alone, before default styles are
                // applied; the loop below compares against them. Without a DocDefaults element no
                // snapshot is taken here, and both fields keep their earlier values.
                docxInfo.docxRunPrDefault.defaultFontSize = docxInfo.docxRunPrDefault.fontSize;
                docxInfo.docxPrgPrDefault.defaultJustification = docxInfo.docxPrgPrDefault.justification;
            }
        }

        // copy the defaults after set them.
        // Used when fonts are not set in styles, but in the document.xml
        DocxWindows.ExportDocument.CopyPrgPrs(docxInfo.docxPrgPrDefaultNoStyle, docxInfo.docxPrgPrDefault);
        // The NoStyle copies are taken before any default style is layered on, so they hold the
        // DocDefaults values plus the initial values only.
        DocxWindows.ExportDocument.CopyRunPrs(docxInfo.docxRunPrDefaultNoStyle, docxInfo.docxRunPrDefault);

        // apply the defaults and add styles
        tmpDocxStyle = docxInfo.docxStyles.first;
        if (tmpDocxStyle != null)
        {
            do
            {
                // Every style with Default true is applied, whatever its type, so a default
                // character or table style also writes into the document-wide defaults.
                if (tmpDocxStyle.defaultStyle == bD)
                {
                    element = tmpDocxStyle.pPrElement;
                    if (element != null)
                    {
                        // The pPr element stored for the style is applied straight onto
                        // docxPrgPrDefault, the same object DocDefaults was written into, so the
                        // style's values land on top of the document defaults.
                        if ((returnStatus = aby(docxInfo, element, docxInfo.docxPrgPrDefault,
                            null, 1, 0)) == -100)
                            return -100;
                    }
                    element = tmpDocxStyle.rPrElement;
                    if (element != null)
                    {
                        // The style should have the document defaults (its inherited)
                        // But they arent added, as we are looking to get the initial defaults and
                        // any overrides from document.xml
                        if ((returnStatus = abu(docxInfo, element, docxInfo.docxRunPrDefault, 1, null)) == -100)
                            return -100;
                    }

                    // The flags are evaluated only while
                    // overrideTableStyleFontSizeAndJustification is 0, and they are set after each
                    // default style is applied, so a flag set for one style is never cleared by a
                    // later one.
                    if (docxInfo.docxDocSettings.overrideTableStyleFontSizeAndJustification == 0)
                    {
                        defaultFontSize = docxInfo.docxRunPrDefault.fontSize;
                        // Example: DocDefaults sets fontSize 22, so the snapshot is 22; the
                        // default paragraph style then sets 24. Both values are 22 or 24 and they
                        // differ, so setDefaultFontSizeToTableStyle becomes 1. A style size of 20
                        // would leave the flag unchanged.
                        if ((defaultFontSize == 22) || (defaultFontSize == 24))
                        {
                            if (docxInfo.docxRunPrDefault.defaultFontSize == 22 ||
                                docxInfo.docxRunPrDefault.defaultFontSize == 24)
                            {
                                if (defaultFontSize != docxInfo.docxRunPrDefault.defaultFontSize)
                                {
                                    docxInfo.docxDocSettings.setDefaultFontSizeToTableStyle = 1;
                                }
                            }
                        }
                    }
                    if (docxInfo.docxDocSettings.overrideTableStyleFontSizeAndJustification == 0)
                    {
                        // Set when the justification after applying default styles is Left but the
                        // DocDefaults snapshot was not Left.
                        if ((docxInfo.docxPrgPrDefault.justification == DocumentFormat.OpenXml.Wordprocessing.JustificationValues.Left) &&
                            docxInfo.docxPrgPrDefault.defaultJustification != DocumentFormat.OpenXml.Wordprocessing.JustificationValues.Left)
                        {
                            docxInfo.docxDocSettings.setDefaultJustificationToTableStyle = 1;
                        }
                    }
                }
                tmpDocxStyle = tmpDocxStyle.next;
            } while (tmpDocxStyle != null);
        }

        // The final status is whatever qv returns after all styles have been processed.
        return (qv((docxInfo.pDispatchExtra)));
    }

    /// <summary>
    /// Walks the list from first and returns the first node whose styleId equals the argument. A
    /// node without a styleId matches on styleName instead, and a node that has an id never matches
    /// by name. Returns null when no node matches or the list is empty, and the comparison is
    /// case-sensitive.
    /// </summary>
    internal static DocxWindows.DocxStyle findStyle(DocxWindows.DocxInfo docxInfo, string styleId)
    {
        DocxWindows.DocxStyle tmpDocxStyle;

        tmpDocxStyle = docxInfo.docxStyles.first;
        if (tmpDocxStyle != null)
        {
            do
            {
                if ((tmpDocxStyle.styleId != null && tmpDocxStyle.styleId.Equals(styleId)) ||
                    (tmpDocxStyle.styleId == null && tmpDocxStyle.styleName != null && tmpDocxStyle.styleName.Equals(styleId)))
                {
                    return tmpDocxStyle;
                }

                tmpDocxStyle = tmpDocxStyle.next;
            } while (tmpDocxStyle != null);
        }
        return null;
    }

    /// <summary>
    /// Returns the numId of the first numPr child found in the named style's stored paragraph
    /// properties. It returns -1 when the link is null, the style is not found, the style has no
    /// pPr, or no numPr holds a numId.
    /// </summary>
    internal static int getNumberStyleId(DocxWindows.DocxInfo docxInfo, string numStyleLink)
    {
        if (numStyleLink == null)
            return (-1);

        DocumentFormat.OpenXml.OpenXmlElement element, subElement;
        DocxStyle linkStyle = findStyle(docxInfo, numStyleLink);

        if (linkStyle != null)
        {
            if (linkStyle.pPrElement != null)
            {
                subElement = linkStyle.pPrElement;
                // Walks from the stored first pPr child through its siblings, because getStyles
                // keeps only that first child.
                do
                {
                    if ((subElement as DocumentFormat.OpenXml.Wordprocessing.NumberingProperties) != null)
                    {
                        element = subElement.GetFirstChild<OpenXmlElement>();
                        if (element != null)
                        {
                            do
                            {
                                if ((element as DocumentFormat.OpenXml.Wordprocessing.NumberingId) != null)
                                {
                                    // Returns the first NumberingId found. A numPr without one
                                    // lets the outer walk continue to later numPr siblings.
                                    return (int)((DocumentFormat.OpenXml.Wordprocessing.NumberingId)element).Val;
                                }
                                element = element.NextSibling();
                            } while (element != null);
                        }
                    }
                    subElement = subElement.NextSibling();
                } while (subElement != null);
            }
        }
        return (-1);
    }

    /// <summary>
    /// Applies one tblStylePr override in a fixed order: tblPr, trPr, tcPr, pPr and then rPr. With
    /// useLocal nonzero, every part is written into tmpTableStyleProperties, a new object built on
    /// each call, and not into the caller's objects. Returns 1, or -100 as soon as a helper returns
    /// it.
    /// </summary>
    internal static int doTableStyleProperties(DocxInfo docxInfo, OpenXmlElement tblStylePrElement, int useLocal,
        DocxWindows.DocxPrgPr docxPrgPr, DocxWindows.DocxRunPr docxRunPr, DocxWindows.DocxTblPr docxTblPr)
    {
        DocumentFormat.OpenXml.Wordprocessing.TableStyleProperties tableStyleProperties;
        DocxWindows.DocxTableStylePropertites tmpTableStyleProperties = new DocxWindows.DocxTableStylePropertites();
        int rc;

        // The argument must be a child of a tblStylePr element; with any other parent this cast
        // throws InvalidCastException.
        tableStyleProperties = (DocumentFormat.OpenXml.Wordprocessing.TableStyleProperties)tblStylePrElement.Parent;

        if (tableStyleProperties.TableStyleConditionalFormattingTableProperties != null)
        {
            OpenXmlElement element = tableStyleProperties.TableStyleConditionalFormattingTableProperties.GetFirstChild<OpenXmlElement>();
            if (useLocal != 0)
            {
                rc = ProcessTablePr(docxInfo, element, tmpTableStyleProperties.tblPr, 1);
            }
            else
            {
                rc = ProcessTablePr(docxInfo, element, docxTblPr, 1);
            }
            if (rc == -100)
                return (-100);
        }

        if (tableStyleProperties.TableStyleConditionalFormattingTableRowProperties != null)
        {
            OpenXmlElement element = tableStyleProperties.TableStyleConditionalFormattingTableRowProperties.GetFirstChild<OpenXmlElement>();
            if (useLocal != 0)
            {
                rc = afj(docxInfo, element, tmpTableStyleProperties.tblPr);
            }
            else
            {
                rc = afj(docxInfo, element, docxTblPr);
            }
            if (rc == -100)
                return (-100);
        }

        if (tableStyleProperties.TableStyleConditionalFormattingTableCellProperties != null)
        {
            OpenXmlElement element = tableStyleProperties.TableStyleConditionalFormattingTableCellProperties.GetFirstChild<OpenXmlElement>();
            if (useLocal != 0)
            {
                // ParseTableProperties gets flag 0 on the local path and 1 on the caller's path,
                // unlike ProcessTablePr, which gets 1 on both paths.
                rc = ParseTableProperties(docxInfo, element, tmpTableStyleProperties.tblPr, 0);
            }
            else
            {
                rc = ParseTableProperties(docxInfo, element, docxTblPr, 1);
            }
            if (rc == -100)
                return (-100);
        }

        if (tableStyleProperties.StyleParagraphProperties != null)
        {
            OpenXmlElement element = tableStyleProperties.StyleParagraphProperties.GetFirstChild<OpenXmlElement>();
            if (useLocal != 0)
            {
                rc = aby(docxInfo, element, tmpTableStyleProperties.pPr, null, 1, 0);
            }
            else
            {
                rc = aby(docxInfo, element, docxPrgPr, null, 1, 0);
            }
            if (rc == -100)
                return (-100);
        }

        if (tableStyleProperties.RunPropertiesBaseStyle != null)
        {
            OpenXmlElement element = tableStyleProperties.RunPropertiesBaseStyle.GetFirstChild<OpenXmlElement>();
            if (useLocal != 0)
            {
                rc = abu(docxInfo, element, tmpTableStyleProperties.rPr, 1, null);
            }
            else
            {
                rc = abu(docxInfo, element, docxRunPr, 1, null);
            }
            if (rc == -100)
                return (-100);
        }

        return (1);
    }

    /// <summary>
    /// Public entry point that starts each resolution with an empty set of visited styles.
    /// </summary>
    internal static int doStyleProperties(DocxWindows.DocxInfo docxInfo, DocxWindows.DocxStyle docxStyle,
        DocxWindows.DocxTblPr docxTblPr,
        DocxWindows.DocxPrgPr docxPrgPr, DocxWindows.DocxRunPr docxRunPr)
    {
        return doStyleProperties(docxInfo, docxStyle, docxTblPr, docxPrgPr, docxRunPr, new HashSet<DocxWindows.DocxStyle>());
    }

    /// <summary>
    /// Applies a style's whole basedOn chain into the given targets. The base styles are applied
    /// first, so the derived style's own elements are applied last. Returns 1, or -100 from any
    /// helper.
    /// </summary>
    private static int doStyleProperties(DocxWindows.DocxInfo docxInfo, DocxWindows.DocxStyle docxStyle,
        DocxWindows.DocxTblPr docxTblPr,
        DocxWindows.DocxPrgPr docxPrgPr, DocxWindows.DocxRunPr docxRunPr, HashSet<DocxWindows.DocxStyle> activeStyles)
    {
        DocxWindows.DocxStyle tmpDocxStyle;

        // The set is never emptied in this overload, so each style is applied at most once per
        // top-level call and a basedOn cycle ends at the first style seen again.
        if (!activeStyles.Add(docxStyle))
            return 1;

        if (docxStyle.basedOn != null)
        {
            tmpDocxStyle = findStyle(docxInfo, docxStyle.basedOn);
            if (tmpDocxStyle != null)
            {
                // The base is followed only when both styles have the same type; a paragraph style
                // based on a table style skips the base entirely.
                if (object.Equals(docxStyle.styleType, tmpDocxStyle.styleType))
                {
                    if (doStyleProperties(docxInfo, tmpDocxStyle, docxTblPr, docxPrgPr, docxRunPr, activeStyles) == -100)
                        return (-100);
                }
            }
        }

        DocumentFormat.OpenXml.OpenXmlElement pPrElement;
        DocumentFormat.OpenXml.OpenXmlElement rPrElement;
        DocumentFormat.OpenXml.OpenXmlElement tblPrElement;
        DocumentFormat.OpenXml.OpenXmlElement trPrElement;
        DocumentFormat.OpenXml.OpenXmlElement tcPrElement;

        DocxWindows.DocxTableStylePropertitesList DocxtblStylePr;

        tblPrElement = docxStyle.tblPrElement;
        // Each group of properties is applied only when its target object is non-null, so a caller
        // passes null to skip, for example, all table parts.
        if ((tblPrElement != null) && (docxTblPr != null))
        {
            if (ProcessTablePr(docxInfo, tblPrElement, docxTblPr, 0) == -100)
                return (-100);
        }

        trPrElement = docxStyle.trPrElement;
        if ((trPrElement != null) && (docxTblPr != null))
        {

            if (afj(docxInfo, trPrElement, docxTblPr) == -100)
                return (-100);
        }

        tcPrElement = docxStyle.tcPrElement;
        if ((tcPrElement != null) && (docxTblPr != null))
        {
            if (ParseTableProperties(docxInfo, tcPrElement, docxTblPr, 1) == -100)
                return (-100);
        }

        pPrElement = docxStyle.pPrElement;
        if ((pPrElement != null) && (docxPrgPr != null))
        {
            if (aby(docxInfo, pPrElement, docxPrgPr, null, 1, 0) == -100)
                return (-100);
        }

        rPrElement = docxStyle.rPrElement;
        if ((rPrElement != null) && (docxRunPr != null))
        {
            if (abu(docxInfo, rPrElement, docxRunPr, 1, null) == -100)
                return (-100);
        }

        DocxtblStylePr = docxStyle.tblStylePrElement;
        if ((DocxtblStylePr != null) && (docxTblPr != null))
        {
            // The override list is shared by reference. The base is applied first, so a derived
            // style with its own list replaces the base's list, and a derived style without one
            // keeps it.
            docxTblPr.tblStylePr = DocxtblStylePr;
        }

        return 1;
    }

    /// <summary>
    /// Public entry point that starts with an empty set. linkedStyle is the id of the style this
    /// call came from, so that the link back to it is not followed.
    /// </summary>
    internal static int doLinkedStyleProperties(DocxWindows.DocxInfo docxInfo, DocxWindows.DocxStyle docxStyle,
        string linkedStyle, DocxWindows.DocxPrgPr docxPrgPr, DocxWindows.DocxRunPr docxRunPr)
    {
        return doLinkedStyleProperties(docxInfo, docxStyle, linkedStyle, docxPrgPr, docxRunPr, new HashSet<DocxWindows.DocxStyle>());
    }

    /// <summary>
    /// Applies the basedOn chain, then the character style linked to this style, and then this
    /// style's own pPr and rPr. The style is removed from the set on exit, so the set holds only
    /// the current recursion path and a style reached again by another path is applied again.
    /// </summary>
    private static int doLinkedStyleProperties(DocxWindows.DocxInfo docxInfo, DocxWindows.DocxStyle docxStyle,
        string linkedStyle, DocxWindows.DocxPrgPr docxPrgPr, DocxWindows.DocxRunPr docxRunPr, HashSet<DocxWindows.DocxStyle> activeStyles)
    {
        DocxWindows.DocxStyle tmpDocxStyle;
        if (!activeStyles.Add(docxStyle))
            return 1;
        // Saves the style's own flag before the base chain can change it; the flag is restored at
        // the end and passed to aby.
        bool isStyle = docxStyle.isBasedOnStyle;
        if (docxStyle.basedOn != null)
        {
            tmpDocxStyle = findStyle(docxInfo, docxStyle.basedOn);
            if (tmpDocxStyle != null)
            {
                // The base is marked while its properties are applied, so the recursive call
                // passes 1 as aby's last argument for the base's pPr. The mark is cleared
                // afterwards.
                tmpDocxStyle.isBasedOnStyle = true;
                if (object.Equals(docxStyle.styleType, tmpDocxStyle.styleType))
                {
                    if (doLinkedStyleProperties(docxInfo, tmpDocxStyle, null, docxPrgPr, docxRunPr, activeStyles) == -100)
                        return (-100);
                }
                tmpDocxStyle.isBasedOnStyle = false;
            }
        }

        // Example: paragraph style Heading1 links to character style Heading1Char, which links
        // back. Here link Heading1Char is followed with linkedStyle set to Heading1, so inside
        // that call Heading1Char's link equals linkedStyle and the walk stops.
        if ((docxStyle.link != null) && (docxStyle.link.Equals(linkedStyle) != true))
        {
            tmpDocxStyle = findStyle(docxInfo, docxStyle.link);
            if (tmpDocxStyle != null)
            {
                // Only a linked character style is followed. Its run properties go into docxRunPr,
                // and no paragraph target is passed on.
                if (object.Equals(DocumentFormat.OpenXml.Wordprocessing.StyleValues.Character, tmpDocxStyle.styleType))
                {
                    if (doTableLinkedStyleProperties(docxInfo, tmpDocxStyle, docxStyle.styleId, docxRunPr, activeStyles) == -100)
                        return -100;
                }
            }
        }

        DocumentFormat.OpenXml.OpenXmlElement element;

        element = docxStyle.pPrElement;
        if ((element != null) && (docxPrgPr != null))
        {
            if (aby(docxInfo, element, docxPrgPr, null, 1, isStyle ? 1 : 0) == -100)
                return (-100);
        }

        element = docxStyle.rPrElement;
        if ((element != null) && (docxRunPr != null))
        {
            if (abu(docxInfo, element, docxRunPr, 1, null) == -100)
                return (-100);
        }

        // Restores the saved flag and removes the style from the path, so sibling branches and
        // later calls see it as unvisited.
        docxStyle.isBasedOnStyle = isStyle;
        activeStyles.Remove(docxStyle);

        return 1;

    }
    /// <summary>
    /// Public entry point for character-style resolution, starting with an empty set.
    /// </summary>
    internal static int doTableLinkedStyleProperties(DocxWindows.DocxInfo docxInfo, DocxWindows.DocxStyle docxStyle,
        string linkedStyle, DocxWindows.DocxRunPr docxRunPr)
    {
        return doTableLinkedStyleProperties(docxInfo, docxStyle, linkedStyle, docxRunPr, new HashSet<DocxWindows.DocxStyle>());
    }

    /// <summary>
    /// Mirrors doLinkedStyleProperties for character styles: it applies the basedOn chain, then a
    /// linked paragraph style's run properties, then this style's own rPr. Only docxRunPr is
    /// written.
    /// </summary>
    private static int doTableLinkedStyleProperties(DocxWindows.DocxInfo docxInfo, DocxWindows.DocxStyle docxStyle,
        string linkedStyle, DocxWindows.DocxRunPr docxRunPr, HashSet<DocxWindows.DocxStyle> activeStyles)
    {
        DocxWindows.DocxStyle tmpDocxStyle;
        if (!activeStyles.Add(docxStyle))
            return 1;
        if (docxStyle.basedOn != null)
        {
            tmpDocxStyle = findStyle(docxInfo, docxStyle.basedOn);
            if (tmpDocxStyle != null)
            {
                if (object.Equals(docxStyle.styleType, tmpDocxStyle.styleType))
                {
                    if (doTableLinkedStyleProperties(docxInfo, tmpDocxStyle, null, docxRunPr, activeStyles) == -100)
                        return (-100);
                }
            }
        }

        if ((docxStyle.link != null) && (docxStyle.link.Equals(linkedStyle) != true))
        {
            tmpDocxStyle = findStyle(docxInfo, docxStyle.link);
            if (tmpDocxStyle != null)
            {
                // A linked paragraph style is resolved with null as its paragraph target, so only
                // its run properties reach docxRunPr, and this style's id is passed to stop the
                // link back.
                if (object.Equals(DocumentFormat.OpenXml.Wordprocessing.StyleValues.Paragraph, tmpDocxStyle.styleType))
                {
                    if (doLinkedStyleProperties(docxInfo, tmpDocxStyle, docxStyle.styleId, null, docxRunPr, activeStyles) == -100)
                        return (-100);
                }
            }
        }

        DocumentFormat.OpenXml.OpenXmlElement element;

        element = docxStyle.rPrElement;
        if ((element != null) && (docxRunPr != null))
        {
            if (abu(docxInfo, element, docxRunPr, 1, null) == -100)
                return (-100);
        }

        activeStyles.Remove(docxStyle);
        return 1;
    }

    /// <summary>
    /// Fills the table drawing properties as if the table opened at the current paragraph position,
    /// with both absolute-position flags cleared. Right-to-left follows the paragraph's text
    /// direction or the table's own (bidiVisual).
    /// </summary>
    internal unsafe static void SimulateOpening(DocxWindows.DocxInfo docxInfo, TableProperties* pDrawTblPr, DocxWindows.DocxTblPr docxTblPr, DocxWindows.DocxTableHeight docxTableHeight)
    {
        // The left offset is the table indent plus the accumulated left div margin.
        pDrawTblPr->tbllX = docxTblPr.tableIndent + docxTableHeight.dTotalLeftDivMargin;
        pDrawTblPr->bVerticalAbsXPos = 0;
        pDrawTblPr->bHorizontalAbsYPos = 0;
        // The table's start position is stored on the shared controls before CalculateXPos runs,
        // and CalculateXPos receives docxInfo.
        docxInfo.controls.xPrgPos = docxTableHeight.xTableStartPos;
        // tableWidth is passed twice. The right-to-left argument is 1 when the paragraph's
        // direction or the table's bBidivisual is set, while bRtlTable below uses the paragraph's
        // direction alone.
        pDrawTblPr->xPos = CalculateXPos(docxInfo, docxInfo.docxPrgPr, docxTableHeight.tableWidth,
            docxTableHeight.tableWidth, 0, 0, 1, docxInfo.docxPrgPr.textDirection || docxTblPr.bBidivisual != 0 ? 1 : 0);
        pDrawTblPr->yPos = docxInfo.controls.yStartPos;
        pDrawTblPr->yPosFrameType = 3;
        pDrawTblPr->xPosFrameType = 5;
        pDrawTblPr->bRtlTable = docxInfo.docxPrgPr.textDirection ? 1 : 0;
        pDrawTblPr->tableMinWidth = 0;
    }

    internal static void SimulateOpeningRow(RowProperties DrawRowPr, DocxWindows.DocxTableRow docxRowPr)
    {
    }

    /// <summary>
    /// Copies only these twelve band, edge-row, edge-column and corner flags; any other field of
    /// dstCnfStyle is left unchanged. Both arguments must be non-null.
    /// </summary>
    internal static void copyConditionalFormatStyle(DocxWindows.DocxConditionalFormatStyle dstCnfStyle, DocxWindows.DocxConditionalFormatStyle srcCnfStyle)
    {
        dstCnfStyle.band1Horz = srcCnfStyle.band1Horz;
        dstCnfStyle.band1Vert = srcCnfStyle.band1Vert;
        dstCnfStyle.band2Horz = srcCnfStyle.band2Horz;
        dstCnfStyle.band2Vert = srcCnfStyle.band2Vert;
        dstCnfStyle.firstCol = srcCnfStyle.firstCol;
        dstCnfStyle.firstRow = srcCnfStyle.firstRow;
        dstCnfStyle.lastCol = srcCnfStyle.lastCol;
        dstCnfStyle.lastRow = srcCnfStyle.lastRow;
        dstCnfStyle.neCell = srcCnfStyle.neCell;
        dstCnfStyle.nwCell = srcCnfStyle.nwCell;
        dstCnfStyle.seCell = srcCnfStyle.seCell;
        dstCnfStyle.swCell = srcCnfStyle.swCell;
    }
    /// <summary>
    /// Converts the gridCol widths of a tblGrid element into docxTblPr.gridColumn. For a table that
    /// is not floating and starts inside a square-wrapped shape's vertical span, it then either
    /// narrows the columns or moves the table below the shape. Always returns 1.
    /// </summary>
    internal static int doTableGrid(DocxInfo docxInfo, OpenXmlElement element, DocxWindows.DocxTblPr docxTblPr, DocxWindows.DocxTableHeight docxTableHeight)
    {
        int i, nl, listCount = 0;

        DocumentFormat.OpenXml.Wordprocessing.GridColumn gridColumn;
        OpenXmlElement subElement = ((DocumentFormat.OpenXml.Wordprocessing.TableGrid)element).GetFirstChild<OpenXmlElement>();

        if (subElement != null)
        {
            do
            {
                if ((subElement as DocumentFormat.OpenXml.Wordprocessing.GridColumn) != null)
                {
                    // At most 150 columns are stored; later gridCol elements are skipped and not
                    // counted in gridColumnCount.
                    if (listCount < 150)
                    {
                        gridColumn = (DocumentFormat.OpenXml.Wordprocessing.GridColumn)subElement;
                        // Each width goes through NumberOnePoint4MillimetersOrADotOnTheScreen with
                        // the page DPI and culture, and the result is stored as the column's
                        // width.
                        docxTblPr.gridColumn[listCount] = DocxWindows.ExportDocument.NumberOnePoint4MillimetersOrADotOnTheScreen(gridColumn.Width.Value, docxInfo.pageDPI, docxInfo.culture);
                        listCount++;
                    }
                }
                subElement = subElement.NextSibling();
            } while (subElement != null);
        }

        // The count equals the number of columns actually stored, at most 150.
        docxTblPr.gridColumnCount = listCount;

        // map the adjust for the square wrapping
        if (docxInfo.bSquareWrap == 1)
        {
            // Floating tables are not adjusted against square-wrapped shapes.
            if (docxTblPr.floatTable == 0)
            {
                // Finds the first shape whose span strictly contains the current yPos. When none
                // does, i ends equal to wrapSquareCount and nothing is adjusted.
                for (i = 0; i < docxInfo.wrapSquareCount; i++)
                {
                    if (docxInfo.controls.yPos > docxInfo.wrapSquareArray[i].yPos)
                    {
                        if (docxInfo.controls.yPos < docxInfo.wrapSquareArray[i].yPos +
                            docxInfo.wrapSquareArray[i].height)
                        {
                            break;
                        }
                    }
                }
                if (i < docxInfo.wrapSquareCount)
                {
                    // move to compat only, as other applications dont do this wrapping
                    if (docxInfo.docxDocSettings.compatibilityMode <= 14 &&
                        docxTblPr.bPrefTableWidth != 1)
                    {
                        // Sums the stored column widths to find the table's right edge.
                        double wrapTableWidth = 0;
                        for (nl = 0; nl < docxTblPr.gridColumnCount; nl++)
                        {
                            wrapTableWidth += docxTblPr.gridColumn[nl];
                        }
                        double wrapDifference = (docxTblPr.tableIndent + wrapTableWidth + docxTableHeight.dTotalLeftDivMargin) -
                            docxInfo.wrapSquareArray[i].xPos;

                        // Example: indent 10, margin 0 and two columns of 100 give a right edge of
                        // 210. With the shape at xPos 180 the difference is 30, so each column
                        // loses 15 and becomes 85. An edge left of the shape gives a negative
                        // difference, and the columns then widen.
                        double tablePortion = wrapDifference / (docxTblPr.gridColumnCount);

                        for (nl = 0; nl < docxTblPr.gridColumnCount; nl++)
                            docxTblPr.gridColumn[nl] -= tablePortion;
                    }
                    else
                    {
                        // Example: a shape at yPos 100 with height 50 and a current yPos of 120
                        // gives 30. The table is recorded as wrapped by 30, and yPos moves to 150,
                        // the shape's bottom.
                        docxTableHeight.bWrappedTable = 1;
                        double tmpVal = docxInfo.wrapSquareArray[i].yPos + docxInfo.wrapSquareArray[i].height -
                            docxInfo.controls.yPos;
                        docxTableHeight.dWrappedValue = tmpVal;
                        docxInfo.controls.yPos += tmpVal;

                        // if there is an overlapped table, clear it, as after
                        //  this table cant in
                        if (docxInfo.tableOverLapped.bOverLapped == 1)
                        {
                            // An overlapped table is cleared only when its yPos equals the yPos of
                            // the shape the table was just moved below.
                            if (docxInfo.tableOverLapped.yPos == docxInfo.wrapSquareArray[i].yPos)
                                docxInfo.tableOverLapped.bOverLapped = 0;
                        }
                    }
                }
            }
        }

        return (1);
    }
}
