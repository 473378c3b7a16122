/*
 * Tests check Module1's math helpers against exact values. They cover hypot on inputs whose
 * squares would overflow, scaling by powers of two, and isinf measured against the GRINFINITY
 * global. They also cover integer powers with negative and extreme exponents, and the spread of
 * drand48 over many draws.
 */
using Xunit;

public unsafe class MathTests
{
    [Fact]
    public void HypotAvoidsOverflow()
    {
        // 1e200 squared overflows a double, so the result √2·1e200 shows that the squares are not
        // formed directly.
        Assert.Equal(1.4142135623730951e200, Module1.hypot(1e200, 1e200));
    }

    [Fact]
    public void ScaleByPowerOfTwoBothWays()
    {
        Assert.Equal(48, Module1.ScaleByPowerOfTwo(3, 4));
        Assert.Equal(0.75, Module1.ScaleByPowerOfTwo(3, -2));
    }

    [Fact]
    public void IsinfComparesWithGrinfinity()
    {
        // isinf compares against this global, so it must be set before the checks.
        Module1.GRINFINITY = double.PositiveInfinity;
        Assert.Equal(1, Module1.isinf(double.PositiveInfinity));
        Assert.Equal(-1, Module1.isinf(double.NegativeInfinity));
        Assert.Equal(0, Module1.isinf(double.MaxValue));
    }

    [Fact]
    public void PowIntSquaresAndMultiplies()
    {
        Assert.Equal(243, Module1.PowInt(3, 5));
        // (-2)^-3 = 1/(-8) = -0.125: a negative exponent gives the reciprocal, and an odd exponent
        // keeps the sign.
        Assert.Equal(-0.125, Module1.PowInt(-2, -3));
        Assert.Equal(1, Module1.PowInt(5, 0));
        // −int.MinValue wraps, but the cast still gives the even exponent 2^31.
        Assert.Equal(1, Module1.PowInt(-1, int.MinValue));
        Assert.Equal(0.0625, Module1.pow(2d, -4));
    }

    [Fact]
    public void Drand48CoversZeroToOne()
    {
        double min = 1, max = 0;
        for (int k = 0; k < 100000; k++)
        {
            double x = Module1.drand48();
            min = System.Math.Min(min, x);
            max = System.Math.Max(max, x);
        }
        // Over 100000 draws, the smallest and largest values should lie within 1e-3 of each end of
        // [0, 1].
        Assert.InRange(min, 0, 1e-3);
        Assert.InRange(max, 1 - 1e-3, 1);
    }
}
