using System;
using System.Collections.Generic;
using System.Text;
using System.Collections;
using System.Runtime.InteropServices;

namespace Login.Libraries.Reader
{
    /// <summary>
    /// Static wrappers over the Win32 ini profile functions; every call takes the file path and
    /// nothing is kept between calls.
    /// </summary>
    public class GalviFen
    {
        [DllImport("kernel32.dll", EntryPoint = "GetPrivateProfileSectionNamesA")]
        private static extern int GetSectionNamesListA(byte[] lpszReturnBuffer, int nSize, string lpFileName);

        [DllImport("kernel32.dll", EntryPoint = "GetPrivateProfileStringA")]
        private static extern int GetKeyValueA(string strSection, string strKeyName, string strDefault, System.Text.StringBuilder RetVal, int nSize, string strFileName);

        [DllImport("kernel32.dll", EntryPoint = "WritePrivateProfileStringA")]
        private static extern long WriteValueA(string lpApplicationName, string lpKeyName, string lpString, string lpFileName);

        [DllImport("kernel32.dll", EntryPoint = "GetPrivateProfileSection")]
        private static extern int GetPrivateProfileSection(string lpAppName, byte[] lpszReturnBuffer, int nSize, string lpFileName);

        public static List<String> GetKeys(String iniFile, String category)
        {
            Byte[] buffer = new Byte[2048];

            // The buffer is filled with key=value entries, each ended by a null character;
            // anything past 2048 bytes is cut off.
            GetPrivateProfileSection(category, buffer, 2048, iniFile);

            // Trim drops the trailing nulls and the unused zero tail, so Split gives no empty
            // trailing entries; an empty section yields one empty string, which the "=" check
            // drops.
            String[] tmp = System.Text.Encoding.ASCII.GetString(buffer).Trim('\0').Split('\0'); 

            List<String> result = new List<String>();

            foreach (String entry in tmp)
            {
                // A line without "=", such as an entry cut off by the buffer, holds no key.
                if (entry.Contains("="))
                {
                    // Only text before the first "=" is kept, so a value that itself contains "="
                    // does not alter the key.
                    result.Add(entry.Substring(0, entry.IndexOf("=")));
                }
            }

            return result;
        } 

        // Extracts all of the section names in an ini file and returns the data in an ArrayList.
        // If there are no sections, an empty ArrayList is returned.
        public static ArrayList GetSections(String Filename)
        {
            ArrayList AL = new ArrayList();
            byte[] ReturnBuffer = new byte[8192];
            GetSectionNamesListA(ReturnBuffer, ReturnBuffer.Length, Filename);
            string str = System.Text.Encoding.Default.GetString(ReturnBuffer);
            // Names are null-separated and the unused tail is zeros; Split turns these into empty
            // strings that the loop skips.
            string[] tmp = str.Split((char)0);

            foreach (string TempStr in tmp)
            {
                if (TempStr != String.Empty)
                    AL.Add(TempStr);
            }
            return AL;
        }

        // Retrieves a value for the specified ini section and key.  If the requested key is not found, it will return the defaultValue.
        // Returns: found-value or defaultValue
        public static String GetValue(String Section, String Key, String Filename, String DefaultValue)
        {
            // Returns value for passed Inifile, Section and KeyName
            // if KeyName cannot be found returns DefaultValue as passed
            StringBuilder RetVal = new StringBuilder(32767);
            // The returned count is ignored; RetVal holds the value, or DefaultValue when the key
            // is absent, cut off at 32766 characters.
            int TempInt = GetKeyValueA(Section, Key, DefaultValue, RetVal, 32767, Filename);
            return RetVal.ToString();
        }

        //Overload to only provide the most likely constants being supplied.
        public static String GetValue(String Section, String Key, String Filename) 
        {
            // A missing key therefore looks the same as a key set to an empty value.
            return GetValue(Section, Key, Filename, "");
        }

        // Writes a value for the specified ini section and key.  
        // The section and key will automatically be created if they do not already exist in the file.
        public static void WriteValue(String Section, String Key, String Value, String Filename)
        {
            // Writes Value for passed Inifile, Section and KeyName
            WriteValueA(Section, Key, Value, Filename);


        }
    }
}
