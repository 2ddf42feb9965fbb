/*
 * Tests the Internal, Docx and Xlsx modules. Their wrappers must relay arguments to the shared
 * KernelCalls log and return its Result, and ModuleUninitializer's Unload must run each module's
 * registered exit callbacks exactly once. The assembly-wide CollectionBehavior turns off parallel
 * tests because KernelCalls and the modules' callback lists are static state that every test class
 * touches.
 */
extern alias Docx;
extern alias Internal;
extern alias Xlsx;
using System;
using System.Linq;
using System.Collections.Generic;
using CrtImplementationDetails;
using Leadtools.Internal;
using Xunit;
using DocxModule = Docx::Module1;
using InternalModule = Internal::Module1;
using XlsxModule = Xlsx::Module1;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

public unsafe class InternalTests
{
    [Fact]
    public void WrappersOfEachFamilyForwardTheirArgumentsAndReturnTheKernelsResult()
    {
        // Result 37 shows that each return value comes from KernelCalls; the test resets it to 1
        // afterwards because it is static.
        KernelCalls.Log.Clear();
        KernelCalls.Result = 37;
        _BITMAPHANDLE source, destination;
        ulong memory;
        fixed (char* file = "a.txt")
        fixed (char* copy = "b.txt")
        {
            Assert.Equal(37, InternalModule.L_CopyBitmap(&destination, &source, 5u));
            Assert.Equal(37, InternalModule.L_ManageMemory((L_MEMORY_COMMAND)2, 64ul, &memory));
            Assert.Equal(37, InternalModule.L_CopyFile(file, copy, 1));
            Assert.Equal(37, InternalModule.L_WinDeleteObject(null, 12, file));
            Assert.Equal(37, InternalModule.L_SetMagGlassPos(null, 3, 4));

            // Each log entry is a wrapper name followed by its arguments, with pointers as nint,
            // so null handles appear as 0 and the two file names must keep their order.
            Assert.Equal(new object[]
            {
                "L_CopyBitmap", new object[] { (nint)(&destination), (nint)(&source), 5u },
                "L_ManageMemory", new object[] { (L_MEMORY_COMMAND)2, 64ul, (nint)(&memory) },
                "L_CopyFile", new object[] { (nint)file, (nint)copy, 1 },
                "L_WinDeleteObject", new object[] { (nint)0, 12, (nint)file },
                "L_SetMagGlassPos", new object[] { (nint)0, 3, 4 },
            }, KernelCalls.Log.SelectMany(c => new object[] { c.Name, c.Arguments }));
        }
        KernelCalls.Result = 1;
    }

    [Fact]
    public void ModuleUnloadRunsTheRegisteredExitCallbacksOnce()
    {
        var ran = new List<string>();
        InternalModule.Initialize();
        InternalModule._atexit_m(() => ran.Add("process"));
        InternalModule._atexit_m_appdomain(() => ran.Add("domain 1"));
        InternalModule._atexit_m_appdomain(() => ran.Add("domain 2"));

        // Unload is called twice, as an event handler with no sender; the second call must add
        // nothing to the list.
        ModuleUninitializer._ModuleUninitializer.Unload(null, EventArgs.Empty);
        ModuleUninitializer._ModuleUninitializer.Unload(null, EventArgs.Empty);

        // The appdomain callbacks run newest first, then the process callback.
        Assert.Equal(new[] { "domain 2", "domain 1", "process" }, ran);
    }

    [Fact]
    public void DocxAndXlsxModulesStartAndTheirUnloadRunsTheirExitCallbacksAndReleasesTheLock()
    {
        var ran = new List<string>();
        LanguageSupport docx, xlsx;
        // The Docx module goes through create, initialize and destroy on a stack-local
        // LanguageSupport before any callbacks are registered.
        DocxModule.CreateLanguageSupport(&docx);
        DocxModule.Initialize(&docx);
        DocxModule.DestroyLanguageSupport(&docx);
        XlsxModule.za(&xlsx);
        XlsxModule.zc(&xlsx);
        XlsxModule.zb(&xlsx);
        Assert.Equal((2, 2), (DocxModule.kp, XlsxModule.lp));
        DocxModule._atexit_m(() => ran.Add("docx process"));
        DocxModule._atexit_m_appdomain(() => ran.Add("docx domain 1"));
        DocxModule._atexit_m_appdomain(() => ran.Add("docx domain 2"));
        XlsxModule._atexit_m(() => ran.Add("xlsx process"));
        XlsxModule._atexit_m_appdomain(() => ran.Add("xlsx domain"));

        ModuleUninitializer._ModuleUninitializer.Unload(null, EventArgs.Empty);

        // One Unload covers both modules. The Xlsx callbacks, registered last, run first, and
        // within each module the appdomain callbacks run before the process one.
        Assert.Equal(new[] { "xlsx domain", "xlsx process", "docx domain 2", "docx domain 1", "docx process" }, ran);
        Assert.True(DocxModule.ko == null && XlsxModule.lo == null);
    }
}
