/*
 * Head, tail and count of the DocxTab list that GetNextTabPosition walks from first through next.
 */
namespace DocxWindows
{
	internal class DocxPrTabs
	{
		public DocxTab first;

		public DocxTab last;

		public int count;
	}
}
