/*
 * Reads and writes Vorbis comments for FLAC, Ogg Vorbis and Opus files. Reading sets the codec and
 * version, copies every comment field except the picture field into _tags and collects pictures;
 * writing reopens the file at _fullPath, replaces all comments from _tags and pictures from
 * _pictures, saves, and returns the keys it could not store.
 */
using System.Collections.Generic;
using System.Linq;

namespace NTagLib
{
    public partial class TaglibTagger
    {
        private void ReadFlacFile(TagLib.Flac.File file)
        {
            TagLib.Ogg.XiphComment comment = (TagLib.Ogg.XiphComment)file.GetTag(TagLib.TagTypes.Xiph, true);
            this._codec = "FLAC";
            // The vendor string "reference libFLAC 1.3.2" gives "FLAC 1.3.2".
            this._codecVersion = TaglibTagger.GetEncoderVersion("FLAC", "libFLAC", comment.VendorId);
            this.ReadXiphComment(comment);
            this.ReadPictures(file.GetTag(TagLib.TagTypes.FlacMetadata).Pictures);
        }

        private void ReadOggFile(TagLib.Ogg.File file, bool opus)
        {
            TagLib.Ogg.XiphComment comment = (TagLib.Ogg.XiphComment)file.GetTag(TagLib.TagTypes.Xiph);
            if (opus)
            {
                this._codec = "Opus";
                this._codecVersion = TaglibTagger.GetEncoderVersion("Opus", "libopus", comment.VendorId);
            }
            else
            {
                this._codec = "Vorbis";
                this._codecVersion = GlobalFunctions.GetVorbisEncoderName(comment.VendorId);
            }
            this.ReadXiphComment(comment);
            this.ReadPictures(comment.Pictures);
        }

        private void ReadXiphComment(TagLib.Ogg.XiphComment comment)
        {
            foreach (string name in comment)
            {
                // Skipped because pictures are read through the Pictures property instead.
                if (name != "METADATA_BLOCK_PICTURE")
                {
                    this.AddTag(name, comment.GetField(name));
                }
            }
        }

        /// <summary>
        /// Clears every field first, then writes each key made only of characters from space to '}'
        /// other than '='. Keys that are empty or hold '=', control characters, '~' or non-ASCII
        /// characters are returned and so are dropped from the file.
        /// </summary>
        private List<string> WriteXiphComment(TagLib.Ogg.XiphComment comment)
        {
            comment.Clear();
            List<string> notWritten = new List<string>();
            foreach (KeyValuePair<string, List<string>> tag in this._tags)
            {
                if (tag.Key.Length == 0 || tag.Key.Any(character => character < ' ' || character > '}' || character == '='))
                {
                    notWritten.Add(tag.Key);
                }
                else
                {
                    comment.SetField(tag.Key, tag.Value.ToArray());
                }
            }
            return notWritten;
        }

        private List<string> WriteFlacFile()
        {
            using (TagLib.Flac.File file = new TagLib.Flac.File(this._fullPath))
            {
                List<string> notWritten = this.WriteXiphComment((TagLib.Ogg.XiphComment)file.GetTag(TagLib.TagTypes.Xiph, true));
                // FLAC pictures go to the FLAC metadata tag, while Ogg pictures go into the
                // comment itself.
                file.GetTag(TagLib.TagTypes.FlacMetadata).Pictures = this.GetTaglibPictures();
                file.Save();
                return notWritten;
            }
        }

        private List<string> WriteOggFile()
        {
            using (TagLib.Ogg.File file = new TagLib.Ogg.File(this._fullPath))
            {
                TagLib.Ogg.XiphComment comment = (TagLib.Ogg.XiphComment)file.GetTag(TagLib.TagTypes.Xiph);
                List<string> notWritten = this.WriteXiphComment(comment);
                comment.Pictures = this.GetTaglibPictures();
                file.Save();
                return notWritten;
            }
        }

        /// <summary>
        /// Opus files are Ogg files, so they share the Ogg writer.
        /// </summary>
        private List<string> WriteOpusFile()
        {
            return this.WriteOggFile();
        }
    }
}
