using Xunit;

public unsafe class SmokeTests
{
    [Fact]
    public void Quad()
    {
        double sr, si, lr, li;
        Module1.bju(1, -3, 2, &sr, &si, &lr, &li);
        Assert.Equal(1, sr, 12);
        Assert.Equal(2, lr, 12);
    }

    [Fact]
    public void Strings()
    {
        std.ch* s = (std.ch*)Module1.@new(24);
        sbyte* text = (sbyte*)Module1.malloc(64);
        var src = System.Text.Encoding.ASCII.GetBytes("hello world, a long string\0");
        for (int k = 0; k < src.Length; k++) text[k] = (sbyte)src[k];
        Module1.InitString(s, text);
        Assert.Equal(26u, Module1.StringSize(s));
        Module1.ays(s, text);
        Assert.Equal(52u, Module1.StringSize(s));
        Module1.DestroyString(s);
    }
}
