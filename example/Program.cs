/*
 * Builds the cubic's coefficients in unmanaged arrays, solves it with REALFLAG set, copies the
 * roots it finds into the sort buffers from slot 1, sorts them by real part and prints them.
 */
using System;

/// <summary>
/// Finds the roots of x³ − 2x² − 5x + 6 with the tangent Graeffe solver, sorts them by real part
/// and prints them.
/// </summary>
internal static unsafe class Program
{
    private static void Main()
    {
        const int degree = 3;
        // The coefficient of x^k sits at index k, so this is 6 - 5x - 2x² + x³.
        double[] coefficients = { 6, -5, -2, 1 };
        double* re = (double*)Module1.malloc(8 * (degree + 1));
        double* im = (double*)Module1.malloc(8 * (degree + 1));
        double* z_re = (double*)Module1.malloc(8 * degree);
        double* z_im = (double*)Module1.malloc(8 * degree);
        for (int k = 0; k <= degree; k++)
        {
            re[k] = coefficients[k];
            im[k] = 0;
        }

        // f, f_dot, g and g_dot, zeroed.
        poly* polys = (poly*)Module1.calloc(4, 16);
        int subdegree, info;
        // Set before the solve, so the Graeffe helpers store signs in place of arguments.
        Module1.REALFLAG = 1;
        Module1.solvemagic(degree, re, im, z_re, z_im, polys, polys + 1, polys + 2, polys + 3, &subdegree, &info);

        Module1.AllocateRootSortBuffers(subdegree);
        for (int k = 0; k < subdegree; k++)
        {
            // Slots start at 1 because the print loop reads sorted indices 1 to subdegree.
            double* root = (double*)(Module1.RootSortValues + k + 1);
            root[0] = z_re[k];
            root[1] = z_im[k];
        }

        Module1.SortRootsByRealPart(subdegree, Module1.RootSortValues, Module1.RootSortIndices);
        // Only subdegree roots are filled, which can be fewer than degree.
        Console.WriteLine("Roots of x^3 - 2x^2 - 5x + 6 ({0} of {1} found):", subdegree, degree);
        for (int j = 1; j <= subdegree; j++)
        {
            double* root = (double*)(Module1.RootSortValues + Module1.RootSortIndices[j]);
            Console.WriteLine("  {0:F12} {1:+0.000000000000;-0.000000000000}i", root[0], root[1]);
        }
    }
}
