namespace ElleRen.Core.Client
{
    /// <summary>A file of the server's repository, as listed.</summary>
    public class ListedFile : ListedRepositoryItem
    {
        public ListedFile(RepositoryItemDefinition definition) : base(definition)
        {
        }
    }
}
