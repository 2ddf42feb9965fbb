// host html <number> <radix> <text> <char> <substring>: prints the HTML filter's processor count,
// IntToString of the number in the radix, and its string search helpers' results on the text.
extern alias HtmlFilter;
using System;
using System.Text;
using HtmlModule = HtmlFilter::Module1;

static unsafe class HtmlCommand
{
    /// <summary>
    /// Needs at least five arguments. int.Parse throws on a number or radix that isn't an integer,
    /// and an empty fourth argument throws when its first character is read.
    /// </summary>
    public static void Run(string[] args)
    {
        Console.WriteLine($"processors   {HtmlModule.GetProcessorCount()}");

        HtmlFilter::a.hs buffer;
        int error = HtmlModule.IntToString(int.Parse(args[0]), &buffer, int.Parse(args[1]));
        // The buffer is read as a null-terminated narrow string and shown next to the returned
        // error code.
        Console.WriteLine($"IntToString  \"{new string((sbyte*)&buffer)}\" (error {error})");

        string text = args[2];
        char c = args[3][0];
        // A zero byte is appended because the narrow searches scan until they meet one. The wide
        // pointer needs none, since a fixed string is terminated. ASCII encoding turns any
        // non-ASCII character into '?'.
        byte[] narrow = Encoding.ASCII.GetBytes(text + "\0");
        byte[] narrowSub = Encoding.ASCII.GetBytes(args[4] + "\0");
        fixed (char* wide = text)
        fixed (byte* n = narrow)
        fixed (byte* sub = narrowSub)
        {
            sbyte* s = (sbyte*)n;
            Console.WriteLine($"strchr       {At(HtmlModule.strchr(s, c), s)}");
            Console.WriteLine($"strrchr      {At(HtmlModule.strrchr(s, c), s)}");
            Console.WriteLine($"wcschr       {At(HtmlModule.wcschr(wide, c), wide)}");
            Console.WriteLine($"wcsrchr      {At(HtmlModule.wcsrchr(wide, c), wide)}");
            Console.WriteLine($"strstr       {At(HtmlModule.strstr(s, (sbyte*)sub), s)}");
        }
    }

    /// <summary>
    /// The offset is a pointer difference in characters. For text "hello" and 'l', strchr gives at
    /// 2: "llo" and strrchr gives at 3: "lo".
    /// </summary>
    static string At(sbyte* found, sbyte* start) => found == null ? "not found" : $"at {found - start}: \"{new string(found)}\"";

    static string At(char* found, char* start) => found == null ? "not found" : $"at {found - start}: \"{new string(found)}\"";
}
