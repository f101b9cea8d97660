/*
 * Reads and writes MP3 tags through TagLib's MPEG support. Reading uses ID3v2 frames when an ID3v2
 * tag is on disk and otherwise falls back to the ID3v1 fields. Values pass through AddId3Values,
 * so Latin-1 text can be re-decoded with a configured encoding. GetId3TagName serves both
 * directions: it names a frame when reading and marks which frames writing replaces. Writing
 * clamps the ID3v2 version to the configured range, swaps named frames and pictures for the stored
 * ones, mirrors the result into ID3v1 and saves.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using TagLib.Id3v2;

namespace NTagLib
{
    public partial class TaglibTagger
    {
        /// <summary>
        /// Maps tag names to ID3v2 frame IDs. Names absent here are read from and written to user
        /// text frames under their own name.
        /// </summary>
        private static readonly Dictionary<string, string> _id3Frames = new Dictionary<string, string>
        {
            { "TITLE", "TIT2" },
            { "ARTIST", "TPE1" },
            { "ALBUM", "TALB" },
            { "ALBUMARTIST", "TPE2" },
            { "DATE", "TDRC" },
            { "GENRE", "TCON" },
            { "TRACKNUMBER", "TRCK" },
            { "DISCNUMBER", "TPOS" },
            { "COMPOSER", "TCOM" },
            { "COPYRIGHT", "TCOP" },
            { "COMMENT", "COMM" },
            { "LYRICS", "USLT" }
        };

        private void ReadMp3File(TagLib.Mpeg.AudioFile file)
        {
            this._codec = "MP3";
            this._codecVersion = "MP3";
            // Without ID3v2 on disk, the ID3v1 fields are used and the method returns before
            // reading any pictures.
            if ((file.TagTypesOnDisk & TagLib.TagTypes.Id3v2) == 0)
            {
                TagLib.Tag id3v1Tag = file.GetTag(TagLib.TagTypes.Id3v1, true);
                this.AddId3Values("TITLE", TagLib.StringType.Latin1, id3v1Tag.Title);
                this.AddId3Values("ARTIST", TagLib.StringType.Latin1, id3v1Tag.Performers);
                this.AddId3Values("ALBUM", TagLib.StringType.Latin1, id3v1Tag.Album);
                // A year or track of zero becomes null, so AddId3Values skips it.
                this.AddId3Values("DATE", TagLib.StringType.Latin1, id3v1Tag.Year == 0 ? null : id3v1Tag.Year.ToString());
                this.AddId3Values("GENRE", TagLib.StringType.Latin1, id3v1Tag.Genres);
                this.AddId3Values("TRACKNUMBER", TagLib.StringType.Latin1, id3v1Tag.Track == 0 ? null : id3v1Tag.Track.ToString());
                this.AddId3Values("COMMENT", TagLib.StringType.Latin1, id3v1Tag.Comment);
                return;
            }
            Tag tag = (Tag)file.GetTag(TagLib.TagTypes.Id3v2);
            foreach (Frame frame in tag)
            {
                string name = TaglibTagger.GetId3TagName(frame);
                switch (frame)
                {
                    // Frames whose name resolves to null, such as comments with a description or
                    // unmapped frame IDs, are skipped.
                    case TextInformationFrame text when name != null:
                        this.AddId3Values(name, text.TextEncoding, text.Text);
                        break;
                    case CommentsFrame comment when name != null:
                        this.AddId3Values(name, comment.TextEncoding, comment.Text);
                        break;
                    case UnsynchronisedLyricsFrame lyrics:
                        this.AddId3Values(name, lyrics.TextEncoding, lyrics.Text);
                        break;
                }
            }
            this.ReadPictures(tag.GetFrames<AttachmentFrame>("APIC"));
        }

        private static string GetId3TagName(Frame frame)
        {
            if (frame is UserTextInformationFrame userText)
            {
                // User text frames are named by their uppercased description, so a description of
                // "mood" reads as MOOD.
                return userText.Description.ToUpperInvariant();
            }
            if (frame is CommentsFrame comment && comment.Description.Length != 0)
            {
                // Only comments with an empty description map to COMMENT. Others are left alone on
                // both read and write.
                return null;
            }
            string id = frame.FrameId.ToString();
            return TaglibTagger._id3Frames.FirstOrDefault(pair => pair.Value == id).Key;
        }

        private void AddId3Values(string name, TagLib.StringType encoding, params string[] values)
        {
            foreach (string value in values.Where(value => !string.IsNullOrEmpty(value)))
            {
                // The string is turned back into its Latin-1 bytes and decoded again with
                // ID3Latin1Encoding. For example, byte 0xE9, read as é, becomes whatever that code
                // page maps 0xE9 to.
                if (encoding == TagLib.StringType.Latin1 && TaglibSettings.OverrideID3Latin1EncodingCodepage)
                {
                    this.AddTag(name, TaglibSettings.ID3Latin1Encoding.GetString(Encoding.Latin1.GetBytes(value)));
                }
                else
                {
                    this.AddTag(name, value);
                }
            }
        }

        private List<string> WriteMp3File()
        {
            using (TagLib.Mpeg.AudioFile file = new TagLib.Mpeg.AudioFile(this._fullPath))
            {
                Tag tag = (Tag)file.GetTag(TagLib.TagTypes.Id3v2, true);
                // Clamps the version into the configured range. With limits 3 and 4, a version 2
                // tag becomes 3; with a maximum of 3, a version 4 tag becomes 3.
                tag.Version = (byte)Math.Min(Math.Max(tag.Version, (int)TaglibSettings.MinId3Version), (int)TaglibSettings.MaxId3Version);
                // ToArray takes a snapshot so frames can be removed during the loop. Every frame
                // that has a name is dropped so only the stored tags remain, while unnamed frames
                // stay.
                foreach (Frame frame in tag.ToArray())
                {
                    if (TaglibTagger.GetId3TagName(frame) != null)
                    {
                        tag.RemoveFrame(frame);
                    }
                }
                foreach (KeyValuePair<string, List<string>> pair in this._tags)
                {
                    string id;
                    if (!TaglibTagger._id3Frames.TryGetValue(pair.Key, out id))
                    {
                        tag.AddFrame(new UserTextInformationFrame(pair.Key) { Text = pair.Value.ToArray() });
                    }
                    else if (id == "COMM")
                    {
                        // Each value gets its own frame with an empty description, so it reads
                        // back as COMMENT.
                        pair.Value.ForEach(value => tag.AddFrame(new CommentsFrame(string.Empty, "XXX") { Text = value }));
                    }
                    else if (id == "USLT")
                    {
                        pair.Value.ForEach(value => tag.AddFrame(new UnsynchronisedLyricsFrame(string.Empty, "XXX") { Text = value }));
                    }
                    else
                    {
                        tag.SetTextFrame(id, pair.Value.ToArray());
                    }
                }
                tag.RemoveFrames("APIC");
                foreach (TagLib.IPicture picture in this.GetTaglibPictures())
                {
                    tag.AddFrame(new AttachmentFrame(picture));
                }
                // Copying with overwrite set to true replaces the ID3v1 fields with the new ID3v2
                // values.
                tag.CopyTo(file.GetTag(TagLib.TagTypes.Id3v1, true), true);
                file.Save();
                // Unmapped names fall back to user text frames, so nothing is reported as
                // unwritten.
                return new List<string>();
            }
        }
    }
}
