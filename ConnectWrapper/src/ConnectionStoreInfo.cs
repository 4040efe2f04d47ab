/*
 * Reserves 56 bytes for a native C++ type, and one long field names only the first eight.
 */
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

[StructLayout(LayoutKind.Sequential, Size = 56)]
[NativeCppClass]
[UnsafeValueType]
internal struct ConnectionStoreInfo
{
	private long _data;
}
