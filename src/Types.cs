using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

/// <summary>
/// Arbitrary-precision float: round mode at 0, precision at 4, base-10 exponent at 8, and at 12 the
/// digit string, a sign character followed by the digits.
/// </summary>
[StructLayout(LayoutKind.Sequential, Size = 36)]
[NativeCppClass]
internal struct float_precision { }

/// <summary>
/// Arbitrary-precision integer: a string holding a sign character followed by the decimal digits.
/// </summary>
[StructLayout(LayoutKind.Sequential, Size = 24)]
[NativeCppClass]
internal struct int_precision { }

/// <summary>
/// Default float_precision settings: round mode at 0, precision at 4.
/// </summary>
[StructLayout(LayoutKind.Sequential, Size = 8)]
[NativeCppClass]
internal struct float_precision_ctrl { }

[StructLayout(LayoutKind.Sequential, Size = 8)]
[NativeCppClass]
internal struct precision_ctrl { }

internal enum round_mode
{
	ROUND_NEAR,
	ROUND_UP,
	ROUND_DOWN,
	ROUND_ZERO
}

/// <summary>
/// complex_precision&lt;float_precision&gt;: the real part at 0 and the imaginary part at 36.
/// </summary>
[StructLayout(LayoutKind.Sequential, Size = 72)]
[NativeCppClass]
internal struct complex_precision_float_precision { }

[StructLayout(LayoutKind.Sequential, Size = 72)]
[NativeCppClass]
internal struct iy { }

/// <summary>
/// complex&lt;double&gt; of the program's own: the real part at 0 and the imaginary part at 8.
/// </summary>
[StructLayout(LayoutKind.Sequential, Size = 16)]
[NativeCppClass]
internal struct complex_precision_double { }
