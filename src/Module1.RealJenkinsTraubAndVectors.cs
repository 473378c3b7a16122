/*
 * Holds the real-arithmetic steps of a Jenkins-Traub polynomial root finder, two root-ordering
 * routines and the raw-memory helpers for vectors of complex_precision values. RealIteration,
 * CalculateQuadraticScalars, NextShiftPolynomial and EstimateQuadraticFactor share the static
 * state n, p, qp, k, qk, u, v and the scalars a through a7. CalculateQuadraticScalars must
 * therefore run before the other two quadratic steps read e, f, g, h, a1, a3 and a7.
 * QuadraticSyntheticDivision and SolveQuadratic take everything as parameters and touch no fields.
 * SortRootsByRealPart and SortRootsByModulus fill 1-based index arrays, and
 * AllocateRootSortBuffers grows static buffers of that 1-based shape that two exit handlers
 * release. The remaining methods treat each vector as three 32-bit pointers at offsets 0, 4 and 8
 * (begin, end, capacity end), with 12-byte elements in the outer vector and 72-byte
 * complex_precision elements in the inner one.
 */
using System;
using std;

#pragma warning disable CS9091, CS9092, CS8500, CA1416, SYSLIB0020

internal unsafe partial class Module1
{
    /// <summary>
    /// State of the real Jenkins-Traub steps: the degree n, the polynomial p (n+1 coefficients,
    /// p[0] leading) and its quotient qp, the shift polynomial k (n entries) and its quotient qk.
    /// </summary>
    internal static int n;
    internal static double* p, qp, k, qk;

    /// <summary>
    /// Error bounds of addition and multiplication, and the machine precision.
    /// </summary>
    internal static double are, mre, eta;

    /// <summary>
    /// The root that RealIteration finds (szi stays 0), and the quadratic factor x²+u·x+v of the
    /// quadratic steps.
    /// </summary>
    internal static double szr, szi, u, v;

    /// <summary>
    /// Terms of the quadratic steps that CalculateQuadraticScalars sets for NextShiftPolynomial and EstimateQuadraticFactor.
    /// </summary>
    internal static double a, b, c, d, e, f, g, h, a1, a3, a7;

    /// <summary>
    /// Counts the passes of RealIteration.
    /// </summary>
    internal static int RealIterationCount;

    /// <summary>
    /// Refines the real root estimate *sss with at most ten corrections. There are three outcomes.
    /// *nz = 1 with the root in szr when p(root) falls inside the rounding-error estimate. *iflag =
    /// 1 with *sss set to the latest root when the steps stall. Otherwise both flags stay 0. Needs
    /// n ≥ 1 and k holding n coefficients, and overwrites qp, qk and k.
    /// </summary>
    internal static void RealIteration(double* sss, int* nz, int* iflag)
    {
        // Holds the step last added to root, so in the stall test root - correction is the
        // previous root.
        double correction = 0d;
        double previousMagnitude = 0d;
        int iteration = 0;

        *nz = 0;
        // Works on a local copy; *sss is written back only on the *iflag = 1 exit.
        double root = *sss;
        *iflag = 0;

        while (true)
        {
            // Grows once per pass, including the pass that returns, and is never reset here.
            RealIterationCount = RealIterationCount + 1;
            // Horner evaluation of p at root. qp[j] keeps each partial sum, so value ends as
            // p(root) and qp[0..n-1] are the quotient of p by (x - root). Example: p = x - 2 (n =
            // 1) and root 2 give qp = [1, 0] and value 0.
            double value = *p;
            *qp = value;
            int j = 1;
            if (1 <= n)
            {
                do
                {
                    value = p[j] + value * root;
                    qp[j] = value;
                    j = j + 1;
                }
                while (j <= n);
            }

            double magnitude = Math.Abs(value);
            double rootMagnitude = Math.Abs(root);
            double errorSum = are + mre;
            // A second Horner pass over |qp[j]| with |root| builds the sum that scales the
            // rounding-error estimate for value; it starts from |qp[0]| weighted by mre/(are+mre).
            double bound = Math.Abs(*qp) * (mre / errorSum);
            j = 1;
            if (1 <= n)
            {
                do
                {
                    bound = Math.Abs(qp[j]) + bound * rootMagnitude;
                    j = j + 1;
                }
                while (j <= n);
            }

            // Accepts root when |value| is at most 20 times (are+mre)·bound − mre·|value|. In the
            // x − 2 example value is 0 and the right side is non-negative, so root 2 is accepted
            // on the first pass.
            if (magnitude <= (errorSum * bound - mre * magnitude) * 20d)
            {
                *nz = 1;
                szr = root;
                szi = 0d;
                return;
            }

            iteration = iteration + 1;
            // The counter reaches 11 only after ten corrections without acceptance; the method
            // returns with *nz and *iflag both 0.
            if (iteration > 10)
            {
                return;
            }

            // From the second pass on, stops when the last step moved root by at most 0.001 of the
            // previous root's size and |p(root)| did not drop. This leaves *iflag = 1 and the
            // current root in *sss for the caller.
            if (iteration >= 2 && !(Math.Abs(correction) > Math.Abs(root - correction) * 0.001) && !(magnitude < previousMagnitude))
            {
                *iflag = 1;
                *sss = root;
                return;
            }

            // Saved for the next pass's stall test.
            previousMagnitude = magnitude;
            // Horner pass of the n-entry k at root: qk keeps the partial sums, and kv ends as
            // K(root).
            double kv = *k;
            *qk = kv;
            j = 1;
            if (1 < n)
            {
                do
                {
                    kv = k[j] + kv * root;
                    qk[j] = kv;
                    j = j + 1;
                }
                while (j < n);
            }

            // When K(root) is within 10·eta of k[n-1] in size, the next K is built without
            // dividing by it. k moves up one place into qk's partial sums, and k[0] becomes 0.
            if (Math.Abs(kv) <= Math.Abs(k[n - 1]) * 10d * eta)
            {
                *k = 0d;
                j = 1;
                if (1 < n)
                {
                    do
                    {
                        k[j] = qk[j - 1];
                        j = j + 1;
                    }
                    while (j < n);
                }
            }
            else
            {
                // Otherwise the next K is qk scaled by -p(root)/K(root) plus qp, term by term,
                // with k[0] taken from qp[0].
                correction = -(value / kv);
                *k = *qp;
                j = 1;
                if (1 < n)
                {
                    do
                    {
                        k[j] = qk[j - 1] * correction + qp[j];
                        j = j + 1;
                    }
                    while (j < n);
                }
            }

            // Evaluates the new K at the same root to get the next step -p(root)/K(root).
            kv = *k;
            j = 1;
            if (1 < n)
            {
                do
                {
                    kv = k[j] + kv * root;
                    j = j + 1;
                }
                while (j < n);
            }

            // If the new K(root) is negligible, the step is 0 and root stays put. On the next pass
            // value then equals previousMagnitude, so the stall test ends the loop with *iflag =
            // 1.
            correction = 0d;
            if (Math.Abs(kv) > Math.Abs(k[n - 1] * 10d * eta))
            {
                correction = -(value / kv);
            }

            root = correction + root;
        }
    }

    /// <summary>
    /// Divides k by x² + u·x + v with the same recurrence as QuadraticSyntheticDivision, leaving
    /// the quotient in qk and the last two remainder terms in c and d. It then sets *type and the
    /// scalars for the next K. Needs n ≥ 2, and reads the fields a and b, which must already be
    /// set.
    /// </summary>
    internal static void CalculateQuadraticScalars(int* type)
    {
        int last = n - 1;
        d = *k;
        *qk = d;
        c = k[1] - u * d;
        qk[1] = c;
        if (2 <= last)
        {
            int j = 2;
            do
            {
                double next = k[j] - u * c - v * d;
                qk[j] = next;
                d = c;
                c = next;
                j = j + 1;
            }
            while (j <= last);
        }

        double absC = Math.Abs(c);
        // Type 3 is chosen when both c and d are within 100·eta of the matching trailing
        // coefficients of k in size, so K is nearly divisible by the quadratic.
        // NextShiftPolynomial then only shifts qk, and EstimateQuadraticFactor returns zeros.
        if (absC > Math.Abs(k[n - 1] * 100d * eta) || Math.Abs(d) > Math.Abs(k[n - 2] * 100d * eta))
        {
            // Divides by whichever of c and d is larger, with ties going to type 2. f is d/c for
            // type 1 and c/d for type 2, so its magnitude is at most 1.
            if (Math.Abs(d) < absC)
            {
                *type = 1;
                e = a / c;
                double ratio = d / c;
                f = ratio;
                g = e * u;
                h = b * v;
                a3 = (h / c + g) * b + a * e;
                a1 = b - ratio * a;
                a7 = g * d + a + h * f;
            }
            else
            {
                *type = 2;
                e = a / d;
                f = c / d;
                g = b * u;
                h = b * v;
                a3 = (g + a) * e + b / d * h;
                a1 = b * f - a;
                a7 = (f + u) * a + h;
            }
        }
        else
        {
            *type = 3;
        }
    }

    /// <summary>
    /// Forms the next K from the type picked by CalculateQuadraticScalars. Type 3 shifts qk by two places with zeros in
    /// k[0] and k[1].
    /// </summary>
    internal static void NextShiftPolynomial(int* type)
    {
        int j;
        int kind = *type;
        if (kind == 3)
        {
            *k = 0d;
            k[1] = 0d;
            j = 2;
            if (2 < n)
            {
                do
                {
                    k[j] = qk[j - 2];
                    j = j + 1;
                }
                while (j < n);
            }
        }
        else
        {
            double scale = a;
            if (kind == 1)
            {
                scale = b;
            }

            // Compares a1 with b for type 1 and with a for any other non-3 type. When a1 is that
            // small, K is built unscaled, with k[0] = 0 and no division by a1.
            if (Math.Abs(a1) <= Math.Abs(scale) * eta * 10d)
            {
                *k = 0d;
                k[1] = -(a7 * *qp);
                j = 2;
                if (2 < n)
                {
                    do
                    {
                        k[j] = a3 * qk[j - 2] - qp[j - 1] * a7;
                        j = j + 1;
                    }
                    while (j < n);
                }
            }
            else
            {
                // Overwrites the fields a7 and a3 with their values divided by a1. Later readers
                // of those fields see the divided values until CalculateQuadraticScalars runs again.
                a7 = a7 / a1;
                a3 = a3 / a1;
                *k = *qp;
                k[1] = qp[1] - a7 * *qp;
                j = 2;
                if (2 < n)
                {
                    do
                    {
                        k[j] = a3 * qk[j - 2] - qp[j - 1] * a7 + qp[j];
                        j = j + 1;
                    }
                    while (j < n);
                }
            }
        }
    }

    /// <summary>
    /// Computes new quadratic factor coefficients from the fields set by CalculateQuadraticScalars. Both outputs are 0
    /// for type 3 and when c4 is 0.
    /// </summary>
    internal static void EstimateQuadraticFactor(int type, double* uu, double* vv)
    {
        if (type == 3)
        {
            *uu = 0d;
            *vv = 0d;
        }
        else
        {
            double a4;
            double a5;

            // Type 2 takes the a4, a5 pair that matches the scalars CalculateQuadraticScalars made
            // when it divided by d. Any other type takes the pair for division by c.
            if (type == 2)
            {
                a4 = (g + a) * f + h;
                a5 = (u + f) * c + d * v;
            }
            else
            {
                a4 = b * u + a + h * f;
                a5 = (v * f + u) * d + c;
            }

            // p[n] is the last coefficient of p, since p[0] is the leading one. b1 and b2 are
            // built from the two trailing coefficients of k and p divided by it.
            double leading = p[n];
            double b1 = -(k[n - 1] / leading);
            double b2 = -((k[n - 2] + p[n - 1] * b1) / leading);
            double c1 = a7 * b1;
            double c2 = b1 * b1 * a3;
            double c3 = v * b2 * a1 - c1 - c2;
            double c4 = b1 * a4 + a5 - c3;
            if (c4 == 0d)
            {
                *uu = 0d;
                *vv = 0d;
            }
            else
            {
                *uu = u - ((a7 * b2 + a1 * b1) * v + (c2 + c1) * u) / c4;
                *vv = (c3 / c4 + 1d) * v;
            }
        }
    }

    /// <summary>
    /// Divides the nn+1 coefficients p[0..nn] (p[0] leading) by x² + u·x + v. On return q[0..nn-2]
    /// is the quotient, *b = q[nn-1] and *a = q[nn], and p equals quotient·(x²+u·x+v) + b·(x+u) +
    /// a. Here u, v, p, a and b are the parameters, not the static fields with those names. Needs
    /// nn ≥ 1.
    /// </summary>
    internal static void QuadraticSyntheticDivision(int nn, double* u, double* v, double* p, double* q, double* a, double* b)
    {
        double first = *p;
        *b = first;
        *q = first;
        double second = p[1] - *u * *b;
        *a = second;
        q[1] = second;
        if (2 <= nn)
        {
            int j = 2;
            do
            {
                // Each new term subtracts u times the previous one and v times the one before it.
                // Example: nn = 2, p = x²+3x+5, u = 3, v = 2 give q = [1, 0, 3], so b = 0, a = 3
                // and the remainder is 3.
                double next = p[j] - *u * *a - *v * *b;
                q[j] = next;
                *b = *a;
                *a = next;
                j = j + 1;
            }
            while (j <= nn);
        }
    }

    /// <summary>
    /// Finds the roots of a·x² + b1·x + c. The root smaller in magnitude goes to sr + i·si and the
    /// larger to lr + i·li. With a = 0 the single root -c/b1 goes to sr (0 when b1 is also 0) and
    /// lr = 0. With c = 0 the roots are 0 and -b1/a.
    /// </summary>
    internal static void SolveQuadratic(double a, double b1, double c, double* sr, double* si, double* lr, double* li)
    {
        double realPart;
        double absC;
        double discriminant;
        double root;
        double imaginary;
        double larger;
        double absHalfB;

        if (a == 0d)
        {
            if (b1 != 0d)
            {
                *sr = -(c / b1);
            }
            else
            {
                *sr = 0d;
            }

            *lr = 0d;
            *si = 0d;
            *li = 0d;
            return;
        }

        if (c == 0d)
        {
            *sr = 0d;
            *lr = -(b1 / a);
            *si = 0d;
            *li = 0d;
            return;
        }

        // Gets the sign and square root of halfB² − a·c without forming halfB² or a·c. The first
        // branch divides by |c| and the second by halfB², neither of which changes the sign. root
        // then rescales, so in both branches it equals sqrt|halfB² − a·c|.
        double halfB = b1 * 0.5;
        absHalfB = Math.Abs(halfB);
        absC = Math.Abs(c);
        if (absHalfB < absC)
        {
            if (c < 0d)
            {
                discriminant = -a;
            }
            else
            {
                discriminant = a;
            }

            discriminant = halfB / absC * halfB - discriminant;
            root = Math.Sqrt(Math.Abs(discriminant)) * Math.Sqrt(absC);
        }
        else
        {
            discriminant = 1d - a / halfB * (c / halfB);
            root = Math.Sqrt(Math.Abs(discriminant)) * absHalfB;
        }

        // A negative discriminant gives a conjugate pair with real part -halfB/a. si holds
        // +|root/a| and li holds its negative.
        if (discriminant < 0d)
        {
            realPart = -(halfB / a);
            *sr = realPart;
            *lr = realPart;
            imaginary = Math.Abs(root / a);
            *si = imaginary;
            *li = -imaginary;
            return;
        }

        // root takes the sign opposite to halfB, so root − halfB adds magnitudes instead of
        // cancelling. That makes lr the larger root, and sr follows from the product c/a. Example:
        // a = 1, b1 = -3, c = 2 give halfB = -1.5, e = 0.125, root = 0.5, lr = 2 and sr = 2/2/1 =
        // 1.
        if (halfB >= 0d)
        {
            root = -root;
        }

        *lr = (root - halfB) / a;
        *sr = 0d;
        larger = *lr;
        if (larger != 0d)
        {
            *sr = c / larger / a;
        }

        *si = 0d;
        *li = 0d;
    }

    /// <summary>
    /// Stores the precision as an int at offset 4 of i and returns it. Only p = 0 is replaced, by
    /// 20, the same default InitComplexPrecision gives each float_precision. Any other value goes
    /// through int and back to uint with its bits unchanged.
    /// </summary>
    internal static uint FloatPrecisionCtrlPrecision(float_precision_ctrl* i, uint p)
    {
        int digits;
        if (p <= 0u)
        {
            digits = 20;
        }
        else
        {
            digits = (int)p;
        }

        uint result = (uint)digits;
        *(int*)((nint)i + 4) = (int)result;
        return result;
    }

    /// <summary>
    /// Registers ReleaseRootSortBuffersAtExit to run when the process exits.
    /// </summary>
    internal static void RegisterRootSortBuffersRelease()
    {
        _atexit_m((delegate*<void>)&ReleaseRootSortBuffersAtExit);
    }

    /// <summary>
    /// Registers ReleaseRootSortSpareIndices to run when the process exits. Together with
    /// RegisterRootSortBuffersRelease this covers all three sort buffers.
    /// </summary>
    internal static void RegisterRootSortSpareRelease()
    {
        _atexit_m((delegate*<void>)&ReleaseRootSortSpareIndices);
    }

    /// <summary>
    /// Sort buffers of AllocateRootSortBuffers: RootSortIndices and RootSortValues from calloc,
    /// RootSortSpareIndices from buc; max_allocated is how many roots they hold.
    /// </summary>
    internal static int* RootSortIndices;
    internal static complex_double* RootSortValues;
    internal static int* RootSortSpareIndices;
    internal static int max_allocated;

    /// <summary>
    /// Exit handler of RegisterRootSortBuffersRelease: releases RootSortIndices and RootSortValues through FreeRootSortBuffers.
    /// </summary>
    internal static void ReleaseRootSortBuffersAtExit()
    {
        FreeRootSortBuffers();
    }

    /// <summary>
    /// Exit handler of RegisterRootSortSpareRelease: releases RootSortSpareIndices, the buffer that FreeRootSortBuffers leaves.
    /// </summary>
    internal static void ReleaseRootSortSpareIndices()
    {
        if (RootSortSpareIndices != null)
        {
            bub(RootSortSpareIndices);
        }

        // Nulling the pointer makes a second call skip bub.
        RootSortSpareIndices = null;
    }

    /// <summary>
    /// Resets max_allocated to 0 so the next AllocateRootSortBuffers call allocates afresh.
    /// </summary>
    internal static void FreeRootSortBuffers()
    {
        // Releases only the two calloc buffers. The nulls let a repeated call, or the next
        // AllocateRootSortBuffers, see there is nothing left to free.
        if (RootSortIndices != null)
        {
            free(RootSortIndices);
        }

        if (RootSortValues != null)
        {
            free(RootSortValues);
        }

        RootSortIndices = null;
        RootSortValues = null;
        max_allocated = 0;
    }

    /// <summary>
    /// Grows only: a smaller n keeps the buffers. Old contents are discarded, and RootSortIndices/RootSortValues come back
    /// zeroed from calloc. There are n+1 entries because the sort routines index from 1 to n.
    /// </summary>
    internal static void AllocateRootSortBuffers(int n)
    {
        // Example: a first call with n = 5 allocates 6 ints, 6 complex_double values and 24 bytes
        // from buc, and max_allocated becomes 5. A later n = 3 changes nothing. n = 8 releases all
        // three buffers and allocates 9 entries each. n ≤ 0 never allocates.
        if (n > max_allocated)
        {
            if (RootSortIndices != null)
            {
                free(RootSortIndices);
            }

            if (RootSortValues != null)
            {
                free(RootSortValues);
            }

            if (RootSortSpareIndices != null)
            {
                bub(RootSortSpareIndices);
            }

            max_allocated = n;
            int count = n + 1;
            RootSortIndices = (int*)calloc((uint)count, 4u);
            // Each complex_double entry is 16 bytes: the real part at offset 0 and the imaginary part at
            // offset 8.
            RootSortValues = (complex_double*)calloc((uint)count, 16u);
            int bytes;
            // Computes count·4 for the uint size. 1073741823·4 = 4294967292 still fits in a uint,
            // so any larger count passes -1, which buc receives as uint.MaxValue.
            if ((uint)count <= 1073741823u)
            {
                bytes = count << 2;
            }
            else
            {
                bytes = -1;
            }

            RootSortSpareIndices = (int*)buc((uint)bytes);
        }
    }

    internal static void DestroyComplexVector(vector_complex_precision* i)
    {
        TidyComplexVector((lx*)i);
    }

    /// <summary>
    /// Writes into sort_index[1..n] the indices of solution[1..n] in ascending real part, with ties
    /// broken by ascending imaginary part. Both arrays are 1-based, and slot 0 is never touched.
    /// For n ≤ 0 nothing is written.
    /// </summary>
    internal static void SortRootsByRealPart(int n, complex_double* solution, int* sort_index)
    {
        int j = 1;
        if (1 <= n)
        {
            do
            {
                sort_index[j] = j;
                j = j + 1;
            }
            while (j <= n);
        }

        // Exchange sort: each position, from the first on, is compared with every later index and
        // swapped whenever the later root orders first, so it ends holding the smallest remaining
        // root. Example: n = 3 with real parts 2, -1, 0 gives [2, 1, 3] after pass 1 and [2, 3, 1]
        // after pass 2, that is -1, 0, 2.
        if (1 <= n)
        {
            int next = 2;
            int* current = sort_index + 1;
            int remaining = n;
            do
            {
                j = next;
                if (next <= n)
                {
                    do
                    {
                        int left = *current;
                        int right = sort_index[j];
                        // Index j is read at solution + 16·j, with the real part at offset 0 and
                        // the imaginary part at offset 8.
                        complex_double* leftValue = (complex_double*)((nint)solution + left * 16);
                        complex_double* rightValue = (complex_double*)((nint)solution + right * 16);
                        double leftReal = *(double*)leftValue;
                        double rightReal = *(double*)rightValue;
                        if (leftReal > rightReal)
                        {
                            *current = right;
                            sort_index[j] = left;
                        }
                        else if (leftReal == rightReal && *(double*)((nint)leftValue + 8) > *(double*)((nint)rightValue + 8))
                        {
                            *current = right;
                            sort_index[j] = left;
                        }

                        j = j + 1;
                    }
                    while (j <= n);
                }

                next = next + 1;
                current = current + 1;
                // remaining counts n outer passes. The last pass starts with next = n + 1, so its
                // inner loop is skipped.
                remaining = remaining - 1;
            }
            while ((uint)remaining > 0u);
        }
    }

    /// <summary>
    /// Uses the same exchange sort and 1-based layout as SortRootsByRealPart, but the key is re² +
    /// im², which orders like the modulus without a square root. Equal keys are never swapped and
    /// get no tie-break.
    /// </summary>
    internal static void SortRootsByModulus(int n, complex_double* solution, int* sort_index)
    {
        int j = 1;
        if (1 <= n)
        {
            do
            {
                sort_index[j] = j;
                j = j + 1;
            }
            while (j <= n);
        }

        if (1 <= n)
        {
            int next = 2;
            int* current = sort_index + 1;
            int remaining = n;
            do
            {
                j = next;
                if (next <= n)
                {
                    do
                    {
                        int left = *current;
                        int right = sort_index[j];
                        complex_double* leftValue = (complex_double*)((nint)solution + left * 16);
                        double leftImaginary = *(double*)((nint)leftValue + 8);
                        double leftReal = *(double*)leftValue;
                        complex_double* rightValue = (complex_double*)((nint)solution + right * 16);
                        double rightImaginary = *(double*)((nint)rightValue + 8);
                        double rightReal = *(double*)rightValue;
                        if (leftReal * leftReal + leftImaginary * leftImaginary > rightReal * rightReal + rightImaginary * rightImaginary)
                        {
                            *current = right;
                            sort_index[j] = left;
                        }

                        j = j + 1;
                    }
                    while (j <= n);
                }

                next = next + 1;
                current = current + 1;
                remaining = remaining - 1;
            }
            while ((uint)remaining > 0u);
        }
    }

    /// <summary>
    /// Passes i and A_0 to InitComplexVectorBase and returns i.
    /// </summary>
    [System.Runtime.CompilerServices.SpecialName]
    internal static vector_complex_precision* InitComplexVector(vector_complex_precision* i, vector_complex_precision* A_0)
    {
        InitComplexVectorBase((lx*)i, (lx*)A_0);
        return i;
    }

    /// <summary>
    /// Makes an empty list with no storage by zeroing begin, end and capacity end.
    /// </summary>
    internal static vector_vector_complex_precision* InitComplexVectorList(vector_vector_complex_precision* i)
    {
        *(int*)i = 0;
        *(int*)((nint)i + 4) = 0;
        *(int*)((nint)i + 8) = 0;
        return i;
    }

    internal static void DestroyComplexVectorList(vector_vector_complex_precision* i)
    {
        TidyComplexVectorList(i);
    }

    /// <summary>
    /// The iterator is a single pointer at offset 0. Begin copies the list's begin pointer, and
    /// ComplexVectorListEnd copies the end pointer at offset 4.
    /// </summary>
    internal static vector_vector_complex_precision_iterator* ComplexVectorListBegin(vector_vector_complex_precision* i, vector_vector_complex_precision_iterator* m)
    {
        *(int*)m = *(int*)i;
        return m;
    }

    internal static vector_vector_complex_precision_iterator* ComplexVectorListEnd(vector_vector_complex_precision* i, vector_vector_complex_precision_iterator* m)
    {
        *(int*)m = *(int*)((nint)i + 4);
        return m;
    }

    /// <summary>
    /// Appends a copy of *_Val at end. It grows the list by one slot when end has reached capacity
    /// end, builds the copy there with InitComplexVectorBase, then moves end forward by one 12-byte
    /// element.
    /// </summary>
    internal static void AppendToComplexVectorList(vector_vector_complex_precision* i, vector_complex_precision* _Val)
    {
        uint last = (uint)(*(int*)((nint)i + 4));
        bool inside = !((nuint)_Val >= last) && !((uint)(*(int*)i) > (nuint)_Val);

        // _Val lies inside this vector's own storage. Its index is taken before GrowComplexVectorList runs and the
        // address is rebuilt afterwards, so the copy still reads the right element if storage
        // moves.
        if (inside)
        {
            // Example: with begin 1000 and _Val 1024 the index is 2. If growth moves storage to
            // 5000, the source becomes 5024.
            nint index = ((nint)_Val - *(int*)i) / 12;
            if ((int)last == *(int*)((nint)i + 8))
            {
                GrowComplexVectorList(i, 1u);
            }

            vector_complex_precision* source = (vector_complex_precision*)(index * 12 + *(int*)i);
            vector_complex_precision* target = (vector_complex_precision*)*(int*)((nint)i + 4);
            bool constructed = false;
            try
            {
                if (target != null)
                {
                    InitComplexVectorBase((lx*)target, (lx*)source);
                }

                constructed = true;
            }
            finally
            {
                if (!constructed)
                {
                    delete(target, target);
                }
            }

            *(int*)((nint)i + 4) = *(int*)((nint)i + 4) + 12;
        }
        else
        {
            if ((int)last == *(int*)((nint)i + 8))
            {
                GrowComplexVectorList(i, 1u);
            }

            vector_complex_precision* target = (vector_complex_precision*)*(int*)((nint)i + 4);
            bool constructed = false;
            try
            {
                if (target != null)
                {
                    InitComplexVectorBase((lx*)target, (lx*)_Val);
                }

                constructed = true;
            }
            finally
            {
                if (!constructed)
                {
                    delete(target, target);
                }
            }

            *(int*)((nint)i + 4) = *(int*)((nint)i + 4) + 12;
        }
    }

    /// <summary>
    /// Destroys each element but keeps the storage: end returns to begin, and capacity end, and so
    /// ComplexVectorListCapacity, stays the same.
    /// </summary>
    internal static void ClearComplexVectorList(vector_vector_complex_precision* i)
    {
        bvv((_Container_base0*)i);
        DestroyComplexVectorListElements(i, (vector_complex_precision*)*(int*)i, (vector_complex_precision*)*(int*)((nint)i + 4));
        *(int*)((nint)i + 4) = *(int*)i;
    }

    internal static vector_complex_precision* InitComplexVector(vector_complex_precision* i)
    {
        // Same as the copy overload, but passes 0 as the second argument to InitComplexVectorBase.
        InitComplexVectorBase((lx*)i, 0u);
        return i;
    }

    /// <summary>
    /// Computes (end − begin)/72 − 1: three 72-byte elements give 2, and an empty vector gives -1.
    /// </summary>
    internal static int ComplexVectorLastIndex(vector_complex_precision* i)
    {
        return (*(int*)((nint)i + 4) - *(int*)i) / 72 - 1;
    }

    internal static void DestroyComplexVectorBase(lx* i)
    {
        TidyComplexVector(i);
    }

    /// <summary>
    /// Produces an iterator holding a null pointer.
    /// </summary>
    internal static vector_vector_complex_precision_iterator* InitComplexVectorListIterator(vector_vector_complex_precision_iterator* i)
    {
        *(int*)i = 0;
        return i;
    }

    internal static vector_complex_precision* DerefComplexVectorListIterator(vector_vector_complex_precision_iterator* i)
    {
        return (vector_complex_precision*)*(int*)i;
    }

    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
    internal static bool ComplexVectorListIteratorNotEquals(vector_vector_complex_precision_iterator* i, vector_vector_complex_precision_iterator* _Right)
    {
        // Two iterators are equal only when they hold the same pointer.
        return *(int*)i != *(int*)_Right;
    }

    /// <summary>
    /// Same body as ComplexVectorListBegin.
    /// </summary>
    internal static vector_vector_complex_precision_iterator* bkz(vector_vector_complex_precision* i, vector_vector_complex_precision_iterator* m)
    {
        *(int*)m = *(int*)i;
        return m;
    }

    /// <summary>
    /// Same body as ComplexVectorListEnd.
    /// </summary>
    internal static vector_vector_complex_precision_iterator* bla(vector_vector_complex_precision* i, vector_vector_complex_precision_iterator* m)
    {
        *(int*)m = *(int*)((nint)i + 4);
        return m;
    }

    /// <summary>
    /// Calls TidyComplexVector on each 12-byte element in [_First, _Last). _Last must be _First
    /// plus a multiple of 12 bytes, because only the != test ends the walk.
    /// </summary>
    internal static void DestroyComplexVectorListElements(vector_vector_complex_precision* i, vector_complex_precision* _First, vector_complex_precision* _Last)
    {
        vector_complex_precision* current = _First;
        if ((nint)_First != (nint)_Last)
        {
            do
            {
                TidyComplexVector((lx*)current);
                current = (vector_complex_precision*)((nint)current + 12);
            }
            while ((nint)current != (nint)_Last);
        }
    }

    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
    internal static bool IsInsideComplexVectorList(vector_vector_complex_precision* i, vector_complex_precision* _Ptr)
    {
        // Uses a half-open test, begin ≤ _Ptr < end, the same one AppendToComplexVectorList uses.
        // A pointer equal to end counts as outside.
        return !((nuint)_Ptr >= (uint)(*(int*)((nint)i + 4))) && !((uint)(*(int*)i) > (nuint)_Ptr);
    }

    /// <summary>
    /// A list whose begin is 0 owns no storage and is left alone. Otherwise elements are destroyed,
    /// storage is released and all three pointers are zeroed, so a second call does nothing.
    /// </summary>
    internal static void TidyComplexVectorList(vector_vector_complex_precision* i)
    {
        if (*(int*)i != 0)
        {
            bvv((_Container_base0*)i);
            DestroyComplexVectorListElements(i, (vector_complex_precision*)*(int*)i, (vector_complex_precision*)*(int*)((nint)i + 4));
            delete((void*)*(int*)i);
            *(int*)i = 0;
            *(int*)((nint)i + 4) = 0;
            *(int*)((nint)i + 8) = 0;
        }
    }

    internal static void OrphanComplexVectorListRange(vector_vector_complex_precision* i, vector_complex_precision* A_0, vector_complex_precision* A_1)
    {
    }

    internal static allocator_vector_complex_precision* InitComplexVectorAllocator(allocator_vector_complex_precision* i)
    {
        return i;
    }

    /// <summary>
    /// Zeroes the same three pointers as InitComplexVectorList.
    /// </summary>
    internal static _Vector_val_vector_complex_precision* InitComplexVectorListVal(_Vector_val_vector_complex_precision* i, allocator_vector_complex_precision* A_0)
    {
        *(int*)i = 0;
        *(int*)((nint)i + 4) = 0;
        *(int*)((nint)i + 8) = 0;
        return i;
    }

    internal static allocator_vector_complex_precision_of_vector* GetComplexVectorListOwnAllocator(_Vector_val_vector_complex_precision* i, allocator_vector_complex_precision_of_vector* m)
    {
        return m;
    }

    /// <summary>
    /// Begin and end iterators for the 72-byte vector copy the pointers at offsets 0 and 4.
    /// </summary>
    internal static vector_complex_precision_iterator* ComplexVectorBegin(lx* i, vector_complex_precision_iterator* m)
    {
        *(int*)m = *(int*)i;
        return m;
    }

    internal static vector_complex_precision_iterator* ComplexVectorEnd(lx* i, vector_complex_precision_iterator* m)
    {
        *(int*)m = *(int*)((nint)i + 4);
        return m;
    }

    internal static uint ComplexVectorSize(lx* i)
    {
        // Example: 144 bytes between begin and end give 2 elements.
        return (uint)((*(int*)((nint)i + 4) - *(int*)i) / 72);
    }

    internal static complex_precision_float_precision* ComplexVectorAt(lx* i, uint _Pos)
    {
        // Returns the address begin + 72·_Pos, so _Pos = 2 gives begin + 144. _Pos is not compared
        // with ComplexVectorSize, so callers must keep it below that.
        return (complex_precision_float_precision*)((int)(_Pos * 72u) + *(int*)i);
    }

    /// <summary>
    /// Follows the same pattern as TidyComplexVectorList, but destroys 72-byte complex_precision
    /// elements through DestroyComplexVectorElements.
    /// </summary>
    internal static void TidyComplexVector(lx* i)
    {
        if (*(int*)i != 0)
        {
            bvv((_Container_base0*)i);
            DestroyComplexVectorElements(i, (complex_precision_float_precision*)*(int*)i, (complex_precision_float_precision*)*(int*)((nint)i + 4));
            delete((void*)*(int*)i);
            *(int*)i = 0;
            *(int*)((nint)i + 4) = 0;
            *(int*)((nint)i + 8) = 0;
        }
    }

    /// <summary>
    /// Zeroes the three ints at offsets 0, 4 and 8 of i.
    /// </summary>
    internal static md* InitComplexVectorVal(md* i, allocator_complex_precision* A_0)
    {
        *(int*)i = 0;
        *(int*)((nint)i + 4) = 0;
        *(int*)((nint)i + 8) = 0;
        return i;
    }

    internal static allocator_complex_precision_of_vector* GetComplexVectorOwnAllocator(md* i, allocator_complex_precision_of_vector* m)
    {
        return m;
    }

    internal static allocator_complex_precision_of_vector* SelectComplexVectorOwnAllocatorOnCopy(allocator_complex_precision_of_vector* i, allocator_complex_precision_of_vector* m)
    {
        return m;
    }

    internal static vector_vector_complex_precision_iterator* IncrementComplexVectorListIterator(vector_vector_complex_precision_iterator* i)
    {
        *(int*)i = *(int*)i + 12;
        return i;
    }

    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
    internal static bool ComplexVectorListIteratorEquals(vector_vector_complex_precision_iterator* i, vector_vector_complex_precision_iterator* _Right)
    {
        return *(int*)i == *(int*)_Right;
    }

    internal static uint ComplexVectorListUnusedCapacity(vector_vector_complex_precision* i)
    {
        // Counts the free slots between end and capacity end in 12-byte elements.
        return (uint)((*(int*)((nint)i + 8) - *(int*)((nint)i + 4)) / 12);
    }

    internal static uint ComplexVectorListSize(vector_vector_complex_precision* i)
    {
        return (uint)((*(int*)((nint)i + 4) - *(int*)i) / 12);
    }

    internal static uint ComplexVectorListMaxSize(vector_vector_complex_precision* i)
    {
        // 357913941·12 = 4294967292 is the largest multiple of 12 that fits in a uint. The
        // allocators check against this number before multiplying.
        return 357913941u;
    }

    /// <summary>
    /// Grows capacity by half, unless that would pass 357913941, and never returns less than
    /// _Count. Examples: capacity 4 with _Count 5 gives 6, and capacity 4 with _Count 7 gives 7.
    /// Capacity 0 gives _Count.
    /// </summary>
    internal static uint ComplexVectorListGrownCapacity(vector_vector_complex_precision* i, uint _Count)
    {
        uint grown;
        uint capacity = (uint)((*(int*)((nint)i + 8) - *(int*)i) / 12);
        uint half = capacity >> 1;
        if (357913941u - half < capacity)
        {
            grown = 0u;
        }
        else
        {
            grown = half + capacity;
        }

        uint result;
        if (grown >= _Count)
        {
            result = grown;
        }
        else
        {
            result = _Count;
        }

        return result;
    }

    internal static allocator_vector_complex_precision_of_vector* InitComplexVectorListOwnAllocator(allocator_vector_complex_precision_of_vector* i)
    {
        return i;
    }

    /// <summary>
    /// _Count is not used; the whole block goes to delete.
    /// </summary>
    internal static void DeallocateComplexVectorsForList(allocator_vector_complex_precision_of_vector* i, vector_complex_precision* _Ptr, uint _Count)
    {
        delete(_Ptr);
    }

    /// <summary>
    /// Zeroes the three ints at offsets 0, 4 and 8 of i.
    /// </summary>
    internal static mj* bmb(mj* i)
    {
        *(int*)i = 0;
        *(int*)((nint)i + 4) = 0;
        *(int*)((nint)i + 8) = 0;
        return i;
    }

    internal static uint ComplexVectorMaxSize(lx* i)
    {
        // 59652323·72 fits in a uint, while one element more would not. This is the element limit
        // for 72-byte vectors.
        return 59652323u;
    }

    /// <summary>
    /// complex_precision(): both parts a float_precision zero, "+0" with exponent 0, at the
    /// default precision of 20 and round mode ROUND_NEAR.
    /// </summary>
    internal static complex_precision_float_precision* InitComplexPrecision(complex_precision_float_precision* i)
    {
        // Each part is a 36-byte float_precision, the real part at offset 0 and the imaginary part
        // at 36. Within a part, offset 0 is the round mode, 4 the precision, 8 the exponent and 12
        // the digit string.
        for (int part = 0; part < 72; part += 36)
        {
            float_precision* number = (float_precision*)((nint)i + part);
            *(int*)number = (int)round_mode.ROUND_NEAR;
            *(int*)((nint)number + 4) = 20;
            *(int*)((nint)number + 8) = 0;
            std.basic_string_char* digits = InitString((std.basic_string_char*)((nint)number + 12));
            StringAssignOperator(digits, (sbyte)'+');
            StringAppendOperator(digits, (sbyte)'0');
        }

        return i;
    }

    /// <summary>
    /// Destroys a complex_precision: the imaginary part, then the real part.
    /// </summary>
    internal static void DestroyComplexPrecision(complex_precision_float_precision* i)
    {
        DestroyFloatPrecision((float_precision*)((nint)i + 36));
        DestroyFloatPrecision((float_precision*)i);
    }

    /// <summary>
    /// Walks [_First, _Last) in 72-byte steps, destroying both parts of each element. _Last must
    /// lie a whole number of elements past _First.
    /// </summary>
    internal static void DestroyComplexVectorElements(lx* i, complex_precision_float_precision* _First, complex_precision_float_precision* _Last)
    {
        complex_precision_float_precision* current = _First;
        if ((nint)_First != (nint)_Last)
        {
            do
            {
                DestroyComplexPrecision(current);
                current = (complex_precision_float_precision*)((nint)current + 72);
            }
            while ((nint)current != (nint)_Last);
        }
    }

    internal static allocator_complex_precision* InitComplexPrecisionAllocator(allocator_complex_precision* i)
    {
        return i;
    }

    internal static allocator_complex_precision_of_vector* InitComplexVectorOwnAllocator(allocator_complex_precision_of_vector* i)
    {
        return i;
    }

    internal static allocator_complex_precision_of_vector* InitComplexVectorOwnAllocator(allocator_complex_precision_of_vector* i, allocator_complex_precision* _Right)
    {
        return i;
    }

    internal static complex_precision_float_precision* AllocateComplexPrecisionsForVector(allocator_complex_precision_of_vector* i, uint _Count)
    {
        void* block = null;
        if (_Count != 0u)
        {
            if (59652323u >= _Count)
            {
                block = @new(_Count * 72u);
            }

            if (block == null)
            {
                buh();
                return null;
            }
        }

        return (complex_precision_float_precision*)block;
    }

    internal static void DeallocateComplexPrecisionsForVector(allocator_complex_precision_of_vector* i, complex_precision_float_precision* _Ptr, uint _Count)
    {
        delete(_Ptr);
    }

    internal static allocator_complex_precision* InitComplexPrecisionAllocatorFrom(allocator_complex_precision* i, allocator_complex_precision* _Al)
    {
        return i;
    }

    /// <summary>
    /// Zeroes the three ints at offsets 0, 4 and 8 of i.
    /// </summary>
    internal static ml* bmk(ml* i)
    {
        *(int*)i = 0;
        *(int*)((nint)i + 4) = 0;
        *(int*)((nint)i + 8) = 0;
        return i;
    }

    /// <summary>
    /// Stores _Parg as the iterator's pointer; _Pvector is not used.
    /// </summary>
    internal static vector_vector_complex_precision_iterator* InitComplexVectorListIterator(vector_vector_complex_precision_iterator* i, vector_complex_precision* _Parg, _Container_base0* _Pvector)
    {
        *(int*)i = (int)_Parg;
        return i;
    }

    internal static void CheckComplexVectorListIterators(vector_vector_complex_precision_iterator* i, vector_vector_complex_precision_iterator* A_0)
    {
    }

    internal static vector_complex_precision_iterator* InitComplexVectorIterator(vector_complex_precision_iterator* i, complex_precision_float_precision* _Parg, _Container_base0* _Pvector)
    {
        *(int*)i = (int)_Parg;
        return i;
    }

    internal static uint ComplexVectorListCapacity(vector_vector_complex_precision* i)
    {
        return (uint)((*(int*)((nint)i + 8) - *(int*)i) / 12);
    }

    internal static void DeallocateComplexVectors(allocator_vector_complex_precision* i, vector_complex_precision* _Ptr, uint __unnamed001)
    {
        delete(_Ptr);
    }

    /// <summary>
    /// Works like AllocateComplexPrecisionsForVector, but with 12-byte elements and the 357913941
    /// limit.
    /// </summary>
    internal static vector_complex_precision* AllocateComplexVectorsForList(allocator_vector_complex_precision_of_vector* i, uint _Count)
    {
        void* block = null;
        if (_Count != 0u)
        {
            if (357913941u >= _Count)
            {
                block = @new(_Count * 12u);
            }

            if (block == null)
            {
                buh();
                return null;
            }
        }

        return (vector_complex_precision*)block;
    }

    internal static uint ComplexVectorListOwnAllocatorMaxSize(allocator_vector_complex_precision_of_vector* i)
    {
        return 357913941u;
    }

    internal static allocator_complex_precision* SelectComplexPrecisionAllocatorOnCopy(allocator_complex_precision* i, allocator_complex_precision* m)
    {
        return m;
    }

    [System.Runtime.CompilerServices.SpecialName]
    internal static allocator_complex_precision* InitComplexPrecisionAllocator(allocator_complex_precision* i, allocator_complex_precision* A_0)
    {
        return i;
    }

    internal static void DeallocateComplexPrecisions(allocator_complex_precision* i, complex_precision_float_precision* _Ptr, uint __unnamed001)
    {
        delete(_Ptr);
    }

    internal static complex_precision_float_precision* AllocateComplexPrecisions(allocator_complex_precision* i, uint _Count)
    {
        void* block = null;
        if (_Count != 0u)
        {
            if (59652323u >= _Count)
            {
                block = @new(_Count * 72u);
            }

            if (block == null)
            {
                buh();
                return null;
            }
        }

        return (complex_precision_float_precision*)block;
    }

    internal static uint ComplexVectorOwnAllocatorMaxSize(allocator_complex_precision_of_vector* i)
    {
        return 59652323u;
    }

    internal static vector_complex_precision* AllocateComplexVectors(allocator_vector_complex_precision* i, uint _Count)
    {
        void* block = null;
        if (_Count != 0u)
        {
            if (357913941u >= _Count)
            {
                block = @new(_Count * 12u);
            }

            if (block == null)
            {
                buh();
                return null;
            }
        }

        return (vector_complex_precision*)block;
    }

    internal static uint ComplexVectorAllocatorTraitsMaxSize(allocator_vector_complex_precision* _Al)
    {
        return 357913941u;
    }

    internal static uint ComplexPrecisionAllocatorTraitsMaxSize(allocator_complex_precision* _Al)
    {
        return 59652323u;
    }

    internal static uint ComplexVectorAllocatorMaxSize(allocator_vector_complex_precision* i)
    {
        return 357913941u;
    }

    internal static uint ComplexPrecisionAllocatorMaxSize(allocator_complex_precision* i)
    {
        return 59652323u;
    }

    internal static vector_complex_precision* AssignComplexVector(vector_complex_precision* i, vector_complex_precision* A_0)
    {
        AssignComplexVectorBase((lx*)i, (lx*)A_0);
        return i;
    }

    internal static vector_complex_precision* ForwardComplexVector(vector_complex_precision* _Val)
    {
        return _Val;
    }

    /// <summary>
    /// Builds a copy of *m at _Ptr with InitComplexVectorBase. A null _Ptr skips the copy, and a
    /// throw sends _Ptr to delete.
    /// </summary>
    internal static void ConstructComplexVectorInList(allocator_vector_complex_precision_of_vector* i, vector_complex_precision* _Ptr, vector_complex_precision* m)
    {
        bool constructed = false;
        try
        {
            if (_Ptr != null)
            {
                InitComplexVectorBase((lx*)_Ptr, (lx*)m);
            }

            constructed = true;
        }
        finally
        {
            if (!constructed)
            {
                delete(_Ptr, _Ptr);
            }
        }
    }

    /// <summary>
    /// Same body as ConstructComplexVectorInList.
    /// </summary>
    internal static void bng(allocator_vector_complex_precision_of_vector* i, vector_complex_precision* _Ptr, vector_complex_precision* m)
    {
        bool constructed = false;
        try
        {
            if (_Ptr != null)
            {
                InitComplexVectorBase((lx*)_Ptr, (lx*)m);
            }

            constructed = true;
        }
        finally
        {
            if (!constructed)
            {
                delete(_Ptr, _Ptr);
            }
        }
    }

    /// <summary>
    /// Calls TidyComplexVector on each 12-byte element from _First up to _Last.
    /// </summary>
    internal static void DestroyComplexVectorRange(vector_complex_precision* _First, vector_complex_precision* _Last, allocator_vector_complex_precision_of_vector* _Al)
    {
        vector_complex_precision* current = _First;
        if ((nint)_First != (nint)_Last)
        {
            do
            {
                TidyComplexVector((lx*)current);
                current = (vector_complex_precision*)((nint)current + 12);
            }
            while ((nint)current != (nint)_Last);
        }
    }

    /// <summary>
    /// Forwards to InitComplexPrecisionRangeTagged with 0 and a default tag.
    /// </summary>
    internal static void InitComplexPrecisionRange(complex_precision_float_precision* _First, uint _Count, allocator_complex_precision_of_vector* _Al)
    {
        InitComplexPrecisionRangeTagged(_First, _Count, _Al, 0, default);
    }

    internal static void DestroyComplexPrecisionRange(complex_precision_float_precision* _First, complex_precision_float_precision* _Last, allocator_complex_precision_of_vector* _Al)
    {
        complex_precision_float_precision* current = _First;
        if ((nint)_First != (nint)_Last)
        {
            do
            {
                DestroyComplexPrecision(current);
                current = (complex_precision_float_precision*)((nint)current + 72);
            }
            while ((nint)current != (nint)_Last);
        }
    }

    /// <summary>
    /// Same checks as AllocateComplexPrecisions, with no allocator argument.
    /// </summary>
    internal static complex_precision_float_precision* AllocateComplexPrecisionBlock(uint _Count, complex_precision_float_precision* __unnamed001)
    {
        void* block = null;
        if (_Count != 0u)
        {
            if (59652323u >= _Count)
            {
                block = @new(_Count * 72u);
            }

            if (block == null)
            {
                buh();
                return null;
            }
        }

        return (complex_precision_float_precision*)block;
    }

    /// <summary>
    /// Same checks as AllocateComplexVectors, with no allocator argument.
    /// </summary>
    internal static vector_complex_precision* AllocateComplexVectorBlock(uint _Count, vector_complex_precision* __unnamed001)
    {
        void* block = null;
        if (_Count != 0u)
        {
            if (357913941u >= _Count)
            {
                block = @new(_Count * 12u);
            }

            if (block == null)
            {
                buh();
                return null;
            }
        }

        return (vector_complex_precision*)block;
    }

    /// <summary>
    /// Computes capacity in 72-byte elements, from begin to capacity end.
    /// </summary>
    internal static uint ComplexVectorCapacity(lx* i)
    {
        return (uint)((*(int*)((nint)i + 8) - *(int*)i) / 72);
    }

    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
    internal static bool IsComplexVectorEmpty(lx* i)
    {
        // The vector is empty exactly when end equals begin, which includes a vector with no
        // storage.
        return *(int*)i == *(int*)((nint)i + 4);
    }

    /// <summary>
    /// Destroys every element but keeps the storage, resetting end to begin.
    /// </summary>
    internal static void ClearComplexVector(lx* i)
    {
        bvv((_Container_base0*)i);
        DestroyComplexVectorElements(i, (complex_precision_float_precision*)*(int*)i, (complex_precision_float_precision*)*(int*)((nint)i + 4));
        *(int*)((nint)i + 4) = *(int*)i;
    }

    internal static void bnv(md* i, allocator_complex_precision_of_vector* A_0)
    {
    }

    internal static vector_complex_precision* bny(vector_complex_precision* _Arg)
    {
        return _Arg;
    }

    /// <summary>
    /// Same construct-or-delete pattern as ConstructComplexVectorInList.
    /// </summary>
    internal static void ConstructComplexVectorValue(allocator_vector_complex_precision* _Al, vector_complex_precision* _Ptr, vector_complex_precision* i)
    {
        bool constructed = false;
        try
        {
            if (_Ptr != null)
            {
                InitComplexVectorBase((lx*)_Ptr, (lx*)i);
            }

            constructed = true;
        }
        finally
        {
            if (!constructed)
            {
                delete(_Ptr, _Ptr);
            }
        }
    }

    internal static vector_complex_precision* boa(vector_complex_precision* _Arg)
    {
        return _Arg;
    }

    /// <summary>
    /// Same body as ConstructComplexVectorValue.
    /// </summary>
    internal static void bob(allocator_vector_complex_precision* _Al, vector_complex_precision* _Ptr, vector_complex_precision* i)
    {
        bool constructed = false;
        try
        {
            if (_Ptr != null)
            {
                InitComplexVectorBase((lx*)_Ptr, (lx*)i);
            }

            constructed = true;
        }
        finally
        {
            if (!constructed)
            {
                delete(_Ptr, _Ptr);
            }
        }
    }

    internal static _Nonscalar_ptr_iterator_tag ComplexVectorPointerCategory(vector_complex_precision* A_0, vector_complex_precision* A_1)
    {
        return default;
    }

    internal static void DestroyComplexVectorRange(vector_complex_precision* _First, vector_complex_precision* _Last, allocator_vector_complex_precision_of_vector* _Al, _Nonscalar_ptr_iterator_tag __unnamed003)
    {
        if ((nint)_First != (nint)_Last)
        {
            do
            {
                TidyComplexVector((lx*)_First);
                _First = (vector_complex_precision*)((nint)_First + 12);
            }
            while ((nint)_First != (nint)_Last);
        }
    }

    internal static complex_precision_float_precision* boe(complex_precision_float_precision* A_0)
    {
        return null;
    }

    internal static _Nonscalar_ptr_iterator_tag ComplexPrecisionPointerCategory(complex_precision_float_precision* A_0, complex_precision_float_precision* A_1)
    {
        return default;
    }

    /// <summary>
    /// Forwards to CopyComplexVectorRangeTagged with 0 and a default tag.
    /// </summary>
    internal static vector_complex_precision* CopyComplexVectorRange(vector_complex_precision* _First, vector_complex_precision* _Last, vector_complex_precision* _Dest, allocator_vector_complex_precision_of_vector* _Al)
    {
        return CopyComplexVectorRangeTagged(_First, _Last, _Dest, _Al, 0, default);
    }

    internal static void DestroyComplexPrecisionRange(complex_precision_float_precision* _First, complex_precision_float_precision* _Last, allocator_complex_precision_of_vector* _Al, _Nonscalar_ptr_iterator_tag __unnamed003)
    {
        if ((nint)_First != (nint)_Last)
        {
            do
            {
                DestroyComplexPrecision(_First);
                _First = (complex_precision_float_precision*)((nint)_First + 72);
            }
            while ((nint)_First != (nint)_Last);
        }
    }

    /// <summary>
    /// Returns false for every pair, so any two of these allocators count as equal.
    /// </summary>
    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
    internal static bool ComplexVectorOwnAllocatorNotEquals(allocator_complex_precision_of_vector* _Left, allocator_complex_precision_of_vector* _Right)
    {
        return false;
    }
}
