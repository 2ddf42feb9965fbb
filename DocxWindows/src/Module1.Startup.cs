/// <summary>
/// The start-up state the module's lifecycle code reads, with the start-up and exit functions that
/// no folder holds.
/// </summary>
internal unsafe partial class Module1
{
    internal static bool ju;
    internal static bool ka;
    internal static bool jx;
    internal static bool js;
    internal static bool jy;
    internal static int jn;
    internal static int jw;
    internal static int jv;
    internal static int kp;
    internal static void* ko;
    internal static CrtImplementationDetails.Progress jz;
    internal static CrtImplementationDetails.Progress jp;
    internal static CrtImplementationDetails.Progress kb;
    internal static CrtImplementationDetails.Progress jr;
    internal static void* km;
    internal static void* kq;
    internal static ulong kn;
    internal static uint __scrt_native_dllmain_reason;
    internal static __scrt_native_startup_state __scrt_current_native_startup_state;

    /// <summary>
    /// The exit callbacks registered for this app domain and for the process; each list runs last
    /// registered first.
    /// </summary>
    internal static readonly System.Collections.Generic.List<System.Action> AppDomainExitCallbacks = new System.Collections.Generic.List<System.Action>();
    internal static readonly System.Collections.Generic.List<System.Action> ProcessExitCallbacks = new System.Collections.Generic.List<System.Action>();

    /// <summary>Whether the module has per-process or native initialisers to run: it has none.</summary>
    internal static bool aie()
    {
        return false;
    }

    internal static bool aif()
    {
        return false;
    }

    /// <summary>
    /// Initializes the default app domain. Initialize has already counted the domain, and there
    /// are no per-domain initialisers to run.
    /// </summary>
    internal static void aii()
    {
        DoNothing(null);
    }

    /// <summary>
    /// The body of the start: the default app domain when it needs initializing, the exit lists,
    /// the unload handler; then the module counts as started and as needing uninitialization.
    /// </summary>
    internal static void aiw(CrtImplementationDetails.LanguageSupport* languageSupport)
    {
        if (NeedsInitialization())
        {
            InitializeDefaultAppDomain(languageSupport);
        }
        _initatexit_m();
        _initatexit_app_domain();
        InitializeUninitializer(languageSupport);
        jw = 1;
        js = true;
        ju = true;
    }

    /// <summary>Runs when the last app domain unloads: the process exit callbacks.</summary>
    internal static void aiz()
    {
        if (NeedsUninitialization())
        {
            UninitializeDefaultDomain(null);
        }
    }

    /// <summary>The at-exit lock's value, kept in a GCHandle at ko.</summary>
    internal static void ajl(object value)
    {
        if (GetCurrentValue() == null)
        {
            ko = System.Runtime.InteropServices.GCHandle.ToIntPtr(System.Runtime.InteropServices.GCHandle.Alloc(value)).ToPointer();
        }
        else
        {
            System.Runtime.InteropServices.GCHandle handle = System.Runtime.InteropServices.GCHandle.FromIntPtr(new System.IntPtr(ko));
            handle.Target = value;
        }
    }

    internal static object ajm()
    {
        return ko != null ? System.Runtime.InteropServices.GCHandle.FromIntPtr(new System.IntPtr(ko)).Target : null;
    }

    internal static void ajn()
    {
        System.Runtime.InteropServices.GCHandle.FromIntPtr(new System.IntPtr(ko)).Free();
        ko = null;
    }

    internal static void _atexit_m_appdomain(System.Action callback)
    {
        lock (AppDomainExitCallbacks)
            AppDomainExitCallbacks.Add(callback);
    }

    internal static void _atexit_m(System.Action callback)
    {
        lock (ProcessExitCallbacks)
            ProcessExitCallbacks.Add(callback);
    }

    /// <summary>The app domain's exit callbacks, then its exit list is freed and the at-exit lock released.</summary>
    internal static void _app_exit_callback()
    {
        RunCallbacks(AppDomainExitCallbacks);
        if (__onexitbegin_app_domain != null)
        {
            System.Runtime.InteropServices.Marshal.FreeHGlobal(new System.IntPtr(DecodePointer(__onexitbegin_app_domain)));
            __onexitbegin_app_domain = __onexitend_app_domain = null;
            ReleaseCurrent();
        }
    }

    /// <summary>The process's exit callbacks, then its exit list is freed and the at-exit lock released.</summary>
    internal static void _exit_callback()
    {
        RunCallbacks(ProcessExitCallbacks);
        if (km != null)
        {
            System.Runtime.InteropServices.Marshal.FreeHGlobal(new System.IntPtr(DecodePointer(km)));
            km = kq = null;
            ReleaseCurrent();
        }
    }

    private static void RunCallbacks(System.Collections.Generic.List<System.Action> callbacks)
    {
        System.Action[] registered;
        lock (callbacks)
        {
            registered = callbacks.ToArray();
            callbacks.Clear();
        }
        for (int i = registered.Length - 1; i >= 0; i--)
        {
            registered[i]();
        }
    }

}
