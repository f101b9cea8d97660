/*
 * Copies a named sample from the Data folder beside the test assembly into a new temporary
 * directory, optionally under a new name, so each test edits its own file.
 */
using System;
using System.IO;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace NTagLib.Tests
{
    internal static class TestFiles
    {
        internal static string Copy(string name, string newName = null)
        {
            string directory = Path.Combine(Path.GetTempPath(), "NTagLib.Tests", Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(directory);
            string path = Path.Combine(directory, newName ?? name);
            File.Copy(Path.Combine(AppContext.BaseDirectory, "Data", name), path);
            return path;
        }
    }
}
