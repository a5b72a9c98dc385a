/*
 * Base for commands that act on several items of type T. The parameter is always a
 * DiagramItemGroup<T>, and a plain list is wrapped in a new group.
 */
using System.Collections.Generic;
using ElleRen.Projecting;

namespace ElleRen.Commands
{
    public abstract class GroupCommand<T> : Command
    {
        public DiagramItemGroup<T> Items
        {
            get { return (DiagramItemGroup<T>)Parameter; }
        }

        public GroupCommand(List<T> items) : base(new DiagramItemGroup<T>(items))
        {
        }

        public GroupCommand(DiagramItemGroup<T> diagramItemGroup)
            : base(diagramItemGroup)
        {
        }
    }
}
