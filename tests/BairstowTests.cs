/*
 * Exercises Module1's Bairstow-style routines on the quartic from Quartic. find_quad refines a
 * quadratic factor from a starting guess and leaves the quotient in b. deflate reports in err how
 * far a given quadratic is from dividing the polynomial. roots turns packed quadratic factors into
 * real and imaginary root parts. diff_poly writes the derivative divided by the degree. The first
 * test feeds find_quad's factor and quotient into roots, so the tested routines share one set of
 * numbers.
 */
using Xunit;

public unsafe class BairstowTests
{
    // (x² − 3x + 2)(x² + 1), leading coefficient first.
    static double* Quartic() => Native.Doubles(1, -3, 3, -3, 2);

    [Fact]
    public void FindQuadDeflateAndRootsFactorAQuartic()
    {
        // quad holds the constant coefficient first and then the linear one, so the guess 1.8,
        // −2.8 sits near x² − 3x + 2 and refines to 2, −3.
        double* a = Quartic(), b = Native.Doubles(1, 0, 0, 0, 0), quad = Native.Doubles(1.8, -2.8);
        double err;
        int iter;
        Module1.find_quad(a, 4, b, quad, &err, &iter);
        Assert.Equal(2, quad[0], 12);
        Assert.Equal(-3, quad[1], 12);
        Assert.InRange(iter, 2, 200);
        Assert.True(err < 1e-14);
        // The quotient x² + 1 and a zero remainder.
        Assert.Equal(0, b[1], 12);
        Assert.Equal(1, b[2], 12);
        Assert.Equal(0, b[3], 12);
        Assert.Equal(0, b[4], 12);
        // factors packs each quadratic as linear coefficient then constant: −3, 2 for the found
        // factor and 0, 1 for the quotient x² + 1, which give roots 2, 1 and ±i.
        double* factors = Native.Doubles(quad[1], quad[0], b[1], b[2]);

        Module1.deflate(a, 4, b, quad, &err);
        Assert.True(err < 1e-12);
        // Read in the same layout, 1.5, −2.5 is x² − 2.5x + 1.5, which does not divide the
        // quartic, so err rises past 0.1.
        Module1.deflate(a, 4, b, Native.Doubles(1.5, -2.5), &err);
        Assert.True(err > 0.1);

        double* wr = Native.Doubles(0, 0, 0, 0), wi = Native.Doubles(0, 0, 0, 0);
        Assert.Equal(4, Module1.roots(factors, 4, wr, wi));
        Assert.Equal(new[] { 2d, 1, 0, 0 }, new[] { wr[0], wr[1], wr[2], wr[3] });
        Assert.Equal(new[] { 0d, 0, 1, -1 }, new[] { wi[0], wi[1], wi[2], wi[3] });
    }

    [Fact]
    public void DeflateBoundsANearZeroDeterminant()
    {
        // x³ + x² + x over x² gives det 0 with steps 1 and -1, so det becomes 1e-10.
        double* b = Native.Doubles(1, 0, 0, 0);
        double err;
        Module1.deflate(Native.Doubles(1, 1, 1, 0), 3, b, Native.Doubles(0, 0), &err);
        // A finite err of 2e10 shows the zero det was replaced by 1e-10 instead of being divided
        // by.
        Assert.Equal(2e10, err, 3);
    }

    [Fact]
    public void RootsHandlesOddDegreeRealPairsAndDoubleZero()
    {
        // x + 5, then x² + 10x + 1 (a real pair, negative half), then x².
        double* a = Native.Doubles(5, 10, 1, 0, 0);
        // Every slot starts at 9, so any entry the routine writes, even a zero, shows up.
        double* wr = Native.Doubles(9, 9, 9, 9, 9), wi = Native.Doubles(9, 9, 9, 9, 9);
        // The return of 3 matches the factor count, one linear and two quadratic, while all five
        // root slots are filled.
        Assert.Equal(3, Module1.roots(a, 5, wr, wi));
        Assert.Equal(-5, wr[0]);
        Assert.Equal(-5 - System.Math.Sqrt(24), wr[1], 12);
        Assert.Equal(-5 + System.Math.Sqrt(24), wr[2], 12);
        Assert.Equal(new[] { 0d, 0, 0, 0, 0 }, new[] { wr[3], wr[4], wi[0], wi[1], wi[2] });
    }

    [Fact]
    public void DiffPolyKeepsALeadingOne()
    {
        // b[4] keeps its 7, so only degree entries are written: 4x³ − 9x² + 6x − 3 over 4 gives 1,
        // −2.25, 1.5, −0.75.
        double* b = Native.Doubles(0, 0, 0, 0, 7);
        Module1.diff_poly(Quartic(), 4, b);
        Assert.Equal(new[] { 1, -2.25, 1.5, -0.75, 7 }, new[] { b[0], b[1], b[2], b[3], b[4] });
    }
}
