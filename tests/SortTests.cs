using Xunit;

public unsafe class SortTests
{
    static int[] Order(int n)
    {
        var order = new int[n];
        for (int j = 1; j <= n; j++)
        {
            order[j - 1] = Module1.ahd[j];
        }
        return order;
    }

    [Fact]
    public void BkaBuffersSortRootsAndBjzReleasesThem()
    {
        Module1.bjz();
        Module1.bka(4);
        Assert.Equal(4, Module1.max_allocated);
        Assert.True(Module1.ahd != null && Module1.ahc != null);
        double[] roots = { 2, 0, 1, 5, 1, -5, -0.5, 0 };
        double* h = (double*)Module1.ahh;
        for (int k = 0; k < 8; k++)
        {
            Assert.Equal(0, h[k + 2]);
            h[k + 2] = roots[k];
        }

        Module1.bke(4, Module1.ahh, Module1.ahd);
        Assert.Equal(new[] { 4, 3, 2, 1 }, Order(4));
        // Moduli 2, √26, √26, 0.5; the equal pair is never swapped.
        Module1.bkf(4, Module1.ahh, Module1.ahd);
        Assert.Equal(new[] { 4, 1, 3, 2 }, Order(4));

        int* ahd = Module1.ahd, ahc = Module1.ahc;
        std.be* ahh = Module1.ahh;
        Module1.bka(2);
        Assert.True(Module1.ahd == ahd && Module1.ahh == ahh && Module1.ahc == ahc);
        Assert.Equal(4, Module1.max_allocated);
        Assert.Equal(-0.5, h[8]);

        Module1.bjz();
        Assert.True(Module1.ahd == null && Module1.ahh == null && Module1.ahc == ahc);
        Assert.Equal(0, Module1.max_allocated);
    }
}
