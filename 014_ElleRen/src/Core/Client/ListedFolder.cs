namespace ElleRen.Core.Client
{
    /// <summary>A folder of the server's repository, as listed.</summary>
    public class ListedFolder : ListedRepositoryItem
    {
        public ListedFolder(RepositoryItemDefinition definition) : base(definition)
        {
        }

        public string Uid => Id;
    }
}
