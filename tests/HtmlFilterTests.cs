/*
 * Tests the HtmlFilter module's exports. Its native wrappers must pass their arguments unchanged
 * to KernelCalls, which logs each call and returns its preset Result. The test also checks the
 * values from the processor count, event handle, integer formatting and C-style string search
 * routines.
 */
extern alias HtmlFilter;
using System;
using System.Linq;
using System.Text;
using System.Threading;
using Leadtools.Internal;
using Xunit;
using HtmlModule = HtmlFilter::Module1;

public unsafe class HtmlFilterTests
{
    [Fact]
    public void WrappersForwardTheirArgumentsAndReturnTheKernelsResult()
    {
        // KernelCalls is static, so the log is cleared first and Result is set to 9, a value
        // unlike the 1 restored at the end, so each return is seen to come from it.
        KernelCalls.Log.Clear();
        KernelCalls.Result = 9;
        _BITMAPHANDLE bitmap;
        _METABITMAP meta;
        ulong memory;
        fixed (char* file = "a.txt")
        {
            Assert.Equal(9, HtmlModule.L_CopyBitmap(&bitmap, &bitmap, 3u));
            Assert.Equal(9, HtmlModule.L_ManageMemory((L_MEMORY_COMMAND)1, 8ul, &memory));
            Assert.Equal(9, HtmlModule.L_CopyFile(file, file, 0));
            Assert.Equal(9, HtmlModule.L_WinCloseHandle(null, 5, file));
            Assert.Equal(9, HtmlModule.L_CopyMetaBitmap(&meta, &meta));
            // The log is flattened into name and argument-array pairs, with pointers recorded as
            // nint, so the exact addresses must reach the kernel; a null window handle shows up as
            // 0.
            Assert.Equal(new object[]
            {
                "L_CopyBitmap", new object[] { (nint)(&bitmap), (nint)(&bitmap), 3u },
                "L_ManageMemory", new object[] { (L_MEMORY_COMMAND)1, 8ul, (nint)(&memory) },
                "L_CopyFile", new object[] { (nint)file, (nint)file, 0 },
                "L_WinCloseHandle", new object[] { (nint)0, 5, (nint)file },
                "L_CopyMetaBitmap", new object[] { (nint)(&meta), (nint)(&meta) },
            }, KernelCalls.Log.SelectMany(c => new object[] { c.Name, c.Arguments }));
        }
        KernelCalls.Result = 1;
    }

    [Fact]
    public void ProcessorCountIsTheMachinesAndAtLeastOne()
    {
        // Math.Max keeps the expected value at one or more.
        Assert.Equal((uint)Math.Max(1, Environment.ProcessorCount), HtmlModule.GetProcessorCount());
    }

    [Fact]
    public void EventHandleIsKeptForNativeCodeUntilFreed()
    {
        var ready = new ManualResetEvent(false);
        HtmlFilter::bv holder;
        HtmlModule.SetEventHandle(&holder, ready);
        Assert.Same(ready, HtmlModule.GetEventHandle(&holder));
        HtmlModule.FreeEventHandle(&holder);
        Assert.Equal(0L, *(long*)&holder);
    }

    /// <summary>
    /// Only radix 10 prints a sign; in radix 16, -1 prints as its 32-bit pattern ffffffff. In radix
    /// 2 that pattern needs 32 digits plus a terminator, which is more than twelve bytes, so the
    /// test expects code 34 and an empty buffer.
    /// </summary>
    [Theory]
    [InlineData(-42, 10, 0, "-42")]
    [InlineData(255, 16, 0, "ff")]
    [InlineData(-1, 16, 0, "ffffffff")]
    [InlineData(-1, 2, 34, "")]
    public void IntToStringWritesTheNumberInItsRadixWithinTwelveBytes(int value, int radix, int error, string text)
    {
        HtmlFilter::a.hs buffer;
        Assert.Equal(error, HtmlModule.IntToString(value, &buffer, radix));
        Assert.Equal(text, new string((sbyte*)&buffer));
    }

    [Fact]
    public void StringSearchFindsFirstAndLastOrNothing()
    {
        // Encoding.ASCII adds no terminator, so each narrow string carries an explicit \0; the
        // pinned wide literal is already terminated.
        byte[] narrow = Encoding.ASCII.GetBytes("a/b/c\0");
        byte[] sub = Encoding.ASCII.GetBytes("b/\0");
        byte[] missing = Encoding.ASCII.GetBytes("x\0");
        fixed (char* w = "a/b/c")
        fixed (byte* n = narrow)
        fixed (byte* s = sub)
        fixed (byte* m = missing)
        {
            sbyte* text = (sbyte*)n;
            // In "a/b/c" the first '/' is at offset 1 and the last at 3, and "b/" starts at offset
            // 2.
            Assert.Equal(1, HtmlModule.strchr(text, '/') - text);
            Assert.Equal(3, HtmlModule.strrchr(text, '/') - text);
            Assert.Equal(1, HtmlModule.wcschr(w, '/') - w);
            Assert.Equal(3, HtmlModule.wcsrchr(w, '/') - w);
            Assert.Equal(2, HtmlModule.strstr(text, (sbyte*)s) - text);
            Assert.True(HtmlModule.strchr(text, 'x') == null);
            Assert.True(HtmlModule.wcsrchr(w, 'x') == null);
            Assert.True(HtmlModule.strstr(text, (sbyte*)m) == null);
        }
    }
}
