/*
 * ID3v2 versions, valued so they compare directly against the tag's version byte when clamping.
 */
namespace NTagLib
{
    public enum Id3Version
    {
        id3v23 = 3,
        id3v24 = 4
    }
}
