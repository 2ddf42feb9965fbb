/*
 * Holds settings as public fields: a scale and dpi, a culture, an Open XML Drawing theme with two
 * font name strings, raw pointers to an ltdrw.Engine and an L_RECTD, and several integer fields.
 */
using System.Security;
using System.Runtime.CompilerServices;
using System.Runtime.ConstrainedExecution;
using System.Globalization;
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
	internal class GeneralProperties
	{
		public double scale;

		public uint dpi;

		public CultureInfo culture;

		public DocumentFormat.OpenXml.Drawing.Theme theme;

		public string themeMajorFont;

		public string themeMinorFont;

		public unsafe ltdrw.Engine* utilEngine;

		public int restoreClip;

		public unsafe L_RECTD* clipRect;

		public int officeVersion;

		public int chartColorTheme;

		public unsafe GeneralProperties()
		{
			// The constructor allocates nothing: both pointers start null, and officeVersion and
			// chartColorTheme start at 0.
			utilEngine = null;
			clipRect = null;
			officeVersion = 0;
			chartColorTheme = 0;
		}
	}
}
