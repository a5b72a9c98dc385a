using System.Collections.Generic;

namespace ElleRen.Core.Licensing
{
    /// <summary>
    /// One licence key of a licence file: its type, whether it floats or is a subscription, and its own validity
    /// where it differs from the file's (Owner).
    /// </summary>
    public class LicenseFileKey
    {
        public string LicenseKey { get; set; }

        public LicenseType LicenseType { get; set; }

        public LicenseFile Owner { get; set; }

        public DateTime? FromDate { get; set; }

        public DateTime? ToDate { get; set; }

        public bool IsFloating { get; set; }

        public bool IsSubscription { get; set; }

        /// <summary>The features that a custom licence key grants.</summary>
        public List<ApplicationFeature> Features { get; } = new List<ApplicationFeature>();
    }
}
