namespace ElleRen.Core.Client.Exceptions
{
    /// <summary>The server's version does not match the client's.</summary>
    public class VersionMismatchException : Exception
    {
        public VersionMismatchException(Version serverVersion) : base("Incompatible server version " + serverVersion)
        {
            ServerVersion = serverVersion;
        }

        public Version ServerVersion { get; }
    }
}
