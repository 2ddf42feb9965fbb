/*
 * Holds section layout: page size, orientation and margins, column set, page numbering, page
 * borders, header and footer references and endnotes. Sections form a singly linked chain through
 * next, with DocxSectPrList keeping its head, tail and count. The border types copy field by field
 * into objects the destination already owns.
 */
using System;
using System.Collections.Generic;
using DocumentFormat.OpenXml.Wordprocessing;

namespace DocxWindows
{
	internal class DocxSectCol
	{
		public double space;

		public double width;
	}

	internal class DocxSectCols
	{
		public int count;

		public bool separator;

		/// <summary>
		/// Not allocated here, so it is null until assigned; count is a separate int.
		/// </summary>
		public DocxSectCol[] col;
	}

	internal class DocxPrBorder
	{
		public int haveBorder;

		public uint color;

		public BorderValues type;

		public int width;

		public int space;

		public bool isFrame;

		public bool isShadow;

		/// <summary>
		/// Copies all seven fields by value into des, which must be non-null; no object is shared
		/// afterwards.
		/// </summary>
		public void CopyTo(DocxPrBorder des)
		{
			des.haveBorder = this.haveBorder;
			des.color = this.color;
			des.type = this.type;
			des.width = this.width;
			des.space = this.space;
			des.isFrame = this.isFrame;
			des.isShadow = this.isShadow;
		}
	}

	internal class DocxPrBorders
	{
		public readonly DocxPrBorder top = new DocxPrBorder();

		public readonly DocxPrBorder left = new DocxPrBorder();

		public readonly DocxPrBorder right = new DocxPrBorder();

		public readonly DocxPrBorder bottom = new DocxPrBorder();

		public int pageSpace;

		public int getInBorder;

		/// <summary>
		/// Copies each edge into des's own readonly edge objects rather than replacing them, then
		/// the two int settings; des and its edges always exist once des is constructed.
		/// </summary>
		public void CopyTo(DocxPrBorders des)
		{
			this.top.CopyTo(des.top);
			this.left.CopyTo(des.left);
			this.right.CopyTo(des.right);
			this.bottom.CopyTo(des.bottom);
			des.pageSpace = this.pageSpace;
			des.getInBorder = this.getInBorder;
		}
	}

	internal class DocxEndnote
	{
		public int endnoteID;

		public double endnoteHeight;

		public int endnoteNumber;
	}

	internal class DocxEndnotes
	{
		/// <summary>
		/// Not allocated here, so it is null until assigned; nEndnoteCount is a separate count.
		/// </summary>
		public List<DocxEndnote> pEndNote;

		public int nEndnoteCount;

		public double dTotalEndnotesHeight;

		public double dYPos;

		public int nCurrNumber;

		public int nPageNumber;

		public int nSectionID;
	}

	internal class DocxSectPr
	{
		public readonly DocxHeaderFooter footerRef = new DocxHeaderFooter();

		public readonly DocxHeaderFooter headerRef = new DocxHeaderFooter();

		public readonly DocxSectCols columns = new DocxSectCols();

		public double pageHeight;

		public double pageWidth;

		public PageOrientationValues pageOrient;

		public double marginTop;

		public double marginBottom;

		public double marginLeft;

		public double marginRight;

		public double marginHeader;

		public double marginFooter;

		public double marginGutter;

		public int numberStart;

		public int bNumberStart;

		public NumberFormatValues numberFormat;

		public bool haveHeaderFooter;

		public bool haveHeader;

		public bool haveFooter;

		public SectionMarkValues sectionType;

		public bool gutterOnRight;

		public bool titlePage;

		public double widthScaleFactor;

		/// <summary>
		/// Links sections into a singly linked chain; the last section's next stays null.
		/// </summary>
		public DocxSectPr next;

		public int secFirstPageNumbering;

		public int secFirstPage;

		public int bSamePrevFooter;

		public int secId;

		public int havePageBorders;

		/// <summary>
		/// Readonly and built with the section, so page borders can be copied into without checking
		/// for null.
		/// </summary>
		public readonly DocxPrBorders pageBorders = new DocxPrBorders();

		public double[] lineHeight;

		public int lineCount;

		public int lineCountMult;

		public DocxEndnotes sectionEndnotes;

		public int bNegativeTopMargin;

		public DocxSectPr()
		{
			// lineHeight has a fixed length of 500, so any code writing it by index must stay
			// below 500; lineCountMult starts at 1 while every other int field starts at 0.
			this.lineHeight = new double[500];
			this.lineCountMult = 1;
		}
	}

	/// <summary>
	/// Head and tail of the section chain linked through DocxSectPr.next, with sectCount kept
	/// beside them.
	/// </summary>
	internal class DocxSectPrList
	{
		public DocxSectPr first;

		public DocxSectPr last;

		public int sectCount;

		public bool isHeadersFooters;
	}
}
