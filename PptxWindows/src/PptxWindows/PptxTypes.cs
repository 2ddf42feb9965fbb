using System.Runtime.InteropServices;
using DocumentFormat.OpenXml.Packaging;

namespace PptxWindows
{
    /// <summary>
    /// One presentation being rasterized: the document and the options it is drawn with.
    /// </summary>
    internal class Pptx
    {
        public PresentationDocument PptxDoc;
        public PptxOptions Options = new PptxOptions();
    }

    /// <summary>The load options, as the module keeps them.</summary>
    internal class PptxOptions
    {
        public int bEnabled;
        public double dPageWidth;
        public double dPageHeight;
        public uint uPageNumber;
        public uint uXResolution;
        public uint uYResolution;
    }

    /// <summary>The load options as the host hands them in.</summary>
    internal struct _PPTXOPTIONS
    {
        public int bEnabled;
        public double dPageWidth;
        public double dPageHeight;
        public int uPageNumber;
        public int uXResolution;
        public int uYResolution;
    }

    /// <summary>A shape's rectangle in pixels.</summary>
    internal struct _PPTXRECT2
    {
        public double left;
        public double top;
        public double width;
        public double height;
    }

    /// <summary>A group's rectangle, or its child space, in pixels.</summary>
    internal class PptxManagedRect
    {
        public double Left;
        public double Top;
        public double Width;
        public double Height;
    }

    /// <summary>
    /// The document's metadata as the host reads it: a first word the module does not write, then
    /// eight texts of 128 characters.
    /// </summary>
    [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Unicode)]
    internal unsafe struct _METADATA
    {
        public int uStructSize;
        public fixed char pszTitle[128];
        public fixed char pszSubject[128];
        public fixed char pszAuthor[128];
        public fixed char pszKeywords[128];
        public fixed char pszRevision[128];
        public fixed char pszLastSavedBy[128];
        public fixed char pszCreateTime[128];
        public fixed char pszModifyTime[128];
    }
}
