// The start: plays the part of the native host that loads the filter modules, hands each a file or
// values, calls the module's own functions in the order the module implies and prints what they
// computed. It holds no logic of the modules.
extern alias Docx;
extern alias Xlsx;
using System;
using System.IO;
using System.Linq;

static class Program
{
    static int Main(string[] args)
    {
        string command = args.Length > 0 ? args[0] : "";
        string[] rest = args.Skip(1).ToArray();
        int page = 1;
        if ((command == "docx" || command == "xlsx" || command == "pptx") && rest.Length >= 1)
        {
            if (!File.Exists(rest[0]))
            {
                Console.WriteLine($"{rest[0]}: no such file");
                return 1;
            }
            if (rest.Length > 1 && (!int.TryParse(rest[1], out page) || page < 0))
            {
                Console.WriteLine($"{rest[1]}: not a page number");
                return 1;
            }
        }
        switch (command)
        {
            case "kernel" when rest.Length >= 3:
                KernelCommand.Run(rest);
                return 0;
            case "html" when rest.Length >= 5:
                HtmlCommand.Run(rest);
                return 0;
            case "docx" when rest.Length >= 1:
                // The resolve hook goes in before any method that uses the document library is entered.
                Docx::DocxWindows.ExportDocument.HookDomain(1);
                DocxCommand.Start();
                int status = DocxCommand.Run(rest[0], page);
                Unload();
                return status;
            case "xlsx" when rest.Length >= 1:
                // The resolve hook goes in before any method that uses the document library is entered.
                Xlsx::Module1.HookDomain(1);
                XlsxCommand.Start();
                XlsxCommand.Run(rest[0], (uint)page);
                Unload();
                return 0;
            case "pptx" when rest.Length >= 1:
                // The presentation's charts are drawn by the XLSX module's charts code; its resolve
                // hook goes in first, as for xlsx.
                Xlsx::Module1.HookDomain(1);
                XlsxCommand.Start();
                PptxCommand.Run(rest[0], page);
                Unload();
                return 0;
            default:
                Console.Error.WriteLine("usage: Host.exe kernel <x> <y> <path> [result]");
                Console.Error.WriteLine("       Host.exe html <number> <radix> <text> <char> <substring>");
                Console.Error.WriteLine("       Host.exe xlsx <file> [page]");
                Console.Error.WriteLine("       Host.exe docx <file> [page]");
                Console.Error.WriteLine("       Host.exe pptx <file> [page]");
                return 2;
        }
    }

    /// <summary>Unloads the modules started: each one's unload handler runs its exit callbacks.</summary>
    static void Unload()
    {
        CrtImplementationDetails.ModuleUninitializer._ModuleUninitializer.Unload(null, EventArgs.Empty);
    }
}
