using System.Text;

/// <summary>
/// Builds test inputs on the stand-in runtime's low heap, where the 32-bit layout needs them, and
/// reads results back.
/// </summary>
internal static unsafe class Native
{
    /// <summary>A zero-terminated copy of text from Module1.malloc.</summary>
    internal static sbyte* Text(string text)
    {
        byte[] bytes = Encoding.ASCII.GetBytes(text);
        sbyte* copy = (sbyte*)Module1.malloc((uint)bytes.Length + 1u);
        for (int k = 0; k < bytes.Length; k++)
        {
            copy[k] = (sbyte)bytes[k];
        }
        copy[bytes.Length] = 0;
        return copy;
    }

    /// <summary>A std::string from Module1.@new, initialized through InitString.</summary>
    internal static std.basic_string_char* String(string text)
    {
        return Module1.InitString((std.basic_string_char*)Module1.@new(24u), Text(text));
    }

    /// <summary>The characters of a std::string, through its size and data as the code reads them.</summary>
    internal static string Read(std.basic_string_char* text)
    {
        sbyte* data = 16u <= Module1.StringCapacity(text) ? (sbyte*)*(int*)text : (sbyte*)text;
        return new string(data, 0, (int)Module1.StringSize(text));
    }

    /// <summary>A copy of values from Module1.malloc.</summary>
    internal static double* Doubles(params double[] values)
    {
        double* copy = (double*)Module1.malloc((uint)(values.Length * 8 + 8));
        for (int k = 0; k < values.Length; k++)
        {
            copy[k] = values[k];
        }
        return copy;
    }
}
