/*
 * Works on raw memory typed as std strings, string iterators, string stream buffers, stream
 * positions and wide-character allocators, and adds decimal digit-string number helpers, random
 * polynomial generators, a quadratic-factor root test and log-domain sums. Narrow and wide strings
 * share one layout: the data pointer or inline text at offset 0, the length at offset 16 and the
 * capacity at offset 20. The inline text is used while the capacity is below 16 narrow or 8 wide
 * characters. The string stream buffer keeps a state word at offset 60; StreamBufferStateFromMode
 * builds its bits, and StreamBufferUnderflow, StreamBufferPutBackFail and StreamBufferTidy test
 * them. Random polynomials get binomial-weighted normal coefficients scaled to a unit weighted
 * norm, and solvemagic passes coefficients through u2er, which derives the derivative, before
 * calling solvemagic2.
 */
using System;
using System.Runtime.InteropServices;

internal unsafe partial class Module1
{
    /// <summary>
    /// -1 is the end-of-stream code. StreamBufferUnderflow and StreamBufferPutBackFail return and
    /// test the same value as a literal, and Underflow returns real characters as 0 to 255, so no
    /// character can equal it.
    /// </summary>
    internal static int CharTraitsEof()
    {
        return -1;
    }

    /// <summary>
    /// The sentry is handed to the base teardown at its own address, so the base part has to begin
    /// at offset 0 of the sentry.
    /// </summary>
    internal static unsafe void DestroyInputSentry(std.basic_istream_char.sentry* i)
    {
        DestroyInputSentryBase((std.basic_istream_char._Sentry_base*)i);
    }

    /// <summary>
    /// Stores ir as a 32-bit value at offset 0 and fr at offset 4, then returns the same pointer so
    /// the call can be chained.
    /// </summary>
    internal static unsafe precision_ctrl* InitPrecisionCtrl(precision_ctrl* i, uint ir, uint fr)
    {
        int mode = (int)ir;
        *(int*)i = mode;
        uint* fraction = (uint*)i;
        fraction = fraction + 1;
        *fraction = fr;
        return i;
    }

    /// <summary>
    /// Maps an ASCII digit to its value by subtracting '0' (48): '7' (55) gives 7. Other characters
    /// wrap in the byte cast, so '-' (45) gives 253.
    /// </summary>
    internal static byte IDIGIT(sbyte x)
    {
        return (byte)(x - 48);
    }

    /// <summary>
    /// Same decimal mapping as IDIGIT, from '0' to 0 through '9' to 9.
    /// </summary>
    internal static byte IDIGIT10(sbyte x)
    {
        return (byte)(x - 48);
    }

    /// <summary>
    /// Inverse of IDIGIT: adds 48, so 7 becomes '7' (55).
    /// </summary>
    internal static byte ICHARACTER(sbyte x)
    {
        return (byte)(x + 48);
    }

    /// <summary>
    /// Same as ICHARACTER; it is the pair of IDIGIT10.
    /// </summary>
    internal static byte ICHARACTER10(sbyte x)
    {
        return (byte)(x + 48);
    }

    /// <summary>
    /// Carry of a base-2 digit sum: shifting right by one halves it, so a sum of 3 gives carry 1.
    /// </summary>
    internal static int ICARRY(uint x)
    {
        return (int)(x >> 1);
    }

    /// <summary>
    /// Low bit of a base-2 digit sum: a sum of 3 leaves digit 1, beside ICARRY's carry of 1.
    /// </summary>
    internal static int ISINGLE(uint x)
    {
        return (int)(x & 1);
    }

    /// <summary>
    /// An int_precision starts with its digit string, so the same address is reinterpreted without
    /// copying.
    /// </summary>
    internal static unsafe std.basic_string_char* IntPrecisionDigits(int_precision* i)
    {
        return (std.basic_string_char*)i;
    }

    internal static unsafe int IntPrecisionSign(int_precision* i)
    {
        // The capacity at offset 20 picks where the text lives. At 16 or more, offset 0 holds a
        // 32-bit heap pointer; below that, the characters sit inline from offset 0.
        sbyte* digits = (16u <= (uint)(*(int*)((nint)i + 20))
            ? (sbyte*)*(int*)i
            : (sbyte*)i);
        // The sign is stored as the first character: "-42" gives -1, while "+42" or any other
        // leading character gives 1.
        int sign = -1;
        if (*digits != '-')
        {
            sign = -sign;
        }
        return sign;
    }

    /// <summary>
    /// The length at offset 16 counts the sign character too, so "-123" has size 4.
    /// </summary>
    internal static unsafe int IntPrecisionSize(int_precision* i)
    {
        return *(int*)((nint)i + 16);
    }

    /// <summary>
    /// The value of the sign and the decimal digits.
    /// </summary>
    internal static unsafe long IntPrecisionToLong(int_precision* i)
    {
        sbyte* digits = StringData((std.basic_string_char*)i);
        long value = 0;
        // Starts at 1 to skip the sign character. For "-123" the loop builds 1, 12 and 123, and
        // the sign then makes it -123.
        for (int k = 1; k < IntPrecisionSize(i); k++)
        {
            value = value * 10 + IDIGIT(digits[k]);
        }
        return IntPrecisionSign(i) * value;
    }

    /// <summary>
    /// Narrows the long result by keeping its low 32 bits, so 4294967297 becomes 1.
    /// </summary>
    internal static unsafe int IntPrecisionToInt(int_precision* i)
    {
        return (int)IntPrecisionToLong(i);
    }

    /// <summary>
    /// Copies the digit string. CopyAssignString skips the copy when both pointers are the same
    /// object, so self-assignment leaves the value intact.
    /// </summary>
    internal static unsafe int_precision* AssignIntPrecision(int_precision* i, int_precision* A_0)
    {
        CopyAssignString((std.basic_string_char*)i, (std.basic_string_char*)A_0);
        return i;
    }

    internal static unsafe void DestroyIntPrecision(int_precision* i)
    {
        StringTidy((std.basic_string_char*)i, true, 0u);
    }

    /// <summary>
    /// Turns a decimal digit value back into its character by adding 48, as ICHARACTER does.
    /// </summary>
    internal static byte FCHARACTER10(sbyte x)
    {
        return (byte)(x + 48);
    }

    /// <summary>
    /// Decimal carry of a digit sum: 17 gives 1.
    /// </summary>
    internal static int FCARRY(uint x)
    {
        return (int)(x / 10);
    }

    /// <summary>
    /// Remainder of the digit sum by 10, computed as x minus ten times its quotient: 17 gives 17 -
    /// 10 = 7, beside FCARRY's carry of 1.
    /// </summary>
    internal static int FSINGLE(uint x)
    {
        return (int)x - (int)(x / 10) * 10;
    }

    /// <summary>
    /// Multiplying and dividing by ln 10 cancels apart from rounding, so the result is the base-10
    /// logarithm of x: 1000 gives about 3, and 0 gives negative infinity.
    /// </summary>
    internal static double PLOG10(uint x)
    {
        double ln10 = Math.Log(10d);
        return Math.Log((x * ln10) / ln10) / ln10;
    }

    /// <summary>
    /// ratio is ln 10 / ln 10, which is 1, so the result is x + 0.9 truncated toward zero: 5 gives
    /// 5.9 and then 5.
    /// </summary>
    internal static uint PADJUST(uint x)
    {
        double ln10 = Math.Log(10d);
        double ratio = ln10 / ln10;
        return (uint)(int)(ratio * x + .9);
    }

    /// <summary>
    /// The field order differs from the parameter order: rm goes to offset 0 and p goes to offset
    /// 4.
    /// </summary>
    internal static unsafe float_precision_ctrl* InitFloatPrecisionCtrl(float_precision_ctrl* i, uint p, round_mode rm)
    {
        int mode = (int)rm;
        *(int*)i = mode;
        uint* precision = (uint*)i;
        precision = precision + 1;
        *precision = p;
        return i;
    }

    /// <summary>
    /// Writes e into the third 32-bit field, at offset 8, and returns it so the setter can be used
    /// inside an expression.
    /// </summary>
    internal static unsafe int FloatPrecisionExponent(float_precision* i, int e)
    {
        int* exponent = (int*)i;
        exponent = exponent + 2;
        *exponent = e;
        return e;
    }

    /// <summary>
    /// The value sign d.ddd × 10^exponent as the nearest double; beyond the range, infinity.
    /// </summary>
    internal static unsafe double FloatPrecisionToDouble(float_precision* i)
    {
        std.basic_string_char* number = FloatPrecisionDigits(i);
        string digits = new string(StringData(number), 0, (int)StringLength(number));
        // The first two characters are the sign and the leading digit, and the rest are the
        // fraction: "+1234" with exponent 5 becomes "+1.234E5", which is 123400. A string shorter
        // than two characters makes Substring throw ArgumentOutOfRangeException.
        string text = digits.Substring(0, 2) + "." + digits.Substring(2) + "E" + FloatPrecisionExponent(i);
        try
        {
            // The invariant culture fixes '.' as the decimal separator, so the parse does not
            // depend on the thread culture.
            return double.Parse(text, System.Globalization.CultureInfo.InvariantCulture);
        }
        catch (OverflowException)
        {
            // The parser refuses a value beyond the double range, which is the infinity of its sign.
            return FloatPrecisionSign(i) * double.PositiveInfinity;
        }
    }

    /// <summary>
    /// The cast truncates toward zero: 2.9 gives 2 and -2.9 gives -2.
    /// </summary>
    internal static unsafe int FloatPrecisionToInt(float_precision* i)
    {
        return (int)FloatPrecisionToDouble(i);
    }

    /// <summary>
    /// Orders digit strings by length first, so a longer one counts as larger without its digits
    /// being read: "123" against "99" gives 1. Only equal lengths reach StringCompare, where
    /// character order matches numeric order for decimal digits. The length rule treats the strings
    /// as magnitudes without leading zeros; "0099" would rank above "123".
    /// </summary>
    internal static unsafe int _int_precision_compare(std.basic_string_char* s1, std.basic_string_char* s2)
    {
        int result;
        uint leftLength = (uint)(*(int*)((nint)s1 + 16));
        uint rightLength = (uint)(*(int*)((nint)s2 + 16));
        if (leftLength > rightLength)
        {
            result = 1;
        }
        else if (leftLength < rightLength)
        {
            result = -1;
        }
        else
        {
            // The right string's text is found by the same capacity rule as in IntPrecisionSign,
            // while the left string is passed whole to StringCompare.
            sbyte* rightDigits = (16u <= (uint)(*(int*)((nint)s2 + 20))
                ? (sbyte*)*(int*)s2
                : (sbyte*)s2);
            result = StringCompare(s1, 0u, leftLength, rightDigits, rightLength);
        }
        return result;
    }

    /// <summary>
    /// The ios part lies 80 bytes into the stringstream. Both teardown calls act on that address,
    /// DestroyBasicIos first and bup after it.
    /// </summary>
    internal static unsafe void DestroyStringStream(std.basic_stringstream_char* i)
    {
        std.basic_stringstream_char* member = (std.basic_stringstream_char*)((nint)i + 80);
        DestroyBasicIos(member);
        bup((std.basic_ios_char*)member);
    }

    /// <summary>
    /// Inserts shift '0' characters at the front: "123" shifted by 2 becomes "00123".
    /// </summary>
    internal static unsafe void _float_precision_right_shift(std.basic_string_char* s, int shift)
    {
        StringInsert(s, 0u, (uint)shift, (sbyte)'0');
    }

    /// <summary>
    /// Appends shift '0' characters at the end: "123" shifted by 2 becomes "12300", which is 100
    /// times the value for an integer digit string.
    /// </summary>
    internal static unsafe void _float_precision_left_shift(std.basic_string_char* s, int shift)
    {
        StringAppend(s, (uint)shift, (sbyte)'0');
    }

    /// <summary>
    /// Uses the same length-first order as _int_precision_compare, applied to float_precision digit
    /// strings.
    /// </summary>
    internal static unsafe int _float_precision_compare(std.basic_string_char* s1, std.basic_string_char* s2)
    {
        int result;
        uint leftLength = (uint)(*(int*)((nint)s1 + 16));
        uint rightLength = (uint)(*(int*)((nint)s2 + 16));
        if (leftLength > rightLength)
        {
            result = 1;
        }
        else if (leftLength < rightLength)
        {
            result = -1;
        }
        else
        {
            sbyte* rightDigits = (16u <= (uint)(*(int*)((nint)s2 + 20))
                ? (sbyte*)*(int*)s2
                : (sbyte*)s2);
            result = StringCompare(s1, 0u, leftLength, rightDigits, rightLength);
        }
        return result;
    }

    /// <summary>
    /// Self-assignment is skipped, so a string is never assigned from its own buffer.
    /// </summary>
    internal static unsafe std.basic_string_char* CopyAssignString(std.basic_string_char* i, std.basic_string_char* _Right)
    {
        if (i != _Right)
        {
            StringAssign(i, _Right, 0u, uint.MaxValue);
        }
        return i;
    }

    /// <summary>
    /// Replaces the contents with a single copy of _Ch through the count-and-character overload.
    /// </summary>
    internal static unsafe std.basic_string_char* StringAssignOperator(std.basic_string_char* i, sbyte _Ch)
    {
        return StringAssign(i, 1u, _Ch);
    }

    /// <summary>
    /// Both append helpers use the same overloads as the assign helpers: a whole string from offset
    /// 0 with count uint.MaxValue, or one character with count 1.
    /// </summary>
    internal static unsafe std.basic_string_char* StringAppendOperator(std.basic_string_char* i, std.basic_string_char* _Right)
    {
        return StringAppend(i, _Right, 0u, uint.MaxValue);
    }

    internal static unsafe std.basic_string_char* StringAppendOperator(std.basic_string_char* i, sbyte _Ch)
    {
        return StringAppend(i, 1u, _Ch);
    }

    /// <summary>
    /// Measures the zero-terminated text before inserting it, and empty text gives length 0. The
    /// loop starts one past the first character, which is already known to be non-zero: "ab" stops
    /// at index 2, giving length 2.
    /// </summary>
    internal static unsafe std.basic_string_char* StringInsert(std.basic_string_char* i, uint _Off, sbyte* _Ptr)
    {
        uint length;
        if (_Ptr[0] == 0)
        {
            length = 0u;
        }
        else
        {
            sbyte* end = _Ptr;
            do
            {
                end = end + 1;
            }
            while (*end != 0);
            length = (uint)(end - _Ptr);
        }
        return StringInsert(i, _Off, _Ptr, length);
    }

    /// <summary>
    /// The capacity lives at offset 20; at 16 or above the text is on the heap, as IntPrecisionSign
    /// tests.
    /// </summary>
    internal static unsafe uint StringCapacity(std.basic_string_char* i)
    {
        return (uint)(*(int*)((nint)i + 20));
    }

    /// <summary>
    /// A string is empty when the length at offset 16 is zero; the capacity is not looked at.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool IsStringEmpty(std.basic_string_char* i)
    {
        return *(int*)((nint)i + 16) == 0;
    }

    /// <summary>
    /// Uses the same terminator scan as the pointer StringInsert, then searches from _Off for that
    /// many characters.
    /// </summary>
    internal static unsafe uint StringFind(std.basic_string_char* i, sbyte* _Ptr, uint _Off)
    {
        uint length;
        if (_Ptr[0] == 0)
        {
            length = 0u;
        }
        else
        {
            sbyte* end = _Ptr;
            do
            {
                end = end + 1;
            }
            while (*end != 0);
            length = (uint)(end - _Ptr);
        }
        return StringFind(i, _Ptr, _Off, length);
    }

    /// <summary>
    /// The readiness flag is the byte at offset 4 of the sentry, and any non-zero value counts as
    /// ready.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool InputSentryReady(std.basic_istream_char.sentry* i)
    {
        return *(byte*)((nint)i + 4) != 0;
    }

    internal static unsafe void DestroyWideString(std.basic_string_wchar_t* i)
    {
        WideStringTidy(i, true, 0u);
    }

    /// <summary>
    /// A string iterator here is a single 32-bit value at offset 0. Initializing sets it to 0, and
    /// the step and offset helpers change it by plain integer arithmetic.
    /// </summary>
    internal static unsafe std.basic_string_char_const_iterator* InitStringConstIterator(std.basic_string_char_const_iterator* i)
    {
        *(int*)i = 0;
        return i;
    }

    /// <summary>
    /// Two iterators are equal exactly when their 32-bit values match; which string they belong to
    /// is not checked.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool StringConstIteratorNotEquals(std.basic_string_char_const_iterator* i, std.basic_string_char_const_iterator* _Right)
    {
        return *(int*)i != *(int*)_Right;
    }

    internal static unsafe std.basic_string_char_iterator* InitStringIterator(std.basic_string_char_iterator* i)
    {
        *(int*)i = 0;
        return i;
    }

    internal static unsafe std.basic_string_char_iterator* StringIteratorIncrement(std.basic_string_char_iterator* i)
    {
        *(int*)i = *(int*)i + 1;
        return i;
    }

    internal static unsafe std.basic_string_char_iterator* StringIteratorAddAssign(std.basic_string_char_iterator* i, int _Off)
    {
        *(int*)i = *(int*)i + _Off;
        return i;
    }

    /// <summary>
    /// The jk and jz helpers move their stored 32-bit value opposite to the forward iterators.
    /// Incrementing subtracts 1 and adding an offset subtracts it, so stepping forward by 3 from 10
    /// gives 7.
    /// </summary>
    internal static unsafe std.jk* InitStringReverseIterator(std.jk* i)
    {
        *(int*)i = 0;
        return i;
    }

    internal static unsafe std.jk* StringReverseIteratorIncrement(std.jk* i)
    {
        *(int*)i = *(int*)i - 1;
        return i;
    }

    /// <summary>
    /// Steps back one character only when the position from buz is non-null and past the one from
    /// buy; otherwise it fails with -1.
    /// </summary>
    internal static unsafe int StreamBufferPutBackFail(std.basic_stringbuf_char* i, int _Meta)
    {
        std.basic_streambuf_char* buffer = (std.basic_streambuf_char*)i;
        if (buz(buffer) != null && buz(buffer) > buy(buffer))
        {
            // A real character that differs from the one just before the position is refused when
            // bit 2 of the state word at offset 60 is set. StreamBufferStateFromMode sets that bit
            // when mode bit 2 is absent, so such a buffer only accepts putting back the same
            // character.
            if (_Meta != -1)
            {
                sbyte* previous = buz(buffer) - 1;
                if ((sbyte)_Meta != *previous && (*(int*)((nint)i + 60) & 2) != 0)
                {
                    return -1;
                }
            }
            // A refused put-back returns before bvd is called. After the step, the new character
            // is stored at the moved-to position, unless _Meta is -1.
            bvd(buffer, -1);
            if (_Meta != -1)
            {
                *buz(buffer) = (sbyte)_Meta;
            }
            // A successful put-back with -1 returns 0, so it is not reported with the
            // end-of-stream code.
            if (_Meta == -1)
            {
                return 0;
            }
            else
            {
                return _Meta;
            }
        }
        return -1;
    }

    internal static unsafe int StreamBufferUnderflow(std.basic_stringbuf_char* i)
    {
        std.basic_streambuf_char* buffer = (std.basic_streambuf_char*)i;
        // A null position from buz means there is no read area, so the end-of-stream code is
        // returned at once.
        if (buz(buffer) == null)
        {
            return -1;
        }
        if (buz(buffer) < bvc(buffer))
        {
            // Cast through byte so a character such as 0xFF reads as 255 rather than -1, which
            // would look like end of stream.
            return (byte)*buz(buffer);
        }
        // Bit 4 of the state word blocks this refill; StreamBufferStateFromMode sets it when mode
        // bit 1 is absent. Otherwise, if bvb's pointer or the 32-bit mark at offset 56 lies beyond
        // the current position, the mark is raised to at least bvb's pointer. bve then gets buy's
        // pointer, the current position and the mark as the new bounds.
        if ((*(int*)((nint)i + 60) & 4) == 0 && bvb(buffer) != null)
        {
            if (bvb(buffer) > buz(buffer) || (sbyte*)*(int*)((nint)i + 56) > buz(buffer))
            {
                if ((sbyte*)*(int*)((nint)i + 56) < bvb(buffer))
                {
                    *(int*)((nint)i + 56) = (int)bvb(buffer);
                }
                bve(buffer, buy(buffer), buz(buffer), (sbyte*)*(int*)((nint)i + 56));
                return (byte)*buz(buffer);
            }
        }
        // Reached when the position is at the end and no refill applies.
        return -1;
    }

    /// <summary>
    /// The length and capacity are cleared before StringTidy, so the buffer starts empty before the copy.
    /// </summary>
    internal static unsafe std.basic_string_char* InitString(std.basic_string_char* i, sbyte* _Ptr, uint _Count)
    {
        *(int*)((nint)i + 16) = 0;
        *(int*)((nint)i + 20) = 0;
        StringTidy(i, false, 0u);
        StringAssign(i, _Ptr, _Count);
        return i;
    }

    internal static unsafe std.basic_string_char* StringAssign(std.basic_string_char* i, std.basic_string_char* _Right)
    {
        return StringAssign(i, _Right, 0u, uint.MaxValue);
    }

    /// <summary>
    /// Mirrors InitString for wide text: zero length and capacity, the tidy call, then a copy of
    /// all of _Right.
    /// </summary>
    internal static unsafe std.basic_string_wchar_t* InitWideString(std.basic_string_wchar_t* i, std.basic_string_wchar_t* _Right)
    {
        *(int*)((nint)i + 16) = 0;
        *(int*)((nint)i + 20) = 0;
        WideStringTidy(i, false, 0u);
        WideStringAssign(i, _Right, 0u, uint.MaxValue);
        return i;
    }

    /// <summary>
    /// The length, at offset 16, is counted in wide characters.
    /// </summary>
    internal static unsafe uint WideStringSize(std.basic_string_wchar_t* i)
    {
        return (uint)(*(int*)((nint)i + 16));
    }

    internal static unsafe std.allocator_wchar_t* InitWideAllocator(std.allocator_wchar_t* i)
    {
        return i;
    }

    /// <summary>
    /// Zero size and capacity; with a capacity below 8 the text is inline, as SetWideStringSize
    /// tests.
    /// </summary>
    internal static unsafe std._String_val_wchar_t* InitWideStringVal(std._String_val_wchar_t* i, std.allocator_wchar_t* A_0)
    {
        *(int*)((nint)i + 16) = 0;
        *(int*)((nint)i + 20) = 0;
        return i;
    }

    internal static unsafe std.allocator_wchar_t_of_string* GetWideStringAllocator(std._String_val_wchar_t* i, std.allocator_wchar_t_of_string* m)
    {
        return m;
    }

    internal static unsafe std.basic_string_char_const_iterator* StringConstIteratorIncrement(std.basic_string_char_const_iterator* i)
    {
        *(int*)i = *(int*)i + 1;
        return i;
    }

    internal static unsafe std.basic_string_char_const_iterator* StringConstIteratorAddAssign(std.basic_string_char_const_iterator* i, int _Off)
    {
        *(int*)i = *(int*)i + _Off;
        return i;
    }

    internal static unsafe std.basic_string_char_iterator* StringIteratorDecrement(std.basic_string_char_iterator* i)
    {
        *(int*)i = *(int*)i - 1;
        return i;
    }

    internal static unsafe std.jk* StringReverseIteratorAddAssign(std.jk* i, int _Off)
    {
        *(int*)i = *(int*)i - _Off;
        return i;
    }

    internal static unsafe std.jz* InitStringReverseIterator(std.jz* i)
    {
        *(int*)i = 0;
        return i;
    }

    internal static unsafe std.jz* StringReverseIteratorIncrement(std.jz* i)
    {
        *(int*)i = *(int*)i - 1;
        return i;
    }

    /// <summary>
    /// The block at buy's pointer is deleted only when bit 1 of the state word is set. Before that,
    /// bvf or bvc is called, depending on whether bvb's pointer is null, and their results are
    /// discarded.
    /// </summary>
    internal static unsafe void StreamBufferTidy(std.basic_stringbuf_char* i)
    {
        std.basic_streambuf_char* buffer = (std.basic_streambuf_char*)i;
        if ((*(int*)((nint)i + 60) & 1) != 0)
        {
            if (bvb(buffer) != null)
            {
                bvf(buffer);
            }
            else
            {
                bvc(buffer);
            }
            delete((void*)buy(buffer));
        }
        // All pointers, the mark at offset 56 and bit 1 are then reset, so a second call finds bit
        // 1 clear and deletes nothing.
        bve(buffer, null, null, null);
        bvh(buffer, null, null);
        *(int*)((nint)i + 56) = 0;
        *(int*)((nint)i + 60) = *(int*)((nint)i + 60) & ~1;
    }

    /// <summary>
    /// Sets three fields: _Off as a 64-bit value at offset 0, a second 64-bit value at offset 8 set
    /// to 0, and a 32-bit value at offset 16 set to 0.
    /// </summary>
    internal static unsafe std.fpos_mbstate_t* InitStreamPosition(std.fpos_mbstate_t* i, long _Off)
    {
        long* offset = (long*)i;
        *offset = _Off;
        long* position = (long*)i;
        position = position + 1;
        *position = 0;
        int* state = (int*)i;
        state = state + 4;
        *state = 0;
        return i;
    }

    /// <summary>
    /// The offset is the sum of the two 64-bit fields, so a position built from 100 reports 100
    /// until the field at offset 8 changes.
    /// </summary>
    internal static unsafe long StreamPositionToOffset(std.fpos_mbstate_t* i)
    {
        return *(long*)((nint)i + 8) + *(long*)i;
    }

    /// <summary>
    /// Uses the same byte-at-offset-4 test as InputSentryReady.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool OutputSentryReady(std.basic_ostream_char.sentry* i)
    {
        return *(byte*)((nint)i + 4) != 0;
    }

    /// <summary>
    /// Stores the new size at offset 16, the fifth uint, then writes a zero character right after
    /// the last character. A capacity of 7 selects the inline buffer, and size 3 writes the
    /// terminator at index 3. _Newsize must not exceed the capacity, or the write lands past the
    /// buffer.
    /// </summary>
    internal static unsafe void SetWideStringSize(std.basic_string_wchar_t* i, uint _Newsize)
    {
        uint* size = (uint*)i;
        size = size + 4;
        *size = _Newsize;
        char* text = (8u <= (uint)(*(int*)((nint)i + 20))
            ? (char*)*(int*)i
            : (char*)i);
        text[_Newsize] = '\0';
    }

    internal static unsafe std.allocator_wchar_t_of_string* SelectWideAllocatorOnCopy(std.allocator_wchar_t_of_string* i, std.allocator_wchar_t_of_string* m)
    {
        return m;
    }

    internal static unsafe std.allocator_wchar_t_of_string* InitWideCharAllocator(std.allocator_wchar_t_of_string* i)
    {
        return i;
    }

    internal static unsafe void DeallocateWideChars(std.allocator_wchar_t_of_string* i, char* _Ptr, uint _Count)
    {
        delete((void*)_Ptr);
    }

    internal static unsafe std._String_val_wchar_t_base* InitWideStringValueBase(std._String_val_wchar_t_base* i)
    {
        *(int*)((nint)i + 16) = 0;
        *(int*)((nint)i + 20) = 0;
        return i;
    }

    internal static unsafe std.basic_string_char_const_iterator* StringConstIteratorDecrement(std.basic_string_char_const_iterator* i)
    {
        *(int*)i = *(int*)i - 1;
        return i;
    }

    internal static unsafe std.jz* StringReverseIteratorAddAssign(std.jz* i, int _Off)
    {
        *(int*)i = *(int*)i - _Off;
        return i;
    }

    /// <summary>
    /// Turns open-mode bits into the buffer's state word: a missing mode bit 1 sets 4, a missing
    /// bit 2 sets 2, bit 8 sets 8, and bit 4 sets 16. For example, mode 3 gives 0, mode 1 gives 2,
    /// and mode 2 gives 4.
    /// </summary>
    internal static unsafe int StreamBufferStateFromMode(std.basic_stringbuf_char* i, int _Mode)
    {
        int state;
        if ((_Mode & 1) != 0)
        {
            state = 0;
        }
        else
        {
            state = 4;
        }
        if ((_Mode & 2) == 0)
        {
            state = state | 2;
        }
        if ((_Mode & 8) != 0)
        {
            state = state | 8;
        }
        if ((_Mode & 4) != 0)
        {
            state = state | 16;
        }
        return state;
    }

    /// <summary>
    /// One below the 2147483647 element limit that the allocators in this file accept.
    /// </summary>
    internal static unsafe uint WideStringMaxSize(std.basic_string_wchar_t* i)
    {
        return 2147483646u;
    }

    internal static unsafe void DeallocateWideWithAllocator(std.allocator_wchar_t* i, char* _Ptr, uint __unnamed001)
    {
        delete((void*)_Ptr);
    }

    internal static unsafe std.allocator_wchar_t_of_string* InitWideCharAllocator(std.allocator_wchar_t_of_string* i, std.allocator_wchar_t* _Right)
    {
        return i;
    }

    internal static unsafe std.allocator_wchar_t* InitWideAllocatorFrom(std.allocator_wchar_t* i, std.allocator_wchar_t* _Al)
    {
        return i;
    }

    internal static unsafe std.basic_string_char_iterator* StringIteratorSubtractAssign(std.basic_string_char_iterator* i, int _Off)
    {
        *(int*)i = *(int*)i - _Off;
        return i;
    }

    internal static unsafe std.allocator_wchar_t* SelectWideAllocatorCopy(std.allocator_wchar_t* i, std.allocator_wchar_t* m)
    {
        return m;
    }

    internal static unsafe char* AllocateWideChars(std.allocator_wchar_t_of_string* i, uint _Count)
    {
        void* memory = null;
        if (_Count != 0)
        {
            if (2147483647u < _Count)
            {
                buh();
                return null;
            }
            memory = @new(_Count << 1);
            if (memory == null)
            {
                buh();
                return null;
            }
        }
        return (char*)memory;
    }

    internal static unsafe uint WideCharAllocatorMaxSize(std.allocator_wchar_t_of_string* i)
    {
        return 2147483647u;
    }

    /// <summary>
    /// Same count checks and 2-byte sizing as AllocateWideChars.
    /// </summary>
    internal static unsafe char* AllocateWideWithAllocator(std.allocator_wchar_t* i, uint _Count)
    {
        void* memory = null;
        if (_Count != 0)
        {
            if (2147483647u < _Count)
            {
                buh();
                return null;
            }
            memory = @new(_Count << 1);
            if (memory == null)
            {
                buh();
                return null;
            }
        }
        return (char*)memory;
    }

    internal static unsafe uint WideAllocatorTraitsMaxSize(std.allocator_wchar_t* _Al)
    {
        return 2147483647u;
    }

    internal static unsafe uint WideAllocatorMaxSize(std.allocator_wchar_t* i)
    {
        return 2147483647u;
    }

    /// <summary>
    /// Returns a pointer to the smaller value; on a tie _Left is returned, so for 3 and 3 the
    /// result is _Left.
    /// </summary>
    internal static unsafe int* MinInt(int* _Left, int* _Right)
    {
        int* result;
        if (*_Right >= *_Left)
        {
            result = _Left;
        }
        else
        {
            result = _Right;
        }
        return result;
    }

    /// <summary>
    /// Copies the 32-bit value at m into *_Ptr unless _Ptr is null. constructed becomes true right
    /// after the copy, so the delete in finally runs only when the copy throws, and the exception
    /// still propagates.
    /// </summary>
    internal static unsafe void ConstructWidePointer(std.allocator_wchar_t_of_string* i, char** _Ptr, char** m)
    {
        char** original = _Ptr;
        bool constructed = false;
        try
        {
            if (_Ptr != null)
            {
                *(int*)_Ptr = *(int*)m;
            }
            constructed = true;
        }
        finally
        {
            if (!constructed)
            {
                delete((void*)original, (void*)_Ptr);
            }
        }
    }

    internal static unsafe void DestroyWidePointer(std.allocator_wchar_t_of_string* i, char** _Ptr)
    {
    }

    /// <summary>
    /// The forwarding helpers return their argument unchanged.
    /// </summary>
    internal static unsafe char* ForwardWideChars(char* _Val)
    {
        return _Val;
    }

    /// <summary>
    /// Same count checks and sizing as AllocateWideChars.
    /// </summary>
    internal static unsafe char* AllocateWideCharsHint(uint _Count, char* __unnamed001)
    {
        void* memory = null;
        if (_Count != 0)
        {
            if (2147483647u < _Count)
            {
                buh();
                return null;
            }
            memory = @new(_Count << 1);
            if (memory == null)
            {
                buh();
                return null;
            }
        }
        return (char*)memory;
    }

    internal static unsafe std.complex_double* ForwardComplex(std.complex_double* _Arg)
    {
        return _Arg;
    }

    internal static unsafe char** ForwardWidePointer(char** _Arg)
    {
        return _Arg;
    }

    /// <summary>
    /// Same construct-with-cleanup pattern as ConstructWidePointer.
    /// </summary>
    internal static unsafe void WideTraitsConstruct(std.allocator_wchar_t* _Al, char** _Ptr, char** i)
    {
        char** original = _Ptr;
        bool constructed = false;
        try
        {
            if (_Ptr != null)
            {
                *(int*)_Ptr = *(int*)i;
            }
            constructed = true;
        }
        finally
        {
            if (!constructed)
            {
                delete((void*)original, (void*)_Ptr);
            }
        }
    }

    internal static unsafe void WideTraitsDestroy(std.allocator_wchar_t* _Al, char** _Ptr)
    {
    }

    internal static unsafe void WideAllocatorConstruct(std.allocator_wchar_t* i, char** _Ptr, char** m)
    {
        char** original = _Ptr;
        bool constructed = false;
        try
        {
            if (_Ptr != null)
            {
                *(int*)_Ptr = *(int*)m;
            }
            constructed = true;
        }
        finally
        {
            if (!constructed)
            {
                delete((void*)original, (void*)_Ptr);
            }
        }
    }

    internal static unsafe void WideAllocatorDestroy(std.allocator_wchar_t* i, char** _Ptr)
    {
    }

    internal static double sqrtl(double _X)
    {
        return Math.Sqrt(_X);
    }

    internal static double sqrt(double _X)
    {
        return Math.Sqrt(_X);
    }

    /// <summary>
    /// Box–Muller transform: one draw u gives the angle 2πu, another gives the radius sqrt(-2 ln
    /// u), and the cosine and sine parts are two independent standard normal values. A radius draw
    /// of 0 makes the log negative infinity and the radius infinite.
    /// </summary>
    internal static unsafe void normal_random_complex(double* re, double* im)
    {
        double angle = drand48() * 3.141592653589793 * 2;
        double radius = Math.Sqrt(Math.Log(drand48()) * -2);
        *re = Math.Cos(angle) * radius;
        *im = Math.Sin(angle) * radius;
    }

    internal static unsafe void uniform_random_real(double* re)
    {
        double value;
        value = drand48();
        *re = value;
    }

    /// <summary>
    /// Keeps only the cosine half of Box–Muller; the first draw feeds the radius and the second
    /// feeds the angle.
    /// </summary>
    internal static unsafe void normal_random_real(double* re)
    {
        double uniform = drand48();
        *re = Math.Cos(drand48() * 2 * 3.141592653589793) * Math.Sqrt(Math.Log(uniform) * -2);
    }

    /// <summary>
    /// Fills t[0..degree] with the binomial coefficients C(degree, k) using t[k+1] = t[k] * (degree
    /// - k) / (k + 1), so degree 4 gives 1, 4, 6, 4, 1. t must hold degree + 1 values, and for
    /// degree 0 or less only t[0] = 1 is written.
    /// </summary>
    internal static unsafe void get_binomials(int degree, double* t)
    {
        *t = 1;
        int k = 0;
        if (0 < degree)
        {
            int remaining = degree;
            do
            {
                int next = k + 1;
                t[next] = t[k] * remaining / next;
                k = next;
                remaining = remaining - 1;
            }
            while (k < degree);
        }
    }

    /// <summary>
    /// Coefficient k is a standard complex normal value scaled by sqrt(C(degree, k)). The norm sums
    /// |a_k|^2 / C(degree, k), so after every coefficient is divided by its square root, that
    /// weighted norm is 1. re and im need degree + 1 entries; for degree 2 the weights are 1, 2, 1.
    /// </summary>
    internal static unsafe void random_poly(int degree, double* re, double* im)
    {
        // degree * 8 + 8 bytes hold degree + 1 doubles, one per binomial coefficient, and the
        // buffer is freed before returning.
        double* binomials = (double*)malloc((uint)(degree * 8 + 8));
        get_binomials(degree, binomials);
        for (int k = 0; k <= degree; k++)
        {
            normal_random_complex(re + k, im + k);
            re[k] = Math.Sqrt(binomials[k]) * re[k];
            im[k] = Math.Sqrt(binomials[k]) * im[k];
        }
        double norm = 0;
        for (int k = 0; k <= degree; k++)
        {
            norm = (re[k] * re[k] + im[k] * im[k]) / binomials[k] + norm;
        }
        norm = Math.Sqrt(norm);
        for (int k = 0; k <= degree; k++)
        {
            re[k] = re[k] / norm;
            im[k] = im[k] / norm;
        }
        free((void*)binomials);
    }

    /// <summary>
    /// Real counterpart of random_poly: real normal values get the same binomial scaling and
    /// weighted normalization, and every imaginary part is set to 0.
    /// </summary>
    internal static unsafe void real_random_poly(int degree, double* re, double* im)
    {
        double* binomials = (double*)malloc((uint)(degree * 8 + 8));
        get_binomials(degree, binomials);
        for (int k = 0; k <= degree; k++)
        {
            normal_random_real(re + k);
            re[k] = Math.Sqrt(binomials[k]) * re[k];
            im[k] = 0;
        }
        double norm = 0;
        for (int k = 0; k <= degree; k++)
        {
            norm = (re[k] * re[k] + im[k] * im[k]) / binomials[k] + norm;
        }
        norm = Math.Sqrt(norm);
        for (int k = 0; k <= degree; k++)
        {
            re[k] = re[k] / norm;
            im[k] = im[k] / norm;
        }
        free((void*)binomials);
    }

    /// <summary>
    /// EvaluateRealHorner's root (the point) in; the remainder (the value), its derivative terms and
    /// the convergence flag RealHornerRootTest out.
    /// </summary>
    internal static double RealHornerPointRe, RealHornerPointIm, RealHornerValueRe, RealHornerValueIm, RealHornerDerivativeRe, RealHornerDerivativeIm;
    /// <summary>
    /// EvaluateRealHorner writes 1 or 0 here on every call.
    /// </summary>
    internal static int RealHornerRootTest;

    /// <summary>
    /// Treats x*x + p*x + q, with p = -2*re and q = im*im + re*re of RealHornerPoint, as a quadratic
    /// factor. It runs a three-term recurrence over a[0..n], producing the remainder terms
    /// RealHornerValueRe and RealHornerValueIm plus the c sequence used for their partial
    /// derivatives. RealHornerRootTest ends as 1 only when the remainder is
    /// below the rounding-error bound scaled by tol. It needs n &gt;= 1, because a[n-1] and a[n]
    /// are read.
    /// </summary>
    internal static unsafe void EvaluateRealHorner(double* a, int n, double tol)
    {
        // x*x + linear*x + constant has the point and its conjugate as roots. The point 1 + 2i
        // gives linear -2, constant 5 and modulus sqrt(5), which is the point's absolute value.
        double linear = RealHornerPointRe * -2d;
        double constant = RealHornerPointIm * RealHornerPointIm + RealHornerPointRe * RealHornerPointRe;
        double modulus = Math.Sqrt(constant);
        double previousC = 0d;
        double previousB = 0d;
        double b = *a;
        double c = b;
        // The error bound starts at 0.8 times the leading coefficient, and at each step it is
        // multiplied by modulus and increased by |b|.
        double bound = Math.Abs(b) * 0.8;
        // The loop covers k = 1 to n - 2, so with n = 2 it is skipped and only the step after it
        // runs, giving b = a[1] - a[0]*linear.
        int last = n - 2;
        int k = 1;
        if (1 <= last)
        {
            do
            {
                double olderB = previousB;
                previousB = b;
                // Division by the quadratic: b_k = a_k - linear*b_{k-1} - constant*b_{k-2}, with
                // olderB holding b_{k-2}.
                b = a[k] - b * linear - olderB * constant;
                bound = Math.Abs(b) + bound * modulus;
                double olderC = previousC;
                previousC = c;
                // c repeats the same recurrence on the b values, as a second pass of synthetic
                // division would, and previousC keeps the c before it.
                c = b - c * linear - olderC * constant;
                k = k + 1;
            }
            while (k <= last);
        }
        // The last b is computed apart from the loop, because its predecessor must stay in
        // previousB for the RealHornerValueRe formula.
        double beforeLast = previousB;
        previousB = b;
        b = a[n - 1] - b * linear - beforeLast * constant;
        // Real part of the remainder at the root RealHornerPointRe + i*RealHornerPointIm. It uses b_{n-1}, a[n] and b_{n-2},
        // so it has to follow the final b update.
        RealHornerValueRe = RealHornerPointRe * b + a[n] - previousB * constant;
        RealHornerValueIm = RealHornerPointIm * b;
        // The derivative terms combine the last b, c and previousC with the point's parts. With a
        // real point (im 0), RealHornerDerivativeRe equals b and RealHornerDerivativeIm is 0.
        RealHornerDerivativeRe = b - previousC * 2d * RealHornerPointIm * RealHornerPointIm;
        RealHornerDerivativeIm = (c - RealHornerPointRe * previousC) * (RealHornerPointIm * 2d);
        double absB = Math.Abs(b);
        // The final bound folds in the remainder's real part and the last b, scaled by the modulus
        // twice.
        bound = Math.Abs(RealHornerValueRe) + (bound * modulus + absB) * modulus;
        // The inflation factor is (1 + tol) raised to 4n + 3, so n = 2 uses the power 11.
        double factor = PowInt(tol + 1d, n * 4 + 3);
        // Convergence test: the remainder magnitude sqrt(RealHornerValueIm^2 + RealHornerValueRe^2) must fall below the
        // accumulated error estimate times tol. If the bracketed estimate is negative, the test
        // fails and RealHornerRootTest is 0.
        if (Math.Sqrt(RealHornerValueIm * RealHornerValueIm + RealHornerValueRe * RealHornerValueRe) < (Math.Abs(RealHornerPointRe * b) * 2d - (Math.Abs(RealHornerValueRe) + absB * modulus) * 8d + bound * 10d) * tol * factor)
        {
            RealHornerRootTest = 1;
        }
        else
        {
            RealHornerRootTest = 0;
        }
    }

    /// <summary>
    /// The long-double names map onto the same double routines: atan2l and powl call Math directly,
    /// while expl and fmodl go through exp and fmod.
    /// </summary>
    internal static double atan2l(double _Y, double _X)
    {
        var Result = Math.Atan2(_Y, _X);
        return Result;
    }

    internal static double expl(double _X)
    {
        double Result = exp(_X);
        return Result;
    }

    internal static double fmodl(double _X, double _Y)
    {
        double Result = fmod(_X, _Y);
        return Result;
    }

    internal static double powl(double _X, double _Y)
    {
        var Result = Math.Pow(_X, _Y);
        return Result;
    }

    internal static double atan2(double _Y, double _X)
    {
        double Result = Math.Atan2(_Y, _X);
        return Result;
    }

    internal static double exp(double _X)
    {
        double Result = Math.Exp(_X);
        return Result;
    }

    /// <summary>
    /// C# % keeps the sign of _X, as C fmod does: fmod(-7, 3) gives -1.
    /// </summary>
    internal static double fmod(double _X, double _Y)
    {
        double Result = _X % _Y;
        return Result;
    }

    internal static double pow(double _X, double _Y)
    {
        double Result = Math.Pow(_X, _Y);
        return Result;
    }

    /// <summary>
    /// Entry k - 1 of the derivative is k times coefficient k, so 1 + 2x + 3x^2 gives 2 + 6x. The
    /// top entry is set to 0 so both arrays have degree + 1 values for u2r. The imaginary terms are
    /// filled only while REALFLAG is 0.
    /// </summary>
    internal static unsafe void u2er(int degree, int renorm, poly* r, poly* r_dot, double* re, double* im)
    {
        uint size = (uint)(degree * 8 + 8);
        double* derivativeRe = (double*)malloc(size);
        double* derivativeIm = (double*)malloc(size);
        for (int k = 1; k <= degree; k++)
        {
            double factor = k;
            derivativeRe[k - 1] = re[k] * factor;
            if (REALFLAG == 0)
            {
                derivativeIm[k - 1] = factor * im[k];
            }
        }
        derivativeRe[degree] = 0;
        if (REALFLAG == 0)
        {
            derivativeIm[degree] = 0;
        }
        // The coefficients go to r and their derivative to r_dot, with the same renorm. The
        // temporary arrays are freed only after both u2r calls.
        u2r(degree, renorm, r, re, im);
        u2r(degree, renorm, r_dot, derivativeRe, derivativeIm);
        free((void*)derivativeIm);
        free((void*)derivativeRe);
    }

    /// <summary>
    /// Adds two flagged values kept as logarithms scaled by pow_of_2: when a ≥ b, c = a + ln(1 ±
    /// e^{-(a-b)·pow_of_2}) / pow_of_2, subtracting when alpha XOR beta is 1. The result keeps the
    /// flag of the larger input. Once the gap exceeds (MYDSIGNIF + 1) / pow_of_2, the smaller term
    /// is dropped.
    /// </summary>
    internal static unsafe void real_rensum(double a, sbyte alpha, double b, sbyte beta, double* c, sbyte* gamma, double pow_of_2)
    {
        double difference = a - b;
        double sum;
        if (difference >= 0)
        {
            if (difference <= (MYDSIGNIF + 1d) / pow_of_2)
            {
                // With pow_of_2 = 1 and a = b, equal flags give a + ln 2. Flags whose XOR is 1
                // give ln 0, so c is negative infinity.
                if ((sbyte)(alpha ^ beta) == 1)
                {
                    sum = 1 - Math.Exp(-(difference * pow_of_2));
                }
                else
                {
                    sum = Math.Exp(-(difference * pow_of_2)) + 1;
                }
                *c = Math.Log(sum) / pow_of_2 + a;
                *gamma = alpha;
            }
            else
            {
                *c = a;
                *gamma = alpha;
            }
        }
        else if (-difference <= (MYDSIGNIF + 1d) / pow_of_2)
        {
            if ((sbyte)(alpha ^ beta) == 1)
            {
                sum = 1 - Math.Exp(difference * pow_of_2);
            }
            else
            {
                sum = Math.Exp(difference * pow_of_2) + 1;
            }
            *c = Math.Log(sum) / pow_of_2 + b;
            *gamma = beta;
        }
        else
        {
            *c = b;
            *gamma = beta;
        }
    }

    /// <summary>
    /// Complex counterpart: a and b are scaled log-magnitudes, and alpha and beta are phases. The
    /// larger term is factored out, and the other is rotated by the phase difference and scaled by
    /// e^{-|a-b|·pow_of_2}. c and gamma then add the log term and atan2(imaginary, real) to the
    /// larger term's values. With a = b and alpha = beta, real is 2 and imaginary is 0, so gamma
    /// equals alpha.
    /// </summary>
    internal static unsafe void rensum(double a, double alpha, double b, double beta, double* c, double* gamma, double pow_of_2)
    {
        double difference = a - b;
        double scale;
        double real;
        double imaginary;
        if (difference >= 0)
        {
            if (difference <= MYDSIGNIF / pow_of_2 + 1d)
            {
                scale = Math.Exp(-(difference * pow_of_2));
                double angle = beta - alpha;
                real = Math.Cos(angle) * scale + 1;
                imaginary = Math.Sin(angle) * scale;
                *c = Math.Log(_hypot(real, imaginary)) / pow_of_2 + a;
                *gamma = Math.Atan2(imaginary, real) + alpha;
            }
            else
            {
                *c = a;
                *gamma = alpha;
            }
        }
        else if (-difference <= (MYDSIGNIF + 1d) / pow_of_2)
        {
            scale = Math.Exp(difference * pow_of_2);
            double angle = alpha - beta;
            real = Math.Cos(angle) * scale + 1;
            imaginary = Math.Sin(angle) * scale;
            *c = Math.Log(_hypot(real, imaginary)) / pow_of_2 + b;
            *gamma = Math.Atan2(imaginary, real) + beta;
        }
        else
        {
            *c = b;
            *gamma = beta;
        }
    }

    /// <summary>
    /// u2er fills f and f_dot from the coefficients with renorm 0 before solvemagic2 receives them
    /// along with g, g_dot, subdegree and info.
    /// </summary>
    internal static unsafe void solvemagic(int degree, double* re, double* im, double* z_re, double* z_im, poly* f, poly* f_dot, poly* g, poly* g_dot, int* subdegree, int* info)
    {
        u2er(degree, 0, f, f_dot, re, im);
        solvemagic2(z_re, z_im, f, f_dot, g, g_dot, subdegree, info);
    }
}
