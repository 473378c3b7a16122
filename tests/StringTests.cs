/*
 * Tests check Module1's std::string helpers on 24-byte strings. Up to 15 characters are kept
 * inline; longer text lives in a heap block whose pointer takes the first word. The tests cover
 * assign, append, insert, compare and find, edits whose source lies inside the string being
 * changed, moves that hand over the heap block, and iterators. A wchar_t string, which keeps up to
 * 7 characters inline, is also tested.
 */
using Xunit;

public unsafe class StringTests
{
    const string Long = "a string of more than sixteen";

    [Fact]
    public void AssignAppendInsertCompareFind()
    {
        std.basic_string_char* s = Native.String("abc");
        // A new short string reports capacity 15, the inline room.
        Assert.Equal(15u, Module1.StringCapacity(s));
        Module1.AssignString(s, Native.Text(Long));
        // Long has 29 characters, so assigning it moves the text into a heap block at least that
        // large.
        Assert.True(Module1.StringCapacity(s) >= 29u);
        Assert.Equal(Long, Native.Read(s));
        Module1.StringAssignOperator(s, Native.Text("hello"));
        Module1.StringAppendOperator(s, Native.Text(" world"));
        Module1.StringAppend(s, Native.String("!"));
        Module1.StringAppend(s, Native.Text("?"));
        // Inserting at 5 puts "," right after "hello". Inserting at 0 then shifts everything one
        // place.
        Module1.StringInsert(s, 5u, Native.Text(","));
        Module1.StringInsert(s, 0u, Native.String(">"));
        Assert.Equal(">hello, world!?", Native.Read(s));
        Assert.Equal(0, Module1.StringCompare(s, Native.String(">hello, world!?")));
        Assert.Equal(-1, Module1.StringCompare(Native.String("abc"), Native.String("abd")));
        // Characters decide before length: at index 1, 'b' is above Long's space, so the shorter
        // "abd" is greater.
        Assert.Equal(1, Module1.StringCompare(Native.String("abd"), Native.String(Long)));
        Assert.Equal(-1, Module1.StringCompare(Native.String("a"), Native.String(Long))); // shorter prefix
        Assert.Equal(1, Module1.StringCompare(Native.String(Long + "!"), Native.String(Long)));
        // s is ">hello, world!?". "lo" starts at 4, the next "o" at or after 6 is at 9 in "world",
        // and no "lo" begins at or after 5.
        Assert.Equal(4u, Module1.StringFind(s, Native.Text("lo"), 0u));
        Assert.Equal(9u, Module1.StringFind(s, Native.Text("o"), 6u));
        Assert.Equal(uint.MaxValue, Module1.StringFind(s, Native.Text("lo"), 5u));
        Assert.Equal(uint.MaxValue, Module1.StringFind(s, Native.Text("?!"), 0u));
    }

    [Fact]
    public void TextTakenFromTheStringItself()
    {
        std.basic_string_char* s = Native.String("abcdef");
        Module1.StringInsert(s, 1u, Module1.StringData(s) + 3); // the source moves with the gap
        Assert.Equal("adefbcdef", Native.Read(s));
        Module1.StringInsert(s, 5u, Module1.StringData(s) + 2); // the source straddles the gap; grows
        // The source from offset 2 is "efbcdef", 7 characters. Inserted after "adefb", it makes 16
        // characters, one more than the inline 15.
        Assert.Equal("adefbefbcdefcdef", Native.Read(s));
        // Assigning from offset 4 keeps "befbcdefcdef", and offset 8 of that is "cdef", which the
        // append adds.
        Module1.AssignString(s, Module1.StringData(s) + 4);
        Module1.StringAppend(s, Module1.StringData(s) + 8);
        Assert.Equal("befbcdefcdefcdef", Native.Read(s));
        // Inserting and then appending the whole string to itself doubles it twice: from 16 to 32
        // to 64 characters.
        Module1.StringInsert(s, 0u, s);
        Module1.StringAppend(s, s); // each grows, freeing the old block
        Assert.Equal(string.Concat(System.Linq.Enumerable.Repeat("befbcdefcdefcdef", 4)), Native.Read(s));
        Assert.True(Module1.StringCapacity(s) >= 64u);
    }

    [Fact]
    public void MoveHandsOverTheHeapBlockAndIteratorsWalkIt()
    {
        std.basic_string_char* source = Native.String(Long);
        sbyte* block = Module1.StringData(source);
        // The move takes the source's heap pointer unchanged and leaves the source empty, with the
        // inline capacity of 15.
        std.basic_string_char* s = Module1.InitStringByMove((std.basic_string_char*)Module1.@new(24u), source);
        Assert.True(Module1.StringData(s) == block);
        Assert.Equal(Long, Native.Read(s));
        Assert.Equal(0u, Module1.StringSize(source));
        Assert.Equal(15u, Module1.StringCapacity(source));
        // Self-assignment must leave the text unchanged.
        Module1.StringAssignOperator(s, s);
        Assert.Equal(Long, Native.Read(s));
        Module1.StringAssignOperator(s, Native.String("short")); // frees the long block, copies inline
        Assert.Equal("short", Native.Read(s));
        Assert.Equal(15u, Module1.StringCapacity(s));
        // Each iterator is one word, so an int local holds it.
        int first, last;
        Module1.StringBegin(s, (std.basic_string_char_iterator*)&first);
        Module1.StringEnd(s, (std.basic_string_char_iterator*)&last);
        // end minus begin is the size, 5. After stepping 1 and then 3 more, the iterator is at
        // 't', one before end.
        Assert.Equal(5, Module1.StringConstIteratorDifference((std.basic_string_char_const_iterator*)&last, (std.basic_string_char_const_iterator*)&first));
        Module1.StringIteratorIncrement((std.basic_string_char_iterator*)&first);
        Assert.Equal((sbyte)'h', *Module1.StringIteratorDereference((std.basic_string_char_iterator*)&first));
        Module1.StringIteratorAddAssign((std.basic_string_char_iterator*)&first, 3);
        Assert.Equal((sbyte)'t', *Module1.StringIteratorDereference((std.basic_string_char_iterator*)&first));
        Assert.Equal(1, Module1.StringConstIteratorDifference((std.basic_string_char_const_iterator*)&last, (std.basic_string_char_const_iterator*)&first));
    }

    static std.basic_string_wchar_t* Wide(string text)
    {
        // The wide string is 24 bytes. The long write zeroes the ints at offsets 16 and 20 before
        // WideStringTidy; offset 20 is the capacity that Read checks.
        std.basic_string_wchar_t* w = (std.basic_string_wchar_t*)Module1.@new(24u);
        *(long*)((byte*)w + 16) = 0;
        Module1.WideStringTidy(w, false, 0u);
        char* data = (char*)w;
        // More than 7 characters do not fit inline, so a block of length + 1 is allocated, and its
        // pointer and capacity are stored by hand.
        if (text.Length > 7)
        {
            data = Module1.AllocateWideChars(null, (uint)text.Length + 1u);
            *(int*)w = (int)data;
            *(int*)((byte*)w + 20) = text.Length;
        }
        for (int k = 0; k < text.Length; k++)
        {
            data[k] = text[k];
        }
        Module1.SetWideStringSize(w, (uint)text.Length);
        return w;
    }

    static string Read(std.basic_string_wchar_t* w) =>
        new string(*(int*)((byte*)w + 20) >= 8 ? (char*)*(int*)w : (char*)w, 0, (int)Module1.WideStringSize(w));

    [Fact]
    public void WideCopyInlineUpToSevenCharsElseOwnBlock()
    {
        std.basic_string_wchar_t* copy = Module1.InitWideString((std.basic_string_wchar_t*)Module1.@new(24u), Wide("seven\u00e9!"));
        Assert.Equal("seven\u00e9!", Read(copy));
        Assert.Equal(7, *(int*)((byte*)copy + 20));
        std.basic_string_wchar_t* source = Wide("eight ch");
        copy = Module1.InitWideString((std.basic_string_wchar_t*)Module1.@new(24u), source);
        Assert.Equal("eight ch", Read(copy));
        // With 8 characters, the copy gets its own block instead of the source's pointer.
        Assert.NotEqual(*(int*)source, *(int*)copy);
        // Destroying the copy empties it and leaves the source readable.
        Module1.DestroyWideString(copy);
        Assert.Equal(0u, Module1.WideStringSize(copy));
        Assert.Equal("eight ch", Read(source));
    }
}
