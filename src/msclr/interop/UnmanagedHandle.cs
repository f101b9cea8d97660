using System;

namespace msclr.interop
{
    internal class UnmanagedHandle : context_node_base, IDisposable
    {
        private unsafe void Destroy()
        {
            Module1.cmi((void*)_ptr);
            GC.KeepAlive(this);
        }

        private unsafe void Release()
        {
            Module1.cmi((void*)_ptr);
            GC.KeepAlive(this);
        }

        protected virtual unsafe void Dispose(bool disposing)
        {
            if (disposing)
            {
                Module1.cmi((void*)_ptr);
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
