/*
 * Image formats a picture can carry, with Unknown as the default zero.
 */
namespace NTagLib
{
    public enum PictureFormat
    {
        Unknown,
        GIF = 12,
        JPEG = 13,
        PNG = 14,
        BMP = 27
    }
}
