// Stand-in for the kernel's own call handling: the log that the three export stand-ins
// (LtKrnExports, LtSystemExports, LtDisExports) write each call into, and the result they answer.
using System.Collections.Generic;
using System.Linq;

namespace Leadtools.Internal
{
    /// <summary>One call that reached the kernel stand-in: the export's name and its arguments.</summary>
    public sealed class KernelCall
    {
        public string Name;
        public object[] Arguments;

        public override string ToString()
        {
            return Name + "(" + string.Join(", ", Arguments.Select(a => a is nint p ? "0x" + p.ToString("X") : System.Convert.ToString(a, System.Globalization.CultureInfo.InvariantCulture))) + ")";
        }
    }

    public static unsafe class KernelCalls
    {
        /// <summary>Every call, in order.</summary>
        public static readonly List<KernelCall> Log = new List<KernelCall>();

        /// <summary>What a recorded export returns; 1 is the kernel's success.</summary>
        public static long Result = 1;

        /// <summary>What a recorded export that returns a pointer or handle returns.</summary>
        public static nint PointerResult;

        internal static long Record(string name, params object[] arguments)
        {
            lock (Log)
                Log.Add(new KernelCall { Name = name, Arguments = arguments });
            return Result;
        }

        internal static void* RecordPointer(string name, params object[] arguments)
        {
            Record(name, arguments);
            return (void*)PointerResult;
        }
    }
}
