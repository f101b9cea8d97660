internal static partial class GlobalFunctions
{
    /// <summary>
    /// Maps the vendor string from a Vorbis comment header to a readable encoder name, returning
    /// null for anything it does not recognise, so callers must handle null; a null vendor throws
    /// at the StartsWith call before any comparison runs.
    /// </summary>
    internal static string GetVorbisEncoderName(string vendor)
    {
        // This is a prefix test and runs first, so any vendor beginning with this text gets the
        // same name whatever follows it, and no exact-match branch below is reached for it.
        if (vendor.StartsWith("AO; aoTuV"))
        {
            return "Vorbis aoTuV";
        }

        // The remaining branches use ==, an ordinal, case-sensitive whole-string comparison, so a
        // vendor that differs only in case, trailing whitespace or an added suffix falls through
        // to null.
        if (vendor == "Xiphophorus libVorbis I 20000508")
        {
            return "Vorbis 1.0 Beta 1/2";
        }
        else if (vendor == "Xiphophorus libVorbis I 20001031")
        {
            return "Vorbis 1.0 Beta 3";
        }
        else if (vendor == "Xiphophorus libVorbis I 20010225")
        {
            return "Vorbis 1.0 Beta 4";
        }
        else if (vendor == "Xiphophorus libVorbis I 20010615")
        {
            return "Vorbis 1.0 RC1";
        }
        else if (vendor == "Xiphophorus libVorbis I 20010813")
        {
            return "Vorbis 1.0 RC2";
        }
        else if (vendor == "Xiphophorus libVorbis I 20011217")
        {
            return "Vorbis 1.0 RC3";
        }
        else if (vendor == "Xiphophorus libVorbis I 20011231")
        {
            // This vendor string and the previous one both return the same name, so the result
            // cannot be mapped back to a single vendor string.
            return "Vorbis 1.0 RC3";
        }
        else if (vendor == "Xiph.Org libVorbis I 20020717")
        {
            return "Vorbis 1.0.0";
        }
        else if (vendor == "Xiph.Org libVorbis I 20030909")
        {
            return "Vorbis 1.0.1";
        }
        else if (vendor == "Xiph.Org libVorbis I 20040629")
        {
            return "Vorbis 1.1.0";
        }
        else if (vendor == "Xiph.Org libVorbis I 20050304")
        {
            return "Vorbis 1.1.1/2";
        }
        else if (vendor == "Xiph.Org libVorbis I 20070622")
        {
            return "Vorbis 1.2.0";
        }
        else if (vendor == "Xiph.Org libVorbis I 20080501")
        {
            return "Vorbis 1.2.1";
        }
        else if (vendor == "Xiph.Org libVorbis I 20090624")
        {
            return "Vorbis 1.2.2";
        }
        else if (vendor == "Xiph.Org libVorbis I 20090709")
        {
            return "Vorbis 1.2.3";
        }
        else if (vendor == "Xiph.Org libVorbis I 20100325 (Everywhere)")
        {
            return "Vorbis 1.3.1";
        }
        else if (vendor == "Xiph.Org libVorbis I 20101101 (Schaufenugget)")
        {
            return "Vorbis 1.3.2";
        }
        else if (vendor == "Xiph.Org libVorbis I 20120203 (Omnipresent)")
        {
            return "Vorbis 1.3.3";
        }
        else if (vendor == "Xiph.Org libVorbis I 20140122 (Turpakäräjiin)")
        {
            // Non-ASCII characters must match code unit for code unit, so the vendor text has to
            // be decoded to the same characters for this branch to match.
            return "Vorbis 1.3.4";
        }
        else if (vendor == "Xiph.Org libVorbis I 20150105 (⛄⛄⛄⛄)")
        {
            return "Vorbis 1.3.5";
        }
        else if (vendor == "Xiph.Org libVorbis I 20180316 (Now 100% fewer shells)")
        {
            return "Vorbis 1.3.6";
        }
        else if (vendor == "Xiph.Org libVorbis I 20200704 (Reducing Environment)")
        {
            return "Vorbis 1.3.7";
        }
        else
        {
            // Any unlisted vendor, including an empty string, ends here with null rather than a
            // fallback name.
            return null;
        }
    }
}
