// Stand-in for the C++ library's types (namespace std) that the decompiled code names. Each is
// declared the way the decompiled files show native C++ types: a sequential block of the size that
// the 32-bit code reads, with no managed fields. The stand-in runtime (stubs/msvcr100.c) and the
// std members in stubs/Module1.std.cs give them their behaviour.
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace std
{
	/// <summary>complex&lt;double&gt;</summary>
	[StructLayout(LayoutKind.Sequential, Size = 16)]
	[NativeCppClass]
	internal struct complex_double { }

	/// <summary>_Complex_base&lt;double&gt;</summary>
	[StructLayout(LayoutKind.Sequential, Size = 16)]
	[NativeCppClass]
	internal struct _Complex_base_double { }

	/// <summary>string: 16-byte inline buffer or heap pointer at 0, size at 16, capacity at 20</summary>
	[StructLayout(LayoutKind.Sequential, Size = 24)]
	[NativeCppClass]
	internal struct basic_string_char { }

	/// <summary>wstring: 8 inline wide characters or heap pointer at 0, size at 16, capacity at 20</summary>
	[StructLayout(LayoutKind.Sequential, Size = 24)]
	[NativeCppClass]
	internal struct basic_string_wchar_t { }

	/// <summary>_String_val&lt;char&gt;</summary>
	[StructLayout(LayoutKind.Sequential, Size = 24)]
	[NativeCppClass]
	internal struct _String_val_char { }

	/// <summary>_String_val&lt;char&gt; base</summary>
	[StructLayout(LayoutKind.Sequential, Size = 24)]
	[NativeCppClass]
	internal struct _String_val_char_base { }

	/// <summary>_String_val&lt;wchar_t&gt;</summary>
	[StructLayout(LayoutKind.Sequential, Size = 24)]
	[NativeCppClass]
	internal struct _String_val_wchar_t { }

	/// <summary>_String_val&lt;wchar_t&gt; base</summary>
	[StructLayout(LayoutKind.Sequential, Size = 24)]
	[NativeCppClass]
	internal struct _String_val_wchar_t_base { }

	/// <summary>allocator&lt;char&gt;</summary>
	[StructLayout(LayoutKind.Sequential, Size = 1)]
	[NativeCppClass]
	internal struct allocator_char { }

	/// <summary>allocator&lt;char&gt;, the string's own</summary>
	[StructLayout(LayoutKind.Sequential, Size = 1)]
	[NativeCppClass]
	internal struct allocator_char_of_string { }

	/// <summary>allocator&lt;wchar_t&gt;</summary>
	[StructLayout(LayoutKind.Sequential, Size = 1)]
	[NativeCppClass]
	internal struct allocator_wchar_t { }

	/// <summary>allocator&lt;wchar_t&gt;, the string's own</summary>
	[StructLayout(LayoutKind.Sequential, Size = 1)]
	[NativeCppClass]
	internal struct allocator_wchar_t_of_string { }

	/// <summary>allocator&lt;char&gt; rebound</summary>
	[StructLayout(LayoutKind.Sequential, Size = 1)]
	[NativeCppClass]
	internal struct allocator_char_rebound { }

	/// <summary>string const_iterator</summary>
	[StructLayout(LayoutKind.Sequential, Size = 4)]
	[NativeCppClass]
	internal struct basic_string_char_const_iterator { }

	/// <summary>string iterator</summary>
	[StructLayout(LayoutKind.Sequential, Size = 4)]
	[NativeCppClass]
	internal struct basic_string_char_iterator { }

	/// <summary>string reverse iterator</summary>
	[StructLayout(LayoutKind.Sequential, Size = 4)]
	[NativeCppClass]
	internal struct jk { }

	/// <summary>string reverse iterator, the second form (its members step one char, as jk's do)</summary>
	[StructLayout(LayoutKind.Sequential, Size = 4)]
	[NativeCppClass]
	internal struct jz { }

	/// <summary>iterator over vector_vector_complex_precision</summary>
	[StructLayout(LayoutKind.Sequential, Size = 4)]
	[NativeCppClass]
	internal struct vector_vector_complex_precision_iterator { }

	/// <summary>iterator over lx</summary>
	[StructLayout(LayoutKind.Sequential, Size = 4)]
	[NativeCppClass]
	internal struct vector_complex_precision_iterator { }

	/// <summary>vector&lt;complex_precision&gt;: begin, end and capacity at 0, 4 and 8</summary>
	[StructLayout(LayoutKind.Sequential, Size = 12)]
	[NativeCppClass]
	internal struct vector_complex_precision { }

	/// <summary>vector&lt;vector&lt;complex_precision&gt;&gt;: begin, end and capacity at 0, 4 and 8</summary>
	[StructLayout(LayoutKind.Sequential, Size = 12)]
	[NativeCppClass]
	internal struct vector_vector_complex_precision { }

	/// <summary>vector&lt;complex_precision&gt;, its _Vector_val</summary>
	[StructLayout(LayoutKind.Sequential, Size = 12)]
	[NativeCppClass]
	internal struct lx { }

	/// <summary>_Vector_val of vector_vector_complex_precision</summary>
	[StructLayout(LayoutKind.Sequential, Size = 12)]
	[NativeCppClass]
	internal struct _Vector_val_vector_complex_precision { }

	/// <summary>_Vector_val of lx</summary>
	[StructLayout(LayoutKind.Sequential, Size = 12)]
	[NativeCppClass]
	internal struct md { }

	/// <summary>vector storage</summary>
	[StructLayout(LayoutKind.Sequential, Size = 12)]
	[NativeCppClass]
	internal struct mj { }

	/// <summary>vector storage</summary>
	[StructLayout(LayoutKind.Sequential, Size = 12)]
	[NativeCppClass]
	internal struct ml { }

	/// <summary>allocator&lt;vector&lt;complex_precision&gt;&gt;</summary>
	[StructLayout(LayoutKind.Sequential, Size = 1)]
	[NativeCppClass]
	internal struct allocator_vector_complex_precision { }

	/// <summary>allocator&lt;vector&lt;complex_precision&gt;&gt;, the vector's own</summary>
	[StructLayout(LayoutKind.Sequential, Size = 1)]
	[NativeCppClass]
	internal struct allocator_vector_complex_precision_of_vector { }

	/// <summary>allocator&lt;complex_precision&gt;</summary>
	[StructLayout(LayoutKind.Sequential, Size = 1)]
	[NativeCppClass]
	internal struct allocator_complex_precision { }

	/// <summary>allocator&lt;complex_precision&gt;, the vector's own</summary>
	[StructLayout(LayoutKind.Sequential, Size = 1)]
	[NativeCppClass]
	internal struct allocator_complex_precision_of_vector { }

	/// <summary>iterator tag</summary>
	[StructLayout(LayoutKind.Sequential, Size = 1)]
	[NativeCppClass]
	internal struct _Nonscalar_ptr_iterator_tag { }

	/// <summary>basic_streambuf&lt;char&gt;: its first 56 bytes, laid out by the stand-in runtime</summary>
	[StructLayout(LayoutKind.Sequential, Size = 56)]
	[NativeCppClass]
	internal struct basic_streambuf_char { }

	/// <summary>basic_stringbuf&lt;char&gt;: a basic_streambuf_char, then the high-water mark at 56 and the state at 60</summary>
	[StructLayout(LayoutKind.Sequential, Size = 64)]
	[NativeCppClass]
	internal struct basic_stringbuf_char { }

	/// <summary>fpos: offset at 0, base position at 8, state at 16</summary>
	[StructLayout(LayoutKind.Sequential, Size = 24)]
	[NativeCppClass]
	internal struct fpos_mbstate_t { }

	/// <summary>basic_ios&lt;char&gt;: an ios_base, then the stream buffer at 12 and the tied stream at 16</summary>
	[StructLayout(LayoutKind.Sequential, Size = 20)]
	[NativeCppClass]
	internal struct basic_ios_char { }

	/// <summary>basic_stringstream&lt;char&gt;: its basic_ios sits at 80</summary>
	[StructLayout(LayoutKind.Sequential, Size = 100)]
	[NativeCppClass]
	internal struct basic_stringstream_char { }

	/// <summary>locale facet helper</summary>
	[StructLayout(LayoutKind.Sequential, Size = 8)]
	[NativeCppClass]
	internal struct kb { }

	/// <summary>locale facet helper</summary>
	[StructLayout(LayoutKind.Sequential, Size = 8)]
	[NativeCppClass]
	internal struct kc { }

	/// <summary>value at 0, category pointer at 4</summary>
	[StructLayout(LayoutKind.Sequential, Size = 12)]
	[NativeCppClass]
	internal struct error_code { }

	/// <summary>value at 0, category pointer at 4</summary>
	[StructLayout(LayoutKind.Sequential, Size = 12)]
	[NativeCppClass]
	internal struct error_condition { }

	/// <summary>error category</summary>
	[StructLayout(LayoutKind.Sequential, Size = 4)]
	[NativeCppClass]
	internal struct error_category { }

	/// <summary>message pointer at 4, and whether it owns the message at 8</summary>
	[StructLayout(LayoutKind.Sequential, Size = 12)]
	[NativeCppClass]
	internal struct exception { }

	/// <summary>exception record at 0, its reference count at 4</summary>
	[StructLayout(LayoutKind.Sequential, Size = 8)]
	[NativeCppClass]
	internal struct exception_ptr { }

	/// <summary>runtime_error</summary>
	[StructLayout(LayoutKind.Sequential, Size = 12)]
	[NativeCppClass]
	internal struct runtime_error { }

	/// <summary>_System_error: a runtime_error, then its error_code</summary>
	[StructLayout(LayoutKind.Sequential, Size = 24)]
	[NativeCppClass]
	internal struct _System_error { }

	/// <summary>system_error</summary>
	[StructLayout(LayoutKind.Sequential, Size = 24)]
	[NativeCppClass]
	internal struct system_error { }

	/// <summary>container base without iterator debugging</summary>
	[StructLayout(LayoutKind.Sequential, Size = 1)]
	[NativeCppClass]
	internal struct _Container_base0 { }

	/// <summary>container base: its iterator proxy at 0</summary>
	[StructLayout(LayoutKind.Sequential, Size = 4)]
	[NativeCppClass]
	internal struct _Container_base12 { }

	/// <summary>iterator base without iterator debugging</summary>
	[StructLayout(LayoutKind.Sequential, Size = 1)]
	[NativeCppClass]
	internal struct _Iterator_base0 { }

	/// <summary>iterator base: its proxy at 0, the next iterator at 4</summary>
	[StructLayout(LayoutKind.Sequential, Size = 8)]
	[NativeCppClass]
	internal struct _Iterator_base12 { }

	/// <summary>ios_base: its state at 4 and the word storage it owns at 8</summary>
	[StructLayout(LayoutKind.Sequential, Size = 12)]
	[NativeCppClass]
	internal struct ios_base
	{
		/// <summary>ios_base::failure, a system_error</summary>
		[StructLayout(LayoutKind.Sequential, Size = 24)]
		[NativeCppClass]
		internal struct failure { }
	}

	/// <summary>locale</summary>
	[StructLayout(LayoutKind.Sequential, Size = 4)]
	[NativeCppClass]
	internal struct locale
	{
		/// <summary>locale::id</summary>
		[StructLayout(LayoutKind.Sequential, Size = 4)]
		[NativeCppClass]
		internal struct id { }
	}

	/// <summary>basic_istream&lt;char&gt;</summary>
	[StructLayout(LayoutKind.Sequential, Size = 4)]
	[NativeCppClass]
	internal struct basic_istream_char
	{
		/// <summary>the stream it guards at 0</summary>
		[StructLayout(LayoutKind.Sequential, Size = 4)]
		[NativeCppClass]
		internal struct _Sentry_base { }

		/// <summary>a _Sentry_base, then whether the stream is ready at 4</summary>
		[StructLayout(LayoutKind.Sequential, Size = 8)]
		[NativeCppClass]
		internal struct sentry { }
	}

	/// <summary>basic_ostream&lt;char&gt;</summary>
	[StructLayout(LayoutKind.Sequential, Size = 4)]
	[NativeCppClass]
	internal struct basic_ostream_char
	{
		/// <summary>the stream it guards at 0, then whether it is ready at 4</summary>
		[StructLayout(LayoutKind.Sequential, Size = 8)]
		[NativeCppClass]
		internal struct sentry { }
	}
}
