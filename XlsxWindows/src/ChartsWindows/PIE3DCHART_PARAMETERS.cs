/*
 * Groups the inputs for a 3D pie chart as public fields: a title, integer angles and depth, a raw
 * tagLOGBRUSH pointer with an integer count field, legend name and value lists, and an L_RECTD
 * pointer.
 */
using System;
using System.Security;
using System.Runtime.CompilerServices;
using System.Runtime.ConstrainedExecution;
using System.Collections.Generic;
using System.Security.Permissions;
using System.IO.Packaging;
using DocumentFormat.OpenXml;
using DocumentFormat.OpenXml.Drawing;
using DocumentFormat.OpenXml.Drawing.Charts;
using DocumentFormat.OpenXml.Packaging;
#pragma warning disable 0162
#pragma warning disable 0169
#pragma warning disable 0626
#pragma warning disable 0649
namespace ChartsWindows
{
	class PIE3DCHART_PARAMETERS
	{
		public string chartTitle;
		public Int32 nXRotatAngle;
		public Int32 nYRotatAngle;
		public Int32 nStartAngle;
		public Int32 nDepth;
		public unsafe tagLOGBRUSH* sliceBrushs;
		public Int32 nBrCount;
		public List<string> legendNames;
		public List<double> legendValues;
		public unsafe L_RECTD* pChartRect;

		public unsafe PIE3DCHART_PARAMETERS()
		{
			// Only the title and both pointers are set here; integer fields stay 0 and the lists
			// stay null until assigned.
			chartTitle = null;
			sliceBrushs = null;
			pChartRect = null;
		}
	}
}
