using System;
using System.Runtime.InteropServices;

namespace IxleNex.XLight
{
	/// <summary>
	/// The Windows calls the wrapper makes on the native library's handle.
	/// </summary>
	internal static class NativeMethods
	{
		[DllImport("kernel32", SetLastError = true)]
		[return: MarshalAs(UnmanagedType.Bool)]
		internal static extern bool FreeLibrary(IntPtr hModule);
	}
}
