/*
 * Console demo of Login.Libraries. It prints the library version and passes a password through
 * EncryptPasswordWithTags and back through DecryptPasswordWithTags. It then writes two keys into
 * an INI file in the temp folder, lists every section and key read back from it, and reports the
 * validity and version of the licence file given as the only argument.
 */
using System;
using System.IO;
using Login.Libraries.Encrypt;
using Login.Libraries.LicenseHandler;
using Login.Libraries.Reader;
using Login.Libraries.Versioning;

namespace LibrariesExample
{
    /// <summary>
    /// Shows Login.Libraries: a password through encryption and back, an INI file written and
    /// read, and the state of the licence file named on the command line.
    /// </summary>
    static class Program
    {
        static int Main(string[] args)
        {
            // Anything but exactly one argument prints the usage and exits with code 1.
            if (args.Length != 1)
            {
                Console.WriteLine("usage: LibrariesExample.exe <licence file>");
                return 1;
            }
            Console.WriteLine("Login.Libraries " + StaticVersion.getVersion());

            string password = "Pa55 word";
            string encrypted = EncryptHelper.EncryptPasswordWithTags(password);
            Console.WriteLine("password {0} -> {1} -> {2}", password, encrypted, EncryptHelper.DecryptPasswordWithTags(encrypted));

            string ini = Path.Combine(Path.GetTempPath(), "LibrariesExample.ini");
            GalviFen.WriteValue("JALDANIX", "JALDANIXShare", @"\\server\JALDANIX", ini);
            GalviFen.WriteValue("JALDANIX", "Language", "en", ini);
            // Sections come back as objects, so each is turned into text. GetKeys takes the file
            // first, while GetValue and WriteValue take it last.
            foreach (object section in GalviFen.GetSections(ini))
                foreach (string key in GalviFen.GetKeys(ini, section.ToString()))
                    Console.WriteLine("{0} [{1}] {2}={3}", ini, section, key, GalviFen.GetValue(section.ToString(), key, ini));

            JALDANIXLicenseHandler licence = new JALDANIXLicenseHandler(args[0]);
            Console.WriteLine("licence {0}: {1}, {2}", args[0], licence.LicenseInformation.IsValid, licence.LicenseInformation.Version);
            return 0;
        }
    }
}
