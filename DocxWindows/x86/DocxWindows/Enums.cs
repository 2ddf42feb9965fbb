/*
 * Plain data classes for paragraph layout: frame position, size and anchoring, tab stops kept as a
 * doubly linked list, and a float rectangle. They have no methods, and every field starts at its
 * default until layout code fills it in.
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
    /// Frame settings for a paragraph; isFrame, bAutoWidth and bDropCap are int flags, and the
    /// alignment, anchor, height rule and wrap fields use the Wordprocessing value types.
    /// </summary>
    internal class DocxPrFrameProp
    {
        public int isFrame;
        public double height;
        public double width;
        public double x;
        public double y;
        public double originalYPos;
        public W.HorizontalAlignmentValues xAlign;
        public W.VerticalAlignmentValues yAlign;
        public W.VerticalAnchorValues verPosType;
        public W.HorizontalAnchorValues horPosType;
        public W.HeightRuleValues heightType;
        public W.TextWrappingValues wrapType;
        public int bAutoWidth;
        public int bDropCap;
    }

    /// <summary>
    /// One tab stop in a DocxPrTabs chain; GetNextTabPos walks it through next and skips it when
    /// numberingTab is 1 unless numbering is active.
    /// </summary>
    internal class DocxTab
    {
        public W.TabStopLeaderCharValues tabLeader;
        public double tabPos;
        public W.TabStopValues tabType;
        public DocxTab next;
        public DocxTab prev;
        public int numberingTab;
    }
    /// <summary>
    /// Head, tail and length of the tab chain; GetNextTabPos walks from first only when count is
    /// above 0, so count must be kept in step with the links.
    /// </summary>
    internal class DocxPrTabs
    {
        public DocxTab first;
        public DocxTab last;
        public int count;
    }
    /// <summary>
    /// A rectangle stored as four float edges.
    /// </summary>
    internal class DocxRectF
    {
        public float top;
        public float left;
        public float right;
        public float bottom;
    }
}
