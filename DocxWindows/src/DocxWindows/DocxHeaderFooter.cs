/*
 * Describes the three header or footer references a section may carry (first, default, even), each
 * with its id, height, element, owning package part and images drawn behind the text.
 */
using System.Collections.Generic;
using DocumentFormat.OpenXml;
using DocumentFormat.OpenXml.Packaging;
using DocumentFormat.OpenXml.Vml;

namespace DocxWindows
{
	internal class DocxHeaderFooterRef
	{
		public string id;

		public double height;

		public OpenXmlElement element;

		public HeaderPart headerPart;

		public FooterPart footerPart;

		/// <summary>
		/// The list is not allocated here, so it is null until assigned; nImageBehindDoc is a
		/// separate count that the list does not update.
		/// </summary>
		public List<DocxDrawing> imageBehindDoc;

		public int nImageBehindDoc;

		public int bIncrementedHeaderHeight;

		public List<Shapetype> shapeTypeList;
	}

	internal class DocxHeaderFooter
	{
		public readonly DocxHeaderFooterRef first = new DocxHeaderFooterRef();

		/// <summary>
		/// The @ prefix lets the C# keyword default serve as a field name.
		/// </summary>
		public readonly DocxHeaderFooterRef @default = new DocxHeaderFooterRef();

		public readonly DocxHeaderFooterRef even = new DocxHeaderFooterRef();
	}
}
