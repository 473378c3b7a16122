/*
 * Tests drive the lexer's input and output routines through the shared Module1 globals yysptr,
 * yylineno and yyout. Each test sets these globals before use, and the output test puts yyout back
 * afterwards. The first test checks two things: pushed-back characters are read before the text
 * given to set_lexinput, and the line count follows newlines both ways.
 */
using System.IO;
using Xunit;

public unsafe class LexerTests
{
    [Fact]
    public void ReadsTextAfterPushedBackCharacters()
    {
        // Pointing yysptr at yysbuf empties the push-back buffer, so characters left by another
        // test cannot be read first.
        Module1.yysptr = Module1.yysbuf;
        Module1.yylineno = 1;
        Module1.set_lexinput(Native.Text("a\nb"));
        Assert.Equal('a', Module1.yyinput());
        Assert.Equal('\n', Module1.yyinput());
        Assert.Equal(2, Module1.yylineno);
        // Ungetting the newline takes yylineno back to 1. The last character pushed back is the
        // first read again, so 'c' comes out before '\n'.
        Module1.yyunput('\n');
        Module1.yyunput('c');
        Assert.Equal(1, Module1.yylineno);
        Assert.Equal('c', Module1.yyinput());
        Assert.Equal('\n', Module1.yyinput());
        Assert.Equal(2, Module1.yylineno);
        Assert.Equal('b', Module1.yyinput());
        // Once the text is used up, yyinput returns 0, and it keeps returning 0.
        Assert.Equal(0, Module1.yyinput());
        Assert.Equal(0, Module1.yyinput());
        Assert.Equal(0, Module1.yywrap());
    }

    [Fact]
    public void BackFindsAValueInAZeroEndedList()
    {
        int* list = (int*)Module1.malloc(12u);
        list[0] = 3;
        list[1] = 7;
        list[2] = 0;
        Assert.Equal(1, Module1.yyback(list, 7));
        Assert.Equal(0, Module1.yyback(list, 5));
        // A null list counts as not found.
        Assert.Equal(0, Module1.yyback(null, 7));
    }

    [Fact]
    public void OutputWritesToYyout()
    {
        string path = Path.GetTempFileName();
        _iobuf* saved = Module1.yyout;
        using (FileStream file = new FileStream(path, FileMode.Open))
        {
            _iobuf* record = (_iobuf*)Module1.malloc(32u);
            *(int*)record = (int)file.SafeFileHandle.DangerousGetHandle();
            Module1.yyout = record;
            Module1.yyoutput('q');
        }
        // yyout is a global, so it is restored before the file is read.
        Module1.yyout = saved;
        Assert.Equal("q", File.ReadAllText(path));
        File.Delete(path);
    }
}
