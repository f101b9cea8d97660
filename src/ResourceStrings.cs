/*
 * Looks up localized strings by key in the NTagLib.NTagLibStrings resource of the executing
 * assembly; the tagger uses them as exception messages.
 */
using System.Reflection;
using System.Resources;

internal static class ResourceStrings
{
    // Fields
    private static readonly ResourceManager rm = new ResourceManager("NTagLib.NTagLibStrings", Assembly.GetExecutingAssembly());

    // Methods
    public static string GetString(string keyword)
    {
        return ResourceStrings.rm.GetString(keyword);
    }
}
