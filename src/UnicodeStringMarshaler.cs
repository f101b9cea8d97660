using System.Runtime.InteropServices;

namespace msclr.interop
{
    internal partial class UnicodeStringMarshaler
    {
        private void cmn()
        {
            Marshal.FreeHGlobal(this._ip);
        }
    }
}
