/*
 * Tests check Module1's vector of complex precision values and the vector of such vectors. Each
 * vector is 12 bytes, and its first word points at the elements. Each complex element holds two
 * float_precision values, whose digit strings sit at byte offsets 12 and 48. Inner fills a vector
 * with signed digit strings that are distinct per index, Set rewrites one element and Check reads
 * it back. Together they tell deep copies and appends of a vector's own elements apart from shared
 * strings.
 */
using std;
using Xunit;

public unsafe class VectorTests
{
    // Over 15 characters, so every digit string lives on the heap and a shallow copy would share it.
    const string D = "1234567890123456789";

    static vector_complex_precision* Inner(string d, uint n)
    {
        vector_complex_precision* v = (vector_complex_precision*)Module1.@new(12u);
        // Sizes the vector to n elements before they are filled.
        Module1.InitComplexVectorBase((lx*)v, n);
        for (uint k = 0; k < n; k++)
        {
            Set(v, k, d);
        }
        return v;
    }

    static void Set(vector_complex_precision* v, uint k, string d)
    {
        complex_precision_float_precision* x = Module1.ComplexVectorAt((lx*)v, k);
        // The real digits at offset 12 get "+k" then d, and the imaginary digits at offset 48 get
        // "-k" then d, so each element is told apart by its index.
        Module1.AssignString((basic_string_char*)((nint)x + 12), Native.Text("+" + k + d));
        Module1.AssignString((basic_string_char*)((nint)x + 48), Native.Text("-" + k + d));
    }

    static void Check(vector_complex_precision* v, uint k, string d)
    {
        complex_precision_float_precision* x = Module1.ComplexVectorAt((lx*)v, k);
        Assert.Equal("+" + k + d, Native.Read((basic_string_char*)((nint)x + 12)));
        Assert.Equal("-" + k + d, Native.Read((basic_string_char*)((nint)x + 48)));
    }

    /// <summary>
    /// The outer elements are 12-byte vectors, laid out in the block that the outer vector's first
    /// word points at.
    /// </summary>
    static vector_complex_precision* At(vector_vector_complex_precision* v, int j) => (vector_complex_precision*)(*(int*)v + 12 * j);

    [Fact]
    public void PushBackGrowsAndCopiesItsOwnElements()
    {
        vector_vector_complex_precision* vec = Module1.InitComplexVectorList((vector_vector_complex_precision*)Module1.@new(12u));
        vector_complex_precision* src = Inner(D, 2);
        for (int j = 0; j < 5; j++)
        {
            // Changing src between appends shows that each stored copy keeps the value it had when
            // it was appended.
            Set(src, 1, j + D);
            Module1.AppendToComplexVectorList(vec, src);
            if (j == 0)
            {
                Assert.Equal(1u, Module1.ComplexVectorListCapacity(vec)); // 1.5 x 0 is short of the count
            }
        }
        Assert.Equal(6u, Module1.ComplexVectorListCapacity(vec)); // 4 grew to 6
        Module1.AppendToComplexVectorList(vec, At(vec, 1)); // own element, room left
        Module1.AppendToComplexVectorList(vec, At(vec, 0)); // own element, full: storage moves first
        Assert.Equal(7u, Module1.ComplexVectorListSize(vec));
        // Appending to the full vector of 6 grows it by half, to 9.
        Assert.Equal(9u, Module1.ComplexVectorListCapacity(vec));
        // Entries 5 and 6 are copies of elements 1 and 0.
        int[] expect = { 0, 1, 2, 3, 4, 1, 0 };
        for (int j = 0; j < 7; j++)
        {
            Assert.Equal(2u, Module1.ComplexVectorSize((lx*)At(vec, j)));
            Check(At(vec, j), 0, D);
            Check(At(vec, j), 1, expect[j] + D);
        }
    }

    [Fact]
    public void CopyAndAssignAreDeep()
    {
        vector_complex_precision* src = Inner(D, 3);
        vector_complex_precision* copy = Module1.InitComplexVector((vector_complex_precision*)Module1.@new(12u), src);
        // Assigning into a 1-element vector must grow it. The 5-element vector keeps its block and
        // ends with size 3.
        vector_complex_precision* shorter = Module1.AssignComplexVector(Inner("9", 1), src);
        vector_complex_precision* longer = Inner("9", 5);
        int block = *(int*)longer;
        Module1.AssignComplexVector(longer, src);
        // Self-assignment keeps the size of 3 and the contents.
        Module1.AssignComplexVector(src, src);
        Assert.Equal(3u, Module1.ComplexVectorSize((lx*)src));
        Check(src, 2, D);
        for (uint k = 0; k < 3; k++)
        {
            // Rewriting src afterwards shows that the copies share no digit strings with it.
            Set(src, k, "5");
        }
        foreach (vector_complex_precision* v in new[] { copy, shorter, longer })
        {
            Assert.Equal(3u, Module1.ComplexVectorSize((lx*)v));
            for (uint k = 0; k < 3; k++)
            {
                Check(v, k, D);
            }
        }
        // The last index is the size minus 1, so an empty vector gives -1.
        Assert.Equal(2, Module1.ComplexVectorLastIndex(copy));
        Assert.Equal(block, *(int*)longer); // enough room: same block
        Assert.Equal(-1, Module1.ComplexVectorLastIndex(Module1.InitComplexVector((vector_complex_precision*)Module1.@new(12u))));
    }

    [Fact]
    public void ClearKeepsRoomDestroyReleases()
    {
        vector_vector_complex_precision* vec = Module1.InitComplexVectorList((vector_vector_complex_precision*)Module1.@new(12u));
        vector_complex_precision* src = Inner(D, 2);
        for (int j = 0; j < 3; j++)
        {
            Module1.AppendToComplexVectorList(vec, src);
        }
        int begin = *(int*)vec;
        // Clearing destroys the elements but keeps the block and the capacity of 3.
        Module1.ClearComplexVectorList(vec);
        Assert.Equal(0u, Module1.ComplexVectorListSize(vec));
        Assert.Equal(3u, Module1.ComplexVectorListCapacity(vec));
        Assert.Equal(begin, *(int*)vec);
        for (int j = 0; j < 3; j++)
        {
            Assert.Equal(0, *(int*)At(vec, j)); // each inner vector destroyed
        }
        Module1.AppendToComplexVectorList(vec, src);
        Module1.DestroyComplexVectorList(vec);
        Module1.DestroyComplexVectorList(vec); // a second destroy finds nothing to do
        // Destroy leaves all three words of the outer vector zero, which is why the second call
        // finds nothing.
        for (int j = 0; j < 3; j++)
        {
            Assert.Equal(0, ((int*)vec)[j]);
        }
    }
}
