namespace EvnoRio.Service.Model
{
    /// <summary>
    /// The answer of AcquireFloatingLicense: the licence handed to the client, or a status without one.
    /// </summary>
    public class FloatingLicenseResponse
    {
        public string LicenseKey { get; set; }

        public string LicenseType { get; set; }

        public string Email { get; set; }

        public string Name { get; set; }

        public DateTime FromDate { get; set; }

        public DateTime ToDate { get; set; }

        public LicenseAcquiringStatus Status { get; set; }
    }
}
