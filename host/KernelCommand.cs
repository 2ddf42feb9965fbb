// host kernel <x> <y> <path> [result]: starts the Internal module, calls one wrapper of each family
// with the values given, prints what reached the kernel stand-in and what came back, then unloads
// the module.
extern alias Internal;
using System;
using Leadtools.Internal;
using CrtImplementationDetails;
using InternalModule = Internal::Module1;

static unsafe class KernelCommand
{
    public static void Run(string[] args)
    {
        int x = int.Parse(args[0]);
        int y = int.Parse(args[1]);
        string path = args[2];
        if (args.Length > 3)
            KernelCalls.Result = long.Parse(args[3]);

        InternalModule.Initialize();
        InternalModule._atexit_m_appdomain(() => Console.WriteLine("exit callback: app domain"));
        InternalModule._atexit_m(() => Console.WriteLine("exit callback: process"));

        _BITMAPHANDLE source, destination;
        ulong memory;
        fixed (char* file = path)
        fixed (char* copy = path + ".copy")
        {
            Print("bitmap", InternalModule.L_CopyBitmap(&destination, &source, (uint)x));
            Print("memory", InternalModule.L_ManageMemory((L_MEMORY_COMMAND)y, (ulong)x, &memory));
            Print("file", InternalModule.L_CopyFile(file, copy, y));
            Print("system", InternalModule.L_WinDeleteObject(null, x, file));
            Print("display", InternalModule.L_SetMagGlassPos(null, x, y));
        }

        ModuleUninitializer._ModuleUninitializer.Unload(null, EventArgs.Empty);
    }

    static void Print(string family, int result)
    {
        Console.WriteLine($"{family,-8} {KernelCalls.Log[KernelCalls.Log.Count - 1]} -> {result}");
    }
}
