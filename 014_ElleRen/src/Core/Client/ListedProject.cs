namespace ElleRen.Core.Client
{
    /// <summary>A project of the server's repository, as listed.</summary>
    public class ListedProject : ListedRepositoryItem
    {
        public ListedProject(RepositoryItemDefinition definition) : base(definition)
        {
        }
    }
}
