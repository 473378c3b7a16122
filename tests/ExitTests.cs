/*
 * Checks that the exit callback frees the three root-sort buffers and resets max_allocated to 0. A
 * later AllocateRootSortBuffers then allocates them again and records the new size.
 */
using Xunit;

public unsafe class ExitTests
{
    [Fact]
    public void ExitHandlersReleaseTheSortBuffers()
    {
        Module1.AllocateRootSortBuffers(3);
        // The callback leaves all three pointers null, so allocating again does not reuse freed
        // memory.
        Module1._app_exit_callback();
        Assert.Equal(0, Module1.max_allocated);
        Assert.True(Module1.RootSortIndices == null && Module1.RootSortValues == null && Module1.RootSortSpareIndices == null);
        Module1.AllocateRootSortBuffers(1);
        Assert.Equal(1, Module1.max_allocated);
        Assert.True(Module1.RootSortIndices != null && Module1.RootSortValues != null && Module1.RootSortSpareIndices != null);
        // registers them again for the process exit
        Module1.RegisterRootSortBuffersRelease();
        Module1.RegisterRootSortSpareRelease();
    }
}
