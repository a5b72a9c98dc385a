namespace ElleRen.Core.Client
{
    /// <summary>The licence that the team server assigns to the logged-in user: its key and the licence file's text.</summary>
    public class UserLicense
    {
        public UserLicense(string licenseKey, string licenseData)
        {
            LicenseKey = licenseKey;
            LicenseData = licenseData;
        }

        public string LicenseKey { get; }
        public string LicenseData { get; }
    }
}
