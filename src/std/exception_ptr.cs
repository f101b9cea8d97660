/*
 * Wraps a 16-byte native exception pointer whose copy and destroy operations are passed to
 * GlobalFunctions, alongside a copy helper for a trivial value whose body is empty.
 */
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
        public unsafe static void CopyFrom(exception_ptr* target, exception_ptr* source)
        {
            // A null target skips the copy entirely, while Destroy passes its pointer on with no
            // such check.
            if (target != null)
            {
                GlobalFunctions.__ExceptionPtrCopy(target, source);
            }
        }

        [SpecialName]
        public unsafe static void Destroy(exception_ptr* exceptionPtr)
        {
            GlobalFunctions.__ExceptionPtrDestroy(exceptionPtr);
        }
    }

    [NativeCppClass]
    internal struct NativeTrivialValue
    {
        [SpecialName]
        public unsafe static void CopyTrivial(NativeTrivialValue* target, NativeTrivialValue* source)
        {
        }
    }
}
