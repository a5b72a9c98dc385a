using System;
using System.Collections.Generic;
using System.Linq;
using ElleRen.Core.ChangeTracking;
using ElleRen.Core.Projecting;

namespace ElleRen.Core.Commands.FieldProcessing
{
    /// <summary>
    /// Puts a list of an element (its attributes, operations or stereotypes) in the order of a key,
    /// A to Z or Z to A, as the ribbon's sort commands do; items with equal keys keep their order.
    /// Undo gives the element the order it had before.
    /// </summary>
    public class SortElementListCommand<T> : ElleRen.Core.Commands.BaseCommands.ChangeTrackedCommand
    {
        private readonly IChangeTrackable element;
        private readonly Func<IEnumerable<T>> items;
        private readonly Action<List<T>> setItems;
        private readonly Func<T, IComparable> key;
        private readonly SortType sortType;
        private List<T> oldItems;

        public SortElementListCommand(IChangeTrackable element, Func<IEnumerable<T>> items, Action<List<T>> setItems, Func<T, IComparable> key, SortType sortType)
            : base(element)
        {
            this.element = element;
            this.items = items;
            this.setItems = setItems;
            this.key = key;
            this.sortType = sortType;
        }

        protected override void SpecificExecute()
        {
            oldItems = items().ToList();
            Apply(sortType == SortType.Ascending ? oldItems.OrderBy(key).ToList() : oldItems.OrderByDescending(key).ToList());
        }

        protected override void SpecificUndo()
        {
            Apply(oldItems);
        }

        protected override void SpecificRedo()
        {
            SpecificExecute();
        }

        private void Apply(List<T> list)
        {
            setItems(list);
            (element as IIdentifiableProjectItem)?.InvalidateLayoutOfAllInstances();
        }
    }
}
