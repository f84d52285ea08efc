/*
 * Converts passwords and licenses to and from hex-encoded RC4 ciphertext. EncryptHelper hands the
 * text to one of two shared RC4Engine instances, which XOR each character with a keystream byte.
 * StringConverter then turns each resulting character into uppercase hex digits. Decryption
 * reverses the hex step and XORs again with the same key. The tagged variants add or strip the
 * enc: and :enc markers around the hex text. Each engine call rebuilds its RC4 state from the key,
 * so the static engines carry no state between calls.
 */
using System;
using System.Text;
using Login.Libraries.Encrypt;

namespace Login.Libraries.Encrypt
{
    public class EncryptHelper
    {
        // Password constants 
        public const string START_TAG = "enc:";
        public const string END_TAG = ":enc";

        /// <summary>
        /// Password and license values go through separate engines, each built from its own key
        /// constant, so a value only decrypts correctly with the engine that encrypted it.
        /// </summary>
        private static IEncryptEngine passwordEngine = new RC4Engine(RC4Engine.PASSWORD_KEY);
        private static IEncryptEngine licenseEngine = new RC4Engine(RC4Engine.LICENSE_KEY);

        public static string EncryptPassword(string clearPasword)
        {
            if (clearPasword == null) return null;

            // Each plaintext character yields one ciphertext character and then two hex digits
            // when its code is below U+0100, so "ab" becomes four hex characters.
            return StringConverter.Stirng2Hex(passwordEngine.Encrypt(clearPasword));
        }

        public static string DecryptPassword(string encryptedPassword)
        {
            if (encryptedPassword == null) return null;

            return passwordEngine.Decrypt(StringConverter.Hex2Stirng(encryptedPassword));
        }

        public static string EncryptPasswordWithTags(string clearPasword)
        {
            if (clearPasword == null) return null;

            return START_TAG + EncryptPassword(clearPasword) + END_TAG;
        }

        public static string DecryptPasswordWithTags(string encryptedPassword)
        {
            if (encryptedPassword == null) return null;

            // Each tag is stripped only if present, so a bare hex string without tags also
            // decrypts; an empty string returns an empty string.
            if (encryptedPassword.StartsWith(START_TAG))
            {
                encryptedPassword = encryptedPassword.Substring(START_TAG.Length);
            }
            if (encryptedPassword.EndsWith(END_TAG))
            {
                encryptedPassword = encryptedPassword.Substring(0, encryptedPassword.Length - END_TAG.Length);
            }

            return DecryptPassword(encryptedPassword);
        }

        public static string EncryptLicense(string clearLicense)
        {
            if (clearLicense == null) return null;

            return StringConverter.Stirng2Hex(licenseEngine.Encrypt(clearLicense));
        }

        public static string DecryptLicense(string encryptedLicense)
        {
            if (encryptedLicense == null) return null;

            return licenseEngine.Decrypt(StringConverter.Hex2Stirng(encryptedLicense));
        }
    }

    public class StringConverter
    {
        /// <summary>
        /// Each character code is written as at least two uppercase hex digits, e.g. 'A' (65)
        /// becomes "41"; codes above 0xFF produce three or four digits.
        /// </summary>
        public static string Stirng2Hex(string InputString)
        {
            StringBuilder strbuilder = new StringBuilder();
            for (int i = 0; i < InputString.Length; i++)
            {
                int chr = Convert.ToInt32(InputString[i]);
                strbuilder.Append(String.Format("{0:X2}", chr));
            }
            return strbuilder.ToString();
        }

        public static string Hex2Stirng(string hexString)
        {
            StringBuilder strbuilder = new StringBuilder();
            // Reads exactly two digits per character, so an odd-length string makes Substring
            // throw on its last step and a non-hex pair makes Convert.ToUInt32 throw.
            for (int i = 0; i < hexString.Length; i += 2)
            {
                string hs = hexString.Substring(i, 2);
                strbuilder.Append(Convert.ToChar(Convert.ToUInt32(hs, 16)));
            }
            return strbuilder.ToString();                 
        }
    }

    public class RC4Engine : IEncryptEngine
    {
        public const string LICENSE_KEY = "<RC4_KEY>";
        public const string PASSWORD_KEY = "<RC4_KEY>";

        private string _key = null;

        /// <summary>
        /// The parameterless constructor falls back to the license key.
        /// </summary>
        public RC4Engine()
        {
            _key = LICENSE_KEY;
        }

        public RC4Engine(string key)
        {
            this._key = key;
        }

        /// <summary>
        /// Encrypts the specified value.
        /// </summary>
        /// <param name="inputValue">The value.</param>
        public string Encrypt(string inputValue)
        {
            // Key scheduling: the key's characters repeat to fill 256 slots, iS starts as 0..255,
            // and the key then shuffles iS; an empty key makes the modulo by _key.Length throw
            // DivideByZeroException.
            int[] iS = new int[256];
            int[] key = new int[256];

            for (int counter = 0; counter < 256; counter++)
            {
                key[counter] = _key[counter % _key.Length];
                iS[counter] = counter;
            }

            int index = 0;
            for (int counter = 0; counter < 256; counter++)
            {
                index = (index + iS[counter] + key[counter]) % 256;

                int temp = iS[counter];
                iS[counter] = iS[index];
                iS[index] = temp;
            }

            int i = 0;
            int j = 0;
            string encryptedData = "";

            // Keystream generation: each input character is XORed with one keystream value below
            // 256, so only its low 8 bits change; the result string is rebuilt by concatenation on
            // every character.
            for (int counter = 0; counter < inputValue.Length; counter++)
            {
                i = (i + 1) % 256;
                j = (j + iS[i]) % 256;

                int temp = iS[i];
                iS[i] = iS[j];
                iS[j] = temp;

                int t = (iS[i] + (iS[j] % 256)) % 256;
                int k = iS[t];

                encryptedData += (char)(inputValue[counter] ^ k);
            }

            return encryptedData;
        }


        /// <summary>
        /// Decrypts the specified encrypted value.
        /// </summary>
        /// <param name="encryptedValue">The encrypted value.</param>
        public string Decrypt(string encryptedValue)
        {
            // XOR with the same keystream undoes itself, so running Encrypt again with the same
            // key restores the original text.
            return Encrypt(encryptedValue);
        }
    }

}
