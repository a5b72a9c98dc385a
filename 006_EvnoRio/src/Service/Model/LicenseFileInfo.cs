namespace EvnoRio.Service.Model
{
    /// <summary>
    /// A licence file that the server holds: its name, seat count and validity, as GetLicenseFiles lists it.
    /// </summary>
    public class LicenseFileInfo
    {
        public string FileName { get; set; }

        public int LicenseCount { get; set; }

        public DateTime InsertedDate { get; set; }

        public DateTime ValidFrom { get; set; }

        public DateTime ValidTo { get; set; }
    }
}
