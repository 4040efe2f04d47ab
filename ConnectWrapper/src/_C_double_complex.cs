/*
 * Reserves 16 bytes for a native C++ type, and one double field names only the first eight.
 */
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

[UnsafeValueType]
[StructLayout(LayoutKind.Sequential, Size = 16)]
[NativeCppClass]
internal struct _C_double_complex
{
	private double _data;
}
