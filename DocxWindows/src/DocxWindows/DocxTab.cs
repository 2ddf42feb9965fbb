/*
 * One tab stop node with position, type and leader, linked both ways; GetNextTabPosition skips
 * numbering tabs outside numbered paragraphs.
 */
using DocumentFormat.OpenXml.Wordprocessing;

namespace DocxWindows
{
	internal class DocxTab
	{
		public TabStopLeaderCharValues tabLeader;

		public double tabPos;

		public TabStopValues tabType;

		public DocxTab next;

		public DocxTab prev;

		public int numberingTab;
	}
}
