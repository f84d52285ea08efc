using System;
using System.Collections;
using System.Collections.Generic;
using System.Runtime.InteropServices;
using System.Text;
using System.Text.RegularExpressions;
namespace Login.Libraries.Reader {
    /// <summary>
    /// Static wrappers over the kernel32 profile functions plus a plain-text key removal; every
    /// method takes the file path explicitly.
    /// </summary>
    public class GalviFen {
        // retourne la liste des sections
        [DllImport("kernel32.dll", EntryPoint = "GetPrivateProfileSectionNamesA")]
        private static extern int GetSectionNamesListA(byte[] lpszReturnBuffer, int nSize, string lpFileName);

        [DllImport("kernel32.dll", EntryPoint = "GetPrivateProfileStringA")]
        private static extern int GetKeyValueA(string strSection, string strKeyName, string strDefault,
            StringBuilder retVal,
            int nSize, string strFileName);

        [DllImport("kernel32.dll", EntryPoint = "WritePrivateProfileStringA")]
        private static extern long WriteValueA(string lpApplicationName, string lpKeyName, string lpString,
            string lpFileName);

        [DllImport("kernel32.dll", EntryPoint = "GetPrivateProfileSection")]
        private static extern int GetPrivateProfileSection(
            string lpAppName, // section name
            byte[] lpszReturnBuffer, // return buffer
            int nSize, // number of characters
            string lpFileName // initialization file name
            );

        [DllImport("kernel32.dll", EntryPoint = "WritePrivateProfileSection")]
        private static extern int WritePrivateProfileSection(
            string lpAppName, // section name
            string lpString, // text to write
            string lpFileName // initialization file name
            );

        public static List<string> GetKeys(string iniFile, string category) {
            var allsections = new byte[2048];
            GetPrivateProfileSection(category, allsections, allsections.Length, iniFile);
            // The API returns "key=value" entries separated by NUL; trimming NULs drops the unused
            // tail of the 2048-byte buffer before splitting.
            var tab = Encoding.ASCII.GetString(allsections).Trim(new[] {'\0'}).Split('\0');
            var results = new List<string>();

            foreach (var entry in tab) {
                // A line without "=", such as an entry cut off by the buffer, holds no key.
                if (entry.Contains("=")) {
                    // Only the text before the first "=" is kept, so "Host=a=b" gives "Host".
                    results.Add(entry.Substring(0, entry.IndexOf("=")));
                }
            }
            return results;
        }

        /// <summary>
        ///     Lecture des sections
        /// </summary>
        /// <param name="filename">Chemin complet du fichier ini</param>
        /// <returns>Array list des sections</returns>
        public static ArrayList GetSections(string filename) {
            var tmp = new ArrayList();
            var sectionNames = new byte[0x2000];
            GetSectionNamesListA(sectionNames, sectionNames.Length, filename);
            // Unused buffer bytes stay zero and split into empty strings, which the loop below
            // skips.
            var buf = Encoding.Default.GetString(sectionNames);
            var mTmp = buf.Split((char) 0);
            foreach (var s in mTmp) {
                if (s != string.Empty) {
                    tmp.Add(s);
                }
            }
            return tmp;
        }

        /// <summary>
        ///     Lecture d'une valeur
        /// </summary>
        /// <param name="section">Nom de la section ou se trouve la donnée</param>
        /// <param name="key">Clé</param>
        /// <param name="filename">Chemin complet du fichier ini</param>
        /// <param name="defaultValue">Valeur par defaut si aucune valeur n'est trouvée</param>
        /// <returns></returns>
        public static string GetValue(string section, string key, string filename, string defaultValue) {
            // 32767 is the size passed to the API, so longer values come back cut to fit.
            const int sizebuff = 32767;
            var keyValue = new StringBuilder(sizebuff);
            // When the section or key is absent, the API copies defaultValue into the buffer
            // instead.
            GetKeyValueA(section, key, defaultValue, keyValue, sizebuff, filename);
            return keyValue.ToString();
        }

        public static string GetValue(string section, string key, string filename) {
            // With an empty default, a missing key and an empty value read the same.
            return GetValue(section, key, filename, "");
        }

        /// <summary>
        ///     Ecriture d'une valeur
        /// </summary>
        /// <param name="section">Nom de la section</param>
        /// <param name="key">Clé</param>
        /// <param name="value">Valeur de la clé</param>
        /// <param name="filename">Chemin complet du fichier ini</param>
        public static void WriteValue(string section, string key, string value, string filename) {
            WriteValueA(section, key, value, filename);
        }

        /// <summary>
        ///     Effcae tous les elements de la section
        /// </summary>
        /// <param name="section">Nom de la section à effacer</param>
        public static void ClearSection(string section, string filename) {
            // Passing null as the section text empties the section's entries.
            WritePrivateProfileSection(section, null, filename);
        }

        /// <summary>
        ///     Supprime la definition d'une clé
        /// </summary>
        /// <param name="keyName">Clé</param>
        public static void RemoveValue(string keyName, string filename) {
            var tmp = System.IO.File.ReadAllText(filename);
            // Matches the first line that defines the key: the name at the start of a line, then
            // "=".
            var match = Regex.Match(tmp, "(?m)^[ \\t]*" + Regex.Escape(keyName) + "[ \\t]*=");
            var p = match.Success ? match.Index : -1;
            if (p != -1) {
                var i = p;
                keyName = "";
                // Extends the match to the end of its line so the whole "key=value" text is taken.
                while (i < tmp.Length && tmp[i] != '\n') {
                    keyName += tmp[i];
                    i++;
                }
                // The newline is added only when one follows, so the last line of the file can be
                // removed too.
                if (i < tmp.Length) {
                    keyName += "\n";
                }
                // Only that line is cut; when nothing matched, the file is rewritten unchanged.
                tmp = tmp.Remove(p, keyName.Length);
            }
            System.IO.File.WriteAllText(filename, tmp);
        }
    }
}
