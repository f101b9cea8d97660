/*
 * Reads and writes MP4 audio metadata through TagLib's Apple tag. Reading picks the codec from the
 * first audio sample entry and copies mapped items, track and disc numbers, iTunes freeform items
 * and covers into _tags and _pictures. Writing reopens the file at _fullPath, clears those items
 * and rebuilds them from the same collections; unmapped keys become freeform items.
 */
using System.Collections.Generic;
using System.Linq;
using TagLib.Mpeg4;

namespace NTagLib
{
    public partial class TaglibTagger
    {
        /// <summary>
        /// Marks freeform items this code reads and rewrites; freeform items with any other mean
        /// are left untouched.
        /// </summary>
        private const string ITunesMean = "com.apple.iTunes";

        // TagLibSharp reads a three-letter item type as that type with © before it.
        private static readonly Dictionary<string, string> _m4aItems = new Dictionary<string, string>
        {
            { "TITLE", "nam" },
            { "ARTIST", "ART" },
            { "ALBUM", "alb" },
            { "ALBUMARTIST", "aART" },
            { "DATE", "day" },
            { "GENRE", "gen" },
            { "COMPOSER", "wrt" },
            { "COMMENT", "cmt" },
            { "LYRICS", "lyr" },
            { "COPYRIGHT", "cprt" },
            { "TRACKNUMBER", "trkn" },
            { "DISCNUMBER", "disk" }
        };

        /// <summary>
        /// Throws NotSupportedFileFormatException unless the first audio sample entry is mp4a (AAC)
        /// or alac (ALAC); a file with no audio entry throws too.
        /// </summary>
        private void ReadM4aFile(TagLib.Mpeg4.File file)
        {
            IsoAudioSampleEntry entry = file.Properties.Codecs.OfType<IsoAudioSampleEntry>().FirstOrDefault();
            string boxType = entry?.BoxType.ToString();
            this._codec = boxType == "mp4a" ? "AAC" : boxType == "alac" ? "ALAC" : null;
            if (this._codec == null)
            {
                throw new NotSupportedFileFormatException(ResourceStrings.GetString("FileFormatNotSupported"));
            }
            this._codecVersion = this._codec;
            // Replaces the bits per sample ReadTags took from the general properties; the cast
            // keeps the low eight bits.
            this._bitsPerSample = (byte)entry.AudioSampleSize;
            AppleTag tag = (AppleTag)file.GetTag(TagLib.TagTypes.Apple, true);
            foreach (KeyValuePair<string, string> item in TaglibTagger._m4aItems)
            {
                string[] values = tag.GetText(item.Value);
                if (values.Length > 0)
                {
                    this.AddTag(item.Key, values);
                }
            }
            // Track 3 of 12 gives "3/12", a count of 0 gives "3", and number 0 adds nothing.
            this.AddNumberTag("TRACKNUMBER", tag.Track, tag.TrackCount);
            this.AddNumberTag("DISCNUMBER", tag.Disc, tag.DiscCount);
            foreach (string name in TaglibTagger.GetITunesNames(tag))
            {
                foreach (AppleDataBox box in tag.DataBoxes(ITunesMean, name).Where(box => box.Text != null))
                {
                    // Freeform names become upper-case keys, and "Happy; Calm" becomes two values.
                    this.AddTag(name.ToUpperInvariant(), TaglibTagger.SplitValues(box.Text));
                }
            }
            foreach (AppleDataBox box in tag.DataBoxes("covr"))
            {
                this._pictures.Add(new Picture(box.Data, (PictureFormat)box.Flags));
            }
        }

        private void AddNumberTag(string name, uint number, uint count)
        {
            if (number != 0)
            {
                this.AddTag(name, count == 0 ? number.ToString() : number + "/" + count);
            }
        }

        /// <summary>
        /// Appending a slash guarantees a second part: "3/12" gives 3 and 12, "3" gives 3 and 0,
        /// and null becomes "/" and gives 0 and 0. A part that fails to parse becomes 0.
        /// </summary>
        private static uint[] ParseNumbers(string value)
        {
            string[] parts = (value + "/").Split('/');
            uint number;
            uint count;
            uint.TryParse(parts[0], out number);
            uint.TryParse(parts[1], out count);
            return new uint[] { number, count };
        }

        /// <summary>
        /// Lists the name text of every "----" box whose mean child equals ITunesMean, in tag order
        /// and with original casing.
        /// </summary>
        private static List<string> GetITunesNames(AppleTag tag)
        {
            return tag.Where(box => box.BoxType == "----" && (box.GetChild("mean") as AppleAdditionalInfoBox)?.Text == ITunesMean)
                .Select(box => ((AppleAdditionalInfoBox)box.GetChild("name")).Text).ToList();
        }

        private List<string> WriteM4aFile()
        {
            using (TagLib.Mpeg4.File file = new TagLib.Mpeg4.File(this._fullPath))
            {
                AppleTag tag = (AppleTag)file.GetTag(TagLib.TagTypes.Apple, true);
                // Kept so a key is written back with the file's own casing: key MOOD reuses an
                // existing "Mood".
                List<string> names = TaglibTagger.GetITunesNames(tag);
                foreach (string name in names)
                {
                    // A null value removes each existing freeform item, so keys deleted from _tags
                    // vanish from the file.
                    tag.SetDashBox(ITunesMean, name, null);
                }
                foreach (string type in TaglibTagger._m4aItems.Values)
                {
                    tag.ClearData(type);
                }
                foreach (KeyValuePair<string, List<string>> pair in this._tags)
                {
                    string type;
                    if (!TaglibTagger._m4aItems.TryGetValue(pair.Key, out type))
                    {
                        // Values are joined with "; ", which SplitValues undoes on read.
                        tag.SetDashBox(ITunesMean, names.FirstOrDefault(name => name.ToUpperInvariant() == pair.Key) ?? pair.Key, string.Join("; ", pair.Value));
                    }
                    else if (type == "trkn")
                    {
                        // Only the first value is parsed; an empty list gives null, so track and
                        // count both become 0.
                        uint[] numbers = TaglibTagger.ParseNumbers(pair.Value.FirstOrDefault());
                        tag.TrackCount = numbers[1];
                        tag.Track = numbers[0];
                    }
                    else if (type == "disk")
                    {
                        uint[] numbers = TaglibTagger.ParseNumbers(pair.Value.FirstOrDefault());
                        tag.DiscCount = numbers[1];
                        tag.Disc = numbers[0];
                    }
                    else
                    {
                        tag.SetText(type, pair.Value.ToArray());
                    }
                }
                // Covers are always cleared, then rewritten from _pictures with each format byte
                // as box type.
                tag.ClearData("covr");
                if (this._pictures.Count > 0)
                {
                    tag.SetData("covr", this._pictures.Select(picture => new AppleDataBox(new TagLib.ByteVector(picture.Data), picture.GetAtomDataType())).ToArray());
                }
                file.Save();
                // Every key is stored one way or another, so no key is reported as unwritten.
                return new List<string>();
            }
        }
    }
}
