/*
 * Checks that a Picture works out its format, MIME type and atom data type from its data bytes,
 * given only the data, a fixed type and a null description.
 */
using Xunit;

namespace NTagLib.Tests
{
    public class PictureTests
    {
        [Theory]
        [InlineData(new byte[] { 0xFF, 0xD8, 0xFF, 0xE0 }, PictureFormat.JPEG, "image/jpeg", 13)]
        [InlineData(new byte[] { 0x89, 0x50, 0x4E, 0x47, 0x0D, 0x0A, 0x1A, 0x0A, 0x00 }, PictureFormat.PNG, "image/png", 14)]
        [InlineData(new byte[] { 0x47, 0x49, 0x46, 0x38, 0x39 }, PictureFormat.GIF, "image/gif", 12)]
        [InlineData(new byte[] { 0x42, 0x4D, 0x00 }, PictureFormat.BMP, "image/bmp", 27)]
        [InlineData(new byte[] { 0xFF, 0xD8, 0xFF }, PictureFormat.Unknown, "application/octet-stream", 0)]
        public void FormatMimeTypeAndAtomDataTypeComeFromTheData(byte[] data, PictureFormat format, string mimeType, byte atomDataType)
        {
            Picture picture = new Picture(data, PictureType.FrontCover, null);

            Assert.Equal(format, picture.Format);
            Assert.Equal(mimeType, picture.GetMimeType());
            Assert.Equal(atomDataType, picture.GetAtomDataType());
        }
    }
}
