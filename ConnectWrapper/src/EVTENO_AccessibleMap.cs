/*
 * Reserves 16 bytes for a native C++ type, and one long field names only the first eight.
 */
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

[StructLayout(LayoutKind.Sequential, Size = 16)]
[NativeCppClass]
internal struct EVTENO_AccessibleMap
{
	private long _data;
}
