/*
 * Copies a string into unmanaged memory as UTF-16 and writes the buffer's address through the
 * caller's pointer. Dispose frees that buffer, so the pointer is valid only until then; a null
 * string yields a null pointer.
 */
using System;
using System.Runtime.InteropServices;

namespace msclr.interop
{
    internal class UnicodeStringMarshaler : context_node_base, IDisposable
    {
        // Methods
        public unsafe UnicodeStringMarshaler(char** _to_object, string _from_object)
        {
            this._ip = Marshal.StringToHGlobalUni(_from_object);
            *_to_object = (char*)this._ip.ToPointer();
        }

        private void Destroy()
        {
            Marshal.FreeHGlobal(this._ip);
        }

        protected virtual void Dispose(bool disposing)
        {
            if (disposing)
            {
                Marshal.FreeHGlobal(this._ip);
            }
            else
            {
                Marshal.FreeHGlobal(this._ip);
            }
        }

        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        // Fields
        private IntPtr _ip;
    }
}
