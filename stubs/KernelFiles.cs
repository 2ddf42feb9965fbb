// Stand-in for the kernel's redirected file I/O: each call is recorded like every export, and does
// its work on a real file. A handle is a GCHandle of the open FileStream. The open mode takes the C
// runtime's flags: 0 read, 1 write, 2 read and write, 0x100 create, 0x200 truncate.
using System.IO;
using System.Runtime.InteropServices;

namespace Leadtools.Internal
{
    public static unsafe partial class LtKrnExports
    {
        static FileStream Open(void* handle) => (FileStream)GCHandle.FromIntPtr((nint)handle).Target;

        /// <summary>Opens the file; null when it can't be opened.</summary>
        public static void* L_RedirectedOpen(char* a0, int a1, int a2)
        {
            KernelCalls.Record("L_RedirectedOpen", (nint)a0, a1, a2);
            FileAccess access = (a1 & 3) == 0 ? FileAccess.Read : (a1 & 3) == 1 ? FileAccess.Write : FileAccess.ReadWrite;
            FileMode mode = (a1 & 0x100) != 0 ? ((a1 & 0x200) != 0 ? FileMode.Create : FileMode.OpenOrCreate) : ((a1 & 0x200) != 0 ? FileMode.Truncate : FileMode.Open);
            try
            {
                return (void*)GCHandle.ToIntPtr(GCHandle.Alloc(new FileStream(new string(a0), mode, access, FileShare.ReadWrite)));
            }
            catch (IOException)
            {
                return null;
            }
            catch (System.UnauthorizedAccessException)
            {
                return null;
            }
        }

        /// <summary>Reads up to a2 bytes; returns the count read.</summary>
        public static uint L_RedirectedRead(void* a0, byte* a1, uint a2)
        {
            KernelCalls.Record("L_RedirectedRead", (nint)a0, (nint)a1, a2);
            var buffer = new byte[a2];
            int read = Open(a0).Read(buffer, 0, (int)a2);
            Marshal.Copy(buffer, 0, (nint)a1, read);
            return (uint)read;
        }

        /// <summary>Writes a2 bytes; returns the count written.</summary>
        public static uint L_RedirectedWrite(void* a0, byte* a1, uint a2)
        {
            KernelCalls.Record("L_RedirectedWrite", (nint)a0, (nint)a1, a2);
            var buffer = new byte[a2];
            Marshal.Copy((nint)a1, buffer, 0, (int)a2);
            Open(a0).Write(buffer, 0, (int)a2);
            return a2;
        }

        /// <summary>Moves to a1 from the start (0), the current place (1) or the end (2); returns the new place.</summary>
        public static long L_RedirectedSeek(void* a0, long a1, int a2)
        {
            KernelCalls.Record("L_RedirectedSeek", (nint)a0, a1, a2);
            return Open(a0).Seek(a1, (SeekOrigin)a2);
        }

        public static int L_RedirectedClose(void* a0)
        {
            KernelCalls.Record("L_RedirectedClose", (nint)a0);
            GCHandle handle = GCHandle.FromIntPtr((nint)a0);
            ((FileStream)handle.Target).Dispose();
            handle.Free();
            return 1;
        }
    }
}
