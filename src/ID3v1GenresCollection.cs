namespace NTagLib
{
    public sealed partial class ID3v1GenresCollection
    {
        public ID3v1GenresCollection(bool sort) : base(TagLib.Genres.Audio)
        {
            if (sort)
            {
                this.Sort();
            }
        }
    }
}
