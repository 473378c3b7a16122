using Xunit;

public unsafe class PrecisionTests
{
    const string Digits = "-1234567890123456789";

    static float_precision* F(string digits, int exponent)
    {
        // 36 bytes: three ints, then a 24-byte std::string at byte offset 12.
        int* f = (int*)Module1.@new(36u);
        f[0] = (int)round_mode.ROUND_DOWN;
        f[1] = 30;
        f[2] = exponent;
        // f + 3 is byte offset 12, where the digit string is built in place.
        Module1.InitString((std.basic_string_char*)(f + 3), Native.Text(digits));
        return (float_precision*)f;
    }

    static int_precision* I(string digits) => (int_precision*)Native.String(digits);

    [Fact]
    public void SignsSizesAndDigitMaps()
    {
        // The sign comes from the first digit character: '-' gives -1 and '+' gives 1.
        Assert.Equal(-1, Module1.FloatPrecisionSign(F("-12", 0)));
        Assert.Equal(1, Module1.FloatPrecisionSign(F("+12", 0)));
        Assert.Equal(-1, Module1.FloatPrecisionSign(F(Digits, 0))); // digits on the heap
        Assert.Equal(-1, Module1.IntPrecisionSign(I("-45")));
        Assert.Equal(1, Module1.IntPrecisionSign(I("+123")));
        Assert.Equal(-1, Module1.IntPrecisionSign(I(Digits)));
        Assert.Equal(-1, Module1.CHAR_SIGN((sbyte)'-'));
        Assert.Equal(1, Module1.CHAR_SIGN((sbyte)'+'));
        // "+123" has size 4, so the sign character is counted along with the digits.
        Assert.Equal(4, Module1.IntPrecisionSize(I("+123")));
        uint sum = (uint)(Module1.FDIGIT((sbyte)'7') + Module1.IDIGIT((sbyte)'5')); // 12
        // 12 splits into carry 1 and single digit 2, and FCHARACTER turns the 2 back into the
        // character '2'.
        Assert.Equal(1, Module1.FCARRY(sum));
        Assert.Equal((byte)'2', Module1.FCHARACTER((sbyte)Module1.FSINGLE(sum)));
        Assert.Equal(1, Module1.ICARRY(2u)); // binary: 2 is carry 1, digit 0
        Assert.Equal(0, Module1.ISINGLE(2u));
        Assert.Equal(1, Module1.ISINGLE(3u));
    }

    [Fact]
    public void DigitStringComparesAndShifts()
    {
        // A longer digit string is larger, so "123" beats "45". With equal lengths the digits
        // decide, so "123" loses to "124".
        Assert.Equal(1, Module1._int_precision_compare(Native.String("123"), Native.String("45")));
        Assert.Equal(-1, Module1._int_precision_compare(Native.String("45"), Native.String("123")));
        Assert.Equal(-1, Module1._int_precision_compare(Native.String("123"), Native.String("124")));
        Assert.Equal(0, Module1._int_precision_compare(Native.String("45"), Native.String("45")));
        std.basic_string_char* s = Native.String("123");
        // Shifting right by 2 puts two zeros in front, and shifting left by 13 appends thirteen,
        // giving "00123" followed by 13 zeros.
        Module1._float_precision_right_shift(s, 2);
        Module1._float_precision_left_shift(s, 13);
        Assert.Equal("00123" + new string('0', 13), Native.Read(s));
        // The equal 18-character string gives 0, and one higher last digit makes the right side
        // larger. Against the much shorter "99", the 18-character string is the larger.
        Assert.Equal(0, Module1._float_precision_compare(s, Native.String("001230000000000000")));
        Assert.Equal(-1, Module1._float_precision_compare(s, Native.String("001230000000000001")));
        Assert.Equal(1, Module1._float_precision_compare(s, Native.String("99")));
    }

    [Fact]
    public void CopiesOwnTheirDigits()
    {
        float_precision* a = F(Digits, 7);
        // b must own its digit string, so rewriting and then destroying a must leave b's mode,
        // precision, exponent and digits intact.
        float_precision* b = Module1.InitFloatPrecisionCopy((float_precision*)Module1.@new(36u), a);
        Module1.AssignString(Module1.FloatPrecisionDigits(a), Native.Text("+9"));
        Module1.DestroyFloatPrecision(a);
        Assert.Equal(round_mode.ROUND_DOWN, Module1.FloatPrecisionMode(b));
        Assert.Equal(30u, Module1.FloatPrecisionPrecision(b));
        Assert.Equal(7, Module1.FloatPrecisionExponent(b));
        Assert.Equal(Digits, Native.Read(Module1.FloatPrecisionDigits(b)));
        int_precision* i = I(Digits);
        // The int_precision copy is checked the same way, by destroying the source before reading
        // the copy.
        int_precision* j = Module1.InitIntPrecisionCopy((int_precision*)Module1.@new(24u), i);
        Module1.DestroyIntPrecision(i);
        Assert.Equal(Digits, Native.Read((std.basic_string_char*)j));
    }

    /// <summary>
    /// Checks a &gt; b through each shown operator, from both sides, so a single inconsistent
    /// operator fails the check.
    /// </summary>
    static void Greater(float_precision* a, float_precision* b)
    {
        Assert.True(Module1.FloatPrecisionNotEquals(a, b) && Module1.FloatPrecisionGreater(a, b) && Module1.FloatPrecisionGreaterOrEqual(a, b) && Module1.FloatPrecisionLessOrEqual(b, a));
        Assert.False(Module1.FloatPrecisionGreater(b, a) || Module1.FloatPrecisionLessOrEqual(a, b) || Module1.FloatPrecisionGreaterOrEqual(b, a));
    }

    /// <summary>
    /// Checks a and b compare equal: neither is greater, and both &lt;= and &gt;= hold.
    /// </summary>
    static void Same(float_precision* a, float_precision* b)
    {
        Assert.False(Module1.FloatPrecisionNotEquals(a, b) || Module1.FloatPrecisionGreater(a, b) || Module1.FloatPrecisionGreater(b, a));
        Assert.True(Module1.FloatPrecisionLessOrEqual(a, b) && Module1.FloatPrecisionGreaterOrEqual(a, b));
    }

    [Fact]
    public void ComparisonsBySignExponentAndDigits()
    {
        Greater(F("+5", 0), F("-5", 0));
        // Within one sign, the exponent outranks the digits: +1 at exponent 1 beats +9 at exponent
        // 0. For negatives the order turns round.
        Greater(F("+1", 1), F("+9", 0));
        Greater(F("-9", 0), F("-1", 1));
        Greater(F("+13", 0), F("+12", 0));
        Greater(F("-12", 0), F("-13", 0));
        // Zero sits between the signs whatever its exponent: +0 beats a tiny negative, and a tiny
        // positive beats -0 at exponent 3.
        Greater(F("+0", 0), F("-1", -5));
        Greater(F("+1", -5), F("-0", 3));
        Same(F("+12", 0), F("+120", 0)); // trailing zeros do not count
        Same(F("+0", 0), F("-00", 5)); // zero is zero whatever its exponent and sign
    }

    [Fact]
    public void ConversionsAndPrecisionControls()
    {
        Assert.Equal(-45, Module1.IntPrecisionToInt(I("-45")));
        Assert.Equal(123, Module1.IntPrecisionToInt(I("+123")));
        // The value is d.ddd·10^exponent, truncated: "+1234" at exponent 2 is 12.34·10 = 123.4,
        // giving 123. "+5" at exponent -1 is 0.5, giving 0.
        Assert.Equal(123, Module1.FloatPrecisionToInt(F("+1234", 2)));
        Assert.Equal(-2, Module1.FloatPrecisionToInt(F("-25", 0))); // toward zero
        Assert.Equal(7, Module1.FloatPrecisionToInt(F("+7", 0)));
        Assert.Equal(0, Module1.FloatPrecisionToInt(F("+5", -1)));
        // The control holds a precision and a rounding mode, and reinitializing the same control
        // overwrites both.
        float_precision_ctrl* c = Module1.InitFloatPrecisionCtrl((float_precision_ctrl*)Module1.@new(8u), 30u, round_mode.ROUND_ZERO);
        Assert.Equal(round_mode.ROUND_ZERO, Module1.FloatPrecisionCtrlMode(c));
        Assert.Equal(30u, Module1.FloatPrecisionCtrlPrecision(c));
        Module1.InitFloatPrecisionCtrl(c, 0u, round_mode.ROUND_UP);
        Assert.Equal(round_mode.ROUND_UP, Module1.FloatPrecisionCtrlMode(c));
        Assert.Equal(20u, Module1.FloatPrecisionCtrlPrecision(c)); // 0 means the default
        // InitPrecisionCtrl stores its two arguments as two ints, in the order given.
        int* p = (int*)Module1.InitPrecisionCtrl((precision_ctrl*)Module1.@new(8u), 10u, 2u);
        Assert.Equal(10, p[0]);
        Assert.Equal(2, p[1]);
    }

    [Fact]
    public void ToDoubleBeyondTheRangeIsInfinite()
    {
        // 10^400 is beyond double range, so the result is infinity with the number's sign. 10^-400
        // underflows to 0 even when negative.
        Assert.Equal(double.PositiveInfinity, Module1.FloatPrecisionToDouble(F("+1", 400)));
        Assert.Equal(double.NegativeInfinity, Module1.FloatPrecisionToDouble(F("-1", 400)));
        Assert.Equal(0d, Module1.FloatPrecisionToDouble(F("-1", -400)));
    }
}
