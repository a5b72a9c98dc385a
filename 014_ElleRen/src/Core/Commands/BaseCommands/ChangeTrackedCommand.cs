using ElleRen.Core.ChangeTracking;

namespace ElleRen.Core.Commands.BaseCommands
{
    /// <summary>
    /// A command on a change-tracked item: the subclass does the work in SpecificExecute,
    /// SpecificUndo and SpecificRedo, and each of them marks the item as changed.
    /// </summary>
    public abstract class ChangeTrackedCommand : Command
    {
        private readonly IChangeTrackable trackedElement;

        public IChangeTrackable TrackedElement
        {
            get { return trackedElement; }
        }

        public ChangeTrackedCommand(IChangeTrackable trackedElement)
            : base(trackedElement)
        {
            this.trackedElement = trackedElement;
        }

        public override Command Execute()
        {
            SpecificExecute();
            trackedElement?.MarkAsChanged();
            return this;
        }

        public override void Undo()
        {
            SpecificUndo();
            trackedElement?.MarkAsChanged();
        }

        public override void Redo()
        {
            SpecificRedo();
            trackedElement?.MarkAsChanged();
        }

        protected abstract void SpecificExecute();

        protected abstract void SpecificUndo();

        protected abstract void SpecificRedo();
    }
}
