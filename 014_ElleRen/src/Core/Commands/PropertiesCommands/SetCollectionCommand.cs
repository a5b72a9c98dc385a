using ElleRen.Core.ChangeTracking;
using ElleRen.Core.Commands.BaseCommands;
using ElleRen.Core.DiagramItems.Bpmn;

namespace ElleRen.Core.Commands.PropertiesCommands
{
    /// <summary>
    /// Marks a data input, output or object as a collection, or not; undo puts back the value read when
    /// the command ran.
    /// </summary>
    public class SetCollectionCommand : ChangeTrackedCommand
    {
        private readonly IBpmnCollectionAvailable item;
        private readonly bool newCollection;
        private bool oldCollection;

        public IBpmnCollectionAvailable Item
        {
            get { return item; }
        }

        public SetCollectionCommand(IBpmnCollectionAvailable item, bool collection)
            : base(item as IChangeTrackable)
        {
            this.item = item;
            newCollection = collection;
        }

        protected override void SpecificExecute()
        {
            oldCollection = item.IsCollection;
            SpecificRedo();
        }

        protected override void SpecificUndo()
        {
            item.IsCollection = oldCollection;
        }

        protected override void SpecificRedo()
        {
            item.IsCollection = newCollection;
        }
    }
}
