/*
 * Format error raised when TagLib reports a file as corrupt while reading it.
 */
using System;

namespace NTagLib
{
    [Serializable]
    public class InvalidFileFormatException : FormatException
    {
        // Methods
        public InvalidFileFormatException(string message) : base(message)
        {
        }
    }
}
