/*
 * Exercises Module1's Graeffe-style root finder and its helpers. Solve sets the REALFLAG static,
 * passes coefficients lowest degree first and four zeroed poly workspaces to solvemagic, then
 * copies back the subdegree roots and the status it reports. Other tests cover the log-magnitude
 * adders real_rensum and rensum, the shift-by-one Horner transforms, the conformal maps, unit-norm
 * random polynomials and the binomial row.
 */
using System;
using Xunit;

public unsafe class GraeffeTests
{
    // Runs solvemagic; roots come back by increasing modulus.
    private static (double re, double im)[] Solve(int realflag, double[] re, double[] im, out int info)
    {
        // The output arrays hold degree entries, but solvemagic may report fewer roots in
        // subdegree.
        int degree = re.Length - 1, subdegree, status;
        double* z_re = Native.Doubles(new double[degree]), z_im = Native.Doubles(new double[degree]);
        // calloc zeroes four 16-byte poly records, which are passed as four separate pointers.
        poly* polys = (poly*)Module1.calloc(4, 16);
        Module1.REALFLAG = realflag;
        Module1.solvemagic(degree, Native.Doubles(re), Native.Doubles(im), z_re, z_im, polys, polys + 1, polys + 2, polys + 3, &subdegree, &status);
        info = status;
        var roots = new (double, double)[subdegree];
        for (int k = 0; k < subdegree; k++)
        {
            roots[k] = (z_re[k], z_im[k]);
        }
        return roots;
    }

    private static void Near(double expected, double actual, double tolerance = 1e-9)
    {
        // The tolerance is absolute, so it is equally strict for large and small values.
        Assert.True(Math.Abs(expected - actual) <= tolerance, $"expected {expected}, got {actual}");
    }

    private static void Roots((double re, double im)[] expected, (double re, double im)[] actual)
    {
        Assert.Equal(expected.Length, actual.Length);
        for (int k = 0; k < expected.Length; k++)
        {
            // Roots are compared by position, so each expected list must be in increasing modulus.
            Near(expected[k].re, actual[k].re, 1e-6);
            Near(expected[k].im, actual[k].im, 1e-6);
        }
    }

    [Fact]
    public void SolvemagicFindsRootsOfDistinctModuli()
    {
        // (x-1)(x-2)(x-3)(x-4)
        var roots = Solve(1, new double[] { 24, -50, 35, -10, 1 }, new double[5], out int info);
        Assert.Equal(0, info);
        Roots(new[] { (1.0, 0.0), (2.0, 0.0), (3.0, 0.0), (4.0, 0.0) }, roots);

        // (x-1)(x-2i)(x+3) = x³ + (2-2i)x² + (-3-4i)x + 6i
        roots = Solve(0, new double[] { 0, -3, 2, 1 }, new double[] { 6, -4, -2, 0 }, out info);
        Assert.Equal(0, info);
        Roots(new[] { (1.0, 0.0), (0.0, 2.0), (-3.0, 0.0) }, roots);

        // x(x-2)(x+5) = x³ + 3x² - 10x: the constant coefficient is 0, and so is the root it ends.
        foreach (int realflag in new[] { 1, 0 })
        {
            // Both the real and the complex path must return the zero root first.
            roots = Solve(realflag, new double[] { 0, -10, 3, 1 }, new double[4], out info);
            Assert.Equal(0, info);
            Roots(new[] { (0.0, 0.0), (2.0, 0.0), (-5.0, 0.0) }, roots);
        }
    }

    [Fact]
    public void SolvemagicLeavesConjugatePairUnfound()
    {
        // (x²+1)(x-3): the moduli of ±i never separate, so only 3 is found.
        var roots = Solve(1, new double[] { -3, 1, -3, 1 }, new double[4], out int info);
        // Status 2 comes with a single root, 3.
        Assert.Equal(2, info);
        Roots(new[] { (3.0, 0.0) }, roots);
    }

    [Fact]
    public void RealRensumAddsSignedLogMagnitudes()
    {
        double c;
        sbyte gamma;
        // 1 + 3 = 4
        Module1.real_rensum(0, 0, Math.Log(3), 0, &c, &gamma, 1);
        Near(Math.Log(4), c);
        Assert.Equal(0, gamma);
        // At pow_of_2 2: 9 + (-1) = 8, and 1 + (-9) = -8.
        Module1.real_rensum(Math.Log(9) / 2, 0, 0, 1, &c, &gamma, 2);
        Near(Math.Log(8) / 2, c);
        Assert.Equal(0, gamma);
        Module1.real_rensum(0, 0, Math.Log(9) / 2, 1, &c, &gamma, 2);
        Near(Math.Log(8) / 2, c);
        Assert.Equal(1, gamma);
        // Far apart: the larger term with its sign, either way round.
        Module1.real_rensum(50, 1, 0, 0, &c, &gamma, 1);
        Assert.Equal(50, c);
        Assert.Equal(1, gamma);
        Module1.real_rensum(0, 0, 50, 1, &c, &gamma, 1);
        Assert.Equal(50, c);
        Assert.Equal(1, gamma);
        // 0 + 0 stays 0 (log magnitude -infinity), not NaN.
        Module1.real_rensum(double.NegativeInfinity, 0, double.NegativeInfinity, 0, &c, &gamma, 1);
        Assert.Equal(double.NegativeInfinity, c);
    }

    [Fact]
    public void RensumAddsComplexLogMagnitudes()
    {
        double c, gamma;
        // 1 + i = √2 at π/4
        Module1.rensum(0, 0, 0, Math.PI / 2, &c, &gamma, 1);
        Near(Math.Log(2) / 2, c);
        Near(Math.PI / 4, gamma);
        // At pow_of_2 2: 1 + (-3) = -2.
        Module1.rensum(0, 0, Math.Log(3) / 2, Math.PI, &c, &gamma, 2);
        Near(Math.Log(2) / 2, c);
        Near(Math.PI, Math.Abs(gamma));
        // Far apart: the larger term with its argument, either way round.
        Module1.rensum(50, 1, 0, 2, &c, &gamma, 1);
        Assert.Equal(50, c);
        Assert.Equal(1, gamma);
        Module1.rensum(0, 1, 50, 2, &c, &gamma, 1);
        Assert.Equal(50, c);
        Assert.Equal(2, gamma);
        Module1.rensum(double.NegativeInfinity, 0, double.NegativeInfinity, 0, &c, &gamma, 1);
        Assert.Equal(double.NegativeInfinity, c);
    }

    [Fact]
    public void HornerTransformsShiftByOne()
    {
        // a = {1, 1, 0, 1}: f(x) -> f(x+1); x³ - 2x² - 5x + 6 -> x³ + x² - 6x.
        double* a = Native.Doubles(1, 1, 0, 1);
        double* f = Native.Doubles(6, -5, -2, 1);
        Module1.real_horner_transform(3, f, a);
        Assert.Equal(new double[] { 0, -6, 1, 1 }, new[] { f[0], f[1], f[2], f[3] });

        // Imaginary part 2x² + 1 -> 2x² + 4x + 3.
        double* re = Native.Doubles(6, -5, -2, 1), im = Native.Doubles(1, 0, 2, 0);
        // The real and imaginary parts go through the same shift, each on its own.
        Module1.horner_transform(3, re, im, a);
        Assert.Equal(new double[] { 0, -6, 1, 1 }, new[] { re[0], re[1], re[2], re[3] });
        Assert.Equal(new double[] { 3, 4, 2, 0 }, new[] { im[0], im[1], im[2], im[3] });
    }

    [Fact]
    public void ConformalMapsRoots()
    {
        double* re = Native.Doubles(2, 1), im = Native.Doubles(0, 1);
        // With the three-entry argument all zero, conformal leaves both roots unchanged.
        Module1.conformal(2, re, im, Native.Doubles(0, 0, 0));
        Assert.Equal(new double[] { 2, 1, 0, 1 }, new[] { re[0], re[1], im[0], im[1] });

        // (z cos t - sin t) / (z sin t + cos t) at t = π/4: 2 -> 1/3, 1+i -> (1+2i)/5.
        Module1.real_conformal(2, re, im, Math.PI / 4);
        Near(1.0 / 3, re[0]);
        Near(0, im[0]);
        Near(0.2, re[1]);
        Near(0.4, im[1]);
    }

    [Fact]
    public void RandomPolysHaveUnitWeightedNorm()
    {
        // The norm divides each squared modulus by its binomial weight C(4, k), and random_poly
        // scales it to 1.
        double* re = Native.Doubles(new double[5]), im = Native.Doubles(new double[5]);
        int[] binomials = { 1, 4, 6, 4, 1 };
        Module1.random_poly(4, re, im);
        double norm = 0;
        for (int k = 0; k <= 4; k++)
        {
            norm += (re[k] * re[k] + im[k] * im[k]) / binomials[k];
        }
        Near(1, norm);
        Assert.NotEqual(0, im[0]);

        // real_random_poly writes zeros into im, so the norm comes from re alone.
        Module1.real_random_poly(4, re, im);
        norm = 0;
        for (int k = 0; k <= 4; k++)
        {
            norm += re[k] * re[k] / binomials[k];
            Assert.Equal(0, im[k]);
        }
        Near(1, norm);
    }

    [Fact]
    public void GetBinomialsFillsPascalRow()
    {
        // The trailing 9 shows that get_binomials writes only degree + 1 entries.
        double* t = Native.Doubles(9, 9, 9, 9, 9, 9);
        Module1.get_binomials(4, t);
        Assert.Equal(new double[] { 1, 4, 6, 4, 1, 9 }, new[] { t[0], t[1], t[2], t[3], t[4], t[5] });
        // Degree 0 writes only t[0].
        t[0] = 9;
        Module1.get_binomials(0, t);
        Assert.Equal(new double[] { 1, 4 }, new[] { t[0], t[1] });
    }
}
