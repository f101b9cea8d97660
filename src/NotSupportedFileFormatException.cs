/*
 * Format error raised for an extension or codec the tagger cannot handle.
 */
using System;

namespace NTagLib
{
    [Serializable]
    public class NotSupportedFileFormatException : FormatException
    {
        // Methods
        public NotSupportedFileFormatException(string message) : base(message)
        {
        }
    }
}
