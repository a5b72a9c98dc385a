namespace ElleRen.Core.Client
{
    /// <summary>The licence that the team server sent could not be read; the inner exception says why.</summary>
    public class InvalidLicenseKeyException : Exception
    {
        public InvalidLicenseKeyException(Exception innerException) : base("Invalid licence key.", innerException)
        {
        }
    }
}
