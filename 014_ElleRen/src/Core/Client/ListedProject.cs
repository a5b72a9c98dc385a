using System.Linq;

namespace ElleRen.Core.Client
{
    /// <summary>A project of the server's repository, as listed.</summary>
    public class ListedProject : ListedRepositoryItem
    {
        public ListedProject(RepositoryItemDefinition definition) : base(definition)
        {
            ActiveUsers = definition.ActiveUsers.ToArray();
        }

        /// <summary>The users who have the project open.</summary>
        public string[] ActiveUsers { get; set; }
    }
}
