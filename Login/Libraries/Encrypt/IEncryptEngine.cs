/*
 * Declares a contract with one string Encrypt operation and one string Decrypt operation.
 */
namespace Login.Libraries.Encrypt
{
    public interface IEncryptEngine
    {
        string Decrypt(string encryptedValue);
        string Encrypt(string inputValue);
    }
}
