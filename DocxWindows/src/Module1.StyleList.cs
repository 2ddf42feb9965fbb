/*
 * Loads a Word package's theme and style definitions into a singly linked list of style records on
 * docxInfo and builds the default paragraph and run property records from the document defaults
 * and from default styles. aek is the loader and must run before the lookup and resolve methods,
 * because ael, aem, aeo, aep and aeq all search the list it builds. aeo, aep and aeq apply a style
 * by first recursing into its basedOn ancestor, so nearer styles are written later and override
 * inherited values. aen applies one conditional table-style block, and afb reads table grid widths
 * and adjusts them around square-wrapped shapes. Most methods return 1 to go on and pass -100 up
 * unchanged.
 */
using System;


using System.Data.SqlClient;
using System.Windows;

using DocumentFormat.OpenXml.Spreadsheet;
using DocumentFormat.OpenXml;
using DocumentFormat.OpenXml.Packaging;
using DocumentFormat.OpenXml.Wordprocessing;
using DocumentFormat.OpenXml.VariantTypes;
using DocumentFormat.OpenXml.Drawing;

using WordprocessingDrawing = DocumentFormat.OpenXml.Drawing.Wordprocessing;

internal unsafe partial class Module1
{
/// <summary>
/// aek returns 1 when the whole load finishes, otherwise the first result from qv that is not 1, or
/// -100 from aby or abu; docxInfo.docxStyles must already exist because its first field is read
/// without a null check.
/// </summary>
internal static int aek(DocxWindows.DocxInfo docxInfo)
{
	// flag never changes, so the final loop only applies styles whose default attribute is true.
	bool flag = true;
	int returnValue;
	int num = 0;
	// These fallback theme fonts are set before the theme is read, so a package without a theme
	// part keeps them.
	docxInfo.docxThemeFonts.major = new DocxWindows.DocxThemeFont();
	docxInfo.docxThemeFonts.major.cs = "Times New Roman";
	docxInfo.docxThemeFonts.major.latin = "Times New Roman";
	docxInfo.docxThemeFonts.minor = new DocxWindows.DocxThemeFont();
	docxInfo.docxThemeFonts.minor.cs = "Arial";
	docxInfo.docxThemeFonts.minor.latin = "Arial";
	if (docxInfo.docPart.ThemePart != null)
	{
		ReadThemeFonts(docxInfo);
		ReadThemeColors(docxInfo);
		// After each stage qv's result is checked, and any value other than 1 ends the load and is
		// returned as it is.
		returnValue = Module1.qv(docxInfo.pDispatchExtra);
		if (returnValue != 1)
		{
			return returnValue;
		}
	}
	StyleDefinitionsPart styleDefinitionsPart = docxInfo.docPart.StyleDefinitionsPart;
	if (styleDefinitionsPart != null && styleDefinitionsPart.Styles.StylesPart != null)
	{
		// Every direct child of the styles root is visited, but only Style elements create records
		// and are counted in num; other children are stepped over.
		OpenXmlElement openXmlElement = styleDefinitionsPart.Styles.GetFirstChild<OpenXmlElement>();
		if (openXmlElement != null)
		{
			do
			{
				if (openXmlElement is DocumentFormat.OpenXml.Wordprocessing.Style)
				{
					num++;
					DocumentFormat.OpenXml.Wordprocessing.Style style = (DocumentFormat.OpenXml.Wordprocessing.Style)openXmlElement;
					// Each style is appended at the tail, so list order matches document order:
					// three styles A, B, C give first→A→B→C with last at C and num 3. Duplicate
					// ids are appended, not merged, and ael then finds the earliest.
					if (docxInfo.docxStyles.first == null)
					{
						DocxWindows.DocxStyle docxStyle = new DocxWindows.DocxStyle();
						docxInfo.docxStyles.last = docxStyle;
						docxInfo.docxStyles.first = docxStyle;
						docxInfo.docxStyles.last.next = null;
					}
					else
					{
						docxInfo.docxStyles.last.next = new DocxWindows.DocxStyle();
						DocxWindows.DocxStyles docxStyles = docxInfo.docxStyles;
						docxStyles.last = docxStyles.last.next;
					}
					// An attribute that is missing leaves the matching record field at its
					// default.
					if (style.StyleId != null)
					{
						string value = style.StyleId.Value;
						docxInfo.docxStyles.last.styleId = value;
					}
					if (style.Default != null)
					{
						docxInfo.docxStyles.last.defaultStyle = style.Default.Value;
					}
					if (style.Type != null)
					{
						docxInfo.docxStyles.last.styleType = style.Type.Value;
					}
					// For each property container only its first child element is stored, and
					// readers such as aem walk on from it with NextSibling; an empty container
					// stores null.
					OpenXmlElement openXmlElement2 = style.GetFirstChild<OpenXmlElement>();
					if (openXmlElement2 != null)
					{
						do
						{
							if (openXmlElement2 is StyleName)
							{
								if (((StyleName)openXmlElement2).Val != null)
								{
									string value3 = ((StyleName)openXmlElement2).Val.Value;
									docxInfo.docxStyles.last.styleName = value3;
								}
							}
							else if (openXmlElement2 is BasedOn)
							{
								if (((BasedOn)openXmlElement2).Val != null)
								{
									string value4 = ((BasedOn)openXmlElement2).Val.Value;
									docxInfo.docxStyles.last.basedOn = value4;
								}
							}
							else if (openXmlElement2 is LinkedStyle)
							{
								if (((LinkedStyle)openXmlElement2).Val != null)
								{
									string value5 = ((LinkedStyle)openXmlElement2).Val.Value;
									docxInfo.docxStyles.last.link = value5;
								}
							}
							else if (openXmlElement2 is StyleParagraphProperties)
							{
								docxInfo.docxStyles.last.pPrElement = ((StyleParagraphProperties)openXmlElement2).GetFirstChild<OpenXmlElement>();
							}
							else if (openXmlElement2 is StyleRunProperties)
							{
								docxInfo.docxStyles.last.rPrElement = ((StyleRunProperties)openXmlElement2).GetFirstChild<OpenXmlElement>();
							}
							else if (openXmlElement2 is StyleTableProperties)
							{
								docxInfo.docxStyles.last.tblPrElement = ((StyleTableProperties)openXmlElement2).GetFirstChild<OpenXmlElement>();
							}
							else if (openXmlElement2 is StyleTableCellProperties)
							{
								docxInfo.docxStyles.last.tcPrElement = ((StyleTableCellProperties)openXmlElement2).GetFirstChild<OpenXmlElement>();
							}
							else if (openXmlElement2 is TableStyleConditionalFormattingTableRowProperties)
							{
								docxInfo.docxStyles.last.trPrElement = ((TableStyleConditionalFormattingTableRowProperties)openXmlElement2).GetFirstChild<OpenXmlElement>();
							}
							else if (openXmlElement2 is TableStyleProperties)
							{
								// Each tblStylePr child of the style is handed to
								// ReadTableStyleOverride along with the current record.
								ReadTableStyleOverride(docxInfo.docxStyles.last, openXmlElement2);
							}
							openXmlElement2 = openXmlElement2.NextSibling();
						}
						while (openXmlElement2 != null);
					}
					returnValue = Module1.qv(docxInfo.pDispatchExtra);
					if (returnValue != 1)
					{
						return returnValue;
					}
				}
				openXmlElement = openXmlElement.NextSibling();
			}
			while (openXmlElement != null);
		}
	}
	// Each default record is created only when it does not exist yet, so records already set on
	// docxInfo are kept; paragraph records are initialised with the style count num.
	if (docxInfo.docxPrgPrDefault == null)
	{
		DocxWindows.DocxPrgPr docxPrgPr = new DocxWindows.DocxPrgPr();
		docxInfo.docxPrgPrDefault = docxPrgPr;
		DocxWindows.ExportDocument.ParagraphInitRemember(docxPrgPr, num);
	}
	if (docxInfo.docxRunPrDefault == null)
	{
		DocxWindows.DocxRunPr docxRunPr = new DocxWindows.DocxRunPr();
		docxInfo.docxRunPrDefault = docxRunPr;
		DocxWindows.ExportDocument.RunInitVars(docxRunPr);
	}
	if (docxInfo.docxPrgPrDefaultNoStyle == null)
	{
		DocxWindows.DocxPrgPr docxPrgPr2 = new DocxWindows.DocxPrgPr();
		docxInfo.docxPrgPrDefaultNoStyle = docxPrgPr2;
		DocxWindows.ExportDocument.ParagraphInitRemember(docxPrgPr2, num);
	}
	if (docxInfo.docxRunPrDefaultNoStyle == null)
	{
		DocxWindows.DocxRunPr docxRunPr2 = new DocxWindows.DocxRunPr();
		docxInfo.docxRunPrDefaultNoStyle = docxRunPr2;
		DocxWindows.ExportDocument.RunInitVars(docxRunPr2);
	}
	if (docxInfo.tempdocxPrgPrDefault == null)
	{
		DocxWindows.DocxPrgPr docxPrgPr3 = new DocxWindows.DocxPrgPr();
		docxInfo.tempdocxPrgPrDefault = docxPrgPr3;
		DocxWindows.ExportDocument.ParagraphInitRemember(docxPrgPr3, num);
	}
	if (docxInfo.tempdocxRunPrDefault == null)
	{
		DocxWindows.DocxRunPr docxRunPr3 = new DocxWindows.DocxRunPr();
		docxInfo.tempdocxRunPrDefault = docxRunPr3;
		DocxWindows.ExportDocument.RunInitVars(docxRunPr3);
	}
	if (docxInfo.tempdocxPrgPrDefaultNoStyle == null)
	{
		DocxWindows.DocxPrgPr docxPrgPr4 = new DocxWindows.DocxPrgPr();
		docxInfo.tempdocxPrgPrDefaultNoStyle = docxPrgPr4;
		DocxWindows.ExportDocument.ParagraphInitRemember(docxPrgPr4, num);
	}
	if (docxInfo.tempdocxRunPrDefaultNoStyle == null)
	{
		DocxWindows.DocxRunPr docxRunPr4 = new DocxWindows.DocxRunPr();
		docxInfo.tempdocxRunPrDefaultNoStyle = docxRunPr4;
		DocxWindows.ExportDocument.RunInitVars(docxRunPr4);
	}
	returnValue = Module1.qv(docxInfo.pDispatchExtra);
	if (returnValue != 1)
	{
		return returnValue;
	}
	// From aby and abu only -100 is acted on; hasPrgPrDefault is set whenever pPrDefault exists,
	// whatever else aby returned.
	if (styleDefinitionsPart != null && styleDefinitionsPart.Styles.DocDefaults != null)
	{
		if (styleDefinitionsPart.Styles.DocDefaults.ParagraphPropertiesDefault != null)
		{
			OpenXmlElement child = styleDefinitionsPart.Styles.DocDefaults.ParagraphPropertiesDefault.GetFirstChild<OpenXmlElement>();
			returnValue = Module1.aby(docxInfo, child, docxInfo.docxPrgPrDefault, null, 1, 0);
			if (returnValue == -100)
			{
				return -100;
			}
			docxInfo.hasPrgPrDefault = 1;
		}
		if (styleDefinitionsPart.Styles.DocDefaults.RunPropertiesDefault != null)
		{
			OpenXmlElement child2 = styleDefinitionsPart.Styles.DocDefaults.RunPropertiesDefault.GetFirstChild<OpenXmlElement>();
			returnValue = Module1.abu(docxInfo, child2, docxInfo.docxRunPrDefault, 1, null);
			if (returnValue == -100)
			{
				return -100;
			}
		}
		// fontSize and justification are saved after docDefaults but before default styles are
		// applied, so the checks below can tell whether a default style changed them. Without
		// docDefaults this snapshot is not taken here.
		DocxWindows.DocxRunPr docxRunPr5 = docxInfo.docxRunPrDefault;
		docxRunPr5.defaultFontSize = docxRunPr5.fontSize;
		DocxWindows.DocxPrgPr docxPrgPr5 = docxInfo.docxPrgPrDefault;
		docxPrgPr5.defaultJustification = docxPrgPr5.justification;
	}
	// These copies run before the default-style loop, so the values passed between the two pairs
	// come from docDefaults alone.
	DocxWindows.ExportDocument.CopyPrgPrs(docxInfo.docxPrgPrDefaultNoStyle, docxInfo.docxPrgPrDefault);
	DocxWindows.ExportDocument.CopyRunPrs(docxInfo.docxRunPrDefaultNoStyle, docxInfo.docxRunPrDefault);
	DocxWindows.DocxStyle first = docxInfo.docxStyles.first;
	if (first != null)
	{
		do
		{
			// Every style marked default, of any type, is applied in list order into the same two
			// default records, so a later default style overwrites an earlier one.
			if (first.defaultStyle == flag)
			{
				OpenXmlElement pPrElement = first.pPrElement;
				if (pPrElement != null)
				{
					returnValue = Module1.aby(docxInfo, pPrElement, docxInfo.docxPrgPrDefault, null, 1, 0);
					if (returnValue == -100)
					{
						return -100;
					}
				}
				OpenXmlElement rPrElement = first.rPrElement;
				if (rPrElement != null)
				{
					returnValue = Module1.abu(docxInfo, rPrElement, docxInfo.docxRunPrDefault, 1, null);
					if (returnValue == -100)
					{
						return -100;
					}
				}
				DocxWindows.DocsDocSettings docxDocSettings = docxInfo.docxDocSettings;
				// Example: docDefaults gave defaultFontSize 24 and a default style then set
				// fontSize 22; both are 22 or 24 and they differ, so the flag is set. A size such
				// as 20 never sets it, and this code only sets the flag, never clears it.
				if (docxDocSettings.overrideTableStyleFontSizeAndJustification == 0)
				{
					DocxWindows.DocxRunPr docxRunPr3 = docxInfo.docxRunPrDefault;
					int num2 = docxRunPr3.fontSize;
					if (num2 == 22 || num2 == 24)
					{
						int defaultFontSize = docxRunPr3.defaultFontSize;
						if ((defaultFontSize == 22 || defaultFontSize == 24) && num2 != defaultFontSize)
						{
							docxDocSettings.setDefaultFontSizeToTableStyle = 1;
						}
					}
				}
				if (docxInfo.docxDocSettings.overrideTableStyleFontSizeAndJustification == 0)
				{
					DocxWindows.DocxPrgPr docxPrgPr3 = docxInfo.docxPrgPrDefault;
					DocumentFormat.OpenXml.Wordprocessing.JustificationValues justification = docxPrgPr3.justification;
					// The justification flag is set only when a default style leaves Left in place
					// of a non-Left docDefaults value.
					if (justification == DocumentFormat.OpenXml.Wordprocessing.JustificationValues.Left && docxPrgPr3.defaultJustification != DocumentFormat.OpenXml.Wordprocessing.JustificationValues.Left)
					{
						docxInfo.docxDocSettings.setDefaultJustificationToTableStyle = 1;
					}
				}
			}
			first = first.next;
		}
		while (first != null);
	}
	return Module1.qv(docxInfo.pDispatchExtra);
}
/// <summary>
/// ael does a linear search from the head and returns the first record whose styleId equals the
/// argument, or, for records with no styleId, whose styleName does; with no match, an empty list or
/// a null argument it returns null.
/// </summary>
internal static DocxWindows.DocxStyle ael(DocxWindows.DocxInfo docxInfo, string styleId)
{
	DocxWindows.DocxStyle first = docxInfo.docxStyles.first;
	if (first != null)
	{
		do
		{
			if ((first.styleId != null && first.styleId.Equals(styleId)) || (first.styleId == null && first.styleName != null && first.styleName.Equals(styleId)))
			{
				return first;
			}
			first = first.next;
		}
		while (first != null);
	}
	return null;
}
/// <summary>
/// aem returns the numbering id from the numPr of the style named by numStyleLink, or -1 when the
/// link is null, the style is not found, or no numId child is present. The first numPr that holds a
/// numId wins.
/// </summary>
internal static int aem(DocxWindows.DocxInfo docxInfo, string numStyleLink)
{
	if (numStyleLink == null)
	{
		return -1;
	}
	DocxWindows.DocxStyle docxStyle = Module1.ael(docxInfo, numStyleLink);
	if (docxStyle != null)
	{
		OpenXmlElement openXmlElement = docxStyle.pPrElement;
		while (openXmlElement != null)
		{
			if (openXmlElement is NumberingProperties)
			{
				OpenXmlElement openXmlElement2 = openXmlElement.GetFirstChild<OpenXmlElement>();
				while (openXmlElement2 != null)
				{
					if (openXmlElement2 is NumberingId)
					{
						return ((NumberingId)openXmlElement2).Val.Value;
					}
					openXmlElement2 = openXmlElement2.NextSibling();
				}
			}
			openXmlElement = openXmlElement.NextSibling();
		}
	}
	return -1;
}
/// <summary>
/// aen casts the parent of tblStylePrElement to TableStyleProperties, so the element must sit
/// directly under a tblStylePr. Its parts are applied in the order tblPr, trPr, tcPr, pPr, rPr, and
/// it stops at the first -100, ignoring other results.
/// </summary>
internal static int aen(DocxWindows.DocxInfo docxInfo, OpenXmlElement tblStylePrElement, int useLocal, DocxWindows.DocxPrgPr docxPrgPr, DocxWindows.DocxRunPr docxRunPr, DocxWindows.DocxTblPr docxTblPr)
{
	DocxWindows.DocxTableStylePropertites docxTableStylePropertites = new DocxWindows.DocxTableStylePropertites();
	TableStyleProperties tableStyleProperties = (TableStyleProperties)tblStylePrElement.Parent;
	if (tableStyleProperties.TableStyleConditionalFormattingTableProperties != null)
	{
		OpenXmlElement child = tableStyleProperties.TableStyleConditionalFormattingTableProperties.GetFirstChild<OpenXmlElement>();
		int returnValue;
		// When useLocal is zero the results go into the caller's docxTblPr, docxPrgPr and
		// docxRunPr; otherwise they go into the new docxTableStylePropertites record created
		// above.
		if (useLocal != 0)
		{
			returnValue = Module1.ProcessTablePr(docxInfo, child, docxTableStylePropertites.tblPr, 1);
		}
		else
		{
			returnValue = Module1.ProcessTablePr(docxInfo, child, docxTblPr, 1);
		}
		if (returnValue == -100)
		{
			return -100;
		}
	}
	if (tableStyleProperties.TableStyleConditionalFormattingTableRowProperties != null)
	{
		OpenXmlElement child2 = tableStyleProperties.TableStyleConditionalFormattingTableRowProperties.GetFirstChild<OpenXmlElement>();
		int returnValue2;
		if (useLocal != 0)
		{
			returnValue2 = Module1.afj(docxInfo, child2, docxTableStylePropertites.tblPr);
		}
		else
		{
			returnValue2 = Module1.afj(docxInfo, child2, docxTblPr);
		}
		if (returnValue2 == -100)
		{
			return -100;
		}
	}
	if (tableStyleProperties.TableStyleConditionalFormattingTableCellProperties != null)
	{
		OpenXmlElement child3 = tableStyleProperties.TableStyleConditionalFormattingTableCellProperties.GetFirstChild<OpenXmlElement>();
		int returnValue3;
		if (useLocal != 0)
		{
			// The local tcPr call passes 0 as the last argument, while the path into the caller's
			// record passes 1.
			returnValue3 = ParseTableProperties(docxInfo, child3, docxTableStylePropertites.tblPr, 0);
		}
		else
		{
			returnValue3 = ParseTableProperties(docxInfo, child3, docxTblPr, 1);
		}
		if (returnValue3 == -100)
		{
			return -100;
		}
	}
	if (tableStyleProperties.StyleParagraphProperties != null)
	{
		OpenXmlElement child4 = tableStyleProperties.StyleParagraphProperties.GetFirstChild<OpenXmlElement>();
		int returnValue4;
		if (useLocal != 0)
		{
			returnValue4 = Module1.aby(docxInfo, child4, docxTableStylePropertites.pPr, null, 1, 0);
		}
		else
		{
			returnValue4 = Module1.aby(docxInfo, child4, docxPrgPr, null, 1, 0);
		}
		if (returnValue4 == -100)
		{
			return -100;
		}
	}
	if (tableStyleProperties.RunPropertiesBaseStyle != null)
	{
		OpenXmlElement child5 = tableStyleProperties.RunPropertiesBaseStyle.GetFirstChild<OpenXmlElement>();
		int returnValue5;
		if (useLocal != 0)
		{
			returnValue5 = Module1.abu(docxInfo, child5, docxTableStylePropertites.rPr, 1, null);
		}
		else
		{
			returnValue5 = Module1.abu(docxInfo, child5, docxRunPr, 1, null);
		}
		if (returnValue5 == -100)
		{
			return -100;
		}
	}
	return 1;
}
/// <summary>
/// aeo applies a table style into whichever of docxTblPr, docxPrgPr and docxRunPr are not null. The
/// basedOn ancestor is applied first, and only when its styleType matches, so in a chain C basedOn
/// B basedOn A the order is A, B, C and C's values win.
/// </summary>
internal static int aeo(DocxWindows.DocxInfo docxInfo, DocxWindows.DocxStyle docxStyle, DocxWindows.DocxTblPr docxTblPr, DocxWindows.DocxPrgPr docxPrgPr, DocxWindows.DocxRunPr docxRunPr)
{
	if (docxStyle.basedOn != null)
	{
		DocxWindows.DocxStyle docxStyle2 = Module1.ael(docxInfo, docxStyle.basedOn);
		if (docxStyle2 != null && object.Equals(docxStyle.styleType, docxStyle2.styleType) && Module1.aeo(docxInfo, docxStyle2, docxTblPr, docxPrgPr, docxRunPr) == -100)
		{
			return -100;
		}
	}
	DocxWindows.DocxTableStylePropertitesList docxTableStylePropertitesList = docxStyle.tblStylePrElement;
	if (docxStyle.tblPrElement != null && docxTblPr != null && Module1.ProcessTablePr(docxInfo, docxStyle.tblPrElement, docxTblPr, 0) == -100)
	{
		return -100;
	}
	if (docxStyle.trPrElement != null && docxTblPr != null && Module1.afj(docxInfo, docxStyle.trPrElement, docxTblPr) == -100)
	{
		return -100;
	}
	if (docxStyle.tcPrElement != null && docxTblPr != null && ParseTableProperties(docxInfo, docxStyle.tcPrElement, docxTblPr, 1) == -100)
	{
		return -100;
	}
	if (docxStyle.pPrElement != null && docxPrgPr != null && Module1.aby(docxInfo, docxStyle.pPrElement, docxPrgPr, null, 1, 0) == -100)
	{
		return -100;
	}
	if (docxStyle.rPrElement != null && docxRunPr != null && Module1.abu(docxInfo, docxStyle.rPrElement, docxRunPr, 1, null) == -100)
	{
		return -100;
	}
	// A style with a conditional-format list replaces docxTblPr.tblStylePr, and since this runs
	// after the recursion the nearest style that has a list decides the result.
	if (docxTableStylePropertitesList != null && docxTblPr != null)
	{
		docxTblPr.tblStylePr = docxTableStylePropertitesList;
	}
	return 1;
}
/// <summary>
/// aep applies a paragraph style and, through its link, the linked character style's run
/// properties. linkedStyle names the style that called in through a link, so that link is not
/// followed back.
/// </summary>
internal static int aep(DocxWindows.DocxInfo docxInfo, DocxWindows.DocxStyle docxStyle, string linkedStyle, DocxWindows.DocxPrgPr docxPrgPr, DocxWindows.DocxRunPr docxRunPr)
{
	bool isBasedOnStyle = docxStyle.isBasedOnStyle;
	if (docxStyle.basedOn != null)
	{
		DocxWindows.DocxStyle docxStyle2 = Module1.ael(docxInfo, docxStyle.basedOn);
		if (docxStyle2 != null)
		{
			// While an ancestor is being applied it is marked isBasedOnStyle, and aby receives 1
			// as its last argument for it; the mark is cleared once the recursion returns.
			docxStyle2.isBasedOnStyle = true;
			if (object.Equals(docxStyle.styleType, docxStyle2.styleType) && Module1.aep(docxInfo, docxStyle2, null, docxPrgPr, docxRunPr) == -100)
			{
				return -100;
			}
			docxStyle2.isBasedOnStyle = false;
		}
	}
	// Example: Heading1 links to Heading1Char, so aep(Heading1, null) calls aeq(Heading1Char,
	// "Heading1"), and Heading1Char's link back to Heading1 equals linkedStyle and is skipped. The
	// linked style is applied before this style's own rPr, so the own values win.
	if (docxStyle.link != null && !docxStyle.link.Equals(linkedStyle))
	{
		DocxWindows.DocxStyle docxStyle3 = Module1.ael(docxInfo, docxStyle.link);
		if (docxStyle3 != null && object.Equals(DocumentFormat.OpenXml.Wordprocessing.StyleValues.Character, docxStyle3.styleType) && Module1.aeq(docxInfo, docxStyle3, docxStyle.styleId, docxRunPr) == -100)
		{
			return -100;
		}
	}
	if (docxStyle.pPrElement != null && docxPrgPr != null && Module1.aby(docxInfo, docxStyle.pPrElement, docxPrgPr, null, 1, isBasedOnStyle ? 1 : 0) == -100)
	{
		return -100;
	}
	if (docxStyle.rPrElement != null && docxRunPr != null && Module1.abu(docxInfo, docxStyle.rPrElement, docxRunPr, 1, null) == -100)
	{
		return -100;
	}
	// The value saved on entry is put back, so a call made for an ancestor ends with the value
	// that the caller set.
	docxStyle.isBasedOnStyle = isBasedOnStyle;
	return 1;
}
/// <summary>
/// aeq is the character-style counterpart of aep and fills only run properties; a linked paragraph
/// style is applied through aep with a null paragraph target, so it contributes only its rPr.
/// </summary>
internal static int aeq(DocxWindows.DocxInfo docxInfo, DocxWindows.DocxStyle docxStyle, string linkedStyle, DocxWindows.DocxRunPr docxRunPr)
{
	if (docxStyle.basedOn != null)
	{
		DocxWindows.DocxStyle docxStyle2 = Module1.ael(docxInfo, docxStyle.basedOn);
		if (docxStyle2 != null && object.Equals(docxStyle.styleType, docxStyle2.styleType) && Module1.aeq(docxInfo, docxStyle2, null, docxRunPr) == -100)
		{
			return -100;
		}
	}
	if (docxStyle.link != null && !docxStyle.link.Equals(linkedStyle))
	{
		DocxWindows.DocxStyle docxStyle3 = Module1.ael(docxInfo, docxStyle.link);
		if (docxStyle3 != null && object.Equals(DocumentFormat.OpenXml.Wordprocessing.StyleValues.Paragraph, docxStyle3.styleType) && Module1.aep(docxInfo, docxStyle3, docxStyle.styleId, null, docxRunPr) == -100)
		{
			return -100;
		}
	}
	if (docxStyle.rPrElement != null && docxRunPr != null && Module1.abu(docxInfo, docxStyle.rPrElement, docxRunPr, 1, null) == -100)
	{
		return -100;
	}
	return 1;
}
internal static void aey(RowProperties DrawRowPr, DocxWindows.DocxTableRow docxRowPr)
{
}
/// <summary>
/// afa copies all twelve conditional-format flags from srcCnfStyle to dstCnfStyle.
/// </summary>
internal static void afa(DocxWindows.DocxConditionalFormatStyle dstCnfStyle, DocxWindows.DocxConditionalFormatStyle srcCnfStyle)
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
/// afb converts gridCol widths into docxTblPr.gridColumn using the page DPI and culture, storing at
/// most 150 columns; extra gridCol elements are skipped, and gridColumnCount is the number stored.
/// The method always returns 1.
/// </summary>
internal static int afb(DocxWindows.DocxInfo docxInfo, OpenXmlElement element, DocxWindows.DocxTblPr docxTblPr, DocxWindows.DocxTableHeight docxTableHeight)
{
	OpenXmlElement openXmlElement = element.GetFirstChild<OpenXmlElement>();
	int i = 0;
	if (openXmlElement != null)
	{
		do
		{
			if (openXmlElement is DocumentFormat.OpenXml.Wordprocessing.GridColumn && i <= 149)
			{
				string value = ((DocumentFormat.OpenXml.Wordprocessing.GridColumn)openXmlElement).Width.Value;
				docxTblPr.gridColumn[i] = DocxWindows.ExportDocument.NumberOnePoint4MillimetersOrADotOnTheScreen(value, docxInfo.pageDPI, docxInfo.culture);
				i++;
			}
			openXmlElement = openXmlElement.NextSibling();
		}
		while (openXmlElement != null);
	}
	docxTblPr.gridColumnCount = i;
	// The wrap check runs only for non-floating tables while square wrapping is active, and it
	// picks the first wrap rectangle whose vertical span strictly contains the current yPos; a
	// yPos exactly on its top or bottom edge does not match.
	if (docxInfo.bSquareWrap == 1 && docxTblPr.floatTable == 0)
	{
		int num = 0;
		if (0 < docxInfo.wrapSquareCount)
		{
			bool found = false;
			do
			{
				DocxWindows.DocxControls controls = docxInfo.controls;
				if (controls.yPos > docxInfo.wrapSquareArray[num].yPos && controls.yPos < docxInfo.wrapSquareArray[num].yPos + docxInfo.wrapSquareArray[num].height)
				{
					found = true;
					break;
				}
				num++;
			}
			while (num < docxInfo.wrapSquareCount);
			if (found)
			{
				// In compatibility mode 14 or lower, and without a preferred table width, the
				// overlap is spread evenly over the columns. Example: indent 10, columns 100 and
				// 100, margin 0 give a right edge of 210; with the shape at xPos 150 the overlap
				// is 60, so each column drops by 30 to 70. A table ending left of the shape gives
				// a negative overlap and widens its columns.
				if (docxInfo.docxDocSettings.compatibilityMode <= 14 && docxTblPr.bPrefTableWidth != 1)
				{
					double num2 = 0.0;
					int j = 0;
					int gridColumnCount = docxTblPr.gridColumnCount;
					if (0 < gridColumnCount)
					{
						do
						{
							num2 += docxTblPr.gridColumn[j];
							j++;
						}
						while (j < gridColumnCount);
					}
					double dTotalLeftDivMargin = docxTableHeight.dTotalLeftDivMargin;
					double num3 = docxTblPr.tableIndent + num2 + dTotalLeftDivMargin;
					double num4 = num3 - docxInfo.wrapSquareArray[num].xPos;
					num3 = (double)docxTblPr.gridColumnCount;
					double num5 = num4 / num3;
					num = 0;
					if (0 < gridColumnCount)
					{
						do
						{
							docxTblPr.gridColumn[num] = docxTblPr.gridColumn[num] - num5;
							num++;
						}
						while (num < docxTblPr.gridColumnCount);
					}
				}
				else
				{
					// Otherwise the table is pushed below the shape. Example: a shape at yPos 100
					// with height 50 and a current yPos of 120 give a dWrappedValue of 30, and
					// yPos moves to 150.
					docxTableHeight.bWrappedTable = 1;
					double wrappedValue = docxInfo.wrapSquareArray[num].yPos + docxInfo.wrapSquareArray[num].height - docxInfo.controls.yPos;
					docxTableHeight.dWrappedValue = wrappedValue;
					DocxWindows.DocxControls controls2 = docxInfo.controls;
					controls2.yPos = controls2.yPos + wrappedValue;
					DocxWindows.OverLappedTable tableOverLapped = docxInfo.tableOverLapped;
					// A recorded overlap whose yPos equals this shape's top is cleared.
					if (tableOverLapped.bOverLapped == 1)
					{
						if (tableOverLapped.yPos == docxInfo.wrapSquareArray[num].yPos)
						{
							docxInfo.tableOverLapped.bOverLapped = 0;
						}
					}
				}
			}
		}
	}
	return 1;
}
}
