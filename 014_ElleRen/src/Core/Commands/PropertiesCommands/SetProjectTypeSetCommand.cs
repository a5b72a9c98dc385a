using ElleRen.Core.ChangeTracking;
using ElleRen.Core.Commands.BaseCommands;
using ElleRen.Core.Projecting;

namespace ElleRen.Core.Commands.PropertiesCommands
{
    /// <summary>
    /// Sets the type set that a project's new elements take their types from; undo puts back the name
    /// read when the command ran.
    /// </summary>
    public class SetProjectTypeSetCommand : ChangeTrackedCommand
    {
        private readonly Project item;
        private readonly string newDefaultTypeSetName;
        private string oldDefaultTypeSetName;

        public Project Item
        {
            get { return item; }
        }

        public SetProjectTypeSetCommand(Project item, string defaultTypeSetName)
            : base(item as IChangeTrackable)
        {
            this.item = item;
            newDefaultTypeSetName = defaultTypeSetName;
        }

        protected override void SpecificExecute()
        {
            oldDefaultTypeSetName = item.DefaultTypeSetName;
            SpecificRedo();
        }

        protected override void SpecificUndo()
        {
            item.DefaultTypeSetName = oldDefaultTypeSetName;
        }

        protected override void SpecificRedo()
        {
            item.DefaultTypeSetName = newDefaultTypeSetName;
        }
    }
}
