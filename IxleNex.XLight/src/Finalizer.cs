/*
 * Frees the held native library handle with FreeLibrary when garbage collection finalizes this
 * object.
 */
using System;

namespace IxleNex.XLight
{
	internal sealed class Finalizer
	{
		private IntPtr m_pDll;

		public Finalizer(IntPtr ptr)
		{
			m_pDll = ptr;
		}

		~Finalizer()
		{
			// A zero handle is never passed to FreeLibrary.
			if (m_pDll != IntPtr.Zero)
			{
				NativeMethods.FreeLibrary(m_pDll);
			}
		}
	}
}
