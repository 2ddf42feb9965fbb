/*
 * Inputs for a 3D pie chart: title, rotation angles, start angle and depth, a native brush pointer
 * with a count, legend names and values, and a rectangle pointer.
 */
using System.Collections.Generic;
using ltdrw;

namespace ChartsWindows
{
	internal class PIE3DCHART_PARAMETERS
	{
		public string chartTitle;

		public int nXRotatAngle;

		public int nYRotatAngle;

		public int nStartAngle;

		public int nDepth;

		public unsafe tagLOGBRUSH* sliceBrushs;

		public int nBrCount;

		public List<string> legendNames;

		public List<double> legendValues;

		public unsafe L_RECTD* pChartRect;

		public unsafe PIE3DCHART_PARAMETERS()
		{
			chartTitle = null;
			sliceBrushs = null;
			pChartRect = null;
		}
	}
}
