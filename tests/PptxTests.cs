/*
 * Tests the Pptx module against presentations built in memory. It covers how hidden slides affect
 * counting and paging, how options are copied or defaulted, metadata truncation, shape rectangles
 * scaled by resolution and enclosing groups, and chart reading and drawing. Open wraps a stream in
 * a read-only PresentationDocument and passes a native _PPTXOPTIONS to the module before any slide
 * lookup.
 */
extern alias Pptx;
extern alias Xlsx;
using System.Globalization;
using System.IO;
using System.Linq;
using DocumentFormat.OpenXml;
using DocumentFormat.OpenXml.Packaging;
using Pptx::PptxWindows;
using Xunit;
using C = DocumentFormat.OpenXml.Drawing.Charts;
using P = DocumentFormat.OpenXml.Presentation;
using PptxModule = Pptx::Module1;

public unsafe class PptxTests
{
    const string Pie = "<c:pieChart><c:varyColors val=\"0\"/>";

    /// <summary>
    /// The default plot area is a pie with values 1 and 3, percentage labels and a first slice
    /// angle of 45; the drawing test depends on it for its 25% and 75% labels.
    /// </summary>
    static MemoryStream Review(string plotArea = null) => Presentations.Review("Quarter review", plotArea ?? Pie + Charts.Series(0, new[] { 1.0, 3.0 }) + "<c:dLbls><c:showPercent val=\"1\"/></c:dLbls><c:firstSliceAng val=\"45\"/></c:pieChart>");

    static Pptx::PptxWindows.Pptx Open(Stream stream, int page, out _PPTXOPTIONS options)
    {
        // Different x and y resolutions show which axis each scale uses.
        options = new _PPTXOPTIONS { uPageNumber = page, uXResolution = 96, uYResolution = 72 };
        var pptx = new Pptx::PptxWindows.Pptx { PptxDoc = PresentationDocument.Open(stream, false) };
        // options is an out parameter that may sit in movable storage, so its address is taken
        // under fixed.
        fixed (_PPTXOPTIONS* native = &options)
            PptxModule.vy(pptx.Options, native);
        return pptx;
    }

    [Fact]
    public void HiddenSlidesAreNeitherCountedNorPaged()
    {
        using (var stream = Review())
        {
            var pptx = Open(stream, 2, out _PPTXOPTIONS options);
            // Two pages are expected. Page 2 resolves to the part with id rId3, and page 3, past
            // the last visible page, gives null.
            Assert.Equal(2, PptxModule.vu(pptx));
            Assert.Equal("rId3", pptx.PptxDoc.PresentationPart.GetIdOfPart(PptxModule.vw(pptx, &options)));
            options.uPageNumber = 3;
            Assert.Null(PptxModule.vw(pptx, &options));
        }
    }

    [Fact]
    public void OptionsAreCopiedOrDefaulted()
    {
        var copied = new PptxOptions();
        var source = new _PPTXOPTIONS { bEnabled = 1, dPageWidth = 800, dPageHeight = 600, uPageNumber = 4, uXResolution = 150, uYResolution = 300 };
        PptxModule.vy(copied, &source);
        Assert.Equal((1, 800d, 600d, 4u, 150u, 300u), (copied.bEnabled, copied.dPageWidth, copied.dPageHeight, copied.uPageNumber, copied.uXResolution, copied.uYResolution));
        var defaulted = new PptxOptions { dPageWidth = 10 };
        // With a null source, the existing dPageWidth of 10 is kept and the other checked fields
        // take page 1 and 96 in each direction.
        PptxModule.vy(defaulted, null);
        Assert.Equal((0, 10d, 1u, 96u, 96u), (defaulted.bEnabled, defaulted.dPageWidth, defaulted.uPageNumber, defaulted.uXResolution, defaulted.uYResolution));
    }

    [Fact]
    public void MetadataIsReadAndLongTextIsCut()
    {
        string title = new string('t', 200);
        using (var stream = Presentations.Review(title, Pie + "</c:pieChart>"))
        {
            _METADATA metadata = default;
            // The 200-character title is expected back as its first 127 characters, and the absent
            // subject as an empty string.
            Assert.Equal(1, PptxModule.wc(&metadata, stream));
            Assert.Equal((title.Substring(0, 127), "Ana Ruiz", ""), (new string(metadata.pszTitle), new string(metadata.pszAuthor), new string(metadata.pszSubject)));
        }
    }

    [Fact]
    public void ShapeRectanglesFollowTheResolutionAndTheirGroupsTransform()
    {
        using (var stream = Review())
        {
            var pptx = Open(stream, 2, out _PPTXOPTIONS options);
            P.Shape[] shapes = PptxModule.vw(pptx, &options).Slide.Descendants<P.Shape>().ToArray();
            _PPTXRECT2 plain, grouped;
            PptxModule.wq(pptx, &plain, shapes[0].ShapeProperties);
            // At 96 by 72 dpi, these values are one inch across, half an inch down, and two inches
            // by one inch.
            Assert.Equal((96d, 36d, 192d, 72d), (plain.left, plain.top, plain.width, plain.height));
            PptxModule.wq(pptx, &grouped, shapes[1].ShapeProperties);
            var group = new PptxManagedRect { Left = 96, Top = 72, Width = 192, Height = 72 };
            var child = new PptxManagedRect { Left = 0, Top = 0, Width = 384, Height = 144 };
            // The child extent 384 by 144 is twice the group's 192 by 72. So 192, 108, 96 by 36 is
            // the group offset plus half of a child-space rectangle at 192, 72, sized 192 by 72.
            PptxModule.wr(&grouped, group, child);
            Assert.Equal((192d, 108d, 96d, 36d), (grouped.left, grouped.top, grouped.width, grouped.height));

            // In a group inside the group, the inner group's transform is applied first, then the outer one's.
            string Group(string inner) => "<p:grpSp xmlns:p=\"http://schemas.openxmlformats.org/presentationml/2006/main\" xmlns:a=\"http://schemas.openxmlformats.org/drawingml/2006/main\"><p:nvGrpSpPr><p:cNvPr id=\"3\" name=\"G\"/><p:cNvGrpSpPr/><p:nvPr/></p:nvGrpSpPr>"
                + "<p:grpSpPr><a:xfrm><a:off x=\"914400\" y=\"914400\"/><a:ext cx=\"914400\" cy=\"914400\"/><a:chOff x=\"0\" y=\"0\"/><a:chExt cx=\"1828800\" cy=\"1828800\"/></a:xfrm></p:grpSpPr>" + inner + "</p:grpSp>";
            // Each level has off and ext of 914400 EMU, one inch, with chOff 0 and chExt twice
            // ext. So each level halves what it encloses and shifts it 96 across and 72 down.
            var outer = new P.GroupShape(Group(Group(shapes[0].OuterXml)));
            P.Shape nested = outer.Descendants<P.Shape>().Single();
            _PPTXRECT2 rect;
            PptxModule.wq(pptx, &rect, nested.ShapeProperties);
            Assert.Equal(2, PptxCommand.InGroups(pptx, nested, &rect));
            // Traced: the inner group gives 96 + 96/2 = 144 across and 72 + 36/2 = 90 down. The
            // outer group gives 96 + 144/2 = 168 and 72 + 90/2 = 117, and the size halves twice,
            // 192 to 48 and 72 to 18.
            Assert.Equal((96 + (96 + 96 / 2.0) / 2, 72 + (72 + 36 / 2.0) / 2, 48d, 18d), (rect.left, rect.top, rect.width, rect.height));
        }
    }

    [Fact]
    public void ChartReadersFillTheirStructsAndTheChartIsDrawnThroughTheChartsCode()
    {
        var properties = new Xlsx::ChartsWindows.GeneralProperties { dpi = 96, scale = 1, culture = CultureInfo.InvariantCulture, theme = new DocumentFormat.OpenXml.Drawing.Theme(Workbooks.Theme) };
        Xlsx::_PieChart pie = default;
        Assert.Equal(0, PptxModule.ve(new C.PieChart(new C.VaryColors { Val = true }, new C.DataLabels(), new C.FirstSliceAngle { Val = 45 }), &pie, properties));
        Assert.Equal((1, 1, 45), (pie.varyColors, pie.dLbls_INIT, pie.firstSliceAngle));
        Xlsx::_LineChart line = default;
        PptxModule.vd(new C.LineChart(new C.ShowMarker { Val = true }, new C.Smooth { Val = false }), &line, properties);
        Assert.Equal((1, 1, 0, 0), (line.varyColors, line.showMarker, line.smooth, line.dLbls_INIT));
        Xlsx::_RadarChart radar = default;
        PptxModule.vf(new C.RadarChart(new C.RadarStyle { Val = C.RadarStyleValues.Marker }), &radar, properties);
        Xlsx::_ScatterChart scatter = default;
        PptxModule.vg(new C.ScatterChart(new C.ScatterStyle { Val = C.ScatterStyleValues.SmoothMarker }), &scatter, properties);
        Assert.Equal((1, 5), (radar.radarStyle, scatter.scatterStyle));
        Assert.Equal(-13, PptxModule.vd(null, &line, properties));
        Assert.Equal(Xlsx::ChartsWindows._SeriesGrouping.Grouping_Stacked, PptxModule.vi(new C.BarChart(new C.BarGrouping { Val = C.BarGroupingValues.Stacked }), Xlsx::ChartsWindows._CHARTTYPE.CHARTTYPE_BAR));

        using (var stream = Review())
        {
            var pptx = Open(stream, 2, out _PPTXOPTIONS options);
            ltdrw.Engine* engine;
            ltdrw.Engine.Create(default(ltdrw.EngineType), &engine);
            var rect = new L_RECTD { left = 0, top = 0, right = 400, bottom = 300 };
            Assert.Equal(0, PptxModule.vk(properties, engine, PptxModule.vw(pptx, &options).ChartParts.Single(), &rect, 1));
            // The series 1 and 3 total 4, so the labels read 1/4 = 25% and 3/4 = 75%. Each text
            // call records its string between the first pair of double quotes.
            Assert.Equal(new[] { "25%", "75%" }, engine->Calls.Where(c => c.StartsWith("text")).Select(c => c.Split('"')[1]).ToArray());
            ltdrw.Engine.Destroy(engine);
        }
    }
}
