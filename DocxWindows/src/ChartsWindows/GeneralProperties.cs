/*
 * Drawing settings held together in one object: scale, DPI, culture, theme with its major and
 * minor fonts, native engine and clip-rectangle pointers, Office version and chart color theme.
 */
using System.Globalization;
using DocumentFormat.OpenXml.Drawing;
using ltdrw;

namespace ChartsWindows
{
	internal class GeneralProperties
	{
		public double scale;

		public uint dpi;

		public CultureInfo culture;

		public Theme theme;

		public string themeMajorFont;

		public string themeMinorFont;

		public unsafe Engine* utilEngine;

		public int restoreClip;

		public unsafe L_RECTD* clipRect;

		public int officeVersion;

		public int chartColorTheme;

		public unsafe GeneralProperties()
		{
			utilEngine = null;
			clipRect = null;
			officeVersion = 0;
			chartColorTheme = 0;
		}
	}
}
