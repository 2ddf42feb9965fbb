/*
 * Builds a three-slide presentation package in a memory stream for tests. Review writes each
 * slide's XML into a new slide part through Feed, hangs a chart part off the third slide, and
 * feeds the presentation part last, whose slide id list points at the slides by relationship id.
 * The stream is rewound after the document is disposed.
 */
using System.IO;
using System.Text;
using DocumentFormat.OpenXml.Packaging;

/// <summary>
/// A small presentation for the tests: three slides, the second hidden; the third holds a shape, a
/// group whose child space is twice its size with a shape in it, and a chart frame.
/// </summary>
static class Presentations
{
    /// <summary>
    /// Namespace declarations shared by every root element fed below.
    /// </summary>
    const string P = "xmlns:p=\"http://schemas.openxmlformats.org/presentationml/2006/main\" xmlns:a=\"http://schemas.openxmlformats.org/drawingml/2006/main\" xmlns:r=\"http://schemas.openxmlformats.org/officeDocument/2006/relationships\"";

    /// <summary>
    /// Replaces the part's content with the UTF-8 bytes of the given XML.
    /// </summary>
    static void Feed(OpenXmlPart part, string xml)
    {
        using (var data = new MemoryStream(Encoding.UTF8.GetBytes(xml)))
            part.FeedData(data);
    }

    /// <summary>
    /// Offsets and extents are passed straight through as EMU values.
    /// </summary>
    static string Shape(string name, int x, int y, int cx, int cy) => $"<p:sp><p:nvSpPr><p:cNvPr id=\"2\" name=\"{name}\"/><p:cNvSpPr/><p:nvPr/></p:nvSpPr><p:spPr><a:xfrm><a:off x=\"{x}\" y=\"{y}\"/><a:ext cx=\"{cx}\" cy=\"{cy}\"/></a:xfrm></p:spPr></p:sp>";

    public static MemoryStream Review(string title, string plotArea)
    {
        var stream = new MemoryStream();
        using (var document = PresentationDocument.Create(stream, DocumentFormat.OpenXml.PresentationDocumentType.Presentation))
        {
            document.PackageProperties.Title = title;
            document.PackageProperties.Creator = "Ana Ruiz";
            PresentationPart presentation = document.AddPresentationPart();
            string ids = "";
            for (int i = 1; i <= 3; i++)
            {
                // Relationship ids rId1 to rId3 are fixed here so the sldId entries built below
                // can name them.
                var slide = presentation.AddNewPart<SlidePart>("rId" + i);
                // The group's child space is 3657600 by 1828800 mapped onto 1828800 by 914400, so
                // child coordinates halve: Grouped lands at 914400 + 1828800/2 = 1828800, 914400 +
                // 914400/2 = 1371600, sized 914400 by 457200.
                string body = i == 3 ? Shape("Plain", 914400, 457200, 1828800, 914400)
                    + "<p:grpSp><p:nvGrpSpPr><p:cNvPr id=\"3\" name=\"Group\"/><p:cNvGrpSpPr/><p:nvPr/></p:nvGrpSpPr><p:grpSpPr><a:xfrm><a:off x=\"914400\" y=\"914400\"/><a:ext cx=\"1828800\" cy=\"914400\"/><a:chOff x=\"0\" y=\"0\"/><a:chExt cx=\"3657600\" cy=\"1828800\"/></a:xfrm></p:grpSpPr>"
                    + Shape("Grouped", 1828800, 914400, 1828800, 914400) + "</p:grpSp>" : Shape("Slide " + i, 0, 0, 914400, 914400);
                // Only slide 2 gets show="0".
                Feed(slide, $"<p:sld {P}{(i == 2 ? " show=\"0\"" : "")}><p:cSld><p:spTree><p:nvGrpSpPr><p:cNvPr id=\"1\" name=\"\"/><p:cNvGrpSpPr/><p:nvPr/></p:nvGrpSpPr><p:grpSpPr/>{body}</p:spTree></p:cSld></p:sld>");
                // The caller's plot area XML is inserted unchanged inside the chart under
                // relationship rId9.
                if (i == 3)
                    Feed(slide.AddNewPart<ChartPart>("rId9"), $"<c:chartSpace {Charts.Namespaces}><c:chart><c:autoTitleDeleted val=\"1\"/><c:plotArea><c:layout/>{plotArea}</c:plotArea></c:chart></c:chartSpace>");
                // Slide ids run 256, 257, 258.
                ids += $"<p:sldId id=\"{255 + i}\" r:id=\"rId{i}\"/>";
            }
            Feed(presentation, $"<p:presentation {P}><p:sldIdLst>{ids}</p:sldIdLst><p:sldSz cx=\"9144000\" cy=\"6858000\"/></p:presentation>");
        }
        // Disposing the document above writes the package into the stream; rewinding lets callers
        // read it from the start.
        stream.Position = 0;
        return stream;
    }
}
