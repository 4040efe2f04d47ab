/*
 * Reserves 8 bytes for a native C++ type, and one float field names only the first four.
 */
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

[StructLayout(LayoutKind.Sequential, Size = 8)]
[UnsafeValueType]
[NativeCppClass]
internal struct _C_float_complex
{
	private float _data;
}
