// host pptx <file> [page]: plays the filter's part for a presentation: reads its metadata, hands the
// module its options for page N, and prints what the module computed: the visible slide count,
// the slide for the page, each shape's rectangle (through its group's transform), and each chart
// with what its reader read and what the charts code drew.
extern alias Pptx;
extern alias Xlsx;
using System;
using System.Globalization;
using System.IO;
using System.Linq;
using DocumentFormat.OpenXml;
using DocumentFormat.OpenXml.Packaging;
using Pptx::PptxWindows;
using C = DocumentFormat.OpenXml.Drawing.Charts;
using P = DocumentFormat.OpenXml.Presentation;
using PptxModule = Pptx::Module1;

/// <summary>
/// The numbers come from the module's functions. The class opens the package, walks the chosen
/// slide's elements with the Open XML SDK, converts positions to pixels and prints the results.
/// </summary>
static unsafe class PptxCommand
{
    public static void Run(string path, int page)
    {
        // The metadata struct starts zeroed and goes to wc with its own read-only stream. That
        // stream is closed before the package is opened below, and the struct's string fields are
        // printed afterwards.
        _METADATA metadata = default;
        using (var stream = File.OpenRead(path))
            Console.WriteLine($"metadata      {PptxModule.wc(&metadata, stream)}");
        Console.WriteLine($"  title       {new string(metadata.pszTitle)}");
        Console.WriteLine($"  subject     {new string(metadata.pszSubject)}");
        Console.WriteLine($"  author      {new string(metadata.pszAuthor)}");
        Console.WriteLine($"  keywords    {new string(metadata.pszKeywords)}");
        Console.WriteLine($"  revision    {new string(metadata.pszRevision)}");
        Console.WriteLine($"  saved by    {new string(metadata.pszLastSavedBy)}");
        Console.WriteLine($"  created     {new string(metadata.pszCreateTime)}");
        Console.WriteLine($"  modified    {new string(metadata.pszModifyTime)}");

        // The package is opened read-only. The using disposes it on every exit, including the
        // early return for a missing slide.
        using (var document = PresentationDocument.Open(path, false))
        {
            // Both resolutions are 96 dpi, and Rect below uses them to turn EMUs into pixels.
            var options = new _PPTXOPTIONS { bEnabled = 1, uPageNumber = page, uXResolution = 96, uYResolution = 96 };
            var pptx = new Pptx::PptxWindows.Pptx { PptxDoc = document };
            PptxModule.vy(pptx.Options, &options);
            // pptx.Options is printed rather than the local options, so the line shows what the
            // module object holds after vy.
            Console.WriteLine($"options       page {pptx.Options.uPageNumber} at {pptx.Options.uXResolution} x {pptx.Options.uYResolution} dpi");
            Console.WriteLine($"slides        {PptxModule.vu(pptx)} shown");
            SlidePart slide = PptxModule.vw(pptx, &options);
            if (slide == null)
            {
                Console.WriteLine($"page {page}        no such slide");
                return;
            }
            Console.WriteLine($"page {page}        {document.PresentationPart.GetIdOfPart(slide)}");
            // Shapes without a Transform2D are skipped, since they carry no position of their own
            // to measure.
            foreach (P.Shape shape in slide.Slide.Descendants<P.Shape>().Where(s => s.ShapeProperties?.Transform2D != null))
            {
                _PPTXRECT2 rect;
                PptxModule.wq(pptx, &rect, shape.ShapeProperties);
                // InGroups rewrites rect in place through each enclosing group. A count of zero
                // leaves rect as wq gave it and drops the group note.
                int groups = InGroups(pptx, shape, &rect);
                Console.WriteLine($"shape         \"{shape.NonVisualShapeProperties.NonVisualDrawingProperties.Name}\"{(groups > 0 ? " in " + groups + " group(s)" : "")}: {Number(rect.left)},{Number(rect.top)} {Number(rect.width)} x {Number(rect.height)} px");
            }
            foreach (P.GraphicFrame frame in slide.Slide.Descendants<P.GraphicFrame>())
            {
                // Frames with no chart reference are skipped. For a chart frame, the reference id
                // names the chart part related to the slide, and the cast throws if it names any
                // other kind of part.
                C.ChartReference reference = frame.Descendants<C.ChartReference>().FirstOrDefault();
                if (reference == null)
                    continue;
                var chart = (ChartPart)slide.GetPartById(reference.Id.Value);
                PrintChartOptions(chart);
                ltdrw.Engine* engine;
                // Each chart gets its own engine, so the draw lines printed below belong to that
                // chart alone. The engine is destroyed once they are printed.
                ltdrw.Engine.Create(default(ltdrw.EngineType), &engine);
                // The frame is placed like a shape: its offset and extents are converted to
                // pixels, then put through its groups.
                PptxManagedRect place = Rect(pptx, frame.Transform.Offset, frame.Transform.Extents);
                var frameRect = new _PPTXRECT2 { left = place.Left, top = place.Top, width = place.Width, height = place.Height };
                InGroups(pptx, frame, &frameRect);
                // L_RECTD takes edges, not a size: left 10 and width 200 give right 210.
                var area = new L_RECTD { left = frameRect.left, top = frameRect.top, right = frameRect.left + frameRect.width, bottom = frameRect.top + frameRect.height };
                // Unlike the properties in PrintChartOptions, these carry the theme of the first
                // slide master, or null when there is none.
                var generalProps = new Xlsx::ChartsWindows.GeneralProperties { dpi = 96, scale = 1, culture = CultureInfo.InvariantCulture, theme = document.PresentationPart.SlideMasterParts.FirstOrDefault()?.ThemePart?.Theme };
                Console.WriteLine($"chart         {reference.Id.Value}: {PptxModule.vk(generalProps, engine, chart, &area, 1)}");
                foreach (string call in engine->Calls)
                    Console.WriteLine($"  draw        {call}");
                ltdrw.Engine.Destroy(engine);
            }
        }
    }

    /// <summary>
    /// Prints up to two decimals with trailing zeros dropped and a point whatever the culture:
    /// 12.345 prints as 12.35, and 3.0 as 3.
    /// </summary>
    static string Number(double value) => value.ToString("0.##", CultureInfo.InvariantCulture);

    /// <summary>
    /// Takes a rectangle out of each enclosing group's child space into the group's own, innermost
    /// first, through the module's wr; returns how many groups enclose the element.
    /// </summary>
    internal static int InGroups(Pptx::PptxWindows.Pptx pptx, OpenXmlElement element, _PPTXRECT2* rect)
    {
        int count = 0;
        foreach (P.GroupShape group in element.Ancestors<P.GroupShape>())
        {
            var transform = group.GroupShapeProperties.TransformGroup;
            // A group with no position of its own is skipped, as a placeholder without one is.
            if (transform == null)
                continue;
            // wr gets the rectangle along with the group's outer rectangle and its child space,
            // both in pixels at the current resolution.
            PptxModule.wr(rect, Rect(pptx, transform.Offset, transform.Extents), Rect(pptx, transform.ChildOffset, transform.ChildExtents));
            count++;
        }
        return count;
    }

    /// <summary>A group's offset and extents, or its child offset and extents, in pixels.</summary>
    static PptxManagedRect Rect(Pptx::PptxWindows.Pptx pptx, DocumentFormat.OpenXml.Drawing.Point2DType offset, DocumentFormat.OpenXml.Drawing.PositiveSize2DType extents)
    {
        // 914400 EMUs make one inch, so each factor is pixels per EMU. At 96 dpi an offset of
        // 914400 becomes 96 px, and 9525 becomes 1 px.
        double x = pptx.Options.uXResolution / 914400.0, y = pptx.Options.uYResolution / 914400.0;
        return new PptxManagedRect { Left = offset.X * x, Top = offset.Y * y, Width = extents.Cx * x, Height = extents.Cy * y };
    }

    /// <summary>What the module's reader for the chart's type reads, and the series grouping.</summary>
    static void PrintChartOptions(ChartPart chart)
    {
        // No theme is set here, unlike the properties handed to vk in Run.
        var generalProps = new Xlsx::ChartsWindows.GeneralProperties { dpi = 96, scale = 1, culture = CultureInfo.InvariantCulture };
        // The plot type is the plot area's first composite child whose local name ends in Chart.
        // First throws on a chart with no plot area. A chart type no branch matches, or no such
        // child at all, prints nothing, and a bar chart prints only its grouping.
        OpenXmlCompositeElement plot = chart.ChartSpace.Descendants<C.PlotArea>().First().ChildElements.OfType<OpenXmlCompositeElement>().FirstOrDefault(e => e.LocalName.EndsWith("Chart"));
        if (plot is C.LineChart)
        {
            // Each reader gets a zeroed struct of its chart type, so any field it leaves alone
            // prints as zero.
            Xlsx::_LineChart line = default;
            PptxModule.vd(plot, &line, generalProps);
            Console.WriteLine($"line chart    vary colours {line.varyColors}, markers {line.showMarker}, smooth {line.smooth}, labels {line.dLbls_INIT}, grouping {PptxModule.vi(plot, Xlsx::ChartsWindows._CHARTTYPE.CHARTTYPE_LINE)}");
        }
        else if (plot is C.PieChart)
        {
            Xlsx::_PieChart pie = default;
            PptxModule.ve(plot, &pie, generalProps);
            Console.WriteLine($"pie chart     vary colours {pie.varyColors}, labels {pie.dLbls_INIT}, first slice at {pie.firstSliceAngle}");
        }
        else if (plot is C.RadarChart)
        {
            Xlsx::_RadarChart radar = default;
            PptxModule.vf(plot, &radar, generalProps);
            Console.WriteLine($"radar chart   style {radar.radarStyle}, vary colours {radar.varyColors}, labels {radar.dLbls_INIT}");
        }
        else if (plot is C.ScatterChart)
        {
            Xlsx::_ScatterChart scatter = default;
            PptxModule.vg(plot, &scatter, generalProps);
            Console.WriteLine($"scatter chart style {scatter.scatterStyle}, vary colours {scatter.varyColors}, labels {scatter.dLbls_INIT}");
        }
        else if (plot is C.BarChart)
            Console.WriteLine($"bar chart     grouping {PptxModule.vi(plot, Xlsx::ChartsWindows._CHARTTYPE.CHARTTYPE_BAR)}");
    }
}
