/*
 * Reserves 8 bytes for a native C++ type, exactly the size of its single long field.
 */
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace boost.winapi.detail
{
	[StructLayout(LayoutKind.Sequential, Size = 8)]
	[NativeCppClass]
	internal struct cast_ptr
	{
		private long _data;
	}
}
