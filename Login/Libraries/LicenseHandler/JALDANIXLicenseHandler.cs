/*
 * Reads a text license file into a JALDANIXLicenseInfo and checks it against an RC4 signature.
 * OpenLicenseFile is the entry point. When the file exists, it calls ReadLicenseData to fill the
 * info from "Field: value" lines and the fourth line, and then calls ValidateLicense.
 * ValidateLicense rebuilds a string from the parsed fields, encrypts it with the license key and
 * compares the result with the stored value. A missing file, or data that fails the comparison,
 * sets the version to Express. HasUpdateRights compares the license's product update date against
 * a hardcoded release table.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using Login.Libraries.LicenseHandler.Enums;
using Login.Libraries.Encrypt;
using System.Windows.Forms;
using System.IO;

namespace Login.Libraries.LicenseHandler
{
    public class JALDANIXLicenseHandler
    {
        /// <summary>
        /// ReadLicenseData writes this object, ValidateLicense reads it, and OpenLicenseFile sets
        /// its IsValid and Version from the outcome.
        /// </summary>
        public JALDANIXLicenseInfo LicenseInformation = new JALDANIXLicenseInfo();
        private string[] _ValidFields = new string[] { "JALDANIX Version", "Licensed to", "Email", "Company", "Site", "Expiry date", "Version number", "Issued", "Product update date", "Max users", "Domain", "Start date" };
        private string _JALDANIXLicenseFile = "";
        private string _EncryptedValue = "";

        public JALDANIXLicenseHandler(string LicenseFile)
        {
            OpenLicenseFile(LicenseFile);
        }

        /// <summary>
        /// The parameterless constructor leaves LicenseInformation unfilled until OpenLicenseFile
        /// is called.
        /// </summary>
        public JALDANIXLicenseHandler()
        {
        }

        public void OpenLicenseFile(string LicenseFile)
        {
            
            if (System.IO.File.Exists(LicenseFile))
            {
                _JALDANIXLicenseFile = LicenseFile;

                ReadLicenseData();
                // The order is required: ValidateLicense reads only fields that ReadLicenseData
                // must already have set.
                LicenseInformation.IsValid = ValidateLicense();

                // Only a signature mismatch downgrades to Express; an expired license with
                // matching data keeps the version parsed from the file.
                if (LicenseInformation.IsValid == LicenseValid.InvalidData)
                {
                    LicenseInformation.Version = Enums.JALDANIXVersion.Express;
                }
            }
            else
            {
                    LicenseInformation.Version = Enums.JALDANIXVersion.Express;
                    LicenseInformation.IsValid = LicenseValid.LicenseDoesntExist;
            }
            
        }

        private void ReadLicenseData()
        {
            if (System.IO.File.Exists(_JALDANIXLicenseFile))
            {

                System.IO.TextReader tReader = new System.IO.StreamReader(_JALDANIXLicenseFile);
                // LineNumber counts every physical line, blank ones included, so the encrypted
                // value must be on the fourth line of the file itself.
                int LineNumber = 1;
                string fileLine = null;

                while ((fileLine = tReader.ReadLine()) != null)
                {
                    if (fileLine.Trim().Length > 0)
                    {
                        if (LineNumber == 4)
                        {
                            // The first three characters of that line are dropped; a non-blank
                            // fourth line shorter than three characters makes Substring throw.
                            _EncryptedValue = fileLine.Substring(3);
                            LicenseInformation.EncryptedValue = _EncryptedValue;
                        }
                        else
                        {

                            bool found = false;
                            String FoundField = "";
                            String FoundValue = "";

                            // The first field name matching the start of the line, ignoring case,
                            // wins; lines matching no field are skipped.
                            foreach (string s in _ValidFields)
                            {
                                string fs = s + ": ";

                                // The line must be strictly longer than "Name: ", so a field with
                                // an empty value such as "Email: " is ignored and keeps its
                                // default.
                                if (fileLine.Length > fs.Length)
                                {
                                    if (fileLine.Substring(0, fs.Length).ToLower() == fs.ToLower())
                                    {
                                        FoundValue = fileLine.Substring(fs.Length);
                                        FoundField = s;
                                        found = true;
                                        break;
                                    }
                                }
                            }

                            if (found)
                            {
                                switch (FoundField.ToLower())
                                {
                                    case "jaldanix version":
                                        // Any value other than "pro", in any casing, gives
                                        // Express.
                                        LicenseInformation.Version = (FoundValue.ToLower() == "pro" ? Enums.JALDANIXVersion.Pro : Enums.JALDANIXVersion.Express);
                                        break;
                                    case "licensed to":
                                        LicenseInformation.LicensedTo = FoundValue;
                                        break;
                                    case "email":
                                        LicenseInformation.Email = FoundValue;
                                        break;
                                    case "company":
                                        LicenseInformation.Company = FoundValue;
                                        break;
                                    case "site":
                                        LicenseInformation.Site = FoundValue;
                                        break;
                                    case "expiry date":
                                        // The raw text is kept next to the parsed date because
                                        // validation signs the text, not the DateTime; a value
                                        // DateTime.Parse cannot read throws out of OpenLicenseFile
                                        // and the constructor.
                                        LicenseInformation.CheckDate = FoundValue;
                                        LicenseInformation.ExpireDate = DateTime.Parse(FoundValue);
                                        break;
                                    case "version number":
                                        // A non-numeric value makes Convert.ToInt32 throw, which
                                        // also propagates to the caller.
                                        LicenseInformation.VersionNumber = Convert.ToInt32(FoundValue);
                                        break;
                                    case "issued":
                                        LicenseInformation.CheckIssuedDate = FoundValue;
                                        LicenseInformation.IssuedDate = DateTime.Parse(FoundValue);
                                        break;
                                    case "product update date":
                                        LicenseInformation.CheckUpdateDate = FoundValue;
                                        LicenseInformation.UpdateDate = DateTime.Parse(FoundValue);
                                        break;
                                    case "max users":
                                        LicenseInformation.MaxUsers = Convert.ToInt32(FoundValue);
                                        break;
                                    case "domain":
                                        LicenseInformation.Domain = FoundValue;
                                        break;
                                    case "start date":
                                        LicenseInformation.CheckStartDate = FoundValue;
                                        LicenseInformation.StartDate = DateTime.Parse(FoundValue);
                                        break;
                                }
                            }
                        }
                    }
                    LineNumber++;
                }
                tReader.Close();
            }
        }

        public LicenseValid ValidateLicense()
        {
            LicenseValid Result = LicenseValid.InvalidData;
            //get current system culture
            CultureInfo cbc = Application.CurrentCulture;
            //temporarily change culture to en-us
            CultureInfo ci = new CultureInfo("en-us");
            // The current culture is set to en-US while the signed string is built, and the saved
            // culture is restored before encryption.
            Application.CurrentCulture = ci;

            // The stored value must come from exactly this concatenation, so changing the field
            // order or the set of fields stops every existing license from matching.
            string valueToEncrypt = LicenseInformation.Version.ToString()
                                     + LicenseInformation.CheckDate
                                     + LicenseInformation.CheckIssuedDate
                                     + LicenseInformation.CheckUpdateDate
                                     + LicenseInformation.LicensedTo
                                     + LicenseInformation.Email
                                     + LicenseInformation.Company
                                     + LicenseInformation.Site
                                     + LicenseInformation.VersionNumber.ToString()
                                     + LicenseInformation.MaxUsers.ToString()
                                     + LicenseInformation.Domain
                                     + LicenseInformation.CheckStartDate
                                     + LicenseInformation.CheckUpdateDate;
         

            Application.CurrentCulture = cbc;

            string encVal = EncryptHelper.EncryptLicense(valueToEncrypt);
            // The stored value is uppercased to match Stirng2Hex's uppercase output, and its first
            // ten characters are skipped; a value shorter than ten characters makes Substring
            // throw.
            string encValInFile = LicenseInformation.EncryptedValue.ToUpper().Substring(10);

            if (encVal == encValInFile)
            {
                // Expiry includes the expiry day itself: an ExpireDate equal to today is later
                // than yesterday and counts as Valid, while one equal to yesterday is Expired.
                if (LicenseInformation.ExpireDate.CompareTo(DateTime.Today.AddDays(-1)) > 0)
                {
                    Result = LicenseValid.Valid;
                }
                else
                {
                    Result = LicenseValid.Expired;
                }
            }
            else
            {
                Result = LicenseValid.InvalidData;
            }

            return Result;
        }

        /// <summary>
        /// Only versions listed in the release table can be refused; any other version string
        /// returns true. For "4.1", a license whose UpdateDate is earlier than that release date
        /// returns false, and one on or after it returns true.
        /// </summary>
        public bool HasUpdateRights(string version)
        {
            Dictionary<string, DateTime> releases = GetReleaseDates();

            if (releases.ContainsKey(version))
            {
                DateTime releaseDate = releases[version];
                if (releaseDate > LicenseInformation.UpdateDate) return false;
            }

            return true;
        }

        /// <summary>
        /// Convert.ToDateTime parses this literal with the current culture.
        /// </summary>
        private Dictionary<string, DateTime> GetReleaseDates()
        {
            Dictionary<string, DateTime> rd = new Dictionary<string, DateTime>();
            rd.Add("4.1", Convert.ToDateTime("2014-04-01"));
            return rd;
        }
    }


}
