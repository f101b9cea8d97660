/*
 * Command-line example: with no arguments it prints usage and the extension and file pairs from
 * TaglibTagger's FileFormatAttribute list. Otherwise it opens the named file and prints codec,
 * audio properties, tags and pictures. It then applies any NAME=VALUE arguments and saves.
 */
using System;
using System.Collections.Generic;
using System.Reflection;
using NTagLib;

namespace NTagLib.Example
{
    internal static class Program
    {
        private static void Main(string[] args)
        {
            if (args.Length == 0)
            {
                Console.WriteLine("Usage: NTagLib.Example FILE [NAME=VALUE ...]");
                foreach (FileFormatAttribute format in typeof(TaglibTagger).GetCustomAttributes<FileFormatAttribute>())
                {
                    Console.WriteLine("{0}  {1}", format.Extension, format.File);
                }
                return;
            }
            TaglibTagger tagger = new TaglibTagger(args[0]);
            Console.WriteLine("Codec: {0} ({1})", tagger.Codec, tagger.CodecVersion);
            Console.WriteLine("Channels: {0}, duration: {1}, bitrate: {2} kbit/s, sample rate: {3} Hz, bits per sample: {4}", tagger.Channels, tagger.Duration, tagger.Bitrate, tagger.SampleRate, tagger.BitsPerSample);
            foreach (KeyValuePair<string, List<string>> tag in tagger.Tags)
            {
                Console.WriteLine("{0}: {1}", tag.Key, string.Join(" | ", tag.Value));
            }
            foreach (Picture picture in tagger.Pictures)
            {
                Console.WriteLine("Picture: {0}, {1}, {2} bytes", picture.Type, picture.GetMimeType(), picture.Data.Length);
            }
            if (args.Length > 1)
            {
                for (int i = 1; i < args.Length; i++)
                {
                    // Splitting into at most two parts keeps any later '=' in the value, so
                    // ARTIST=A=B sets ARTIST to A=B.
                    string[] pair = args[i].Split('=', 2);
                    // A bare NAME, or NAME= with nothing after it, removes the tag instead of
                    // writing an empty value.
                    if (pair.Length < 2 || pair[1].Length == 0)
                    {
                        tagger.RemoveTag(pair[0]);
                    }
                    else
                    {
                        tagger.ReplaceTag(pair[0], pair[1]);
                    }
                }
                // SaveTags runs only when edits were given, and prints the tag names it returns as
                // not written.
                Console.WriteLine("Saved; not written: {0}", string.Join(", ", tagger.SaveTags()));
            }
        }
    }
}
