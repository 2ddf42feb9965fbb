/*
 * Holds chart-drawing context fields: scale, page DPI, culture, theme with its major and minor
 * fonts, an engine pointer and a document flag.
 */
using DocumentFormat.OpenXml.Drawing;
using System;
using System.Globalization;

namespace ChartsWindows
{
    internal unsafe class ChartStructure
    {
        public Double dScale;
        public UInt32 pageDPI;
        public CultureInfo culture;
        public Theme ThemeElement;
        public String themeMajorFont;
        public String themeMinorFont;
        /// <summary>
        /// An unmanaged pointer, which the garbage collector does not track.
        /// </summary>
        public ltdrw.Engine* engineDispatchUtil;
        public int bIsXlsDoc;
    };
}
