/*
 * Reserves 64 bytes for a native C++ type, and one long field names only the first eight.
 */
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace evteno
{
	[NativeCppClass]
	[UnsafeValueType]
	[StructLayout(LayoutKind.Sequential, Size = 64)]
	internal struct VisualConnectionInfo
	{
		private long _data;
	}
}
