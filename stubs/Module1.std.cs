// Stand-in for the members of the C++ library (std::basic_string, std::complex, std::vector and the
// stream classes) that the decompiled code calls and that were compiled into the original module.
// Written from their callers, on the 32-bit layouts that the code reads, on top of the helpers that
// the decompiled files already have.
using System;
using std;

internal unsafe partial class Module1
{
	/// <summary>
	/// The characters of a string: inline below capacity 16, else behind the pointer at 0.
	/// </summary>
	internal static sbyte* StringData(std.basic_string_char* s)
	{
		return 16u <= (uint)*(int*)((nint)s + 20) ? *(sbyte**)s : (sbyte*)s;
	}

	/// <summary>
	/// How many of count characters from off stand in the string: at most those up to its end.
	/// </summary>
	internal static uint StringTail(std.basic_string_char* s, uint off, uint count)
	{
		uint tail = (uint)*(int*)((nint)s + 16) - off;
		return count < tail ? count : tail;
	}

	/// <summary>
	/// Sets the size at 16 and writes the terminator after it.
	/// </summary>
	internal static void SetStringSize(std.basic_string_char* s, uint size)
	{
		*(int*)((nint)s + 16) = (int)size;
		StringData(s)[size] = 0;
	}

	/// <summary>
	/// Makes room for newsize characters, keeping the present ones; the capacity grows by half at
	/// least. The whole heap pointer is stored at 0.
	/// </summary>
	internal static void GrowString(std.basic_string_char* s, uint newsize)
	{
		uint capacity = (uint)*(int*)((nint)s + 20);
		if (newsize > capacity)
		{
			uint grown = capacity + (capacity >> 1);
			uint newCapacity = (newsize | 15u) > grown ? newsize | 15u : grown;
			sbyte* memory = AllocateChars(null, newCapacity + 1u);
			uint size = (uint)*(int*)((nint)s + 16);
			CopyChars(memory, StringData(s), size + 1u);
			if (16u <= capacity)
			{
				DeallocateChars(null, *(sbyte**)s, capacity + 1u);
			}
			*(sbyte**)s = memory;
			*(int*)((nint)s + 20) = (int)newCapacity;
		}
	}

	/// <summary>
	/// std::string's _Tidy: with built set, a heap buffer is freed after its first newsize
	/// characters are moved inline. The string ends inline, capacity 15, size newsize.
	/// </summary>
	internal static void StringTidy(std.basic_string_char* s, bool built, uint newsize)
	{
		if (built && 16u <= (uint)*(int*)((nint)s + 20))
		{
			sbyte* heap = *(sbyte**)s;
			if (newsize != 0u)
			{
				CopyChars((sbyte*)s, heap, newsize);
			}
			DeallocateChars(null, heap, (uint)*(int*)((nint)s + 20) + 1u);
		}
		if (newsize == 0u)
		{
			*(long*)s = 0L;
		}
		*(int*)((nint)s + 20) = 15;
		SetStringSize(s, newsize);
	}

	/// <summary>
	/// Assigns count characters (at most to the end) of _Right from _Roff; _Right may be s.
	/// </summary>
	internal static std.basic_string_char* StringAssign(std.basic_string_char* s, std.basic_string_char* _Right, uint _Roff, uint _Count)
	{
		uint count = StringTail(_Right, _Roff, _Count);
		if (s == _Right)
		{
			sbyte* data = StringData(s);
			memmove(data, data + _Roff, count);
		}
		else
		{
			GrowString(s, count);
			CopyChars(StringData(s), StringData(_Right) + _Roff, count);
		}
		SetStringSize(s, count);
		return s;
	}

	internal static std.basic_string_char* StringAssign(std.basic_string_char* s, sbyte* _Ptr, uint _Count)
	{
		if (IsInside(s, _Ptr))
		{
			return StringAssign(s, s, (uint)(_Ptr - StringData(s)), _Count);
		}
		GrowString(s, _Count);
		CopyChars(StringData(s), _Ptr, _Count);
		SetStringSize(s, _Count);
		return s;
	}

	internal static std.basic_string_char* StringAssign(std.basic_string_char* s, uint _Count, sbyte _Ch)
	{
		GrowString(s, _Count);
		sbyte* data = StringData(s);
		for (uint k = 0u; k < _Count; k++)
		{
			data[k] = _Ch;
		}
		SetStringSize(s, _Count);
		return s;
	}

	/// <summary>
	/// Appends count characters (at most to the end) of _Right from _Roff; _Right may be s.
	/// </summary>
	internal static std.basic_string_char* StringAppend(std.basic_string_char* s, std.basic_string_char* _Right, uint _Roff, uint _Count)
	{
		uint count = StringTail(_Right, _Roff, _Count);
		uint size = (uint)*(int*)((nint)s + 16);
		GrowString(s, size + count);
		memmove(StringData(s) + size, StringData(_Right) + _Roff, count);
		SetStringSize(s, size + count);
		return s;
	}

	internal static std.basic_string_char* StringAppend(std.basic_string_char* s, sbyte* _Ptr, uint _Count)
	{
		if (IsInside(s, _Ptr))
		{
			return StringAppend(s, s, (uint)(_Ptr - StringData(s)), _Count);
		}
		uint size = (uint)*(int*)((nint)s + 16);
		GrowString(s, size + _Count);
		CopyChars(StringData(s) + size, _Ptr, _Count);
		SetStringSize(s, size + _Count);
		return s;
	}

	internal static std.basic_string_char* StringAppend(std.basic_string_char* s, uint _Count, sbyte _Ch)
	{
		uint size = (uint)*(int*)((nint)s + 16);
		return StringInsert(s, size, _Count, _Ch);
	}

	/// <summary>
	/// Inserts count characters (at most to the end) of _Right from _Roff at _Off. When _Right is
	/// s, the source is read where the opening of the gap has moved it.
	/// </summary>
	internal static std.basic_string_char* StringInsert(std.basic_string_char* s, uint _Off, std.basic_string_char* _Right, uint _Roff, uint _Count)
	{
		uint count = StringTail(_Right, _Roff, _Count);
		uint size = (uint)*(int*)((nint)s + 16);
		GrowString(s, size + count);
		sbyte* data = StringData(s);
		CopyChars(data + _Off + count, data + _Off, size - _Off);
		if (s != _Right)
		{
			CopyChars(data + _Off, StringData(_Right) + _Roff, count);
		}
		else if (_Roff + count <= _Off)
		{
			CopyChars(data + _Off, data + _Roff, count);
		}
		else if (_Off <= _Roff)
		{
			CopyChars(data + _Off, data + _Roff + count, count);
		}
		else
		{
			uint head = _Off - _Roff;
			CopyChars(data + _Off, data + _Roff, head);
			CopyChars(data + _Off + head, data + _Off + count, count - head);
		}
		SetStringSize(s, size + count);
		return s;
	}

	internal static std.basic_string_char* StringInsert(std.basic_string_char* s, uint _Off, sbyte* _Ptr, uint _Count)
	{
		if (IsInside(s, _Ptr))
		{
			return StringInsert(s, _Off, s, (uint)(_Ptr - StringData(s)), _Count);
		}
		uint size = (uint)*(int*)((nint)s + 16);
		GrowString(s, size + _Count);
		sbyte* data = StringData(s);
		CopyChars(data + _Off + _Count, data + _Off, size - _Off);
		CopyChars(data + _Off, _Ptr, _Count);
		SetStringSize(s, size + _Count);
		return s;
	}

	internal static std.basic_string_char* StringInsert(std.basic_string_char* s, uint _Off, uint _Count, sbyte _Ch)
	{
		uint size = (uint)*(int*)((nint)s + 16);
		GrowString(s, size + _Count);
		sbyte* data = StringData(s);
		CopyChars(data + _Off + _Count, data + _Off, size - _Off);
		for (uint k = 0u; k < _Count; k++)
		{
			data[_Off + k] = _Ch;
		}
		SetStringSize(s, size + _Count);
		return s;
	}

	/// <summary>
	/// Compares _N0 characters of s from _Off (at most to the end) with _Count characters at _Ptr:
	/// by the characters first, then the shorter is less.
	/// </summary>
	internal static int StringCompare(std.basic_string_char* s, uint _Off, uint _N0, sbyte* _Ptr, uint _Count)
	{
		uint length = StringTail(s, _Off, _N0);
		int result = CompareChars(StringData(s) + _Off, _Ptr, length < _Count ? length : _Count);
		if (result != 0)
		{
			return result;
		}
		return length < _Count ? -1 : length == _Count ? 0 : 1;
	}

	/// <summary>
	/// The first position from _Off where the _Count characters at _Ptr stand, or uint.MaxValue.
	/// </summary>
	internal static uint StringFind(std.basic_string_char* s, sbyte* _Ptr, uint _Off, uint _Count)
	{
		uint size = (uint)*(int*)((nint)s + 16);
		if (_Off > size || _Count > size - _Off)
		{
			return uint.MaxValue;
		}
		sbyte* data = StringData(s);
		for (uint k = _Off; k <= size - _Count; k++)
		{
			if (CompareChars(data + k, _Ptr, _Count) == 0)
			{
				return k;
			}
		}
		return uint.MaxValue;
	}

	/// <summary>
	/// std::wstring's _Tidy: inline below capacity 8, otherwise as StringTidy.
	/// </summary>
	internal static void WideStringTidy(std.basic_string_wchar_t* s, bool built, uint newsize)
	{
		uint capacity = (uint)*(int*)((nint)s + 20);
		if (built && 8u <= capacity)
		{
			char* heap = *(char**)s;
			CopyWideChars((char*)s, heap, newsize);
			DeallocateWideChars(null, heap, capacity + 1u);
		}
		if (newsize == 0u)
		{
			*(long*)s = 0L;
		}
		*(int*)((nint)s + 20) = 7;
		SetWideStringSize(s, newsize);
	}

	/// <summary>
	/// Assigns count wide characters (at most to the end) of another wide string from _Roff.
	/// </summary>
	internal static std.basic_string_wchar_t* WideStringAssign(std.basic_string_wchar_t* s, std.basic_string_wchar_t* _Right, uint _Roff, uint _Count)
	{
		uint count = StringTail((std.basic_string_char*)_Right, _Roff, _Count);
		char* source = (8u <= (uint)*(int*)((nint)_Right + 20) ? *(char**)_Right : (char*)_Right) + _Roff;
		if (7u < count)
		{
			WideStringTidy(s, true, 0u);
			*(char**)s = AllocateWideChars(null, count + 1u);
			*(int*)((nint)s + 20) = (int)count;
		}
		CopyWideChars(8u <= (uint)*(int*)((nint)s + 20) ? *(char**)s : (char*)s, source, count);
		SetWideStringSize(s, count);
		return s;
	}

	/// <summary>
	/// complex&lt;double&gt; /=: divides through by the larger part of the divisor, so that no
	/// product overflows.
	/// </summary>
	internal static void ComplexBaseDivide(std._Complex_base_double* left, std.complex_double* right)
	{
		double* l = (double*)left;
		double* r = (double*)right;
		double ratio, denominator, re;
		if (Math.Abs(r[1]) <= Math.Abs(r[0]))
		{
			ratio = r[1] / r[0];
			denominator = r[0] + r[1] * ratio;
			re = (l[0] + l[1] * ratio) / denominator;
			l[1] = (l[1] - l[0] * ratio) / denominator;
		}
		else
		{
			ratio = r[0] / r[1];
			denominator = r[1] + r[0] * ratio;
			re = (l[0] * ratio + l[1]) / denominator;
			l[1] = (l[1] * ratio - l[0]) / denominator;
		}
		l[0] = re;
	}

	/// <summary>
	/// vector&lt;complex_precision&gt;(const vector&amp;): copy-constructs from _Right.
	/// </summary>
	internal static lx* InitComplexVectorBase(lx* i, lx* _Right)
	{
		*(int*)i = 0;
		*(int*)((nint)i + 4) = 0;
		*(int*)((nint)i + 8) = 0;
		AssignComplexVectorBase(i, _Right);
		return i;
	}

	/// <summary>
	/// vector&lt;complex_precision&gt;(n): room for n elements, each a zero.
	/// </summary>
	internal static lx* InitComplexVectorBase(lx* i, uint _Count)
	{
		*(int*)i = 0;
		*(int*)((nint)i + 4) = 0;
		*(int*)((nint)i + 8) = 0;
		if (_Count != 0u)
		{
			complex_precision_float_precision* first = AllocateComplexPrecisions(null, _Count);
			InitComplexPrecisionRange(first, _Count, null);
			*(int*)i = (int)first;
			*(int*)((nint)i + 4) = (int)first + (int)(_Count * 72u);
			*(int*)((nint)i + 8) = *(int*)((nint)i + 4);
		}
		return i;
	}

	/// <summary>
	/// vector&lt;complex_precision&gt;::operator=: destroys the elements, takes a larger block when
	/// the capacity is short, and copy-constructs each element of _Right.
	/// </summary>
	internal static lx* AssignComplexVectorBase(lx* i, lx* _Right)
	{
		if (i != _Right)
		{
			uint count = ComplexVectorSize(_Right);
			ClearComplexVector(i);
			if (count > ComplexVectorCapacity(i))
			{
				TidyComplexVector(i);
				*(int*)i = (int)AllocateComplexPrecisions(null, count);
				*(int*)((nint)i + 8) = *(int*)i + (int)(count * 72u);
			}
			for (uint k = 0u; k < count; k++)
			{
				complex_precision_float_precision* source = ComplexVectorAt(_Right, k);
				complex_precision_float_precision* target = ComplexVectorAt(i, k);
				InitFloatPrecisionCopy((float_precision*)target, (float_precision*)source);
				InitFloatPrecisionCopy((float_precision*)((nint)target + 36), (float_precision*)((nint)source + 36));
			}
			*(int*)((nint)i + 4) = *(int*)i + (int)(count * 72u);
		}
		return i;
	}

	/// <summary>
	/// vector&lt;vector&lt;complex_precision&gt;&gt;::_Reserve: room for _Count more elements. A new
	/// block of the capacity ComplexVectorListGrownCapacity gives takes the elements by moving their three pointers, and the
	/// old block is freed.
	/// </summary>
	internal static void GrowComplexVectorList(vector_vector_complex_precision* i, uint _Count)
	{
		uint size = ComplexVectorListSize(i);
		if (size + _Count > ComplexVectorListCapacity(i))
		{
			uint capacity = ComplexVectorListGrownCapacity(i, size + _Count);
			vector_complex_precision* block = AllocateComplexVectorsForList(null, capacity);
			if (size != 0u)
			{
				memmove(block, (void*)*(int*)i, size * 12u);
			}
			if (*(int*)i != 0)
			{
				DeallocateComplexVectorsForList(null, (vector_complex_precision*)*(int*)i, ComplexVectorListCapacity(i));
			}
			*(int*)i = (int)block;
			*(int*)((nint)i + 4) = (int)block + (int)(size * 12u);
			*(int*)((nint)i + 8) = (int)block + (int)(capacity * 12u);
		}
	}

	/// <summary>
	/// Default-constructs _Count complex_precision zeros from _First.
	/// </summary>
	internal static void InitComplexPrecisionRangeTagged(complex_precision_float_precision* _First, uint _Count, allocator_complex_precision_of_vector* _Al, int A_3, _Nonscalar_ptr_iterator_tag A_4)
	{
		for (uint k = 0u; k < _Count; k++)
		{
			InitComplexPrecision((complex_precision_float_precision*)((nint)_First + (nint)(k * 72u)));
		}
	}

	/// <summary>
	/// Copy-constructs [_First, _Last) at _Dest and returns the end of the copies.
	/// </summary>
	internal static vector_complex_precision* CopyComplexVectorRangeTagged(vector_complex_precision* _First, vector_complex_precision* _Last, vector_complex_precision* _Dest, allocator_vector_complex_precision_of_vector* _Al, int A_4, _Nonscalar_ptr_iterator_tag A_5)
	{
		for (; _First != _Last; _First = (vector_complex_precision*)((nint)_First + 12))
		{
			InitComplexVectorBase((lx*)_Dest, (lx*)_First);
			_Dest = (vector_complex_precision*)((nint)_Dest + 12);
		}
		return _Dest;
	}

	/// <summary>
	/// The sentry's destructor: it would unlock the stream buffer, and the stand-in's buffers take
	/// no lock.
	/// </summary>
	internal static void DestroyInputSentryBase(std.basic_istream_char._Sentry_base* i)
	{
	}

	/// <summary>
	/// The basic_ios part of a stream's destructor: lets go of the stream buffer at 12 and the tied
	/// stream at 16.
	/// </summary>
	internal static void DestroyBasicIos(std.basic_stringstream_char* i)
	{
		*(int*)((nint)i + 12) = 0;
		*(int*)((nint)i + 16) = 0;
	}
}
