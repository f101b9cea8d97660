using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text.RegularExpressions;

namespace NTagLib
{
    public partial class TaglibTagger
    {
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
                this._channels = (byte)file.Properties.AudioChannels;
                this._duration = file.Properties.Duration;
                this._bitrate = file.Properties.AudioBitrate;
                this._sampleRate = file.Properties.AudioSampleRate;
                this._bitsPerSample = (byte)file.Properties.BitsPerSample;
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

        private static string GetEncoderVersion(string codec, string library, string vendor)
        {
            Match match = Regex.Match(vendor ?? string.Empty, library + @" (\d+(\.\d+)*)");
            return match.Success ? codec + " " + match.Groups[1].Value : codec;
        }

        private static string[] SplitValues(string text)
        {
            return text.Split(';').Select(value => value.Trim()).ToArray();
        }

        private void ReadPictures(IEnumerable<TagLib.IPicture> pictures)
        {
            foreach (TagLib.IPicture picture in pictures)
            {
                this._pictures.Add(new Picture(picture.Data, (PictureType)picture.Type, picture.Description));
            }
        }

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
