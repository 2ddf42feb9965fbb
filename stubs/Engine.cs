// Stand-in for the drawing engine (a renderer): no pixels. An Engine records every call made on it,
// in order, as text that names what was drawn, where, and with which pen, brush, text and font, so
// the host can print the drawing and a test can read it.
using System.Collections.Generic;
using System.Runtime.InteropServices;

namespace ltdrw
{
    public enum EngineType { }
    public enum Alignment { }

    public unsafe struct Engine
    {
        private nint calls;

        /// <summary>Makes an engine in native memory; Destroy frees it.</summary>
        public static Engine* Create()
        {
            var engine = (Engine*)Marshal.AllocHGlobal(sizeof(Engine));
            engine->calls = GCHandle.ToIntPtr(GCHandle.Alloc(new List<string>()));
            return engine;
        }

        public static void Destroy(Engine* engine)
        {
            GCHandle.FromIntPtr(engine->calls).Free();
            Marshal.FreeHGlobal((nint)engine);
        }

        /// <summary>What was drawn, in order.</summary>
        public List<string> Calls => (List<string>)GCHandle.FromIntPtr(calls).Target;

        public void Record(string call) => Calls.Add(call);
    }

    public struct Pen { }
    public struct Brush { }
    public struct GraphicsPath { }
    public struct Font { }
    public struct FontMetrics { }
    public struct CharWidthInfo { }
}

/// <summary>A pen'"'"'s custom dash pattern, as the engine takes it.</summary>
public struct ay { }
