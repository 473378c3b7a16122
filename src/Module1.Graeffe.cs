using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

/// <summary>
/// A polynomial in the renormalized form that rensum and real_rensum add in: the degree at 0, renorm
/// at 4, at 8 a pointer to degree+1 doubles, log|c_k| / 2^renorm (-GRINFINITY where c_k is 0), and at
/// 12 a pointer to degree+1 arguments of c_k in radians (doubles), or where REALFLAG is set to
/// degree+1 signs (sbyte, 0 for + and 1 for -). Both arrays are one malloc block of 16·(degree+1)
/// bytes that starts at the pointer at 8. A caller hands it in zeroed (calloc); it can be filled again.
/// </summary>
[StructLayout(LayoutKind.Sequential, Size = 16)]
[NativeCppClass]
internal struct poly { }

internal unsafe partial class Module1
{
    /// <summary>
    /// Nonzero: the coefficients are real, and a poly holds signs in place of arguments.
    /// </summary>
    internal static int REALFLAG;

    /// <summary>
    /// 53·ln 2: two natural-log magnitudes further apart than this add up, in double precision, to
    /// the larger alone.
    /// </summary>
    internal static double MYDSIGNIF = 36.7368005696771;

    /// <summary>
    /// The infinity that isinf tests against; a zero coefficient has log magnitude -GRINFINITY.
    /// </summary>
    internal static double GRINFINITY = double.PositiveInfinity;

    /// <summary>
    /// Sets the degree and renorm of r and gives it a new block for both arrays, freeing its old one.
    /// </summary>
    internal static unsafe void poly_alloc(poly* r, int degree, int renorm)
    {
        free((void*)*(int*)((nint)r + 8));
        double* block = (double*)malloc((uint)(degree * 16 + 16));
        *(int*)r = degree;
        *(int*)((nint)r + 4) = renorm;
        *(int*)((nint)r + 8) = (int)block;
        *(int*)((nint)r + 12) = (int)(block + degree + 1);
    }

    /// <summary>
    /// Puts Σ (re[k] + i·im[k]) x^k into r: log|c_k| / 2^renorm and atan2(im[k], re[k]), or where
    /// REALFLAG is set the sign of re[k] (im is not read then).
    /// </summary>
    internal static unsafe void u2r(int degree, int renorm, poly* r, double* re, double* im)
    {
        poly_alloc(r, degree, renorm);
        double* magnitude = (double*)*(int*)((nint)r + 8);
        double scale = Math.Pow(2, renorm);
        for (int k = 0; k <= degree; k++)
        {
            if (REALFLAG != 0)
            {
                magnitude[k] = Math.Log(Math.Abs(re[k])) / scale;
                ((sbyte*)*(int*)((nint)r + 12))[k] = (sbyte)(re[k] < 0 ? 1 : 0);
            }
            else
            {
                magnitude[k] = Math.Log(_hypot(re[k], im[k])) / scale;
                ((double*)*(int*)((nint)r + 12))[k] = Math.Atan2(im[k], re[k]);
            }
        }
    }

    /// <summary>
    /// Entry k of a poly block (magnitudes, then arguments or signs): its argument, or its sign as
    /// 0 or 1.
    /// </summary>
    internal static unsafe double graeffe_arg(double* block, int degree, int k)
    {
        return REALFLAG != 0 ? ((sbyte*)(block + degree + 1))[k] : block[degree + 1 + k];
    }

    /// <summary>
    /// Sets entry k of a poly block; alpha is an argument, or for REALFLAG a count whose parity is
    /// the sign.
    /// </summary>
    internal static unsafe void graeffe_put(double* block, int degree, int k, double a, double alpha)
    {
        block[k] = a;
        if (REALFLAG != 0)
        {
            ((sbyte*)(block + degree + 1))[k] = (sbyte)((int)alpha & 1);
        }
        else
        {
            block[degree + 1 + k] = Math.IEEERemainder(alpha, 2 * Math.PI);
        }
    }

    /// <summary>
    /// Adds the term (a, alpha), taken as graeffe_put takes it, to entry k of a poly block at scale
    /// pow_of_2.
    /// </summary>
    internal static unsafe void graeffe_add(double* block, int degree, int k, double a, double alpha, double pow_of_2)
    {
        if (REALFLAG != 0)
        {
            sbyte* sign = (sbyte*)(block + degree + 1) + k;
            real_rensum(block[k], *sign, a, (sbyte)((int)alpha & 1), block + k, sign, pow_of_2);
        }
        else
        {
            double* angle = block + degree + 1 + k;
            rensum(block[k], *angle, a, Math.IEEERemainder(alpha, 2 * Math.PI), block + k, angle, pow_of_2);
        }
    }

    /// <summary>
    /// Index k of g's log magnitudes is separated when 2L_k - L_(k-1) - L_(k+1) > MYDSIGNIF / 2^renorm;
    /// 0 and degree always are.
    /// </summary>
    internal static unsafe bool graeffe_separated(double* magnitude, int degree, int renorm, int k)
    {
        return k == 0 || k == degree
            || 2 * magnitude[k] - magnitude[k - 1] - magnitude[k + 1] > MYDSIGNIF / Math.Pow(2, renorm);
    }

    /// <summary>
    /// (ġ_j / g_j) / 2^renorm from entry j of the blocks of g and g_dot, as re + i·im.
    /// </summary>
    internal static unsafe void graeffe_ratio(double* g, double* g_dot, int degree, int renorm, int j, double* re, double* im)
    {
        double modulus = Math.Exp(Math.Pow(2, renorm) * (g_dot[j] - g[j]) - renorm * Math.Log(2));
        double angle = graeffe_arg(g_dot, degree, j) - graeffe_arg(g, degree, j);
        if (REALFLAG != 0)
        {
            *re = ((int)angle & 1) != 0 ? -modulus : modulus;
            *im = 0;
        }
        else
        {
            *re = modulus * Math.Cos(angle);
            *im = modulus * Math.Sin(angle);
        }
    }

    /// <summary>
    /// Tangent Graeffe iteration of f and its derivative f_dot into g and g_dot, at most up to
    /// renorm 20, until the moduli of the roots separate. Each root whose two ends are separated is
    /// -1 / (c_(k-1) - c_k) with c_j = (ġ_j / g_j) / 2^renorm, or 0 where g_(k-1) is 0 (log magnitude
    /// -GRINFINITY); those go to z_re/z_im by increasing modulus, their count to *subdegree, and the
    /// count of roots not found to *info.
    /// </summary>
    internal static unsafe void solvemagic2(double* z_re, double* z_im, poly* f, poly* f_dot, poly* g, poly* g_dot, int* subdegree, int* info)
    {
        int degree = *(int*)f;
        int n = *(int*)((nint)f + 4);
        uint size = (uint)(degree * 16 + 16);
        poly_alloc(g, degree, n);
        poly_alloc(g_dot, degree, n);
        double* next = (double*)*(int*)((nint)g + 8);
        double* next_dot = (double*)*(int*)((nint)g_dot + 8);
        memmove(next, (void*)*(int*)((nint)f + 8), size);
        memmove(next_dot, (void*)*(int*)((nint)f_dot + 8), size);
        // The step reads the last iterate from a copy and writes the new one over g and g_dot.
        double* last = (double*)malloc(size);
        double* last_dot = (double*)malloc(size);
        double minus = REALFLAG != 0 ? 1 : Math.PI;
        while (n < 20)
        {
            int k = 1;
            while (k < degree && graeffe_separated(next, degree, n, k))
            {
                k++;
            }
            if (k >= degree)
            {
                break;
            }
            n = n + 1;
            double pow_of_2 = Math.Pow(2, n);
            double two = Math.Log(2) / pow_of_2;
            memmove(last, next, size);
            memmove(last_dot, next_dot, size);
            for (k = 0; k <= degree; k++)
            {
                double arg = graeffe_arg(last, degree, k);
                graeffe_put(next, degree, k, last[k], 2 * arg);
                graeffe_put(next_dot, degree, k, two + (last[k] + last_dot[k]) / 2, arg + graeffe_arg(last_dot, degree, k));
                for (int m = 1; k - m >= 0 && k + m <= degree; m++)
                {
                    double low = graeffe_arg(last, degree, k - m);
                    double high = graeffe_arg(last, degree, k + m);
                    graeffe_add(next, degree, k, two + (last[k - m] + last[k + m]) / 2, low + high + m * minus, pow_of_2);
                    graeffe_add(next_dot, degree, k, two + (last_dot[k - m] + last[k + m]) / 2,
                        graeffe_arg(last_dot, degree, k - m) + high + m * minus, pow_of_2);
                    graeffe_add(next_dot, degree, k, two + (last[k - m] + last_dot[k + m]) / 2,
                        low + graeffe_arg(last_dot, degree, k + m) + m * minus, pow_of_2);
                }
            }
            *(int*)((nint)g + 4) = n;
            *(int*)((nint)g_dot + 4) = n;
        }
        free(last_dot);
        free(last);
        int found = 0;
        for (int k = 1; k <= degree; k++)
        {
            if (graeffe_separated(next, degree, n, k - 1) && graeffe_separated(next, degree, n, k))
            {
                double lowRe, lowIm, highRe, highIm;
                graeffe_ratio(next, next_dot, degree, n, k - 1, &lowRe, &lowIm);
                graeffe_ratio(next, next_dot, degree, n, k, &highRe, &highIm);
                double dRe = lowRe - highRe;
                double dIm = lowIm - highIm;
                double d2 = dRe * dRe + dIm * dIm;
                // Where g_(k-1) is 0, c_(k-1) grows without bound and the root is 0.
                bool zero = isinf(next[k - 1]) == -1;
                z_re[found] = zero ? 0 : REALFLAG != 0 ? -1 / dRe : -dRe / d2;
                z_im[found] = zero || REALFLAG != 0 ? 0 : dIm / d2;
                found++;
            }
        }
        *subdegree = found;
        *info = degree - found;
    }
}
