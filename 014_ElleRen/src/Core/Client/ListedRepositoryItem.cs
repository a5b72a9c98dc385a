/*
 * Turns a repository item definition from the server into a listed item. The static From picks the
 * subclass by the definition's type, and the shared constructor copies the common fields onto it.
 * A null definition or an unknown type gives null.
 */
using System.Linq;

namespace ElleRen.Core.Client
{
    /// <summary>An item of the server's repository as a listing of <see cref="GarreTixClient"/> returns it.</summary>
    public abstract class ListedRepositoryItem : IListedRepositoryItem
    {
        protected ListedRepositoryItem(RepositoryItemDefinition definition)
        {
            Id = definition.Id;
            Name = definition.Name;
            Description = definition.Description;
            CreationUser = definition.CreationUser;
            ChangeUser = definition.ChangeUser;
            // A missing date becomes DateTime.MinValue; a present one is converted to local time,
            // so the dates show in the user's time zone.
            CreationDate = definition.CreationDate?.ToDateTime().ToLocalTime() ?? DateTime.MinValue;
            ChangeDate = definition.ChangeDate?.ToDateTime().ToLocalTime() ?? DateTime.MinValue;
            Path = definition.Path;
            // ToArray builds a new array, so later changes to the definition's rights collection
            // do not reach this item.
            UserRights = definition.Rights.ToArray();
        }

        public string Id { get; set; }
        public string Name { get; set; }
        public string Description { get; set; }
        public string CreationUser { get; set; }
        public string ChangeUser { get; set; }
        public DateTime CreationDate { get; set; }
        public DateTime ChangeDate { get; set; }
        public string Path { get; set; }
        public UserRightDefinition[] UserRights { get; set; }

        public override string ToString() => Name;

        /// <summary>The listed item of the definition's type.</summary>
        public static ListedRepositoryItem From(RepositoryItemDefinition definition)
        {
            // With a null definition, the null-conditional yields null and falls to the default
            // case, just as an unknown type does.
            switch (definition?.Type)
            {
                case RepositoryItemDefinition.Types.RepositoryItemDefinitionType.ProjectDefinition: return new ListedProject(definition);
                case RepositoryItemDefinition.Types.RepositoryItemDefinitionType.FolderDefinition: return new ListedFolder(definition);
                case RepositoryItemDefinition.Types.RepositoryItemDefinitionType.FileDefinition: return new ListedFile(definition);
                case RepositoryItemDefinition.Types.RepositoryItemDefinitionType.SolutionDefinition: return new GarreTixServiceReference.SolutionDefinition(definition);
                default: return null;
            }
        }
    }
}
