namespace ElleRen.Core.Licensing
{
    /// <summary>
    /// A licence file: the licensee, its validity and the licence keys (Details) it holds. Its text is signed, and
    /// the public key that checks the signature is not part of this source: no text passes the check, so Load and
    /// LoadFromString answer null (no licence), and what needs a licence is refused.
    /// </summary>
    public class LicenseFile
    {
        public string Name { get; set; }

        public string Email { get; set; }

        /// <summary>The product that the file licenses.</summary>
        public string LicenseName { get; set; }

        /// <summary>"Trial" for a trial licence, else the licence kind.</summary>
        public string Type { get; set; }

        public DateTime FromDate { get; set; }

        public DateTime ToDate { get; set; }

        public bool IsDemoKey { get; set; }

        public bool IsSiteLicense { get; set; }

        public int LicenseCount { get; set; }

        public List<LicenseFileKey> Details { get; } = new List<LicenseFileKey>();

        public static LicenseFile Load(string path)
        {
            return LoadFromString(File.ReadAllText(path));
        }

        public static LicenseFile LoadFromString(string text)
        {
            return null;
        }

        /// <summary>
        /// Whether the file covers a version published on that date (its updates ran until then)
        /// and holds the licence id.
        /// </summary>
        public bool IsValidFor(DateTime publishDate, string licenseId)
        {
            return publishDate.Date <= ToDate.Date && GetLicenseByID(licenseId) != null;
        }

        /// <summary>
        /// The key with the given licence id, or null.
        /// </summary>
        public LicenseFileKey GetLicenseByID(string licenseId)
        {
            return Details.FirstOrDefault(x => string.Equals(x.LicenseKey?.Trim(), licenseId?.Trim(), StringComparison.OrdinalIgnoreCase));
        }
    }
}
