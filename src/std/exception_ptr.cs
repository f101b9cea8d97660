using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace std
{
    [StructLayout(LayoutKind.Sequential, Size = 16)]
    [NativeCppClass]
    internal struct exception_ptr
    {
        private long value;

        [SpecialName]
        public unsafe static void CopyFrom(exception_ptr* A_0, exception_ptr* A_1)
        {
            if (A_0 != null)
            {
                GlobalFunctions.__ExceptionPtrCopy((void*)A_0, (void*)A_1);
            }
        }

        [SpecialName]
        public unsafe static void Destroy(exception_ptr* A_0)
        {
            GlobalFunctions.__ExceptionPtrDestroy((void*)A_0);
        }
    }

    [NativeCppClass]
    internal struct NativeTrivialValue
    {
        [SpecialName]
        public unsafe static void CopyTrivial(NativeTrivialValue* A_0, NativeTrivialValue* A_1)
        {
        }
    }
}
