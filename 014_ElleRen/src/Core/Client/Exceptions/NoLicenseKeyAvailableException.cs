namespace ElleRen.Core.Client
{
    /// <summary>The team server has no licence for the user (none assigned, or the server holds no licence).</summary>
    public class NoLicenseKeyAvailableException : Exception
    {
    }
}
