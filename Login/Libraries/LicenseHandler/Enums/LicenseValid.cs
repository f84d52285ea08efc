/*
 * Lists license check outcomes, each numbered as a distinct power of two.
 */
namespace Login.Libraries.LicenseHandler.Enums
{
    public enum LicenseValid
    {
        Valid = 1,
        Expired = 2,
        InvalidData = 4,
        LicenseDoesntExist = 8,
        NoLicenseSelected = 16
    }
}
