using System.Collections.Generic;
using System.Linq;

namespace ElleRen.Core.Commands
{
    /// <summary>
    /// Command whose parameter is a group of items. A plain list is wrapped in a DiagramItemGroup.
    /// </summary>
    public abstract class GroupCommand<T> : Command
    {
        public DiagramItemGroup<T> Items
        {
            get { return (DiagramItemGroup<T>)Parameter; }
        }

        public GroupCommand(List<T> items) : base(new DiagramItemGroup<T>(items))
        {
        }

        public GroupCommand(IEnumerable<T> items) : this(items.ToList())
        {
        }

        public GroupCommand(DiagramItemGroup<T> diagramItemGroup) : base(diagramItemGroup)
        {
        }
    }
}
