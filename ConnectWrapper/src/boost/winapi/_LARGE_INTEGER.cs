/*
 * Lays out an 8-byte native C++ type explicitly, with one long at offset zero filling all of it.
 */
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace boost.winapi
{
	[StructLayout(LayoutKind.Explicit, Size = 8)]
	[NativeCppClass]
	internal struct _LARGE_INTEGER
	{
		[FieldOffset(0)]
		private long _data;
	}
}
