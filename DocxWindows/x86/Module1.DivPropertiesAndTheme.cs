/*
 * Reads HTML div layout data, theme fonts and theme colours out of a Word package into the shared
 * DocxInfo, and files table-style conditional formatting into a DocxStyle. adl walks the top-level
 * divs of the web settings and hands each to adk, which records margins and borders (through ps
 * and adj) and recurses into nested divs before adding each div to divMap. ado feeds the major and
 * minor font lists to adn, while adp packs the colour scheme into a fixed twelve-slot array. adq
 * is separate: it stores one table style override element per condition type on a style.
 */
using DocumentFormat.OpenXml;
using DocumentFormat.OpenXml.Packaging;
using DocumentFormat.OpenXml.Spreadsheet;
using System;
using System.Collections.Generic;
using System.IO.Compression;
using System.Resources;
using System.Collections.Concurrent;
using DocxWindows;

internal partial class Module1
{
	/// <summary>
	/// Copies only the border sides present on the div into the matching DivProps slot through adi,
	/// leaving absent sides untouched; the result is 1 on every path, so callers gain nothing from
	/// checking it.
	/// </summary>
	internal static int adj(DivProps divProp, DocumentFormat.OpenXml.Wordprocessing.DivBorder divBorder)
	{
		if(divBorder.LeftBorder!=null)
		{
			adi(divBorder.LeftBorder, divProp.leftBdr);
		}
		if(divBorder.RightBorder!=null)
		{
			adi(divBorder.RightBorder, divProp.rightBdr);
		}
		if(divBorder.TopBorder!=null)
		{
			adi(divBorder.TopBorder, divProp.topBdr);
		}
		if(divBorder.BottomBorder!=null)
		{
			adi(divBorder.BottomBorder, divProp.bottomBdr);
		}
		return 1;

	}
	/// <summary>
	/// Records one div and, depth first, all divs nested under it. Children are added to divMap
	/// before their parent, because the parent's Add comes after the recursion. A div without an Id
	/// is skipped along with its whole subtree. The returned value comes from qd on pDispatchExtra,
	/// not from the div itself; return values of the recursive calls are ignored.
	/// </summary>
	internal static int adk(DocxInfo docxInfo, OpenXmlElement element, int isDivChild, int parentID)
	{
		DocumentFormat.OpenXml.Wordprocessing.Div divInfo=(DocumentFormat.OpenXml.Wordprocessing.Div)element;
		if(divInfo.Id!=null)
		{
			// The div id is parsed as a decimal string, so a non-numeric value throws a
			// FormatException here.
			int divId = Convert.ToInt32(divInfo.Id.Value);
			DivProps divProp = new DivProps();
			// isDivChild is 0 for top-level divs and 1 for nested ones; parentID is 0 at top level
			// and the enclosing div's id otherwise.
			divProp.bIsDivChild = isDivChild;
			divProp.parentID = parentID;
			if(divInfo.LeftMarginDiv!=null)
			{
				// Each margin present is converted by ps with the page DPI and the document
				// culture; margins that are absent keep DivProps' default values.
				divProp.leftMargin = ps(divInfo.LeftMarginDiv.Val, docxInfo.pageDPI, docxInfo.culture);
			}
			if(divInfo.RightMarginDiv!=null)
			{
				divProp.rightMargin = ps(divInfo.RightMarginDiv.Val, docxInfo.pageDPI, docxInfo.culture);
			}
			if(divInfo.TopMarginDiv!=null)
			{
				divProp.topMargin = ps(divInfo.TopMarginDiv.Val, docxInfo.pageDPI, docxInfo.culture);
			}
			if(divInfo.BottomMarginDiv!=null)
			{
				divProp.bottomMargin = ps(divInfo.BottomMarginDiv.Val, docxInfo.pageDPI, docxInfo.culture);
			}
			if(divInfo.DivBorder!=null)
			{
				adj(divProp, divInfo.DivBorder);
			}
			// Nested divs sit inside a divsChild container, and only elements that are Div
			// instances there are followed; other siblings are passed over.
			DocumentFormat.OpenXml.Wordprocessing.DivsChild divsChild = element.GetFirstChild<DocumentFormat.OpenXml.Wordprocessing.DivsChild>();
			if(divsChild!=null)
			{
				OpenXmlElement eleDive = divsChild.GetFirstChild<OpenXmlElement>();
				if(eleDive!=null)
				{
					do
					{
						if(eleDive as DocumentFormat.OpenXml.Wordprocessing.Div!=null)
						{
							adk(docxInfo, eleDive, 1, divId);
						}
						eleDive = eleDive.NextSibling();
					}
					while(eleDive!=null);
				}
			}
			// Dictionary.Add throws on a repeated id, so two divs sharing an id anywhere in the
			// tree stop parsing with an ArgumentException.
			docxInfo.divMap.Add(divId, divProp);
		}
		return qd(docxInfo.pDispatchExtra);
	}
	/// <summary>
	/// Builds divMap from the web settings part. The first child of WebSettings is taken as the
	/// container, and every Div among its children is processed in document order. A -100 from adk
	/// stops the walk at once and is returned. When the part, its root or that first child is
	/// missing, divMap is not replaced and 1 is returned.
	/// </summary>
	internal static int adl(DocxInfo docxInfo)
	{
		if((docxInfo.docPart.WebSettingsPart!=null) && (docxInfo.docPart.WebSettingsPart.WebSettings!=null) && (docxInfo.docPart.WebSettingsPart.WebSettings.FirstChild!=null))
		{
			// divMap is recreated here, so entries from an earlier call are discarded before the
			// walk starts.
			docxInfo.divMap=new Dictionary<int, DocxWindows.DivProps>();
			DocumentFormat.OpenXml.OpenXmlElement eleMain=docxInfo.docPart.WebSettingsPart.WebSettings.GetFirstChild<OpenXmlElement>().FirstChild;
			if(eleMain!=null)
			{
				do
				{
					
					if(eleMain as DocumentFormat.OpenXml.Wordprocessing.Div!=null)
					{
						if(adk(docxInfo, eleMain, 0, 0)==-100)
						{
							return -100;
						}
					}
					eleMain=eleMain.NextSibling();
				}
				while(eleMain!=null);
			}
			
			return 1;
		}
		return 1;
	}
	/// <summary>
	/// Scans a theme font list from element through all of its following siblings. Latin and
	/// complex-script typefaces are taken directly. A supplemental font with script "Arab" fills cs
	/// only while cs is still null or empty. Because the scan follows document order, a
	/// complex-script font that comes after that supplemental entry overwrites it. For example, an
	/// empty cs typeface followed by an Arab supplemental typeface leaves the Arab typeface in cs.
	/// </summary>
	internal static void adn(OpenXmlElement element, DocxThemeFont themFont)
	{
		if(element!=null)
		{
			do
			{
                if (element as DocumentFormat.OpenXml.Drawing.LatinFont != null)
				{
					DocumentFormat.OpenXml.Drawing.LatinFont latinFont=(DocumentFormat.OpenXml.Drawing.LatinFont)element;
					themFont.latin=latinFont.Typeface.Value;
				}
                else if (element as DocumentFormat.OpenXml.Drawing.ComplexScriptFont != null)
				{
					DocumentFormat.OpenXml.Drawing.ComplexScriptFont complexFont=(DocumentFormat.OpenXml.Drawing.ComplexScriptFont)element;
					themFont.cs=complexFont.Typeface.Value;
				}
                else if (element as DocumentFormat.OpenXml.Drawing.SupplementalFont != null)
				{
					if((themFont.cs==null)||(themFont.cs==""))
					{
						DocumentFormat.OpenXml.Drawing.SupplementalFont supplementalFont=(DocumentFormat.OpenXml.Drawing.SupplementalFont)element;
						if(supplementalFont.Script.Value=="Arab")
						{
							themFont.cs=supplementalFont.Typeface.Value;
						}
					}		
				}
				element=element.NextSibling();
			}
			while(element!=null);
		}
	}
	/// <summary>
	/// Fills the major and minor theme fonts from the theme's font scheme; either list can be
	/// absent, leaving that target as it was.
	/// </summary>
	internal static void ado(DocxInfo docxInfo)
	{
		if(docxInfo.docPart.ThemePart.Theme.ThemeElements.FontScheme!=null)
		{
			DocumentFormat.OpenXml.Drawing.FontScheme fs=docxInfo.docPart.ThemePart.Theme.ThemeElements.FontScheme;
			if(fs!=null)
			{
				if(fs.MajorFont!=null)
				{
					adn(fs.MajorFont.GetFirstChild<OpenXmlElement>(), docxInfo.docxThemeFonts.major);
				}
				if(fs.MinorFont!=null)
				{
					adn(fs.MinorFont.GetFirstChild<OpenXmlElement>(), docxInfo.docxThemeFonts.minor);
				}
			}
		}
	}
	/// <summary>
	/// Rebuilds themeColor as twelve fresh entries and fills them in a fixed order: accent1 to
	/// accent6, dk1, dk2, lt1, lt2, hlink, folHlink. i is the next free slot, so a missing scheme
	/// colour leaves no gap. For example, if accent2 is absent, accent3 lands in slot 1 and every
	/// later colour shifts down by one, leaving the last slot with a default entry. Lookups must
	/// therefore match on clrName rather than on position.
	/// </summary>
	internal static void adp(DocxInfo docxInfo)
	{
		docxInfo.themeColor=new themeClr[12];
		int i=0;
		for(int j=0;j<12;j++)
		{
			docxInfo.themeColor[j]=new themeClr();
		}
		DocumentFormat.OpenXml.Drawing.ColorScheme cs=docxInfo.docPart.ThemePart.Theme.ThemeElements.ColorScheme;
		// Each colour prefers the srgbClr hex value, then the system colour's lastClr value, then
		// a fixed fallback of black, or white for lt1 and lt2.
		if(cs.Accent1Color!=null)
		{
			var accent1=cs.Accent1Color;
			docxInfo.themeColor[0].clrName="accent1";
			if(accent1.RgbColorModelHex!=null)
			{
				docxInfo.themeColor[0].clrValue=accent1.RgbColorModelHex.Val.Value;
			}
			else if(accent1.SystemColor!=null)
			{
				docxInfo.themeColor[0].clrValue=accent1.SystemColor.LastColor.Value;
			}
			else
			{
				docxInfo.themeColor[0].clrValue="000000";
			}
			// Setting i to 1 here is the same as incrementing it, since accent1 is always the
			// first colour written.
			i=1;
		}
		if(cs.Accent2Color!=null)
		{
			var accent2=cs.Accent2Color;
			docxInfo.themeColor[i].clrName="accent2";
			if(accent2.RgbColorModelHex!=null)
			{
				docxInfo.themeColor[i].clrValue=accent2.RgbColorModelHex.Val.Value;
			}
			else if(accent2.SystemColor!=null)
			{
				docxInfo.themeColor[i].clrValue=accent2.SystemColor.LastColor.Value;
			}
			else
			{
				docxInfo.themeColor[i].clrValue="000000";
			}
			i=i+1;
		}
		if(cs.Accent3Color!=null)
		{
			var accent3=cs.Accent3Color;
			docxInfo.themeColor[i].clrName="accent3";
			if(accent3.RgbColorModelHex!=null)
			{
				docxInfo.themeColor[i].clrValue=accent3.RgbColorModelHex.Val.Value;
			}
			else if(accent3.SystemColor!=null)
			{
				docxInfo.themeColor[i].clrValue=accent3.SystemColor.LastColor.Value;
			}
			else
			{
				docxInfo.themeColor[i].clrValue="000000";
			}
			i=i+1;
		}
		if(cs.Accent4Color!=null)
		{
			var accent4=cs.Accent4Color;
			docxInfo.themeColor[i].clrName="accent4";
			if(accent4.RgbColorModelHex!=null)
			{
				docxInfo.themeColor[i].clrValue=accent4.RgbColorModelHex.Val.Value;
			}
			else if(accent4.SystemColor!=null)
			{
				docxInfo.themeColor[i].clrValue=accent4.SystemColor.LastColor.Value;
			}
			else
			{
				docxInfo.themeColor[i].clrValue="000000";
			}
			i=i+1;
		}
		if(cs.Accent5Color!=null)
		{
			var accent5=cs.Accent5Color;
			docxInfo.themeColor[i].clrName="accent5";
			if(accent5.RgbColorModelHex!=null)
			{
				docxInfo.themeColor[i].clrValue=accent5.RgbColorModelHex.Val.Value;
			}
			else if(accent5.SystemColor!=null)
			{
				docxInfo.themeColor[i].clrValue=accent5.SystemColor.LastColor.Value;
			}
			else
			{
				docxInfo.themeColor[i].clrValue="000000";
			}
			i=i+1;
		}
		if(cs.Accent6Color!=null)
		{
			var accent6=cs.Accent6Color;
			docxInfo.themeColor[i].clrName="accent6";
			if(accent6.RgbColorModelHex!=null)
			{
				docxInfo.themeColor[i].clrValue=accent6.RgbColorModelHex.Val.Value;
			}
			else if(accent6.SystemColor!=null)
			{
				docxInfo.themeColor[i].clrValue=accent6.SystemColor.LastColor.Value;
			}
			else
			{
				docxInfo.themeColor[i].clrValue="000000";
			}
			i=i+1;
		}
		if(cs.Dark1Color!=null)
		{
			var darkColor1=cs.Dark1Color;
			docxInfo.themeColor[i].clrName="dk1";
			if(darkColor1.RgbColorModelHex!=null)
			{
				docxInfo.themeColor[i].clrValue=darkColor1.RgbColorModelHex.Val.Value;
			}
			else if(darkColor1.SystemColor!=null)
			{
				docxInfo.themeColor[i].clrValue=darkColor1.SystemColor.LastColor.Value;
			}
			else
			{
				docxInfo.themeColor[i].clrValue="000000";
			}
			i=i+1;
		}
		if(cs.Dark2Color!=null)
		{
			var darkColor2=cs.Dark2Color;
			docxInfo.themeColor[i].clrName="dk2";
			if(darkColor2.RgbColorModelHex!=null)
			{
				docxInfo.themeColor[i].clrValue=darkColor2.RgbColorModelHex.Val.Value;
			}
			else if(darkColor2.SystemColor!=null)
			{
				docxInfo.themeColor[i].clrValue=darkColor2.SystemColor.LastColor.Value;
			}
			else
			{
				docxInfo.themeColor[i].clrValue="000000";
			}
			i=i+1;
		}
		if(cs.Light1Color!=null)
		{
			var lightColor1=cs.Light1Color;
			docxInfo.themeColor[i].clrName="lt1";
			if(lightColor1.RgbColorModelHex!=null)
			{
				docxInfo.themeColor[i].clrValue=lightColor1.RgbColorModelHex.Val.Value;
			}
			else if(lightColor1.SystemColor!=null)
			{
				docxInfo.themeColor[i].clrValue=lightColor1.SystemColor.LastColor.Value;
			}
			else
			{
				docxInfo.themeColor[i].clrValue="FFFFFF";
			}
			i=i+1;
		}
		if(cs.Light2Color!=null)
		{
			var lightColor2=cs.Light2Color;
			docxInfo.themeColor[i].clrName="lt2";
			if(lightColor2.RgbColorModelHex!=null)
			{
				docxInfo.themeColor[i].clrValue=lightColor2.RgbColorModelHex.Val.Value;
			}
			else if(lightColor2.SystemColor!=null)
			{
				docxInfo.themeColor[i].clrValue=lightColor2.SystemColor.LastColor.Value;
			}
			else
			{
				docxInfo.themeColor[i].clrValue="FFFFFF";
			}
			i=i+1;
		}
		if(cs.Hyperlink!=null)
		{
			var clrLink=cs.Hyperlink;
			docxInfo.themeColor[i].clrName="hlink";
			if(clrLink.RgbColorModelHex!=null)
			{
				docxInfo.themeColor[i].clrValue=clrLink.RgbColorModelHex.Val.Value;
			}
			else if(clrLink.SystemColor!=null)
			{
				docxInfo.themeColor[i].clrValue=clrLink.SystemColor.LastColor.Value;
			}
			else
			{
				docxInfo.themeColor[i].clrValue="000000";
			}
			i=i+1;
		}
		// folHlink is the last colour, so i is not advanced; at most twelve colours are written,
		// which keeps i within the array.
		if(cs.FollowedHyperlinkColor!=null)
		{
			var clrfolLink=cs.FollowedHyperlinkColor;
			docxInfo.themeColor[i].clrName="folHlink";
			if(clrfolLink.RgbColorModelHex!=null)
			{
				docxInfo.themeColor[i].clrValue=clrfolLink.RgbColorModelHex.Val.Value;
			}
			else if(clrfolLink.SystemColor!=null)
			{
				docxInfo.themeColor[i].clrValue=clrfolLink.SystemColor.LastColor.Value;
			}
			else
			{
				docxInfo.themeColor[i].clrValue="000000";
			}
		}
	}
	/// <summary>
	/// Stores a table style override on docxStyle under the slot that matches its type attribute.
	/// The list is created on first use and shared by later calls for the same style. Only the
	/// override's first child element is kept, whatever kind it is, so any further children are not
	/// reachable from the stored value. A second override of the same type replaces the earlier
	/// one, and a type not listed in the switch is ignored.
	/// </summary>
	internal static void adq(DocxStyle docxStyle, OpenXmlElement styleElement)
	{
		DocumentFormat.OpenXml.Wordprocessing.TableStyleProperties tblStylePr=(DocumentFormat.OpenXml.Wordprocessing.TableStyleProperties)styleElement;
		if(docxStyle.tblStylePrElement==null)
		{
			docxStyle.tblStylePrElement=new DocxTableStylePropertitesList();
		}
		switch((DocumentFormat.OpenXml.Wordprocessing.TableStyleOverrideValues)tblStylePr.Type)
		{
			case DocumentFormat.OpenXml.Wordprocessing.TableStyleOverrideValues.WholeTable:
			{
				docxStyle.tblStylePrElement.wholeTable=tblStylePr.GetFirstChild<OpenXmlElement>();
				break;
			}
			case DocumentFormat.OpenXml.Wordprocessing.TableStyleOverrideValues.FirstRow:
			{
				docxStyle.tblStylePrElement.firstRow=tblStylePr.GetFirstChild<OpenXmlElement>();
				break;
			}
			case DocumentFormat.OpenXml.Wordprocessing.TableStyleOverrideValues.LastRow:
			{
				docxStyle.tblStylePrElement.lastRow=tblStylePr.GetFirstChild<OpenXmlElement>();
				break;
			}
			case DocumentFormat.OpenXml.Wordprocessing.TableStyleOverrideValues.FirstColumn:
			{
				docxStyle.tblStylePrElement.firstCol=tblStylePr.GetFirstChild<OpenXmlElement>();
				break;
			}
			case DocumentFormat.OpenXml.Wordprocessing.TableStyleOverrideValues.LastColumn:
			{
				docxStyle.tblStylePrElement.lastCol=tblStylePr.GetFirstChild<OpenXmlElement>();
				break;
			}
			case DocumentFormat.OpenXml.Wordprocessing.TableStyleOverrideValues.Band1Vertical:
			{
				docxStyle.tblStylePrElement.band1Vert=tblStylePr.GetFirstChild<OpenXmlElement>();
				break;
			}
			case DocumentFormat.OpenXml.Wordprocessing.TableStyleOverrideValues.Band2Vertical:
			{
				docxStyle.tblStylePrElement.band2Vert=tblStylePr.GetFirstChild<OpenXmlElement>();
				break;
			}
			case DocumentFormat.OpenXml.Wordprocessing.TableStyleOverrideValues.Band1Horizontal:
			{
				docxStyle.tblStylePrElement.band1Horz=tblStylePr.GetFirstChild<OpenXmlElement>();
				break;
			}
			case DocumentFormat.OpenXml.Wordprocessing.TableStyleOverrideValues.Band2Horizontal:
			{
				docxStyle.tblStylePrElement.band2Horz=tblStylePr.GetFirstChild<OpenXmlElement>();
				break;
			}
			case DocumentFormat.OpenXml.Wordprocessing.TableStyleOverrideValues.NorthEastCell:
			{
				docxStyle.tblStylePrElement.neCell=tblStylePr.GetFirstChild<OpenXmlElement>();
				break;
			}
			case DocumentFormat.OpenXml.Wordprocessing.TableStyleOverrideValues.NorthWestCell:
			{
				docxStyle.tblStylePrElement.nwCell=tblStylePr.GetFirstChild<OpenXmlElement>();
				break;
			}
			case DocumentFormat.OpenXml.Wordprocessing.TableStyleOverrideValues.SouthEastCell:
			{
				docxStyle.tblStylePrElement.seCell=tblStylePr.GetFirstChild<OpenXmlElement>();
				break;
			}
			case DocumentFormat.OpenXml.Wordprocessing.TableStyleOverrideValues.SouthWestCell:
			{
				docxStyle.tblStylePrElement.swCell=tblStylePr.GetFirstChild<OpenXmlElement>();
				break;
			}
		}
	}
}
