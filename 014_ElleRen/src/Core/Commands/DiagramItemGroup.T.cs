using System;
using System.Collections.Generic;
using ElleRen.Core.Commands.Mementos;

namespace ElleRen.Core.Commands
{
    /// <summary>
    /// Group of items treated as a single memento originator for undo: its memento holds each
    /// item's own memento for the command, keyed by the item; every item must implement
    /// IMultiMementoOriginator, or the casts throw.
    /// </summary>
    public class DiagramItemGroup<T> : IMultiMementoOriginator
    {
        private readonly List<T> items;

        public List<T> Items
        {
            get { return items; }
        }

        public DiagramItemGroup(List<T> items)
        {
            // The list is copied, so later changes to the caller's list do not change the group.
            this.items = new List<T>(items);
        }

        public Memento GetMementoFor(GarreTix.Common.Commands.Command command)
        {
            GroupMemento<Memento> group = new GroupMemento<Memento>();
            foreach (T item in items)
            {
                IMultiMementoOriginator originator = (IMultiMementoOriginator)item;
                group.Mementos[originator] = originator.GetMementoFor(command);
            }
            return group;
        }

        /// <summary>
        /// A group can only be restored from a group memento.
        /// </summary>
        public void SetMemento(Memento memento)
        {
            throw new ArgumentException("Cannot set this memento object.");
        }

        public void SetMemento(IGroupMemento memento)
        {
            foreach (T item in items)
            {
                IMultiMementoOriginator originator = (IMultiMementoOriginator)item;
                originator.SetMemento(memento.UntypedMementos[originator]);
            }
        }
    }
}
