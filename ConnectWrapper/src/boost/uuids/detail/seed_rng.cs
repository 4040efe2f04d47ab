/*
 * Reserves 32 bytes for a native C++ type, and one long field names only the first eight.
 */
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace boost.uuids.detail
{
	[UnsafeValueType]
	[StructLayout(LayoutKind.Sequential, Size = 32)]
	[NativeCppClass]
	internal struct seed_rng
	{
		private long _data;
	}
}
