/*
 * List of TagLib's audio genre names, copied in TagLib's own order and sorted with the default
 * string comparer unless false is passed.
 */
using System.Collections.Generic;
using System.Reflection;

namespace NTagLib
{
    [DefaultMember("Item")]
    public sealed class ID3v1GenresCollection : List<string>
    {
        public ID3v1GenresCollection() : this(true)
        {
        }

        public ID3v1GenresCollection(bool sort) : base(TagLib.Genres.Audio)
        {
            if (sort)
            {
                this.Sort();
            }
        }
    }
}
