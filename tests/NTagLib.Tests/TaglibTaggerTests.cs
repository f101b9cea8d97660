/*
 * Exercises TaglibTagger end to end against sample files, each copied fresh for its test. It reads
 * stream properties, tags and pictures from FLAC, Ogg Vorbis, Opus, MP3, WMA and MP4 files, then
 * edits, saves and rereads them. Saves are checked by opening a second tagger, or TagLib itself,
 * on the same path. The list SaveTags returns of names it could not write is compared with what
 * each format can hold. Other tests cover the files the constructor refuses, ReloadTags discarding
 * edits and ChangeSource redirecting saves.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Xunit;

namespace NTagLib.Tests
{
    public class TaglibTaggerTests
    {
        /// <summary>
        /// Short data that Picture detects as JPEG. After a save it is compared byte for byte.
        /// </summary>
        private static readonly byte[] Jpeg = { 0xFF, 0xD8, 0xFF, 0xE0, 0x00, 0x10 };

        /// <summary>
        /// Flattens a tag dictionary to text with the keys sorted and the values left in order. Two
        /// taggers therefore match whatever their key order, but not if their value order differs.
        /// For example {"B":["x","y"],"A":["z"]} gives "A=z\nB=x|y".
        /// </summary>
        private static string Describe(Dictionary<string, List<string>> tags)
        {
            return string.Join("\n", tags.OrderBy(tag => tag.Key).Select(tag => tag.Key + "=" + string.Join("|", tag.Value)));
        }

        [Theory]
        [InlineData("test.flac", "FLAC", "FLAC 1.4.2", 1, 16, "Flac Title", 1)]
        [InlineData("test.ogg", "Vorbis", "Vorbis 1.3.7", 1, 0, "Ogg Title", 0)]
        [InlineData("test.opus", "Opus", "Opus 1.3.1", 1, 0, "Opus Title", 1)]
        [InlineData("test.mp3", "MP3", "MP3", 1, 0, "Mp3 Title", 1)]
        [InlineData("test.wma", "WMA", "Microsoft WMA2 Audio", 1, 16, "Wma Title", 0)]
        [InlineData("test.m4a", "AAC", "AAC", 2, 16, "M4a Title", 1)]
        [InlineData("alac.m4a", "ALAC", "ALAC", 1, 16, "Alac Title", 0)]
        public void ReadsPropertiesTagsAndPictures(string name, string codec, string codecVersion, int channels, int bitsPerSample, string title, int pictures)
        {
            // Every sample shares an 8000 Hz rate and a length over 0.9 s, so only codec,
            // channels, bit depth, title and picture count vary by row. Assert.All passes
            // trivially for rows with no pictures.
            TaglibTagger tagger = new TaglibTagger(TestFiles.Copy(name));

            Assert.Equal(codec, tagger.Codec);
            Assert.Equal(codecVersion, tagger.CodecVersion);
            Assert.Equal(channels, tagger.Channels);
            Assert.Equal(bitsPerSample, tagger.BitsPerSample);
            Assert.Equal(8000, tagger.SampleRate);
            Assert.True(tagger.Duration > TimeSpan.FromSeconds(0.9));
            Assert.Equal(new[] { title }, tagger.GetTagValues("TITLE"));
            Assert.Equal(pictures, tagger.Pictures.Count);
            Assert.All(tagger.Pictures, picture => Assert.NotEqual(PictureFormat.Unknown, picture.Format));
        }

        [Fact]
        public void ReadsVorbisCommentValuesInTheFileOrder()
        {
            TaglibTagger tagger = new TaglibTagger(TestFiles.Copy("test.flac"));

            // The FLAC sample holds two ARTIST comments, and reading must keep their order.
            Assert.Equal(new[] { "Artist One", "Artist Two" }, tagger.GetTagValues("ARTIST"));
            Assert.Equal(PictureType.FrontCover, tagger.Pictures[0].Type);
            Assert.Equal("Front", tagger.Pictures[0].Description);
        }

        [Theory]
        [InlineData("test.flac", "Cover", true)]
        [InlineData("test.ogg", "Cover", true)]
        [InlineData("test.opus", "Cover", true)]
        [InlineData("test.mp3", "Cover", true)]
        [InlineData("test.wma", "Cover", false)]
        [InlineData("test.m4a", null, true)]
        public void SavedEditsAreReadBack(string name, string description, bool keepsCustomNames)
        {
            string path = TestFiles.Copy(name);
            // One pass covers replacing a value, appending to a multi-valued name, removing a
            // name, adding a custom name and swapping all pictures for one.
            TaglibTagger tagger = new TaglibTagger(path);
            tagger.ReplaceTag("ARTIST", "First Artist");
            tagger.AddTag("ARTIST", "Second Artist");
            tagger.RemoveTag("TITLE");
            tagger.AddTag("MOOD", "Calm");
            tagger.Pictures.Clear();
            tagger.Pictures.Add(new Picture(Jpeg, PictureType.FrontCover, "Cover"));

            List<string> notWritten = tagger.SaveTags();

            // WMA is the only row that cannot keep the custom MOOD name, so SaveTags reports it.
            // Dropping MOOD from the in-memory tags makes the expected dictionary match what was
            // written.
            Assert.Equal(keepsCustomNames ? new string[0] : new[] { "MOOD" }, notWritten);
            if (!keepsCustomNames)
            {
                tagger.RemoveTag("MOOD");
            }
            TaglibTagger reread = new TaglibTagger(path);
            Assert.Equal(Describe(tagger.Tags), Describe(reread.Tags));
            Picture picture = Assert.Single(reread.Pictures);
            Assert.Equal(Jpeg, picture.Data);
            Assert.Equal(PictureType.FrontCover, picture.Type);
            Assert.Equal(PictureFormat.JPEG, picture.Format);
            // The MP4 row expects a null description back even though "Cover" was set.
            Assert.Equal(description, picture.Description);
        }

        [Fact]
        public void ITunesFreeFormValuesAreReplacedUnderTheirOwnName()
        {
            string path = TestFiles.Copy("test.m4a");
            using (TagLib.File file = TagLib.File.Create(path))
            {
                TagLib.Mpeg4.AppleTag tag = (TagLib.Mpeg4.AppleTag)file.GetTag(TagLib.TagTypes.Apple);
                // Builds a free-form iTunes entry named "Artists" that holds two data boxes, A and
                // B, so the replace below must clear both values.
                tag.SetDashBox("com.apple.iTunes", "Artists", "A");
                tag.First(box => box.BoxType == "----").AddChild(new TagLib.Mpeg4.AppleDataBox(TagLib.ByteVector.FromString("B", TagLib.StringType.UTF8), 1));
                file.Save();
            }
            TaglibTagger tagger = new TaglibTagger(path);
            tagger.ReplaceTag("ARTISTS", "C");

            tagger.SaveTags();

            using (TagLib.File file = TagLib.File.Create(path))
            {
                // Only "C" may remain under the stored "Artists" name, with no second entry left
                // beside the old one.
                Assert.Equal(new[] { "C" }, ((TagLib.Mpeg4.AppleTag)file.GetTag(TagLib.TagTypes.Apple)).DataBoxes("com.apple.iTunes", "Artists").Select(box => box.Text));
            }
        }

        [Fact]
        public void VorbisCommentNamesThatCannotBeWrittenAreReturned()
        {
            string path = TestFiles.Copy("test.ogg");
            TaglibTagger tagger = new TaglibTagger(path);
            // An equals sign, an empty name and a tilde are all names this format refuses.
            // SaveTags returns them in the order they were added, and the reread keys show only
            // the file's existing names, in this order.
            tagger.AddTag("A=B", "1");
            tagger.AddTag(string.Empty, "2");
            tagger.AddTag("TILDE~", "3");

            Assert.Equal(new[] { "A=B", string.Empty, "TILDE~" }, tagger.SaveTags());
            Assert.Equal(new[] { "GENRE", "TITLE", "ARTIST" }, new TaglibTagger(path).Tags.Keys);
        }

        [Fact]
        public void ReadTagsRejectsWhatItCannotRead()
        {
            // Copying the FLAC only provides a fresh directory and path. Its content is replaced
            // with plain text at once.
            string text = TestFiles.Copy("test.flac", "notes.txt");
            File.WriteAllText(text, "not audio at all, only some text");
            string flac = Path.ChangeExtension(text, ".flac");
            File.Copy(text, flac);

            // Four distinct failures are checked: a path that was never created, a .txt extension,
            // text stored under a .flac extension, and the opus.m4a sample.
            Assert.Throws<FileNotFoundException>(() => new TaglibTagger(Path.ChangeExtension(text, ".mp3")));
            Assert.Throws<NotSupportedFileFormatException>(() => new TaglibTagger(text));
            Assert.Throws<InvalidFileFormatException>(() => new TaglibTagger(flac));
            Assert.Throws<NotSupportedFileFormatException>(() => new TaglibTagger(TestFiles.Copy("opus.m4a")));
        }

        [Fact]
        public void ReloadTagsDropsUnsavedEdits()
        {
            TaglibTagger tagger = new TaglibTagger(TestFiles.Copy("test.ogg"));
            tagger.ReplaceTag("TITLE", "Unsaved");
            tagger.Pictures.Add(new Picture(Jpeg, PictureType.FrontCover, null));

            // Reloading rereads the file, so the title reverts and the added picture is gone,
            // since the Ogg sample has no pictures.
            tagger.ReloadTags();

            Assert.Equal(new[] { "Ogg Title" }, tagger.GetTagValues("TITLE"));
            Assert.Empty(tagger.Pictures);
        }

        [Fact]
        public void ChangeSourceSavesToTheNewFileOnly()
        {
            string original = TestFiles.Copy("test.mp3");
            // Each copy lands in its own temporary directory, so the two paths differ even though
            // both end in test.mp3.
            string copy = TestFiles.Copy("test.mp3");
            TaglibTagger tagger = new TaglibTagger(original);
            tagger.ReplaceTag("TITLE", "Copy Title");

            // Edits made before the switch carry over and are saved to the copy, while the
            // original keeps its title.
            tagger.ChangeSource(copy, false);
            tagger.SaveTags();

            Assert.Equal(copy, tagger.Source);
            Assert.Equal(new[] { "Copy Title" }, new TaglibTagger(copy).GetTagValues("TITLE"));
            Assert.Equal(new[] { "Mp3 Title" }, new TaglibTagger(original).GetTagValues("TITLE"));
            // A .ogg path that was never created is refused with ArgumentException when the flag
            // is true.
            Assert.Throws<ArgumentException>(() => tagger.ChangeSource(Path.ChangeExtension(copy, ".ogg"), true));
        }
    }
}
