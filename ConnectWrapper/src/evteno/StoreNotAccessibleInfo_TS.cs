/*
 * Reserves 64 bytes for a native C++ type, and one long field names only the first eight.
 */
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace evteno
{
	[StructLayout(LayoutKind.Sequential, Size = 64)]
	[NativeCppClass]
	[UnsafeValueType]
	internal struct StoreNotAccessibleInfo_TS
	{
		private long _data;
	}
}
