using CrtDetails = CrtImplementationDetails;

internal partial class Module1
{
	/// <summary>
	/// The module's start-up and exit state. ErrorCount is nonzero once the module has started, dsv
	/// counts the app domains it runs in, dss tells that the start finished. dsu, dsx and dta are the
	/// native exit flags that RunExitCallback clears.
	/// </summary>
	internal static int ErrorCount;
	internal static int PendingExitCount;
	internal static int dsv;
	internal static bool dsu;
	internal static bool dsx;
	internal static bool dta;
	internal static bool dss;
	internal static bool IsShuttingDown;
	internal static CrtDetails.Progress ExitProgress;
	internal static CrtDetails.Progress StartupProgress;
	internal static CrtDetails.Progress CleanupProgress;
	internal static CrtDetails.Progress ShutdownProgress;
	internal static uint __scrt_native_dllmain_reason;
	internal static __scrt_native_startup_state __scrt_current_native_startup_state;

	/// <summary>
	/// The message of the start-up step under way, for the load exception if that step fails.
	/// </summary>
	internal static string InitializationMessage;

	/// <summary>
	/// The exit callbacks registered for this app domain and for the process; each list runs last
	/// registered first.
	/// </summary>
	internal static readonly System.Collections.Generic.List<System.Action> AppDomainExitCallbacks = new System.Collections.Generic.List<System.Action>();
	internal static readonly System.Collections.Generic.List<System.Action> ProcessExitCallbacks = new System.Collections.Generic.List<System.Action>();

	/// <summary>
	/// The module's start: initializes the app domain and registers the unload handler, each step
	/// with the message that a failure of it reports.
	/// </summary>
	internal unsafe static void Initialize()
	{
		CrtDetails.LanguageSupport languageSupport;
		try
		{
			FailDefaultAppDomainInit(&languageSupport);
			FailUnloadRegistration(&languageSupport);
		}
		catch (System.Exception exception)
		{
			ThrowLoadException(InitializationMessage, exception);
		}
		ErrorCount = 1;
		dss = true;
	}

	internal unsafe static void dya(NativeLoadContext* context, string message)
	{
		InitializationMessage = message;
	}

	/// <summary>
	/// Initializes the module for the app domain: one more domain to run the exit callbacks for.
	/// </summary>
	internal static void dxc()
	{
		System.Threading.Interlocked.Increment(ref dsv);
	}

	/// <summary>
	/// Runs when the last app domain unloads: the process exit callbacks.
	/// </summary>
	internal unsafe static void dxt()
	{
		RunExitCallback(null);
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

	internal static void _app_exit_callback()
	{
		RunCallbacks(AppDomainExitCallbacks);
	}

	internal static void _exit_callback()
	{
		RunCallbacks(ProcessExitCallbacks);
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

	[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
	[System.Security.SuppressUnmanagedCodeSecurity]
	[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
	internal static extern bool dwy();

	[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
	[System.Security.SuppressUnmanagedCodeSecurity]
	[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
	internal static extern bool dwz();

	internal static void _cexit()
	{
		CRuntime.Functions._cexit();
	}
}
