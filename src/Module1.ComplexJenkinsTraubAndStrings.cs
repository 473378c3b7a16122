/*
 * Supports a polynomial root finder, a character lexer, and helpers for arbitrary-precision
 * numbers and byte strings. The complex Jenkins-Traub helpers share the static ComplexShiftPoly*
 * arrays and the correction factor, which must be set before ComplexNextShiftPolynomial runs.
 * EvaluateComplexPolynomial, ComplexEvaluationErrorBound, CauchyLowerBound and
 * PolynomialScaleFactor work on coefficient arrays that the caller passes in. find_quad refines a
 * quadratic factor by Bairstow steps, deflate measures the correction still left, roots solves the
 * stored quadratic factors and diff_poly forms a scaled derivative. The lexer reads the text given
 * to set_lexinput through input, and yyunput pushes characters back onto a small stack.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

internal unsafe partial class Module1
{
	/// <summary>
	/// State of the complex Jenkins-Traub steps: ComplexShiftPolyLength entries of the quotient of P,
	/// the quotient of the shift polynomial H and H itself (real and imaginary parts), the factor t
	/// that ComplexNextShiftPolynomial multiplies H's quotient by, and CauchyNewtonSteps, the Newton
	/// steps that CauchyLowerBound takes.
	/// </summary>
	internal static int ComplexShiftPolyLength;
	internal static double* ComplexPolyQuotientRe, ComplexPolyQuotientIm, ComplexShiftPolyQuotientRe, ComplexShiftPolyQuotientIm, ComplexShiftPolyRe, ComplexShiftPolyIm;
	internal static double ComplexCorrectionRe, ComplexCorrectionIm;
	internal static int CauchyNewtonSteps;

	/// <summary>
	/// For bol == 0, entry k ≥ 1 is the complex product of (ComplexCorrectionRe, ComplexCorrectionIm)
	/// with entry k−1 of (ComplexShiftPolyQuotientRe, ComplexShiftPolyQuotientIm), plus entry k of
	/// (ComplexPolyQuotientRe, ComplexPolyQuotientIm), and entry 0 copies the latter. Otherwise
	/// (ComplexShiftPolyQuotientRe, ComplexShiftPolyQuotientIm) shifts up one
	/// place with 0 in front. Only entries 0 to ComplexShiftPolyLength−1 are written.
	/// </summary>
	internal static void ComplexNextShiftPolynomial(int bol)
	{
		if (bol == 0)
		{
			// Entry 0 has no entry below it to carry the correction term, so after this loop it
			// takes the leading entry of P's quotient alone.
			for (int k = 1; k < ComplexShiftPolyLength; k++)
			{
				double y = ComplexShiftPolyQuotientRe[k - 1];
				double x = ComplexShiftPolyQuotientIm[k - 1];
				// y is the real part and x the imaginary part of the lower entry, so the product
				// is Re·y − Im·x plus i·(Re·x + Im·y); for example, correction i times entry 1
				// gives i, before P's quotient entry is added.
				ComplexShiftPolyRe[k] = ComplexCorrectionRe * y - ComplexCorrectionIm * x + ComplexPolyQuotientRe[k];
				ComplexShiftPolyIm[k] = ComplexCorrectionRe * x + ComplexCorrectionIm * y + ComplexPolyQuotientIm[k];
			}
			*ComplexShiftPolyRe = *ComplexPolyQuotientRe;
			*ComplexShiftPolyIm = *ComplexPolyQuotientIm;
		}
		else
		{
			// The loop reads quotient entries up to ComplexShiftPolyLength−2, so the quotient's
			// last entry is dropped and entry 0 is zeroed after the loop.
			for (int k = 1; k < ComplexShiftPolyLength; k++)
			{
				ComplexShiftPolyRe[k] = ComplexShiftPolyQuotientRe[k - 1];
				ComplexShiftPolyIm[k] = ComplexShiftPolyQuotientIm[k - 1];
			}
			*ComplexShiftPolyRe = 0d;
			*ComplexShiftPolyIm = 0d;
		}
	}
	/// <summary>
	/// Horner evaluation at s = sr + i·si of the nn+1 complex coefficients pr/pi, leading
	/// coefficient at index 0. Each partial sum goes to qr/qi, so q holds the quotient by (z − s)
	/// in entries 0..nn−1 and p(s) in entry nn, which is also returned through pvr/pvi. Example: z
	/// + 2 (nn = 1) at s = 3 gives q = [1, 5] and pv = 5.
	/// </summary>
	internal static void EvaluateComplexPolynomial(int nn, double sr, double si, double* pr, double* pi, double* qr, double* qi, double* pvr, double* pvi)
	{
		*qr = *pr;
		*qi = *pi;
		*pvr = *qr;
		*pvi = *qi;
		for (int k = 1; k <= nn; k++)
		{
			double imag = *pvi;
			// The new real part waits in a local so that the imaginary update still reads the old
			// *pvr, and imag keeps the old *pvi for both updates.
			double real = *pvr * sr - imag * si + pr[k];
			*pvi = *pvr * si + imag * sr + pi[k];
			*pvr = real;
			qr[k] = real;
			qi[k] = *pvi;
		}
	}
	/// <summary>
	/// Runs a Horner-like sum of the moduli of the partial sums q, with ms as the variable,
	/// starting from |q[0]|·mre/(are+mre), then scales it by are+mre and subtracts mp·mre. Example:
	/// nn = 0, |q[0]| = 1, are = mre = 1, ms = mp = 0 gives e = 0.5, then 1, and the result is 2.
	/// </summary>
	internal static double ComplexEvaluationErrorBound(int nn, double* qr, double* qi, double ms, double mp, double are, double mre)
	{
		double sum = are + mre;
		double e = ComplexModulus(*qr, *qi) * mre / sum;
		// The loop starts at 0, so q[0] is counted again on top of the starting value.
		for (int k = 0; k <= nn; k++)
		{
			e = ComplexModulus(qr[k], qi[k]) + e * ms;
		}
		return sum * e - mp * mre;
	}
	/// <summary>
	/// Finds the positive zero x of the polynomial. It starts from a guess built from the end
	/// coefficients, reduces the guess tenfold, then takes Newton steps until the relative step is
	/// at most 0.005. The result goes to *fn_val, and q is work space for the nn+1 partial sums.
	/// </summary>
	internal static void CauchyLowerBound(int nn, double* pt, double* q, double* fn_val)
	{
		double x;
		double xm;
		double f;
		double df;
		double dx;
		// pt[nn] is negated in the caller's array and stays negated after return. With pt[0] > 0,
		// a positive original pt[nn] and nonnegative middle entries, the polynomial is then below
		// 0 at x = 0 and has exactly one sign change, so it has one positive zero.
		double last = -pt[nn];
		pt[nn] = last;
		double first = *pt;
		// Both logarithms need positive arguments: pt[0] and the negated pt[nn] must be above 0,
		// otherwise x becomes NaN. x starts at the nn-th root of -pt[nn]/pt[0].
		x = Math.Exp((Math.Log(-last) - Math.Log(first)) / nn);
		// When pt[nn−1] is not 0, the Newton step from x = 0, which is original pt[nn] divided by
		// pt[nn−1], is a second guess, and the smaller guess is kept.
		double previous = pt[nn - 1];
		if (previous != 0d)
		{
			xm = -(last / previous);
			if (xm < x)
			{
				x = xm;
			}
		}
		// On exit the polynomial is at most 0 at x/10. If x was reduced at least once, it is above
		// 0 at x, so the zero lies between x/10 and x.
		while (true)
		{
			xm = x * 0.1;
			f = first;
			for (int k = 1; k <= nn; k++)
			{
				f = pt[k] + f * xm;
			}
			if (f <= 0d)
			{
				break;
			}
			x = xm;
		}
		// x/x is 1 for any finite nonzero x, so the Newton loop runs at least once; for 0,
		// infinity or NaN the ratio is NaN, the test fails and x is returned unchanged.
		if (Math.Abs(x / x) > 0.005)
		{
			do
			{
				*q = *pt;
				// Synthetic division by (z − x): q[nn] is the polynomial's value at x, and
				// evaluating q[0..nn−1] at x in the next loop gives the derivative there.
				for (int k = 1; k <= nn; k++)
				{
					q[k] = q[k - 1] * x + pt[k];
				}
				f = q[nn];
				df = *q;
				for (int k = 1; k < nn; k++)
				{
					df = q[k] + df * x;
				}
				// The loop ends once |dx/x| ≤ 0.005 with the new x; for example, x = 2 stops after
				// a step of 0.01 or less.
				dx = f / df;
				x -= dx;
				// This method adds one per Newton step and does not reset the counter, so the
				// count accumulates across calls.
				CauchyNewtonSteps = CauchyNewtonSteps + 1;
			}
			while (Math.Abs(dx / x) > 0.005);
		}
		*fn_val = x;
	}
	internal static double PolynomialScaleFactor(int nn, double* pt, double eta, double infin, double smalno, double @base)
	{
		double high = Math.Sqrt(infin);
		double low = smalno / eta; // reciprocal underflow
		double max = 0d;
		double min = infin;
		for (int k = 0; k <= nn; k++)
		{
			double value = pt[k];
			if (value > max)
			{
				max = value;
			}
			// Zeros are skipped for the minimum, so a zero coefficient cannot trigger scaling on
			// its own.
			if (value != 0d && value < min)
			{
				min = value;
			}
		}
		if (min >= low && max <= high)
		{
			return 1d;
		}
		double factor;
		double x = low / min;
		// x ≤ 1 means the smallest entry is already at least low, so the largest entry must be too
		// big, and 1/√(min·max) centres both on 1 in log scale. Otherwise x lifts the smallest
		// entry to low, falling back to 1 if that would push the largest entry past infin.
		if (x <= 1d)
		{
			factor = 1d / (Math.Sqrt(min) * Math.Sqrt(max));
		}
		else
		{
			factor = x;
			if (infin / x < max)
			{
				factor = 1d;
			}
		}
		// Adding 0.5 and casting truncates toward 0. Factor 8 in base 2 gives exponent 3 (from
		// 3.5). Factor 0.3 gives −1, because log₂ 0.3 + 0.5 ≈ −1.237.
		return PowInt(@base, (int)(Math.Log(factor) / Math.Log(@base) + 0.5));
	}
	/// <summary>
	/// Divides by the larger of |br| and |bi| instead of forming br² + bi², which avoids overflow
	/// from squaring large parts. A zero divisor gives double.MaxValue in both parts. Example:
	/// 1/(2i) gives ratio 0, denom 2 and result 0 − 0.5i.
	/// </summary>
	internal static void ComplexDivide(double ar, double ai, double br, double bi, double* cr, double* ci)
	{
		double ratio, denom;
		if (br == 0d && bi == 0d)
		{
			*cr = double.MaxValue;
			*ci = double.MaxValue;
		}
		else if (Math.Abs(br) < Math.Abs(bi))
		{
			ratio = br / bi;
			denom = ratio * br + bi;
			*cr = (ratio * ar + ai) / denom;
			*ci = (ratio * ai - ar) / denom;
		}
		else
		{
			ratio = bi / br;
			denom = ratio * bi + br;
			*cr = (ratio * ai + ar) / denom;
			*ci = (ai - ratio * ar) / denom;
		}
	}
	/// <summary>
	/// Multiplies the larger magnitude by √(1 + (smaller/larger)²). Equal magnitudes, including
	/// both 0, use √2·|r| and never divide 0 by 0. Example: 3 and 4 give √1.5625·4 = 5.
	/// </summary>
	internal static double ComplexModulus(double r, double i)
	{
		double fn_val;
		double absRe, absIm;
		absRe = Math.Abs(r);
		absIm = Math.Abs(i);
		if (absRe < absIm)
		{
			fn_val = Math.Sqrt(Math.Pow(absRe / absIm, 2d) + 1d) * absIm;
		}
		else if (absRe > absIm)
		{
			fn_val = Math.Sqrt(Math.Pow(absIm / absRe, 2d) + 1d) * absRe;
		}
		else
		{
			fn_val = Math.Sqrt(2d) * absRe;
		}
		return fn_val;
	}
	/// <summary>
	/// Fills in IEEE double constants: radix 2, eta = 2^-52 (the spacing of doubles at 1), the
	/// largest finite double and the smallest positive normal double.
	/// </summary>
	internal static void GetMachineConstants(double* eta, double* infiny, double* smalno, double* @base)
	{
		*@base = 2d;
		*eta = 2.220446049250313E-16d;
		*infiny = double.MaxValue;
		*smalno = 2.2250738585072014E-308d;
	}
	/// <summary>
	/// Each pair (a[k−1], a[k]), taken from the end, is z² + a[k−1]·z + a[k], and its roots are
	/// written to wr/wi at k−1 and k. When n is odd, a[0] is the linear factor z + a[0] with root
	/// −a[0] at index 0. Returns how many roots were counted.
	/// </summary>
	internal static int roots(double* a, int n, double* wr, double* wi)
	{
		int found = 0;
		int remaining = n;
		if (n > 1)
		{
			// solve the quadratic factors, from the end
			uint pairs = (uint)(((n - 2) >> 1) + 1);
			remaining = n - (int)(pairs << 1);
			int k = n - 1;
			do
			{
				double half = a[k - 1] * -0.5;
				double c = a[k];
				double disc = half * half - c;
				// A negative discriminant gives the pair −a[k−1]/2 ± i·√(−disc); for example, z² +
				// 2z + 5 gives −1 ± 2i.
				if (disc < 0d)
				{
					double imag = Math.Sqrt(-disc);
					wr[k - 1] = half;
					wi[k - 1] = imag;
					wr[k] = half;
					wi[k] = -imag;
					found += 2;
				}
				else
				{
					// The larger-magnitude root takes half's sign so the sum cannot cancel, and
					// the other root comes from the product c/firstRoot. Example: z² − 3z + 2
					// gives half 1.5, disc 0.25, and roots 2 and 1.
					double root = Math.Sqrt(disc) + Math.Abs(half);
					wr[k - 1] = root;
					if (half < 0d)
					{
						wr[k - 1] = -root;
					}
					double firstRoot = wr[k - 1];
					// firstRoot is 0 only for z², where half and c are both 0; both roots are set
					// to 0, but found does not count them.
					if (firstRoot == 0d)
					{
						wr[k] = 0d;
					}
					else
					{
						wr[k] = c / firstRoot;
						found += 2;
					}
					wi[k - 1] = 0d;
					wi[k] = 0d;
				}
				k -= 2;
				pairs = pairs - 1u;
			}
			while (pairs > 0u);
		}
		if (remaining == 1)
		{
			// is odd
			*wr = -*a;
			*wi = 0d;
			found++;
		}
		return found;
	}
	/// <summary>
	/// Runs two synthetic divisions of the monic polynomial 1, a[1], …, a[n] by z² + s·z + r, where
	/// r = quad[0] and s = quad[1]. b gets the first result and c the second, whose entries supply
	/// the Bairstow partial derivatives. *err is the size of the correction a step would make, and
	/// quad is left unchanged. n must be at least 3, and b[0] is read at k = 2 but is not written
	/// here.
	/// </summary>
	internal static void deflate(double* a, int n, double* b, double* quad, double* err)
	{
		// circumvent overflow
		int count = n + 1;
		// The byte count for n+1 doubles, or −1 when n+1 exceeds 536870911, which reaches buc as
		// uint.MaxValue; the buffer is handed to bub at the end.
		int size = ((uint)count <= 536870911u) ? (count << 3) : -1;
		double* c = (double*)buc((uint)size);
		*c = 1d;
		double s = quad[1];
		double r = *quad;
		double first = a[1] - s;
		b[1] = first;
		c[1] = first - s;
		for (int k = 2; k <= n; k++)
		{
			double value = a[k] - b[k - 1] * s - b[k - 2] * r;
			b[k] = value;
			c[k] = value - c[k - 1] * s - c[k - 2] * r;
		}
		double cn1 = c[n - 1];
		double cn3 = c[n - 3];
		double cn2 = c[n - 2];
		double det = cn3 * cn1 - cn2 * cn2;
		double bn = b[n];
		double bn1 = b[n - 1];
		double dr = bn * cn3 - bn1 * cn2;
		double ds = bn1 * cn1 - bn * cn2;
		// When det and both numerators are all 0, det becomes 1, so err comes out 0 instead of
		// NaN.
		if (det == 0d && dr == 0d && ds == 0d)
		{
			det = 1d;
		}
		// Any |det| below 1e-12 is replaced by ±1e-10 with det's sign, where 0 counts as positive.
		if (Math.Abs(det) < 1e-12d)
		{
			if (det < 0d)
			{
				det = -1e-10;
			}
			else
			{
				det = 1e-10;
			}
		}
		*err = Math.Abs(ds / det) + Math.Abs(dr / det);
		bub((void*)c);
	}
	/// <summary>
	/// Runs Bairstow iterations on the same divisions as deflate. Starting from r = quad[0] and s =
	/// quad[1], each pass adds the corrections until |dr| + |ds| ≤ tol. It then writes r and s back
	/// to quad, the last correction size to *err, and the pass count plus one to *iter.
	/// </summary>
	internal static void find_quad(double* a, int n, double* b, double* quad, double* err, int* iter)
	{
		// circumvent overflow
		int count = n + 1;
		int size = ((uint)count <= 536870911u) ? (count << 3) : -1;
		double* c = (double*)buc((uint)size);
		*c = 1d;
		double s = quad[1];
		double r = *quad;
		double ds = 1d;
		double dr = 0d;
		double tol = 1E-15;
		*iter = 1;
		// ds starts at 1, so this test always passes and at least one pass runs.
		if (Math.Abs(dr) + Math.Abs(ds) > tol)
		{
			do
			{
				// At most 500 passes run; when this break is taken, *iter is 501 and quad receives
				// the last estimate.
				if (*iter > 500)
				{
					break;
				}
				// Passes 200 and 400 each loosen tol tenfold, from 1e-15 to 1e-14 and then 1e-13.
				if (*iter % 200 == 0)
				{
					tol = tol * 10d;
				}
				double first = a[1] - s;
				b[1] = first;
				c[1] = first - s;
				for (int k = 2; k <= n; k++)
				{
					double value = a[k] - b[k - 1] * s - b[k - 2] * r;
					b[k] = value;
					c[k] = value - c[k - 1] * s - c[k - 2] * r;
				}
				double cn1 = c[n - 1];
				double cn3 = c[n - 3];
				double cn2 = c[n - 2];
				double det = cn3 * cn1 - cn2 * cn2;
				double bn = b[n];
				double bn1 = b[n - 1];
				double numS = bn * cn3 - bn1 * cn2;
				double numR = bn1 * cn1 - bn * cn2;
				// Unlike deflate, there is no all-zero case: a zero det becomes 1e-10, and zero
				// numerators then give zero corrections, which ends the loop.
				if (Math.Abs(det) < 1E-12)
				{
					if (det < 0d)
					{
						det = -1E-10;
					}
					else
					{
						det = 1E-10;
					}
				}
				ds = numS / det;
				dr = numR / det;
				s = ds + s;
				r = dr + r;
				*iter = *iter + 1;
			}
			while (Math.Abs(dr) + Math.Abs(ds) > tol);
		}
		*quad = r;
		quad[1] = s;
		*err = Math.Abs(dr) + Math.Abs(ds);
		bub((void*)c);
	}
	/// <summary>
	/// Writes to b[0..n−1] the derivative of the monic degree-n polynomial a, divided by n so that
	/// b stays monic: b[k] = a[k]·(n−k)/n. Example: n = 3 gives b = 1, 2·a[1]/3, a[2]/3.
	/// </summary>
	internal static void diff_poly(double* a, int n, double* b)
	{
		double s = (double)n;
		*b = 1d;
		int power = n - 1;
		for (int k = 1; k < n; k++)
		{
			b[k] = a[k] * (double)power / s;
			power--;
		}
	}
	internal static double abs(double _X)
	{
		return Math.Abs(_X);
	}
	/// <summary>
	/// Scales both the real part at offset 0 and the imaginary part at offset 8 by *_Right.
	/// </summary>
	internal static std.complex_double* ComplexMultiplyRealAssign(std.complex_double* self, double* _Right)
	{
		*(double*)self = *_Right * *(double*)self;
		*(double*)((ulong)self + 8u) = *(double*)((ulong)self + 8u) * *_Right;
		return self;
	}
	internal static double SetComplexRealPart(std._Complex_base_double* self, double* _Right)
	{
		double value = *_Right;
		*(double*)self = value;
		return value;
	}
	internal static double SetComplexImagPart(std._Complex_base_double* self, double* _Right)
	{
		double value = *_Right;
		*(double*)((ulong)self + 8u) = value;
		return value;
	}
	/// <summary>
	/// These are thin wrappers that keep the C math names on top of System.Math; the long double
	/// forms use double.
	/// </summary>
	internal static double floorl(double _X)
	{
		return Math.Floor(_X);
	}
	internal static double logl(double _X)
	{
		return Math.Log(_X);
	}
	internal static double floor(double _X)
	{
		return Math.Floor(_X);
	}
	internal static double log(double _X)
	{
		return Math.Log(_X);
	}
	/// <summary>
	/// Offsets 0, 32 and 64 select the first three 32-byte entries of the table __iob_func returns,
	/// which in the C runtime are stdin, stdout and stderr.
	/// </summary>
	internal static void InitLexerErrorStream()
	{
		err = (_iobuf*)((byte*)__iob_func() + 64);
	}
	/// <summary>
	/// Compares exactly against GRINFINITY: 1 for it, −1 for its negation, and 0 for everything
	/// else, NaN included.
	/// </summary>
	internal static int isinf(double d)
	{
		int result;
		if (d == GRINFINITY)
		{
			result = 1;
		}
		else if (d == -GRINFINITY)
		{
			result = -1;
		}
		else
		{
			result = 0;
		}
		return result;
	}
	/// <summary>
	/// Dividing by 32767 gives values from 0 up to and including 1 when rand returns values up to
	/// 32767.
	/// </summary>
	internal static double drand48()
	{
		return unchecked((double)rand()) / 32767d;
	}
	internal static double fabsl(double _X)
	{
		return Math.Abs(_X);
	}
	internal static double hypotl(double _X, double _Y)
	{
		return _hypot(_X, _Y);
	}
	internal static double fabs(double _X)
	{
		return Math.Abs(_X);
	}
	internal static double HypotDouble(double _X, double _Y)
	{
		return _hypot(_X, _Y);
	}
	internal static void InitLexerInputStream()
	{
		yyin = __iob_func();
	}
	internal static void InitLexerOutputStream()
	{
		yyout = (_iobuf*)((byte*)__iob_func() + 32);
	}
	/// <summary>
	/// The lexer's standard streams, set by InitLexerErrorStream, InitLexerInputStream and InitLexerOutputStream.
	/// </summary>
	internal static _iobuf* err, yyin, yyout;

	/// <summary>
	/// The equation text the lexer reads: eq_ptr walks it from org_eq_ptr.
	/// </summary>
	internal static sbyte* eq_ptr, org_eq_ptr;

	/// <summary>
	/// The push-back buffer that yyunput fills and input empties, last in first out; yysptr is
	/// its top.
	/// </summary>
	internal static sbyte* yysbuf = (sbyte*)malloc(200u);
	/// <summary>
	/// Static initialisers in one file run in textual order, so yysbuf is already allocated here;
	/// the stack has room for 200 characters.
	/// </summary>
	internal static sbyte* yysptr = yysbuf;

	/// <summary>
	/// The last character read or pushed back, and the line the lexer is on.
	/// </summary>
	internal static int yytchar, yylineno;

	/// <summary>
	/// The lexer's next character: the last one yyunput pushed back first, else the next one at
	/// eq_ptr, which stays on the terminator (0) at the end. A newline counts yylineno up.
	/// </summary>
	internal static int input()
	{
		if (yysptr > yysbuf)
		{
			yysptr--;
			// Reading through byte keeps characters above 127 in the range 128..255, so none of
			// them comes back negative.
			yytchar = (byte)*yysptr;
		}
		else
		{
			yytchar = (byte)*eq_ptr;
			if (yytchar != 0)
			{
				eq_ptr++;
			}
		}
		if (yytchar == 10)
		{
			yylineno++;
		}
		return yytchar;
	}
	/// <summary>
	/// Only the text pointers change; the push-back stack and yylineno keep their values.
	/// </summary>
	internal static void set_lexinput(sbyte* s)
	{
		eq_ptr = s;
		org_eq_ptr = s;
	}
	internal static int yywrap()
	{
		return 0;
	}
	/// <summary>
	/// Scans the 0-terminated list p for m and returns 1 if found; otherwise, or for a null list,
	/// it returns 0. m = 0 is never found, because 0 ends the scan.
	/// </summary>
	internal static int yyback(int* p, int m)
	{
		if (p == null)
		{
			return 0;
		}
		while (*p != 0)
		{
			int value = *p;
			p++;
			if (value == m)
			{
				return 1;
			}
		}
		return 0;
	}
	internal static int yyinput()
	{
		return input();
	}
	internal static void yyoutput(int c)
	{
		putc(c, yyout);
	}
	/// <summary>
	/// Undoing the newline count keeps yylineno right when the newline is read again: read it (1 →
	/// 2), push it back (→ 1), read again (→ 2).
	/// </summary>
	internal static void yyunput(int c)
	{
		yytchar = c;
		if (c == 10)
		{
			yylineno--;
		}
		*yysptr = unchecked((sbyte)c);
		yysptr++;
	}
	/// <summary>
	/// Compares exactly _Count bytes as unsigned values, like memcmp, without stopping at a 0 byte,
	/// and a count of 0 gives 0. Example: "ab" and "ac" with count 2 differ at index 1 and give −1.
	/// </summary>
	internal static int CompareChars(sbyte* _First1, sbyte* _First2, uint _Count)
	{
		if (_Count == 0u)
		{
			return 0;
		}
		byte* left = (byte*)_First1;
		byte* right = (byte*)_First2;
		for (uint k = 0u; ; k++)
		{
			byte leftByte = left[k];
			byte rightByte = right[k];
			if (leftByte < rightByte)
			{
				return -1;
			}
			if (leftByte > rightByte)
			{
				return 1;
			}
			if (k + 1u == _Count)
			{
				return 0;
			}
		}
	}
	internal static void AdoptContainerNoop(std._Iterator_base0* self, void* other)
	{
	}
	/// <summary>
	/// −1 for '-' (45), +1 for any other character, including '+' and digits.
	/// </summary>
	internal static int CHAR_SIGN(sbyte x)
	{
		int result = -1;
		if ((int)x != 45)
		{
			result = -result;
		}
		return result;
	}
	/// <summary>
	/// Zeroes the length at offset 16 and the capacity at offset 20, calls StringTidy without
	/// releasing, then copies all of source from offset 0, using uint.MaxValue as the count.
	/// </summary>
	[SpecialName]
	internal static int_precision* InitIntPrecisionCopy(int_precision* self, int_precision* source)
	{
		*(int*)((ulong)self + 16u) = 0;
		*(int*)((ulong)self + 20u) = 0;
		StringTidy((std.basic_string_char*)self, false, 0u);
		StringAssign((std.basic_string_char*)self, (std.basic_string_char*)source, 0u, uint.MaxValue);
		return self;
	}
	/// <summary>
	/// '0' is 48, so '7' (55) gives 7; non-digits wrap as bytes, with '-' (45) giving 253.
	/// </summary>
	internal static byte FDIGIT(sbyte x)
	{
		return unchecked((byte)((int)x - 48));
	}
	internal static byte FCHARACTER(sbyte x)
	{
		return unchecked((byte)((int)x + 48));
	}
	internal static round_mode FloatPrecisionCtrlMode(float_precision_ctrl* self)
	{
		return (round_mode)(*(int*)self);
	}
	/// <summary>
	/// A stored 0 gives the default 20; a negative stored value is read as unsigned and is returned
	/// as a large number.
	/// </summary>
	internal static uint FloatPrecisionCtrlPrecision(float_precision_ctrl* self)
	{
		uint precision = (uint)(*(int*)((ulong)self + 4u));
		int fn_val;
		if (precision <= 0u)
		{
			fn_val = 20;
		}
		else
		{
			fn_val = (int)precision;
		}
		return (uint)fn_val;
	}
	/// <summary>
	/// Layout used here: rounding mode at offset 0, precision at 4, exponent at 8 and the digit
	/// string at 12. The three ints are copied and the string is built as in InitIntPrecisionCopy.
	/// </summary>
	[SpecialName]
	internal static float_precision* InitFloatPrecisionCopy(float_precision* self, float_precision* source)
	{
		*(int*)self = *(int*)source;
		*(int*)((ulong)self + 4u) = *(int*)((ulong)source + 4u);
		*(int*)((ulong)self + 8u) = *(int*)((ulong)source + 8u);
		std.basic_string_char* number = (std.basic_string_char*)((ulong)self + 12u);
		*(int*)((ulong)number + 16u) = 0;
		*(int*)((ulong)number + 20u) = 0;
		StringTidy(number, false, 0u);
		StringAssign(number, (std.basic_string_char*)((ulong)source + 12u), 0u, uint.MaxValue);
		return self;
	}
	internal static std.basic_string_char* FloatPrecisionDigits(float_precision* self)
	{
		return (std.basic_string_char*)((ulong)self + 12u);
	}
	internal static round_mode FloatPrecisionMode(float_precision* self)
	{
		return (round_mode)(*(int*)self);
	}
	internal static round_mode FloatPrecisionMode(float_precision* self, round_mode mode)
	{
		*(int*)self = (int)mode;
		return mode;
	}
	internal static int FloatPrecisionExponent(float_precision* self)
	{
		return *(int*)((ulong)self + 8u);
	}
	/// <summary>
	/// Picks inline or heap storage by capacity and reads the character at index 0: '-' gives −1
	/// and anything else +1. The digits proper start at index 1.
	/// </summary>
	internal static int FloatPrecisionSign(float_precision* self)
	{
		std.basic_string_char* number = (std.basic_string_char*)((ulong)self + 12u);
		sbyte* data;
		if (16u <= (uint)(*(int*)((ulong)number + 20u)))
		{
			data = (sbyte*)(*(int*)number);
		}
		else
		{
			data = (sbyte*)number;
		}
		int sign = -1;
		if ((int)(*data) != 45)
		{
			sign = -sign;
		}
		return sign;
	}
	internal static uint FloatPrecisionPrecision(float_precision* self)
	{
		return (uint)(*(int*)((ulong)self + 4u));
	}
	internal static void DestroyFloatPrecision(float_precision* self)
	{
		StringTidy((std.basic_string_char*)((ulong)self + 12u), true, 0u);
	}
	/// <summary>
	/// Orders two float_precision values, sign · d.ddd · 10^exponent: -1, 0 or 1. A value whose
	/// digits are all 0 is zero, whatever its exponent or sign; trailing zeros do not count.
	/// </summary>
	internal static int FloatPrecisionCompare(float_precision* a, float_precision* b)
	{
		sbyte* left = StringData(FloatPrecisionDigits(a));
		sbyte* right = StringData(FloatPrecisionDigits(b));
		uint leftLength = StringLength(FloatPrecisionDigits(a));
		uint rightLength = StringLength(FloatPrecisionDigits(b));
		// A digit string with no digit but 0 is zero, and has sign 0.
		int leftSign = SignOfDigits(a, left, leftLength);
		int rightSign = SignOfDigits(b, right, rightLength);
		// Differing signs, or both values zero, are settled by sign alone; for example, zero
		// against a negative gives 0.CompareTo(−1) = 1.
		if (leftSign != rightSign || leftSign == 0)
		{
			return leftSign.CompareTo(rightSign);
		}
		// For the same nonzero sign, the exponent decides first, then the digits from index 1,
		// with a missing digit read as '0' (48), so "+12" and "+120" with equal exponents tie.
		int order = FloatPrecisionExponent(a).CompareTo(FloatPrecisionExponent(b));
		for (uint k = 1u; order == 0 && (k < leftLength || k < rightLength); k++)
		{
			int leftDigit = k < leftLength ? left[k] : 48;
			int rightDigit = k < rightLength ? right[k] : 48;
			order = leftDigit.CompareTo(rightDigit);
		}
		// Multiplying by the sign reverses the order for negatives: −2 against −1 with equal
		// exponents gives digit order 1, and so −1 overall.
		return leftSign * order;
	}

	/// <summary>
	/// Only indices from 1 on are checked, so a string holding just the sign, or nothing at all,
	/// also counts as zero.
	/// </summary>
	internal static int SignOfDigits(float_precision* value, sbyte* digits, uint length)
	{
		for (uint k = 1u; k < length; k++)
		{
			if (digits[k] != 48)
			{
				return FloatPrecisionSign(value);
			}
		}
		return 0;
	}

	[return: MarshalAs(UnmanagedType.U1)]
	internal static bool FloatPrecisionEquals(float_precision* a, float_precision* b)
	{
		return FloatPrecisionCompare(a, b) == 0;
	}

	[return: MarshalAs(UnmanagedType.U1)]
	internal static bool FloatPrecisionLess(float_precision* a, float_precision* b)
	{
		return FloatPrecisionCompare(a, b) < 0;
	}

	/// <summary>
	/// Equality is symmetric, so the swapped arguments give the same answer as
	/// FloatPrecisionEquals(a, b), negated.
	/// </summary>
	[return: MarshalAs(UnmanagedType.U1)]
	internal static bool FloatPrecisionNotEquals(float_precision* a, float_precision* b)
	{
		int flag;
		if (!FloatPrecisionEquals(b, a))
		{
			flag = 1;
		}
		else
		{
			flag = 0;
		}
		return flag != 0;
	}
	/// <summary>
	/// This method and the two after it use FloatPrecisionLess with swapped arguments or a negated
	/// result, so all six comparisons agree with FloatPrecisionCompare.
	/// </summary>
	[return: MarshalAs(UnmanagedType.U1)]
	internal static bool FloatPrecisionGreater(float_precision* a, float_precision* b)
	{
		int flag;
		if (!FloatPrecisionLess(b, a))
		{
			flag = 0;
		}
		else
		{
			flag = 1;
		}
		return flag != 0;
	}
	[return: MarshalAs(UnmanagedType.U1)]
	internal static bool FloatPrecisionLessOrEqual(float_precision* a, float_precision* b)
	{
		int flag;
		if (!FloatPrecisionLess(b, a))
		{
			flag = 1;
		}
		else
		{
			flag = 0;
		}
		return flag != 0;
	}
	[return: MarshalAs(UnmanagedType.U1)]
	internal static bool FloatPrecisionGreaterOrEqual(float_precision* a, float_precision* b)
	{
		int flag;
		if (!FloatPrecisionLess(a, b))
		{
			flag = 1;
		}
		else
		{
			flag = 0;
		}
		return flag != 0;
	}
	internal static std.basic_string_char* InitString(std.basic_string_char* self)
	{
		*(int*)((ulong)self + 16u) = 0;
		*(int*)((ulong)self + 20u) = 0;
		StringTidy(self, false, 0u);
		return self;
	}
	internal static std.basic_string_char* InitStringByMove(std.basic_string_char* self, std.basic_string_char* _Right)
	{
		*(int*)((ulong)self + 16u) = 0;
		*(int*)((ulong)self + 20u) = 0;
		StringTidy(self, false, 0u);
		StringMoveFrom(self, _Right);
		return self;
	}
	/// <summary>
	/// Self-assignment returns at once; otherwise StringTidy with true runs on self before
	/// StringMoveFrom takes _Right's contents.
	/// </summary>
	internal static std.basic_string_char* StringAssignOperator(std.basic_string_char* self, std.basic_string_char* _Right)
	{
		if (self != _Right)
		{
			StringTidy(self, true, 0u);
			StringMoveFrom(self, _Right);
		}
		return self;
	}
	/// <summary>
	/// Measures the 0-terminated _Ptr strlen-style: an empty string gives length 0 and "abc" gives
	/// 3.
	/// </summary>
	internal static std.basic_string_char* StringAssignOperator(std.basic_string_char* self, sbyte* _Ptr)
	{
		sbyte* end;
		uint length;
		if (*_Ptr == 0)
		{
			length = 0u;
		}
		else
		{
			end = _Ptr;
			do
			{
				end++;
			}
			while (*end != 0);
			length = (uint)(end - _Ptr);
		}
		return StringAssign(self, _Ptr, length);
	}
	/// <summary>
	/// Uses the same length scan as the assigning overload, then appends that many bytes.
	/// </summary>
	internal static std.basic_string_char* StringAppendOperator(std.basic_string_char* self, sbyte* _Ptr)
	{
		sbyte* end;
		uint length;
		if (*_Ptr == 0)
		{
			length = 0u;
		}
		else
		{
			end = _Ptr;
			do
			{
				end++;
			}
			while (*end != 0);
			length = (uint)(end - _Ptr);
		}
		return StringAppend(self, _Ptr, length);
	}
	internal static std.basic_string_char* StringAppend(std.basic_string_char* self, std.basic_string_char* _Right)
	{
		return StringAppend(self, _Right, 0u, uint.MaxValue);
	}
	internal static std.basic_string_char* StringAppend(std.basic_string_char* self, sbyte* _Ptr)
	{
		sbyte* end;
		uint length;
		if (*_Ptr == 0)
		{
			length = 0u;
		}
		else
		{
			end = _Ptr;
			do
			{
				end++;
			}
			while (*end != 0);
			length = (uint)(end - _Ptr);
		}
		return StringAppend(self, _Ptr, length);
	}
	internal static std.basic_string_char* StringInsert(std.basic_string_char* self, uint _Off, std.basic_string_char* _Right)
	{
		return StringInsert(self, _Off, _Right, 0u, uint.MaxValue);
	}
	/// <summary>
	/// Layout shared by these string helpers: bytes 0–15 hold the characters inline or, when the
	/// capacity at offset 20 is 16 or more, a pointer to them in the first 4 bytes; offset 16 holds
	/// the length.
	/// </summary>
	internal static uint StringLength(std.basic_string_char* self)
	{
		return (uint)(*(int*)((ulong)self + 16u));
	}
	/// <summary>
	/// Resolves _Right's character pointer from its capacity and compares all of self, from offset
	/// 0, with all of _Right.
	/// </summary>
	internal static int StringCompare(std.basic_string_char* self, std.basic_string_char* _Right)
	{
		sbyte* data;
		uint length = (uint)(*(int*)((ulong)_Right + 16u));
		if (16u <= (uint)(*(int*)((ulong)_Right + 20u)))
		{
			data = (sbyte*)(*(int*)_Right);
		}
		else
		{
			data = (sbyte*)_Right;
		}
		return StringCompare(self, 0u, (uint)(*(int*)((ulong)self + 16u)), data, length);
	}
	internal static std.basic_string_char* InitString(std.basic_string_char* self, std.basic_string_char* _Right, uint _Roff, uint _Count, std.allocator_char* _Al)
	{
		*(int*)((ulong)self + 16u) = 0;
		*(int*)((ulong)self + 20u) = 0;
		StringTidy(self, false, 0u);
		StringAssign(self, _Right, _Roff, _Count);
		return self;
	}
	/// <summary>
	/// An inline _Right (capacity below 16) is copied length + 1 bytes, so its terminating 0 comes
	/// along. A heap _Right hands over its pointer and then has it cleared. In both cases length
	/// and capacity follow, and StringTidy then resets _Right.
	/// </summary>
	internal static void StringMoveFrom(std.basic_string_char* self, std.basic_string_char* _Right)
	{
		if ((uint)(*(int*)((ulong)_Right + 20u)) < 16u)
		{
			uint length = (uint)(*(int*)((ulong)_Right + 16u) + 1);
			if (length != 0u)
			{
				memmove((void*)self, (void*)_Right, length);
			}
		}
		else
		{
			// moved becomes true once the pointer is copied, so the finally block deletes self
			// only if that copy threw.
			bool moved = false;
			try
			{
				if (self != null)
				{
					*(int*)self = *(int*)_Right;
				}
				moved = true;
			}
			finally
			{
				if (!moved)
				{
					delete((void*)self, (void*)self);
				}
			}
			*(int*)_Right = 0;
		}
		*(int*)((ulong)self + 16u) = *(int*)((ulong)_Right + 16u);
		*(int*)((ulong)self + 20u) = *(int*)((ulong)_Right + 20u);
		StringTidy(_Right, false, 0u);
	}
	/// <summary>
	/// An iterator holds the raw character pointer in its first 4 bytes.
	/// </summary>
	internal static std.basic_string_char_iterator* StringBegin(std.basic_string_char* self, std.basic_string_char_iterator* result)
	{
		sbyte* data;
		if (16u <= (uint)(*(int*)((ulong)self + 20u)))
		{
			data = (sbyte*)(*(int*)self);
		}
		else
		{
			data = (sbyte*)self;
		}
		*(int*)result = (int)data;
		return result;
	}
	/// <summary>
	/// The end iterator is data + length, one past the last character.
	/// </summary>
	internal static std.basic_string_char_iterator* StringEnd(std.basic_string_char* self, std.basic_string_char_iterator* result)
	{
		sbyte* data;
		if (16u <= (uint)(*(int*)((ulong)self + 20u)))
		{
			data = (sbyte*)(*(int*)self);
		}
		else
		{
			data = (sbyte*)self;
		}
		*(int*)result = (int)(data + *(int*)((ulong)self + 16u));
		return result;
	}
	internal static std.allocator_char* StringAllocator(std.basic_string_char* self, std.allocator_char* result)
	{
		return result;
	}
	internal static void StringChangeAllocator(std._String_val_char* self, std.allocator_char_of_string* other)
	{
	}
	internal static std.basic_string_char_iterator* InitStringIterator(std.basic_string_char_iterator* self, sbyte* _Parg, std._Container_base0* _Pstring)
	{
		*(int*)self = (int)_Parg;
		return self;
	}
	internal static std.basic_string_char_const_iterator* InitStringConstIterator(std.basic_string_char_const_iterator* self, sbyte* _Parg, std._Container_base0* _Pstring)
	{
		*(int*)self = (int)_Parg;
		return self;
	}
	internal static int StringConstIteratorDifference(std.basic_string_char_const_iterator* self, std.basic_string_char_const_iterator* _Right)
	{
		return *(int*)self - *(int*)_Right;
	}
	internal static void StringConstIteratorCompat(std.basic_string_char_const_iterator* self, std.basic_string_char_const_iterator* other)
	{
	}
	/// <summary>
	/// Ties return _Left.
	/// </summary>
	internal static int* MaxInt(int* _Left, int* _Right)
	{
		int* larger;
		if (*_Left >= *_Right)
		{
			larger = _Left;
		}
		else
		{
			larger = _Right;
		}
		return larger;
	}
	internal static uint* MaxUInt(uint* _Left, uint* _Right)
	{
		uint* larger;
		if (*_Left >= *_Right)
		{
			larger = _Left;
		}
		else
		{
			larger = _Right;
		}
		return larger;
	}
	internal static std.basic_string_char* bad(std.basic_string_char* _Arg)
	{
		return _Arg;
	}
	/// <summary>
	/// The allocator comparisons ignore their arguments: NotEquals always gives false and both
	/// Equals forms always give true.
	/// </summary>
	[return: MarshalAs(UnmanagedType.U1)]
	internal static bool CharAllocatorNotEquals(std.allocator_char_of_string* _Left, std.allocator_char_of_string* _Right)
	{
		return false;
	}
	[return: MarshalAs(UnmanagedType.U1)]
	internal static bool StringConstIteratorEquals(std.basic_string_char_const_iterator* self, std.basic_string_char_const_iterator* _Right)
	{
		return *(int*)self == *(int*)_Right;
	}
	internal static sbyte* StringIteratorDereference(std.basic_string_char_iterator* self)
	{
		return (sbyte*)(*(int*)self);
	}
	internal static sbyte* StringConstIteratorDereference(std.basic_string_char_const_iterator* self)
	{
		return (sbyte*)(*(int*)self);
	}
	internal static std.basic_string_char* bas(std.basic_string_char* _Arg)
	{
		return _Arg;
	}
	[return: MarshalAs(UnmanagedType.U1)]
	internal static bool CharAllocatorEquals(std.allocator_char_of_string* _Left, std.allocator_char_of_string* _Right)
	{
		return true;
	}
	[return: MarshalAs(UnmanagedType.U1)]
	internal static bool AllocatorEquals(std.allocator_char* left, std.allocator_char* right)
	{
		return true;
	}
	/// <summary>
	/// The real part sits at offset 0 and the imaginary part at 8; the accessors and copy below use
	/// the same offsets.
	/// </summary>
	internal static complex_precision_double* InitComplexDouble(complex_precision_double* self, double* r, double* i)
	{
		*(double*)self = *r;
		*(double*)((ulong)self + 8u) = *i;
		return self;
	}
	internal static double ComplexDoubleReal(complex_precision_double* self)
	{
		return *(double*)self;
	}
	internal static double ComplexDoubleImag(complex_precision_double* self)
	{
		return *(double*)((ulong)self + 8u);
	}
	internal static void ClearComplexDouble(complex_precision_double* self)
	{
		*(double*)self = 0d;
		*(double*)((ulong)self + 8u) = 0d;
	}
	/// <summary>
	/// Treats self as two float_precision values, the real part at offset 0 and the imaginary part
	/// at 36; 36 is a 12-byte header plus a 24-byte string (16 bytes of storage, then length and
	/// capacity).
	/// </summary>
	internal static float_precision* ComplexPrecisionReal(iy* self)
	{
		return (float_precision*)self;
	}
	internal static float_precision* ComplexPrecisionImag(iy* self)
	{
		return (float_precision*)((ulong)self + 36u);
	}
	internal static double ComplexDoubleReal(complex_precision_double* self, double* r)
	{
		double value = *r;
		*(double*)self = value;
		return value;
	}
	internal static double ComplexDoubleImag(complex_precision_double* self, double* i)
	{
		double value = *i;
		*(double*)((ulong)self + 8u) = value;
		return value;
	}
	internal static complex_precision_double* CopyComplexDouble(complex_precision_double* self, complex_precision_double* x)
	{
		*(double*)self = *(double*)x;
		*(double*)((ulong)self + 8u) = *(double*)((ulong)x + 8u);
		return self;
	}
	internal static float_precision* ComplexPrecisionReal(complex_precision_float_precision* self)
	{
		return (float_precision*)self;
	}
	internal static float_precision* ComplexPrecisionImag(complex_precision_float_precision* self)
	{
		return (float_precision*)((ulong)self + 36u);
	}
	/// <summary>
	/// Compares both parts exactly: a NaN part never matches, and 0 equals −0.
	/// </summary>
	[return: MarshalAs(UnmanagedType.U1)]
	internal static bool ComplexDoubleEquals(complex_precision_double* a, complex_precision_double* b)
	{
		int equal;
		if (*(double*)a == *(double*)b && *(double*)((ulong)a + 8u) == *(double*)((ulong)b + 8u))
		{
			equal = 1;
		}
		else
		{
			equal = 0;
		}
		return equal != 0;
	}
	/// <summary>
	/// _N counts 2-byte characters, so _N &lt;&lt; 1 bytes are moved.
	/// </summary>
	internal static char* wmemmove(char* _S1, char* _S2, uint _N)
	{
		return (char*)memmove((void*)_S1, (void*)_S2, _N << 1);
	}
	/// <summary>
	/// A count of 0 returns _First1 without calling memmove.
	/// </summary>
	internal static char* CopyWideChars(char* _First1, char* _First2, uint _Count)
	{
		char* result;
		if (_Count == 0u)
		{
			result = _First1;
		}
		else
		{
			result = (char*)memmove((void*)_First1, (void*)_First2, _Count << 1);
		}
		return result;
	}
	internal static void AssignWideChar(char* _Left, char* _Right)
	{
		*(short*)_Left = *(short*)_Right;
	}
	[return: MarshalAs(UnmanagedType.U1)]
	internal static bool CharTraitsEquals(sbyte* _Left, sbyte* _Right)
	{
		return *_Left == *_Right;
	}
	internal static sbyte CharTraitsToChar(int* _Meta)
	{
		return unchecked((sbyte)(*_Meta));
	}
	/// <summary>
	/// Going through byte maps every character into 0..255, so none can equal −1.
	/// </summary>
	internal static int CharTraitsToInt(sbyte* _Ch)
	{
		return unchecked((byte)(*_Ch));
	}
	[return: MarshalAs(UnmanagedType.U1)]
	internal static bool CharTraitsIntEquals(int* _Left, int* _Right)
	{
		return *_Left == *_Right;
	}
	/// <summary>
	/// Maps −1 to 0 and passes any other value through: −1 gives 0 and 65 gives 65.
	/// </summary>
	internal static int CharTraitsNotEof(int* _Meta)
	{
		int value = *_Meta;
		int result;
		if (value == -1)
		{
			result = 0;
		}
		else
		{
			result = value;
		}
		return result;
	}
}
