/*
 * Rectangle held as float top, left, right and bottom edges.
 */
namespace DocxWindows
{
	internal class DocxRectF
	{
		public float top;

		public float left;

		public float right;

		public float bottom;
	}
}
