using System.Collections.Generic;

namespace ElleRen.Core.Commands
{
    /// <summary>
    /// Memento command over a group of items, stored as its Parameter: the group's memento holds
    /// one memento per item.
    /// </summary>
    public abstract class MementoGroupCommand<T> : MementoCommand
    {
        public DiagramItemGroup<T> Items
        {
            get { return (DiagramItemGroup<T>)this.Parameter; }
        }

        public MementoGroupCommand(List<T> items)
            : base(new DiagramItemGroup<T>(items))
        {
        }

        public MementoGroupCommand(DiagramItemGroup<T> diagramItemGroup)
            : base(diagramItemGroup)
        {
        }
    }
}
