/*
 * Holds one class's process-wide state and its bindings to native code. Every field is pinned at a
 * fixed address, and most externs are bound to msvcr100, with two more bound to KERNEL32. The
 * static constructor makes five setup calls in a fixed order before any static member is first
 * used, and calling an extern counts as such a use. Each extern is a thin binding: arguments are
 * marshalled exactly as declared, so the calling convention, the integer widths and the bool sizes
 * must match the native function. The ThisCall imports treat their first pointer as the object the
 * native member function runs on.
 */
using std;
using System.Runtime.CompilerServices;
using System.Runtime.ConstrainedExecution;
using System.Runtime.InteropServices;
using System.Security;
using System.Windows.Forms;
using CrtImplementationDetails.Progress;

internal partial class Module1
{
	/// <summary>
	/// Every static field here carries FixedAddressValueType, so each keeps one address for its
	/// whole lifetime and native code may hold a pointer into it. Without the attribute the
	/// collector could move the field out from under such a pointer. alz reads 0 until something
	/// assigns it.
	/// </summary>
	[FixedAddressValueType]
	internal static int alz;

	/// <summary>
	/// amc holds a CrtImplementationDetails.Progress.State. Like amh, amm and amp, it holds the
	/// enum's zero value until it is assigned.
	/// </summary>
	[FixedAddressValueType]
	internal static State amc;

	/// <summary>
	/// A static bool, so it reads false until it is set.
	/// </summary>
	[FixedAddressValueType]
	internal static bool ame;

	[FixedAddressValueType]
	internal static State amh;

	[FixedAddressValueType]
	internal static int amj;

	[FixedAddressValueType]
	internal static State amm;

	[FixedAddressValueType]
	internal static State amp;

	/// <summary>
	/// An unsigned 32-bit count, so it ranges from 0 to 4294967295.
	/// </summary>
	[FixedAddressValueType]
	internal static uint __exit_list_size_app_domain;

	/// <summary>
	/// Points at a slot holding a parameterless native function pointer. Keep FixedAddressValueType
	/// on it, or native code that holds its address would be left pointing at memory the collector
	/// has moved. The slots are typed void* because Mono cannot compile an access to a field whose
	/// type is a pointer to a function pointer.
	/// </summary>
	[FixedAddressValueType]
	internal unsafe static void** __onexitbegin_app_domain;

	/// <summary>
	/// It is typed like __onexitbegin_app_domain, so subtracting the two counts slots, not bytes.
	/// With 4-byte pointers, a begin of 0x1000 and an end of 0x1010 span 4 slots.
	/// </summary>
	[FixedAddressValueType]
	internal unsafe static void** __onexitend_app_domain;

	/// <summary>
	/// An untyped pointer that reads null until it is assigned.
	/// </summary>
	[FixedAddressValueType]
	internal unsafe static void* ank;

	[FixedAddressValueType]
	internal static int anl;

	/// <summary>
	/// Runs the module's initializers: the standard streams of the lexer and the exit handlers that
	/// release the sort buffers.
	/// </summary>
	static Module1()
	{
		// These five calls run once, in this order, before the first static member access. If any
		// of them throws, the runtime wraps the error in TypeInitializationException and every
		// later use of Module1 throws again, which leaves all the imports below unreachable.
		InitLexerErrorStream();
		InitLexerInputStream();
		InitLexerOutputStream();
		// The two registrations run only if the three stream calls before them returned without
		// throwing.
		RegisterRootSortBuffersRelease();
		RegisterRootSortSpareRelease();
	}

	/// <summary>
	/// This reverses EncodePointer: DecodePointer(EncodePointer(p)) gives back p within the same
	/// process. A stored encoded pointer must therefore pass through here before it is called or
	/// dereferenced. The ReliabilityContract promises success without corrupting state, so the call
	/// may be used inside a constrained execution region.
	/// </summary>
	[DllImport("KERNEL32.dll", EntryPoint = "DecodePointer")]
	[ReliabilityContract(Consistency.WillNotCorruptState, Cer.Success)]
	[SuppressUnmanagedCodeSecurity]
	[SecurityCritical]
	public unsafe static extern void* DecodePointer(void* Ptr);

	/// <summary>
	/// This mixes a per-process secret into the pointer, so the result is not a usable address
	/// until DecodePointer turns it back. Because it takes and returns void*, it keeps the native
	/// width: 4 bytes in a 32-bit process, 8 in a 64-bit one.
	/// </summary>
	[DllImport("KERNEL32.dll", EntryPoint = "EncodePointer")]
	[SuppressUnmanagedCodeSecurity]
	[SecurityCritical]
	[ReliabilityContract(Consistency.WillNotCorruptState, Cer.Success)]
	public unsafe static extern void* EncodePointer(void* Ptr);

	/// <summary>
	/// Each msvcr100 import in this class sets SetLastError, so the runtime saves the Win32
	/// last-error value right after the call for Marshal.GetLastWin32Error to read. None of them
	/// names an EntryPoint, so the export looked up is the method name itself. Under ThisCall, p0
	/// travels as the object pointer and p1 as an ordinary argument.
	/// </summary>
	[DllImport("msvcr100", CallingConvention = CallingConvention.ThisCall, SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern locale.id* bua(locale.id* p0, uint p1);

	/// <summary>
	/// The @ lets the C# keyword new serve as the method name. It takes a byte count as uint and
	/// returns the block as void*. A block from it goes back through delete, not free.
	/// </summary>
	[DllImport("msvcr100", CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern void* @new(uint p0);

	/// <summary>
	/// Together with __CxxDetectRethrow, __CxxExceptionFilter, __CxxRegisterExceptionObject and
	/// __CxxUnregisterExceptionObject, this belongs to the C++ runtime's exception-handling
	/// helpers, which work on untyped buffers.
	/// </summary>
	[DllImport("msvcr100", CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
	[SuppressUnmanagedCodeSecurity]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	internal static extern int __CxxQueryExceptionSize();

	[DllImport("msvcr100", CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern int __CxxDetectRethrow(void* p0);

	/// <summary>
	/// The double is passed by address, so p0 must point to a live double rather than carry a
	/// value. The result is a short class code for that number.
	/// </summary>
	[DllImport("msvcr100", CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern short _Dtest(double* p0);

	/// <summary>
	/// StdCall means the callee pops its own arguments. The call raises a native C++ exception with
	/// object p0 described by p1 and does not return normally; native handlers may catch it, and
	/// otherwise it shows up in managed frames as a runtime exception such as SEHException.
	/// </summary>
	[DllImport("msvcr100", CallingConvention = CallingConvention.StdCall, SetLastError = true)]
	[SuppressUnmanagedCodeSecurity]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	internal unsafe static extern void _CxxThrowException(void* p0, _s__ThrowInfo* p1);

	/// <summary>
	/// This returns the length of the hypotenuse. For example, _hypot(3, 4) gives 5, with no
	/// overflow from squaring the inputs on the way.
	/// </summary>
	[DllImport("msvcr100", CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern double _hypot(double p0, double p1);

	[SuppressUnmanagedCodeSecurity]
	[DllImport("msvcr100", CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	internal unsafe static extern void __CxxUnregisterExceptionObject(void* p0, int p1);

	[SuppressUnmanagedCodeSecurity]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[DllImport("msvcr100", CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
	internal unsafe static extern void delete(void* p0);

	[SuppressUnmanagedCodeSecurity]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[DllImport("msvcr100", CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
	internal unsafe static extern int __CxxExceptionFilter(void* p0, void* p1, int p2, void* p3);

	[DllImport("msvcr100", CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
	[SuppressUnmanagedCodeSecurity]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	internal unsafe static extern void bub(void* p0);

	[DllImport("msvcr100", CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
	[SuppressUnmanagedCodeSecurity]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	internal unsafe static extern int __CxxRegisterExceptionObject(void* p0, void* p1);

	/// <summary>
	/// This returns p0 times 2 to the power p1. For example, ldexp(1.5, 3) gives 1.5 × 8 = 12, and
	/// ldexp(12, -3) gives 1.5 back.
	/// </summary>
	[SuppressUnmanagedCodeSecurity]
	[DllImport("msvcr100", CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	internal static extern double ldexp(double p0, int p1);

	/// <summary>
	/// PreserveSig keeps the signature as written, so the void* result comes back as-is and is not
	/// treated as an HRESULT.
	/// </summary>
	[DllImport("msvcr100", CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern void* buc(uint p0);

	/// <summary>
	/// This copies p2 bytes from p1 to p0 even when the two ranges overlap, and returns p0. Counts
	/// are uint, so they top out at 4294967295.
	/// </summary>
	[SuppressUnmanagedCodeSecurity]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[DllImport("msvcr100", CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
	internal unsafe static extern void* memmove(void* p0, void* p1, uint p2);

	[DllImport("msvcr100", CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern void __ExceptionPtrCopy(void* p0, void* p1);

	[DllImport("msvcr100", CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
	[SuppressUnmanagedCodeSecurity]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	internal unsafe static extern void bud(sbyte* p0);

	[DllImport("msvcr100", CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
	[SuppressUnmanagedCodeSecurity]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	internal unsafe static extern void bue(sbyte* p0);

	/// <summary>
	/// Under ThisCall only p0 is the object pointer; p1 is a second exception passed as a normal
	/// argument, and the result is an exception pointer.
	/// </summary>
	[DllImport("msvcr100", CallingConvention = CallingConvention.ThisCall, SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern exception* buf(exception* p0, exception* p1);

	[SuppressUnmanagedCodeSecurity]
	[DllImport("msvcr100", CallingConvention = CallingConvention.ThisCall, SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	internal unsafe static extern void bug(exception* p0);

	[DllImport("msvcr100", CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern void buh();

	[SuppressUnmanagedCodeSecurity]
	[DllImport("msvcr100", CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	internal unsafe static extern sbyte* bui(int p0);

	[DllImport("msvcr100", CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern sbyte* buj(int p0);

	/// <summary>
	/// This returns uninitialised memory, or null when the allocation fails, so callers check for
	/// null before writing. Blocks from it are released with free, not delete.
	/// </summary>
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	[DllImport("msvcr100", CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
	internal unsafe static extern void* malloc(uint p0);

	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	[DllImport("msvcr100", CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
	internal unsafe static extern void free(void* p0);

	/// <summary>
	/// This runs the registered exit handlers and flushes open streams, then ends the process. It
	/// never returns, so code after the call does not run.
	/// </summary>
	[DllImport("msvcr100", CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern void exit(int p0);

	/// <summary>
	/// This returns 0 to 32767 under MSVC. For example, rand() % 10 is slightly uneven: 32768
	/// values over 10 buckets give 3277 hits to each of 0–7 and 3276 to each of 8 and 9.
	/// </summary>
	[DllImport("msvcr100", CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern int rand();

	/// <summary>
	/// This returns the base of the runtime's FILE array. Entries 0, 1 and 2 are stdin, stdout and
	/// stderr, so stderr is __iob_func() + 2.
	/// </summary>
	[SuppressUnmanagedCodeSecurity]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[DllImport("msvcr100", CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
	internal unsafe static extern _iobuf* __iob_func();

	/// <summary>
	/// The same seed always replays the same rand sequence. Until srand is called, rand behaves as
	/// if seeded with 1.
	/// </summary>
	[DllImport("msvcr100", CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern void srand(uint p0);

	/// <summary>
	/// This returns 0 on success and EOF (-1) on failure. The _iobuf pointer must not be used again
	/// either way.
	/// </summary>
	[DllImport("msvcr100", CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern int fclose(_iobuf* p0);

	/// <summary>
	/// Both arguments are zero-terminated byte strings: the path and a mode such as "r" or "w". The
	/// result is null when the file cannot be opened, so callers check it before passing it to
	/// putc, feof or fclose.
	/// </summary>
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	[DllImport("msvcr100", CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
	internal unsafe static extern _iobuf* fopen(sbyte* p0, sbyte* p1);

	/// <summary>
	/// The int is converted to unsigned char before writing, so putc(0x141, f) writes 0x41. The
	/// result is that written byte, or EOF (-1) on failure.
	/// </summary>
	[DllImport("msvcr100", CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern int putc(int p0, _iobuf* p1);

	/// <summary>
	/// This turns nonzero only after a read has already tried to go past the end. A loop that tests
	/// it before reading therefore handles the final item one extra time.
	/// </summary>
	[DllImport("msvcr100", CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern int feof(_iobuf* p0);

	/// <summary>
	/// This parses leading digits and stops at the first non-digit: atoi("42abc") gives 42. It
	/// returns 0 when no digits lead, as in atoi("x"), and reports no error.
	/// </summary>
	[DllImport("msvcr100", CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern int atoi(sbyte* p0);

	/// <summary>
	/// Like atoi, this stops at the first character that cannot continue the number: atof("2.5kg")
	/// gives 2.5. It gives 0.0 when nothing parses.
	/// </summary>
	[DllImport("msvcr100", CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern double atof(sbyte* p0);

	/// <summary>
	/// This counts ticks since process start, with CLOCKS_PER_SEC = 1000 under MSVC. For example, a
	/// difference of 2500 between two calls is 2.5 seconds. It returns -1 if the count is
	/// unavailable.
	/// </summary>
	[SuppressUnmanagedCodeSecurity]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[DllImport("msvcr100", CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
	internal static extern int clock();

	/// <summary>
	/// U1 reads the result as one byte, the size of a C++ bool. Default marshalling would read four
	/// bytes as a Win32 BOOL and could pick up stray upper bytes. buk, bul, bvl and bvs all do the
	/// same.
	/// </summary>
	[DllImport("msvcr100", CallingConvention = CallingConvention.ThisCall, SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[return: MarshalAs(UnmanagedType.U1)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern bool buk(ios_base* p0);

	[SuppressUnmanagedCodeSecurity]
	[DllImport("msvcr100", CallingConvention = CallingConvention.ThisCall, SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[return: MarshalAs(UnmanagedType.U1)]
	internal unsafe static extern bool bul(ios_base* p0);

	[SuppressUnmanagedCodeSecurity]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[DllImport("msvcr100", CallingConvention = CallingConvention.ThisCall, SetLastError = true)]
	internal unsafe static extern int bum(ios_base* p0);

	[DllImport("msvcr100", CallingConvention = CallingConvention.ThisCall, SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern long bun(ios_base* p0);

	/// <summary>
	/// This shares its name with the one-argument bun, and C# picks the overload by argument count.
	/// Both carry 64-bit long values.
	/// </summary>
	[DllImport("msvcr100", CallingConvention = CallingConvention.ThisCall, SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern long bun(ios_base* p0, long p1);

	[DllImport("msvcr100", CallingConvention = CallingConvention.ThisCall, SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern void buo(basic_streambuf_char* p0);

	[DllImport("msvcr100", CallingConvention = CallingConvention.ThisCall, SetLastError = true)]
	[SuppressUnmanagedCodeSecurity]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	internal unsafe static extern void bup(basic_ios_char* p0);

	/// <summary>
	/// U1 sends p2 as a single byte, 1 for true and 0 for false, matching a C++ bool parameter. bus
	/// and bvl send their bool parameters the same way.
	/// </summary>
	[SuppressUnmanagedCodeSecurity]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[DllImport("msvcr100", CallingConvention = CallingConvention.ThisCall, SetLastError = true)]
	internal unsafe static extern void buq(basic_ios_char* p0, int p1, [MarshalAs(UnmanagedType.U1)] bool p2);

	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	[DllImport("msvcr100", CallingConvention = CallingConvention.ThisCall, SetLastError = true)]
	internal unsafe static extern basic_streambuf_char* bur(basic_ios_char* p0);

	[SuppressUnmanagedCodeSecurity]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[DllImport("msvcr100", CallingConvention = CallingConvention.ThisCall, SetLastError = true)]
	internal unsafe static extern basic_ostream_char* bus(basic_ostream_char* p0, basic_streambuf_char* p1, [MarshalAs(UnmanagedType.U1)] bool p2, int p3);

	[SuppressUnmanagedCodeSecurity]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[DllImport("msvcr100", CallingConvention = CallingConvention.ThisCall, SetLastError = true)]
	internal unsafe static extern void but(basic_ostream_char* p0);

	[SuppressUnmanagedCodeSecurity]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[DllImport("msvcr100", CallingConvention = CallingConvention.ThisCall, SetLastError = true)]
	internal unsafe static extern basic_ostream_char* buu(basic_ostream_char* p0, double p1);

	[DllImport("msvcr100", CallingConvention = CallingConvention.ThisCall, SetLastError = true)]
	[SuppressUnmanagedCodeSecurity]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	internal unsafe static extern basic_istream_char* buv(basic_istream_char* p0, sbyte* p1);

	/// <summary>
	/// sbyte matches a signed 8-bit char, so a byte 0xE9 arrives as -23. Callers must not assume
	/// the value is non-negative.
	/// </summary>
	[SuppressUnmanagedCodeSecurity]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[DllImport("msvcr100", CallingConvention = CallingConvention.ThisCall, SetLastError = true)]
	internal unsafe static extern basic_istream_char* buw(basic_istream_char* p0, sbyte p1);

	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	[DllImport("msvcr100", CallingConvention = CallingConvention.ThisCall, SetLastError = true)]
	internal unsafe static extern int bux(basic_streambuf_char* p0);

	[MethodImpl(MethodImplOptions.Unmanaged)]
	[DllImport("msvcr100", CallingConvention = CallingConvention.ThisCall, SetLastError = true)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern sbyte* buy(basic_streambuf_char* p0);

	[DllImport("msvcr100", CallingConvention = CallingConvention.ThisCall, SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern sbyte* buz(basic_streambuf_char* p0);

	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	[DllImport("msvcr100", CallingConvention = CallingConvention.ThisCall, SetLastError = true)]
	internal unsafe static extern sbyte* bva(basic_streambuf_char* p0);

	[DllImport("msvcr100", CallingConvention = CallingConvention.ThisCall, SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern sbyte* bvb(basic_streambuf_char* p0);

	[MethodImpl(MethodImplOptions.Unmanaged)]
	[DllImport("msvcr100", CallingConvention = CallingConvention.ThisCall, SetLastError = true)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern sbyte* bvc(basic_streambuf_char* p0);

	[SuppressUnmanagedCodeSecurity]
	[DllImport("msvcr100", CallingConvention = CallingConvention.ThisCall, SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	internal unsafe static extern void bvd(basic_streambuf_char* p0, int p1);

	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	[DllImport("msvcr100", CallingConvention = CallingConvention.ThisCall, SetLastError = true)]
	internal unsafe static extern void bve(basic_streambuf_char* p0, sbyte* p1, sbyte* p2, sbyte* p3);

	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	[DllImport("msvcr100", CallingConvention = CallingConvention.ThisCall, SetLastError = true)]
	internal unsafe static extern sbyte* bvf(basic_streambuf_char* p0);

	[SuppressUnmanagedCodeSecurity]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[DllImport("msvcr100", CallingConvention = CallingConvention.ThisCall, SetLastError = true)]
	internal unsafe static extern void bvg(basic_streambuf_char* p0, int p1);

	[SuppressUnmanagedCodeSecurity]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[DllImport("msvcr100", CallingConvention = CallingConvention.ThisCall, SetLastError = true)]
	internal unsafe static extern void bvh(basic_streambuf_char* p0, sbyte* p1, sbyte* p2);

	/// <summary>
	/// This is the four-argument overload of bvh. C# chooses between it and the three-pointer form
	/// by argument count.
	/// </summary>
	[DllImport("msvcr100", CallingConvention = CallingConvention.ThisCall, SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern void bvh(basic_streambuf_char* p0, sbyte* p1, sbyte* p2, sbyte* p3);

	[MethodImpl(MethodImplOptions.Unmanaged)]
	[DllImport("msvcr100", CallingConvention = CallingConvention.ThisCall, SetLastError = true)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern sbyte* bvi(basic_streambuf_char* p0);

	[SuppressUnmanagedCodeSecurity]
	[DllImport("msvcr100", CallingConvention = CallingConvention.ThisCall, SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	internal unsafe static extern sbyte bvj(basic_ios_char* p0);

	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	[DllImport("msvcr100", CallingConvention = CallingConvention.ThisCall, SetLastError = true)]
	internal unsafe static extern basic_ios_char* bvk(basic_ios_char* p0);

	[DllImport("msvcr100", CallingConvention = CallingConvention.ThisCall, SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	[return: MarshalAs(UnmanagedType.U1)]
	internal unsafe static extern bool bvl(basic_istream_char* p0, [MarshalAs(UnmanagedType.U1)] bool p1);

	[DllImport("msvcr100", CallingConvention = CallingConvention.ThisCall, SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern basic_streambuf_char* bvm(basic_streambuf_char* p0);

	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	[DllImport("msvcr100", CallingConvention = CallingConvention.ThisCall, SetLastError = true)]
	internal unsafe static extern basic_ostream_char* bvn(basic_ios_char* p0);

	[SuppressUnmanagedCodeSecurity]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[DllImport("msvcr100", CallingConvention = CallingConvention.ThisCall, SetLastError = true)]
	internal unsafe static extern void bvo(basic_ostream_char* p0);

	[SuppressUnmanagedCodeSecurity]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[DllImport("msvcr100", CallingConvention = CallingConvention.ThisCall, SetLastError = true)]
	internal unsafe static extern basic_ostream_char* bvp(basic_ostream_char* p0);

	[SuppressUnmanagedCodeSecurity]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[DllImport("msvcr100", CallingConvention = CallingConvention.ThisCall, SetLastError = true)]
	internal unsafe static extern int bvq(basic_streambuf_char* p0, sbyte p1);

	/// <summary>
	/// The count travels as a 64-bit long, so it is not capped at 4294967295 as the uint counts
	/// are.
	/// </summary>
	[DllImport("msvcr100", CallingConvention = CallingConvention.ThisCall, SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern long bvr(basic_streambuf_char* p0, sbyte* p1, long p2);

	/// <summary>
	/// The argument must be EOF or a value 0–255. tolower('A') gives 97, and a non-letter such as
	/// '5' comes back unchanged.
	/// </summary>
	[SuppressUnmanagedCodeSecurity]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[DllImport("msvcr100", CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
	internal static extern int tolower(int p0);

	/// <summary>
	/// This searches the first p2 bytes of p0 for (unsigned char)p1. It returns a pointer to the
	/// first match, or null if there is none; p2 = 0 always gives null.
	/// </summary>
	[SuppressUnmanagedCodeSecurity]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[DllImport("msvcr100", CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
	internal unsafe static extern void* memchr(void* p0, int p1, uint p2);

	[DllImport("msvcr100", CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[return: MarshalAs(UnmanagedType.U1)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern bool bvs();

	/// <summary>
	/// Unlike the ThisCall imports, Cdecl passes p0 as a plain first argument, and the caller pops
	/// the arguments after return. bvu works the same way.
	/// </summary>
	[SuppressUnmanagedCodeSecurity]
	[DllImport("msvcr100", CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	internal unsafe static extern kc* bvt(kc* p0, long p1);

	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	[DllImport("msvcr100", CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
	internal unsafe static extern kb* bvu(kb* p0, int p1);

	/// <summary>
	/// This returns nonzero only for values that are neither infinite nor NaN. For example,
	/// _finite(1.0 / 0.0) gives 0.
	/// </summary>
	[SuppressUnmanagedCodeSecurity]
	[DllImport("msvcr100", CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	internal static extern int _finite(double p0);

	/// <summary>
	/// This returns nonzero for NaN. A plain == cannot detect NaN, because NaN compares unequal
	/// even to itself.
	/// </summary>
	[SuppressUnmanagedCodeSecurity]
	[DllImport("msvcr100", CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	internal static extern int _isnan(double p0);

	[SuppressUnmanagedCodeSecurity]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[DllImport("msvcr100", CallingConvention = CallingConvention.ThisCall, SetLastError = true)]
	internal unsafe static extern void bvv(_Container_base0* p0);

	/// <summary>
	/// This copies at most p2 bytes. If the source is shorter, the rest is zero-filled. If the
	/// source has p2 or more characters, no terminator is written: strncpy(d, "abc", 2) leaves 'a',
	/// 'b' without a closing zero.
	/// </summary>
	[SuppressUnmanagedCodeSecurity]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[DllImport("msvcr100", CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
	internal unsafe static extern sbyte* strncpy(sbyte* p0, sbyte* p1, uint p2);

	/// <summary>
	/// This returns p0 × p1 zeroed bytes, or null on failure. For example, calloc(4, 8) yields 32
	/// zero bytes.
	/// </summary>
	[DllImport("msvcr100", CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
	[SuppressUnmanagedCodeSecurity]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	internal unsafe static extern void* calloc(uint p0, uint p1);

	/// <summary>
	/// This names no DLL. The Unmanaged flag marks its body as native code inside this module, and
	/// PreserveSig returns the pointer unchanged. __security_init_cookie is declared the same way.
	/// </summary>
	[SuppressUnmanagedCodeSecurity]
	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	internal unsafe static extern void* _getFiberPtrId();

	/// <summary>
	/// This ends the process with the runtime's error message for code p0 and does not return.
	/// </summary>
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[DllImport("msvcr100", CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern void _amsg_exit(int p0);

	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern void __security_init_cookie();

	/// <summary>
	/// StdCall means the callee pops its single uint argument, unlike the Cdecl imports, where the
	/// caller does.
	/// </summary>
	[SuppressUnmanagedCodeSecurity]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[DllImport("msvcr100", CallingConvention = CallingConvention.StdCall, SetLastError = true)]
	internal static extern void Sleep(uint p0);

	/// <summary>
	/// This runs the same exit handlers and stream flushes as exit, but returns and leaves the
	/// process running.
	/// </summary>
	[DllImport("msvcr100", CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern void _cexit();

	[DllImport("msvcr100", CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
	[SuppressUnmanagedCodeSecurity]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	internal unsafe static extern int __FrameUnwindFilter(_EXCEPTION_POINTERS* p0);

	/// <summary>
	/// This calls the current terminate handler, which aborts the process by default, and does not
	/// return.
	/// </summary>
	[SuppressUnmanagedCodeSecurity]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[DllImport("msvcr100", CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
	internal static extern void terminate();
}
