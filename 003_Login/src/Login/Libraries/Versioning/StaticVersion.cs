/*
 * Holds one constant version pattern and a method returning it unchanged.
 */
namespace Login.Libraries.Versioning
{
    public static class StaticVersion
    {
        public const string version = "4.0.6.*";

        public static string getVersion()
        {
            return version;
        }

    }
}
