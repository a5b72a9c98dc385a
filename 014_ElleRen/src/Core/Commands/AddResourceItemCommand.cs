using ElleRen.Core.Commands.CommandCategories;
using ElleRen.Core.Projecting;

namespace ElleRen.Core.Commands
{
    /// <summary>
    /// Adds a resource item (a file, a link) to a folder; undo takes it out again.
    /// </summary>
    public class AddResourceItemCommand : Command, IProjectTreeChangeCommand
    {
        private readonly Folder folder;

        public ResourceItem ResourceItem
        {
            get { return (ResourceItem)Parameter; }
        }

        public AddResourceItemCommand(Folder folder, ResourceItem resourceItem)
            : base(resourceItem)
        {
            this.folder = folder;
        }

        public override Command Execute()
        {
            folder.AddResourceItem(ResourceItem);
            return this;
        }

        public override void Undo()
        {
            folder.RemoveResourceItem(ResourceItem);
        }

        public override void Redo()
        {
            Execute();
        }
    }
}
