// Stand-in for the C++/CLI start-up support that a mixed-mode module links in: the load exceptions,
// the start-up progress states, the native load context and the module uninitializer that runs the
// modules' unload handlers when the app domain or the process goes away.
using System;
using System.Collections.Generic;

/// <summary>The native load context: a GCHandle of the current start-up message in its first 8 bytes.</summary>
[System.Runtime.InteropServices.StructLayout(System.Runtime.InteropServices.LayoutKind.Sequential, Size = 8)]
public struct NativeLoadContext { }

namespace CrtImplementationDetails
{
    public enum Progress { NotStarted }

    /// <summary>The start-up's language support: a native load context, a GCHandle of the current start-up message in its first 8 bytes.</summary>
    [System.Runtime.InteropServices.StructLayout(System.Runtime.InteropServices.LayoutKind.Sequential, Size = 8)]
    public struct LanguageSupport { }

    public class ModuleLoadException : Exception
    {
        public ModuleLoadException(string message) : base(message) { }
        public ModuleLoadException(string message, Exception innerException) : base(message, innerException) { }
    }

    public class ModuleLoadExceptionHandlerException : ModuleLoadException
    {
        public Exception NestedException { get; }

        public ModuleLoadExceptionHandlerException(string message, Exception innerException, Exception nestedException)
            : base(message, innerException)
        {
            NestedException = nestedException;
        }
    }

    public sealed class ModuleUninitializer
    {
        public static readonly ModuleUninitializer _ModuleUninitializer = new ModuleUninitializer();

        private readonly Stack<EventHandler> handlers = new Stack<EventHandler>();

        private ModuleUninitializer()
        {
            AppDomain.CurrentDomain.DomainUnload += Unload;
            AppDomain.CurrentDomain.ProcessExit += Unload;
        }

        public void AddHandler(EventHandler handler)
        {
            lock (handlers)
                handlers.Push(handler);
        }

        /// <summary>The unload: each handler runs once, the last added first.</summary>
        public void Unload(object sender, EventArgs e)
        {
            while (true)
            {
                EventHandler handler;
                lock (handlers)
                {
                    if (handlers.Count == 0)
                        return;
                    handler = handlers.Pop();
                }
                handler(sender, e);
            }
        }
    }
}
