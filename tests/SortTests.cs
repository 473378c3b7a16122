/*
 * Tests check the root-sort buffers, which are Module1 globals. AllocateRootSortBuffers sets up
 * the index array, the spare index array and the complex value array. The two sorts reorder the
 * 1-based index array by each root's real part or modulus, and FreeRootSortBuffers releases the
 * buffers. Order reads indices 1 to n.
 */
using Xunit;

public unsafe class SortTests
{
    static int[] Order(int n)
    {
        var order = new int[n];
        for (int j = 1; j <= n; j++)
        {
            // The index arrays are 1-based, so entry 0 is skipped.
            order[j - 1] = Module1.RootSortIndices[j];
        }
        return order;
    }

    [Fact]
    public void SortBuffersSortRootsAndAreReleased()
    {
        Module1.FreeRootSortBuffers();
        Module1.AllocateRootSortBuffers(4);
        Assert.Equal(4, Module1.max_allocated);
        Assert.True(Module1.RootSortIndices != null && Module1.RootSortSpareIndices != null);
        double[] roots = { 2, 0, 1, 5, 1, -5, -0.5, 0 };
        // The values are read as doubles in real/imaginary pairs, with slot 0 unused, so root j is
        // h[2j] and h[2j+1]. The roots here are 2, 1+5i, 1-5i and -0.5.
        double* h = (double*)Module1.RootSortValues;
        for (int k = 0; k < 8; k++)
        {
            // Freshly allocated value slots start at zero.
            Assert.Equal(0, h[k + 2]);
            h[k + 2] = roots[k];
        }

        Module1.SortRootsByRealPart(4, Module1.RootSortValues, Module1.RootSortIndices);
        // The real parts are 2, 1, 1 and -0.5, so root 4 comes first and root 1 last.
        Assert.Equal(new[] { 4, 3, 2, 1 }, Order(4));
        // Moduli 2, √26, √26, 0.5; the equal pair is never swapped.
        Module1.SortRootsByModulus(4, Module1.RootSortValues, Module1.RootSortIndices);
        Assert.Equal(new[] { 4, 1, 3, 2 }, Order(4));

        int* indices = Module1.RootSortIndices, spare = Module1.RootSortSpareIndices;
        std.complex_double* values = Module1.RootSortValues;
        // A request no larger than max_allocated keeps all three buffers and their contents, so
        // -0.5 is still in place.
        Module1.AllocateRootSortBuffers(2);
        Assert.True(Module1.RootSortIndices == indices && Module1.RootSortValues == values && Module1.RootSortSpareIndices == spare);
        Assert.Equal(4, Module1.max_allocated);
        Assert.Equal(-0.5, h[8]);

        Module1.FreeRootSortBuffers();
        Assert.True(Module1.RootSortIndices == null && Module1.RootSortValues == null && Module1.RootSortSpareIndices == spare);
        // Freeing also resets max_allocated, so the next allocation starts afresh.
        Assert.Equal(0, Module1.max_allocated);
    }
}
