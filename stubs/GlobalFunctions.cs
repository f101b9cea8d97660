// Stand-in for the Visual C++ runtime's exception_ptr helpers (__ExceptionPtrCopy, __ExceptionPtrDestroy),
// which exist only on Windows: it copies and clears the 16 bytes of a std::exception_ptr.
using System;

internal static partial class GlobalFunctions
{
    internal static unsafe void __ExceptionPtrCopy(void* destination, void* source)
    {
        // This is a plain byte copy. The Visual C++ runtime's copy also adds a reference to the
        // exception.
        Buffer.MemoryCopy(source, destination, 16, 16);
    }

    internal static unsafe void __ExceptionPtrDestroy(void* exceptionPtr)
    {
        new Span<byte>(exceptionPtr, 16).Clear();
    }
}
