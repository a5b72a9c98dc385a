using ElleRen.Core.ChangeTracking;

namespace ElleRen.Core.Commands.BaseCommands
{
    /// <summary>
    /// Sets one property of a change-tracked item: the value it replaces is read when the command
    /// runs, and undo puts it back. A subclass names the property through Value.
    /// </summary>
    public abstract class SetPropertyCommand<TItem, TValue> : ChangeTrackedCommand
        where TItem : IChangeTrackable
    {
        private readonly TItem item;
        private readonly TValue newValue;
        private TValue oldValue;

        public TItem Item
        {
            get { return item; }
        }

        protected SetPropertyCommand(TItem item, TValue value)
            : base(item)
        {
            this.item = item;
            this.newValue = value;
        }

        /// <summary>The item's property that the command sets.</summary>
        protected abstract TValue Value { get; set; }

        protected override void SpecificExecute()
        {
            oldValue = Value;
            Value = newValue;
        }

        protected override void SpecificUndo()
        {
            Value = oldValue;
        }

        protected override void SpecificRedo()
        {
            Value = newValue;
        }
    }
}
