/*
 * Exercises Module1's polynomial evaluation helpers, several of which talk through static fields.
 * The caller sets the point, and for the complex form the root-test request, in Module1 fields,
 * calls the evaluator, then reads value, derivative and root flag back from other fields. Other
 * tests cover EvaluatePhi's remainders after dividing by a quadratic, its error bounds, the
 * startpoint radius, deflation by a real root, and the hull helpers that scan a bool array.
 */
using Xunit;

public unsafe class EvaluationTests
{
    // (x² − 3x + 2)(x² + 1), leading coefficient first.
    static double* Quartic() => Native.Doubles(1, -3, 3, -3, 2);

    [Fact]
    public void ComplexHornerGivesValueDerivativeAndRootTest()
    {
        // z² − (3 + i)z + (2 + 2i) = (z − 1 − i)(z − 2).
        double* re = Native.Doubles(1, -3, 2), im = Native.Doubles(0, -1, 2);
        // 1 + i is a root, so the value is 0, the derivative 2z − (3 + i) is −1 + i, and the
        // requested root flag stays 1.
        Module1.ComplexHornerPointRe = 1; Module1.ComplexHornerPointIm = 1; Module1.ComplexHornerRootTest = 1;
        Module1.EvaluateComplexHorner(re, im, 2, 1e-15);
        Assert.Equal(new[] { 0d, 0, -1, 1 }, new[] { Module1.ComplexHornerValueRe, Module1.ComplexHornerValueIm, Module1.ComplexHornerDerivativeRe, Module1.ComplexHornerDerivativeIm });
        Assert.Equal(1, Module1.ComplexHornerRootTest);

        // At 0 the value is the constant 2 + 2i and the derivative is −(3 + i), so the root flag
        // is cleared to 0.
        Module1.ComplexHornerPointRe = 0; Module1.ComplexHornerPointIm = 0; Module1.ComplexHornerRootTest = 1;
        Module1.EvaluateComplexHorner(re, im, 2, 1e-15);
        Assert.Equal(new[] { 2d, 2, -3, -1 }, new[] { Module1.ComplexHornerValueRe, Module1.ComplexHornerValueIm, Module1.ComplexHornerDerivativeRe, Module1.ComplexHornerDerivativeIm });
        Assert.Equal(0, Module1.ComplexHornerRootTest);

        // Without the request no test runs, even at a root.
        Module1.ComplexHornerPointRe = 2; Module1.ComplexHornerPointIm = 0; Module1.ComplexHornerRootTest = 0;
        Module1.EvaluateComplexHorner(re, im, 2, 1e-15);
        Assert.Equal(0, Module1.ComplexHornerValueRe);
        Assert.Equal(0, Module1.ComplexHornerRootTest);
    }

    [Fact]
    public void RealHornerGivesValueAndDerivativeAtAComplexPoint()
    {
        // p(i) = 0, p'(i) = 6 + 2i; p(1 + i) = 1 − 3i, p'(1 + i) = −5 − 4i.
        Module1.RealHornerPointRe = 0; Module1.RealHornerPointIm = 1;
        // p(i) = 0, so RealHornerRootTest comes back 1 without being set beforehand.
        Module1.EvaluateRealHorner(Quartic(), 4, 1e-15);
        Assert.Equal(new[] { 0d, 0, 6, 2 }, new[] { Module1.RealHornerValueRe, Module1.RealHornerValueIm, Module1.RealHornerDerivativeRe, Module1.RealHornerDerivativeIm });
        Assert.Equal(1, Module1.RealHornerRootTest);

        Module1.RealHornerPointRe = 1; Module1.RealHornerPointIm = 1;
        Module1.EvaluateRealHorner(Quartic(), 4, 1e-15);
        Assert.Equal(new[] { 1d, -3, -5, -4 }, new[] { Module1.RealHornerValueRe, Module1.RealHornerValueIm, Module1.RealHornerDerivativeRe, Module1.RealHornerDerivativeIm });
        Assert.Equal(0, Module1.RealHornerRootTest);

        // A quadratic skips the loop: p = x² + 1 at 1 + i.
        Module1.EvaluateRealHorner(Native.Doubles(1, 0, 1), 2, 1e-15);
        Assert.Equal(new[] { 1d, 2, 2, 2 }, new[] { Module1.RealHornerValueRe, Module1.RealHornerValueIm, Module1.RealHornerDerivativeRe, Module1.RealHornerDerivativeIm });
    }

    [Fact]
    public void PhiGivesRemaindersOfPolynomialAndQuotient()
    {
        double phi, prime, second, third;
        // Over x² − 3x + 2: remainder 0, quotient x² + 1 leaves 3x − 1.
        Module1.EvaluatePhi(4, Quartic(), -3, 2, &phi, &prime, &second, &third);
        Assert.Equal(new[] { 0d, 0, 3, -1 }, new[] { phi, prime, second, third });
        // Over x² + 1: remainder 0, quotient x² − 3x + 2 leaves −3x + 1.
        Module1.EvaluatePhi(4, Quartic(), 0, 1, &phi, &prime, &second, &third);
        Assert.Equal(new[] { 0d, 0, -3, 1 }, new[] { phi, prime, second, third });
    }

    [Fact]
    public void PhiErrorWeightsEarlierBounds()
    {
        double e0, e1, eps = System.Math.Pow(2, -52);
        // Steps 1, −1: bounds 2ε, then 2ε + 3·2ε = 8ε; the last one 4ε + 2·2·2ε = 12ε.
        Module1.EvaluatePhiError(2, Native.Doubles(1, 0, 4), 1, 2, &e0, &e1);
        Assert.Equal(8 * eps, e0);
        Assert.Equal(12 * eps, e1);
    }

    [Fact]
    public void StartpointTakesTheSmallestRadius()
    {
        // Candidates 2^(1/4), (2/3)^(1/3), (2/3)^(1/2), 2/3.
        Assert.Equal(2d / 3, Module1.startpoint(4, Quartic()), 12);
    }

    [Fact]
    public void RealDeflationDividesOutARoot()
    {
        double* a = Quartic();
        // (x − 1)(x² + 1) = x³ − x² + x − 1 fills the first four slots; the old constant 2 stays
        // in a[4], and the return 3 is the new degree.
        Assert.Equal(3, Module1.realdeflation(4, a, 2));
        Assert.Equal(new[] { 1d, -1, 1, -1, 2 }, new[] { a[0], a[1], a[2], a[3], a[4] });
    }

    [Fact]
    public void HullHelpers()
    {
        // (a[i] − a[il])·(ir − i) against (a[ir] − a[i])·(i − il) + 0.4: 2 > 1.9, 2 > 2.1, 1 > 1.2.
        Assert.True(Module1.IsConvexAt(3, Native.Doubles(0, 1, 0, 2.5), 0, 1, 3));
        Assert.False(Module1.IsConvexAt(3, Native.Doubles(0, 1, 0, 2.7), 0, 1, 3));
        Assert.False(Module1.IsConvexAt(3, Native.Doubles(0, 0, 1, 1.4), 0, 2, 3));

        // Only indices 1 and 2 are marked. Each scan skips its start index and looks for the
        // nearest marked one: left from 4 finds 2 and left from 1 finds none (−1); right from 0
        // finds 1 and right from 2 finds none (5).
        bool* h = (bool*)Module1.malloc(5);
        for (int k = 0; k < 5; k++)
        {
            h[k] = k == 1 || k == 2;
        }
        int i;
        Module1.FindLeftHullPoint(4, h, 4, &i);
        Assert.Equal(2, i);
        Module1.FindLeftHullPoint(4, h, 1, &i);
        Assert.Equal(-1, i);
        Module1.FindRightHullPoint(4, h, 0, &i);
        Assert.Equal(1, i);
        Module1.FindRightHullPoint(4, h, 2, &i);
        Assert.Equal(5, i);
    }
}
