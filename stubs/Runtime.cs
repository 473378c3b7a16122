// Stand-in for the types of the C runtime and the C++/CLI start-up code that Module1.cs names:
// the FILE record, the exception records, and the start-up progress of the module.
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

/// <summary>A FILE record of the stand-in runtime: its file descriptor at 0.</summary>
[StructLayout(LayoutKind.Sequential, Size = 32)]
[NativeCppClass]
internal struct _iobuf { }

/// <summary>The throw information of a C++ exception.</summary>
[StructLayout(LayoutKind.Sequential, Size = 16)]
[NativeCppClass]
internal struct _s__ThrowInfo { }

/// <summary>The exception and context records of a structured exception.</summary>
[StructLayout(LayoutKind.Sequential, Size = 8)]
[NativeCppClass]
internal struct _EXCEPTION_POINTERS { }

namespace CrtImplementationDetails.Progress
{
	/// <summary>How far the module's native initialization has come.</summary>
	internal enum State
	{
		Uninitialized,
		Initializing,
		Initialized
	}
}

/// <summary>
/// Stand-in for the C++/CLI runtime's app-domain exit list: _atexit_m keeps the functions it is
/// given in the list that Module1.cs declares, and the list runs, last registered first, when the
/// domain unloads or the process exits.
/// </summary>
internal unsafe partial class Module1
{
	internal static int _atexit_m(delegate*<void> fn)
	{
		uint count = (uint)(__onexitend_app_domain - __onexitbegin_app_domain);
		if (__onexitbegin_app_domain == null)
		{
			System.AppDomain.CurrentDomain.DomainUnload += (sender, args) => _app_exit_callback();
			System.AppDomain.CurrentDomain.ProcessExit += (sender, args) => _app_exit_callback();
		}
		if (count == __exit_list_size_app_domain)
		{
			uint size = count == 0u ? 32u : count * 2u;
			void** list = (void**)malloc(size * (uint)sizeof(void*));
			if (list == null)
			{
				return -1;
			}
			if (count != 0u)
			{
				memmove(list, __onexitbegin_app_domain, count * (uint)sizeof(void*));
				free(__onexitbegin_app_domain);
			}
			__onexitbegin_app_domain = list;
			__exit_list_size_app_domain = size;
		}
		__onexitbegin_app_domain[count] = fn;
		__onexitend_app_domain = __onexitbegin_app_domain + count + 1;
		return 0;
	}

	/// <summary>
	/// Runs the exit list, last registered first, and empties it.
	/// </summary>
	internal static void _app_exit_callback()
	{
		while (__onexitend_app_domain > __onexitbegin_app_domain)
		{
			__onexitend_app_domain--;
			((delegate*<void>)*__onexitend_app_domain)();
		}
	}
}
