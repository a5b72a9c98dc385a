using ElleRen.Core.ChangeTracking;
using ElleRen.Core.Projecting;
using ElleRen.Core.Projecting.Aliases;

namespace ElleRen.Core.Commands.Renaming
{
    /// <summary>
    /// Sets the name of an item in an alias group (a translation of its name); undo puts back the
    /// name read when the command ran.
    /// </summary>
    public class RenameModelElementAliasCommand : Command
    {
        private readonly INameAliasedItem item;
        private readonly AliasGroup group;
        private readonly string newName;
        private string oldName;

        public INameAliasedItem Item
        {
            get { return item; }
        }

        public RenameModelElementAliasCommand(INameAliasedItem item, AliasGroup group, string name)
            : base(item)
        {
            this.item = item;
            this.group = group;
            newName = name;
        }

        public override Command Execute()
        {
            oldName = item.NameAliases.GetValue(group);
            SetName(newName);
            return this;
        }

        public override void Undo()
        {
            SetName(oldName);
        }

        public override void Redo()
        {
            SetName(newName);
        }

        private void SetName(string name)
        {
            item.NameAliases.SetValue(group, name);
            (item as IChangeTrackable)?.MarkAsChanged();
        }
    }
}
