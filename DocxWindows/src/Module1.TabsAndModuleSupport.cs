/*
 * Combines paragraph layout helpers with module load and unload support. GetSpacingBefore and
 * GetNextTabPosition read a DocxInfo and its paragraph properties, and GetNextTabPosition also
 * writes the tab-type flags on docxInfo.flags. The load support keeps a failure message in a
 * GCHandle whose IntPtr sits in the first 8 bytes of a native block. AllocHandle must run before
 * SetHandleString or GetHandleString, and FreeHandle ends that handle. Initialize increments jv
 * before calling aiw; Cleanup or DomainUnload decrement it and call aiz once it reaches zero.
 */
using System;
using System.Diagnostics;
using System.Runtime;
using System.Runtime.CompilerServices;
using System.Runtime.ConstrainedExecution;
using System.Runtime.InteropServices;
using System.Runtime.Versioning;
using System.Security;
using System.Security.Permissions;
using System.Threading;
using CrtImplementationDetails;

internal partial class Module1
{
	/// <summary>
	/// Converts spacing.before by multiplying by 0.5 / 72 × pageDPI; e.g. 240 at pageDPI 96 gives
	/// 160.
	/// </summary>
	internal static double GetSpacingBefore(DocxWindows.DocxInfo docxInfo)
	{
		bool flag = true;
		double result = 0.0;
		int num2 = 1;
		double num = docxInfo.docxPrgPr.spacing.before * 0.5 / 72.0 * (double)docxInfo.pageDPI;
		DocxWindows.DocxPrgLinePrLinkList docxPrgLinePr = docxInfo.docxPrgLinePr;
		// With contextual spacing on, spacing is dropped when this paragraph's style equals the
		// previous paragraph's style.
		if (docxPrgLinePr.currPrgContextualSpacing == flag)
		{
			num2 = ((docxPrgLinePr.currPrgStyle != docxPrgLinePr.prevPrgStyle) ? 1 : 0);
		}
		// In this mode the full value is used. Otherwise only the part above the previous
		// paragraph's spacing after is added: 160 after 100 gives 60, and the result is 0 when the
		// previous value is at least as large.
		if (docxInfo.docxDocSettings.bDoNotUseHTMLParagraphAutoSpacing == 1)
		{
			if (num2 != 0)
			{
				double yPos = docxInfo.controls.yPos;
				// Spacing applies when yPos is non-zero, or at the top when a break before, a page
				// break, the section's first page or bAddExtraSpaceBefore calls for it.
				if (yPos != 0.0 || (yPos == 0.0 && docxInfo.docxPrgLinePr.paragraphBreakBefore == 1) || (yPos == 0.0 && docxInfo.docxPrgLinePr.flags.havePageBreak == flag) || (yPos == 0.0 && docxInfo.curSectPr.secFirstPage == docxInfo.curPageNum) || (yPos == 0.0 && docxInfo.bAddExtraSpaceBefore == 1))
				{
					result = num;
				}
			}
		}
		else if (num2 != 0)
		{
			double yPos = docxInfo.controls.yPos;
			if (yPos != 0.0 || (yPos == 0.0 && docxInfo.docxPrgLinePr.paragraphBreakBefore == 1) || (yPos == 0.0 && docxInfo.docxPrgLinePr.flags.havePageBreak == flag) || (yPos == 0.0 && docxInfo.curSectPr.secFirstPage == docxInfo.curPageNum) || (yPos == 0.0 && docxInfo.bAddExtraSpaceBefore == 1))
			{
				double prevPrgSpacingAfter = docxInfo.docxPrgLinePr.prevPrgSpacingAfter;
				if (num > prevPrgSpacingAfter)
				{
					result = num - prevPrgSpacingAfter;
				}
			}
		}
		return result;
	}

	/// <summary>
	/// Walks element and each following sibling, passing the first child of every Run to acx with
	/// the current run properties. Returns acx's result for the last Run, or 1 when element is null
	/// or no sibling is a Run.
	/// </summary>
	internal static int ProcessRunShapes(DocxWindows.DocxInfo docxInfo, DocumentFormat.OpenXml.OpenXmlElement element, DocxWindows.DocxPrgShapes docxPrgShapes)
	{
		int result = 1;
		if (element != null)
		{
			while (true)
			{
				DocumentFormat.OpenXml.Wordprocessing.Run run = element as DocumentFormat.OpenXml.Wordprocessing.Run;
				if (run != null)
				{
					DocumentFormat.OpenXml.OpenXmlElement firstChild = run.GetFirstChild<DocumentFormat.OpenXml.OpenXmlElement>();
					result = acx(docxInfo, firstChild, docxPrgShapes, docxInfo.docxRunPr, 0);
				}
				element = element.NextSibling();
				if (element == null)
				{
					break;
				}
			}
		}
		return result;
	}

	internal static int ProcessElement(DocxWindows.DocxInfo docxInfo, DocumentFormat.OpenXml.OpenXmlElement element)
	{
		return 1;
	}

	/// <summary>
	/// Finds where a tab moves the position startPos + curPos: the first explicit stop beyond it,
	/// otherwise the next default stop, and either may be replaced by an indent position. It also
	/// sets the right, center and decimal tab flags, writes the leader through tabLeader and sets
	/// *bDefaultTab to 1 when the default grid is used. Both pointers may be null.
	/// </summary>
	internal unsafe static double GetNextTabPosition(DocxWindows.DocxInfo docxInfo, double startPos, double curPos, DocxWindows.DocxPrgPr docxPrgPr, DocumentFormat.OpenXml.Wordprocessing.TabStopLeaderCharValues* tabLeader, int* bDefaultTab)
	{
		DocxWindows.DocxPrTabs tabs = docxPrgPr.tabs;
		double result;
		double num;
		if (tabs.count > 0)
		{
			DocxWindows.DocxTab first = tabs.first;
			num = startPos + curPos;
			// Stops at or before the current position are skipped, as are numbering tabs outside a
			// numbered paragraph; e.g. stops at 720 and 1440 with position 800 pick 1440.
			while (first != null && (first.tabPos <= num || (first.numberingTab == 1 && docxInfo.flags.isNum == 0)))
			{
				first = first.next;
			}
			if (first != null)
			{
				double num3 = first.tabPos;
				if (docxInfo.docxDocSettings.noTabHangIndent == 0)
				{
					DocxWindows.DocxPrIndentation indentation = docxPrgPr.indentation;
					bool hangingTab = false;
					// A hanging indent that lies before the chosen stop and beyond curPos wins.
					// Only if it doesn't is a first-line indent between the position and the stop
					// tried, and never in numbered paragraphs.
					if (indentation.indentType == 2)
					{
						double hanging = indentation.hanging;
						double num4 = hanging + startPos;
						if (num4 < num3 && hanging > curPos)
						{
							num3 = num4;
							hangingTab = true;
						}
					}
					if (!hangingTab)
					{
						double firstLine = indentation.firstLine;
						if (firstLine != 0.0 && firstLine < num3 && firstLine > num && docxInfo.flags.isNum == 0)
						{
							num3 = firstLine + startPos;
						}
					}
				}
				DocumentFormat.OpenXml.Wordprocessing.TabStopValues tabStopValues = first.tabType;
				// End is treated like Right, and Decimal sets isRightTab together with
				// isDecimalTab. Every other type clears all four flags.
				if (tabStopValues == DocumentFormat.OpenXml.Wordprocessing.TabStopValues.Right || tabStopValues == DocumentFormat.OpenXml.Wordprocessing.TabStopValues.End)
				{
					docxInfo.flags.isRightTab = 1;
					docxInfo.flags.isCenterTab = 0;
					docxInfo.flags.isDecimalTab = 0;
					docxInfo.flags.lastCharIsDecimal = 0;
				}
				else if (tabStopValues == DocumentFormat.OpenXml.Wordprocessing.TabStopValues.Center)
				{
					docxInfo.flags.isCenterTab = 1;
					docxInfo.flags.isRightTab = 0;
					docxInfo.flags.isDecimalTab = 0;
					docxInfo.flags.lastCharIsDecimal = 0;
				}
				else if (tabStopValues == DocumentFormat.OpenXml.Wordprocessing.TabStopValues.Decimal)
				{
					docxInfo.flags.isCenterTab = 0;
					docxInfo.flags.isRightTab = 1;
					docxInfo.flags.isDecimalTab = 1;
					docxInfo.flags.lastCharIsDecimal = 0;
				}
				else
				{
					docxInfo.flags.isRightTab = 0;
					docxInfo.flags.isCenterTab = 0;
					docxInfo.flags.isDecimalTab = 0;
					docxInfo.flags.lastCharIsDecimal = 0;
				}
				if (tabLeader != null)
				{
					*tabLeader = first.tabLeader;
				}
				return num3;
			}
		}
		// No explicit stop applies, so the flags are cleared and the default tab grid is used
		// instead.
		docxInfo.flags.isRightTab = 0;
		docxInfo.flags.isCenterTab = 0;
		docxInfo.flags.isDecimalTab = 0;
		docxInfo.flags.lastCharIsDecimal = 0;
		if (bDefaultTab != null)
		{
			*bDefaultTab = 1;
		}
		DocxWindows.DocsDocSettings docxDocSettings = docxInfo.docxDocSettings;
		double defaultTabStop = docxDocSettings.defaultTabStop;
		if (defaultTabStop > 0.0)
		{
			num = startPos + curPos;
			if (num < 0.0)
			{
				double tabDefaultTab = num / defaultTabStop * defaultTabStop;
				result = tabDefaultTab;
				// In a numbered paragraph, a negative position less than one default stop from
				// zero yields 0.
				if (docxInfo.flags.isNum == 1)
				{
					double num7 = ((num < 0.0) ? (-num) : num);
					result = ((num7 < defaultTabStop) ? 0.0 : tabDefaultTab);
				}
			}
			else
			{
				// The +1 moves a position sitting exactly on a stop to the next stop; e.g. 720
				// with stop 720 gives 1440.1, and 700 gives 720.1.
				result = Math.Ceiling((num + 1.0) / defaultTabStop) * defaultTabStop;
				if (result > 0.0)
				{
					result += 0.1;
				}
				else
				{
					result = defaultTabStop;
				}
			}
		}
		else
		{
			// Without a positive default stop width, the tab leaves the position unchanged.
			num = startPos + curPos;
			result = num;
		}
		// The hanging indent replaces the result when it lies between curPos and the result. For a
		// hanging-indent paragraph it also replaces the result when the position is still before
		// it. The first test does not check indentType.
		if (docxDocSettings.noTabHangIndent == 0)
		{
			DocxWindows.DocxPrIndentation indentation2 = docxPrgPr.indentation;
			double num11 = indentation2.hanging;
			if (num11 < result && num11 > curPos)
			{
				result = num11 + startPos;
			}
			else if (indentation2.indentType == 2 && num < num11)
			{
				result = num11 + startPos;
			}
		}
		return result;
	}

	/// <summary>
	/// Wraps the original load failure and a second failure raised while cleaning up after it into
	/// one exception.
	/// </summary>
	internal static void ThrowNestedModuleLoadException(Exception innerException, Exception nestedException)
	{
		throw new ModuleLoadExceptionHandlerException("A nested exception occurred after the primary exception that caused the C++ module to fail to load.\n", innerException, nestedException);
	}

	internal static void ThrowModuleLoadException(string errorMessage)
	{
		throw new ModuleLoadException(errorMessage);
	}

	internal static void ThrowModuleLoadException(string errorMessage, Exception innerException)
	{
		throw new ModuleLoadException(errorMessage, innerException);
	}

	/// <summary>
	/// InitializeUninitializer uses this to register DomainUnload for the unload events.
	/// </summary>
	internal static void RegisterModuleUninitializer(EventHandler handler)
	{
		ModuleUninitializer._ModuleUninitializer.AddHandler(handler);
	}

	[return: MarshalAs(UnmanagedType.U1)]
	internal static bool __scrt_is_safe_for_managed_code()
	{
		return __scrt_native_dllmain_reason > 1u;
	}

	[SecuritySafeCritical]
	internal unsafe static int DoNothing(void* cookie)
	{
		GC.KeepAlive(int.MaxValue);
		return 0;
	}

	[SecuritySafeCritical]
	[return: MarshalAs(UnmanagedType.U1)]
	internal static bool NeedsInitialization()
	{
		return (aie() && !ju) || (aif() && !ka && __scrt_current_native_startup_state == 0);
	}

	[return: MarshalAs(UnmanagedType.U1)]
	internal static bool NeedsUninitialization()
	{
		return js;
	}

	internal static void ClearUnloadEnabled()
	{
		jw = 0;
	}

	internal static void ClearUninitialized()
	{
		jn = 0;
	}

	internal static void ClearInitializedFlag()
	{
		jy = false;
	}

	internal static void ResetFirstProgress()
	{
		jz = 0;
	}

	internal static void ResetSecondProgress()
	{
		jp = 0;
	}

	internal static void ResetThirdProgress()
	{
		kb = 0;
	}

	internal static void ResetFourthProgress()
	{
		jr = 0;
	}

	/// <summary>
	/// Sets the failure message before aii runs, so a GetHandleString on this handle after a
	/// failure, as in Initialize's catch, names this step.
	/// </summary>
	[SecuritySafeCritical]
	internal unsafe static void InitializeDefaultAppDomain(CrtImplementationDetails.LanguageSupport* languageSupport)
	{
		SetHandleString((NativeLoadContext*)languageSupport, "The C++ module failed to load while attempting to initialize the default appdomain.\n");
		aii();
	}

	[DebuggerStepThrough]
	[SecurityCritical]
	internal unsafe static void InitializeUninitializer(CrtImplementationDetails.LanguageSupport* languageSupport)
	{
		SetHandleString((NativeLoadContext*)languageSupport, "The C++ module failed to load during registration for the unload events.\n");
		RegisterModuleUninitializer(DomainUnload);
	}

	[SecurityCritical]
	internal static void ExitAppDomain()
	{
		_app_exit_callback();
	}

	/// <summary>
	/// Calls _exit_callback, then runs _cexit and the startup-state reset only while jx is set. jx
	/// is cleared, so a second call skips them.
	/// </summary>
	[SecurityCritical]
	internal unsafe static int UninitializeDefaultDomain(void* cookie)
	{
		_exit_callback();
		ju = false;
		if (jx)
		{
			_cexit();
			__scrt_current_native_startup_state = 0;
			jx = false;
		}
		ka = false;
		return 0;
	}

	/// <summary>
	/// Runs its body at most once: jw must be non-zero, and only the first caller's
	/// Interlocked.Exchange sees jn as 0. Like Cleanup, it then decrements jv, calls ExitAppDomain
	/// and calls aiz if the decrement reached zero.
	/// </summary>
	[SecurityCritical]
	[PrePrepareMethod]
	[ReliabilityContract(Consistency.WillNotCorruptState, Cer.Success)]
	internal static void DomainUnload(object sender, EventArgs args)
	{
		if (jw != 0 && Interlocked.Exchange(ref jn, 1) == 0)
		{
			bool flag = Interlocked.Decrement(ref jv) == 0;
			ExitAppDomain();
			if (flag)
			{
				aiz();
			}
		}
	}

	/// <summary>
	/// Any exception here is rethrown through ThrowNestedModuleLoadException together with
	/// innerException, so the original load failure is kept.
	/// </summary>
	[DebuggerStepThrough]
	[ReliabilityContract(Consistency.WillNotCorruptState, Cer.Success)]
	[SecurityCritical]
	internal unsafe static void Cleanup(CrtImplementationDetails.LanguageSupport* languageSupport, Exception innerException)
	{
		try
		{
			bool flag = Interlocked.Decrement(ref jv) == 0;
			ExitAppDomain();
			if (flag)
			{
				aiz();
			}
		}
		catch (Exception ex)
		{
			ThrowNestedModuleLoadException(innerException, ex);
		}
	}

	[SecurityCritical]
	internal unsafe static CrtImplementationDetails.LanguageSupport* CreateLanguageSupport(CrtImplementationDetails.LanguageSupport* languageSupport)
	{
		AllocHandle((NativeLoadContext*)languageSupport);
		return languageSupport;
	}

	[SecurityCritical]
	internal unsafe static void DestroyLanguageSupport(CrtImplementationDetails.LanguageSupport* languageSupport)
	{
		FreeHandle((NativeLoadContext*)languageSupport);
	}

	/// <summary>
	/// The increment sits in a finally inside a constrained region, so it and flag = true are not
	/// split by an asynchronous abort. flag then lets Cleanup run only after an increment happened.
	/// A failure in aiw becomes a ModuleLoadException carrying the last message stored with
	/// SetHandleString.
	/// </summary>
	[DebuggerStepThrough]
	[SecurityCritical]
	[ReliabilityContract(Consistency.WillNotCorruptState, Cer.Success)]
	internal unsafe static void Initialize(CrtImplementationDetails.LanguageSupport* languageSupport)
	{
		bool flag = false;
		RuntimeHelpers.PrepareConstrainedRegions();
		try
		{
			SetHandleString((NativeLoadContext*)languageSupport, "The C++ module failed to load.\n");
			RuntimeHelpers.PrepareConstrainedRegions();
			try
			{
			}
			finally
			{
				Interlocked.Increment(ref jv);
				flag = true;
			}
			aiw(languageSupport);
		}
		catch (Exception innerException)
		{
			if (flag)
			{
				Cleanup(languageSupport, innerException);
			}
			ThrowModuleLoadException(GetHandleString((NativeLoadContext*)languageSupport), innerException);
		}
	}

	/// <summary>
	/// The block's first 8 bytes hold the IntPtr of the GCHandle made by AllocHandle, and its
	/// target is the current message string.
	/// </summary>
	[SecuritySafeCritical]
	internal unsafe static string GetHandleString(NativeLoadContext* handle)
	{
		GCHandle gCHandle = GCHandle.FromIntPtr(new IntPtr(*(long*)handle));
		return (string)gCHandle.Target;
	}

	[SecurityCritical]
	[DebuggerStepThrough]
	internal unsafe static NativeLoadContext* SetHandleString(NativeLoadContext* handle, string t)
	{
		GCHandle gCHandle = GCHandle.FromIntPtr(new IntPtr(*(long*)handle));
		gCHandle.Target = t;
		return handle;
	}

	/// <summary>
	/// After this the slot holds 0, so AllocHandle must run again before the handle is read or set.
	/// </summary>
	[SecurityCritical]
	[DebuggerStepThrough]
	internal unsafe static void FreeHandle(NativeLoadContext* handle)
	{
		GCHandle gCHandle = GCHandle.FromIntPtr(new IntPtr(*(long*)handle));
		gCHandle.Free();
		*(long*)handle = 0L;
	}

	/// <summary>
	/// Allocates a normal GCHandle with a null target and stores its IntPtr in the block as a
	/// 64-bit value.
	/// </summary>
	[DebuggerStepThrough]
	[SecuritySafeCritical]
	internal unsafe static NativeLoadContext* AllocHandle(NativeLoadContext* handle)
	{
		IntPtr intPtr = GCHandle.ToIntPtr(GCHandle.Alloc(null));
		*(long*)handle = intPtr.ToInt64();
		return handle;
	}

	[SecurityCritical]
	[DebuggerStepThrough]
	internal unsafe static ValueType GetCurrentValue()
	{
		if (ko != null)
		{
			IntPtr value = new IntPtr(ko);
			return GCHandle.FromIntPtr(value);
		}
		return null;
	}

	[SecurityCritical]
	[DebuggerStepThrough]
	internal unsafe static void SetCurrentValue(object value)
	{
		ko = null;
		ajl(value);
	}

	[DebuggerStepThrough]
	[SecurityCritical]
	[return: MarshalAs(UnmanagedType.U1)]
	internal unsafe static bool HasCurrentValue()
	{
		return ajm() != null;
	}

	/// <summary>
	/// When no current value exists, a new object is stored and the count restarts at 0 before the
	/// increment. Release calls ajn when the count returns to 0, so each AddRef needs one Release.
	/// </summary>
	[SecurityCritical]
	[DebuggerStepThrough]
	internal static void AddRef()
	{
		if (!HasCurrentValue())
		{
			SetCurrentValue(new object());
			kp = 0;
		}
		kp++;
	}

	[SecurityCritical]
	[DebuggerStepThrough]
	internal unsafe static void Release()
	{
		kp--;
		if (kp == 0)
		{
			ajn();
		}
	}

	/// <summary>
	/// Returns whether a current value exists after AddRef; the count was raised either way, so a
	/// ReleaseCurrent is still owed.
	/// </summary>
	[SecurityCritical]
	[DebuggerStepThrough]
	[return: MarshalAs(UnmanagedType.U1)]
	internal static bool AcquireCurrent()
	{
		AddRef();
		return HasCurrentValue();
	}

	[SecurityCritical]
	[DebuggerStepThrough]
	internal static void ReleaseCurrent()
	{
		Release();
	}

	/// <summary>
	/// Allocates 256 bytes, room for 32 eight-byte function pointers, and stores the encoded start
	/// pointer in two fields. Returns 1 only when AcquireCurrent succeeds; AllocHGlobal throws
	/// OutOfMemoryException if the block can't be allocated.
	/// </summary>
	[SecurityCritical]
	[DebuggerStepThrough]
	internal unsafe static int _initatexit_m()
	{
		int result = 0;
		if (AcquireCurrent())
		{
			IntPtr intPtr = Marshal.AllocHGlobal(256);
			km = (delegate*<void>*)EncodePointer(intPtr.ToPointer());
			kq = km;
			kn = 32uL;
			result = 1;
		}
		return result;
	}

	/// <summary>
	/// Works like _initatexit_m for the app-domain list: begin and end both start at the encoded
	/// block and the size is 32. Unlike _initatexit_m, it returns 1 even when AcquireCurrent fails.
	/// </summary>
	[DebuggerStepThrough]
	[SecurityCritical]
	internal unsafe static int _initatexit_app_domain()
	{
		if (AcquireCurrent())
		{
			IntPtr intPtr = Marshal.AllocHGlobal(256);
			__onexitbegin_app_domain = (delegate*<void>*)EncodePointer(intPtr.ToPointer());
			__onexitend_app_domain = __onexitbegin_app_domain;
			__exit_list_size_app_domain = 32uL;
		}
		return 1;
	}

	[DebuggerStepThrough]
	internal static ModuleHandle GetThisModuleHandle()
	{
		return typeof(ThisModule).Module.ModuleHandle;
	}

	/// <summary>
	/// Treats the pointer value as a metadata token truncated to 32 bits, resolves it to a method
	/// in this module and returns that method's native entry point.
	/// </summary>
	[DebuggerStepThrough]
	[SecurityCritical]
	internal unsafe static delegate*<void*> ResolveMethodPointer(delegate*<void*> methodToken)
	{
		ModuleHandle moduleHandle = GetThisModuleHandle();
		RuntimeMethodHandle runtimeMethodHandle = moduleHandle.ResolveMethodHandle((int)(nint)methodToken);
		IntPtr functionPointer = runtimeMethodHandle.GetFunctionPointer();
		return (delegate*<void*>)functionPointer.ToPointer();
	}
}
