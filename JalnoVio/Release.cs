/*
 * Looks up a version's release date in a hardcoded table when a Release is constructed. The table
 * holds only the key "4.1", so any other version leaves both properties at their default values.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;

namespace JalnoVio
{
    class Release
    {
        public DateTime ReleaseDate { get; set; }
        public string Version { get; set; }

        public Release(string version)
        {
            // Any exception during the lookup is shown to the user in a message box instead of
            // propagating, so construction does not fail from here.
            try
            {
                Dictionary<string, DateTime> releases = GetReleaseDates();
                // An unknown version leaves Version null and ReleaseDate at DateTime.MinValue.
                if (releases.ContainsKey(version))
                {
                    this.ReleaseDate = releases[version];
                    this.Version = version;
                }
            }
            catch (Exception e)
            {
                MessageBox.Show("Something went wrong with loading the releases.xml file\n\n" + e.Message);
            }
        }

        private Dictionary<string, DateTime> GetReleaseDates()
        {
            Dictionary<string, DateTime> rd = new Dictionary<string, DateTime>();
            rd.Add("4.1", Convert.ToDateTime("2014-04-01"));
            return rd;
        }
    }
}
