using System;
using System.Runtime.InteropServices;

namespace msclr.interop
{
    internal class UnmanagedHandle : context_node_base, IDisposable
    {
        private unsafe void Destroy()
        {
            Marshal.FreeHGlobal((IntPtr)this._ptr);
            GC.KeepAlive(this);
        }

        private unsafe void Release()
        {
            Marshal.FreeHGlobal((IntPtr)this._ptr);
            GC.KeepAlive(this);
        }

        protected virtual unsafe void Dispose(bool disposing)
        {
            if (disposing)
            {
                Marshal.FreeHGlobal((IntPtr)this._ptr);
                GC.KeepAlive(this);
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
            GC.KeepAlive(this);
        }

        // Fields
        private unsafe sbyte* _ptr;
    }
}
