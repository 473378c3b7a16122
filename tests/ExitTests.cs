using Xunit;

public unsafe class ExitTests
{
    [Fact]
    public void ExitHandlersReleaseTheSortBuffers()
    {
        Module1.bka(3);
        Module1._app_exit_callback();
        Assert.Equal(0, Module1.max_allocated);
        Assert.True(Module1.ahd == null && Module1.ahh == null && Module1.ahc == null);
        Module1.bka(1);
        Assert.Equal(1, Module1.max_allocated);
        Assert.True(Module1.ahd != null && Module1.ahh != null && Module1.ahc != null);
        // registers them again for the process exit
        Module1.bjv();
        Module1.bjx();
    }
}
