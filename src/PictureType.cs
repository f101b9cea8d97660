/*
 * Picture roles. Members take implicit values 0 through 20 in declared order, so inserting or
 * reordering members shifts every later value.
 */
namespace NTagLib
{
    public enum PictureType
    {
        Other,
        FileIcon,
        OtherFileIcon,
        FrontCover,
        BackCover,
        LeafletPage,
        Media,
        LeadArtist,
        Artist,
        Conductor,
        Band,
        Composer,
        Lyricist,
        RecordingLocation,
        DuringRecording,
        DuringPerformance,
        MovieScreenCapture,
        ColouredFish,
        Illustration,
        BandLogo,
        PublisherLogo
    }
}
