/*
 * Holds the document's style, font and numbering definitions and the property groups they feed:
 * indentation, spacing, shading, table borders and table-style conditional parts. Styles and fonts
 * form singly linked chains through next, each with a head and tail holder. A numbering instance
 * points to its abstract definition, whose levels pair a running counter with the OpenXML level
 * element. The CopyTo methods copy value fields into existing destination objects, but the
 * style-part list copies element references, so both lists then share the same elements.
 */
using System;
using System.Collections.Generic;
using DocumentFormat.OpenXml;
using DocumentFormat.OpenXml.Wordprocessing;

namespace DocxWindows
{
	internal class DocxFont
	{
		public string name;

		public string altName;

		/// <summary>
		/// Not allocated here, so it is null until assigned.
		/// </summary>
		public byte[] panose1;

		public byte pitch;

		public byte charSet;

		public byte fontFamily;

		public bool useAltName;

		/// <summary>
		/// The four embedded-font fields are raw untyped pointers and need an unsafe context;
		/// nothing in this class frees them.
		/// </summary>
		public unsafe void* hEmbedRegularFont;

		public unsafe void* hEmbedBoldFont;

		public unsafe void* hEmbedItalicFont;

		public unsafe void* hEmbedBoldItalicFont;

		/// <summary>
		/// Links fonts into a singly linked chain held by DocxFontTable.
		/// </summary>
		public DocxFont next;
	}

	internal class DocxLevel
	{
		public int curNum;

		/// <summary>
		/// curNum sits beside the level element, so a level's running count is stored here rather
		/// than in the OpenXML element.
		/// </summary>
		public DocumentFormat.OpenXml.Wordprocessing.Level lvl;
	}

	internal class DocxAbstractNumbering
	{
		public int abstractNumId;

		public int numId;

		/// <summary>
		/// Not allocated here, so it is null until assigned.
		/// </summary>
		public DocxLevel[] levels;

		public string numStyleLink;

		/// <summary>
		/// Not allocated here, so it is null until assigned.
		/// </summary>
		public List<int> pOverrideNumIDUpdated;
	}

	internal class DocxLevelOverride
	{
		public int lvlIndex;

		public int startOverride;

		public DocumentFormat.OpenXml.Wordprocessing.Level Overridelevel;

		public int updated;
	}

	internal class DocxNumbering
	{
		public int abstractNumId;

		public int numId;

		/// <summary>
		/// Holds the abstract definition by reference, so several numbering instances can share one
		/// DocxAbstractNumbering and its level counters.
		/// </summary>
		public DocxAbstractNumbering abstractNum;

		public DocxLevelOverride[] lvlOverride;
	}

	internal class DocxPrIndentation
	{
		public double left;

		public double right;

		public double firstLine;

		public double hanging;

		public int indentType;
	}

	internal class DocxNumberingPrIndentation
	{
		/// <summary>
		/// Each value has an int field beside it (bLeft with left, bRight with right and so on), so
		/// a zero value and an unset value can be told apart.
		/// </summary>
		public int bLeft;

		public double left;

		public int bRight;

		public double right;

		public int bFirstLine;

		public double firstLine;

		public int bHanging;

		public double hanging;

		public int indentType;
	}

	internal class DocxConditionalFormatStyle
	{
		public bool band1Horz;

		public bool band1Vert;

		public bool band2Horz;

		public bool band2Vert;

		public bool firstCol;

		public bool firstRow;

		public bool lastCol;

		public bool lastRow;

		public bool neCell;

		public bool nwCell;

		public bool seCell;

		public bool swCell;

		/// <summary>
		/// Copies all twelve flags into des, which must be non-null; callers that copy cells and
		/// rows rely on des already holding its own instance.
		/// </summary>
		public void CopyTo(DocxConditionalFormatStyle des)
		{
			des.band1Horz = this.band1Horz;
			des.band1Vert = this.band1Vert;
			des.band2Horz = this.band2Horz;
			des.band2Vert = this.band2Vert;
			des.firstCol = this.firstCol;
			des.firstRow = this.firstRow;
			des.lastCol = this.lastCol;
			des.lastRow = this.lastRow;
			des.neCell = this.neCell;
			des.nwCell = this.nwCell;
			des.seCell = this.seCell;
			des.swCell = this.swCell;
		}
	}

	internal class DocxTableBorderValues
	{
		public bool haveBorder;

		public BorderValues value;

		public int size;

		public uint color;

		public int space;

		/// <summary>
		/// Copies all five fields by value into des.
		/// </summary>
		public void CopyTo(DocxTableBorderValues des)
		{
			des.haveBorder = this.haveBorder;
			des.value = this.value;
			des.size = this.size;
			des.color = this.color;
			des.space = this.space;
		}
	}

	internal class DocxTableBorder
	{
		public bool haveBorders;

		public readonly DocxTableBorderValues top = new DocxTableBorderValues();

		public readonly DocxTableBorderValues left = new DocxTableBorderValues();

		public readonly DocxTableBorderValues bottom = new DocxTableBorderValues();

		public readonly DocxTableBorderValues right = new DocxTableBorderValues();

		public readonly DocxTableBorderValues insideHor = new DocxTableBorderValues();

		public readonly DocxTableBorderValues insideVer = new DocxTableBorderValues();

		/// <summary>
		/// Copies haveBorders, then each of the six edges into des's own readonly edge objects, so
		/// no edge object is shared between source and destination.
		/// </summary>
		public void CopyTo(DocxTableBorder des)
		{
			des.haveBorders = this.haveBorders;
			this.top.CopyTo(des.top);
			this.left.CopyTo(des.left);
			this.bottom.CopyTo(des.bottom);
			this.right.CopyTo(des.right);
			this.insideHor.CopyTo(des.insideHor);
			this.insideVer.CopyTo(des.insideVer);
		}
	}

	internal class DocxTableStylePropertitesList
	{
		public OpenXmlElement band1Horz;

		public OpenXmlElement band1Vert;

		public OpenXmlElement band2Horz;

		public OpenXmlElement band2Vert;

		public OpenXmlElement firstCol;

		public OpenXmlElement firstRow;

		public OpenXmlElement lastCol;

		public OpenXmlElement lastRow;

		public OpenXmlElement neCell;

		public OpenXmlElement nwCell;

		public OpenXmlElement seCell;

		public OpenXmlElement swCell;

		public OpenXmlElement wholeTable;

		/// <summary>
		/// Copies all thirteen element references, not the elements: both lists then point at the
		/// same OpenXML elements, and a change made to one is seen through the other.
		/// </summary>
		public void CopyTo(DocxTableStylePropertitesList des)
		{
			des.band1Horz = this.band1Horz;
			des.band1Vert = this.band1Vert;
			des.band2Horz = this.band2Horz;
			des.band2Vert = this.band2Vert;
			des.firstCol = this.firstCol;
			des.firstRow = this.firstRow;
			des.lastCol = this.lastCol;
			des.lastRow = this.lastRow;
			des.neCell = this.neCell;
			des.nwCell = this.nwCell;
			des.seCell = this.seCell;
			des.swCell = this.swCell;
			des.wholeTable = this.wholeTable;
		}
	}

	internal class DocxStyle
	{
		public bool defaultStyle;

		public string styleId;

		public string styleName;

		public string basedOn;

		public string link;

		public StyleValues styleType;

		public OpenXmlElement pPrElement;

		public OpenXmlElement rPrElement;

		public OpenXmlElement tblPrElement;

		public OpenXmlElement tcPrElement;

		public OpenXmlElement trPrElement;

		public DocxTableStylePropertitesList tblStylePrElement;

		/// <summary>
		/// Links styles into a singly linked chain whose head and tail are kept by DocxStyles.
		/// </summary>
		public DocxStyle next;

		public bool isBasedOnStyle;
	}

	/// <summary>
	/// Head and tail of the style chain linked through DocxStyle.next; both are null while the
	/// chain is empty.
	/// </summary>
	internal class DocxStyles
	{
		public DocxStyle first;

		public DocxStyle last;
	}

	/// <summary>
	/// Head and tail of the font chain linked through DocxFont.next.
	/// </summary>
	internal class DocxFontTable
	{
		public DocxFont first;

		public DocxFont last;
	}

	internal class DocxPrSpacing
	{
		public int after;

		public int afterLines;

		public int before;

		public int beforeLines;

		public int line;

		public LineSpacingRuleValues lineRule;
	}

	internal class DocxShading
	{
		public bool haveShading;

		public bool bAuto;

		public uint color;

		public uint fill;
	}
}
