/*
 * Changes the creator recorded on a model element, with undo and redo. SpecificExecute saves the
 * current Person before assigning the new one, SpecificUndo writes the saved one back, and
 * SpecificRedo reassigns the new one without saving again.
 */
using ElleRen.Core.Projecting;
using ElleRen.Core.Projecting.Management;

namespace ElleRen.Core.Commands.PropertiesCommands
{
    public class ChangeCreatorCommand : Commands.BaseCommands.ChangeTrackedCommand
    {
        private IModelElement item;
        public IModelElement Item
        {
            get { return item; }
        }
        private Person newCreator;
        /// <summary>
        /// Only SpecificExecute sets this, so execute must run before an undo.
        /// </summary>
        private Person oldCreator;

        public ChangeCreatorCommand(IModelElement item, Person creator)
            : base(item)
        {
            this.item = item;
            this.newCreator = creator;
        }

        protected override void SpecificExecute()
        {
            oldCreator = Item.Creator;
            Item.Creator = newCreator;
        }

        protected override void SpecificUndo()
        {
            Item.Creator = oldCreator;
        }

        protected override void SpecificRedo()
        {
            Item.Creator = newCreator;
        }
    }
}
