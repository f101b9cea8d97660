/*
 * Wraps an unmanaged byte pointer that Dispose hands to Marshal.FreeHGlobal, so it must point at a
 * block from AllocHGlobal or be null. After disposal the pointer must not be used again.
 */
using System;
using System.Runtime.InteropServices;

namespace msclr.interop
{
    internal class UnmanagedHandle : context_node_base, IDisposable
    {
        private unsafe void Destroy()
        {
            Marshal.FreeHGlobal((IntPtr)this._ptr);
        }

        private unsafe void Release()
        {
            Marshal.FreeHGlobal((IntPtr)this._ptr);
        }

        protected virtual unsafe void Dispose(bool disposing)
        {
            if (disposing)
            {
                Marshal.FreeHGlobal((IntPtr)this._ptr);
            }
            else
            {
                Release();
            }
        }

        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        // Fields
        private unsafe sbyte* _ptr;
    }
}
