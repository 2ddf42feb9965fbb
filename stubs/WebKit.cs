// Stand-in for the WebKit HTML renderer's job type. Nothing managed calls the renderer; this is what
// the HTML filter's declarations need to compile.
namespace ltkwhtml
{
    public struct WKHtmlToPdfJob { }
}
