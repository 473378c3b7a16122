/*
 * Tests check the string stream buffer helpers on a 64-byte basic_stringbuf_char built by hand.
 * Buffer zeroes the object and puts a state word at offset 60; the int at offset 56 holds the
 * high-water mark of written data. The streambuf pointers are set through the base-class calls.
 * Underflow, put-back, tidy, open-mode translation, stream positions and the stringstream
 * destructor are each checked against these raw fields.
 */
using Xunit;

public unsafe class StreamTests
{
    static std.basic_stringbuf_char* Buffer(int state)
    {
        byte* b = (byte*)Module1.@new(64u);
        // Zeroing leaves every pointer null, so the first underflow finds nothing to read and
        // returns -1.
        for (int k = 0; k < 64; k++) b[k] = 0;
        *(int*)(b + 60) = state;
        return (std.basic_stringbuf_char*)b;
    }

    [Fact]
    public void UnderflowReadsAndExtendsToWrittenData()
    {
        std.basic_stringbuf_char* i = Buffer(0);
        std.basic_streambuf_char* b = (std.basic_streambuf_char*)i;
        Assert.Equal(-1, Module1.StreamBufferUnderflow(i));
        sbyte* t = Native.Text("abcd");
        // 0xC8 is negative as a signed char. Underflow must return it as 200, not -56, or it would
        // look like EOF.
        t[0] = unchecked((sbyte)0xC8);
        Module1.bve(b, t, t, t + 1);
        Module1.bvh(b, t + 3, t + 4);
        Assert.Equal(0xC8, Module1.StreamBufferUnderflow(i));
        Module1.bvd(b, 1);
        // at the end of the get area: extended up to the put pointer, which becomes the high-water mark
        Assert.Equal('b', Module1.StreamBufferUnderflow(i));
        Assert.True(Module1.bvc(b) == t + 3);
        Assert.Equal((int)(t + 3), *(int*)((byte*)i + 56));
        // The next position is now t + 3, the high-water mark, so nothing is left to read.
        Module1.bvd(b, 2);
        Assert.Equal(-1, Module1.StreamBufferUnderflow(i));
        *(int*)((byte*)i + 56) = (int)(t + 4);
        *(int*)((byte*)i + 60) = 4;
        // With state 4 set, underflow returns -1 even though data now reaches t + 4. Clearing the
        // state lets it read 'd'.
        Assert.Equal(-1, Module1.StreamBufferUnderflow(i));
        *(int*)((byte*)i + 60) = 0;
        Assert.Equal('d', Module1.StreamBufferUnderflow(i));
        Assert.True(Module1.bvc(b) == t + 4);
    }

    [Fact]
    public void PutBackRewritesOnlyWhenWritable()
    {
        std.basic_stringbuf_char* i = Buffer(2);
        std.basic_streambuf_char* b = (std.basic_streambuf_char*)i;
        sbyte* t = Native.Text("ab");
        Module1.bve(b, t, t + 2, t + 2);
        // Putting back the character already in place succeeds with state 2 set, but a different
        // character fails, and the position stays at t + 1.
        Assert.Equal('b', Module1.StreamBufferPutBackFail(i, 'b'));
        Assert.Equal(-1, Module1.StreamBufferPutBackFail(i, 'x'));
        Assert.True(Module1.buz(b) == t + 1);
        *(int*)((byte*)i + 60) = 0;
        // With the state cleared, the new character is written into the buffer, turning "ab" into
        // "xb".
        Assert.Equal('x', Module1.StreamBufferPutBackFail(i, 'x'));
        Assert.Equal("xb", new string(t));
        // The position is at the start of the buffer, so there is no room to put back 'y'.
        Assert.Equal(-1, Module1.StreamBufferPutBackFail(i, 'y'));
        Module1.bve(b, t, t + 1, t + 2);
        // Putting back EOF only steps back one place and returns 0. The 'x' stays in the buffer.
        Assert.Equal(0, Module1.StreamBufferPutBackFail(i, -1));
        Assert.True(Module1.buz(b) == t);
        Assert.Equal((sbyte)'x', *t);
    }

    [Fact]
    public void TidyFreesOnlyAnOwnedBuffer()
    {
        sbyte* t = (sbyte*)Module1.@new(8u);
        // With flag 1 set, tidy frees the block, clears offsets 8 to 59 and leaves only flag 4 in
        // the state. With state 2, the block is not freed.
        std.basic_stringbuf_char* i = Buffer(1 | 4);
        Module1.bve((std.basic_streambuf_char*)i, t, t, t + 8);
        Module1.bvh((std.basic_streambuf_char*)i, t, t + 8);
        *(int*)((byte*)i + 56) = (int)(t + 8);
        Module1.StreamBufferTidy(i);
        for (int k = 8; k < 60; k += 4) Assert.Equal(0, *(int*)((byte*)i + k));
        Assert.Equal(4, *(int*)((byte*)i + 60));
        // the freed block is the next one handed out
        Assert.True(Module1.@new(8u) == t);
        *(int*)((byte*)i + 60) = 2;
        Module1.bve((std.basic_streambuf_char*)i, t, t, t + 8);
        Module1.StreamBufferTidy(i);
        Assert.False(Module1.@new(8u) == t);
    }

    [Fact]
    public void OpenModeAndPositions()
    {
        Assert.Equal(6, Module1.StreamBufferStateFromMode(null, 0));
        Assert.Equal(0, Module1.StreamBufferStateFromMode(null, 1 | 2));
        Assert.Equal(4 | 8 | 16, Module1.StreamBufferStateFromMode(null, 2 | 4 | 8));
        std.fpos_mbstate_t* p = (std.fpos_mbstate_t*)Module1.@new(24u);
        *(long*)((byte*)p + 8) = 9;
        // The 9 written at offset 8 beforehand is cleared, because the offset then reads back as
        // exactly 5<<33, a value beyond 32 bits.
        Assert.True(Module1.InitStreamPosition(p, 5L << 33) == p);
        Assert.Equal(5L << 33, Module1.StreamPositionToOffset(p));
        *(long*)((byte*)p + 8) = 7;
        // The offset adds the 64-bit value at offset 8 to the stored position.
        Assert.Equal((5L << 33) + 7, Module1.StreamPositionToOffset(p));
    }

    [Fact]
    public void StreamDestructorReleasesItsIosPart()
    {
        // In this 100-byte stream, offset 88 holds a malloc'd word block and offset 92 a 64-byte
        // block from new.
        byte* s = (byte*)Module1.@new(100u);
        void* words = Module1.malloc(8u);
        *(int*)(s + 88) = (int)words;
        *(int*)(s + 92) = (int)Module1.@new(64u);
        Module1.DestroyStringStream((std.basic_stringstream_char*)s);
        Assert.Equal(0, *(int*)(s + 92));
        Assert.Equal(0, *(int*)(s + 88));
        // The word block went back to malloc, so it is handed out again.
        Assert.True(Module1.malloc(8u) == words);
    }
}
