using System;
using System.Linq;
using Xunit;

public unsafe class JenkinsTraubTests
{
    // (x² − 3x + 2)(x² + 2x + 5), leading coefficient first.
    static readonly double[] Quartic = { 1, -1, 1, -11, 10 };

    // The real state: p, its shift polynomial K (p′/n unless given) and the factor estimate x² + ux + v.
    static void Set(double[] poly, double[] shift = null, double u = 0, double v = 0)
    {
        int n = poly.Length - 1;
        Module1.n = n;
        Module1.p = Native.Doubles(poly);
        Module1.k = Native.Doubles(shift ?? poly.Take(n).Select((x, i) => (n - i) * x / n).ToArray());
        Module1.qp = Native.Doubles(new double[n + 1]);
        Module1.qk = Native.Doubles(new double[n + 1]);
        Module1.eta = Module1.are = Module1.mre = 2.220446049250313E-16;
        Module1.u = u;
        Module1.v = v;
        Module1.szr = Module1.szi = Module1.a = Module1.b = Module1.c = Module1.d = Module1.e = Module1.f = 0;
        Module1.g = Module1.h = Module1.a1 = Module1.a3 = Module1.a7 = 0;
        Module1.RealIterationCount = 0;
    }

    static double[] Values(double* x, int count) => Enumerable.Range(0, count).Select(i => x[i]).ToArray();

    static void Divide(double u, double v)
    {
        double a, b;
        Module1.QuadraticSyntheticDivision(Module1.n, &u, &v, Module1.p, Module1.qp, &a, &b);
        Module1.a = a;
        Module1.b = b;
    }

    [Fact]
    public void QuadraticStepsConvergeToAFactor()
    {
        Set(Quartic, null, -2.9, 2.1);
        // Variable-shift steps as quadit joins them; they pass through types 1 and 2.
        for (int step = 0; step < 3; step++)
        {
            Divide(Module1.u, Module1.v);
            int type;
            Module1.CalculateQuadraticScalars(&type);
            Module1.NextShiftPolynomial(&type);
            Module1.CalculateQuadraticScalars(&type);
            double u, v;
            Module1.EstimateQuadraticFactor(type, &u, &v);
            Module1.u = u;
            Module1.v = v;
        }
        Assert.Equal(-3, Module1.u, 12);
        Assert.Equal(2, Module1.v, 12);
        double sr, si, lr, li;
        Module1.SolveQuadratic(1, Module1.u, Module1.v, &sr, &si, &lr, &li);
        Assert.Equal(1, sr, 12);
        Assert.Equal(2, lr, 12);

        // At the factor the division is exact: quotient x² + 2x + 5, remainder terms 0.
        Divide(-3, 2);
        Assert.Equal(new[] { 1d, 2, 5, 0, 0 }, Values(Module1.qp, 5));
        Assert.Equal((0d, 0d), (Module1.a, Module1.b));
    }

    [Fact]
    public void ExactFactorsTakeTheUnscaledForms()
    {
        // K = (x² − 3x + 2)(x + 5): type 3 shifts the quotient x + 5 two places, and EstimateQuadraticFactor gives 0.
        Set(Quartic, new double[] { 1, 2, -13, 10 }, -3, 2);
        int type;
        Module1.CalculateQuadraticScalars(&type);
        Assert.Equal(3, type);
        Module1.NextShiftPolynomial(&type);
        Assert.Equal(new[] { 0d, 0, 1, 5 }, Values(Module1.k, 4));
        double u = 1, v = 1;
        Module1.EstimateQuadraticFactor(type, &u, &v);
        Assert.Equal(new[] { 0d, 0 }, new[] { u, v });

        // p divisible but K not: a1 is 0, so NextShiftPolynomial drops the qp term instead of dividing by a1.
        Set(Quartic, null, -3, 2);
        Divide(-3, 2);
        Module1.CalculateQuadraticScalars(&type);
        Module1.NextShiftPolynomial(&type);
        Assert.Equal(new[] { 0d, 0, 0, 0 }, Values(Module1.k, 4));
    }

    [Fact]
    public void RealitFindsARootFlagsAClusterOrGivesUp()
    {
        int nz, iflag;
        double s = 1.1;
        Set(new double[] { 1, -6, 11, -6 });
        Module1.RealIteration(&s, &nz, &iflag);
        Assert.Equal((1, 0), (nz, iflag));
        Assert.Equal(1, Module1.szr, 12);
        Assert.Equal(0, Module1.szi);

        // K = x² − 1 is 0 at s = 1, so K is shifted unscaled instead of divided by K(s).
        s = 1;
        Set(new double[] { 1, 0, -3, 1 });
        Module1.RealIteration(&s, &nz, &iflag);
        Assert.Equal(1, nz);
        Assert.Equal(2 * Math.Cos(Math.PI * 2 / 9), Module1.szr, 12);

        // Roots 1 ± 0.001i and −3: the steps stall by the pair, leaving s there for a quadratic step.
        s = 0.9;
        Set(new double[] { 1, 1, -4.999999, 3.000003 });
        Module1.RealIteration(&s, &nz, &iflag);
        Assert.Equal((0, 1), (nz, iflag));
        Assert.Equal(1, s, 2);

        // Roots 0.5 ± i and −3: no real root near, so 11 passes and both flags 0.
        s = 0.9;
        Set(new double[] { 1, 2, -1.75, 3.75 });
        Module1.RealIteration(&s, &nz, &iflag);
        Assert.Equal((0, 0, 11), (nz, iflag, Module1.RealIterationCount));
    }

    [Fact]
    public void QuadCoversRealComplexAndDegenerateCases()
    {
        void Check(double a, double b, double c, params double[] roots)
        {
            double sr, si, lr, li;
            Module1.SolveQuadratic(a, b, c, &sr, &si, &lr, &li);
            Assert.Equal(roots, new[] { sr, si, lr, li }, (x, y) => Math.Abs(x - y) < 1e-12);
        }
        Check(1, -3, 2, 1, 0, 2, 0);
        Check(1, -1, -6, -2, 0, 3, 0);
        // |b/2| ≥ |c| takes the other discriminant form.
        Check(4, -10, 4, 0.5, 0, 2, 0);
        Check(1, 2, 5, -1, 2, -1, -2);
        Check(0, 2, -4, 2, 0, 0, 0);
        Check(0, 0, 1, 0, 0, 0, 0);
        Check(1, -3, 0, 0, 0, 3, 0);
    }

    [Fact]
    public void PolyevAndErrevEvaluateAndBoundAComplexPolynomial()
    {
        // x² − (3 + i)x + 2 + 2i, roots 2 and 1 + i.
        double* pr = Native.Doubles(1, -3, 2), pi = Native.Doubles(0, -1, 2);
        double* qr = Native.Doubles(0, 0, 0), qi = Native.Doubles(0, 0, 0);
        double vr, vi;
        Module1.EvaluateComplexPolynomial(2, 1, 2, pr, pi, qr, qi, &vr, &vi);
        Assert.Equal(new[] { -2d, 1, -2, -1 }, new[] { qr[1], qi[1], vr, vi });
        Module1.EvaluateComplexPolynomial(2, 1, 1, pr, pi, qr, qi, &vr, &vi);
        Assert.Equal(new[] { 1d, -2, 0, 0, 0 }, new[] { qr[0], qr[1], qi[1], vr, vi });

        // Moduli 1, 2, 0 with weight √2, q[0] also starting the sum, less mp·mre.
        double are = 1e-16, mre = 3e-16, r2 = Math.Sqrt(2);
        double bound = Module1.ComplexEvaluationErrorBound(2, qr, qi, r2, 0.5, are, mre);
        Assert.Equal((are + mre) * (2 + 2 * r2) + 2 * r2 * mre - 0.5 * mre, bound, 1e-30);
    }

    [Fact]
    public void CdividAndCmodFactorOutTheLargerPart()
    {
        double cr, ci;
        Module1.ComplexDivide(1, 2, 3, 4, &cr, &ci);
        Assert.Equal(0.44, cr, 15);
        Assert.Equal(0.08, ci, 15);
        Module1.ComplexDivide(1, 2, 4, 3, &cr, &ci);
        Assert.Equal(0.4, cr, 15);
        Assert.Equal(0.2, ci, 15);
        Module1.ComplexDivide(1e300, 0, 1e300, 1e300, &cr, &ci);
        Assert.Equal(new[] { 0.5, -0.5 }, new[] { cr, ci });
        Module1.ComplexDivide(1, 1, 0, 0, &cr, &ci);
        Assert.Equal(new[] { double.MaxValue, double.MaxValue }, new[] { cr, ci });

        Assert.Equal(5, Module1.ComplexModulus(3, 4));
        Assert.Equal(5, Module1.ComplexModulus(-4, 3));
        Assert.Equal(2 * Math.Sqrt(2), Module1.ComplexModulus(-2, -2));
        Assert.Equal(0, Module1.ComplexModulus(0, 0));
        Assert.Equal(5, Module1.ComplexModulus(3e300, 4e300) / 1e300, 12);
    }

    [Fact]
    public void CauchyGivesALowerBoundOnTheRootModuli()
    {
        // Moduli of (x − 1)(x − 2)(x − 3): the bound is the positive root of x³ + 6x² + 11x − 6.
        double x;
        double* pt = Native.Doubles(1, 6, 11, 6), q = Native.Doubles(0, 0, 0, 0);
        Module1.CauchyNewtonSteps = 0;
        Module1.CauchyLowerBound(3, pt, q, &x);
        Assert.Equal(0.434841, x, 5);
        Assert.Equal(-6, pt[3]);
        Assert.Equal(3, Module1.CauchyNewtonSteps);

        // x² + 10⁴ (roots ±100i): no Newton step at the origin; the start, the square root of
        // 10⁴, is the bound already, so one Newton step leaves it.
        Module1.CauchyNewtonSteps = 0;
        Module1.CauchyLowerBound(2, Native.Doubles(1, 0, 1e4), q, &x);
        Assert.Equal(100, x, 2);
        Assert.Equal(1, Module1.CauchyNewtonSteps);
    }

    [Fact]
    public void ScaleBringsBadlyScaledCoefficientsIntoRange()
    {
        // eta, infin, smalno and base from mcon.
        double* m = Native.Doubles(0, 0, 0, 0);
        Module1.GetMachineConstants(m, m + 1, m + 2, m + 3);
        double Scale(params double[] pt) => Module1.PolynomialScaleFactor(pt.Length - 1, Native.Doubles(pt), m[0], m[1], m[2], m[3]);

        Assert.Equal(1, Scale(1, 0, 3));
        // 1/√(10²⁰⁰·1) = 2^−332.2, and the truncated exponent is −331; zeros are left out.
        Assert.Equal(Math.Pow(2, -331), Scale(1e200, 0, 1));
        // 10^−300 is under smalno/eta = 2^−970, so it is raised by 2^27.
        Assert.Equal(Math.Pow(2, 27), Scale(1, 1e-300));
        // Raising 10^−300 would take 10³⁰¹ past infin, so no scaling.
        Assert.Equal(1, Scale(1e301, 1e-300));
    }

    [Fact]
    public void NexthAddsTheShiftedQuotientOrJustShiftsIt()
    {
        Module1.ComplexShiftPolyLength = 3;
        Module1.ComplexPolyQuotientRe = Native.Doubles(1, 2, 3);
        Module1.ComplexPolyQuotientIm = Native.Doubles(0, 1, 0);
        Module1.ComplexShiftPolyQuotientRe = Native.Doubles(1, 1, 9);
        Module1.ComplexShiftPolyQuotientIm = Native.Doubles(2, 0, 9);
        Module1.ComplexShiftPolyRe = Native.Doubles(7, 7, 7, 7);
        Module1.ComplexShiftPolyIm = Native.Doubles(7, 7, 7, 7);
        Module1.ComplexCorrectionRe = 1;
        Module1.ComplexCorrectionIm = 2;
        double[] H() => Values(Module1.ComplexShiftPolyRe, 4).Concat(Values(Module1.ComplexShiftPolyIm, 4)).ToArray();
        // h[k] = (1 + 2i)·qh[k−1] + qp[k]; entry ComplexShiftPolyLength is left alone.
        Module1.ComplexNextShiftPolynomial(0);
        Assert.Equal(new[] { 1d, -1, 4, 7, 0, 5, 2, 7 }, H());
        Module1.ComplexNextShiftPolynomial(1);
        Assert.Equal(new[] { 0d, 1, 1, 7, 0, 2, 0, 7 }, H());
    }
}
