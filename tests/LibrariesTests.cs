using System;
using System.IO;
using Login.Libraries.Encrypt;
using Login.Libraries.LicenseHandler;
using Login.Libraries.LicenseHandler.Enums;
using Login.Libraries.Reader;
using Login.Libraries.Versioning;
using Xunit;

namespace Tests
{
    public class LibrariesTests
    {
        [Fact]
        public void PasswordRoundTripsWithAndWithoutTags()
        {
            string plain = EncryptHelper.EncryptPassword("s3cret Pass");
            Assert.NotEqual("s3cret Pass", plain);
            Assert.Matches("^[0-9A-F]+$", plain);
            Assert.Equal("s3cret Pass", EncryptHelper.DecryptPassword(plain));

            string tagged = EncryptHelper.EncryptPasswordWithTags("s3cret Pass");
            Assert.Equal("enc:" + plain + ":enc", tagged);
            Assert.Equal("s3cret Pass", EncryptHelper.DecryptPasswordWithTags(tagged));
            // Untagged text passes through the tag stripping unchanged.
            Assert.Equal("s3cret Pass", EncryptHelper.DecryptPasswordWithTags(plain));
            Assert.Null(EncryptHelper.DecryptPasswordWithTags(null));
        }

        [Fact]
        public void LicenceStringRoundTrips()
        {
            string enc = EncryptHelper.EncryptLicense("Pro2099-01-01Someone");
            // 40 characters come out for the 20 put in, two per character.
            Assert.Equal(40, enc.Length);
            Assert.Equal("Pro2099-01-01Someone", EncryptHelper.DecryptLicense(enc));
        }

        [Fact]
        public void MissingLicenceFileIsExpress()
        {
            var handler = new JALDANIXLicenseHandler(Path.Combine(Path.GetTempPath(), Guid.NewGuid() + ".lic"));
            Assert.Equal(LicenseValid.LicenseDoesntExist, handler.LicenseInformation.IsValid);
            Assert.Equal(JALDANIXVersion.Express, handler.LicenseInformation.Version);
        }

        [Fact]
        public void MadeUpLicenceFileIsInvalidAndExpress()
        {
            string file = Path.GetTempFileName();
            File.WriteAllLines(file, new[] {
                "JALDANIX Version: Pro",
                "Licensed to: Somebody",
                "Expiry date: 2099-12-31",
                "Key: 0123456789ABCDEF0123456789ABCDEF",
                "Max users: 50",
            });
            var handler = new JALDANIXLicenseHandler(file);
            // A key that does not verify makes the data invalid and falls back to Express, yet Max
            // users is still taken from the file.
            Assert.Equal(LicenseValid.InvalidData, handler.LicenseInformation.IsValid);
            Assert.Equal(JALDANIXVersion.Express, handler.LicenseInformation.Version);
            Assert.Equal(50, handler.LicenseInformation.MaxUsers);
            File.Delete(file);
        }

        [Fact]
        public void UpdateRightsFollowTheReleaseDates()
        {
            var handler = new JALDANIXLicenseHandler();
            handler.LicenseInformation.UpdateDate = new DateTime(2014, 3, 31);
            // One day before the release date of 4.1 the right is refused; on that day it is
            // granted.
            Assert.False(handler.HasUpdateRights("4.1"));
            handler.LicenseInformation.UpdateDate = new DateTime(2014, 4, 1);
            Assert.True(handler.HasUpdateRights("4.1"));
            // A version without a known release date is never refused.
            handler.LicenseInformation.UpdateDate = DateTime.MinValue;
            Assert.True(handler.HasUpdateRights("9.9"));
        }

        [Fact]
        public void VersionIsTheFixedString()
        {
            // The asterisk is part of the returned string.
            Assert.Equal("4.0.6.*", StaticVersion.getVersion());
        }

        [Fact]
        public void IniValuesSectionsAndKeys()
        {
            string ini = Path.GetTempFileName();
            GalviFen.WriteValue("Server", "Host", "data01", ini);
            GalviFen.WriteValue("Server", "Port", "1433", ini);
            GalviFen.WriteValue("Client", "Share", @"\\data01\JALDANIX", ini);
            // Sections and keys match without regard to case, so this overwrites Host in Server.
            GalviFen.WriteValue("server", "host", "data02", ini);

            Assert.Equal("data02", GalviFen.GetValue("Server", "Host", ini));
            Assert.Equal(@"\\data01\JALDANIX", GalviFen.GetValue("Client", "Share", ini));
            // A missing key gives the default passed in, or an empty string when none is passed.
            Assert.Equal("none", GalviFen.GetValue("Client", "Missing", ini, "none"));
            Assert.Equal("", GalviFen.GetValue("Nowhere", "Host", ini));
            // Sections come back in the order they were first written.
            Assert.Equal(new object[] { "Server", "Client" }, GalviFen.GetSections(ini).ToArray());
            Assert.Equal(new[] { "Host", "Port" }, GalviFen.GetKeys(ini, "Server"));
            File.Delete(ini);
        }

        [Fact]
        public void IniClearSectionAndRemoveValue()
        {
            string ini = Path.GetTempFileName();
            GalviFen.WriteValue("A", "One", "1", ini);
            GalviFen.WriteValue("A", "Two", "2", ini);
            GalviFen.WriteValue("A", "OldFour", "4", ini);
            GalviFen.WriteValue("B", "Three", "3", ini);
            GalviFen.WriteValue("B", "Four", "4", ini);

            // RemoveValue takes no section, only a key name.
            GalviFen.RemoveValue("Two", ini);
            Assert.Equal(new[] { "One", "OldFour" }, GalviFen.GetKeys(ini, "A"));
            Assert.Equal("3", GalviFen.GetValue("B", "Three", ini));

            // The key's own line goes, not the one whose name merely contains it.
            GalviFen.RemoveValue("Four", ini);
            Assert.Equal(new[] { "One", "OldFour" }, GalviFen.GetKeys(ini, "A"));
            Assert.Equal(new[] { "Three" }, GalviFen.GetKeys(ini, "B"));

            GalviFen.ClearSection("A", ini);
            Assert.Empty(GalviFen.GetKeys(ini, "A"));
            Assert.Equal(new[] { "Three" }, GalviFen.GetKeys(ini, "B"));
            File.Delete(ini);
        }
    }
}
