/*
 * Loads an audio file's properties, tags and pictures into memory and writes edited tags back,
 * choosing the reader by TagLib's file type and the writer by extension. ReadTags fills _fullPath,
 * the audio properties and fresh _tags and _pictures; the Add, Replace and Remove methods edit
 * _tags; SaveTags hands both collections to the matching writer. Tags map case-sensitive keys to
 * lists of distinct values.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text.RegularExpressions;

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
        /// <summary>
        /// Lists stay distinct while edits go through AddTag; the Tags property returns this
        /// dictionary itself, so callers can also edit it directly.
        /// </summary>
        private Dictionary<string, List<string>> _tags;
        private List<Picture> _pictures;
        /// <summary>
        /// Reads at once, so construction throws for a missing, unsupported or corrupt file.
        /// </summary>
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
        /// <summary>
        /// Rereads the current path, discarding every unsaved change to tags and pictures.
        /// </summary>
        public void ReloadTags()
        {
            this.ReadTags(this._fullPath);
        }
        /// <summary>
        /// Extensions must match ignoring case because SaveTags picks its writer by extension;
        /// without reloadTags the in-memory tags stay and the next SaveTags writes them to newPath.
        /// </summary>
        public void ChangeSource(string newPath, bool reloadTags)
        {
            if (!string.Equals(Path.GetExtension(this._fullPath), Path.GetExtension(newPath), StringComparison.OrdinalIgnoreCase))
            {
                throw new ArgumentException("Changing the extension of the source file is not allowed.", "newPath");
            }
            this._fullPath = newPath;
            if (reloadTags)
            {
                this.ReadTags(newPath);
            }
        }
        /// <summary>
        /// Needs the file to exist; a read-only file is reset to Normal, which also clears its
        /// other attributes, before the writer for its extension runs. Returns the keys the writer
        /// could not store.
        /// </summary>
        public List<string> SaveTags()
        {
            if (!File.Exists(this._fullPath))
            {
                throw new FileNotFoundException(ResourceStrings.GetString("FileNotFound"), this._fullPath);
            }
            if ((File.GetAttributes(this._fullPath) & FileAttributes.ReadOnly) != 0)
            {
                File.SetAttributes(this._fullPath, FileAttributes.Normal);
            }

            string extension = Path.GetExtension(_fullPath);

            if (string.Equals(extension, ".mp3", StringComparison.OrdinalIgnoreCase))
            {
                return this.WriteMp3File();
            }
            else if (string.Equals(extension, ".flac", StringComparison.OrdinalIgnoreCase))
            {
                return this.WriteFlacFile();
            }
            else if (string.Equals(extension, ".ogg", StringComparison.OrdinalIgnoreCase))
            {
                return this.WriteOggFile();
            }
            else if (string.Equals(extension, ".opus", StringComparison.OrdinalIgnoreCase))
            {
                return this.WriteOpusFile();
            }
            else if (string.Equals(extension, ".wma", StringComparison.OrdinalIgnoreCase))
            {
                return this.WriteWmaFile();
            }
            else if (string.Equals(extension, ".m4a", StringComparison.OrdinalIgnoreCase))
            {
                return this.WriteM4aFile();
            }

            throw new NotSupportedFileFormatException(ResourceStrings.GetString("FileFormatNotSupported"));
        }

        /// <summary>
        /// Returns false when the key is absent; keys match case-sensitively.
        /// </summary>
        public bool RemoveTag(string tag)
        {
            return this._tags.Remove(tag);
        }
        /// <summary>
        /// Returns the stored list itself, not a copy, or an empty sequence for an unknown key.
        /// </summary>
        public IEnumerable<string> GetTagValues(string tag)
        {
            List<string> result;
            if (_tags.TryGetValue(tag, out result))
            {
                return result;
            }
            return Enumerable.Empty<string>();
        }
        /// <summary>
        /// Removing first keeps old values from surviving the add.
        /// </summary>
        public void ReplaceTag(string tag, string value)
        {
            this._tags.Remove(tag);
            AddTag(tag, value);
        }
        public void ReplaceTag(string tag, params string[] values)
        {
            this._tags.Remove(tag);
            AddTag(tag, values);
        }
        /// <summary>
        /// Appends only values not already present, compared ordinally: adding "Rock" twice to
        /// GENRE leaves one "Rock".
        /// </summary>
        public void AddTag(string tag, string value)
        {
            List<string> result;
            if (this._tags.TryGetValue(tag, out result))
            {
                if (!result.Contains(value))
                {
                    result.Add(value);
                }
            }
            else
            {
                this._tags.Add(tag, new List<string>(1) { value });
            }
        }
        /// <summary>
        /// A new key gets distinct values in first-seen order, so ("a", "b", "a") stores a and b;
        /// an existing key only gains the values it lacks.
        /// </summary>
        public void AddTag(string tag, params string[] values)
        {
            List<string> result;
            if (this._tags.TryGetValue(tag, out result))
            {
                foreach (string item in values)
                {
                    if (!result.Contains(item))
                    {
                        result.Add(item);
                    }
                }
            }
            else
            {
                this._tags.Add(tag, new List<string>(values.Distinct<string>()));
            }
        }

        /// <summary>
        /// Validates first: a missing file, an extension outside the FileFormat list, or
        /// TagLib.CorruptFileException each throw. Common properties are read before the codec
        /// reader so it can override them, as ReadM4aFile does for bits per sample.
        /// </summary>
        private void ReadTags(string path)
        {
            if (!File.Exists(path))
            {
                throw new FileNotFoundException(ResourceStrings.GetString("FileNotFound"), path);
            }
            string extension = Path.GetExtension(path);
            if (!typeof(TaglibTagger).GetCustomAttributes<FileFormatAttribute>().Any(format => string.Equals(format.Extension, extension, StringComparison.OrdinalIgnoreCase)))
            {
                throw new NotSupportedFileFormatException(ResourceStrings.GetString("FileFormatNotSupported"));
            }
            TagLib.File file;
            try
            {
                file = TagLib.File.Create(path);
            }
            catch (TagLib.CorruptFileException)
            {
                throw new InvalidFileFormatException(ResourceStrings.GetString("InvalidFileFormat"));
            }
            using (file)
            {
                this._fullPath = path;
                // Byte casts keep only the low eight bits of the channel and bit-depth counts.
                this._channels = (byte)file.Properties.AudioChannels;
                this._duration = file.Properties.Duration;
                this._bitrate = file.Properties.AudioBitrate;
                this._sampleRate = file.Properties.AudioSampleRate;
                this._bitsPerSample = (byte)file.Properties.BitsPerSample;
                // Fresh collections are created before the codec reader runs, since the readers
                // add to them and a reload must not keep old entries.
                this._tags = new Dictionary<string, List<string>>();
                this._pictures = new List<Picture>();
                switch (file)
                {
                    case TagLib.Mpeg.AudioFile mpegFile:
                        this.ReadMp3File(mpegFile);
                        break;
                    case TagLib.Flac.File flacFile:
                        this.ReadFlacFile(flacFile);
                        break;
                    case TagLib.Ogg.File oggFile:
                        // Opus is told apart from Vorbis by extension, since both reach this case.
                        this.ReadOggFile(oggFile, string.Equals(extension, ".opus", StringComparison.OrdinalIgnoreCase));
                        break;
                    case TagLib.Asf.File asfFile:
                        this.ReadWmaFile(asfFile);
                        break;
                    case TagLib.Mpeg4.File mpeg4File:
                        this.ReadM4aFile(mpeg4File);
                        break;
                }
            }
        }

        /// <summary>
        /// Finds the library name, a space and dotted digits: vendor "libopus 1.3.1" with library
        /// "libopus" gives "Opus 1.3.1"; a null or unmatched vendor gives just the codec name.
        /// </summary>
        private static string GetEncoderVersion(string codec, string library, string vendor)
        {
            Match match = Regex.Match(vendor ?? string.Empty, library + @" (\d+(\.\d+)*)");
            return match.Success ? codec + " " + match.Groups[1].Value : codec;
        }

        /// <summary>
        /// Splits on semicolons and trims each part: "Rock; Pop " gives "Rock" and "Pop", while
        /// empty parts stay, so "a;;b" yields three values.
        /// </summary>
        private static string[] SplitValues(string text)
        {
            return text.Split(';').Select(value => value.Trim()).ToArray();
        }

        private void ReadPictures(IEnumerable<TagLib.IPicture> pictures)
        {
            foreach (TagLib.IPicture picture in pictures)
            {
                // Picture types are cast by number, and the format is detected from the bytes.
                this._pictures.Add(new Picture(picture.Data, (PictureType)picture.Type, picture.Description));
            }
        }

        /// <summary>
        /// Builds new TagLib pictures whose MIME type follows each Format, so a picture of Unknown
        /// format is written as application/octet-stream.
        /// </summary>
        private TagLib.IPicture[] GetTaglibPictures()
        {
            return this._pictures.Select(picture => new TagLib.Picture(new TagLib.ByteVector(picture.Data))
            {
                Type = (TagLib.PictureType)picture.Type,
                Description = picture.Description,
                MimeType = picture.GetMimeType()
            }).ToArray();
        }
    }
}
