/*
 * Exercises Module1's error-condition, error-code, exception-pointer and exception-destructor
 * routines, using blocks from Module1.@new and malloc read as int words. A condition equals
 * another only when both its value and its category match. AssignExceptionPtr copies both words of
 * the pointer and raises the shared count. The destructors clear the message fields and free the
 * message only when the ownership word is set.
 */
using Xunit;

public unsafe class ErrorTests
{
    [Fact]
    public void ConditionsAndCodesCompareByValueAndCategory()
    {
        // The two categories are bare 4-byte blocks that differ only by address.
        std.error_category* sys = (std.error_category*)Module1.@new(4u);
        std.error_category* gen = (std.error_category*)Module1.@new(4u);
        std.error_condition* a = (std.error_condition*)Module1.@new(12u);
        std.error_condition* b = (std.error_condition*)Module1.@new(12u);
        Assert.True(Module1.InitErrorCondition(a, 5, sys) == a);
        Assert.Equal(5, Module1.ErrorConditionValue(a));
        Assert.True(Module1.ErrorConditionCategory(a) == sys);
        Assert.True(Module1.DefaultErrorCondition(sys, b, 5) == b);
        Assert.True(Module1.ErrorConditionEquals(a, b));
        Module1.InitErrorCondition(b, 5, gen);
        Assert.False(Module1.ErrorConditionEquals(a, b));
        Module1.InitErrorCondition(b, 6, sys);
        Assert.False(Module1.ErrorConditionEquals(a, b));

        // The 12-byte condition a is read in place as an error code, which gives value 5 and
        // category sys.
        std.error_code* code = (std.error_code*)a;
        Assert.Equal(5, Module1.ErrorCodeValue(code));
        Assert.True(Module1.CategoryEquals(Module1.ErrorCodeCategory(code), sys));
        Assert.False(Module1.CategoryEquals(sys, gen));
        Assert.True(Module1.CategoryEquivalent(sys, code, 5));
        Assert.False(Module1.CategoryEquivalent(sys, code, 6));
        Assert.False(Module1.CategoryEquivalent(gen, code, 5));
    }

    [Fact]
    public void ExceptionPtrCopyCountsAReference()
    {
        int* source = (int*)Module1.@new(8u);
        int* target = (int*)Module1.@new(8u);
        int* count = (int*)Module1.malloc(4u);
        *count = 1;
        // An exception_ptr is two 32-bit words: an object pointer and a pointer to its reference
        // count, which starts at 1.
        source[0] = (int)Module1.@new(16u);
        source[1] = (int)count;
        // After the copy both words match the source, and the shared count goes from 1 to 2.
        Assert.True(Module1.AssignExceptionPtr((std.exception_ptr*)target, (std.exception_ptr*)source) == target);
        Assert.Equal(source[0], target[0]);
        Assert.Equal(source[1], target[1]);
        Assert.Equal(2, *count);
    }

    [Fact]
    public void DestroyFreesOnlyAnOwnedMessage()
    {
        // Word 1 of the 24-byte error holds the message pointer and word 2 marks the message as
        // owned.
        int* error = (int*)Module1.@new(24u);
        sbyte* message = Native.Text("fault");
        error[1] = (int)message;
        error[2] = 1;
        Module1.DestroySystemError((std.system_error*)error);
        Assert.Equal(0, error[1]);
        Assert.Equal(0, error[2]);
        // the freed message is the next block handed out
        Assert.True(Module1.malloc(6u) == message);
        // Word 2 is still 0 from the previous destroy, so only the pointer is cleared here.
        error[1] = (int)message;
        Module1.DestroyRuntimeError((std.runtime_error*)error);
        Assert.Equal(0, error[1]);
        Assert.False(Module1.malloc(6u) == message);
    }
}
