using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Resources;
using System.Runtime.InteropServices;
using System.Text;

namespace vc.cppcli.attributes.g
{
    [AttributeUsage(AttributeTargets.Assembly, AllowMultiple = true)]
    internal class CppInlineNamespaceAttribute : Attribute
    {
        public CppInlineNamespaceAttribute(string value)
        {
        }
    }
}

namespace vc.cppcli.attributes.h
{
    [AttributeUsage(AttributeTargets.Assembly, AllowMultiple = true)]
    internal class CppInlineNamespaceAttribute : Attribute
    {
        public CppInlineNamespaceAttribute(string value)
        {
        }
    }
}

namespace vc.cppcli.attributes.k
{
    [AttributeUsage(AttributeTargets.Assembly, AllowMultiple = true)]
    internal class CppInlineNamespaceAttribute : Attribute
    {
        public CppInlineNamespaceAttribute(string value)
        {
        }
    }
}

namespace vc.cppcli.attributes.d
{
    [AttributeUsage(AttributeTargets.Assembly, AllowMultiple = true)]
    internal class CppInlineNamespaceAttribute : Attribute
    {
        public CppInlineNamespaceAttribute(string value)
        {
        }
    }
}

namespace vc.cppcli.attributes.f
{
    [AttributeUsage(AttributeTargets.Assembly, AllowMultiple = true)]
    internal class CppInlineNamespaceAttribute : Attribute
    {
        public CppInlineNamespaceAttribute(string value)
        {
        }
    }
}

namespace vc.cppcli.attributes.j
{
    [AttributeUsage(AttributeTargets.Assembly, AllowMultiple = true)]
    internal class CppInlineNamespaceAttribute : Attribute
    {
        public CppInlineNamespaceAttribute(string value)
        {
        }
    }
}

namespace vc.cppcli.attributes.e
{
    [AttributeUsage(AttributeTargets.Assembly, AllowMultiple = true)]
    internal class CppInlineNamespaceAttribute : Attribute
    {
        public CppInlineNamespaceAttribute(string value)
        {
        }
    }
}

namespace msclr.interop
{
    internal class context_node_base
    {
        public static bool _Needs_Context = true;
    }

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

    internal partial class UnicodeStringMarshaler : context_node_base, IDisposable
    {
        // Methods
        public unsafe UnicodeStringMarshaler(char** _to_object, string _from_object)
        {
            IntPtr intPtr = Marshal.StringToHGlobalUni(_from_object);
            this._ip = intPtr;
            *_to_object = (char*)this._ip.ToPointer();
        }

        private void Destroy()
        {
            cmn();
        }

        protected virtual void Dispose(bool disposing)
        {
            if (disposing)
            {
                cmn();
            }
            else
            {
                cmn();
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

    internal class marshal_context : IDisposable
    {
        // Methods
        private void CleanUp()
        {
            IEnumerator<object> enumerator = this._clean_up_list.GetEnumerator();
            if (enumerator.MoveNext())
            {
                IDisposable disposable;
                do
                {
                    disposable = (enumerator.Current as IDisposable);
                    if (disposable != null)
                    {
                        disposable.Dispose();
                    }
                }
                while (enumerator.MoveNext());
            }
        }

        protected virtual void Dispose(bool disposing)
        {
            if (disposing)
            {
                CleanUp();
            }
        }

        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        // Fields
        internal readonly LinkedList<object> _clean_up_list = new LinkedList<object>();
    }
}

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
            Encoding.RegisterProvider(CodePagesEncodingProvider.Instance);
            ID3Latin1Encoding = Encoding.GetEncoding(0);
        }
    }
}

namespace NTagLib
{
    public class Picture
    {
        // Fields
        private byte[] _data;
        private PictureType _type;
        private PictureFormat _format;
        private string _description;

        public Picture(byte[] data, PictureType type, string description)
        {
            PictureFormat format = Picture.GetFormatFromData(data);
            this._data = data;
            this._format = format;
            this._type = type;
            this._description = description;
            GC.KeepAlive(this);
        }

        public Picture(byte[] data, PictureFormat format, PictureType type, string description)
        {
            this._data = data;
            this._format = format;
            this._type = type;
            this._description = description;
        }

        internal Picture(TagLib.ByteVector data, PictureFormat format)
        {
            byte[] data2 = Module1.bfe(data);
            this._data = data2;
            this._format = format;
            this._type = PictureType.FrontCover;
            this._description = null;
            GC.KeepAlive(this);
        }

        internal Picture(TagLib.ByteVector data, PictureType type, string description)
        {
            byte[] data2 = Module1.bfe(data);
            this._data = data2;
            this._format = Picture.GetFormatFromData(data2);
            this._type = type;
            this._description = description;
            GC.KeepAlive(this);
        }

        public byte[] Data
        {
            get
            {
                return this._data;
            }
            set
            {
                this._data = value;
            }
        }
        public PictureType Type
        {
            get
            {
                return this._type;
            }
            set
            {
                this._type = value;
            }
        }
        public PictureFormat Format
        {
            get
            {
                return this._format;
            }
            set
            {
                this._format = value;
            }
        }
        public string Description
        {
            get
            {
                return this._description;
            }
            set
            {
                this._description = value;
            }
        }
        
        public string GetMimeType()
        {
            PictureFormat format = this._format;
            string mimeTypeFromFormat = Picture.GetMimeTypeFromFormat(format);
            GC.KeepAlive(this);
            return mimeTypeFromFormat;
        }

        public static string GetMimeTypeFromFormat(PictureFormat format)
        {
            switch (format)
            {
                case PictureFormat.GIF:
                    return "image/gif";
                case PictureFormat.JPEG:
                    return "image/jpeg";
                case PictureFormat.PNG:
                    return "image/png";
                case PictureFormat.BMP:
                    return "image/bmp";
            }
            return "application/octet-stream";
        }

        public static PictureFormat GetFormatFromData(byte[] data)
        {
            int num = data.Length;
            bool flag = num > 3 && data[0] == 255 && data[1] == 216 && data[2] == 255;
            if (flag)
            {
                return PictureFormat.JPEG;
            }
            bool flag2 = num > 8 && data[0] == 137 && data[1] == 80 && data[2] == 78 && data[3] == 71 && data[4] == 13 && data[5] == 10 && data[6] == 26 && data[7] == 10;
            if (flag2)
            {
                return PictureFormat.PNG;
            }
            bool flag3 = num > 4 && data[0] == 71 && data[1] == 73 && data[2] == 70 && data[3] == 56;
            if (flag3)
            {
                return PictureFormat.GIF;
            }
            bool flag4 = num > 2 && data[0] == 66 && data[1] == 77;
            if (flag4)
            {
                return PictureFormat.BMP;
            }
            return PictureFormat.Unknown;
        }

        public byte GetAtomDataType()
        {
            return (byte)this._format;
        }
    }
}

namespace NTagLib
{
    [DefaultMember("Item")]
    public sealed partial class ID3v1GenresCollection : List<string>
    {
        public ID3v1GenresCollection() : this(true)
        {
        }
    }
}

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

namespace NTagLib
{
    [FileFormat("MP3 (MPEG-1/2 Audio Layer 3)", ".mp3"), FileFormat("WMA (Windows Media Audio)", ".wma"), FileFormat("AAC (Advanced Audio Coding) - ALAC (Apple Lossless Audio Codec)", ".m4a"), FileFormat("Ogg Vorbis", ".ogg"), FileFormat("FLAC (Free Lossless Audio Codec)", ".flac"), FileFormat("Opus", ".opus")]
    public partial class TaglibTagger
    {
        // Fields
        private string _fullPath;
        private string _codec;
        private string _codecVersion;
        private byte _channels;
        private TimeSpan _duration;
        private int _bitrate;
        private int _sampleRate;
        private byte _bitsPerSample;
        private Dictionary<string, List<string>> _tags;
        private List<Picture> _pictures;
        public TaglibTagger(string path)
        {
            this.ReadTags(path);
        }
        public string Source
        {
            get
            {
                return this._fullPath;
            }
        }
        public string Codec
        {
            get
            {
                return this._codec;
            }
        }
        public string CodecVersion
        {
            get
            {
                return this._codecVersion;
            }
        }
        public byte Channels
        {
            get
            {
                return this._channels;
            }
        }
        public TimeSpan Duration
        {
            get
            {
                return this._duration;
            }
        }
        public int Bitrate
        {
            get
            {
                return this._bitrate;
            }
        }
        public int SampleRate
        {
            get
            {
                return this._sampleRate;
            }
        }
        public byte BitsPerSample
        {
            get
            {
                return this._bitsPerSample;
            }
        }
        public Dictionary<string, List<string>> Tags
        {
            get
            {
                return this._tags;
            }
        }
        public List<Picture> Pictures
        {
            get
            {
                return this._pictures;
            }
        }
        public void ReloadTags()
        {
            this.ReadTags(this._fullPath);
        }
        public void ChangeSource(string newPath, bool reloadTags)
        {
            bool flag = !string.Equals(Path.GetExtension(this._fullPath), Path.GetExtension(newPath), StringComparison.OrdinalIgnoreCase);
            if (flag)
            {
                throw new ArgumentException("Changing the extension of the source file is not allowed.", "newPath");
            }
            this._fullPath = newPath;
            if (reloadTags)
            {
                this.ReadTags(newPath);
            }
        }
        public List<string> SaveTags()
        {
            bool flag = !File.Exists(this._fullPath);
            if (flag)
            {
                throw new FileNotFoundException(ResourceStrings.GetString("FileNotFound"), this._fullPath);
            }
            bool flag2 = (File.GetAttributes(this._fullPath) & FileAttributes.ReadOnly) != 0;
            if (flag2)
            {
                File.SetAttributes(this._fullPath, FileAttributes.Normal);
            }

            string extension = Path.GetExtension(_fullPath);

            if (string.Equals(extension, ".mp3", StringComparison.OrdinalIgnoreCase))
            {
                List<string> result = WriteMp3File();
                GC.KeepAlive(this);
                return result;
            }
            else if (string.Equals(extension, ".flac", StringComparison.OrdinalIgnoreCase))
            {
                List<string> result = WriteFlacFile();
                GC.KeepAlive(this);
                return result;
            }
            else if (string.Equals(extension, ".ogg", StringComparison.OrdinalIgnoreCase))
            {
                List<string> result = WriteOggFile();
                GC.KeepAlive(this);
                return result;
            }
            else if (string.Equals(extension, ".opus", StringComparison.OrdinalIgnoreCase))
            {
                List<string> result = WriteOpusFile();
                GC.KeepAlive(this);
                return result;
            }
            else if (string.Equals(extension, ".wma", StringComparison.OrdinalIgnoreCase))
            {
                List<string> result = WriteWmaFile();
                GC.KeepAlive(this);
                return result;
            }
            else if (string.Equals(extension, ".m4a", StringComparison.OrdinalIgnoreCase))
            {
                List<string> result = WriteM4aFile();
                GC.KeepAlive(this);
                return result;
            }

            throw new NotSupportedFileFormatException(ResourceStrings.GetString("FileFormatNotSupported"));
        }

        public bool RemoveTag(string tag)
        {
            bool result = this._tags.Remove(tag);
            GC.KeepAlive(this);
            return result;
        }
        public IEnumerable<string> GetTagValues(string tag)
        {
            List<string> result;
            IEnumerable<string> empty;
            if (_tags.TryGetValue(tag, out result))
            {
                GC.KeepAlive(this);
                empty = result;
            }
            else
            {
                empty = Enumerable.Empty<string>();
            }
            GC.KeepAlive(this);
            return empty;
        }
        public void ReplaceTag(string tag, string value)
        {
            this._tags.Remove(tag);
            GC.KeepAlive(this);
            AddTag(tag, value);
        }
        public void ReplaceTag(string tag, params string[] values)
        {
            this._tags.Remove(tag);
            GC.KeepAlive(this);
            AddTag(tag, values);
        }
        public void AddTag(string tag, string value)
        {
            List<string> result;
            List<string> value2;
            if (this._tags.TryGetValue(tag, out result))
            {
                bool flag = !result.Contains(value);
                if (flag)
                {
                    result.Add(value);
                }
            }
            else
            {
                value2 = new List<string>(1)
                {
                    value
                };
                this._tags.Add(tag, value2);
            }
            GC.KeepAlive(this);
        }
        public void AddTag(string tag, params string[] values)
        {
            List<string> result;
            if (this._tags.TryGetValue(tag, out result))
            {
                int num = 0;
                if (0 < values.Length)
                {
                    do
                    {
                        string item = values[num];
                        bool flag = !result.Contains(item);
                        if (flag)
                        {
                            result.Add(item);
                        }
                        num++;
                    }
                    while (num < values.Length);
                }
            }
            else
            {
                this._tags.Add(tag, new List<string>(values.Distinct<string>()));
            }
            GC.KeepAlive(this);
        }
    }
}

internal static class ResourceStrings
{
    // Fields
    private static readonly ResourceManager rm = new ResourceManager("NTagLib.NTagLibStrings", Assembly.GetExecutingAssembly());

    // Methods
    public static string GetString(string keyword)
    {
        return ResourceStrings.rm.GetString(keyword);
    }
}
