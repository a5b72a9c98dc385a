using System.Collections.Generic;
using System.Linq;
using ElleRen.Core.Commands.BaseCommands;
using ElleRen.Core.DiagramItems.UmlObjects;

namespace ElleRen.Core.Commands.PropertiesCommands
{
    /// <summary>
    /// A change of one list of a use case (its open issues or its special requirements): the list is
    /// read before and after the change, so undo and redo put back the same items in the same order.
    /// </summary>
    public abstract class UseCaseListCommand<T> : ChangeTrackedCommand
    {
        private readonly UmlUseCase useCase;
        private List<T> before;
        private List<T> after;

        public UmlUseCase UseCase
        {
            get { return useCase; }
        }

        protected UseCaseListCommand(UmlUseCase useCase)
            : base(useCase)
        {
            this.useCase = useCase;
        }

        protected abstract IEnumerable<T> Items { get; }

        protected abstract void Add(T item);

        protected abstract void Remove(T item);

        /// <summary>Changes a copy of the list; the use case then takes the changed list.</summary>
        protected abstract void Change(List<T> items);

        protected override void SpecificExecute()
        {
            before = Items.ToList();
            after = Items.ToList();
            Change(after);
            SpecificRedo();
        }

        protected override void SpecificUndo()
        {
            SetItems(before);
        }

        protected override void SpecificRedo()
        {
            SetItems(after);
        }

        private void SetItems(List<T> items)
        {
            foreach (T item in Items.ToList())
                Remove(item);
            foreach (T item in items)
                Add(item);
        }
    }
}
