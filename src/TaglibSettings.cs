/*
 * Process-wide ID3 defaults set once by the static constructor: versions id3v23 to id3v24, the
 * Latin-1 codepage override on, and the encoding returned for code page 0.
 */
using System.Text;

namespace NTagLib
{
    public static class TaglibSettings
    {
        // Fields
        public static Id3Version MinId3Version;
        public static Id3Version MaxId3Version;
        public static bool OverrideID3Latin1EncodingCodepage;
        public static Encoding ID3Latin1Encoding;

        // Methods
        static TaglibSettings()
        {
            MinId3Version = Id3Version.id3v23;
            MaxId3Version = Id3Version.id3v24;
            OverrideID3Latin1EncodingCodepage = true;
            // The code-pages provider must be registered before GetEncoding, or only the built-in
            // encodings could be returned.
            Encoding.RegisterProvider(CodePagesEncodingProvider.Instance);
            ID3Latin1Encoding = Encoding.GetEncoding(0);
        }
    }
}
