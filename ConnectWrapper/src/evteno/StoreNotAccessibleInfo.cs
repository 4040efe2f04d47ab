/*
 * Reserves 24 bytes for a native C++ type, and one long field names only the first eight.
 */
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace evteno
{
	[NativeCppClass]
	[StructLayout(LayoutKind.Sequential, Size = 24)]
	internal struct StoreNotAccessibleInfo
	{
		private long _data;
	}
}
