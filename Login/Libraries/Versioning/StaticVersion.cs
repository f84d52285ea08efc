/*
 * Exposes a fixed version string through a constant and a static getter that returns it.
 */
namespace Login.Libraries.Versioning {
    public static class StaticVersion {
        public const string version = "4.0.6.*";

        public static string getVersion() {
            return version;
        }
    }
}
