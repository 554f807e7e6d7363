/*
 * Opaque 16-byte native client type, handled only through pointers.
 */
using System.Runtime.InteropServices;

namespace NetCom {

	[StructLayout(LayoutKind.Sequential, Size = 16)]
	internal struct NetComClient {
		private long handle;
	}
};
