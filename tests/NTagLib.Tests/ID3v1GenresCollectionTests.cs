/*
 * Checks that ID3v1GenresCollection keeps TagLib's genre order when told not to sort and otherwise
 * matches a current-culture ordering of the same names.
 */
using System;
using System.Linq;
using Xunit;

namespace NTagLib.Tests
{
    public class ID3v1GenresCollectionTests
    {
        [Fact]
        public void GenresAreSortedOrInID3v1NumberOrder()
        {
            ID3v1GenresCollection byNumber = new ID3v1GenresCollection(false);
            ID3v1GenresCollection sorted = new ID3v1GenresCollection();

            // Unsorted, the index equals the ID3v1 genre number: 0 is Blues and 17 is Rock.
            Assert.Equal("Blues", byNumber[0]);
            Assert.Equal("Rock", byNumber[17]);
            // List.Sort's default string comparer is culture-sensitive, so the sorted list must
            // equal this current-culture ordering.
            Assert.Equal(byNumber.OrderBy(genre => genre, StringComparer.CurrentCulture), sorted);
        }
    }
}
