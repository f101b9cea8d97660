/*
 * Checks how the static TaglibSettings change MP3 handling: which ID3v2 version SaveTags writes,
 * which code page decodes Latin-1 ID3 text, and that ID3v1 is read when no ID3v2 tag exists. Each
 * test edits or inspects the file through TagLib directly and checks what TaglibTagger reads or
 * writes. A test that changes a setting restores it in a finally block.
 */
using System.Text;
using Xunit;

namespace NTagLib.Tests
{
    public class Mp3Tests
    {
        /// <summary>
        /// Opens the file with TagLib rather than TaglibTagger, so the version asserted is the one
        /// on disk. The cast assumes the file has an ID3v2 tag.
        /// </summary>
        private static byte ReadId3v2Version(string path)
        {
            using (TagLib.File file = TagLib.File.Create(path))
            {
                return ((TagLib.Id3v2.Tag)file.GetTag(TagLib.TagTypes.Id3v2)).Version;
            }
        }

        [Fact]
        public void SettingsBoundTheId3v2VersionWritten()
        {
            string path = TestFiles.Copy("test.mp3");
            TaglibTagger tagger = new TaglibTagger(path);
            try
            {
                // With no settings changed, the file comes out as v2.3 (3). Raising the minimum to
                // v2.4 gives 4, and capping the maximum at v2.3 gives 3 again.
                tagger.SaveTags();
                Assert.Equal(3, ReadId3v2Version(path));

                TaglibSettings.MinId3Version = Id3Version.id3v24;
                tagger.SaveTags();
                Assert.Equal(4, ReadId3v2Version(path));

                TaglibSettings.MinId3Version = Id3Version.id3v23;
                TaglibSettings.MaxId3Version = Id3Version.id3v23;
                tagger.SaveTags();
                Assert.Equal(3, ReadId3v2Version(path));
            }
            finally
            {
                // The settings are static and shared by every test, so the min v2.3 and max v2.4
                // range is put back even when an assertion fails.
                TaglibSettings.MinId3Version = Id3Version.id3v23;
                TaglibSettings.MaxId3Version = Id3Version.id3v24;
            }
        }

        [Fact]
        public void Latin1TextIsDecodedWithTheEncodingSet()
        {
            string path = TestFiles.Copy("test.mp3");
            using (TagLib.File file = TagLib.File.Create(path))
            {
                // Stores the title as a single Latin-1 character, so the tagger must decode the
                // raw byte with whatever encoding the settings name.
                TagLib.Id3v2.TextInformationFrame frame = TagLib.Id3v2.TextInformationFrame.Get((TagLib.Id3v2.Tag)file.GetTag(TagLib.TagTypes.Id3v2), "TIT2", true);
                frame.TextEncoding = TagLib.StringType.Latin1;
                frame.Text = new[] { "\u00C0" };
                file.Save();
            }
            Encoding encoding = TaglibSettings.ID3Latin1Encoding;
            try
            {
                // Under code page 1251 the same stored byte reads as a different character.
                // Turning the override off returns the character as it was written.
                TaglibSettings.ID3Latin1Encoding = Encoding.GetEncoding(1251);
                Assert.Equal(new[] { "\u0410" }, new TaglibTagger(path).GetTagValues("TITLE"));

                TaglibSettings.OverrideID3Latin1EncodingCodepage = false;
                Assert.Equal(new[] { "\u00C0" }, new TaglibTagger(path).GetTagValues("TITLE"));
            }
            finally
            {
                TaglibSettings.ID3Latin1Encoding = encoding;
                TaglibSettings.OverrideID3Latin1EncodingCodepage = true;
            }
        }

        [Fact]
        public void Id3v1IsReadWhenThereIsNoId3v2Tag()
        {
            string path = TestFiles.Copy("test.mp3");
            using (TagLib.File file = TagLib.File.Create(path))
            {
                // With ID3v2 removed only the ID3v1 tag is left, so the tagger must fall back to
                // it. The numeric track comes back as the string "7", and no pictures are read.
                file.RemoveTags(TagLib.TagTypes.Id3v2);
                TagLib.Tag id3v1 = file.GetTag(TagLib.TagTypes.Id3v1, true);
                id3v1.Title = "Old Title";
                id3v1.Track = 7;
                file.Save();
            }

            TaglibTagger tagger = new TaglibTagger(path);

            Assert.Equal(new[] { "Old Title" }, tagger.GetTagValues("TITLE"));
            Assert.Equal(new[] { "7" }, tagger.GetTagValues("TRACKNUMBER"));
            Assert.Empty(tagger.Pictures);
        }
    }
}
