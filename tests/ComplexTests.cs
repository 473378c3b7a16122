/*
 * Exercises Module1's complex-number routines on raw memory, with each value held as two adjacent
 * doubles. The first test chains in-place operations on one value, including a self-multiply and
 * both division branches. The second divides values whose parts are near 1e300. The third
 * initializes, copies, compares and clears complex_precision_double values.
 */
using Xunit;

public unsafe class ComplexTests
{
    /// <summary>
    /// C reinterprets two doubles from Native.Doubles as one complex value, real part first.
    /// </summary>
    static std.complex_double* C(double re, double im) => (std.complex_double*)Native.Doubles(re, im);

    [Fact]
    public void ArithmeticChainsInPlace()
    {
        double re = 1, im = 2;
        std.complex_double* z = Module1.InitComplex(C(0, 0), &re, &im);
        Module1.ComplexMultiplyAssign(z, z); // aliased: (1+2i)^2 = -3+4i
        Assert.True(Module1.ComplexEquals(z, C(-3, 4)));
        Module1.ComplexAddAssign(z, C(8, 1));
        Module1.ComplexSubtractAssign(z, C(0, 10)); // 5-5i
        Assert.Equal(50, Module1.ComplexNorm(z));
        Module1.ComplexMultiplyAssign(z, C(1, 2)); // 15+5i
        Module1.ComplexDivideAssign(z, C(2, 4)); // |im| larger: 2.5-2.5i
        Assert.True(Module1.ComplexEquals(z, C(2.5, -2.5)));
        Module1.ComplexDivideAssign(z, C(2, -1)); // |re| larger: 1.5-0.5i
        Assert.False(Module1.ComplexNotEquals(z, C(1.5, -0.5)));
        Assert.True(Module1.ComplexNotEquals(z, C(1.5, 0.5)));
        // ComplexNegate writes −z into its first argument and returns that pointer, and z keeps
        // its value, as the last assertion shows.
        std.complex_double* minus = Module1.ComplexNegate(C(0, 0), z);
        Assert.True(Module1.ComplexEquals(minus, C(-1.5, 0.5)));
        Assert.False(Module1.ComplexEquals(minus, z));
    }

    [Fact]
    public void DivisionWithHugePartsDoesNotOverflow()
    {
        // Squaring these parts would give about 1e600, past the double range, so exact quotients
        // here show the division never forms |w|² directly.
        std.complex_double* z = C(1e300, 1e300);
        Module1.ComplexDivideAssign(z, C(1e300, 2e300)); // (1+i)/(1+2i) = 0.6-0.2i
        Assert.Equal(0.6, Module1.ComplexReal(z), 14);
        Assert.Equal(-0.2, Module1.ComplexImag(z), 14);
        z = C(3e300, -1e300);
        Module1.ComplexDivideAssign(z, C(-1e300, 1e300)); // (3-i)/(-1+i) = -2-i
        Assert.Equal(-2, Module1.ComplexReal(z), 14);
        Assert.Equal(-1, Module1.ComplexImag(z), 14);
    }

    [Fact]
    public void ComplexPrecisionDoubleInitCopyCompareAndClear()
    {
        double re = 1.5, im = -2;
        // InitComplexDouble fills its first argument from re and im and returns it, so a points
        // into the buffer passed in.
        complex_precision_double* a = Module1.InitComplexDouble((complex_precision_double*)Native.Doubles(0, 0), &re, &im);
        complex_precision_double* b = Module1.CopyComplexDouble((complex_precision_double*)Native.Doubles(9, 9), a);
        Assert.True(Module1.ComplexDoubleEquals(a, b));
        Assert.False(Module1.ComplexDoubleEquals(a, (complex_precision_double*)Native.Doubles(1.5, 0)));
        Assert.False(Module1.ComplexDoubleEquals(a, (complex_precision_double*)Native.Doubles(0, -2)));
        // Clearing a leaves b alone, so b holds its own copy rather than pointing at a.
        Module1.ClearComplexDouble(a);
        Assert.True(Module1.ComplexDoubleEquals(a, (complex_precision_double*)Native.Doubles(0, 0)));
        Assert.True(Module1.ComplexDoubleEquals(b, (complex_precision_double*)Native.Doubles(1.5, -2))); // the copy kept its value
    }
}
