using ElleRen.Core.Client;

namespace ElleRen.Core.GarreTixServiceReference
{
    /// <summary>A solution of the server's repository, as listed: the top level, each with its root folder.</summary>
    public class SolutionDefinition : ListedRepositoryItem
    {
        public SolutionDefinition(RepositoryItemDefinition definition) : base(definition)
        {
            RootFolderId = definition.RootFolderId;
            RootFolderName = definition.RootFolderName;
        }

        public string RootFolderId { get; set; }
        public string RootFolderName { get; set; }
    }
}
