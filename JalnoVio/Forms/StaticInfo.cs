/*
 * Keeps a public, writable version number string that any code may overwrite.
 */
namespace JalnoVio.Forms
{
    public static class StaticInfo
    {
        public static string versionNumber = "4.0.10";
    }
}
