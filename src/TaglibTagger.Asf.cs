/*
 * Maps common tag names to WMA attributes for reading and writing through TagLib's ASF support. A
 * reflection lookup decides the route for each name: if the attribute is a
 * ContentDescriptionObject property it goes through that property, and otherwise through extended
 * descriptors. Reading fills the shared tag and picture collections from an opened file. Writing
 * reopens the file at _fullPath, overwrites every mapped attribute from those collections,
 * replaces the pictures and saves.
 */
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace NTagLib
{
    public partial class TaglibTagger
    {
        /// <summary>
        /// Keys are the tagger's tag names. Values are either ContentDescriptionObject property
        /// names or descriptor names, told apart by the GetProperty lookup where they are used.
        /// </summary>
        private static readonly Dictionary<string, string> _wmaAttributes = new Dictionary<string, string>
        {
            { "TITLE", "Title" },
            { "ARTIST", "Author" },
            { "COMMENT", "Description" },
            { "COPYRIGHT", "Copyright" },
            { "ALBUM", "WM/AlbumTitle" },
            { "ALBUMARTIST", "WM/AlbumArtist" },
            { "DATE", "WM/Year" },
            { "GENRE", "WM/Genre" },
            { "TRACKNUMBER", "WM/TrackNumber" },
            { "DISCNUMBER", "WM/PartOfSet" },
            { "COMPOSER", "WM/Composer" },
            { "LYRICS", "WM/Lyrics" }
        };

        private void ReadWmaFile(TagLib.Asf.File file)
        {
            this._codec = "WMA";
            this._codecVersion = string.IsNullOrEmpty(file.Properties.Description) ? "WMA" : file.Properties.Description;
            TagLib.Asf.Tag tag = (TagLib.Asf.Tag)file.GetTag(TagLib.TagTypes.Asf);
            foreach (KeyValuePair<string, string> attribute in TaglibTagger._wmaAttributes)
            {
                PropertyInfo property = typeof(TagLib.Asf.ContentDescriptionObject).GetProperty(attribute.Value);
                // Several descriptors for one name are joined with "; " into a single text before
                // SplitValues receives it.
                string text = property != null ? (string)property.GetValue(tag.ContentDescriptionObject) : string.Join("; ", tag.GetDescriptors(attribute.Value));
                if (!string.IsNullOrEmpty(text))
                {
                    this.AddTag(attribute.Key, TaglibTagger.SplitValues(text));
                }
            }
            this.ReadPictures(tag.Pictures);
        }

        private List<string> WriteWmaFile()
        {
            using (TagLib.Asf.File file = new TagLib.Asf.File(this._fullPath))
            {
                TagLib.Asf.Tag tag = (TagLib.Asf.Tag)file.GetTag(TagLib.TagTypes.Asf);
                foreach (KeyValuePair<string, string> attribute in TaglibTagger._wmaAttributes)
                {
                    List<string> values;
                    // Multiple values are joined with "; ". A name with no stored values gives
                    // null, which is still written, so every mapped attribute is overwritten.
                    string text = this._tags.TryGetValue(attribute.Key, out values) ? string.Join("; ", values) : null;
                    PropertyInfo property = typeof(TagLib.Asf.ContentDescriptionObject).GetProperty(attribute.Value);
                    if (property != null)
                    {
                        property.SetValue(tag.ContentDescriptionObject, text);
                    }
                    else
                    {
                        tag.SetDescriptorString(text, attribute.Value);
                    }
                }
                tag.Pictures = this.GetTaglibPictures();
                file.Save();
                // Names outside the map were not written, and they are returned to the caller.
                return this._tags.Keys.Where(name => !TaglibTagger._wmaAttributes.ContainsKey(name)).ToList();
            }
        }
    }
}
