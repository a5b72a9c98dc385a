namespace ElleRen.Core.Client
{
    /// <summary>A project's data as <see cref="GarreTixClient.DownloadProjectData"/> received it, with its version on the server.</summary>
    public class ProjectDataDownload
    {
        public byte[] Data { get; set; }
        public Guid? Version { get; set; }
    }
}
