namespace Login.Libraries.LicenseHandler.Enums
{
    /// <summary>
    /// Express is the default edition in JALDANIXLicenseInfo.
    /// </summary>
    public enum JALDANIXVersion
    {
        Express = 1,
        Pro = 2
    }
}
