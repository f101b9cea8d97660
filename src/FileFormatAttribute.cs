/*
 * Attribute naming a file format and its extension. AllowMultiple lets one class carry several,
 * and TaglibTagger.ReadTags rejects any path whose extension, compared ignoring case, matches none
 * of them. Values are stored unchanged and exposed read-only.
 */
using System;

namespace NTagLib
{
    [AttributeUsage(AttributeTargets.Class, AllowMultiple = true)]
    public sealed class FileFormatAttribute : Attribute
    {
        // Methods
        public FileFormatAttribute(string file, string extension)
        {
            this._file = file;
            this._extension = extension;
        }

        // Properties
        public string Extension
        {
            get
            {
                return this._extension;
            }
        }
        public string File
        {
            get
            {
                return this._file;
            }
        }

        // Fields
        private readonly string _extension;
        private readonly string _file;
    }
}
