/*
 * Holds a preset colour and a scheme colour for a duotone effect, each as a name and value string;
 * every field is null until set.
 */
using System;
using System.Drawing.Imaging;
using A = DocumentFormat.OpenXml.Drawing;
using Ap = DocumentFormat.OpenXml.ExtendedProperties;
using O = DocumentFormat.OpenXml.Vml.Office;
using V = DocumentFormat.OpenXml.Vml;
using M = DocumentFormat.OpenXml.Math;
using Op = DocumentFormat.OpenXml.CustomProperties;
using Pc = DocumentFormat.OpenXml.Packaging;
using Pic = DocumentFormat.OpenXml.Drawing.Pictures;
using P = DocumentFormat.OpenXml.Presentation;
using Thm15 = DocumentFormat.OpenXml.Office2013.Theme;
using W14 = DocumentFormat.OpenXml.Office2010.Word;
using W = DocumentFormat.OpenXml.Wordprocessing;
using Wp = DocumentFormat.OpenXml.Drawing.Wordprocessing;
using Wp14 = DocumentFormat.OpenXml.Office2010.Word.Drawing;

using ltd;
using ltdrw;

namespace DocxWindows
{
    /// <summary>
    /// There is no logic or validation here, so callers must handle fields that stay null.
    /// </summary>
    internal class DuotoneColors
    {
        public string prstClrName;
        public string prstClrValue;
        public string schemeClrName;
        public string schemeClrValue;
    }
}
