/*
 * Holds the details of one license as a mutable record with no logic of its own: every property is
 * a plain get and set over a private backing field. A new instance describes an unchecked license,
 * with status NoLicenseSelected, the Express edition, one user, empty strings and DateTime values
 * at their default. IssuedDate, UpdateDate and StartDate each have a string counterpart prefixed
 * Check. This class never derives one from the other or compares them, so setting one leaves its
 * counterpart unchanged.
 */
using System;
using Login.Libraries.LicenseHandler.Enums;

namespace Login.Libraries.LicenseHandler
{
    public class JALDANIXLicenseInfo
    {
        //IsValid
        private LicenseValid _IsValid = LicenseValid.NoLicenseSelected;
        /// <summary>
        /// Starts at NoLicenseSelected, so a new instance never reports Valid until a caller
        /// assigns it; the setter takes any LicenseValid value without checks.
        /// </summary>
        public LicenseValid IsValid
        {
            get { return _IsValid; }
            set { _IsValid = value; }
        }

        //Version
        private JALDANIXVersion _Version = JALDANIXVersion.Express;
        public JALDANIXVersion Version
        {
            get { return _Version; }
            set { _Version = value; }
        }

        //CheckDate
        private string _CheckDate = "";
        /// <summary>
        /// Free text with no enforced format; it starts as an empty string rather than null, though
        /// the setter accepts null.
        /// </summary>
        public string CheckDate
        {
            get { return _CheckDate; }
            set { _CheckDate = value; }
        }

        //CheckIssuedDate
        private string _CheckIssuedDate = "";
        public string CheckIssuedDate
        {
            get { return _CheckIssuedDate; }
            set { _CheckIssuedDate = value; }
        }

        //CheckUpdateDate
        private string _CheckUpdateDate = "";
        public string CheckUpdateDate
        {
            get { return _CheckUpdateDate; }
            set { _CheckUpdateDate = value; }
        }

        //check start date
        private string _CheckStartDate = "";
        public string CheckStartDate
        {
            get { return _CheckStartDate; }
            set { _CheckStartDate = value; }
        }

        //LicensedTo
        private string _LicensedTo = "";
        public string LicensedTo
        {
            get { return _LicensedTo; }
            set { _LicensedTo = value; }
        }

        //Email
        private string _Email = "";
        public string Email
        {
            get { return _Email; }
            set { _Email = value; }
        }

        //Company
        private string _Company = "";
        public string Company
        {
            get { return _Company; }
            set { _Company = value; }
        }

        //Site
        private string _Site = "";
        public string Site
        {
            get { return _Site; }
            set { _Site = value; }
        }

        //ExpiryDate
        private DateTime _ExpireDate = new DateTime();
        /// <summary>
        /// Defaults to DateTime.MinValue, earlier than any real date, until a caller assigns it.
        /// </summary>
        public DateTime ExpireDate
        {
            get { return _ExpireDate; }
            set { _ExpireDate = value; }
        }

        //Version Number
        private int _VersionNumber = 0;
        /// <summary>
        /// Starts at zero and accepts any int; nothing here keeps it consistent with Version.
        /// </summary>
        public int VersionNumber
        {
            get { return _VersionNumber; }
            set { _VersionNumber = value; }
        }

        //IssuedDate
        private DateTime _IssuedDate = new DateTime();
        public DateTime IssuedDate
        {
            get { return _IssuedDate; }
            set { _IssuedDate = value; }
        }

        //EncryptedValue
        private string _EncryptedValue = "";
        /// <summary>
        /// Stored exactly as given; this class neither encrypts nor decrypts it.
        /// </summary>
        public string EncryptedValue
        {
            get { return _EncryptedValue; }
            set { _EncryptedValue = value; }
        }

        //UpdateDate
        private DateTime _UpdateDate = new DateTime();
        public DateTime UpdateDate
        {
            get { return _UpdateDate; }
            set { _UpdateDate = value; }
        }

        //MaxUsers
        private int _MaxUsers = 1;
        /// <summary>
        /// Defaults to one user; zero or negative values are stored as set, without checks.
        /// </summary>
        public int MaxUsers
        {
            get { return _MaxUsers; }
            set { _MaxUsers = value; }
        }

        //Domain
        private string _Domain = "";
        public string Domain
        {
            get { return _Domain; }
            set { _Domain = value; }
        }

        //start date
        private DateTime _StartDate = new DateTime();
        /// <summary>
        /// Like IssuedDate and UpdateDate, it starts at DateTime.MinValue and has no link to its
        /// string counterpart.
        /// </summary>
        public DateTime StartDate
        {
            get { return _StartDate; }
            set { _StartDate = value; }
        }

        //Country
        private string _Country = "";
        public string Country
        {
            get { return _Country; }
            set { _Country = value; }
        }
    }
}
